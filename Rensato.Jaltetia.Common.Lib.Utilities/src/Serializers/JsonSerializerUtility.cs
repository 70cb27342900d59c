using System;
using Newtonsoft.Json;

namespace Rensato.Jaltetia.Common.Lib.Utilities.Serializers
{
	public static class JsonSerializerUtility
	{
		/// <summary>
		/// No type names are written, and incoming JSON is read only as the requested T.
		/// </summary>
		private static readonly JsonSerializerSettings settings = new JsonSerializerSettings()
		{
			TypeNameHandling = TypeNameHandling.None
		};

		/// <summary>
		///     Serializes a generic type into a JSON string
		/// </summary>
		/// <typeparam name="T"> Type inputted into the function </typeparam>
		/// <param name="dataToSerialize"> Generic Type passed into the function </param>
		/// <returns>serialized JSON string</returns>
		public static string Serialize<T>(T dataToSerialize)
		{
			try
			{
				return JsonConvert.SerializeObject(dataToSerialize, JsonSerializerUtility.settings);
			}
			catch
			{
				// A bare throw keeps the original stack trace, so callers see the serializer's
				// exception unchanged.
				throw;
			}
		}

		public static T Deserialize<T>(string jsonString)
		{
			try
			{
				return JsonConvert.DeserializeObject<T>(jsonString, JsonSerializerUtility.settings);
			}
			catch
			{
				throw;
			}
		}
	}
}
