using System;
using System.Collections.Generic;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Named set of time intervals under "access/timecodes/".
    /// </summary>
    public class TimeCode : JaltetiaBase
    {
        public override string Uri
        {
            get { return ACCESS_URI + RESOURCE_URI; }
        }

        /// <summary>
        /// 이름
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 설명
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// 고유식별자
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 시스템 디폴트 TimCode 에 대한 (new)
        /// </summary>
        public bool isSystemDefault { get; set; }

        /// <summary>
        /// 회사 식별자 번호
        /// </summary>
        public int companyId { get; set; }

        /// <summary>
        /// Gets or sets the time intervals.
        /// </summary>
        /// <value>
        /// The time intervals.
        /// </value>
        public List<TimeInterval> timeIntervals { get; set; }

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public override string Key
        {
            // The key is the time code id.
            get { return id.ToString(); }
        }

        private readonly string RESOURCE_URI = "timecodes/";

        public TimeCode()
        {
            // The list starts empty so intervals can be added right away.
            timeIntervals = new List<TimeInterval>();
        }
    }
}
