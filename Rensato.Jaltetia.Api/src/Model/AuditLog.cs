/*
 * Holds one audit log entry read from the reports URL: the request method, path and address, the
 * login and company that made it, whether it succeeded and when it happened.
 */
namespace Rensato.Jaltetia.Api.Model
{
    using System;

    public class AuditLog : JaltetiaBase
    {
        public const string PATH_OPERATOR_ACTION_EVENT = "operatorActionEvent";

        private readonly string RESOURCE_URI = "auditlog/";

        public AuditLog()
        {
        }

        public override string Uri => REPORTS_URL + RESOURCE_URI;

        /// <summary>
        /// An empty Key gives audit entries no per-item identity, so they are read as a list rather
        /// than addressed one by one.
        /// </summary>
        public override string Key => string.Empty;

        public string method { get; set; }
        public string path { get; set; }
        public string address { get; set; }

        // 로그인 아이디
        public string loginId { get; set; }

        // 기업체 아이디
        public int companyId { get; set; }

        public bool success { get; set; }

        public DateTime occuredDateTime { get; set; }
    }
}
