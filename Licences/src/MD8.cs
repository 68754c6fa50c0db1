/*
 * Builds and checks licence keys made of three dash-separated groups of eight characters, in upper
 * case. generate hashes the product name together with the seed through step1 to step6. These
 * steps use the salt, a two-digit-per-character encoding, shifts and remapping, and the third
 * group also mixes in the vars string. Validate regenerates a key from the first eight characters
 * of the given key and compares the whole string. seed makes a random first group.
 */
using System;

namespace Licences
{
	public static class MD8
	{
		private static string Salt = "<MD8_SALT>";

		/// <summary>
		/// The comparison is exact and case-sensitive against generate's upper-case output, so a
		/// lower-case key fails. Any exception from a malformed key becomes false.
		/// </summary>
		public static bool Validate(string product, string keycode, string vars = "00000000")
		{
			try
			{
				if (string.IsNullOrEmpty(product))
					return false;

				if (string.IsNullOrEmpty(keycode) || keycode.Length < 8)
					return false;

				string keypart = keycode.Substring(0, 8);

				string valid_keycode = generate(keypart, product, vars);
				return keycode == valid_keycode;
			}
			catch (Exception)
			{
				return false;
			}
		}
		public static string generate(string keycode)
		{
			// Needs at least three dash-separated parts, or indexing keys[2] throws.
			string[] keys = keycode.Split('-');
			return generate(keys[0], keys[1], keys[2]);

		}
		public static string generate(string seed, string product)
		{
			return generate(seed, product, "00000000");
		}
		public static string generate(string key1, string key2, string key3)
		{
			string[] code = new string[3];
			code[0] = key1.ToLower();
			code[1] = key2.ToLower();
			code[2] = key3.ToLower();
			//step1
			code[2] = step1(code[1] + code[0]);
			code[1] = step1(code[2] + code[0]);

			//step2
			code[1] = step2(code[1]);
			code[2] = step2(code[2]);
			//step3
			code[1] = step3(code[1], 7);
			code[2] = step3(code[2], 28);
			//step4
			code[1] = step4(code[1]);
			code[2] = step4(code[2]);
			//step5
			code[1] = step5(code[1], 2);
			code[2] = step5(code[2], 18);
			// step6 needs a seed and vars of at least eight characters each, or indexing throws.
			code[2] = step6(code[2], code[0], key3.ToLower());


			return format(code);
		}

		/// <summary>
		/// The letters come from random.Next(97, 122), whose exclusive upper bound gives 'a'
		/// through 'y'.
		/// </summary>
		public static string seed()
		{
			var random = new System.Random();
			string res = "";
			for (int i = 0; i < 8; i++)
				if (random.Next(1, 3) == 3)
					res += ((char)random.Next(48, 57)).ToString();
				else
					res += ((char)random.Next(97, 122)).ToString();

			return res;
		}
		#region supported_functions
		private static string format(string[] code)
		{
			return (code[0] + "-" + code[1] + "-" + code[2]).ToUpper();
		}
		/// <summary>
		/// Squeezes salt plus value down to eight characters. Each pass replaces the two outer
		/// characters with their average, prepended to head, so the total shrinks by one. Averages
		/// that fall between 'Z' and 'a' move up by 21, and those between '9' and 'A' move down by
		/// 10. Once fewer than two middle characters remain, head is moved back in front and
		/// folding continues. An input of eight or fewer characters comes back unchanged, in lower
		/// case.
		/// </summary>
		private static string step1(string value)
		{
			value = (Salt + value).ToLower();
			string head = "";
			//String Saturation
			while (head.Length + value.Length > 8)
			{
				char leftchar = value[0];
				char rightchar = value[value.Length - 1];
				int avgchar = (leftchar + rightchar) / 2;
				if (avgchar > 90 && avgchar < 97)
					avgchar += 21;
				//number 
				else if (avgchar > 57 && avgchar < 65)
					avgchar -= 10;
				head = ((char)avgchar).ToString() + head;

				value = value.Substring(1, value.Length - 2);
				if (value.Length < 2)
				{
					value = head + value;
					head = "";
				}
			}
			return (head + value).ToLower();
		}
		/// <summary>
		/// Gives two digits per character through charAscii, so eight characters become sixteen
		/// digits; for example, "a3" becomes "1003".
		/// </summary>
		private static string step2(string value)
		{
			string returnString = "";
			for (int i = 0; i < value.Length; i++)
				returnString += charAscii(value[i]);
			return returnString;
		}

		/// <summary>
		/// Works on two-digit pairs: pairs above 9 drop by seed, and negative results wrap up by
		/// 35. With seed 7, "10" becomes "03"; with seed 28, "10" gives -18 and then "17".
		/// </summary>
		private static string step3(string value, int seed)
		{
			string returnString = "";
			for (int i = 0; i < value.Length; i += 2)
			{
				string chunk = value.Substring(i, 2);
				int val = Convert.ToInt32(chunk);
				if (val > 9)
				{
					val = val - seed;
					chunk = val.ToString();
				}
				if (val < 0)
				{
					chunk = (val + 35).ToString();
				}
				if (chunk.Length < 2)
					chunk = "0" + chunk;
				returnString += chunk;
			}
			return returnString;
		}
		/// <summary>
		/// Turns each two-digit pair back into one character with asciiChar, halving the length.
		/// </summary>
		private static string step4(string value)
		{
			string returnString = "";
			for (int i = 0; i < value.Length; i += 2)
				returnString += asciiChar(value.Substring(i, 2));
			return returnString;
		}

		/// <summary>
		/// Moves each non-digit down by seed, and if the result isn't a lower-case letter it
		/// becomes the digit code % 9. With seed 2, 's' becomes 'q', while 'a' gives 95, which is
		/// outside a-z and becomes '5'.
		/// </summary>
		private static string step5(string value, int seed)
		{
			string returnString = "";
			for (int i = 0; i < value.Length; i++)
			{
				char letter = value[i];
				if (!char.IsNumber(letter))
				{
					int code = letter - seed;
					code = char.ToLower((char)code);
					letter = (char)code;
					if (code < 97 || code > 122)
						letter = (code % 9).ToString()[0];

				}
				returnString += letter.ToString();
			}

			return returnString;
		}

		/// <summary>
		/// Each position j becomes IntAscii(AsciiInt(value[j]) + AsciiInt(seed[j]) *
		/// AsciiInt(vars[i])). With the default vars "00000000" the product is zero, so lower-case
		/// letters and digits come out unchanged.
		/// </summary>
		private static string step6(string value, string seed, string vars)
		{
			string returnString = value;
			for (int i = 0; i < 8; i++)
				for (int j = 0; j < 8; j++)
				{
					int sum = AsciiInt(value[j]) + AsciiInt(seed[j]) * AsciiInt(vars[i]);
					returnString = returnString.Remove(j, 1).Insert(j, Convert.ToString(IntAscii(sum)));
				}
			return returnString;
		}

		#endregion

		#region auxiliar

		private static string charAscii(char value)
		{
			string response = "";
			if (value > 47 && value < 58)
				response = "0" + value;
			else
				response = (value - 87).ToString();
			return response;
		}

		/// <summary>
		/// Pairs up to 9 become that digit; larger ones have 87 added, so 10 to 35 become 'a' to
		/// 'z', and 28, for example, gives 's'.
		/// </summary>
		private static string asciiChar(string value)
		{
			int number = Convert.ToInt32(value);
			if (number <= 9)
				return number.ToString();
			return toCharacter(number + 87);
		}
		/// <summary>
		/// Codes outside 'a' to 'z' are reduced modulo 35 and tried again; for example, 123 leaves
		/// 18, which maps to 'i'.
		/// </summary>
		private static string toCharacter(int value)
		{
			string returnString = "";
			if (value >= 97 && value <= 122)
				returnString = ((char)value).ToString();
			else
				returnString = asciiChar((value - 35 * (value / 35)).ToString()); ;

			return returnString;
		}
		/// <summary>
		/// Digits map to 0-9 and lower-case letters to 10-35; any other character keeps its raw
		/// code.
		/// </summary>
		private static int AsciiInt(char value)
		{
			int returnValue = 0;
			if (value >= 48 && value <= 57)
				returnValue = value - 48;
			else if (value >= 97 && value <= 122)
				returnValue = value - 87;
			else
				returnValue = value;

			return returnValue;
		}
		/// <summary>
		/// Reverses AsciiInt modulo 36, mapping 0-9 to digits and 10-35 to 'a'-'z'.
		/// </summary>
		private static char IntAscii(int value)
		{
			int returnValue = value % 36;
			if (returnValue < 10)
				returnValue = 48 + returnValue;
			else
				returnValue = 97 + returnValue - 10;

			return (char)returnValue;
		}
		#endregion
	}
}
