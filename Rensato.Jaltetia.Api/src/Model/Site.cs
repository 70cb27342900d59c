using System;

namespace Rensato.Jaltetia.Api.Model
{
    // 관제서버
    public class Site : JaltetiaBase
    {
        /// <summary>
        /// Control server under "system/sites/".
        /// </summary>
        public override string Uri
        {
            get { return SYSTEM_URI + RESOURCE_URI; }
        }

        /// <summary>
        /// IP 주소
        /// </summary>
        public string ipAddress { get; set; }
        /// <summary>
        /// IP 포트 
        /// </summary>
        public int ipPort { get; set; }
        /// <summary>
        /// 비밀번호
        /// </summary>
        public string password { get; set; }
        /// <summary>
        /// 활성화 여부 
        /// </summary>
        public int active { get; set; }

        /// <summary>
        /// 설명
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// 이중화 여부
        /// true 1, false 0
        /// </summary>
        public int isRedundant { get; set; }
        /// <summary>
        /// Site id, used as Key.
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 관제서버명
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// The key is the site id.
        /// </summary>
        public override string Key { get { return id.ToString(); } }

        private readonly string RESOURCE_URI = "sites/";
    }
}
