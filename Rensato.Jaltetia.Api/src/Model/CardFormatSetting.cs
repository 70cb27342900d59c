/*
 * Describes one card format setting as a server resource. The base class's Uri and Key overrides
 * give its address and its identity, the id as text. The int fields carry the layout values,
 * mostly as Length/Location pairs for even parity, odd parity, facility code, cardholder id and
 * issue code.
 */
using System;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Represents a Card Format Setting spec
    /// </summary>
    public class CardFormatSetting : JaltetiaBase
    {
        /// <summary>
        /// Uri returns this path as it stands, with no base path in front of it, unlike the other
        /// resources that prepend one.
        /// </summary>
        private readonly string RESOURCE_URI = "cardformatsetting/";

        public CardFormatSetting()
        {
        }

        /// <summary>
        /// Get the HTTP uri for this resource
        /// </summary>
        public override string Uri { get { return RESOURCE_URI; } }

        /// <summary>
        /// Unique Key for each object
        /// </summary>
        public override string Key { get { return id.ToString(); } }

        public int id { get; set; }
        public int cardFormatId { get; set; }
        public string name { get; set; }
        public int facilityCode { get; set; }
        public int offset { get; set; }
        public int functionId { get; set; }
        public int flags { get; set; }
        public int numberOfBits { get; set; }
        public int evenParityLength { get; set; }
        public int evenParityLocation { get; set; }
        public int oddParityLength { get; set; }
        public int oddParityLocation { get; set; }
        public int facilityCodeLength { get; set; }
        public int facilityCodeLocation { get; set; }
        public int cardholderIdLength { get; set; }
        public int cardholderIdLocation { get; set; }
        public int issueCodeLength { get; set; }
        public int issueCodeLocation { get; set; }
        public int minimumDigits { get; set; }
        public int maximumDigits { get; set; }
        public bool use { get; set; }
    }
}
