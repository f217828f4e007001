using System.Text;

namespace Pegasus.Opera3SE
{
	public static class FoxSys
	{
		/// <summary>
		///	I can't believe it corresponds to FOxPro!!!
		/// 
		/// The CRC-16-CCITT polynomial (x16 + x12 + x5 + 1, or 4129 in decimal) was
		/// chosen as it is one of the most used polynomials, appearing in X.25,
		/// XModem, and PPP among others, and is also the recommendation of the CCITT
		/// (Consultative Committee on International Telegraphy and Telephony)
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static uint Sys2007(string value)
		{
			// ASCII encoding turns every non-ASCII character into '?', so strings that differ only
			// in such characters get the same value.
			return FoxSys.Crc(Encoding.ASCII.GetBytes(value));
		}

		/// <summary>
		///	Cyclic Redundancy Checksum routines, C# version of
		/// those in fox.  Values of bits respectively are:
		/// 
		/// 16 - 4129
		/// 32 - 32773 
		/// 
		/// Default is 16 bit CRC.
		/// </summary>
		/// <param name="bytes"></param>
		/// <returns></returns>
		public static uint Crc(byte[] bytes, uint seed = 0, int useBits = 16)
		{
			// Bit selection based on bits and CRC polynomial
			byte[] bit = { 1, 2, 4, 8, 16, 32, 64, 128 };
			int poly = useBits == 32 ? 32773 : 4129;
			// A seed of 0 means the default start value uint.MaxValue, so 0 itself cannot be used
			// as a starting value.
			uint c = seed == 0 ? uint.MaxValue : seed;

			// Calculate CRC bit-wise
			foreach (byte item in bytes)
			{
				for (int i = 7; i >= 0; i--)
				{
					// Compare topbit of CRC with current byte bit
					bool xor = (((c & 0x8000) == 0x8000) && ((item & bit[i]) != bit[i])) ||
										 (((c & 0x8000) != 0x8000) && ((item & bit[i]) == bit[i]));

					// Left-shift the CRC bits
					c = (c & 0x7FFF) * 2;

					// Apply CRC poly when exclusive or'd
					if (xor)
					{
						// Only bit 15 is tested and the shift keeps 15 bits, so after any byte the
						// result fits in 16 bits, also when useBits is 32.
						c ^= (uint)poly;
					}
				}
			}

			// Empty input returns the start value unchanged.
			return c;
		}

		/// <summary>
		///	Translates or removes characters in a string
		/// </summary>
		/// <param name="input"></param>
		/// <param name="from"></param>
		/// <param name="to"></param>
		/// <returns></returns>
		public static string ChrTran(this string input, string from, string to)
		{
			StringBuilder result = new StringBuilder();
			foreach (char item in input)
			{
				// Characters whose position in from has no counterpart in to are removed. Example:
				// "abc".ChrTran("bc", "X") gives "aX".
				int index = from.IndexOf(item);
				if (from.IndexOf(item) < 0)
				{
					result.Append(item);
				}
				else
				{
					if ((index >= 0) && (index < to.Length))
					{
						result.Append(to[index]);
					}
				}
			}

			return result.ToString();
		}

		/// <summary>
		/// Pads a string to a length padding with characters or clipping
		/// </summary>
		/// <param name="expression"></param>
		/// <param name="length"></param>
		/// <param name="padding"></param>
		/// <returns></returns>
		public static string Padr(this string expression, int length, char padding = ' ')
		{
			// Pads and then clips, so the result is always exactly length characters. Example:
			// "abcdef".Padr(3) gives "abc" and "ab".Padr(4, '.') gives "ab..".
			return expression.PadRight(length, padding).Substring(0, length);
		}

		/// <summary>
		/// Generate a SQL Server friendly column names from an input string
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		public static string Sys2007AsString(this string input)
		{
			// This is the same computation as Crc with its defaults, returned as decimal text.
			// Padding to 5 covers 16-bit values up to 65535. Empty input keeps the seed and gives
			// the 10-digit "4294967295".
			const uint seed = uint.MaxValue;
			const uint poly = 4129;
			const uint highBit = 0x8000;
			const uint rest = 0x7FFF;

			uint result = seed;

			foreach (byte item in Encoding.ASCII.GetBytes(input))
			{
				for (int i = 7; i >= 0; i--)
				{
					// Compare topbit of CRC with current byte bit
					bool xor = (((result & highBit) == highBit) && ((item & (1 << i)) != (1 << i))) ||
										 (((result & highBit) != highBit) && ((item & (1 << i)) == (1 << i)));

					// Left-shift the CRC bits
					result = (result & rest) * 2;
					result = (xor) ? result ^ poly : result;
				}
			}

			// This slavishly converts the CRC-16 CCITT value to a five digit string
			return result.ToString().PadLeft(5, '0');
		}

		/// <summary>
		/// Reads the string as binary, most significant digit first; any character other than '1'
		/// counts as 0. Example: "101" gives 5.
		/// </summary>
		public static int BitStringValue(this string input)
		{
			int result = 0;

			for (int i = 0; i < input.Length; i++)
			{
				result += (input[i] == '1') ? (int)System.Math.Pow(2, input.Length - i - 1) : 0;
			}

			return result;
		}
	}
}
