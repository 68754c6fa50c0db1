/*
 * Reversible text encoding driven by two key strings read from embedded resources, plus an MD5 hex
 * digest. Encrypt calls Encrypter and checks its output by decoding it with Decrypt. It repeats
 * this, with new random padding each time, until the round trip returns the input. Encrypter
 * shifts each character by key values, pads the data to 50 characters and appends five control
 * characters, and Decrypt reads the length and shift back from those control characters. The key
 * resources are read again on every call.
 */
namespace Utils
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;

    public class Encryption
    {

        /// <summary>
        /// Encripta el valor correspondiente con el actual algoritmo valido..
        /// </summary>
        /// <param name="value">Valor a encriptar.</param>
        /// <returns>Valor encriptado.</returns>
        public static string Encrypt(string value)
        {
            string encryptedData;
            string unecryptValue;
            // Random padding and control characters change on each attempt, so a failed round trip
            // is retried with new values; any exception while decoding counts as a mismatch.
            do
            {
                encryptedData = Encrypter(value);
                try
                {
                    unecryptValue = Decrypt(encryptedData);
                }
                catch (Exception)
                {
                    unecryptValue = "";
                }
            } while (value != unecryptValue);
            return encryptedData;
        }

        /// <summary>
        /// Primera parte de la encriptación de valores.
        /// </summary>
        /// <param name="value">Valor a encriptar.</param>
        /// <returns>Valor encriptado.</returns>
        private static string Encrypter(string value)
        {
            string sShortCuts = GetResourceData("MP4S");
            string intCuts = GetResourceData("MP4I");
            int i = 0;
            byte[] origBytes = StrToBytes(value);
            // Both keys are cut to the input length, the integer key to twice that length, so each
            // key resource must be at least that long; the 50 data slots of finalChars limit the
            // input to 50 characters.
            byte[] keySBytes = StrToBytes(sShortCuts.Substring(0, value.Length));
            int[] keyIBytes = StrToIntArray(intCuts.Substring(0, value.Length * 2));
            char[] encryptedChars = new char[value.Length];
            char[] finalChars = new char[55];
            Random random = new Random();

            for (i = 0; i < origBytes.Length; i++) { encryptedChars[i] = (char)(origBytes[i] - keySBytes[i]); }
            // Each character is lowered by the i-th integer key value and raised by the value at
            // the mirrored position from the end; example: key values 3 at i and 7 at the mirror
            // turn 'a' (97) into 101.
            for (i = 0; i < encryptedChars.Length; i++)
            {
                encryptedChars[i] = (char)(origBytes[i] - keyIBytes[i]);
                encryptedChars[i] = (char)(encryptedChars[i] + keyIBytes[keyIBytes.Length - (i + 1)]);
            }

            for (i = 0; i < encryptedChars.Length; i++) { finalChars[i] = encryptedChars[i]; }
            // Unused slots up to index 49 get random codes 97 to 121, because the upper bound of
            // Next is exclusive.
            for (i = encryptedChars.Length; i <= 49; i++) { finalChars[i] = (char)random.Next(97, 122); }
            // Slot 50 gets 101 or 102, so 50 + (finalChars[50] - 100) selects slot 51 or 52 to
            // hold the shift.
            finalChars[50] = (char)random.Next(101, 103);
            // Slots 51 to 53 get codes 85 to 99, and one of them becomes the shift holder.
            finalChars[51] = (char)random.Next(85, 100);
            finalChars[52] = (char)random.Next(85, 100);
            finalChars[53] = (char)random.Next(85, 100);
            // Slot 54 stores the shift holder plus the input length, so Decrypt can recover the
            // length by subtraction; example: holder 90 and length 6 give 96.
            finalChars[54] = (char)(finalChars[50 + (finalChars[50] - 100)] + encryptedChars.Length);
            for (i = 0; i < finalChars.Length - 5; i++)
            {
                // Shifts all 50 data slots by the holder minus 100, a value from -15 to -1; the
                // five control characters stay unshifted so the shift can be read back.
                finalChars[i] = (char)(finalChars[i] + (finalChars[50 + (finalChars[50] - 100)] - 100));
            }
            return new string(finalChars);
        }

        /// <summary>
        /// Función de desencriptación del sistema.
        /// </summary>
        /// <param name="value">Valor a desencriptar.</param>
        /// <returns>Valor desencriptado.</returns>
        public static string Decrypt(string value)
        {
            // An empty input decodes to an empty string; any other input must be at least 55
            // characters long.
            if (value == string.Empty) { return string.Empty; }
            string shortCuts = GetResourceData("MP4S");
            string intCuts = GetResourceData("MP4I");
            int i = 0;
            // Recovers the original length as slot 54 minus the shift holder chosen by slot 50;
            // with holder 90 and a stored 96 this gives 6.
            int restoFinal = value[54] - value[50 + (value[50] - 100)];
            char[] result = new char[restoFinal];
            byte[] valueBytes = StrToBytes(value.Substring(0, restoFinal));
            byte[] keySBytes = StrToBytes(shortCuts.Substring(0, restoFinal));
            int[] keyIBytes = StrToIntArray(intCuts.Substring(0, valueBytes.Length * 2));
            for (i = 0; i < valueBytes.Length; i++) { result[i] = (char)(keySBytes[i] - valueBytes[i]); }

            // Applies the key offsets opposite to those in Encrypter: adds the i-th integer key
            // value and subtracts the mirrored one.
            for (i = 0; i < result.Length; i++)
            {
                result[i] = (char)(valueBytes[i] + keyIBytes[i]);
                result[i] = (char)(result[i] - keyIBytes[keyIBytes.Length - (i + 1)]);
            }

            for (i = 0; i < restoFinal; i++)
            {
                // Removes the random shift by subtracting the same holder minus 100 that Encrypter
                // added.
                result[i] = (char)(result[i] - (value[50 + (value[50] - 100)] - 100));
            }

            return new string(result);
        }

        private static byte[] StrToBytes(string value)
        {
            byte[] bytes = new byte[value.Length];
            for (int i = 0; i < value.Length; i++)
            {
                // The cast keeps only the low eight bits of each character.
                bytes[i] = (byte)value[i];
            }
            return bytes;
        }

        private static string BytesToStr(byte[] value)
        {
            string result = "";
            for (int i = 0; i < value.Length; i++)
            {
                result += ((char)value[i]).ToString();
            }
            return result;
        }

        private static int[] StrToIntArray(string value)
        {
            int[] bytes = new int[value.Length];
            for (int i = 0; i < value.Length; i++)
            {
                // Convert.ToInt32 on a char returns its full UTF-16 code, so unlike StrToBytes
                // nothing is narrowed here.
                bytes[i] = Convert.ToInt32(value[i]);
            }
            return bytes;
        }

        /// <summary>
        /// Esta función aplica el Algoritmo de dígerimiento de mensaje o MD5.
        /// Recibe un valor de entrada y devuelve un resumen MD5.
        /// El resumen MD5, también denominado firma digital es un algoritmo que se usa como comprobación de integridad.
        /// Si dos hash son diferentes, estamos ante dos mensajes diferentes.
        /// Si los hash coinciden, los mensajies pueden ser diferentes, pero es muy muy poco probable, por lo que lo damos por bueno.
        /// Este resumen calcula un árbol de 128 bits, o lo que es lo mismo, 16 bytes.
        /// Para mostrarlo mejor, convertimos cada byte en dígitos hexadecimales de dos caracteres.
        /// Si todo los bytes fueran 0, el MD5 resultador sería 32*0.
        /// </summary>
        /// <param name="value">String con el valor de entrada que queremos encriptar.</param>
        public static string Hash(string value)
        {
            // Convertimos el texto a un array ASCII de bytes.
            byte[] asciiValue = Encoding.ASCII.GetBytes(value);
            // Creamos un objeto del algoritmo de cálculo de hash.
            // Realiza un cálculo del hash sobre un array de bytes de entrada.
            // El algoritmo de retorno es el número de bytes en el campo del hash.
            var hasher = new MD5CryptoServiceProvider();
            // Produces a 16-byte MD5 digest of the ASCII bytes; Encoding.ASCII turns characters
            // outside ASCII into '?' before hashing.
            asciiValue = hasher.ComputeHash(asciiValue);
            // Cadena donde se devolverá el MD5
            string returnValue = string.Empty;
            // Convertimos cada byte en un número hexadecimal de dos dígitos
            foreach (byte b in asciiValue)
            {
                // x2 = Formatea un campo en formato de dígitos hexadecimales
                returnValue += b.ToString("x2");
            }
            // The result is always 32 lowercase hex characters, two per digest byte.
            return returnValue;
        }

        /// <summary>
        /// Obtiene desde las resources la codificación correspondiente.
        /// </summary>
        /// <param name="value">Tipo de datos que se requiere.</param>
        private static string GetResourceData(string value)
        {
            // Appends a .gif extension, so "MP4S" reads the embedded resource
            // Utility.Resources.MP4S.gif as text.
            return GetResourceFile(value + ".gif");
        }

        /// <summary>
        /// Obtiene de las resources el contenido de un archivo específicado
        /// </summary>
        /// <param name="name">Nombre del archivo a buscar.
        /// Incluir extensión.
        /// </param>
        /// <returns>String del archivo..</returns>
        private static string GetResourceFile(string name)
        {
            try
            {
                var assembly = Assembly.GetExecutingAssembly();
                // When the resource is missing, GetManifestResourceStream returns null, the
                // StreamReader constructor throws and control moves to the catch.
                var read = new StreamReader(assembly.GetManifestResourceStream("Utility.Resources." + name));
                string text = read.ReadToEnd();
                read.Close();
                read.Dispose();
                return text;
            }
            catch (Exception ex)
            {
                // On any failure a modal error box shows the resource name and message, and the
                // caller gets null.
                MessageBox.Show("Error: \n GetResourceFile('" + name + "') \n " + ex.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }
    }
}
