/*
 * Describes a custom field under the system URI: whether it is in use, its type code, label and
 * value. The value is always a string, so a date or number is held as text whatever the type code
 * says.
 */
namespace Rensato.Jaltetia.Api.Model
{
    using System;

    public class CustomField : JaltetiaBase
    {
        private readonly string RESOURCE_URI = "customfields/";

        public CustomField()
        {
        }

        public override string Uri => SYSTEM_URI + RESOURCE_URI;

        public int id { get; set; }

        public bool use { get; set; }

        public int type { get; set; } // 00: text, 01: date(yyyy-mm-dd), 02: 32bit integer, 03: double, 04 Multi lines, 05: list

        public string label { get; set; }

        public string value { get; set; }

        public override string Key => id.ToString();
    }
}
