namespace Rensato.Jaltetia.Api.Model
{    
    /// <summary>
    /// Represents an MultiManRuleRole spec
    /// </summary>
    public class MultiManRuleRole : JaltetiaBase
    {
        // Resource URI (not including the system/ base path)
        private readonly string RESOURCE_URI = "multimanrule/";

        public MultiManRuleRole()
        {
        }

        /// <summary>
        /// Get the HTTP uri for this resource
        /// </summary>
        public override string Uri { get { return SYSTEM_URI + RESOURCE_URI; } }

        /// <summary>
        /// Id of this role
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// Sequence Number of this role in the given multi-man rule
        /// </summary>
        public int sequence { get; set; }

        /// <summary>
        /// Get the key for this resource
        /// </summary>
        public override string Key { get { return id.ToString(); } }        
    }

    /// <summary>
    /// Represents an MultiManRule spec
    /// </summary>
    public class MultiManRule : JaltetiaBase
    {
        // Resource URI (not including the system/ base path)
        private readonly string RESOURCE_URI = "multimanrule/";

        public MultiManRule()
        {
        }

        /// <summary>
        /// Get the HTTP uri for this resource
        /// </summary>
        public override string Uri { get { return SYSTEM_URI + RESOURCE_URI; } }

        /// <summary>
        /// The id of this rule
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// True if the sequence of roles has to be preserved
        /// </summary>
        public int preserveSequence { get; set; }

        /// <summary>
        /// Timeout for the multi-man sequence
        /// </summary>
        public int sequenceTimeout { get; set; }
        
        /// <summary>
        /// type of multiman entry (various, sequence, commissioning etc)
        /// </summary>
        public int entryType { get; set; }

        /// <summary>
        /// Holds the role counts
        /// </summary>
        public int roleCount { get; set; }

        /// <summary>
        /// List of roles in this rule
        /// </summary>
        public System.Collections.Generic.List<MultiManRuleRole> roles { get; set; }

        /// <summary>
        /// Name of this rule
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// Description of this rule
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// Get the key for this resource
        /// </summary>
        public override string Key { get { return id.ToString(); } }
    }

    /// <summary>
    /// Represents the MultiManRole spec
    /// </summary>
    public class MultiManRole : JaltetiaBase
    {
        // Resource URI (not including the system/ base path)
        private readonly string RESOURCE_URI = "multimanrole/";

        public MultiManRole()
        {
        }

        /// <summary>
        /// Get the HTTP uri for this resource
        /// </summary>
        public override string Uri { get { return SYSTEM_URI + RESOURCE_URI; } }

        /// <summary>
        /// Id of the multi-man role
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// Name of the multi-man role
        /// </summary>
        public string name { get; set; }        

        /// <summary>
        /// Description of the multi-man role
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// Get the key for this resource
        /// </summary>
        public override string Key { get { return id.ToString(); } }
    }
}
