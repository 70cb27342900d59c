using System;
using System.Collections.Generic;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Company record, under "operations/" rather than "system/".
    /// </summary>
    public class Company : JaltetiaBase
    {

        /// <summary>
        /// URI를 리턴한다.
        /// </summary>
        public override string Uri { get { return OPERATIONS_URI + RESOURCE_URI; } }

        /// <summary>
        /// 회사 ID
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 이름
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 회사 Sequence ID
        /// </summary>
        public int seq { get; set; }

        /// <summary>
        /// 설명
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// 주소
        /// </summary>
        public string address { get; set; }

        /// <summary>
        /// 우편번호
        /// </summary>
        public string zipCode { get; set; }

        /// <summary>
        /// 전화번호
        /// </summary>
        public string phone { get; set; }

        /// <summary>
        /// 팩스번호
        /// </summary>
        public string fax { get; set; }

        /// <summary>
        /// 이메일주소
        /// </summary>
        public string email { get; set; }

        /// <summary>
        /// 로고파일이름
        /// </summary>
        public string logoFileName { get; set; }

        /// <summary>
        /// 로고파일 길이
        /// </summary>
        public int logoFileLength { get; set; }

        /// <summary>
        /// 로고파일 Byte배열
        /// </summary>
        public string logo { get; set; }

        /// <summary>
        /// 호칭 정보(new)
        /// </summary>
        public List<ToTitle> titles { get; set; }

        /// <summary>
        /// 직함 정보(new)
        /// </summary>
        public List<ToPosition> positions { get; set; }

        /// <summary>
        /// 부서 정보(new)
        /// </summary>
        public List<ToDepartment> departments { get; set; }

        /// <summary>
        /// 배치파일에서 사용할 고유키 리턴
        /// </summary>
        public override string Key
        {
            // The key is the company id, not seq.
            get { return id.ToString(); }
        }

        // 호칭 정보
        public class ToTitle
        {
            /// <summary>
            /// Link to a title entry together with its ordering number.
            /// </summary>
            public int id { get; set; }
            public int seq { get; set; }
        }

        /// <summary>
        /// Link to a position entry together with its ordering number.
        /// </summary>
        public class ToPosition
        {
            public int id { get; set; }
            public int seq { get; set; }
        }

        /// <summary>
        /// Department entry. parentId is null for a top-level department, and depth gives its level
        /// in the tree.
        /// </summary>
        public class ToDepartment
        {
            public int id { get; set; }
            public int seq { get; set; }
            public int? parentId { get; set; }
            public int depth { get; set; }
        }

        /// <summary>
        /// Resolves to "operations/companies/".
        /// </summary>
        private readonly string RESOURCE_URI = "companies/";
    }
}
