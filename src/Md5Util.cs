/*
 * Hashes a file's whole contents with MD5 and returns the digest as lowercase hex, or an empty
 * string when an IOException occurs.
 */
using UnityEngine;
using System.IO;
using System.Security.Cryptography;

class Md5Util
{
    /// <summary>
    /// 获取文件的MD5哈希值
    /// </summary>
    /// <param name="fileName">文件完整路径名称</param>
    /// <returns></returns>
    public static string GetFileHash(string fileName)
    {
        try
        {
            FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            // The buffer is sized from the file length so the whole file is read into memory
            // before hashing.
            int l = (int) file.Length;
            byte[] buffer = new byte[l];
            file.Read(buffer, 0, l);
            file.Close();
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] hash = md5.ComputeHash(buffer);
            string fileMd5 = string.Empty;
            foreach (byte b in hash)
            {
                // "x2" gives two lowercase hex digits per byte, so the 16-byte MD5 digest becomes
                // 32 characters.
                fileMd5 += b.ToString("x2");
            }
            return fileMd5;
        }
        catch (IOException e)
        {
            System.Console.WriteLine(e.Message);
            return string.Empty;
        }
    }
}
