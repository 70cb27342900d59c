/*
 * Holds one event code of a generic event source. Unlike the relative resource paths elsewhere,
 * its Uri is an absolute path, and its Key is the id as text.
 */
using System;

namespace Rensato.Jaltetia.Api.Model
{
    public class GenericEventCode : JaltetiaBase
    {
        private readonly string URI = "/wave/genericevent/event";

        public override string Uri { get { return URI; } }

        public override string Key { get { return id.ToString(); } }

        public int id { get; set; }
        public string presetSourceId { get; set; }
        public string eventCode { get; set; }
        public string codeGUID { get; set; }
        public string dataDetail { get; set; }
    }
}
