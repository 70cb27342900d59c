/*
 * Event record serialized with Newtonsoft.Json and posted to WAVE by EventManager; every property
 * is marked to be left out of the JSON when null, so an unset field is absent rather than written
 * as null.
 */
using Newtonsoft.Json;

namespace Rensato.Wave.TransactionServer.Data.GenericEvent
{
    public class GenericEventData : IGenericEventData
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string caption { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string description { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string source { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string timestamp { get; set; }
    }
}
