using System;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// One start-to-finish span inside a time code. It has no address of its own, so Uri reports
    /// the shared no-resource path.
    /// </summary>
    public class TimeInterval : JaltetiaBase
    {
        public override string Uri
        {
            // Intervals are sent as part of their TimeCode rather than on their own.
            get { return INVALID_URI; }
        }

        /// <summary>
        /// 고유식별자
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 시작 시간 (0~23)
        /// </summary>
        public int startHour { get; set; }

        /// <summary>
        /// 시작 시간 (0~59)
        /// </summary>
        public int startMinute { get; set; }

        /// <summary>
        /// 시작 시간 (0~59)
        /// </summary>
        public int startSecond { get; set; }

        /// <summary>
        /// 종료 시간 (0~23)
        /// </summary>
        public int finishHour { get; set; }

        /// <summary>
        /// 종료 시간 (0~59)
        /// </summary>
        public int finishMinute { get; set; }

        /// <summary>
        /// 종료 시간 (0~59)
        /// </summary>
        public int finishSecond { get; set; }

        /// <summary>
        /// The key is the interval id.
        /// </summary>
        public override string Key { get { return id.ToString(); } }

    }
}
