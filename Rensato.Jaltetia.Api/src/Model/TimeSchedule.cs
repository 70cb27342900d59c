using System;
using System.Collections.Generic;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Weekly schedule that picks a time code for each weekday and for holiday groups.
    /// </summary>
    public class TimeSchedule : JaltetiaBase
    {
        public override string Uri
        {
            // This lives under "access/" rather than "system/", giving "access/schedules/".
            get { return ACCESS_URI + RESOURCE_URI; }
        }

        /// <summary>
        /// 고유 번호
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
        /// 시스템 기본 타임스케쥴에 대한 정보
        /// </summary>
        public bool isSystemDefault { get; set; }

        /// <summary>
        /// 회사 식별 번호
        /// </summary>
        public int companyId { get; set; }

        /// <summary>
        /// 주별 타임 코드 정보
        /// </summary>
        public List<WeekDayTimeCode> weekDayTimeCodes { get; set; }

        /// <summary>
        /// 휴일별 타임코드 정보
        /// </summary>
        public List<HolidayTimeCode> holiDayTimeCodes { get; set; }

        /// <summary>
        /// The key is the schedule id.
        /// </summary>
        public override string Key { get { return id.ToString(); } }

        private readonly string RESOURCE_URI = "schedules/";

        /// <summary>
        /// Unlike TimeCode and HolidayGroup, this leaves both lists null until they are assigned or
        /// deserialized.
        /// </summary>
        public TimeSchedule() : base() { }
        /// <summary>
        /// 주별 Timecode
        /// </summary>
        public class WeekDayTimeCode
        {
            /// <summary>
            /// TimeCode ID
            /// </summary>
            public int timeCodeId { get; set; }

            /// <summary>
            /// Day Index 는 요일 순서대로 1일부터 시작
            /// 예를 들어 수요일에 적용되는 Time Code는 dayIndex을 4로 설정
            /// </summary>
            public int dayIndex { get; set; }

        }

        /// <summary>
        /// 휴일별 Timecode
        /// </summary>
        public class HolidayTimeCode
        {
            /// <summary>
            /// HolidyGroup Id
            /// </summary>
            public int holidayGroupId { get; set; }

            /// <summary>
            /// TimeCode Id
            /// </summary>
            public int timeCodeId { get; set; }

            /// <summary>
            /// Day Index 는 요일 순서대로 1일부터 시작
            /// 예를 들어 수요일에 적용되는 Time Code는 dayIndex을 4로 설정
            /// </summary>
            public int dayIndex { get; set; }
        }
    }
}
