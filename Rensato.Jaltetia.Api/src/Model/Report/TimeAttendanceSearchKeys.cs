/*
 * Supplies query parameter names for time-attendance searches.
 */
namespace Rensato.Jaltetia.Api.Model.Report
{
    public static class TimeAttendanceSearchKeys
    {
        public static string CompanyId { get { return "companyid"; } }
        /// <summary>
        /// This is the plural psnids, unlike the psnid used by the meal count search.
        /// </summary>
        public static string PsnIdList { get { return "psnids"; } }
        public static string StartDate { get { return "startdate"; } }
        public static string EndDate { get { return "enddate"; } }
        public static string OffsetHour { get { return "offsethour"; } }
        /// <summary>
        /// offsetMinute keeps a capital M, unlike the other all-lowercase names.
        /// </summary>
        public static string OffsetMinute { get { return "offsetMinute"; } }
    }
}
