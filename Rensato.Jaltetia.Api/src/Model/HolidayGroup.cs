using System;
using System.Collections.Generic;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Named set of holidays under "access/holidaygroups/".
    /// </summary>
    public class HolidayGroup : JaltetiaBase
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
        /// 회사 식별자 번호
        /// </summary>
        public int companyId { get; set; }



        /// <summary>
        /// Gets or sets the holidays.
        /// </summary>
        /// <value>
        /// The holidays.
        /// </value>
        public List<Holiday> holidays { get; set; }


        /// <summary>
        /// The key is the holiday group id.
        /// </summary>
        public override string Key { get { return id.ToString(); } }

        private readonly string RESOURCE_URI = "holidaygroups/";

        public HolidayGroup()
        {
            // The list starts empty rather than null.
            holidays = new List<Holiday>();
        }
    }
}
