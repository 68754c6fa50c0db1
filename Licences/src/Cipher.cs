/*
 * Turns strings into reversible AES-128 ciphertext and back, and also builds a short salted check
 * code from a string. Encrypt puts the UTF-8 text through Rijndael in CBC mode with PKCS7 padding,
 * puts the 16 IV bytes in front of the result and Base32-encodes the whole. Decrypt splits that
 * same layout and reverses each step. Both directions derive the key from the password and the
 * shared Salt field, so both must see the same Salt. The MD8 helpers fold a salt and a value
 * together, character by character, into a fixed number of characters.
 */
using System;
using System.Text;
using System.Linq;
using System.Security.Cryptography;

namespace Licences
{
	public static class Cipher
	{
		/// <summary>
		/// Public and writable, and Rijndael reads it on every call, so changing it yields a
		/// different key and text encrypted before the change no longer decrypts with the same
		/// password.
		/// </summary>
		public static string Salt = "<CIPHER_SALT>";

		/// <summary>
		/// Used for both key size and block size, in bits: 128 bits means a 16-byte key, 16-byte
		/// blocks and a 16-byte IV.
		/// </summary>
		private const int Blocksize = 128;
		private static string MD8Salt = "<MD8_SALT>";
		private static string Password = "<CIPHER_PASSWORD>";


		/// <summary>
		/// The IV string must encode to exactly 16 UTF-8 bytes, or assigning it to the Rijndael IV
		/// throws. Those bytes travel unencrypted as the first 16 bytes of the result.
		/// </summary>
		public static string Encrypt(string text, string pass, string IV)
		{
			byte[] bytes_text = Encoding.UTF8.GetBytes(text);
			byte[] IV_bytes = Encoding.UTF8.GetBytes(IV);

			byte[] rs = Rijndael(true, bytes_text, pass, IV_bytes);

			return Base32Encoding.ToString(IV_bytes.Concat(rs).ToArray());
		}

		public static string Encrypt(string text, string pass)
		{
			byte[] IV = GenerateRandomBytes(16);
			// Encoding.ASCII turns each random byte above 127 into '?', so the string keeps 16
			// one-byte characters and UTF-8 gives back exactly 16 bytes.
			return Encrypt(text, pass, Encoding.ASCII.GetString(IV));
		}

		public static string Encrypt(string text)
		{
			return Encrypt(text, Password);
		}

		public static string Decrypt(string text, string pass)
		{
			byte[] all = Base32Encoding.GetBytes(text);

			byte[] IV = all.Take(16).ToArray(); //первые 16 байт - шумовое IV
			// Everything after the IV is ciphertext; an input shorter than 16 bytes leaves a short
			// IV, and setting it on Rijndael throws.
			byte[] cyphero = all.Skip(16).Take(all.Length - 16).ToArray();

			byte[] rs = Rijndael(false, cyphero, pass, IV);
			// A wrong password or damaged text usually fails the PKCS7 padding check and throws
			// instead of returning text.
			return Encoding.UTF8.GetString(rs);
		}

		public static string Decrypt(string text)
		{
			return Decrypt(text, Password);
		}

		private static byte[] Rijndael(bool encrypt, byte[] text, string pass, byte[] IV)
		{

			// PBKDF2 runs 1000 iterations over the password and the UTF-8 Salt. The first 16
			// derived bytes are the AES-128 key, so the same pass and Salt always give the same
			// key.
			Rfc2898DeriveBytes rfc = new Rfc2898DeriveBytes(pass, Encoding.UTF8.GetBytes(Salt), 1000);
			byte[] key = rfc.GetBytes(16);

			RijndaelManaged rijndael = new RijndaelManaged();
			rijndael.KeySize = Blocksize;
			rijndael.BlockSize = Blocksize;
			rijndael.Mode = CipherMode.CBC;
			rijndael.Key = key;
			rijndael.IV = IV;
			rijndael.Padding = PaddingMode.PKCS7;

			ICryptoTransform cypher;
			if (encrypt)
			{
				cypher = rijndael.CreateEncryptor(); //создания кодера для шифрования
			}
			else
			{
				cypher = rijndael.CreateDecryptor();
			}

			// TransformFinalBlock handles the whole buffer in one call, adding padding when
			// encrypting and stripping it when decrypting.
			return cypher.TransformFinalBlock(text, 0, text.Length);
		}


		private static byte[] GenerateRandomBytes(int len)
		{
			byte[] result = new byte[len];
			using (var rng = new RNGCryptoServiceProvider())
			{
				rng.GetBytes(result);
			}
			return result;
		}






		#region MD8 CRC analog
		/// <summary>
		/// The salt is repeated past the value's length and folded back to exactly that length. It
		/// is then combined with the upper-cased value position by position and folded again to
		/// length characters. A value shorter than length gives a shorter result, since folding
		/// only shortens.
		/// </summary>
		public static string MD8(string value, int length, string salt)
		{
			string longSalt = expand_string(salt, value.Length);
			string shortSalt = reduction_string(longSalt, value.Length);
			string MD8Hash = reduction_string(sum_strings(value.ToUpper(), shortSalt), length);
			return MD8Hash;
		}
		public static string MD8(string value, int length)
		{
			return MD8(value, length, MD8Salt);
		}
		public static string MD8(string value)
		{
			return MD8(value, 8, MD8Salt);
		}

		/// <summary>
		/// Repeats value until it has at least len characters, so the result can overshoot len by
		/// almost one copy; an empty value with len above zero never leaves the loop.
		/// </summary>
		private static string expand_string(string value, int len)
		{
			string wordbuffer = "";
			while (wordbuffer.Length < len)
				wordbuffer += value;
			return wordbuffer;
		}
		/// <summary>
		/// Each pass combines all but the last character with the last len characters, and
		/// sum_strings keeps the longer length, so every pass removes one character. Example:
		/// folding "ABCDE" to 3 gives sum_strings("ABCD", "CDE"), which has four characters, and
		/// one more pass gives three.
		/// </summary>
		private static string reduction_string(string value, int len)
		{
			string returnString = value;
			while (returnString.Length > len)
			{
				returnString = sum_strings(returnString.Substring(0, returnString.Length - 1), returnString.Substring(returnString.Length - len));
			}
			return returnString;
		}
		/// <summary>
		/// Pairs characters from the start of both strings up to the shorter length, then appends
		/// the longer string's remaining tail unchanged, so the result has the longer length. With
		/// equal lengths, value2 is taken as Base.
		/// </summary>
		private static string sum_strings(string value1, string value2)
		{
			string Base = value1;
			string Addition = value2;
			if (value1.Length >= value2.Length)
			{
				Base = value2;
				Addition = value1;
			}
			string result = "";
			for (int loop = 0; loop < Base.Length; loop++)
				result = result + (sum_chars(Addition[loop], Base[loop]).ToString());
			int last = Addition.Length - Base.Length;
			result += Addition.Substring(Addition.Length - last, last);
			return result;
		}
		/// <summary>
		/// Adds the upper-case codes and shifts the sum toward digits and capital letters. For
		/// example, '1'+'1' gives 98, which is left alone and becomes 'B'. 'A'+'A' gives 130, which
		/// drops by 72 to 58 and then by 7 to 51, giving '3'.
		/// </summary>
		private static char sum_chars(char value1, char value2)
		{
			int a_count = char.ToUpper(value1) + char.ToUpper(value2);
			if (a_count > 122)
				a_count = a_count - 72;
			if (a_count > 90 && a_count < 97)
				a_count = a_count + 7;

			if (a_count > 57 && a_count < 65)
				a_count = a_count - 7;

			return char.ToUpper((char)a_count);
		}
		#endregion
	}
}
