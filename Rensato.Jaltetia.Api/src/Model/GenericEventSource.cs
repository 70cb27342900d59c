/*
 * Nested data for one source of a generic event rule, grouping its event codes, its device ids as
 * strings and its actions. It has no Uri or Key.
 */
using System.Collections.Generic;

namespace Rensato.Jaltetia.Api.Model
{
    public class GenericEventSource
    {
        public int id { get; set; }
        public int presetId { get; set; }
        public int deviceIdX { get; set; }
        public int sourceId { get; set; }
        public int sourceType { get; set; }
        public List<GenericEventCode> eventCodes { get; set; }
        public List<string> deviceIds { get; set; }
        public List<GenericEventAction> actions { get; set; }
    }
}
