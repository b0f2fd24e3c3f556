/*
 * Helpers that convert between a 64-bit value and 8 big-endian bytes, between bytes and uppercase
 * hex text, and from big-endian two-byte characters to a string. LongToByteArray and
 * ByteArrayToLong are exact inverses, which AlvalorTeaECB relies on to write each block back where
 * it was read. No method checks its offsets or lengths, so an array that is too short throws
 * IndexOutOfRangeException.
 */
using System;
using System.Text;

namespace BrasaRa
{
    /// <summary>
    /// Alvalor Tea 用到的公共函数: long 与字节的转换 (高 - 低 的次序), 十六进制文本, UNICODE 字符串
    /// </summary>
    public static class PublicFuntion
    {
        private const string HEX = "0123456789ABCDEF";

        public static long MakeLong(int hi, int lo)
        {
            // Masking lo stops a negative lo from sign-extending over hi: MakeLong(1, -1) gives
            // 0x00000001FFFFFFFF.
            return ((long)hi << 32) | (lo & 0xFFFFFFFFL);
        }

        //long 写成 8 个字节, 高字节在前
        public static void LongToByteArray(long value, byte[] dst, int ofs)
        {
            for (int i = 7; i >= 0; --i)
            {
                // Fills from the last byte back, taking the low 8 bits each time; the arithmetic
                // shift of a negative value does not matter, because only 8 bytes are taken.
                dst[ofs + i] = (byte)value;
                value >>= 8;
            }
        }

        //8 个字节读成 long, 高字节在前
        public static long ByteArrayToLong(byte[] src, int ofs)
        {
            long value = 0L;
            for (int i = 0; i < 8; ++i)
            {
                // Each byte is zero-extended before the OR, and after 8 steps the first byte sits
                // in the top 8 bits.
                value = (value << 8) | src[ofs + i];
            }
            return value;
        }

        //字节转十六进制文本, 每字节两位
        public static string BytesToBinHex(byte[] src, int ofs, int len)
        {
            StringBuilder sb = new StringBuilder(len << 1);
            for (int i = ofs; i < ofs + len; ++i)
            {
                sb.Append(HEX[src[i] >> 4]);
                sb.Append(HEX[src[i] & 0x0f]);
            }
            return sb.ToString();
        }

        //十六进制文本 (从第 srcOfs 个字符起) 转成至多 len 个字节写到 dst[dstOfs], 遇到文本结束或非十六进制字符停止, 返回转换的字节数
        public static int BinHexToBytes(string src, byte[] dst, int srcOfs, int dstOfs, int len)
        {
            int count = 0;
            // This stops at len bytes, when fewer than two characters remain, or when dst is full;
            // "1A2" with len 4 gives the single byte 0x1A, drops the lone '2' and returns 1.
            while (count < len && srcOfs + 1 < src.Length && dstOfs < dst.Length)
            {
                int hi = HexValue(src[srcOfs]);
                int lo = HexValue(src[srcOfs + 1]);
                if (hi < 0 || lo < 0)
                {
                    break;
                }
                dst[dstOfs++] = (byte)((hi << 4) | lo);
                srcOfs += 2;
                ++count;
            }
            return count;
        }

        //字节 (每个字符两字节, 高 - 低 的次序) 转成 UNICODE 字符串
        public static string ByteArrayToUNCString(byte[] src, int ofs, int len)
        {
            // An odd len drops the last byte: len 5 makes 2 characters from bytes 0..3.
            char[] chars = new char[len >> 1];
            for (int i = 0; i < chars.Length; ++i)
            {
                chars[i] = (char)((src[ofs + (i << 1)] << 8) | src[ofs + (i << 1) + 1]);
            }
            return new string(chars);
        }

        private static int HexValue(char c)
        {
            if (c >= '0' && c <= '9') return c - '0';
            if (c >= 'a' && c <= 'f') return c - 'a' + 10;
            if (c >= 'A' && c <= 'F') return c - 'A' + 10;
            return -1;
        }
    }
}
