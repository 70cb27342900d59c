/*
 * Static helpers that turn object or DBNull values into strings and numbers, falling back to an
 * empty string or 0 instead of throwing, plus string and time-text slicing. Validators cover
 * dates, times, numbers, IP addresses, host names, ports and e-mail, alongside hex conversion,
 * group/key config files, event-log writing, open-form lookups and DataTable building. Most
 * methods stand alone, though several validators call IsInt and GetConfigValue reads through
 * GetConfigGroup. IsValidEmail and DomainMapper share the thread-static invalid flag, and
 * IPAddress exposes one static value shared by all callers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Linq;

namespace Rensato.Jaltetia.Common.Util.Functions
{
    /// <summary>
    /// Class Func
    /// </summary>
    public class Func
    {
        #region Member Field

        private static readonly string _validIpAddressRegex = @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$";
        /// <summary>
        /// Matches one or more dot-separated labels of letters, digits and hyphens where no label
        /// starts or ends with a hyphen; no label or total length limit is applied.
        /// </summary>
        private static readonly string _validHostnameRegex = @"^(([a-zA-Z0-9]|[a-zA-Z0-9][a-zA-Z0-9\-]*[a-zA-Z0-9])\.)*([A-Za-z0-9]|[A-Za-z0-9][A-Za-z0-9\-]*[A-Za-z0-9])$";

        #endregion

        /// <summary>
        /// 요일 표시 형식
        /// </summary>
        public enum eDayofWeekType
        {
            /// <summary>
            /// CODE makes GetDayofWeek return a two-digit number from "01" (Sunday) to "07"
            /// (Saturday); NAME returns the DayOfWeek name such as "Monday".
            /// </summary>
            CODE = 0,
            NAME = 1,
        }

        #region Method

        /// <summary>
        /// Returns the text of the first DescriptionAttribute on the enum member, or the member
        /// name when it has none; the member is found as the field whose name equals
        /// value.ToString().
        /// </summary>
        public static string GetEnumDescription(System.Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());

            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return value.ToString();
            }
        }

        /// <summary>
        /// Comma Separated String To List
        /// </summary>
        /// <param name="idList">id List</param>
        /// <returns>List[int]</returns>
        public static List<int> ConvertCommaSeparatedStringToList(string idList)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(idList))
                {
                    // Quotes are stripped first so a list such as "'1','2','3'" becomes [1, 2, 3];
                    // int.Parse tolerates spaces around each number, but one empty or non-numeric
                    // item (e.g. "1,,2") throws and the catch makes the whole result null.
                    idList = idList.Replace("'", "");
                    return idList.Split(',').Select(int.Parse).ToList();
                }

                // Null, empty or whitespace-only input gives null rather than an empty list.
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Object --> String
        /// </summary>
        /// <param name="objData">변환시킬 값</param>
        /// <returns>변환된 String 값</returns>
        public static string ConvStr(object objData)
        {
            try
            {
                // Null and DBNull become an empty string so callers can chain string methods
                // without null checks.
                if (objData == null || objData == DBNull.Value) return "";

                // Every "\n" is replaced by "\r\n", then leading and trailing whitespace is
                // trimmed.
                return objData.ToString().Replace("\n", "\r\n").Trim();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Object --> int
        /// </summary>
        /// <param name="objData">변환시킬 값</param>
        /// <returns>변환된 int 값</returns>
        public static int ConvInt(object objData)
        {
            try
            {
                // Null, DBNull and an empty string give 0, as does any text that fails to parse
                // (caught below).
                if (objData == null || objData == DBNull.Value || objData.ToString() == string.Empty)
                {
                    return 0;
                }

                // Parsing through double lets decimal text convert; Convert.ToInt32 then rounds to
                // the nearest integer with ties to even, so "12.7" gives 13 and "2.5" gives 2.
                // Parsing uses the current culture, and values outside the int range throw and
                // yield 0.
                return Convert.ToInt32(Double.Parse(objData.ToString()));


            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Object --> float
        /// </summary>
        /// <param name="objData">변환시킬 값</param>
        /// <returns>변환된 float 값</returns>
        public static float ConvFloat(object objData)
        {
            try
            {
                if (objData == null || objData == DBNull.Value) return 0f;
                // Convert.ToSingle accepts numeric types and numeric text in the current culture;
                // anything it rejects, including overflow, falls to the catch and returns 0.
                return Convert.ToSingle(objData);
            }
            catch
            {
                return 0f;
            }
        }

        /// <summary>
        /// Object --> double
        /// </summary>
        /// <param name="objData">변환시킬 값</param>
        /// <returns>변환된 double 값</returns>
        public static double ConvDouble(object objData)
        {
            try
            {
                if (objData == null || objData == DBNull.Value) return 0d;
                // Same rule as ConvFloat: null, DBNull or any conversion failure gives 0.
                return Convert.ToDouble(objData);
            }
            catch
            {
                return 0d;
            }
        }

        /// <summary>
        /// Object --> decimal
        /// </summary>
        /// <param name="objData">변환시킬 값</param>
        /// <returns>변환된 decimal 값</returns>
        public static decimal ConvDecimal(object objData)
        {
            try
            {
                if (objData == null || objData == DBNull.Value) return 0;
                // Same rule as ConvFloat: null, DBNull or any conversion failure gives 0.
                return Convert.ToDecimal(objData);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// IP주소의 Blank를 변경해준다.
        /// </summary>
        /// <param name="objData">Blank를 변경하고 싶은 IP.</param>
        /// <returns>변경된 IP</returns>
        public static string ConvBlankIP(object objData)
        {
            try
            {
                if (objData == null || objData == DBNull.Value) return "";

                string sTmp = "";
                // The text is split on dots; only a four-part result is treated as an IPv4
                // address.
                string[] sVal = objData.ToString().Replace("\n", "\r\n").Trim().Split('.');

                if (sVal.Length == 4)
                {
                    for (int i = 0; i < sVal.Length; i++)
                    {
                        if (i == 0) sTmp += sVal[i].PadLeft(3, ' ');
                        else sTmp = sTmp + "." + sVal[i].PadLeft(3, ' ');
                    }
                }
                else
                {
                    // Anything not in four parts comes back as plain trimmed text, as ConvStr
                    // would give.
                    sTmp = objData.ToString().Replace("\n", "\r\n").Trim();
                }

                return sTmp;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// IP주소의 Blank를 삭제(IPNode에서 사용)
        /// </summary>
        /// <param name="objData">Blank를 삭제하고 싶은 IP</param>
        /// <returns>Blank가 삭제된 IP</returns>
        public static string ConvNonBlankIP(object objData)
        {
            try
            {
                if (objData == null || objData == DBNull.Value) return "";

                string sTmp = "";
                string[] sVal = objData.ToString().Replace("\n", "\r\n").Trim().Split('.');

                if (sVal.Length == 4)
                {
                    for (int i = 0; i < sVal.Length; i++)
                    {
                        if (i == 0) sTmp += sVal[i].Trim();
                        else sTmp = sTmp + "." + sVal[i].Trim();
                    }
                }
                else
                {
                    sTmp = objData.ToString().Replace("\n", "\r\n").Trim();
                }

                return sTmp;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Ascii값을 String으로 변환
        /// </summary>
        /// <param name="iAscii">Ascii값</param>
        /// <returns>변환된 String</returns>
        public static string AsciiToString(int iAscii)
        {
            try
            {
                // Convert.ToByte rejects values outside 0–255, which ends in the empty-string
                // catch; 65 gives "A".
                byte[] cArr = new Byte[1] { Convert.ToByte(iAscii.ToString()) };

                // Encoding.ASCII maps bytes 128–255 to "?", so only 0–127 give their own
                // character.
                Char[] c = Encoding.ASCII.GetChars(cArr);

                return c[0].ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// String을 Ascii 값으로 변환
        /// </summary>
        /// <param name="strString">변환시킬 String</param>
        /// <returns>변환된 Ascii</returns>
        public static int StringToAscii(string strString)
        {
            try
            {
                // Only the first character is encoded; a non-ASCII character comes back as 63
                // ("?"), and null or empty input throws inside the try and returns 0.
                byte[] c = System.Text.Encoding.ASCII.GetBytes(strString.Substring(0, 1));

                return c[0];
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// String의 Substring
        /// </summary>
        /// <param name="strData"> 변환시킬 String 값</param>
        /// <param name="iStartIndex">StartIndex 값</param>
        /// <returns></returns>
        public static string GetSubstring(string strData, int iStartIndex)
        {
            // A negative start counts from the end: for "abcdef", -2 gives "ef" and 2 gives
            // "cdef". A start whose magnitude exceeds the length returns an empty string.
            if (Math.Abs(iStartIndex) > strData.Length) return "";

            if (iStartIndex < 0)
            {
                iStartIndex = strData.Length + iStartIndex;

                return strData.Substring(iStartIndex);
            }
            else
            {
                return strData.Substring(iStartIndex);
            }
        }

        public static string TrimEnd(string text)
        {
            if (text != null)
            {
                text = text.TrimEnd();
                // Trailing whitespace is removed and an empty or all-whitespace string becomes
                // null; null input passes through unchanged.
                if (text.Length == 0) text = null;
            }
            return text;
        }

        /// <summary>
        /// String의 Substring
        /// </summary>
        /// <param name="strData"> 변환시킬 String 값</param>
        /// <param name="iStartIndex">StartIndex 값</param>
        /// <param name="iLength">Length 값</param>
        /// <returns></returns>
        public static string GetSubstring(string strData, int iStartIndex, int iLength)
        {
            // Same start rules as the two-argument overload: a negative start counts back from the
            // end.
            if (Math.Abs(iStartIndex) > strData.Length) return "";

            if (iStartIndex < 0) iStartIndex = strData.Length + iStartIndex;

            // A negative length takes characters to the left of the start and returns them
            // reversed: for "abcdef" with start 4 and length -3, the start moves to 1, the slice
            // is "bcd" and the result is "dcb".
            if (iLength < 0)
            {
                string strRslt = "", strTmp = "";

                iStartIndex = iStartIndex + iLength;

                iLength = Math.Abs(iLength);

                // If the leftward slice would begin before index 0 the result is empty rather than
                // a shorter slice.
                if (iStartIndex < 0)
                    return "";
                else
                {
                    if (strData.Length < iStartIndex)
                    {
                        return "";
                    }
                    else
                    {
                        // A slice that runs past the end is cut at the end instead of throwing.
                        if (strData.Length < (iStartIndex + iLength))
                        {
                            strRslt = strData.Substring(iStartIndex);
                        }
                        else
                        {
                            strRslt = strData.Substring(iStartIndex, iLength);
                        }

                        // Builds the reversed string one character at a time, starting from the
                        // last character of the slice.
                        for (int i = strRslt.Length - 1; i >= 0; i--)
                        {
                            strTmp = strTmp + strRslt.Substring(i, 1);
                        }

                        return strTmp;
                    }
                }
            }
            else
            {
                // Positive length: a start beyond the string gives "", and a length past the end
                // is clipped, e.g. "abc" with start 1 and length 10 gives "bc".
                if (strData.Length < iStartIndex)
                {
                    return "";
                }
                else if (strData.Length < iStartIndex + iLength)
                {
                    return strData.Substring(iStartIndex);
                }
                else
                {
                    return strData.Substring(iStartIndex, iLength);
                }
            }
        }

        /// <summary>
        /// String을 시간의 Type에 맞게 ConvString
        /// </summary>
        /// <param name="strTime">변환시킬 String</param>
        /// <param name="dispType">0 : 기본, 1 : 버퍼타임용, 2 : Trim용</param>
        /// <returns></returns>
        public static string StringToTimeDisp(string strTime, int dispType)
        {
            string strHour = "";
            string strMinute = "";
            string strBuff = "";

            // Only non-blank text of at least four characters other than "0" is formatted;
            // everything else goes to the dispType fallback below.
            if (strTime != null && !strTime.Trim().Equals("") && !strTime.Equals("0") && strTime.Length >= 4)
            {
                // Type 3 reads a three-digit hour, so "12030" becomes "120:30"; other types read
                // two, so "0930" becomes "09:30". Characters after the minutes are dropped.
                if (dispType == 3)
                {
                    strHour = strTime.Substring(0, 3);
                    strMinute = strTime.Substring(3, 2);
                }
                else
                {
                    strHour = strTime.Substring(0, 2);
                    strMinute = strTime.Substring(2, 2);
                }

                strBuff = strHour + ":" + strMinute;
            }
            else
            {
                // With no usable input, type 1 shows "00:00" and every other type shows an empty
                // string.
                switch (dispType)
                {
                    case 1:
                        strBuff = "00:00";
                        break;
                    case 2:
                        strBuff = "";
                        break;
                    default:
                        strBuff = "";
                        break;
                }
            }

            return strBuff;

        }

        /// <summary>
        /// Turns "hh:mm" text into "hhmm": "09:30" gives "0930" after each part is parsed and
        /// re-padded to two digits. Any other shape, such as "9:30", just loses trailing spaces and
        /// colons, giving "930".
        /// </summary>
        public static string TimeToString(string strDate)
        {
            string returnValue;

            string strDt = strDate.Trim();

            string[] strArray = strDt.Split(':');

            if (strArray.Length == 2 && strArray[0].Length == 2 && strDate.Trim().Length > 1)
            {
                // A part that is not a number makes StrToInt throw, and nothing here catches it.
                returnValue = string.Format("{0:00}{1:00}", StrToInt(strArray[0]), StrToInt(strArray[1]));
            }
            else
            {
                returnValue = strDate.TrimEnd().Replace(":", "");
            }

            return returnValue;
        }

        /// <summary>
        /// Empty text counts as 0; otherwise the text is parsed as a 16-bit integer, so values
        /// above 32767 throw.
        /// </summary>
        private static int StrToInt(string str)
        {
            if (str.Length > 0)
            {
                return Convert.ToInt16(str);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Keeps the first two characters as the hour and caps the next two (minutes) at 59, e.g.
        /// "1275" becomes "1259" and "1230" stays "1230"; null or blank input gives an empty
        /// string, and input shorter than four characters throws from Substring.
        /// </summary>
        public static string CheckMinute(string time)
        {
            int nl = 2;
            string result = "";
            if (time != null && !time.Trim().Equals(""))
            {

                if (time.Length >= 5)
                {
                    nl = 2;
                }
                result = time.Substring(0, nl) + (ConvInt(time.Substring(nl, 2)) > 59 ? "59" : time.Substring(nl, 2));
            }
            return result;
        }

        /// <summary>
        /// 시간에 대한 틸 계산하여 분으로 리턴
        /// </summary>
        /// <param name="time">시간 : hhmm</param>
        public static int CalMinute(string time)
        {
            int result = 0;
            if (time != null && !time.Trim().Equals(""))
            {
                // Only lengths 4 ("hhmm") and 5 ("hhhmm") are understood: "0130" gives 90 and
                // "10030" gives 6030; any other length gives 0, and non-digit text makes int.Parse
                // throw.
                switch (time.Length)
                {
                    case 4:
                        result = int.Parse(time.Substring(0, 2)) * 60 + int.Parse(time.Substring(2, 2));
                        break;
                    case 5:
                        result = int.Parse(time.Substring(0, 3)) * 60 + int.Parse(time.Substring(3, 2));
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// 스페이스 또는 탭으로 구분된 문자열을 배열로 생성
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public static string[] IncodingStringToArray(string strData)
        {
            ArrayList arrytmp = new ArrayList();

            // Splits on both spaces and tabs; runs of separators leave empty entries that the loop
            // drops, so "a  b\tc" yields ["a", "b", "c"].
            string[] strarry = strData.Split(new char[2] { ' ', '\t' });

            for (int i = 0; i < strarry.Length; i++)
            {
                if (!strarry[i].Equals(string.Empty))
                {
                    arrytmp.Add(strarry[i]);
                }
            }


            // Copies the kept entries into a string array of exactly the right size.
            string[] reArry = new string[arrytmp.Count];

            for (int i = 0; i < arrytmp.Count; i++)
            {
                reArry[i] = arrytmp[i].ToString();
            }

            return reArry;

        }

        /// <summary>
        /// Unlike the one-argument overload, empty entries are kept: "a,,b" split on ',' gives
        /// ["a", "", "b"].
        /// </summary>
        public static string[] IncodingStringToArray(string strData, char split)
        {
            return strData.Split(new char[1] { split });
        }

        public static string GetDayofWeek(DateTime sysDate, eDayofWeekType eType)
        {
            string strTmp = "";

            if (eType == eDayofWeekType.CODE)
            {
                // DayOfWeek counts Sunday as 0, so adding 1 and prefixing "0" gives "01" for
                // Sunday through "07" for Saturday.
                strTmp = ((int)sysDate.DayOfWeek).ToString("d");

                strTmp = "0" + Func.ConvStr(Func.ConvInt(strTmp) + 1);
            }
            else if (eType == eDayofWeekType.NAME)
            {
                // The enum name, e.g. "Monday", which does not depend on the current culture.
                strTmp = sysDate.DayOfWeek.ToString();
            }

            // Any other eType value gives an empty string.
            return strTmp;
        }

        /// <summary>
        /// IP형식에 맞는지 체크
        /// </summary>
        /// <param name="ipAddress"> IP주소값</param>
        /// <returns></returns>
        public static bool isIPAddress(string ipAddress)
        {
            System.Net.IPAddress checkAddress;

            // Spaces are removed first so padded text from ConvBlankIP such as " 10.  0.  0.  1"
            // is accepted; IPAddress.TryParse also accepts IPv6 text.
            if (System.Net.IPAddress.TryParse(ipAddress.Replace(" ", ""), out checkAddress))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Flag that DomainMapper sets during one IsValidEmail call; each thread has its own.
        /// </summary>
        [ThreadStatic]
        private static bool invalid;

        /// <summary>
        /// Email 형식에 맞는지 체크 
        /// </summary>
        public static bool IsValidEmail(string email)
        {
            // invalid is thread-static, so it keeps its last value between calls on the same
            // thread and must be cleared before DomainMapper can set it.
            invalid = false;
            // Null or empty text fails at once. The converted address must later match a
            // case-insensitive pattern: a quoted local part, or one of letters, digits and allowed
            // symbols starting and ending alphanumerically without two dots in a row, then "@",
            // then a bracketed IPv4 literal or dotted labels ending in a 2–17 character top-level
            // part.
            if (string.IsNullOrEmpty(email))
            {
                return false;
            }

            // Use IdnMapping class to convert Unicode domain names. 
            email = Regex.Replace(email, @"(@)(.+)$", DomainMapper);

            if (invalid)
            {
                return false;
            }
            // Return true if strIn is in valid e-mail format. 
            return Regex.IsMatch(email, @"^(?(\"")(\""[^\""]+?\""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$", RegexOptions.IgnoreCase);
        }

        public static bool IsValidPort(string port)
        {
            if (string.IsNullOrWhiteSpace(port)) return false;

            int val = 0;
            // Accepts only whole numbers 1 to 65535: "8080" passes, while "0", "65536", "80.5" and
            // blank text fail.
            var valid = int.TryParse(port, out val) && val > 0 && val <= 65535;
            return valid;
        }

        public static bool IsValidIpOrHostName(string host)
        {
            // Passes when the text matches either the IPv4 pattern or the host-name pattern at the
            // top of the class; a null host makes Regex.IsMatch throw ArgumentNullException.
            return Regex.IsMatch(host, _validIpAddressRegex, RegexOptions.IgnoreCase) || Regex.IsMatch(host, _validHostnameRegex, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// MatchEvaluator for IsValidEmail: group 1 is the "@" and group 2 the domain, which is
        /// converted to its ASCII (Punycode) form. On failure the domain is kept as it was and the
        /// thread-static invalid flag is set for the caller to read.
        /// </summary>
        private static string DomainMapper(Match match)
        {
            // Use IdnMapping class to convert Unicode domain names. 
            IdnMapping idn = new IdnMapping();

            // Pull out and process domain name (throws ArgumentException on invalid) 
            string domainName = match.Groups[2].Value;
            try
            {
                domainName = idn.GetAscii(domainName);
            }
            catch (ArgumentException)
            {
                invalid = true;
            }
            return match.Groups[1].Value + domainName;
        }

        /// <summary>
        /// SubnetMask없이 IP Type검사
        /// </summary>
        /// <param name="ipAddress">IP주소</param>
        /// <returns>검사결과</returns>
        public static bool isIPAddressWithoutSubnet(string ipAddress)
        {
            System.Net.IPAddress checkItmList;

            // The address must first parse with spaces removed; the octet checks below then split
            // the original text, and ConvInt tolerates padded octets.
            if (System.Net.IPAddress.TryParse(ipAddress.Replace(" ", ""), out checkItmList))
            {
                string[] stringIP = ipAddress.Split('.');

                if (stringIP.Length != 4 || ConvInt(stringIP[0]) == 0 || ConvInt(stringIP[0]) == 255 || ConvInt(stringIP[3]) == 0 || ConvInt(stringIP[3]) == 255) return false;

                //Loop Back이 127도 입력가능하지만 127로 IP를 사용하는 Router가 이상하다.
                if (ConvInt(stringIP[0]) == 127 && ConvInt(stringIP[1]) == 0 && ConvInt(stringIP[2]) == 0 && ConvInt(stringIP[3]) != 1)
                    return false;

                return true;
            }

            return false;
        }

        /// <summary>
        /// NULL여부 검사
        /// </summary>
        /// <param name="objChk">체크하고싶은 객체</param>
        /// <returns>검사결과</returns>
        public static bool IsNotNull(object objChk)
        {
            // Treats DBNull the same as null, since DataRow values use DBNull for missing data.
            if (objChk == null || objChk == DBNull.Value) return false;

            return true;
        }

        /// <summary>
        /// Date 유효성 검사
        /// </summary>
        /// <param name="strChk">체크하고싶은 값</param>
        /// <returns>검사결과</returns>
        public static bool IsDate(string strChk)
        {
            bool bChk = true;

            try
            {
                // Null or empty text is not a date.
                if (strChk == null || strChk.Equals(DBNull.Value) || strChk == "") bChk = false;
                else
                {
                    int iDD, iMM, iYY;

                    string strTmp = strChk.Trim();
                    string strKind = "YYYY-MM-DD";
                    char[] charKind = strKind.ToCharArray();

                    // Every format character that is not D, M or Y (here only "-") is removed from
                    // both the input and the format, leaving "YYYYMMDD"; so "2024-02-29" and
                    // "20240229" are handled alike.
                    for (int i = 0; i < charKind.Length; i++)
                    {
                        if (charKind[i].ToString() != "D" && charKind[i].ToString() != "M" && charKind[i].ToString() != "Y")
                        {
                            strTmp = strTmp.Replace(charKind[i].ToString(), "");
                            strKind = strKind.Replace(charKind[i].ToString(), "");
                        }
                    }

                    // After stripping, exactly eight digits are required.
                    if (strTmp.Length != 8 || !IsInt(strTmp)) bChk = false;
                    else
                    {
                        // Positions come from the stripped format: year at 0, month at 4, day at
                        // 6.
                        int iPosDD = strKind.IndexOf("D");
                        int iPosMM = strKind.IndexOf("M");
                        int iPosYY = strKind.IndexOf("Y");

                        iDD = Int32.Parse(strTmp.Substring(iPosDD, 2));
                        iMM = Int32.Parse(strTmp.Substring(iPosMM, 2));
                        iYY = Int32.Parse(strTmp.Substring(iPosYY, 4));
                        // Months outside 1–12 fail through the default case, and each month caps
                        // its day count.
                        switch (iMM)
                        {
                            case 1:
                                if (iDD > 31) bChk = false;
                                break;
                            case 2:
                                // Gregorian leap rule: divisible by 4 but not by 100, or divisible
                                // by 400. 2024 and 2000 allow 29 February, 1900 and 2023 allow
                                // only 28, so "2023-02-29" fails.
                                if (iYY % 4 == 0 && iYY % 100 != 0 || iYY % 400 == 0)
                                {
                                    if (iDD > 29) bChk = false;
                                    break;
                                }
                                else
                                {
                                    if (iDD > 28) bChk = false;
                                    break;
                                }
                            case 3:
                                if (iDD > 31) bChk = false;
                                break;
                            case 4:
                                if (iDD > 30) bChk = false;
                                break;
                            case 5:
                                if (iDD > 31) bChk = false;
                                break;
                            case 6:
                                if (iDD > 30) bChk = false;
                                break;
                            case 7:
                                if (iDD > 31) bChk = false;
                                break;
                            case 8:
                                if (iDD > 31) bChk = false;
                                break;
                            case 9:
                                if (iDD > 30) bChk = false;
                                break;
                            case 10:
                                if (iDD > 31) bChk = false;
                                break;
                            case 11:
                                if (iDD > 30) bChk = false;
                                break;
                            case 12:
                                if (iDD > 31) bChk = false;
                                break;
                            default:
                                bChk = false;
                                break;
                        }
                    }
                }
                return bChk;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 검색어에 %나 _가 혼용되어 있는지 검사
        /// </summary>
        /// <param name="strQry">검색어</param>
        /// <returns></returns>
        public static bool SearchWordValidate(string strQry)
        {
            // Returns true for empty text or text with neither "%" nor "_". IndexOf gives -1 for
            // an absent character, so the sum is -2 only when both are absent: "ab" passes, "a%b"
            // (1 + -1 = 0) fails.
            if (strQry.Length > 0)
            {
                if (strQry.IndexOf('%') + strQry.IndexOf('_') == -2)
                {

                    return true;
                }
                else
                {
                    return false;
                }
            }
            else return true;
        }

        /// <summary>
        /// 시간 유효성 검사
        /// </summary>
        /// <param name="strChk">체크할 값</param>
        /// <param name="strTimeFormat">시간형식</param>
        /// <returns>검사결과</returns>
        public static bool IsTime(string strChk, string strTimeFormat)
        {
            bool bChk = true;

            try
            {
                if (strChk == null || strChk.Equals(DBNull.Value) || strChk == "") bChk = false;
                else
                {
                    string strTmp, strMiliSec;

                    // Anything after the first "." is taken as a fractional-seconds part and
                    // checked separately, only for being digits.
                    if (strChk.IndexOf(".") > 0)
                    {
                        strTmp = strChk.Trim().Substring(0, strChk.IndexOf("."));
                        strMiliSec = strChk.Substring(strChk.IndexOf(".") + 1);
                    }
                    else
                    {
                        strTmp = strChk.Trim();
                        strMiliSec = "";
                    }

                    string strKind = strTimeFormat.Trim().ToUpper();
                    int iHour = -1;
                    int iMin = -1;
                    int iSec = -1;

                    // Colons are removed from both the input and the format so field positions
                    // line up, e.g. "23:59:30" with "HH:MM:SS" becomes "235930" against "HHMMSS".
                    strTmp = strTmp.Replace(":", "");
                    strKind = strKind.Replace(":", "");

                    int iPosHH = strKind.IndexOf("H");
                    int iPosMM = strKind.IndexOf("M");
                    int iPosSS = strKind.IndexOf("S");

                    // Each field's width runs from the first to the last occurrence of its letter,
                    // so "HHMMSS" gives width 2 at positions 0, 2 and 4; a letter absent from the
                    // format has position -1.
                    int iLenHH = strKind.LastIndexOf("H") - iPosHH + 1;
                    int iLenMM = strKind.LastIndexOf("M") - iPosMM + 1;
                    int iLenSS = strKind.LastIndexOf("S") - iPosSS + 1;

                    // The input must have the same length as the format both with and without
                    // colons, and what remains must be all digits.
                    if (strChk.Trim().Length != strTimeFormat.Trim().Length || strTmp.Length != strKind.Length || !IsInt(strTmp))
                        bChk = false;
                    else
                    {
                        // Fields missing from the format stay at -1 and so pass the range check;
                        // "24:00" with "HH:MM" fails because the hour exceeds 23.
                        if (iPosHH >= 0) iHour = Int32.Parse(strTmp.Substring(iPosHH, iLenHH));
                        if (iPosMM >= 0) iMin = Int32.Parse(strTmp.Substring(iPosMM, iLenMM));
                        if (iPosSS >= 0) iSec = Int32.Parse(strTmp.Substring(iPosSS, iLenSS));

                        if (iHour > 23 || iMin > 59 || iSec > 59)
                            bChk = false;
                        else
                            bChk = true;
                    }

                    // A non-numeric part after the "." fails even when the time fields passed.
                    if (strMiliSec != "" && !IsInt(strMiliSec)) bChk = false;
                }

                return bChk;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 입력한값이 시간(DateTime) Object Type인지 검사
        /// </summary>
        /// <param name="objChk">체크하고 싶은 객체</param>
        /// <returns>검사 결과</returns>
        public static bool IsDateTimeObj(object objChk)
        {

            // Exact runtime type comparison; a null argument throws.
            if (objChk.GetType() == Type.GetType("System.DateTime"))
                return true;

            return false;

        }

        /// <summary>
        /// 입력한값이 Int형 문자열인지 검사
        /// </summary>
        /// <param name="strChk">체크할 값</param>
        /// <returns>검사결과</returns>
        public static bool IsInt(string strChk)
        {
            bool returnValue = true;
            int i = 0;

            try
            {
                // Null or empty text is not an integer.
                if (strChk == null || strChk.Equals(DBNull.Value) || strChk == "") returnValue = false;
                else
                {
                    char[] charChk = strChk.ToCharArray();

                    // An optional leading minus is skipped and every remaining character must pass
                    // Char.IsDigit. No range check is made, so a digit string too long for int,
                    // such as "99999999999", still passes.
                    if (charChk[0] == '-') i++;

                    for (; i < charChk.Length; i++)
                    {
                        if (!Char.IsDigit(charChk[i]))
                        {
                            returnValue = false;
                            break;
                        }
                    }
                }

                return returnValue;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 입력한값이 int 형인지 검사
        /// </summary>
        /// <param name="objChk">체크할 값</param>
        /// <returns>검사결과</returns>
        public static bool IsIntObj(object objChk)
        {

            // Only the signed 16, 32 and 64-bit types count; byte, unsigned and other numeric
            // types return false, and null throws.
            if (objChk.GetType() == Type.GetType("System.Int16") ||
                objChk.GetType() == Type.GetType("System.Int32") ||
                objChk.GetType() == Type.GetType("System.Int64"))
                return true;

            return false;
        }

        /// <summary>
        /// 입력한 값이 Double 형 문자열인지 검사
        /// </summary>
        /// <param name="strChk">체크할 값</param>
        /// <returns>검사결과</returns>
        public static bool IsDouble(string strChk)
        {
            bool returnValue = true;

            try
            {
                if (strChk == null || strChk.Equals(DBNull.Value) || strChk == "") returnValue = false;
                else
                {
                    int i = 0;

                    string strTmp = strChk.Trim();

                    // At most one "." is allowed: "1.5" splits into two parts and passes, "1.2.3"
                    // into three and fails.
                    if (strTmp.Split('.').Length != 1 && strTmp.Split('.').Length != 2)
                        returnValue = false;
                    else
                    {
                        // With the dot removed, an optional leading "-" is followed by characters
                        // that must each pass char.IsNumber. Input of just "." leaves no
                        // characters, so reading the first one throws and the catch returns false.
                        char[] charChk = strTmp.Replace(".", "").ToCharArray();

                        if (charChk[0] == '-') i++;

                        for (; i < charChk.Length; i++)
                        {
                            if (!char.IsNumber(charChk[i]))
                            {
                                returnValue = false;
                                break;
                            }
                        }
                    }
                }

                return returnValue;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 객체가 Double형인지 검사
        /// </summary>
        /// <param name="objChk">검사할 object</param>
        /// <returns>검사결과</returns>
        public static bool IsDoubleObj(object objChk)
        {

            // Exact type check: a boxed float or decimal is not a double.
            if (objChk.GetType() == Type.GetType("System.Double"))
                return true;

            return false;

        }

        /// <summary>
        /// 객체가 Decimal 인지 검사
        /// </summary>
        /// <param name="objChk">검사할 object</param>
        /// <returns>검사결과</returns>
        public static bool IsDecimalObj(object objChk)
        {

            // Exact type check: only a boxed decimal passes.
            if (objChk.GetType() == Type.GetType("System.Decimal"))
                return true;

            return false;

        }

        #endregion
        #region Hex Functions

        /// <summary>
        /// hex type 체크
        /// </summary>
        /// <param name="c">케릭터</param>
        /// <returns>검사결과</returns>
        public static bool IsHexChar(char c)
        {
            // True for 0–9, a–f and A–F only.
            return (('0' <= c && c <= '9') || ('a' <= c && c <= 'f') || ('A' <= c && c <= 'F'));
        }

        /// <summary>
        /// Config파일에서 Key에 해당되는 Value 변경
        /// </summary>
        /// <param name="strPath">경로</param>
        /// <param name="strGroup">그룹명</param>
        /// <param name="strKey">key값</param>
        /// <param name="strValue">value값</param>
        public static void SetConfigValue(string strPath, string strGroup, string strKey, string strValue)
        {
            try
            {
                // A missing file is left alone; no file is created.
                if (!File.Exists(strPath)) return;

                // Clears attributes such as read-only so the file can be rewritten.
                File.SetAttributes(strPath, FileAttributes.Normal);

                string sTmp = "X";
                int iIndex = -1;

                string strGroupBuff = "[" + strGroup + "]";
                string strBuff = "";
                string strNewKeyVal = strKey + "=" + strValue;
                strKey = strKey + "=";

                // The original is copied to "<path>bak" and rewritten line by line from that copy
                // in UTF-8; the copy is deleted only after the write completes, so if an exception
                // occurs it stays on disk and the exception propagates.
                File.Copy(strPath, strPath + "bak", true);
                StreamWriter write = new StreamWriter(strPath, false, System.Text.Encoding.UTF8);
                StreamReader sr = new StreamReader(strPath + "bak", System.Text.Encoding.UTF8);
                sr.BaseStream.Seek(0, SeekOrigin.Begin);
                write.BaseStream.Seek(0, SeekOrigin.Begin);

                while (sr.Peek() > -1)
                {
                    strBuff = sr.ReadLine();

                    // State "X" means the group has not been seen yet, "Y" that its lines are
                    // being read, and "N" that it has ended. As in the reader, any other line
                    // containing "[" ends the group, so only matching key lines inside it are replaced.
                    if (strBuff.IndexOf(strGroupBuff) != -1) sTmp = "Y";
                    else if (sTmp == "Y" && strBuff.IndexOf("[") != -1) sTmp = "N";

                    if (sTmp == "N" || sTmp == "X")
                    {
                        write.WriteLine(strBuff);
                    }
                    else
                    {
                        iIndex = strBuff.IndexOf(strKey);

                        // Inside the group, any line containing "key=" is replaced whole by the
                        // new "key=value" line; if the group has no such line, no key is added.
                        if (iIndex != -1)
                        {
                            write.WriteLine(strNewKeyVal);
                        }
                        else
                        {
                            write.WriteLine(strBuff);
                        }
                    }
                }

                // If the group header never appeared, the group and its key are appended at the
                // end of the file.
                if (sTmp == "X")
                {
                    write.WriteLine(strGroupBuff);
                    write.WriteLine(strNewKeyVal);
                }

                write.Flush();
                write.Close();
                sr.Close();

                if (File.Exists(strPath + "bak"))
                {
                    File.Delete(strPath + "bak");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Config파일에서 그룹과 key에 해당되는 Value 추출
        /// </summary>
        /// <param name="strPath">경로</param>
        /// <param name="strGroup">그룹명</param>
        /// <param name="strKey">Key값</param>
        /// <returns></returns>
        public string GetConfigValue(string strPath, string strGroup, string strKey)
        {
            try
            {
                string strValue = "";

                // Reads the whole group through GetConfigGroup, so the same header and key rules
                // apply.
                Hashtable htb = GetConfigGroup(strPath, strGroup);

                if (htb.Count > 0)
                {
                    if (htb.Contains(strKey))
                    {
                        strValue = Func.ConvStr(htb[strKey]);
                    }
                }

                // A missing file, group or key gives an empty string, as does any exception, such
                // as one from a key repeated within the group.
                return strValue;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Config파일에서 그룹에 해당되는 모든 key/value Hashtable로 리턴
        /// </summary>
        /// <param name="strPath">경로</param>
        /// <param name="strGroup">그룹명</param>
        /// <returns>key/value가 들어있는 Hashtable</returns>
        public static Hashtable GetConfigGroup(string strPath, string strGroup)
        {
            Hashtable htbRslt = new Hashtable();

            // A missing file gives an empty table rather than an error.
            if (!File.Exists(strPath)) return htbRslt;

            StreamReader sr;

            string strKey;
            string strVal;
            string strLine;

            bool bChk = false;

            string strBuff = "[" + strGroup + "]";
            string strBuff2 = "[";

            int iIndex = -1;

            sr = File.OpenText(strPath);

            sr.BaseStream.Seek(0, SeekOrigin.Begin);

            try
            {
                while (sr.Peek() > -1)
                {
                    strLine = sr.ReadLine();
                    // A line containing "[group]" starts the group and any other line with "["
                    // ends it; only lines between them are read.
                    if (strLine.IndexOf(strBuff) != -1)
                    {
                        bChk = true;
                    }
                    else if (strLine.IndexOf(strBuff2) != -1)
                    {
                        bChk = false;
                    }
                    else if (bChk)
                    {
                        // Each line is split at its first "=", so "a = b = c" gives key "a" and
                        // value "b = c"; lines without "=" or with an empty key are skipped.
                        iIndex = strLine.IndexOf("=");

                        if (iIndex != -1)
                        {
                            strKey = strLine.Substring(0, iIndex).Trim();
                            strVal = strLine.Substring(iIndex + 1).Trim();

                            if (strKey != "")
                            {
                                // Hashtable.Add throws on a key that repeats within the group; the
                                // reader is closed all the same.
                                htbRslt.Add(strKey, strVal);
                            }
                        }
                    }
                }
            }
            finally
            {
                sr.Close();
            }

            return htbRslt;
        }

        /// <summary>
        /// Window Event Log에 기록하기
        /// </summary>
        /// <param name="e">Exception</param>
        /// <param name="location">Error 발생 Form</param>
        /// <returns>Error Log 정보</returns>
        public static string[] WriteWinEvtlog(Exception e, string location)
        {
            string[] rst = new string[2];

            try
            {
                if (e.Message.Length > 0)
                {
                    // rst[0] holds the full details written to the log and rst[1] a short message
                    // naming the location for a debug message box; both stay null when the
                    // exception message is empty.
                    rst[0] = string.Format("\r\nIndex #{0}\r\nLocation: {1}\r\nMessage: {2}\r\nSource: {3}\r\nStackTrace: {4}\r\nTargetSite: {5}",
                                          Convert.ToString(e.GetType()), location, e.Message, e.Source, e.StackTrace, e.TargetSite);

                    rst[1] = string.Format("{0}에서 Catch한 에러 - Window Event Log에 기록되었으며, 이 MessageBox는 디버깅시에만 보입니다.", location);
                }

                // The source name combines the exception type and the location. Any failure from
                // here on, for example while registering or writing the source, is swallowed and
                // the strings built so far are still returned.
                EventLog logCase = new EventLog();

                logCase.Source = Convert.ToString(e.GetType()) + " / " + location;

                logCase.WriteEntry(rst[0], EventLogEntryType.Error);

                return rst;
            }
            catch
            {
                return rst;
            }
        }

        /// <summary>
        /// 10진수를 16진수로 바꾸기
        /// </summary>
        /// <param name="sVal">10진수</param>
        /// <returns>16진수</returns>
        public static string DecToHex(string sVal)
        {
            try
            {
                // Hex with no padding, e.g. "255" gives "ff".
                return DecToHex(sVal, 0);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 10진수를 16진수로 바꾸기 (자리수 지정)
        /// </summary>
        /// <param name="sVal">10진수</param>
        /// <param name="iLen">자리수</param>
        /// <returns>16진수</returns>
        public static string DecToHex(string sVal, int iLen)
        {
            try
            {
                string DecToHex = "";

                // Parses as a 64-bit value, so negatives come out as 16 two's-complement hex
                // digits, e.g. "-1" gives "ffffffffffffffff"; non-numeric input returns null.
                long lngTmp = Int64.Parse(sVal);

                DecToHex = Convert.ToString(lngTmp, 16);

                if (iLen > 0)
                {
                    // An all-digit result is read back as a decimal number and zero-padded with a
                    // D format: "16" gives "10", then "0010" for length 4. A result with letters
                    // is upper-cased and padded with zeros: "255" gives "00FF". Unpadded results
                    // stay lower case, and a result longer than iLen is not cut.
                    if (IsInt(DecToHex))
                    {
                        string sTmp = "{0:D" + iLen.ToString() + "}";
                        DecToHex = string.Format(sTmp, Convert.ToInt32(DecToHex));
                    }
                    else
                    {
                        string strRslt = "";

                        for (int i = 0; i < (iLen - DecToHex.Length); i++)
                        {
                            strRslt += "0";
                        }

                        DecToHex = strRslt + DecToHex.ToUpper();

                    }
                }

                return DecToHex;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 16진수를 10진수로 바꾸기
        /// </summary>
        /// <param name="sVal">16진수</param>
        /// <returns>10진수</returns>
        public static string HexToDec(string sVal)
        {
            try
            {
                string HexToDec = "";

                // Parses base-16 text into a 64-bit value and returns it in decimal: "FF" gives
                // "255"; invalid text or overflow returns null.
                HexToDec = Convert.ToInt64(sVal, 16).ToString();

                return HexToDec;
            }
            catch
            {
                return null;
            }
        }

        #endregion

        /// <summary>
        /// IpAddress
        /// </summary>
        public static string _localIP = "";

        /// <summary>
        /// Ip Address
        /// </summary>
        public static string IPAddress
        {
            // One process-wide value shared by every caller through this property and the public
            // field; it is an empty string until some caller assigns it.
            get { return _localIP; }
            set { _localIP = value; }
        }

        /// <summary>
        /// 모덜리스폼 중 설정한 이름을 가진 폼만 닫기
        /// </summary>
        /// <param name="frm">현재 모덜리스 폼 배열</param>
        /// <param name="strFrm">닫고 싶은 폼 이름</param>
        public static void FindModalessFormClose(System.Windows.Forms.Form[] frm, string strFrm)
        {
            // Closes every form in the array whose Name matches, not just the first.
            for (int i = 0; i < frm.Length; i++)
            {
                if (frm[i].Name == strFrm)
                {
                    frm[i].Close();
                }
            }
        }

        /// <summary>
        /// 모덜리스폼 중 설정한 이름을 가진 폼을 리턴
        /// </summary>
        /// <param name="frm">현재 모덜리스 폼 배열</param>
        /// <param name="strFrm">리턴할 폼 이름</param>
        /// <param name="strFormID">리턴할 폼 ID</param>
        /// <returns></returns>
        public static System.Windows.Forms.Form FindModalessForm(System.Windows.Forms.Form[] frm, string strFrm, string strFormID)
        {
            for (int i = 0; i < frm.Length; i++)
            {
                // Returns the first form whose Name and Tag text both match, or null if none does.
                if (frm[i].Name == strFrm && frm[i].Tag.ToString() == strFormID)
                {
                    return frm[i];
                }
            }

            return null;
        }

        public static string LiftOutputString(DataTable dt)
        {
            string returnValue = string.Empty;
            foreach (DataRow dr in dt.Rows)
            {
                // Concatenates the "OPT" column of every row in order, each value trimmed by
                // ConvStr and TrimEnd; an empty table gives "", and a table without an OPT column
                // throws.
                returnValue += ConvStr(dr["OPT"]).TrimEnd();
            }

            return returnValue;
        }

        public static DataTable CreateDataTable<T>(IEnumerable<T> list)
        {
            Type type = typeof(T);

            // Columns follow the public properties of the declared type T, not of each item's
            // runtime type.
            PropertyInfo[] propertis = type.GetProperties();

            DataTable dataTable = new DataTable();

            foreach (PropertyInfo info in propertis)
            {
                // Nullable property types map to their underlying type, since DataColumn cannot
                // use Nullable<T>; an int? property becomes an Int32 column.
                dataTable.Columns.Add(new DataColumn(info.Name, Nullable.GetUnderlyingType(info.PropertyType) ?? info.PropertyType));
            }

            object[] values;

            foreach (T item in list)
            {
                values = new object[propertis.Length];

                for (int i = 0; i < propertis.Length; i++)
                {
                    // Values are read in property order so each row lines up with the columns
                    // created above.
                    values[i] = propertis[i].GetValue(item);
                }

                dataTable.Rows.Add(values);
            }

            return dataTable;
        }
    }
}
