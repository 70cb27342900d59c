/*
 * Event condition data sent as JSON, where caption, description and resourceName are dropped from
 * the output when null. The other members start with defaults, such as an undefinedEvent type, a
 * none reason and a JALTETIA sourceSync, so they appear unless set to null. Metadata here only
 * defaults allUsers to true.
 */
using Newtonsoft.Json;

namespace Rensato.Wave.Api.Model
{    
    public class EventCondition
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string caption { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string description { get; set; }
        public string eventTimestampUsec { get; set; } = "0";
        public string eventType { get; set; } = "undefinedEvent";
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string resourceName { get; set; }
        public Metadata metadata { get; set; } = new Metadata();
        public bool omitDbLogging { get; set; }
        public int progress { get; set; }
        public string reasonCode { get; set; } = "none";
        public string sourceSync { get; set; } = "JALTETIA";
    }

    public class Metadata
    {
        public bool allUsers { get; set; } = true;
    }
}
