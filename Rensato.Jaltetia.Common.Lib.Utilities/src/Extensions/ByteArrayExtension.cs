/*
 * Reads, sets and flips single bits in a byte array addressed by one flat bit index, where bit 0
 * is the lowest bit of byte 0; SetBit and ToggleBit change the array in place and return that same
 * array for chaining.
 */
namespace Rensato.Jaltetia.Common.Lib.Utilities.Extensions
{
	public static class ByteArrayExtension
	{
		public static byte[] SetBit(this byte[] self, int index, bool value)
		{
			if (self == null)
				return null;

			// Index 13 gives byte 1 and bit 5, so the mask is 0x20.
			var byteIndex = index / 8;
			var bitIndex = index % 8;

			// Sets bit at index to 1
			var mask = (byte)(1 << bitIndex);

			self[byteIndex] = value
				// bitwise OR mask will set to 1
				? (byte)(self[byteIndex] | mask)
				// bitwise AND mask will set to 0
				: (byte)(self[byteIndex] & ~mask);

			return self;
		}

		public static byte[] ToggleBit(this byte[] self, int index)
		{
			var byteIndex = index / 8;
			var bitIndex = index % 8;

			var mask = (byte)(1 << bitIndex);
			self[byteIndex] ^= mask;

			return self;
		}

		public static bool GetBit(this byte[] self, int index)
		{
			if (self == null)
				return false;
			
			var byteIndex = index / 8;
			var bitIndex = index % 8;

			var mask = (byte)(1 << bitIndex);
			return (self[byteIndex] & mask) != 0;
		}
	}
}
