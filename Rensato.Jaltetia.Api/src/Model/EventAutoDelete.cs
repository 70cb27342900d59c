using System;


namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Represents Event Auto Delete Data
    /// </summary>
    public class EventAutoDelete : JaltetiaBase
    {
        public EventAutoDelete()
        {

        }

        /// <summary>
        /// Access Period in Days
        /// </summary>
        public string accessPeriod { get; set; }

        /// <summary>
        /// Alarm Period in Days
        /// </summary>
        public string alarmPeriod { get; set; }

        /// <summary>
        /// I/O Period in Days
        /// </summary>
        public string ioPeriod { get; set; }

        /// <summary>
        /// Audit Period in Days
        /// </summary>
        public string auditPeriod { get; set; }

        /// <summary>
        /// Enable or Disable Flag
        /// </summary>
        public bool enable { get; set; }

        /// <summary>
        /// Get the HTTP uri for this resource
        /// </summary>
        public override string Uri { get { return INVALID_URI; } }

        /// <summary>
        /// Get the key for this resource
        /// </summary>
        public override string Key { get { return string.Empty; } }
    }
}
