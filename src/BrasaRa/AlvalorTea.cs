/*
 * Encrypts and decrypts strings with a block cipher in CBC mode, keyed by the ASCII bytes of a
 * string key. AlvalorTea turns text into big-endian UTF-16 bytes padded to whole 8-byte blocks and
 * passes them to one AlvalorTeaCBC, whose IV field carries the chaining state from block to block.
 * Each message first resets that IV: to a fresh random value when encrypting, or to the value read
 * from the front of the text when decrypting. The output is the IV bytes followed by the
 * ciphertext bytes, both through PublicFuntion.BytesToBinHex.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace BrasaRa
{
    /// <summary>
    /// Alvalor Tea 算法的 CBC 模式
    /// </summary>
    public class AlvalorTea
    {
        //操作
        private AlvalorTeaCBC m_lcTea;//block encryption arithmetic
        /// <summary>
        /// The CBC object starts with IV 0, and every string call replaces that IV before use.
        /// </summary>
        public AlvalorTea(string strKey)
        {
            ASCIIEncoding aeEncode = new ASCIIEncoding();
            m_lcTea = new AlvalorTeaCBC(aeEncode.GetBytes(strKey), 0L);
        }

        /// <summary>
        /// Clears the chaining IV and the base state when the object is finalized.
        /// </summary>
        ~AlvalorTea()
        {
            m_lcTea.CleanUp();
        }

        //字符串加密方法
        public string EncryptString(string s)
        {
            long liv;
            //生成随机的 64 bit IV
            byte[] rb = new byte[8];
            RandomNumberGenerator r = RandomNumberGenerator.Create();
            r.GetBytes(rb);
            int iv_lo = BitConverter.ToInt32(rb, 0);
            int iv_hi = BitConverter.ToInt32(rb, 4);
            // The two random 32-bit halves are joined into one 64-bit IV.
            liv = PublicFuntion.MakeLong(iv_hi, iv_lo);

            return EncStr(s, liv);
        }
        // 加密字符串
        private string EncStr(string s, long iv)
        {
            int n = s.Length;

            //计算出 UNICODE 字符所占用的字节数 + 尾填充的字节
            byte[] bl = new byte[((n << 1) & ~7) + 8];   

            //unicode 字符转化为byte，按 高 - 低 的次序
            int j = 0;
            for (int i = 0; i < n; ++i)
            {
                char c = s[i];
                bl[j++] = (byte)((c >> 8) & 0x00ff);
                bl[j++] = (byte)(c & 0x00ff);
            }

            //尾填充的值，等于填充的字节数
            byte pad = (byte)(bl.Length - (n << 1));     

            //写尾填充的字节
            while(j < bl.Length)
            {
                bl[j++] = pad;
            }

            // The IV must be set right before Encrypt, because the chaining field still holds the
            // last ciphertext block of the previous call.
            m_lcTea.SetCBCIV(iv);
            m_lcTea.Encrypt(bl);

            byte[] ivb = new byte[8];
            PublicFuntion.LongToByteArray(iv, ivb, 0);

            return PublicFuntion.BytesToBinHex(ivb, 0, 8) + PublicFuntion.BytesToBinHex(bl, 0, bl.Length); //注意，这里 iv 不加密
        }


        //8个字节的 iv + 至少一个 block 长度的密文
        public string DecryptString(string s)
        {
            // Halves the text length and rounds down to whole blocks, so 48 chars give N = 24 (8
            // IV bytes and 16 cipher bytes), and an odd trailing char is ignored.
            int N = (s.Length >> 1) & ~7;
            if (N < 8)
            {
                return null; //密文长度错误   
            }

            byte[] ivb = new byte[8];
            int k = PublicFuntion.BinHexToBytes(s, ivb, 0, 0, 8);
            if (k < 8)
            {
                return null;  //密文长度错误
            }

            m_lcTea.SetCBCIV(ivb);

            if ((N = N - 8) == 0)
            {
                return string.Empty;
            }

            byte[] bl = new byte[N];
            // Cipher bytes start at char 16, right after the 8 IV bytes.
            k = PublicFuntion.BinHexToBytes(s, bl, 16, 0, N);
            if (k < N)
            {
                return null;
            }

            m_lcTea.Decrypt(bl);

            int pad = bl[bl.Length - 1] & 0x00ff;
            // A last byte above 8 counts as no padding, so all N bytes become text.
            if (pad > 8 || pad < 0)
            {
                pad = 0;
            }

            k -= pad;
            if (k < 0)
            {
                return string.Empty;
            }

            return PublicFuntion.ByteArrayToUNCString(bl, 0, k);
        }
    }


    internal class AlvalorTeaCBC : AlvalorTeaECB
    {
        private long m_lvIV;

        public AlvalorTeaCBC(byte[] block_key)
            : base(block_key)
        {
            SetCBCIV(0L);
        }

        public AlvalorTeaCBC(byte[] block_key, long iv)
            : base(block_key)
        {
            SetCBCIV(iv);
        }
        public AlvalorTeaCBC(byte[] block_key, byte[] iv)
            : base(block_key)
        {
            SetCBCIV(iv);
        }

        public void CleanUp()
        {
            m_lvIV = 0L;
            base.CleanUp();
        }

        public long GetCBCIV()
        {
            return m_lvIV;
        }
        public void SetCBCIV(long iv)
        {
            m_lvIV = iv;
        }
        public void GetCBCIV(byte[] iv)
        {
            PublicFuntion.LongToByteArray(m_lvIV, iv, 0);
        }
        public void SetCBCIV(byte[] iv)
        {
            m_lvIV = PublicFuntion.ByteArrayToLong(iv, 0);
        }

        private long EncryptBlockCBC(long block)
        {
            block ^= m_lvIV;
            block = EncryptBlock(block);
            // The ciphertext becomes the IV for the next block.
            return (m_lvIV = block);
        }

        private long DecryptBlockCBC(long block)
        {
            long tmp = block;
            block = DecryptBlock(block);
            block ^= m_lvIV;
            // Keeps the incoming ciphertext as the IV for the next block, mirroring
            // EncryptBlockCBC.
            m_lvIV = tmp;

            return block;
        }
    }
}
