using System;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Represents Notification Configuration Data
    /// </summary>
    public class NotificationSender : JaltetiaBase
    {
        // Resource URI (not including the base path)
        private readonly string RESOURCE_URI = "notification/email/server/";

        public NotificationSender()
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
        /// Id of the email server
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// Name of the email server
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// This is the flag to determine whether the email server should be used or not.
        /// </summary>
        public bool use { get; set; }

        /// <summary>
        /// Host name of the email server
        /// </summary>
        public string hostName { get; set; }

        /// <summary>
        /// Port number of the email server
        /// </summary>
        public string portNum { get; set; }

        /// <summary>
        /// Email Address defined in the email server
        /// </summary>
        public string emailAddress { get; set; }

        /// <summary>
        /// Password for the email server
        /// </summary>
        public string password { get; set; }

        /// <summary>
        /// enable TLS protocol
        /// </summary>
        public bool enableTLS { get; set; }

        /// <summary>
        /// Use Window System Credentials
        /// </summary>
        public bool useSystemCredentials { get; set; }

        /// <summary>
        /// Email template language code
        /// </summary>
        public string languageCode { get; set; }
    }
}
