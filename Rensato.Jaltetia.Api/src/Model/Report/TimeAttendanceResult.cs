/*
 * Holds one time-attendance report row with name fields, attendance date, entry and exit times and
 * work time. Its address is the reports URL plus timeattendance/, and its key is always empty.
 */
using System;
using Newtonsoft.Json;
using RestSharp;

namespace Rensato.Jaltetia.Api.Model.Report
{
    public class TimeAttendanceResult : JaltetiaBase
    {
        private readonly string RESOURCE_URI = "timeattendance/";

        public override string Uri
        {
            get { return REPORTS_URL + RESOURCE_URI; }
        }

        public override string Key
        {
            get { return string.Empty; }
        }

        public string employeeNo { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string middleName { get; set; }
        /// <summary>
        /// attendanceDate and workTime are plain strings, while entryTime and exitTime are DateTime
        /// values.
        /// </summary>
        public string attendanceDate { get; set; }
        public DateTime entryTime { get; set; }
        public DateTime exitTime { get; set; }
        public string workTime { get; set; }
    }
}
