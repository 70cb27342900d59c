using System.Collections.Generic;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Represents a DegradedMode card object
    /// </summary>
    public class DegradedModeCards
    {
        /// <summary>
        /// Card Type (Using Mifare to store AES data)
        /// </summary>
        public string numberType { get; set; }

        /// <summary>
        /// Card Number
        /// </summary>
        public string number { get; set; }

        /// <summary>
        /// Card Format
        /// </summary>
        public string cardFormat { get; set; }

        /// <summary>
        /// Card Remark
        /// </summary>
        public string description { get; set; }
    }

    /// <summary>
    /// Represents Degraded Mode Configuration Data
    /// </summary>
    public class DegradedModeOption : JaltetiaBase
    {
        // Resource URI (not including the system/ base path)
        private readonly string RESOURCE_URI = "degradedoptions/";

        public DegradedModeOption()
        {
        }

        /// <summary>
        /// Get the HTTP uri for this resource
        /// </summary>
        public override string Uri { get { return SYSTEM_URI + RESOURCE_URI; } }

        /// <summary>
        /// Card list
        /// </summary>
        public List<DegradedModeCards> cards { get; set; }

        /// <summary>
        /// Get the key for this resource
        /// </summary>
        public override string Key { get { return string.Empty; } }
    }
}
