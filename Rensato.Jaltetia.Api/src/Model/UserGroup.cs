using System;

namespace Rensato.Jaltetia.Api.Model
{
    // 사용자 그룹

    public class UserGroup : JaltetiaBase
    {
        /// <summary>
        /// Resolves to "system/usergroups/".
        /// </summary>
        public override string Uri
        {
            get { return SYSTEM_URI + RESOURCE_URI; }
        }

        public int id { get; set; }

        /// <summary>
        /// 사용자 그룹 이름
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 사용자 그룹 설명
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// 사용자 권한
        /// </summary>
        public int role { get; set; }


        /// <summary>
        /// Gets a value indicating whether this instance is administration.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is administration; otherwise, <c>false</c>.
        /// </value>
        public bool isAdmin { get; set; }

        /// <summary>
        /// 기본 사용자인가?
        /// </summary>
        public bool isSystemDefault { get; set; }

        /// <summary>
        /// The key is the group id.
        /// </summary>
        public override string Key { get { return id.ToString(); } }

        private readonly string RESOURCE_URI = "usergroups/";
    }
}
