/*
 * Converts bytes to and from Base32 text by streaming 5-bit groups through an integer bit buffer.
 */
using System;
using System.Text;

namespace Licences
{
	/// <summary>
	/// Base32 (RFC 4648 alphabet, no padding) text form of the bytes that Cipher encrypts.
	/// </summary>
	public static class Base32Encoding
	{
		private const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";

		public static string ToString(byte[] input)
		{
			StringBuilder result = new StringBuilder((input.Length * 8 + 4) / 5);
			int buffer = 0, bits = 0;
			foreach (byte b in input)
			{
				// The buffer only grows leftwards, and old bits fall off the top; only the low
				// bits still counted in bits are ever read.
				buffer = (buffer << 8) | b;
				bits += 8;
				while (bits >= 5)
				{
					bits -= 5;
					result.Append(Alphabet[(buffer >> bits) & 31]);
				}
			}
			if (bits > 0)
				result.Append(Alphabet[(buffer << (5 - bits)) & 31]);
			return result.ToString();
		}

		public static byte[] GetBytes(string input)
		{
			// Trailing "=" and lowercase letters are accepted.
			input = input.TrimEnd('=').ToUpperInvariant();
			byte[] result = new byte[input.Length * 5 / 8];
			int buffer = 0, bits = 0, index = 0;
			foreach (char c in input)
			{
				int value = Alphabet.IndexOf(c);
				if (value < 0)
					throw new ArgumentException("Invalid Base32 character: " + c, "input");
				buffer = (buffer << 5) | value;
				bits += 5;
				if (bits >= 8)
				{
					bits -= 8;
					// Example: reading "74" gives 31 and 28, which make 1020 in 10 bits; 1020 >> 2
					// = 255, and the 2 spare bits are dropped.
					result[index++] = (byte)(buffer >> bits);
				}
			}
			return result;
		}
	}
}
