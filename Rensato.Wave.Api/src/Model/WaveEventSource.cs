/*
 * Data shapes for a controller identified by MAC and its sources; sourceList starts as an empty
 * list, not null, unless reassigned.
 */
using System.Collections.Generic;

namespace Rensato.Wave.Api.Model
{
    public class WAVESource
    {
        public int boardNumber { get; set; }
        public int sourceNumber { get; set; }
        public int commandMode { get; set; }
    }

    public class WAVESourceController
    {
        public string MAC { get; set; }
        public List<WAVESource> sourceList { get; set; } = new List<WAVESource>();
    }
}
