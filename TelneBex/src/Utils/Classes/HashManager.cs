/*
 * Turns a string into the lowercase hexadecimal MD5 hash of its ASCII bytes, which is always 32
 * characters long. Characters outside ASCII are encoded as '?' before hashing, so strings that
 * differ only in such characters give the same hash.
 */
using System.Text;
using System.Security.Cryptography;

namespace Utils.Classes
{
    public static class HashManager
    {
        /// <summary>
        /// Takes a string and encodes it with MD5.
        /// </summary>
        public static string Hash(string value)
        {
            byte[] byteTable = System.Text.Encoding.ASCII.GetBytes(value);
            MD5 md5 = new MD5CryptoServiceProvider();
            byteTable = md5.ComputeHash(byteTable);

            string md5Result = string.Empty;
            // Each byte becomes two lowercase hex digits, e.g. 10 gives "0a", so leading zeros are
            // kept.
            foreach (byte t in byteTable)
                md5Result += t.ToString("x2");

            return md5Result;
        }
    }
}
