using System;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Link that ties an input device to an output device, optionally governed by a time schedule.
    /// </summary>
    public class IOLink : JaltetiaBase
    {
        private readonly string RESOURCE_URI = "iolinks/";

        public IOLink() : base()
        {
            // Defaults for a new link: local rather than global, schedule id 1, enabled, and
            // trigger condition 3.
            isGlobal = false;
            timeScheduleId = 1;
            isUse = true;
            triggerCondition = 3;
        }

        public override string Uri
        {
            // Resolves to "system/iolinks/".
            get { return SYSTEM_URI + RESOURCE_URI; }
        }

        public override string Key
        {
            get { return id.ToString(); }
        }

        /// <summary>
        /// 고유 번호
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// Input/Output 이름
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 설명
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// 입력 디바이스
        /// </summary>
        public Input input { get; set; }

        /// <summary>
        /// 출력 디바이스
        /// </summary>
        public Output output { get; set; }

        /// <summary>
        /// 전역 링크 여부
        /// </summary>
        public bool isGlobal { get; set; }

        /// <summary>
        /// 사용 타임코드
        /// </summary>
        public int timeScheduleId { get; set; }
        /// <summary>
        /// 사용 여부
        /// </summary>
        public bool isUse { get; set; }

        /// <summary>
        /// 트리거 조건
        /// </summary>
        public int triggerCondition { get; set; }

        /// <summary>
        /// 전역 링크 그룹 ID
        /// </summary>
        public int globalGroupId { get; set; }

    }


}
