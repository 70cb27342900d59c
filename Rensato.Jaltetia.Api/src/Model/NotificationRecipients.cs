using System;
using System.Collections.Generic;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Represents SMTP Notification Recipient Data
    /// </summary>
    public class NotificationRecipients : JaltetiaBase
    {
        // Resource URI (not including the base path)
        private readonly string RESOURCE_URI = "notification/email/recipients/";

        public NotificationRecipients()
        {
        }

        /// <summary>
        /// Get the HTTP uri for this resource
        /// </summary>
        public override string Uri { get { return TOOLS_URI + RESOURCE_URI; } }

        /// <summary>
        /// Unique Key for each object
        /// </summary>
        public override string Key { get { return id.ToString(); } }

        /// <summary>
        /// Id of the recipient
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// Name of the recipient
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// Email address to use
        /// </summary>
        public string emailAddress { get; set; }

        /// <summary>
        /// Description of this recipient
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// List of event codes of interest to this user
        /// </summary>
        public List<int> eventCodes { get; set; }
    }
}
