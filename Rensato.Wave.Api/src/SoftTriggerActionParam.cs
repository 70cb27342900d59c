/*
 * Soft trigger action parameters with defaults preset; text and url start null, so when serialized
 * with nulls ignored, as WaveRestClient.Execute does, unset strings are left out of the JSON.
 */
namespace Rensato.Wave.Api
{
    public class SoftTriggerActionParam
    {
        public string text { get; set; }
        public bool allUsers { get; set; } = true;
        public string authType { get; set; } = "authBasic";
        public int durationMs { get; set; } = 5000;
        public bool forced { get; set; } = true;
        public int fps { get; set; } = 10;
        public string httpMethod { get; set; } = "POST";
        public bool needConfirmation { get; set; }
        public bool playToClient { get; set; } = true;
        public int recordAfter { get; set; }
        public int recordBeforeMs { get; set; } = 1000;
        public string streamQuality { get; set; } = "highest";
        public bool useSource { get; set; }
        public string url { get; set; }
    }
}
