/*
 * Builds and runs lookup queries that return VALUE/TEXT pairs as a DataTable from three code
 * tables: option detail lists, scan protocol option lists and common code lists. Each query takes
 * its TEXT column from the column named by the current application language type, which is
 * formatted into the SQL text, while the codes go in as positional OleDb parameters. GetOptionList
 * and GetCommonList turn any failure into a localized CaldemexException, but GetProtocolList lets
 * exceptions pass through unchanged.
 */
using Rensato.Jaltetia.Common;
using Rensato.Jaltetia.Common.Util.QueryHelper;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace Rensato.Jaltetia.App.Common.Functions.Data
{
    /// <summary>
    /// OptionHelper
    /// </summary>
    public static class OptionHelper
    {
        /// <summary>
        /// {0} is replaced by the language type, so the table needs one text column per language.
        /// ORDER BY is left off here so that GetOptionList can append an extra condition before it.
        /// </summary>
        private static readonly string _selOptionList =
              "SELECT [OPTIONLISTCD] AS [VALUE],[{0}] AS [TEXT] FROM [C_SYS_OPTION_D_LIST] WHERE [OPTIONCODEM] = ? AND [OPTIONCODED] = ?";

        private static readonly string _selProtocolList =
      @"
            SELECT POLISTCD AS [VALUE],
                   {0} AS [TEXT]
            FROM   P_PTC_PROTOCOLOPTION_LIST
            WHERE  POCODE  = ?
            ORDER  BY SORTORDER
            ";

        private static readonly string _selCommonList =
            @"
            SELECT {0} AS [VALUE],
                   {1} AS [TEXT]
            FROM   C_SYS_COMMON_D
            WHERE  CODEM = ?
            ORDER  BY SORT
            ";

        /// <summary>
        /// 옵션상세리스트를 반환합니다.
        /// </summary>
        /// <param name="sCodeM">옵션Master코드</param>
        /// <param name="sCodeD">옵션Detail코드</param>
        /// <param name="condition">condition</param>
        public static DataTable GetOptionList(string sCodeM, string sCodeD, string condition = null)
        {
            try
            {
                OleDbParamList paramList = new OleDbParamList();
                // OleDb binds ? placeholders by position, not by name, so CODEM must be added
                // before CODED to match the order in the WHERE clause.
                paramList.Add(new OleDbParameter("CODEM", OleDbType.VarChar)).Value = sCodeM;
                paramList.Add(new OleDbParameter("CODED", OleDbType.VarChar)).Value = sCodeD;

                string query = string.Format(_selOptionList, SysEnv.Application.LanguageType);
                StringBuilder stb = new StringBuilder(query);
                // The condition is appended after AND exactly as given, so it must be a WHERE
                // fragment. For example, "X = 1" yields "... [OPTIONCODED] = ? AND X = 1  ORDER
                // BY [SORTORDER]".
                if (condition != null && condition != string.Empty)
                {
                    stb.AppendFormat(" AND {0} ", condition);
                }
                stb.Append(" ORDER  BY [SORTORDER] ");

                return SysVariable.QueryHelperEx.FillDataTable(stb.ToString(), paramList);
            }
            catch
            {
                //처리 할 수 없는 오류가 발생 했습니다.
                throw new CaldemexException(SysVariable.Localizer, "Err_Action_Failed");
            }
        }

        /// <summary>
        /// 스캔프로토콜리스트 반환
        /// </summary>
        /// <param name="sPoCode">스캔프로토콜코드</param>
        public static DataTable GetProtocolList(string sPoCode)
        {
            OleDbParamList paramList = new OleDbParamList();
            // This parameter fills the single ? in the protocol query, and the rows come back
            // ordered by SORTORDER.
            paramList.Add(new OleDbParameter("p_POCODE", OleDbType.VarChar)).Value = sPoCode;

            string query = string.Format(_selProtocolList, SysEnv.Application.LanguageType);
            return SysVariable.QueryHelperEx.FillDataTable(query, paramList);
        }

        /// <summary>
        /// 범용리스트를 반환합니다.
        /// </summary>
        /// <param name="sCodeM">리스트코드</param>
        /// <param name="iValue">0:CODED 기준 1:CODE 기준</param>
        public static DataTable GetCommonList(string sCodeM, int iValue)
        {
            //CODE 기준 값은 영문, 숫자밖에 없으므로 다국어처리 없음
            string query = "";
            // A value above 1 returns null without querying. A value of 0 reads VALUE from CODED
            // and 1 reads it from CODE; both use the same language-specific text column.
            if (iValue > 1)
            {
                return null;
            }
            try
            {
                OleDbParamList paramList = new OleDbParamList();
                paramList.Add(new OleDbParameter("CODEM", OleDbType.VarChar)).Value = sCodeM;

                switch (iValue)
                {
                    case 0:
                        query = string.Format(_selCommonList, "CODED", SysEnv.Application.LanguageType);
                        break;
                    case 1:
                        query = string.Format(_selCommonList, "CODE", SysEnv.Application.LanguageType);
                        break;
                }

                return SysVariable.QueryHelperEx.FillDataTable(query, paramList);
            }
            catch
            {
                //처리 할 수 없는 오류가 발생 했습니다.
                throw new CaldemexException(SysVariable.Localizer, "Err_Action_Failed");
            }
        }
    }
}
