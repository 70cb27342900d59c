/*
 * Supplies the fixed query parameter names used to search audit reports by login id, event start
 * and end times, and success result; each getter returns the same literal every time.
 */
namespace Rensato.Jaltetia.Api.Model
{
    public static class AuditReportSearchKeys
    {
        public static string LoginId
        {
            get { return "loginid"; }
        }

        public static string SearchFromDateTime
        {
            get { return "eventstart"; }
        }

        public static string SearchToDateTime
        {
            get { return "eventend"; }
        }

        public static string Result
        {
            get { return "success"; }
        }
    }
}
