using System;
using System.Linq;

namespace Rensato.Jaltetia.Common.Lib.Utilities.Extensions
{
	public static class StringExtensions
	{
		/// <summary>
		///     Function converts a hexadecimal string into a byte array
		/// </summary>
		/// <param name="hexString">
		///     hexadecimal string to convert to byte array, two characters per byte
		/// </param>
		/// <returns> transformed byte array </returns>
		public static byte[] ToByteArray(this string hexString)
		{
			// Each even offset starts one two-character pair, so "0aFF" gives {0x0A, 0xFF}; an odd
			// length throws from Substring.
			return Enumerable.Range(0, hexString.Length)
				.Where(x => x % 2 == 0)
				.Select(x => Convert.ToByte(hexString.Substring(x, 2), 16))
				.ToArray();
		}
	}
}
