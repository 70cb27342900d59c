using System;
using System.Collections.Generic;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Fire group linking one board input to a set of doors.
    /// </summary>
    public class FireGroup : JaltetiaBase
    {

        private readonly string RESOURCE_URI = "iolinks/firegroups/";

        public override string Uri
        {
            // Resolves to "system/iolinks/firegroups/", nested under the IO link path.
            get { return SYSTEM_URI + RESOURCE_URI; }
        }

        public override string Key
        {
            get { return id.ToString(); }
        }

        /// <summary>
        /// Fire Group Identifier
        /// This is a unique number associated with the firegroup
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// Fire Group name
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// Fire Group Description
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// Gets or sets the board identifier.
        /// </summary>
        /// <value>
        /// The board identifier.
        /// </value>
        public int boardId { get; set; }

        /// <summary>
        /// Gets or sets the input identifier.
        /// </summary>
        /// <value>
        /// The input identifier.
        /// </value>
        public int inputId { get; set; }

        /// <summary>
        /// Doors
        /// </summary>
        public List<Door> doors { get; set; }

    }
}
