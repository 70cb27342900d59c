/*
 * Deep-copies an object by serializing its whole object graph into a memory stream with
 * BinaryFormatter and deserializing it back, so every object reached must be serializable.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Rensato.Jaltetia.Common.Lib.Utilities.Memory
{
	public static class CopyExtension
	{
		public static T DeepCopy<T>(this T objectToCopy)
		{
			var memoryStream = new MemoryStream();
			var formatter = new BinaryFormatter();
			
			formatter.Serialize(memoryStream, objectToCopy);
			// Rewinds so deserializing starts at the first written byte.
			memoryStream.Position = 0;
			
			var copy = (T)formatter.Deserialize(memoryStream);
			
			memoryStream.Close();
			memoryStream.Dispose();
			
			return copy;
		}
	}
}
