using System;
using System.Collections.Generic;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Represents a Scheduled Backup Service object
    /// </summary>
    public class ScheduledServices : JaltetiaBase
    {
        private readonly string RESOURCE_URI = "scheduledservices/";

        public ScheduledServices()
        {
            // Default time of day is midnight, kept as text with six fractional digits.
            time = "00:00:00.000000";
        }

        /// <summary>
        /// Get the HTTP uri for this resource
        /// </summary>
        public override string Uri { get { return SYSTEM_URI + RESOURCE_URI; } }

        /// <summary>
        /// Unique Key for each object
        /// </summary>
        public override string Key { get { return id.ToString(); } }

        /// <summary>
        /// ScheduleId
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// Frequency Type parameter
        /// </summary>
        public string frequencyType { get; set; }

        /// <summary>
        /// Frequency Value parameter
        /// </summary>
        public string frequencyValue { get; set; }

        /// <summary>
        /// Time parameter
        /// </summary>
        public string time { get; set; }

        /// <summary>
        /// Custom parameter Map
        /// </summary>
        public Dictionary<string, string> dataMap { get; set; }

        /// <summary>
        /// Enable or disable this service
        /// </summary>
        public bool enable { get; set; }
    }
}
