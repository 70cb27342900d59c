/*
 * Holds a board number, a source number and a command mode as plain integers.
 */
namespace Rensato.Jaltetia.Api.Model.EventRule
{
    public class WAVESourceJaltetia
    {
        public int boardNumber { get;set;}
        public int sourceNumber { get; set; }
        public int commandMode { get; set; }
    }
}
