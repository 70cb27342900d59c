/*
 * Holds connection settings for a WAVE server and a TS server, each with an address, port, login
 * id and password, plus a status flag, all addressed at "/wave/configuration/".
 */
namespace Rensato.Jaltetia.Api.Model
{
    public class WaveTSConfiguration : JaltetiaBase
    {
        private readonly string RESOURCE_URI = "configuration/";

        private readonly string
             WAVE_URI = "/wave/";

        public override string Uri => WAVE_URI + RESOURCE_URI;

        public override string Key => id.ToString();

        public int id { get; set; }

        public string waveIpAddress { get; set; }

        public int wavePort { get; set; }

        public string waveLoginId { get; set; }

        public string wavePassword { get; set; }

        public string tsIpAddress { get; set; }

        public int tsPort { get; set; }

        public string tsLoginId { get; set; }

        public string tsPassword { get; set; }

        public bool status { get; set; }

        public WaveTSConfiguration()
        {
            // Setting id to 0 matches the int default, so a new configuration's Key is "0".
            this.id = 0;
        }
    }
}
