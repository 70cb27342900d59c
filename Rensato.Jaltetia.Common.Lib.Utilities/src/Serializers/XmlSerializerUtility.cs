using System;
using System.Xml.Serialization;
using System.IO;

namespace Rensato.Jaltetia.Common.Lib.Utilities.Serializers
{
	public static class XmlSerializerUtility
	{
		/// <summary>
		///		Serializes a type into an XML file
		/// </summary>
		/// <typeparam name="T"> type inputted in to function </typeparam>
		/// <param name="dataToSerialize"> data to serialize </param>
		/// <param name="filePath"> path of the file </param>
		public static void Serialize<T>(T dataToSerialize, string filePath)
		{
			// FileMode.Create truncates an existing file, so a failed Serialize leaves it empty or
			// partly written.
			using (Stream stream = File.Open(filePath, FileMode.Create, FileAccess.ReadWrite))
			{
				var serializer = new XmlSerializer(typeof(T));
				// Encoding.Default depends on the platform, so files written on different machines
				// can differ in encoding.
				var writer = new System.Xml.XmlTextWriter(stream, System.Text.Encoding.Default);

				writer.Formatting = System.Xml.Formatting.Indented;
				serializer.Serialize(writer, dataToSerialize);
				// Closing the writer flushes the buffered XML into the stream before the using
				// block disposes it.
				writer.Close();
			}
		}

		/// <summary> Returns a T generic object after deserializing the specified XML file and filling the relevant fields of a T generic object</summary>
		/// <typeparam name="T"> Type inputted into the function </typeparam>
		/// <param name="filePath"> path of xml file to deserialize</param>
		/// <returns>returns type once the object has been deserialized </returns>
		public static T Deserialize<T>(string filePath)
		{
			var serializer = new XmlSerializer(typeof(T));
			T dataToCopy;

			using (Stream stream = File.Open(filePath, FileMode.Open, FileAccess.Read))
			{
				dataToCopy = (T)serializer.Deserialize(stream);
			}

			return dataToCopy;
		}
	}
}
