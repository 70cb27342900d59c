using System;
using System.Collections.Generic;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Represents LDAP configuration spec
    /// </summary>
    public class LDAP : JaltetiaBase
    {
        private readonly string RESOURCE_URI = "ldap/";
        /// <summary>
        /// Sync status is read from its own resource, exposed through StatusUri rather than Uri.
        /// </summary>
        private readonly string STATUS_URI = "ldap/status/";

        public LDAP()
        {

        }

        public override string Uri
        {
            get
            {
                // Resolves to the operations base path followed by "ldap/".
                return OPERATIONS_URI + RESOURCE_URI;
            }
        }

        /// <summary>
        /// ldap Id
        /// </summary>
        public Int32 id { get; set; }

        /// <summary>
        /// Use server
        /// </summary>
        public bool useServer { get; set; }

        /// <summary>
        /// LDAP Server URL
        /// </summary>
        public string url { get; set; }

        /// <summary>
        /// LDAP port number
        /// </summary>
        public int port { get; set; }

        /// <summary>
        /// LDAP Server ID
        /// </summary>
        public string serverID { get; set; }

        /// <summary>
        /// LDAP Server Password
        /// </summary>
        public string serverPassWord { get; set; }

        /// <summary>
        /// LDAP user groups
        /// </summary>
        public List<LDAPGroup> groups { get; set; }

        /// <summary>
        /// LDAP Field mappings
        /// </summary>
        public List<LDAPMapping> mappings { get; set; }

        /// <summary>
        /// Auto synch time
        /// </summary>
        public string autoSyncTime { get; set; }

        /// <summary>
        /// Last update time
        /// </summary>
        public string lastUpdate { get; set; }

        /// <summary>
        /// Sync status
        /// </summary>
        public string syncStatus { get; set; }

        /// <summary>
        /// Use auto synch time
        /// </summary>
        public bool useAutoSyncTime { get; set; }

        /// <summary>
        /// Unique Key for each object
        /// </summary>
        public override string Key { get { return id.ToString(); } }

        /// <summary>
        /// LDAP Status Uri
        /// </summary>
        public string StatusUri
        {
            // Separate from Uri so that status can be polled without fetching the whole
            // configuration.
            get
            {
                return OPERATIONS_URI + STATUS_URI;
            }
        }
    }
}
