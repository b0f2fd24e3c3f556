/*
 * Serializes numbers, strings and raw byte arrays into one preallocated byte array, appending each
 * value at mWritePos and advancing it by exactly the bytes that value takes. Numbers go through
 * BitConverter, so their byte order follows the machine's endianness. Callers write fields in the
 * order the reader expects, then call getBuf to take the written prefix.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace RENNOTIA
{
    /// <summary>
    /// Capacity is fixed at 1024 bytes. A write that does not fit makes CopyTo throw.
    /// </summary>
    public class NetWriteBuf
    {


        /// <summary>
        /// Allocated once in the constructor and never grown, so its length is the hard limit for
        /// every write.
        /// </summary>
        public byte[] mBuf;
        /// <summary>
        /// Both the count of bytes written so far and the offset of the next write; writeUInt8
        /// followed by writeInt32 leaves it at 5.
        /// </summary>
        public int mWritePos;
        public int mBufSize;

		public NetWriteBuf()
        {
            mBufSize = 1024;
            mBuf = new byte[mBufSize];
            mWritePos = 0;
        }

        /// <summary>
        /// This returns a copy of the first mWritePos bytes, so later writes do not change it.
        /// </summary>
        public byte[] getBuf()
        {

            byte[] buf = new byte[mWritePos];
            for (int i = 0; i < mWritePos;++i )
            {
                buf [i] = mBuf [i];
            }
            return buf;
        }


        public BufErrorType writeUInt8(byte v)
        {

            // The byte is wrapped in a one-element array so it can go through CopyTo like the
            // other writers; at mWritePos 1024 that copy throws.
            byte[] bytes = { v };
            bytes.CopyTo(mBuf, mWritePos);

            mWritePos += 1;

            return BufErrorType.PS_NO_ERROR;
        }
        public BufErrorType writeInt8(sbyte v)
        {

            return writeUInt8((byte)v);
        }


        public BufErrorType writeUInt16(ushort v)
        {

            byte[] bytes = BitConverter.GetBytes(v);
            bytes.CopyTo(mBuf, mWritePos);

            mWritePos += 2;

            return BufErrorType.PS_NO_ERROR;
        }

        public BufErrorType writeInt16(short v)
        {


            return writeUInt16((ushort)v);
        }

        public BufErrorType writeUInt32(uint v)
        {


            byte[] bytes = BitConverter.GetBytes(v);
            bytes.CopyTo(mBuf, mWritePos);

            mWritePos += 4;
            return BufErrorType.PS_NO_ERROR;
        }

        public BufErrorType writeInt32(int v)
        {
            // Signed values reuse the unsigned writer with the same bits, so -1 is stored as four
            // 0xFF bytes.
            return writeUInt32((uint)v);

        }

        public BufErrorType writeUInt64(ulong v)
        {


            byte[] bytes = BitConverter.GetBytes(v);
            bytes.CopyTo(mBuf, mWritePos);

            mWritePos += 8;
            return BufErrorType.PS_NO_ERROR;
        }

        public BufErrorType writeInt64(long v)
        {

            return writeUInt64((ulong)v);
        }

        public BufErrorType writeFloat(float v)
        {

            byte[] bytes = BitConverter.GetBytes(v);
            bytes.CopyTo(mBuf, mWritePos);

            mWritePos += 4;
            return BufErrorType.PS_NO_ERROR;
        }

        public BufErrorType writeDouble(double v)
        {
            byte[] bytes = BitConverter.GetBytes(v);
            bytes.CopyTo(mBuf, mWritePos);

            mWritePos += 8;
            return BufErrorType.PS_NO_ERROR;

        }


        /// <summary>
        /// This mirrors readString: a ushort length, the bytes, then one more byte that is skipped
        /// but not written. "ab" advances mWritePos by 5.
        /// </summary>
        public BufErrorType writeString(String v)
        {
            Byte[] encodedBytes =Encoding .UTF8 . GetBytes(v);

            
            // The prefix is the UTF-8 byte count, not the character count: "é" gives 2.
            ushort slen = (ushort )encodedBytes.Length;
            writeUInt16(slen);

            encodedBytes.CopyTo(mBuf, mWritePos);

            // The skipped byte is zero only where mBuf has not been written yet, because a new
            // array starts zeroed.
            mWritePos +=  slen + 1;
            return BufErrorType.PS_NO_ERROR;
        }

        /// <summary>
        /// The bytes are appended with no length prefix, so the reader must already know how many
        /// to take.
        /// </summary>
        public BufErrorType writeBytes(byte[] obj)
        {

            obj.CopyTo(mBuf, mWritePos);

            mWritePos += obj.Length;
            return BufErrorType.PS_NO_ERROR;
        }
    }

}
