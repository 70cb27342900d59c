/*
 * Maps native error numbers to named error groups and keeps one group-to-message dictionary per
 * language, so a caller can check whether an error number belongs to a group and then fetch that
 * group's text in the chosen language. The constructor fills both tables once, and they are public
 * fields, so any caller can add or replace entries afterwards. A group name links the two tables:
 * ErrorCodes values must match keys in the language dictionaries, and getMessage does not check
 * that link; it only indexes.
 */
using System;
using System.Collections.Generic;

namespace Rensato.Jaltetia.Common.Util.QueryHelper
{
    public class LocalizedExceptionMessage
    {
        /// <summary>
        /// Each native error number can appear only once, because Dictionary.Add throws
        /// ArgumentException on a repeated key; several numbers may share a group, as the four
        /// ConfigXMLFile entries do.
        /// </summary>
        public Dictionary<int, string> ErrorCodes = new Dictionary<int, string>();

        /// <summary>
        /// ErrorMessagesAdd leaves this empty, so getMessage("None", anything) finds no key and its
        /// indexer throws KeyNotFoundException unless a caller adds entries first.
        /// </summary>
        public Dictionary<string, string> None = new Dictionary<string, string>();
        public Dictionary<string, string> ENG_LANG = new Dictionary<string, string>();
        public Dictionary<string, string> KOR_LANG = new Dictionary<string, string>();
        /// <summary>
        /// The ten USER_LANG dictionaries hold only a "Default" entry, so asking any of them for a
        /// group such as "Database" throws until a caller adds that key.
        /// </summary>
        public Dictionary<string, string> USER_LANG1 = new Dictionary<string, string>();
        public Dictionary<string, string> USER_LANG2 = new Dictionary<string, string>();
        public Dictionary<string, string> USER_LANG3 = new Dictionary<string, string>();
        public Dictionary<string, string> USER_LANG4 = new Dictionary<string, string>();
        public Dictionary<string, string> USER_LANG5 = new Dictionary<string, string>();
        public Dictionary<string, string> USER_LANG6 = new Dictionary<string, string>();
        public Dictionary<string, string> USER_LANG7 = new Dictionary<string, string>();
        public Dictionary<string, string> USER_LANG8 = new Dictionary<string, string>();
        public Dictionary<string, string> USER_LANG9 = new Dictionary<string, string>();
        public Dictionary<string, string> USER_LANG10 = new Dictionary<string, string>();

        /// <summary>
        /// Neither step reads the other's table, so their order does not matter, but both must
        /// finish before any lookup.
        /// </summary>
        public LocalizedExceptionMessage()
        {
            ErrorCodesAdd();
            ErrorMessagesAdd();
        }

        private void ErrorCodesAdd()
        {
            // ErrorCodeExists compares these group names with ==, so they must be spelled and
            // cased exactly like the language-table keys and the strings callers pass.
            ErrorCodes.Add(2, "Database");
            ErrorCodes.Add(1231, "Network");

            ErrorCodes.Add(-1, "ConfigXMLFile");
            ErrorCodes.Add(53, "ConfigXMLFile");
            ErrorCodes.Add(4060, "ConfigXMLFile");
            ErrorCodes.Add(18456, "ConfigXMLFile");

            // Adding a number to this list that already appears anywhere above makes construction
            // of the class throw.
            ErrorCodes.Add(234, "StoringSpace");
            ErrorCodes.Add(237, "StoringSpace");
            ErrorCodes.Add(292, "StoringSpace");
            ErrorCodes.Add(566, "StoringSpace");
            ErrorCodes.Add(672, "StoringSpace");
            ErrorCodes.Add(708, "StoringSpace");
            ErrorCodes.Add(945, "StoringSpace");
            ErrorCodes.Add(1101, "StoringSpace");
            ErrorCodes.Add(1105, "StoringSpace");
            ErrorCodes.Add(1121, "StoringSpace");
            ErrorCodes.Add(1125, "StoringSpace");
            ErrorCodes.Add(1510, "StoringSpace");
            ErrorCodes.Add(1814, "StoringSpace");
            ErrorCodes.Add(2556, "StoringSpace");
            ErrorCodes.Add(3140, "StoringSpace");
            ErrorCodes.Add(3181, "StoringSpace");
            ErrorCodes.Add(3257, "StoringSpace");
            ErrorCodes.Add(3442, "StoringSpace");
            ErrorCodes.Add(3619, "StoringSpace");
            ErrorCodes.Add(3620, "StoringSpace");
            ErrorCodes.Add(3958, "StoringSpace");
            ErrorCodes.Add(3966, "StoringSpace");
            ErrorCodes.Add(3967, "StoringSpace");
            ErrorCodes.Add(5128, "StoringSpace");
            ErrorCodes.Add(5201, "StoringSpace");
            ErrorCodes.Add(5234, "StoringSpace");
            ErrorCodes.Add(6944, "StoringSpace");
            ErrorCodes.Add(7151, "StoringSpace");
            ErrorCodes.Add(7622, "StoringSpace");
            ErrorCodes.Add(8170, "StoringSpace");
            ErrorCodes.Add(8311, "StoringSpace");
            ErrorCodes.Add(8621, "StoringSpace");
            ErrorCodes.Add(8914, "StoringSpace");
            ErrorCodes.Add(8921, "StoringSpace");
            ErrorCodes.Add(8943, "StoringSpace");
            ErrorCodes.Add(9002, "StoringSpace");
            ErrorCodes.Add(9009, "StoringSpace");
            ErrorCodes.Add(9901, "StoringSpace");
            ErrorCodes.Add(11303, "StoringSpace");
            ErrorCodes.Add(15234, "StoringSpace");
            ErrorCodes.Add(21330, "StoringSpace");
            ErrorCodes.Add(21331, "StoringSpace");
            ErrorCodes.Add(21736, "StoringSpace");
            ErrorCodes.Add(21820, "StoringSpace");
        }

        private void ErrorMessagesAdd()
        {
            // No error number in ErrorCodes maps to "Default", so callers reach it only by passing
            // "Default" as errorGroup themselves.
            ENG_LANG.Add("Default", "The error occurred. Inquire in the system administrator.");
            ENG_LANG.Add("ConfigXMLFile", "Error contents : When Host(IP), DataBase Name and Login ID/PW is not accurately, is an error which occurs.\r\n\r\nManagement method : Confirm the connection string of Config.xml files.\r\n\r\n\r\n##### The detailed fact inquires in the system administrator. #####\r\n");
            ENG_LANG.Add("Database", "Error contents : When opens a connection being possibility about SQL Server, is an error which occurs.\r\n\r\nManagement method : SQL Server Service are in the process of operating, confirm.\r\n\r\n\r\n##### The detailed fact inquires in the system administrator. #####\r\n");
            ENG_LANG.Add("Network", "Error contents : When being problem to network connection, is an error which occurs.\r\n\r\nManagement method : Confirm the network connect state of the computer which is in the process of using.\r\n\r\n\r\n##### The detailed fact inquires in the system administrator. #####\r\n");
            ENG_LANG.Add("StoringSpace", "Error contents : The storage space of the disk will be insufficient and when will not be able to complete a work is an error which occurs.\r\n\r\nManagement method : There probably is a disc space which is sufficient in server confirm.\r\n\r\n\r\n##### The detailed fact inquires in the system administrator. #####\r\n");

            // KOR_LANG has the same five keys as ENG_LANG; keeping the key sets equal lets a
            // caller switch between these two languages without a missing-key exception.
            KOR_LANG.Add("Default", "에러가 발생했습니다. 시스템 관리자에게 문의하십시오.");
            KOR_LANG.Add("ConfigXMLFile", "에러내용 : Host(IP), DataBase명, 로그인 아이디/패스워드가 정확하지 않을 때 발생하는 오류입니다.\r\n\r\n조치방법 : Config.xml 파일의 연결 문자열을 확인하십시오.\r\n\r\n\r\n##### 자세한 사항은 시스템 관리자에게 문의하십시오. #####\r\n");
            KOR_LANG.Add("Database", "에러내용 : SQL Server에 대한 연결을 열 수 없을 때 발생하는 오류입니다.\r\n\r\n조치방법 : SQL Server의 Service가 동작중인지 확인하십시오.\r\n\r\n\r\n##### 자세한 사항은 시스템 관리자에게 문의하십시오. #####\r\n");
            KOR_LANG.Add("Network", "에러내용 : 네트웍 연결에 문제가 있을 때 발생하는 오류입니다.\r\n\r\n조치방법 : 사용중인 컴퓨터의 네트웍 연결상태를 확인하십시오.\r\n\r\n\r\n##### 자세한 사항은 시스템 관리자에게 문의하십시오. #####\r\n");
            KOR_LANG.Add("StoringSpace", "에러내용 : 디스크의 저장공간이 부족하거나 DataBase용량이 부족하여 작업을 완료할 수 없을때 발생하는 오류입니다.\r\n\r\n조치방법 : 서버 또는 DataBase에 충분한 디스크 공간이 있는지 확인하십시오.\r\n\r\n\r\n##### 자세한 사항은 시스템 관리자에게 문의하십시오. #####\r\n");

            USER_LANG1.Add("Default", "Default Message");
            USER_LANG2.Add("Default", "Default Message");
            USER_LANG3.Add("Default", "Default Message");
            USER_LANG4.Add("Default", "Default Message");
            USER_LANG5.Add("Default", "Default Message");
            USER_LANG6.Add("Default", "Default Message");
            USER_LANG7.Add("Default", "Default Message");
            USER_LANG8.Add("Default", "Default Message");
            USER_LANG9.Add("Default", "Default Message");
            USER_LANG10.Add("Default", "Default Message");
        }

        /// <summary>
        /// Returns true only when nativeError is mapped and its group equals errorGroup in an
        /// ordinal, case-sensitive comparison; for example, (53, "ConfigXMLFile") gives true, (53,
        /// "Database") gives false, and an unmapped number such as 0 gives false.
        /// </summary>
        public Boolean ErrorCodeExists(int nativeError, string errorGroup)
        {
            if (ErrorCodes.ContainsKey(nativeError) && ErrorCodes[nativeError] == errorGroup)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The error message is selected based on the user's language setting value.
        /// </summary>
        public string getMessage(string Language, string errorGroup)
        {
            Dictionary<string, string> pCountry;

            // Language is matched case-sensitively against the field names, so "eng_lang" or null
            // goes to the default branch.
            switch (Language)
            {
                case "None"      : pCountry = this.None; break;
                case "ENG_LANG"  : pCountry = this.ENG_LANG; break;
                case "KOR_LANG"  : pCountry = this.KOR_LANG; break;
                case "USER_LANG1": pCountry = this.USER_LANG1; break;
                case "USER_LANG2": pCountry = this.USER_LANG2; break;
                case "USER_LANG3": pCountry = this.USER_LANG3; break;
                case "USER_LANG4": pCountry = this.USER_LANG4; break;
                case "USER_LANG5": pCountry = this.USER_LANG5; break;
                case "USER_LANG6": pCountry = this.USER_LANG6; break;
                case "USER_LANG7": pCountry = this.USER_LANG7; break;
                case "USER_LANG8": pCountry = this.USER_LANG8; break;
                case "USER_LANG9": pCountry = this.USER_LANG9; break;
                case "USER_LANG10": pCountry = this.USER_LANG10; break;
                // Because of this fallback, a mistyped language name quietly yields English text
                // instead of an error.
                default: pCountry = this.ENG_LANG; break;
            }

            // The indexer throws KeyNotFoundException when the chosen table lacks errorGroup and
            // ArgumentNullException when errorGroup is null; for example, getMessage("USER_LANG3",
            // "Network") throws because that table holds only "Default".
            return pCountry[errorGroup]; // The error message is selected based on the user's language setting value.
        }
    }
}
