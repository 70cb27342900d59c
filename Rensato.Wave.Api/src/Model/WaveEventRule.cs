/*
 * Event rule as exchanged in JSON, with id left out when null and the condition and action
 * parameters carried as plain strings rather than objects. presetId, presetName and
 * evtConditionObj are marked JsonIgnore, so they live only in memory and are never written to or
 * read from the JSON, which means they come back empty after a round trip.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Rensato.Wave.Api.Model
{
    public class WaveEventRule
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string id { get; set; }
        public int idJaltetia { get; set; }
        public string eventType { get; set; }
        public List<string> eventResourceIds { get; set; }
        public string eventCondition { get; set; }
        public string eventState { get; set; }
        public string actionType { get; set; }
        public List<string> actionResourceIds { get; set; }
        public string actionParams { get; set; }
        public int aggregationPeriod { get; set; }
        public bool disabled { get; set; }
        public string comment { get; set; }
        public string schedule { get; set; }
        public bool system { get; set; }
        [JsonIgnore]
        public int presetId { get; set; }
        [JsonIgnore]
        public string presetName { get; set; }
        [JsonIgnore]
        public EventCondition evtConditionObj { get; set; }
        public bool existSaveIdWave { get; set; }
        public string NameEventRule { get; set; }
    }
}
