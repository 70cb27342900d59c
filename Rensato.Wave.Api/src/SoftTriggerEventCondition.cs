/*
 * Soft trigger event condition with defaults preset; caption, description and resourceName are
 * omitted from JSON when null. Each new instance draws a fresh random GUID for inputPortId, so
 * instances differ unless it is set. Its Metadata is separate from the one in
 * Rensato.Wave.Api.Model and adds one fixed instigator id and a level that is empty but non-null,
 * so it is still written when nulls are ignored.
 */
using System;
using Newtonsoft.Json;

namespace Rensato.Wave.Api
{    
    public class SoftTriggerEventCondition
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string caption { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string description { get; set; } = "_bell_on";
        public string eventTimestampUsec { get; set; } = "0";
        public string eventType { get; set; } = "undefinedEvent";
        public string inputPortId { get; set; } = Guid.NewGuid().ToString();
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
        public string[] instigators { get; set; } = new string[] { "{00000000-0000-0000-0000-100000000000}" };
        public string level { get; set; } = string.Empty;
    }
}
