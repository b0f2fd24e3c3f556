/*
 * Encrypts and decrypts data in place, 8 bytes at a time, with the TEA round function. The
 * constructor folds key bytes of any length into four 32-bit key words. EncryptBlock and
 * DecryptBlock each run the 32 rounds on one 64-bit value, and Encrypt/Decrypt walk a byte array
 * through PublicFuntion's big-endian long conversions. Each block is handled on its own with no
 * chaining, so equal plaintext blocks give equal ciphertext blocks. CleanUp wipes the key words,
 * so call it only once the object is no longer needed.
 */
using System;

namespace BrasaRa
{
    /// <summary>
    /// Alvalor Tea 算法的 ECB 模式: TEA 分组加密, 64 bit 分组, 128 bit 密钥, 32 轮
    /// </summary>
    public class AlvalorTeaECB
    {
        private const uint DELTA = 0x9E3779B9;
        private const int ROUNDS = 32;

        private int[] m_key = new int[4];//four 32 bit key words

        //密钥字节依次异或进 16 个字节 (不足 16 字节补 0, 超出的从头再异或), 按 高 - 低 的次序组成 4 个 32 bit 字
        public AlvalorTeaECB(byte[] block_key)
        {
            if (block_key == null)
            {
                throw new ArgumentNullException("block_key");
            }

            byte[] kb = new byte[16];
            for (int i = 0; i < block_key.Length; ++i)
            {
                // i & 15 wraps the index, so a 20-byte key XORs its bytes 16..19 back into
                // kb[0..3], and a 5-byte key leaves kb[5..15] zero.
                kb[i & 15] ^= block_key[i];
            }

            for (int i = 0; i < 4; ++i)
            {
                // The bytes are promoted to int before shifting, so kb[i*4] >= 0x80 sets the sign
                // bit; m_key keeps the raw bits, and the block methods cast them back to uint.
                m_key[i] = (kb[i * 4] << 24) | (kb[i * 4 + 1] << 16) | (kb[i * 4 + 2] << 8) | kb[i * 4 + 3];
            }
        }

        public void CleanUp()
        {
            Array.Clear(m_key, 0, m_key.Length);
        }

        //加密一个 block: 高 32 bit 为 v0, 低 32 bit 为 v1
        public long EncryptBlock(long block)
        {
            uint v0 = (uint)(block >> 32);
            uint v1 = (uint)block;
            uint k0 = (uint)m_key[0], k1 = (uint)m_key[1], k2 = (uint)m_key[2], k3 = (uint)m_key[3];
            uint sum = 0;

            for (int i = 0; i < ROUNDS; ++i)
            {
                // sum grows before each round, so round 1 uses DELTA and round 32 uses 32 * DELTA
                // wrapped to 32 bits, which is where DecryptBlock starts.
                sum += DELTA;
                v0 += ((v1 << 4) + k0) ^ (v1 + sum) ^ ((v1 >> 5) + k1);
                // This uses the v0 just updated on the line above, which is why DecryptBlock has
                // to undo v1 before v0.
                v1 += ((v0 << 4) + k2) ^ (v0 + sum) ^ ((v0 >> 5) + k3);
            }

            // v1 is a uint, so it is zero-extended into the low half and cannot spread sign bits
            // over v0.
            return ((long)v0 << 32) | v1;
        }

        //解密一个 block
        public long DecryptBlock(long block)
        {
            uint v0 = (uint)(block >> 32);
            uint v1 = (uint)block;
            uint k0 = (uint)m_key[0], k1 = (uint)m_key[1], k2 = (uint)m_key[2], k3 = (uint)m_key[3];
            // DELTA * 32 overflows uint in a constant expression, which would not compile without
            // unchecked; the wrapped value equals the last sum EncryptBlock reaches.
            uint sum = unchecked(DELTA * (uint)ROUNDS);

            for (int i = 0; i < ROUNDS; ++i)
            {
                v1 -= ((v0 << 4) + k2) ^ (v0 + sum) ^ ((v0 >> 5) + k3);
                v0 -= ((v1 << 4) + k0) ^ (v1 + sum) ^ ((v1 >> 5) + k1);
                sum -= DELTA;
            }

            return ((long)v0 << 32) | v1;
        }

        //原地加密, 只处理完整的 8 字节 block
        public void Encrypt(byte[] data)
        {
            // With 20 bytes, the blocks at offsets 0 and 8 are processed and bytes 16..19 stay as
            // they were; a null array throws NullReferenceException.
            for (int i = 0; i + 8 <= data.Length; i += 8)
            {
                PublicFuntion.LongToByteArray(EncryptBlock(PublicFuntion.ByteArrayToLong(data, i)), data, i);
            }
        }

        //原地解密, 只处理完整的 8 字节 block
        public void Decrypt(byte[] data)
        {
            for (int i = 0; i + 8 <= data.Length; i += 8)
            {
                PublicFuntion.LongToByteArray(DecryptBlock(PublicFuntion.ByteArrayToLong(data, i)), data, i);
            }
        }
    }
}
