/*
 * Pairs a MAC string with a list of sources; the list starts empty rather than null.
 */
using System.Collections.Generic;

namespace Rensato.Jaltetia.Api.Model.EventRule
{
    public class WAVESourceControllerJaltetia
    {
        public string         MAC { get; set; }
        public List<WAVESourceJaltetia> sourceList {get;set;} = new List<WAVESourceJaltetia>();
    }
}
