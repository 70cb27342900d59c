/*
 * Plain data shapes for one action of a generic event rule source, with Property holding its
 * recording and display timing values. Neither class derives from JaltetiaBase, so they have no
 * Uri or Key and appear nested inside GenericEventSource.actions.
 */
namespace Rensato.Jaltetia.Api.Model
{
    public class GenericEventAction
    {
        public int id { get; set; }
        public int presetSourceId { get; set; }
        public string waveRuleId { get; set; }
        public Property properties { get; set; }
        public int actionTypeId { get; set; }
        public bool needDelete { get; set; }
    }

    public class Property
    {
        public int id { get; set; }
        public bool alsoSetOnSourceCamera { get; set; }
        public int fixedDuration { get; set; }
        public int preRecording { get; set; }
        public int postRecording { get; set; }
        public string tags { get; set; }
        public int intervalOfAction { get; set; }
        public int displayTextFor { get; set; }
    }
}
