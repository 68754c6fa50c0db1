/*
 * Turns a short ASCII string into a fixed 55-character token and back again, and computes an MD5
 * hex digest. Encrypt and Decrypt read two key strings either from the embedded resources named
 * MP4S and MP4I or from the salt and key arrays, and a token only decodes with the same key
 * material. In the token, the first positions hold the transformed characters, the rest up to
 * index 49 hold random letters, indexes 50 to 53 hold random control values and index 54 stores
 * the length. The whole block 0 to 49 is shifted by an offset chosen through index 50.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace Utils
{
    public class ImageManager
    {
        public static string Encrypt(string value)
        {
            string szResource1 = GetResourceData("MP4S");
            string szResource2 = GetResourceData("MP4I");

            int i = 0;

            byte[] szBytesIP = StrToBytes(value);
            // Requires value to be at most 50 characters, the first key string to have at least
            // that many characters and the second at least twice as many.
            byte[] szBytes = StrToBytes(szResource1.Substring(0, value.Length));
            int[] szBytesInt = StrToIntArray(szResource2.Substring(0, value.Length * 2));

            char[] TempBuf = new char[value.Length];
            char[] Buffer = new char[55];

            System.Random aleatorio = new Random();

            i = 0;
            while (i < szBytesIP.Length)
            {
                TempBuf[i] = (char)(szBytesIP[i] - szBytes[i]);
                i = i + 1;
            }

            i = 0;
            while (i < TempBuf.Length)
            {
                // Each character is moved by the difference between its entry in the second key
                // and the mirrored entry: the result is input[i] - k[i] + k[2n-1-i] for a value of
                // length n.
                TempBuf[i] = (char)(szBytesIP[i] - szBytesInt[i]);
                TempBuf[i] = (char)(TempBuf[i] + szBytesInt[szBytesInt.Length - (i + 1)]);
                i = i + 1;
            }

            i = 0;
            while (i < TempBuf.Length)
            {
                Buffer[i] = TempBuf[i];
                i = i + 1;
            }

            i = TempBuf.Length;
            while (i <= 49)
            {
                // Random.Next excludes its upper bound, so the padding runs from 'a' to 'y'.
                Buffer[i] = (char)(aleatorio.Next(97, 122));
                i = i + 1;
            }

            // Index 50 holds 101 or 102, so 50 + (Buffer[50] - 100) selects index 51 or 52, whose
            // values lie between 70 and 99. The offset, that value minus 100, is therefore between
            // -30 and -1.
            Buffer[50] = (char)(aleatorio.Next(101, 103));
            Buffer[51] = (char)(aleatorio.Next(70, 100));
            Buffer[52] = (char)(aleatorio.Next(70, 100));
            Buffer[53] = (char)(aleatorio.Next(70, 100));
            // Stores the length plus the selected value. For example, with Buffer[50] = 102 and
            // Buffer[52] = 85, a 10-character value stores 95, and Decrypt recovers 95 - 85 = 10.
            Buffer[54] = (char)(Buffer[50 + (Buffer[50] - 100)] + TempBuf.Length);

            i = 0;
            while (i < Buffer.Length - 5)
            {
                // The offset shifts indexes 0 to 49, while indexes 50 to 54 stay readable for
                // Decrypt.
                Buffer[i] = (char)(Buffer[i] + (Buffer[50 + (Buffer[50] - 100)] - 100));
                i = i + 1;
            }

            return new string(Buffer);
        }


        public static string Encrypt(string value, byte[] key, byte[] salt)
        {
            // The salt supplies the first key string and the key supplies the second, both read as
            // ASCII. The steps are the same as in the resource-based overload.
            string strKey = BytesToStr(salt);
            string strIV = BytesToStr(key);

            int i = 0;

            byte[] szBytesIP = StrToBytes(value);
            byte[] szBytes = StrToBytes(strKey.Substring(0, value.Length));
            int[] szBytesInt = StrToIntArray(strIV.Substring(0, value.Length * 2));

            char[] TempBuf = new char[value.Length];
            char[] Buffer = new char[55];

            System.Random aleatorio = new Random();

            i = 0;
            while (i < szBytesIP.Length)
            {
                TempBuf[i] = (char)(szBytesIP[i] - szBytes[i]);
                i = i + 1;
            }

            i = 0;
            while (i < TempBuf.Length)
            {
                TempBuf[i] = (char)(szBytesIP[i] - szBytesInt[i]);
                TempBuf[i] = (char)(TempBuf[i] + szBytesInt[szBytesInt.Length - (i + 1)]);
                i = i + 1;
            }

            i = 0;
            while (i < TempBuf.Length)
            {
                Buffer[i] = TempBuf[i];
                i = i + 1;
            }

            i = TempBuf.Length;
            while (i <= 49)
            {
                Buffer[i] = (char)(aleatorio.Next(97, 122));
                i = i + 1;
            }

            Buffer[50] = (char)(aleatorio.Next(101, 103));
            Buffer[51] = (char)(aleatorio.Next(70, 100));
            Buffer[52] = (char)(aleatorio.Next(70, 100));
            Buffer[53] = (char)(aleatorio.Next(70, 100));
            Buffer[54] = (char)(Buffer[50 + (Buffer[50] - 100)] + TempBuf.Length);

            i = 0;
            while (i < Buffer.Length - 5)
            {
                Buffer[i] = (char)(Buffer[i] + (Buffer[50 + (Buffer[50] - 100)] - 100));
                i = i + 1;
            }

            return new string(Buffer);
        }

        public static string Decrypt(string value)
        {
            // Any token that is not exactly 55 characters gives an empty string.
            if (value.Length != 55)
            {
                return string.Empty;
            }

            string szResource1 = GetResourceData("MP4S");
            string szResource2 = GetResourceData("MP4I");

            int i = 0;
            // Recovers the length by subtracting the selected control value from index 54.
            int end = value[54] - value[50 + (value[50] - 100)];
            char[] TempBuf = new char[end];
            byte[] szBytesIP = StrToBytes(value.Substring(0, end));
            byte[] szBytes = StrToBytes(szResource1.Substring(0, end));
            int[] szBytesInt = StrToIntArray(szResource2.Substring(0, szBytesIP.Length * 2));

            i = 0;
            while (i < szBytesIP.Length)
            {
                TempBuf[i] = (char)(szBytes[i] - szBytesIP[i]);
                i = i + 1;
            }

            i = 0;
            while (i < TempBuf.Length)
            {
                // Reverses the mixing done in Encrypt. Only additions and subtractions are
                // involved, so removing the offset afterwards still gives back the original
                // characters.
                TempBuf[i] = (char)(szBytesIP[i] + szBytesInt[i]);
                TempBuf[i] = (char)(TempBuf[i] - szBytesInt[szBytesInt.Length - (i + 1)]);
                i = i + 1;
            }

            i = 0;
            while (i < end)
            {
                // Subtracts the same offset that Encrypt added, read back through index 50.
                TempBuf[i] = (char)(TempBuf[i] - (value[50 + (value[50] - 100)] - 100));
                i = i + 1;
            }

            return new string(TempBuf);
        }

        public static string Decrypt(string value, byte[] key, byte[] salt)
        {
            if (value.Length != 55)
            {
                return string.Empty;
            }

            string strKey = BytesToStr(salt);
            string strIV = BytesToStr(key);

            int i = 0;
            // Works exactly like the resource-based Decrypt, with salt as the first key string and
            // key as the second.
            int end = value[54] - value[50 + (value[50] - 100)];
            char[] TempBuf = new char[end];
            byte[] szBytesIP = StrToBytes(value.Substring(0, end));
            byte[] szBytes = StrToBytes(strKey.Substring(0, end));
            int[] szBytesInt = StrToIntArray(strIV.Substring(0, szBytesIP.Length * 2));

            i = 0;
            while (i < szBytesIP.Length)
            {
                TempBuf[i] = (char)(szBytes[i] - szBytesIP[i]);
                i = i + 1;
            }

            i = 0;
            while (i < TempBuf.Length)
            {
                TempBuf[i] = (char)(szBytesIP[i] + szBytesInt[i]);
                TempBuf[i] = (char)(TempBuf[i] - szBytesInt[szBytesInt.Length - (i + 1)]);
                i = i + 1;
            }

            i = 0;
            while (i < end)
            {
                TempBuf[i] = (char)(TempBuf[i] - (value[50 + (value[50] - 100)] - 100));
                i = i + 1;
            }

            return new string(TempBuf);
        }

        private static byte[] StrToBytes(string value)
        {
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            // Non-ASCII characters become '?', so only ASCII text survives a round trip.
            return asciiEncoding.GetBytes(value);
        }

        private static string BytesToStr(byte[] value)
        {
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            return asciiEncoding.GetString(value);
        }

        private static int[] StrToIntArray(string value)
        {
            int[] Result = new int[value.Length];

            for (int i = 0; i < value.Length; i++)
            {
                // Stores each character's UTF-16 code.
                Result[i] = Convert.ToInt32(value[i]);
            }

            return Result;
        }

        private static string GetResourceData(string value)
        {
            return GetResourceFile(value + ".gif");
        }

        private static string GetResourceFile(string name)
        {
            try
            {
                System.Reflection.Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                // The manifest resource name is the assembly title followed by ".Resources." and
                // the file name, and the whole resource is read as text.
                string file = ((AssemblyTitleAttribute)thisExe.GetCustomAttributes(typeof(AssemblyTitleAttribute)).Single()).Title + ".Resources." + name;
                StreamReader oFile = new StreamReader(thisExe.GetManifestResourceStream(file));

                string strRtn = oFile.ReadToEnd();

                oFile.Close();
                oFile.Dispose();

                return strRtn;
            }
            catch (Exception ex)
            {
                // On failure the error is shown in a message box and null is returned.
                System.Windows.Forms.MessageBox.Show("Error: \n GetResourceFile('" + name + "') \n " + ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return null;
            }

        }

        public static string Hash(string value)
        {
            // Hashes the ASCII bytes with MD5 and returns 32 lowercase hexadecimal characters.
            MD5CryptoServiceProvider hash = new MD5CryptoServiceProvider();
            byte[] bytes = ASCIIEncoding.ASCII.GetBytes(value);
            bytes = hash.ComputeHash(bytes);
            string result = string.Empty;
            foreach (byte b in bytes)
            {
                result += b.ToString("x2");
            }
            return result;
        }
    }
}
