/*
 * Plain data shapes for an event condition and its metadata, with no logic; with no JSON
 * attributes on them, Newtonsoft maps each property to a key of the same name.
 */
namespace Rensato.Wave.Api
{
    public class EventConditionResponse
    {
        public string caption { get; set; }
        public string description { get; set; }
        public string resourceName { get; set; }
        public string eventTimestampUsec { get; set; }
        public string eventType { get; set; }
        public string inputPortId { get; set; }
        public MetaDataResponse metadata { get; set; }
        public bool omitDbLogging { get; set; }
        public int progress { get; set; }
        public string reasonCode { get; set; }
        public string sourceSync { get; set; }
    }

    public class MetaDataResponse
    {
        public bool allUsers { get; set; }
        public string[] instigators { get; set; }
        public string level { get; set; }
    }
}
