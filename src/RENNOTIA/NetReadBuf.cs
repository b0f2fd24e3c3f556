/*
 * Reads primitives and strings in sequence from a slice of a byte array, moving mPos forward after
 * each read. Every read calls checkRead first, and checkRead throws ArgumentOutOfRangeException
 * instead of returning an error code. So whenever a value comes back, the returned BufErrorType is
 * PS_NO_ERROR.
 */
using System;
using System.Text;

namespace RENNOTIA
{
    public class NetReadBuf
    {

        public int mPos;  //读取位置
        public int mMaxLen; //最大长度
        public byte[] mBuf;

		public NetReadBuf(byte[] buf , int index , int len )
        {
            mBuf = buf;
            mPos = index;
            // mMaxLen is an absolute end offset, not a length: index 4 and len 10 give mMaxLen 14.
            mMaxLen = len + mPos;

        }

        public BufErrorType readUInt8(out byte v)
        {
            sbyte vv;
            BufErrorType err = readInt8(out vv);
            // Unsigned reads reuse the signed reader and reinterpret the same bits, e.g. byte 0xFF
            // reads as -1 and casts back to 255.
            v = (byte)vv;


            return err;
        }
        public BufErrorType readInt8(out sbyte v)
        {
            checkRead(1);

            v = (sbyte)mBuf[mPos];

            mPos += 1;
            return BufErrorType.PS_NO_ERROR;
        }

        public BufErrorType readUInt16(out ushort v)
        {

            short vv;
            BufErrorType err = readInt16(out vv);
            v = (ushort)vv;

            return err;
        }
        public BufErrorType readInt16(out short v)
        {
            checkRead(2);

            // BitConverter uses the host machine's byte order, so multi-byte values depend on its
            // endianness.
            v = BitConverter.ToInt16(mBuf, mPos);

            mPos += 2;
            return BufErrorType.PS_NO_ERROR;
        }

        public BufErrorType readUInt32(out uint v)
        {


            int vv;
            BufErrorType err = readInt32(out vv);
            v = (uint)vv;


            return err;
        }

        public BufErrorType readInt32(out int v)
        {
            checkRead(4);
            v = BitConverter.ToInt32(mBuf, mPos);
            mPos += 4;
            return BufErrorType.PS_NO_ERROR;
        }

        public BufErrorType readUInt64(out ulong v)
        {
            long vv;
            BufErrorType err = readInt64(out vv);
            v = (ulong)vv;

            return err;
        }

        public BufErrorType readInt64(out long v)
        {
            checkRead(8);

            v = BitConverter.ToInt64(mBuf, mPos);
            mPos += 8;
            return BufErrorType.PS_NO_ERROR;
        }

        public BufErrorType readFloat(out float v)
        {
            checkRead(4);

            v = BitConverter.ToSingle(mBuf, mPos);
            mPos += 4;
            return BufErrorType.PS_NO_ERROR;
        }

        public BufErrorType readDouble(out double v)
        {
            checkRead(8);
            v = BitConverter.ToDouble(mBuf, mPos);
            mPos += 8;
            return BufErrorType.PS_NO_ERROR;
        }



        public BufErrorType readString(out string v)
        {

            ushort vlen;
            // A two-byte length prefix comes first. The text then takes vlen bytes, plus one more
            // byte that is skipped, so an empty string still consumes 3 bytes.
            readUInt16(out vlen);

            checkRead(vlen + 1);
            v = Encoding.UTF8.GetString(mBuf, mPos, vlen);

            mPos += vlen + 1;


            return BufErrorType.PS_NO_ERROR;
        }

        public BufErrorType readBytes(byte[] obj)
        {
            checkRead(obj.Length);

            for (int i = 0; i < obj.Length; ++i)
            {
                obj[i] = mBuf[mPos + i];
            }

            mPos += obj.Length;
            return BufErrorType.PS_NO_ERROR;
        }

        private void checkRead(int size)
        {
            // Throws when fewer than size bytes remain before mMaxLen: with mMaxLen 14 and mPos
            // 12, a 4-byte read fails because 12 > 10.
            if (size < 0 || mPos < 0 || mMaxLen > mBuf.Length || mPos > mMaxLen - size)
                throw new ArgumentOutOfRangeException("size");
        }

    };

}
