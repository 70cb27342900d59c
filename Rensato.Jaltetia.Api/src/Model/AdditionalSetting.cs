using System;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Represents an additional name/value setting
    /// </summary>
    public class AdditionalSetting : JaltetiaBase
    {
        private readonly string RESOURCE_URI = "additionalsetting/";

        public AdditionalSetting()
        {
        }

        /// <summary>
        /// Both values are stored as strings; boolean settings are compared as the text "true" or
        /// "false".
        /// </summary>
        public AdditionalSetting(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// Get the HTTP uri for this resource
        /// </summary>
        public override string Uri { get { return TOOLS_URI + RESOURCE_URI; } }

        /// <summary>
        /// Id of the setting
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// Unique Key for each object
        /// </summary>
        public override string Key { get { return id.ToString(); } }

        /// <summary>
        /// Name of the setting
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// Value of the setting
        /// </summary>
        public string value { get; set; }
    }
}
