/*
 * Supplies lowercase query parameter names for meal count searches; the person list parameter is
 * psnid, in the singular.
 */
namespace Rensato.Jaltetia.Api.Model.Report
{
    public static class MealCountReportSearchKeys
    {
        public static string CompanyId { get { return "companyid"; } }
        public static string PsnIdList { get { return "psnid"; } }
        public static string StartDate { get { return "startdate"; } }
        public static string EndDate { get { return "enddate"; } }
    }
}
