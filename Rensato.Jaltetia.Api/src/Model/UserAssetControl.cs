using System;
using System.Collections.Generic;


namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Per-door permissions for one user, stored under that user's own address.
    /// </summary>
    public class UserAssetControl : JaltetiaBase
    {
        /// <summary>
        /// The {0} placeholder is filled with Key, which is the user id.
        /// </summary>
        private readonly string _resourceUri = "users/{0}/assetcontrol";

        /// <summary>
        /// The resource URI
        /// </summary>
        public string RESOURCE_URI
        {
            // An id of 5 gives "users/5/assetcontrol".
            get { return String.Format(_resourceUri, Key); }
        }

        /// <summary>
        /// Gets the URI.
        /// </summary>
        /// <value>
        /// The URI.
        /// </value>
        public override string Uri
        {
            // An id of 5 gives "system/users/5/assetcontrol". The user id sits inside the path, so
            // it must be set before Uri is read.
            get { return SYSTEM_URI + RESOURCE_URI; }
        }

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public override string Key { get { return id.ToString(); } }

        /// <summary>
        /// The identifier
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// Gets or sets the doors.
        /// </summary>
        /// <value>
        /// The doors.
        /// </value>
        public List<DoorPermission> doors { get; set; }

        /// <summary>
        /// Door permission
        /// </summary>
        public class DoorPermission
        {
            /// <summary>
            /// Gets or sets the door identifier.
            /// </summary>
            /// <value>
            /// The door identifier.
            /// </value>
            public int doorId { get; set; }

            /// <summary>
            /// Gets or sets the permission.
            /// </summary>
            /// <value>
            /// The permission.
            /// </value>
            public int permission { get; set; }
        }


    }
}
