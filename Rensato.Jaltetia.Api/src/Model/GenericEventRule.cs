using System;
using System.Collections.Generic;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Rule linking event sources to actions on the video server.
    /// </summary>
    public class GenericEventRule : JaltetiaBase
    {
        /// <summary>
        /// Resource URI (not including the /wave/ base path)
        /// </summary>
        private readonly string RESOURCE_URI = "genericevent/";
        /// <summary>
        /// Absolute base path for these resources, separate from the base paths in JaltetiaBase.
        /// </summary>
        private readonly string WAVE_URI = "/wave/";

        /// <summary>
        /// Get the HTTP URI for this resource
        /// </summary>
        public override string Uri { get { return WAVE_URI + RESOURCE_URI; } }

        /// <summary>
        /// Get the Key for this resource
        /// </summary>
        public override string Key { get { return id.ToString(); } }

        /// <summary>
        /// Id to identify this rule in the system
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// The name of this rule
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// True if the rule is marked for deletion
        /// </summary>
        public bool deleted { get; set; }

        /// <summary>
        /// List of sources for this rule
        /// </summary>
        public List<GenericEventSource> sources { get; set; }

        /// <summary>
        /// Unique Id for this rule on WAVE server
        /// </summary>
        public string serverWAVEId { get; set; }
    }
}
