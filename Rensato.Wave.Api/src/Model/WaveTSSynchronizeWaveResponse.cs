/*
 * Data shape for a response holding an id alongside error text and ids.
 */
namespace Rensato.Wave.Api.Model
{
    public class WaveTSSynchronizeWaveResponse
    {
        public string id { get; set; }
        public string error { get; set; }
        public string errorId { get; set; }
        public string errorString { get; set; }
    }
}
