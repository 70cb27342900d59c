/*
 * Models a visitor record under the visitor management URI, with a single name string, gender,
 * identity number, company and department, address, contact details, registration date and a photo
 * held as a string.
 */
namespace Rensato.Jaltetia.Api.Model
{
    using System;

    public class Visitor : JaltetiaBase
    {
        private readonly string RESOURCE_URI = "visitors/";

        public Visitor()
        {
        }

        public override string Uri => VISITORMANAGEMENT_URI + RESOURCE_URI;

        public override string Key => id.ToString();

        public int id { get; set; }

        public string name { get; set; }

        public string gender { get; set; }

        public string SSN { get; set; } // (주민 또는 여권번호 등 신분증번호)

        public string company { get; set; }

        public string department { get; set; }

        public string address { get; set; }

        public int addressId { get; set; }

        public string email { get; set; }

        public string phoneNumber { get; set; }

        /// <summary>
        /// Nullable, so a visitor with no registration date keeps null.
        /// </summary>
        public DateTime? registerDate { get; set; }

        public string photo { get; set; }
    }
}
