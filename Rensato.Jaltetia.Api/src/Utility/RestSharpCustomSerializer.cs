using System;
using System.IO;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Serialization;

namespace Rensato.Jaltetia.Api.Utility
{
    /// <summary>
    /// This is a custom serializer to make rest sharp work with JALTETIA
    /// </summary>
    public class RestSharpCustomSerializer : IRestSerializer
    {
        public string[] SupportedContentTypes { get; } =
        {
            "application/json", "text/json", "text/x-json", "text/javascript", "*+json"
        };

        public string ContentType { get; set; } = "application/json; charset=utf-8";

        public DataFormat DataFormat { get; } = DataFormat.Json;
        /// <summary>
        /// Null members are left out of request bodies, and unknown JSON fields in responses are
        /// skipped instead of failing.
        /// </summary>
        private JsonSerializer serializer = new JsonSerializer()
        {
            NullValueHandling = NullValueHandling.Ignore,
            MissingMemberHandling = MissingMemberHandling.Ignore
        };

        public RestSharpCustomSerializer()
        {
        }

        /// <summary>
        /// Serialize the object as JSON
        /// </summary>
        /// <param name="obj">Object to serialize</param>
        /// <returns>JSON as String</returns>
        public string Serialize(object obj)
        {
            using (StringWriter stringWriter = new StringWriter())
            {
                using (JsonTextWriter jsonTextWriter = new JsonTextWriter(stringWriter))
                {
                    serializer.Serialize(jsonTextWriter, obj);

                    return stringWriter.ToString();
                }
            }
        }

        /// <summary>
        /// Serialize the given RestSharp parameter object as JSON
        /// </summary>
        /// <param name="parameter">Parameter to convert into JSON string</param>
        /// <returns>JSON as String</returns>
        public string Serialize(Parameter parameter)
        {
            object value = parameter.Value;

            // String values are sent unchanged so they are not wrapped in JSON quotes; everything
            // else is serialized to JSON.
            if(value.GetType().Name == typeof(string).Name)
            {
                return value.ToString();
            }

            return Serialize(value);
        }

        /// <summary>
        /// Deserialize the JSON response into an object
        /// </summary>
        /// <typeparam name="T">Type of object into which you want to deserialize the JSON response</typeparam>
        /// <param name="response">IRestResponse object from which the JSON is to be deserialized</param>
        /// <returns></returns>
        public T Deserialize<T>(IRestResponse response)
        {
            JsonSerializerSettings serializerSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore,
                PreserveReferencesHandling = PreserveReferencesHandling.All                
            };

            using (StringReader stringReader = new StringReader(response.Content))
            {
                using (JsonTextReader jsonTextReader = new JsonTextReader(stringReader))
                {
                    // Compares the bare type name "List`1", so any List<T> goes through this
                    // branch whatever its element type.
                    if (typeof(T).Name == typeof(System.Collections.Generic.List<>).Name)
                    {
                        // The server may answer with a single object where a list is expected; it
                        // is wrapped in brackets so it becomes a one-element list. For example
                        // {"id":1} turns into [{"id":1}].
                        return JsonConvert.DeserializeObject<T>(response.Content.StartsWith("[") ? response.Content : string.Format("{0}{1}{2}", "[", response.Content, "]"), serializerSettings);
                    }
                    else
                    {
                        // Non-list types use the shared serializer, which does not apply
                        // PreserveReferencesHandling.
                        return serializer.Deserialize<T>(jsonTextReader);
                    }
                }
            }
        }
    }
}
