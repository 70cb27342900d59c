using System;

namespace Rensato.Jaltetia.Api.Model

{
    /// <summary>
    /// Card reader attached to a board and a door.
    /// </summary>
    public class Reader : JaltetiaBase
    {
        public Reader()
            : base()
        {
            // The type defaults to the name of ReaderType.PRX, so Type can be parsed before the
            // server sets it.
            type = ReaderType.PRX.ToString();
        }
        #region Fields

        private readonly string RESOURCE_URI = "readers/";
        #endregion

        #region Override Properties

        /// <summary>
        /// URI를 리턴한다.
        /// </summary>
        public override string Uri
        {
            // Resolves to "system/readers/".
            get { return SYSTEM_URI + RESOURCE_URI; }
        }

        /// <summary>
        /// 배치파일에서 사용할 고유키 리턴
        /// </summary>
        public override string Key
        {
            // The key is the reader id alone, not combined with boardId.
            get { return id.ToString(); }
        }

        #endregion

        #region Properties

        /// <summary>
        /// 고유번호
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 이름
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 설명
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// 목록->리더기 -> Acs -> Board 번호
        /// </summary>
        public int boardId { get; set; }
        /// <summary>
        /// 문
        /// </summary>
        public int doorId { get; set; }

        /// <summary>
        /// 리더기 번호(Id)
        /// </summary>
        public int readerNumber { get; set; }

        /// <summary>
        /// 리더기 타입
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 리더기가 바이오 리더기 일대 바이오 리더기 고유번호
        /// </summary>
        public int bioReaderId { get; set; }

        /// <summary>
        /// 카드 모드
        /// </summary>
        public string mode { get; set; }

        /// <summary>
        /// 입실 영역 ID
        /// </summary>
        public int entryAreaId { get; set; }

        /// <summary>
        /// 퇴실 영역 Id
        /// </summary>
        public int exitAreaId { get; set; }

        /// <summary>
        /// 다중 운용 규칙 Idx
        /// </summary>
        public int multiManRuleId { get; set; }

        /// <summary>
        /// 리더기 변조 감지 기능 시간
        /// </summary>
        public int readerTamperInterval { get; set; }

        /// <summary>
        /// APB 타입, 기본설정 값 0
        /// </summary>
        public int apbType { get; set; }

        /// <summary>
        /// APB 동작, 기본 값 0
        /// </summary>
        public int apbAction { get; set; }

        /// <summary>
        /// APB Timeout, 기본값 0
        /// </summary>
        public int apbTimeOut { get; set; }

        /// <summary>
        /// 리더기 순서, 정렬 순서
        /// </summary>
        public int readerOrd { get; set; }

        /// <summary>
        /// 리더기 타입
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public ReaderType Type
        {
            // Enum.Parse here is case-sensitive. It throws if type is null, or if it is not a
            // ReaderType name or a numeric string.
            get { return (ReaderType)Enum.Parse(typeof(ReaderType), type); }
        }

        /// <summary>
        /// Secure OSDP 통신 여부
        /// </summary>
        public bool secureOSDP { get; set; }
        #endregion

    }
}
