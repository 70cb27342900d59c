using System;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// 사용자 계정
    /// </summary>
    public class UserAccount : JaltetiaBase
    {
        /// <summary>
        /// Resolves to "system/users/". UserAssetControl builds its own path beneath
        /// "system/users/{id}/".
        /// </summary>
        public override string Uri
        {
            get { return SYSTEM_URI + RESOURCE_URI; }
        }

        /// <summary>
        /// 고유 identifier
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// Login Id
        /// </summary>
        public string loginId { get; set; }

        /// <summary>
        /// 역할
        /// </summary>
        public int roleId { get; set; }

        /// <summary>
        /// 회사 고유 식별자
        /// </summary>
        public int companyId { get; set; }

        /// <summary>
        /// 이름
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 비밀번호
        /// </summary>
        public string password { get; set; }

        /// <summary>
        /// 설명
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// 암호화 방식에 대한 유형 정보
        /// </summary>
        public int encryptionType { get; set; }

        /// <summary>
        /// 기본 시스템 사용자 여부
        /// </summary>
        public bool isSystemDefault { get; set; }

        /// <summary>
        /// The key is the account id, not loginId.
        /// </summary>
        public override string Key { get { return id.ToString(); } }

        private readonly string RESOURCE_URI = "users/";

    }
}
