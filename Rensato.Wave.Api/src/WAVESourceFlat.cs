/*
 * Single-row form combining a controller MAC with one source's board, number and mode.
 */
namespace Rensato.Wave.Api
{
    public class WAVESourceFlat
    {
        public string MAC { get; set; }
        public int boardNumber { get; set; }
        public int sourceNumber { get; set; }
        public int commandMode { get; set; }
    }
}
