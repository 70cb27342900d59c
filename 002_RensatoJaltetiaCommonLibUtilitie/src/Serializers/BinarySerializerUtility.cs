using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Rensato.Jaltetia.Common.Lib.Utilities.Serializers
{
	public static class BinarySerializerUtility
	{
		/// <summary>
		///     Used to serialize a generic type into a byte array 
		/// </summary>
		/// <typeparam name="T"> Generic Type </typeparam>
		/// <param name="dataToSerialize"> External Generic Type to be serialized and then written to byte array </param>
		/// <returns> byte array containing the serialized object </returns>
		public static byte[] Serialize<T>(T dataToSerialize)
		{
			byte[] ret = null;

			try
			{
				using (var stream = new MemoryStream())
				{
					var formatter = new BinaryFormatter();

					formatter.Serialize(stream, dataToSerialize);
					ret = stream.ToArray();
				}
			}
			catch
			{
				throw;
			}

			return ret;
		}

		/// <summary>
		///     Used to deserialize a byte array into a generic type
		/// </summary>
		/// <typeparam name="T"> Generic Type </typeparam>
		/// <param name="bytes"> External byte array to be deserialized </param>
		/// <returns> object created from the deserialized byte array</returns>
		public static T Deserialize<T>(byte[] bytes)
		{
			try
			{
				T objToDeserialize;

				using (var stream = new MemoryStream(bytes))
				{
					var formatter = new BinaryFormatter();

					objToDeserialize = (T)formatter.Deserialize(stream);
				}

				return objToDeserialize;
			}
			catch
			{
				throw;
			}
		}
	}
}
