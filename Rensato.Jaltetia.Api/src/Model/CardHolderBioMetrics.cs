/*
 * Represents one biometric record of a cardholder under the operations URI, storing its kind as a
 * type name string alongside an id and a value.
 */
namespace Rensato.Jaltetia.Api.Model
{
    using System;

    public class CardHolderBioMetrics : JaltetiaBase
    {
        // API문서 URI
        private readonly string RESOURCE_URI = "cardholders/biometrics";

        public CardHolderBioMetrics()
        {
            // Without an argument the type defaults to FACE; the enum's name from ToString is what
            // is stored.
            this.type = BioMetricType.FACE.ToString();
        }

        public CardHolderBioMetrics(BioMetricType bioMetricType)
        {
            this.type = bioMetricType.ToString();
        }

        // API문서 URI
        public override string Uri => OPERATIONS_URI + RESOURCE_URI;

        public override string Key => id.ToString();

        public int id { get; set; }

        public string type { get; set; }

        public string value { get; set; }
    }
}
