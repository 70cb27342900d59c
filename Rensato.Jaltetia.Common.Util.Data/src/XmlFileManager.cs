/*
 * Keeps three XML documents (setup, client and chart) as text in per-user registry keys, and
 * offers element and attribute reads and edits on them as if they were files. Each public call
 * takes a path whose text picks the key, then loads the document through GetXmlFileFromRegistry.
 * If the key is absent it is first created and seeded with the matching built-in default. The call
 * then queries or edits the in-memory DOM, and edits write the whole serialized document back
 * through SetXmlFileToRegistry. No document is cached between calls, so every call rereads the
 * registry, and ApplicationName is the only state that shapes where data goes. Registry and parse
 * failures are swallowed, so a failed read yields an empty document rather than an error.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Microsoft.Win32;
using System.Text;
using System.IO;

namespace Rensato.Jaltetia.Common.Util.Data
{
    /// <summary>
    /// Elements are found by tag name anywhere in the document, by first match in document order or
    /// by first match whose named attribute equals a given value (ordinal, case-sensitive).
    /// </summary>
    public sealed class XmlFileManager
    {
        /// <summary>
        /// Forms the middle segment of every registry key path; it is read on each call, so
        /// changing it sends all later reads and writes to a different set of keys.
        /// </summary>
        public string ApplicationName = "Wisenet Access";

        #region Registry Default XML 
        
        /// <summary>
        /// Setup document stored in the Config key's value when that key cannot be opened; until
        /// edited, GetAttribute on it returns these attribute values, e.g. "server"/"port" gives
        /// "8080".
        /// </summary>
        private static readonly string _configDefaultXml = @"<?xml version=""1.0""?>
                <setup>
                     <server host=""127.0.0.1"" port = ""8080""/>
                    <database type=""MSSQL.v9"" host=""(local)\CALDEMEX"" name="""" user=""sa"" password="""" />
                    <application system=""1"" language=""ENG_LANG"" tooltipdelaytime=""5"" />
                    <sites>
                        <site id=""1"" password=""SITE_PASSWORD_PLACEHOLDER"" connect=""true"" />
                    </sites>
                    <dvrs>
                    </dvrs>
                    <bio system=""1"" biometric=""1"" />
                    <systemtask isnotview=""false"" />
                    <regreader comport=""COM1"" comspeed=""9600"" comparity=""N"" comdatabits=""8"" comstopbits=""1"" />
                    <lockmode settime=""10"" isuse=""false"" />
                    <reconncommunication isuse=""true"" settime=""15"" />
                    <saveid use=""true"" userid=""admin"" />
                    <mustering autoprint=""0"" />
                </setup>
            ";

        /// <summary>
        /// Client document seeded into the Client key; its empty containers (events, planpriority,
        /// planpriority_admin, Layouts) are parents that SetElement and GetChildElementList can
        /// fill and read by tag name.
        /// </summary>
        private static readonly string _clientDefaultXml = @"<?xml version=""1.0"" encoding=""UTF-16""?>
                <client>
                    <events>
                    </events>
                    <LocalStoreMgmt>
                        <mgmt id=""SINFO"" recpath="""" imgpath="""" incplay=""0"" imgext=""0"" />
                    </LocalStoreMgmt>
                    <planpriority>
                    </planpriority>
                    <planpriority_admin>
                    </planpriority_admin>
                    <fonts>
                        <font id=""main"" fontnm=""Tahoma"" />
                        <font id=""report"" fontnm=""Arial"" />
                    </fonts>
					<Layouts>

					</Layouts>
                </client>
            ";

        /// <summary>
        /// Chart document seeded into the Chart key; its member entries carry a "name" attribute,
        /// so the searched overloads can select a single entry by that attribute.
        /// </summary>
        private static readonly string _chartDefaultXml = @"<?xml version=""1.0""?>
                <doc>
                    <assembly>
                        <name>Chart</name>
                    </assembly>
                    <members>
                        <member name=""T:STARWATCH_LITE.Controls.Chart"">
                            <summary>CHART</summary>
                        </member>
                        <member name=""M:STARWATCH_LITE.Controls.Chart.#ctor"">
                            <summary>생성자</summary>
                        </member>
                        <member name=""F:STARWATCH_LITE.Controls.Chart.HT_HCaptions"">
                            <summary>가로 하단 캡션 컬렉션</summary>
                        </member>
                        <member name=""F:STARWATCH_LITE.Controls.Chart._HGap"">
                            <summary>가로 캡션 간격</summary>
                        </member>
                        <member name=""F:STARWATCH_LITE.Controls.Chart._HCaptionVisibleGap"">
                            <summary>가로 캡션 visible 안보이게 하는 반복구간</summary>
                        </member>
                        <member name=""F:STARWATCH_LITE.Controls.Chart.HT_VCaptions"">
                            <summary>세로 좌측 캡션 컬렉션</summary>
                        </member>
                        <member name=""F:STARWATCH_LITE.Controls.Chart.HT_VBarColors"">
                            <summary>세로 좌측 색깔 컬렉션</summary>
                        </member>
                        <member name=""F:STARWATCH_LITE.Controls.Chart._VGap"">
                            <summary>세로 캡션 간격</summary>
                        </member>
                        <member name=""F:STARWATCH_LITE.Controls.Chart._VCaptionVisibleGap"">
                            <summary>세로 캡션 visible 안보이게 하는 반복구간</summary>
                        </member>
                        <member name=""F:STARWATCH_LITE.Controls.Chart.HT_ValueBarCnt"">
                            <summary>그래프 막대기 갯수 컬렉션</summary>
                        </member>
                        <member name=""F:STARWATCH_LITE.Controls.Chart.HT_Graph_Value"">
                            <summary>각(라인별) 그래프 막대기의 마지막 밸류</summary>
                        </member>
                        <member name=""M:STARWATCH_LITE.Controls.Chart.Refresh_Horizontal"">
                            <summary>가로 Caption 위치 정렬</summary>
                        </member>
                        <member name=""M:STARWATCH_LITE.Controls.Chart.Refresh_LineV"">
                            <summary>가로 Caption 위치 정렬</summary>
                        </member>
                        <member name=""M:STARWATCH_LITE.Controls.Chart.Refresh_Vertical"">
                            <summary>세로 위치 정렬</summary>
                        </member>
                        <member name=""M:STARWATCH_LITE.Controls.Chart.ValueBarColor(System.Int32,System.Drawing.Color)"">
                            <summary>밸류 바의 색깔을 변경한다.</summary>
                            <param name=""VerticalIndex"">위에서 부터 1부터 시작하는 인덱스 순서</param>
                            <param name=""ValueBarColor"">색깔</param>
                        </member>
                        <member name=""M:STARWATCH_LITE.Controls.Chart.ValueBarColor(System.Int32,System.Drawing.Color,System.Drawing.Color)"">
                            <summary>밸류 바의 색깔을 변경한다.</summary>
                            <param name=""VerticalIndex"">위에서 부터 1부터 시작하는 인덱스 순서</param>
                            <param name=""ValueBarColor1"">Gradient 효과를 시작하는 색깔</param>
                            <param name=""ValueBarColor2"">Gradient 효과가 끝나는 색깔</param>
                        </member>
                        <member name=""M:STARWATCH_LITE.Controls.Chart.ValueBarColor(System.Int32,System.Drawing.Color,System.Drawing.Color,Infragistics.Win.GradientStyle)"">
                            <summary>밸류 바의 색깔을 변경한다.</summary>
                            <param name=""VerticalIndex"">위에서 부터 1부터 시작하는 인덱스 순서</param>
                            <param name=""ValueBarColor1"">Gradient 효과를 시작하는 색깔</param>
                            <param name=""ValueBarColor2"">Gradient 효과가 끝나는 색깔</param>
                            <param name=""GradientStyle"">Gradient 스타일</param>
                        </member>
                        <member name=""M:STARWATCH_LITE.Controls.Chart.ValueBarVisible(System.Int32,System.Boolean)"">
                            <summary>그래프 내의 밸류바 visible</summary>
                            <param name=""index""></param>
                            <param name=""Visible""></param>
                        </member>
                        <member name=""M:STARWATCH_LITE.Controls.Chart.HCaptionText(System.Int32,System.String)"">
                            <summary>가로 Caption의 Text. 1부터 시작</summary>
                            <param name=""index""></param>
                            <param name=""text""></param>
                            <returns></returns>
                        </member>
                        <member name=""M:STARWATCH_LITE.Controls.Chart.VCaptionText(System.Int32,System.String)"">
                            <summary>세로 Caption의 Text. 0부터 시작</summary>
                            <param name=""index""></param>
                            <param name=""text""></param>
                            <returns></returns>
                        </member>
                        <member name=""M:STARWATCH_LITE.Controls.Chart.ValueBarPoint(System.Int32,System.Int32,STARWATCH_LITE.Controls.Chart.PointType,System.Int32)"">
                            <summary>밸류바 값 입력하기. Vindex;ZoneIndex;Point;Value.</summary>
                            <param name=""Verticalindex"">세로 인덱스:맨위부터 1부터 시작</param>
                            <param name=""HorizontalIndex"">가로 인덱스 : 좌부터 0부터 시작</param>
                            <param name=""ValueBarPointType"">ENUM 포인트 타입</param>
                            <param name=""ValueBarPoint"">밸류 포인트 : H..GAP * H..COUNT</param>
                        </member>
                        <member name=""M:STARWATCH_LITE.Controls.Chart.ValueBarCount(System.Int32,System.Int32)"">
                            <summary>그래프 밸류바 갯수.상단부터 1부터 시작</summary>
                        </member>
                        <member name=""F:STARWATCH_LITE.Controls.Chart.components"">
                            <summary>필수 디자이너 변수입니다.</summary>
                        </member>
                        <member name=""M:STARWATCH_LITE.Controls.Chart.Dispose(System.Boolean)"">
                            <summary>사용 중인 모든 리소스를 정리합니다.</summary>
                            <param name=""disposing"">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
                        </member>
                        <member name=""M:STARWATCH_LITE.Controls.Chart.InitializeComponent"">
                            <summary>디자이너 지원에 필요한 메서드입니다. 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
                            </summary>
                        </member>
                        <member name=""P:STARWATCH_LITE.Controls.Chart.HCaptionCount"">
                            <summary>가로 Caption 갯수</summary>
                        </member>
                        <member name=""P:STARWATCH_LITE.Controls.Chart.HCaptionGap"">
                            <summary>가로 Caption간의 간격</summary>
                        </member>
                        <member name=""P:STARWATCH_LITE.Controls.Chart.HCaptionVisible"">
                            <summary>전체 가로 Caption의 Visible</summary>
                        </member>
                        <member name=""P:STARWATCH_LITE.Controls.Chart.HCaptionVisibleGap"">
                            <summary>지정된 구간의 가로 Caption마다 Visible 이 false로 설정된다.\r\n사용 안함:0</summary>
                        </member>
                        <member name=""P:STARWATCH_LITE.Controls.Chart.HCaptionFontColor"">
                            <summary>전체 가로 Caption의 글자 색깔</summary>
                        </member>
                        <member name=""P:STARWATCH_LITE.Controls.Chart.VCaptionCount"">
                            <summary>세로 Caption 갯수</summary>
                        </member>
                        <member name=""P:STARWATCH_LITE.Controls.Chart.VCaptionGap"">
                            <summary>세로 Caption간의 간격</summary>
                        </member>
                        <member name=""P:STARWATCH_LITE.Controls.Chart.VCaptionVisible"">
                            <summary>전체 세로 Caption의 Visible </summary>
                        </member>
                        <member name=""P:STARWATCH_LITE.Controls.Chart.VCaptionVisibleGap"">
                            <summary>지정된 구간의 세로 Caption마다 Visible 이 false로 설정된다. 사용 안함:0</summary>
                        </member>
                        <member name=""P:STARWATCH_LITE.Controls.Chart.VCaptionFontColor"">
                            <summary>전체 세로 Caption의 글자 색깔</summary>
                        </member>
                        <member name=""P:STARWATCH_LITE.Controls.Chart.GraphBGColor"">
                            <summary>그래프 배경색</summary>
                        </member>
                        <member name=""T:STARWATCH_LITE.Controls.Chart.PointType"">
                            <summary>밸류바 의 시작점이냐 끝점이냐</summary>
                        </member>
                        <member name=""F:STARWATCH_LITE.Controls.Chart.PointType.StartPoint"">
                            <summary>시작점</summary>
                        </member>
                        <member name=""F:STARWATCH_LITE.Controls.Chart.PointType.EndPoint"">
                            <summary>끝점</summary>
                        </member>
                    </members>
                </doc>
            ";
        #endregion Registry Default XML 

        /// <summary>
        /// Name of the registry value that holds the whole document text in each of the three keys;
        /// every read and write in this class goes through it.
        /// </summary>
        public readonly string CALDEMEX_FILE_KEY = "file";
        public readonly string CALDEMEX_AUTO_SYNC_KEY = "AutoSync";
        public readonly string CALDEMEX_AUTO_SYNC_DVR_KEY = "AutoSyncDVR";
        public readonly string CALDEMEX_LAST_USER = "LastLoginId";      

        /// <summary>
        /// Returns the subkey path relative to the current-user hive, ending in "\Config" because
        /// the segment is the enum member's name.
        /// </summary>
        public string GetConfigRegistryPath()
        {
            return GetRegistryKeyPath(CaldemexRegistryKeyType.Config);
        }

        public string GetClientRegistryPath()
        {
            return GetRegistryKeyPath(CaldemexRegistryKeyType.Client);
        }

        public string GetChartRegistryPath()
        {
            return GetRegistryKeyPath(CaldemexRegistryKeyType.Chart);
        }


        /// <summary>
        /// The enum's ToString supplies the last segment, so Client gives
        /// "...\{ApplicationName}\Client"; None would give "...\None", but no method here opens
        /// that key.
        /// </summary>
        private string GetRegistryKeyPath(CaldemexRegistryKeyType keyType)
        {
            return string.Format(@"SOFTWARE\Elmebex Velnelor\{0}\{1}", ApplicationName, keyType.ToString());
        }

        /// <summary>
        /// The checks run in order with ordinal, case-sensitive Contains, so "C:\app\config.xml"
        /// maps to Config, "chart.xml" in lower case maps to None, and a path containing both
        /// "config.xml" and "client.xml" maps to Config. None makes the open and create dispatchers
        /// return null, so reads yield an empty document and writes store nothing. A null path
        /// throws NullReferenceException before any registry access.
        /// </summary>
        private static CaldemexRegistryKeyType GetCaldemexRegistryKeyType(string path)
        {
            CaldemexRegistryKeyType type = CaldemexRegistryKeyType.None;

            if (path.Contains("config.xml"))
                type = CaldemexRegistryKeyType.Config;
            else if (path.Contains("client.xml"))
                type = CaldemexRegistryKeyType.Client;
            else if (path.Contains("Chart.xml"))
                type = CaldemexRegistryKeyType.Chart;

            return type;
        }
        #region MakeRegistryKey
        /// <summary>
        /// Creates or opens the Config key and overwrites its document value with the default text,
        /// returning the key open for writing; the caller must close it. Returns null when the key
        /// could not be created. An exception from SetValue is not caught here and reaches
        /// OpenOrCreateCaldemexRegistryKey's handler, which then returns null.
        /// </summary>
        private Microsoft.Win32.RegistryKey MakeDefaultConfigRegistry()
        {
            Microsoft.Win32.RegistryKey regKey = CreateConfigRegistryKey();

            if (regKey != null)
                regKey.SetValue(CALDEMEX_FILE_KEY, _configDefaultXml);

            return regKey;
        }

        /// <summary>
        /// Same pattern as MakeDefaultConfigRegistry, but for the Client key and the client default
        /// text.
        /// </summary>
        private Microsoft.Win32.RegistryKey MakeDefaultClientRegistry()
        {
            Microsoft.Win32.RegistryKey regKey = CreateClientRegistryKey();

            if (regKey != null)
                regKey.SetValue(CALDEMEX_FILE_KEY, _clientDefaultXml);

            return regKey;
        }

        /// <summary>
        /// Same pattern for the Chart key and the chart default text.
        /// </summary>
        private Microsoft.Win32.RegistryKey MakeDefaultChartRegistry()
        {
            Microsoft.Win32.RegistryKey regKey = CreateChartRegistryKey();

            if (regKey != null)
                regKey.SetValue(CALDEMEX_FILE_KEY, _chartDefaultXml);

            return regKey;
        }
        #endregion MakeRegistryKey

        #region OpenRegistry

        /// <summary>
        /// CreateSubKey opens the key if it exists or creates it, returning it writable; any
        /// exception, such as a denied access, is swallowed and reported as null.
        /// </summary>
        private Microsoft.Win32.RegistryKey CreateChartRegistryKey()
        {
            Microsoft.Win32.RegistryKey regKey = null;

            try
            {
                regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(GetRegistryKeyPath(CaldemexRegistryKeyType.Chart));
            }
            catch (Exception)
            {

            }

            return regKey;
        }

        /// <summary>
        /// Client-key counterpart of CreateChartRegistryKey, with the same null-on-failure result.
        /// </summary>
        private Microsoft.Win32.RegistryKey CreateClientRegistryKey()
        {
            Microsoft.Win32.RegistryKey regKey = null;

            try
            {
                regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(GetRegistryKeyPath(CaldemexRegistryKeyType.Client));
            }
            catch (Exception)
            {

            }

            return regKey;
        }

        /// <summary>
        /// Config-key counterpart, with the same null-on-failure result.
        /// </summary>
        private Microsoft.Win32.RegistryKey CreateConfigRegistryKey()
        {
            Microsoft.Win32.RegistryKey regKey = null;

            try
            {
                regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(GetRegistryKeyPath(CaldemexRegistryKeyType.Config));
            }
            catch (Exception)
            {

            }

            return regKey;
        }

        /// <summary>
        /// Opens the key writable. OpenSubKey returns null when the key is absent, and that null is
        /// the signal OpenOrCreateCaldemexRegistryKey uses to seed defaults. Because exceptions are
        /// also turned into null, an open that fails for another reason likewise leads the caller
        /// to try creating the key and writing the defaults.
        /// </summary>
        private Microsoft.Win32.RegistryKey OpenConfigRegistryKey()
        {
            Microsoft.Win32.RegistryKey regKey = null;

            try
            {
                regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(GetRegistryKeyPath(CaldemexRegistryKeyType.Config), true);
            }
            catch (Exception)
            {

            }

            return regKey;
        }

        /// <summary>
        /// Client-key counterpart of OpenConfigRegistryKey, writable, null when absent or on
        /// failure.
        /// </summary>
        private Microsoft.Win32.RegistryKey OpenClientRegistryKey()
        {
            Microsoft.Win32.RegistryKey regKey = null;

            try
            {
                regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(GetRegistryKeyPath(CaldemexRegistryKeyType.Client), true);
            }
            catch (Exception)
            {

            }

            return regKey;
        }

        /// <summary>
        /// Chart-key counterpart, writable, null when absent or on failure.
        /// </summary>
        private Microsoft.Win32.RegistryKey OpenChartRegistryKey()
        {
            Microsoft.Win32.RegistryKey regKey = null;

            try
            {
                regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(GetRegistryKeyPath(CaldemexRegistryKeyType.Chart), true);
            }
            catch (Exception)
            {

            }
            return regKey;
        }

        /// <summary>
        /// Routes a key type to its opener; None or any value without a case leaves the result
        /// null.
        /// </summary>
        private Microsoft.Win32.RegistryKey OpenCaldemexRegistryKey(CaldemexRegistryKeyType caldemexRegistryType)
        {
            Microsoft.Win32.RegistryKey regKey = null;
            switch (caldemexRegistryType)
            {
                case CaldemexRegistryKeyType.Config:
                    regKey = OpenConfigRegistryKey();
                    break;

                case CaldemexRegistryKeyType.Client:
                    regKey = OpenClientRegistryKey();
                    break;

                case CaldemexRegistryKeyType.Chart:
                    regKey = OpenChartRegistryKey();
                    break;
            }

            return regKey;
        }

        /// <summary>
        /// Routes a key type to its default-seeding method; None or any value without a case
        /// returns null and writes nothing.
        /// </summary>
        private Microsoft.Win32.RegistryKey MakeCaldemexDefaultRegistryKey(CaldemexRegistryKeyType caldemexRegistryType)
        {
            Microsoft.Win32.RegistryKey regKey = null;
            switch (caldemexRegistryType)
            {
                case CaldemexRegistryKeyType.Config:
                    regKey = MakeDefaultConfigRegistry();
                    break;

                case CaldemexRegistryKeyType.Client:
                    regKey = MakeDefaultClientRegistry();
                    break;

                case CaldemexRegistryKeyType.Chart:
                    regKey = MakeDefaultChartRegistry();
                    break;
            }
            return regKey;
        }

        /// <summary>
        /// Opening is tried first, and creation with defaults happens only when the open gives
        /// null, so a key that already holds a document never has it replaced here. The returned
        /// key is writable and the caller must close it.
        /// </summary>
        private Microsoft.Win32.RegistryKey OpenOrCreateCaldemexRegistryKey(CaldemexRegistryKeyType caldemexRegistryType)
        {
            Microsoft.Win32.RegistryKey regKey = null;

            try
            {
                regKey = OpenCaldemexRegistryKey(caldemexRegistryType);

                if (regKey == null)
                {
                    regKey = MakeCaldemexDefaultRegistryKey(caldemexRegistryType);
                }
            }
            catch (Exception)
            {

            }
            return regKey;
        }

        /// <summary>
        /// The path only chooses the registry key; no file is touched. When the value is missing or
        /// is not a string, the cast gives null, LoadXml throws, and the exception is swallowed.
        /// The document then has no root, so GetElementsByTagName returns empty lists and lookups
        /// return null or empty results.
        /// </summary>
        private System.Xml.XmlDocument GetXmlFileFromRegistry(string path)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, no external DTDs or entities are fetched while the stored text is
            // parsed.
            doc.XmlResolver = null;

            string _xmlFile = string.Empty;

            Microsoft.Win32.RegistryKey regKey;

            CaldemexRegistryKeyType keyType = GetCaldemexRegistryKeyType(path);

            regKey = OpenOrCreateCaldemexRegistryKey(keyType);

            if (regKey != null)
            {
                try
                {
                    // GetValue returns an object; the "as string" cast gives null for a non-string
                    // value rather than throwing.
                    _xmlFile = regKey.GetValue(CALDEMEX_FILE_KEY) as string;
                    doc.LoadXml(_xmlFile);
                }
                catch (Exception)
                {

                }
                // Runs after the try block whether or not parsing succeeded, so the key opened or
                // created above is always released.
                regKey.Close();
            }
            return doc;
        }

        /// <summary>
        /// Stores the whole document as one string, replacing the previous text. Each public method
        /// works on its own freshly loaded copy, so if two loaded copies are edited, the one saved
        /// last overwrites the other's change. A failed SetValue is swallowed, and the finally
        /// block closes the key either way.
        /// </summary>
        private void SetXmlFileToRegistry(string path, XmlDocument xDoc)
        {
            string data = string.Empty;
            // OuterXml serializes without indentation and keeps any XML declaration that was in
            // the loaded text.
            data = xDoc.OuterXml;

            Microsoft.Win32.RegistryKey regKey;

            CaldemexRegistryKeyType keyType = GetCaldemexRegistryKeyType(path);
            regKey = OpenOrCreateCaldemexRegistryKey(keyType);
            try
            {
                if (regKey != null)
                    regKey.SetValue(CALDEMEX_FILE_KEY, data);
            }
            catch (Exception)
            {

            }
            finally
            {
                if (regKey != null)
                    regKey.Close();
            }
        }
        #endregion OpenRegistry


        #region Child Element
        /// <summary>
        /// Returns the direct children of the first element with the tag, each copied into a
        /// StarXmlElement with its attributes. The result is an empty list, never null, when the
        /// tag is missing or has no children. Each child is cast to XmlElement, so the parent's
        /// children must all be elements. LoadXml drops insignificant whitespace because
        /// PreserveWhitespace defaults to false, so indentation does not break this.
        /// </summary>
        public StarXmlElementList GetChildElementList(string path, string parentElementName)
        {
            StarXmlElementList elementList = new StarXmlElementList();

            XmlDocument doc = new XmlDocument();

            doc = GetXmlFileFromRegistry(path);

            // parentElement 노드 쿼리
            XmlNodeList parentElementList = doc.GetElementsByTagName(parentElementName);

            // parentElement의 자식 컬렉션 추가 1depth만
            if (parentElementList.Count > 0 && parentElementList[0].ChildNodes.Count > 0)
            {
                foreach (XmlElement childElement in parentElementList[0].ChildNodes)
                {
                    StarXmlAttributeList attributeList = new StarXmlAttributeList();

                    foreach (XmlAttribute attr in childElement.Attributes)
                    {
                        attributeList.Add(attr.Name, attr.Value);
                    }

                    // Attribute names are unique within an XML element, so the dictionary Add
                    // above cannot hit a duplicate key.
                    elementList.Add(new StarXmlElement(childElement.Name, attributeList));
                }
            }
            return elementList;
        }

        /// <summary>
        /// Picks the first element with the tag whose searchAttributeName equals
        /// searchAttributeValue (ordinal comparison) and returns its direct children. Every
        /// candidate must carry that attribute, because its Value is read without a null check.
        /// When nothing matches, the empty list created at the start is returned.
        /// </summary>
        public StarXmlElementList GetChildElementList(string path, string parentElementName, string searchAttributeName, string searchAttributeValue)
        {
            StarXmlElementList elementList = new StarXmlElementList();

            XmlDocument doc = new XmlDocument();

            doc = GetXmlFileFromRegistry(path);

            // parentElement 노드 쿼리
            XmlNodeList parentElementList = doc.GetElementsByTagName(parentElementName);

            XmlElement searchedParentElement = null;
            // parentElement의 자식 컬렉션 추가 1depth만
            if (parentElementList.Count > 0)
            {
                foreach (XmlElement searchElement in parentElementList)
                {
                    if (searchElement.Attributes[searchAttributeName].Value.Equals(searchAttributeValue))
                    {
                        searchedParentElement = searchElement;
                        break;
                    }
                }

                if (searchedParentElement != null)
                {
                    // Replaces the empty list with another empty one before filling it; the result
                    // is the same as filling the original.
                    elementList = new StarXmlElementList();

                    foreach (XmlElement childElement in searchedParentElement.ChildNodes)
                    {
                        StarXmlAttributeList attributeList = new StarXmlAttributeList();

                        foreach (XmlAttribute attr in childElement.Attributes)
                        {
                            attributeList.Add(attr.Name, attr.Value);
                        }

                        elementList.Add(new StarXmlElement(childElement.Name, attributeList));
                    }
                }
            }
            return elementList;
        }

        /// <summary>
        /// Returns the first element with the tag anywhere in the document, or null. For example,
        /// "server" on the setup document gives a StarXmlElement named server with host and port
        /// attributes.
        /// </summary>
        public StarXmlElement GetElement(string path, string elementName)
        {
            XmlDocument doc = new XmlDocument();

            doc = GetXmlFileFromRegistry(path);

            doc.CreateXmlDeclaration("1.0", System.Text.Encoding.Unicode.HeaderName, null);
            XmlNodeList nodeList = doc.GetElementsByTagName(elementName);

            // An XmlNodeList indexer returns null for an index out of range, so this covers an
            // empty result without checking Count.
            if (nodeList[0] == null)
                return null;

            StarXmlAttributeList attributeList = new StarXmlAttributeList();

            foreach (XmlAttribute attr in nodeList[0].Attributes)
            {
                attributeList.Add(attr.Name, attr.Value);
            }

            return new StarXmlElement(nodeList[0].Name, attributeList);
        }

        /// <summary>
        /// 특정 애트리뷰트를 검색해서 엘리먼트를 받아오는 함수
        /// </summary>
        /// <param name="path"></param>
        /// <param name="elementName"></param>
        /// <param name="searchAttributeName"></param>
        /// <param name="searchAttributeValue"></param>
        /// <returns></returns>
        public StarXmlElement GetElement(string path, string elementName, string searchAttributeName, string searchAttributeValue)
        {
            // Scans elements with the tag in document order and returns a copy of the first whose
            // search attribute equals the value, or null when none does. Every scanned element
            // must have the search attribute.
            XmlDocument doc = new XmlDocument();

            doc = GetXmlFileFromRegistry(path);

            doc.CreateXmlDeclaration("1.0", System.Text.Encoding.Unicode.HeaderName, null);

            XmlNodeList nodeList = doc.GetElementsByTagName(elementName);
            XmlElement searchElement = null;

            foreach (XmlElement element in nodeList)
            {
                if (element.Attributes[searchAttributeName].Value.Equals(searchAttributeValue))
                {
                    searchElement = element;
                    break;
                }
            }

            if (searchElement != null)
            {
                StarXmlAttributeList attributeList = new StarXmlAttributeList();

                foreach (XmlAttribute attr in searchElement.Attributes)
                {
                    attributeList.Add(attr.Name, attr.Value);
                }

                return new StarXmlElement(searchElement.Name, attributeList);
            }

            return null;
        }


        /// <summary>
        /// 하위 단계 Element에 Element를 추가한다.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="parentElementName"></param>
        /// <param name="element"></param>
        public void SetElement(string path, string parentElementName, StarXmlElement element)
        {
            // Inserts or updates one element under the first parent with the tag. If the new
            // element has an "id" attribute, an existing direct child with the same id is replaced
            // in its place; otherwise the element is appended. For example, on "sites" with a site
            // id "1" that carries only a password, the old site 1 is replaced wholesale and its
            // connect attribute is dropped, not merged. Without an "id", every call appends
            // another child. If the parent is missing, nothing is written.
            XmlDocument doc = new XmlDocument();
            doc = GetXmlFileFromRegistry(path);

            doc.CreateXmlDeclaration("1.0", System.Text.Encoding.Unicode.HeaderName, null);

            // parentElement 쿼리
            XmlNodeList parentElementList = doc.GetElementsByTagName(parentElementName);

            if (parentElementList.Count > 0)
            {
                // 추가하려는 element 객체를 생성한다.
                XmlElement elmt = doc.CreateElement(element.Name);

                // 겹치는 노드를 찾는다. attribtue 의 컬렉션카운터 == 0 이면 항상 기본 Create
                XmlNode needRemovingElememt = null;

                // Attributes are appended in the dictionary's enumeration order.
                foreach (KeyValuePair<string, string> property in element.AttributeList)
                {
                    XmlAttribute attr = doc.CreateAttribute(property.Key);
                    attr.Value = property.Value;

                    // 추가하려는 element에 attribute를 set
                    elmt.Attributes.Append(attr);
                }

                // 중복 체크
                if (element.AttributeList.ContainsKey("id"))
                {
                    // 기존에 존제하는 element는 삭제
                    foreach (XmlNode parentChildNode in parentElementList[0].ChildNodes)
                    {
                        // Each existing child of the parent must carry an "id" attribute, since
                        // its Value is read directly; the first equal id wins.
                        if (element.AttributeList["id"].Equals(parentChildNode.Attributes["id"].Value))
                        {
                            needRemovingElememt = parentChildNode;
                            break;
                        }
                    }
                }

                // 기존에 있는 값이 없는 추가하려는 값이면 추가한다.
                if (needRemovingElememt == null)
                {
                    parentElementList[0].AppendChild(elmt);
                }
                // 기존에 있는 값이면 변경한다.
                else
                {
                    // ReplaceChild keeps the old child's position among its siblings, so element
                    // order in the stored text does not change on update.
                    parentElementList[0].ReplaceChild(elmt, needRemovingElememt);
                }
                // The save happens only inside the found-parent branch, so a missing parent leaves
                // the stored document untouched.
                SetXmlFileToRegistry(path, doc);
            }
        }

        public void SetElement(string path, string parentElementName, StarXmlElementList elementList)
        {
            // Appends every element of the list with no duplicate check, so calling this twice
            // with the same list doubles the children. ClearChildElement on the same parent
            // beforehand makes this a full replace. An empty list still rewrites the document, and
            // if the parent was missing it adds an empty parent. A document without a root (an
            // unreadable stored value) makes DocumentElement null, so a missing parent cannot be
            // added there.
            XmlDocument doc = new XmlDocument();

            doc = GetXmlFileFromRegistry(path);
            doc.CreateXmlDeclaration("1.0", System.Text.Encoding.Unicode.HeaderName, null);

            // parentElement 쿼리
            XmlNodeList parentElementList = doc.GetElementsByTagName(parentElementName);

            XmlNode parentNode;

            //해당 Element가 없으면  생성
            if (parentElementList.Count > 0)
            {
                parentNode = parentElementList[0];
            }
            else
            {
                // When no parent with this tag exists, one is created and appended under the
                // document's root element.
                parentNode = doc.CreateElement(parentElementName);
                doc.DocumentElement.AppendChild(parentNode);
            }

            foreach (StarXmlElement element in elementList)
            {
                // Each element is built in the same way as in the single-element overload, but is
                // appended unconditionally.
                XmlElement elmt = doc.CreateElement(element.Name);

                foreach (KeyValuePair<string, string> property in element.AttributeList)
                {
                    XmlAttribute attr = doc.CreateAttribute(property.Key);
                    attr.Value = property.Value;

                    elmt.Attributes.Append(attr);
                }
                parentNode.AppendChild(elmt);
            }
            SetXmlFileToRegistry(path, doc);
        }


        /// <summary>
        /// Among the elements with parentElementTagName, the last one whose "Name" attribute equals
        /// parentElementAttributeName becomes the parent, because the loop does not stop. If none
        /// matches, the first tag match is used. Elements that have attributes but no "Name" cannot
        /// be compared this way. The insert-or-replace then works like the single-element overload,
        /// but keyed on "Index": a child with the same Index is replaced in place, and otherwise
        /// the element is appended.
        /// </summary>
        public void SetElement(string path, string parentElementTagName, string parentElementAttributeName, StarXmlElement element)
        {
            XmlDocument doc = new XmlDocument();
            doc = GetXmlFileFromRegistry(path);

            doc.CreateXmlDeclaration("1.0", System.Text.Encoding.Unicode.HeaderName, null);

            // parentElement 쿼리
            XmlNodeList parentElementList = doc.GetElementsByTagName(parentElementTagName);
            XmlNode parentNode = null;

            if (parentElementList.Count > 0)
            {

                parentNode = parentElementList[0];
                foreach (XmlNode node in parentElementList)
                {
                    // Elements with no attributes at all are skipped, so they can only be chosen
                    // as the first-match default.
                    if (node.Attributes.Count > 0)
                    {
                        Console.WriteLine(node.Attributes["Name"]);
                        if (node.Attributes["Name"].Value.Equals(parentElementAttributeName))
                        {
                            parentNode = node;
                        }
                    }
                }

                // 추가하려는 element 객체를 생성한다.
                XmlElement elmt = doc.CreateElement(element.Name);

                // 겹치는 노드를 찾는다. attribtue 의 컬렉션카운터 == 0 이면 항상 기본 Create
                XmlNode needRemovingElememt = null;

                foreach (KeyValuePair<string, string> property in element.AttributeList)
                {
                    XmlAttribute attr = doc.CreateAttribute(property.Key);
                    attr.Value = property.Value;

                    // 추가하려는 element에 attribute를 set
                    elmt.Attributes.Append(attr);
                }

                // 중복 체크
                if (element.AttributeList.ContainsKey("Index"))
                {
                    // 기존에 존제하는 element는 삭제
                    foreach (XmlNode parentChildNode in parentNode.ChildNodes)
                    {
                        // Each child of the chosen parent must carry an "Index" attribute; values
                        // compare as exact strings, so "02" does not match "2".
                        if (element.AttributeList["Index"].Equals(parentChildNode.Attributes["Index"].Value))
                        {
                            needRemovingElememt = parentChildNode;
                            break;
                        }
                    }
                }

                // 기존에 있는 값이 없는 추가하려는 값이면 추가한다.
                if (needRemovingElememt == null)
                {
                    parentNode.AppendChild(elmt);
                }
                // 기존에 있는 값이면 변경한다.
                else
                {
                    parentNode.ReplaceChild(elmt, needRemovingElememt);
                }
                SetXmlFileToRegistry(path, doc);
            }
        }

        /// <summary>
        /// RemoveAll strips the first match's children and attributes but leaves the element itself
        /// in place.
        /// </summary>
        public void RemoveElement(string path, string elementName)
        {
            // Only the first element with the tag is affected; for example "sites" leaves an empty
            // sites element with no site children and no attributes.
            XmlDocument doc = new XmlDocument();

            doc = GetXmlFileFromRegistry(path);

            XmlNodeList nodeList = doc.GetElementsByTagName(elementName);

            // Saved only when the element was found, so an unreadable stored document is not
            // overwritten with an empty one
            if (nodeList.Count > 0)
            {
                nodeList[0].RemoveAll();
                SetXmlFileToRegistry(path, doc);
            }
        }


        /// <summary>
        /// Removes the whole first element with the tag whose attribute equals the value; elements
        /// without that attribute are skipped rather than failing. For example, "site"/"id"/"1"
        /// deletes the default site entry. The document is saved only when something was removed.
        /// </summary>
        public void RemoveElement(string path, string elementName, string searchAttributeName, string searchAttributeValue)
        {
            XmlDocument doc = new XmlDocument();

            doc = GetXmlFileFromRegistry(path);

            XmlNodeList nodeList = doc.GetElementsByTagName(elementName);

            if (nodeList.Count > 0)
            {
                XmlNode removingElement = null;

                foreach (XmlNode childElement in nodeList)
                {
                    if (childElement.Attributes[searchAttributeName] != null)
                    {
                        if (childElement.Attributes[searchAttributeName].Value.Equals(searchAttributeValue))
                        {
                            removingElement = childElement;
                            break;
                        }
                    }
                }

                if (removingElement != null)
                {
                    // A node found through the document query normally has a parent; the check
                    // just keeps RemoveChild from being called on null.
                    if (removingElement.ParentNode != null)
                    {
                        removingElement.ParentNode.RemoveChild(removingElement);
                        SetXmlFileToRegistry(path, doc);
                    }
                }
            }
        }

        /// <summary>
        /// Same clearing as RemoveElement, which also drops the attributes; it too saves only when
        /// the element was found.
        /// </summary>
        public void ClearChildElement(string path, string parentElementName)
        {
            XmlDocument doc = new XmlDocument();

            doc = GetXmlFileFromRegistry(path);

            // Targets the first element with the tag, e.g. emptying "planpriority" before the list
            // overload of SetElement refills it.
            XmlNodeList nodeList = doc.GetElementsByTagName(parentElementName);

            if (nodeList.Count > 0)
            {
                nodeList[0].RemoveAll();

                SetXmlFileToRegistry(path, doc);
            }
        }

        /// <summary>
        /// Unlike the parent-name overload, this keeps the matched element's attributes and removes
        /// only its child nodes. Elements lacking the attribute are skipped. The document is saved
        /// whenever a match is found, even if it had no children.
        /// </summary>
        public void ClearChildElement(string path, string elementName, string attributeName, string attributeValue)
        {
            XmlDocument doc = new XmlDocument();

            doc = GetXmlFileFromRegistry(path);

            XmlNodeList nodeList = doc.GetElementsByTagName(elementName);

            if (nodeList.Count > 0)
            {
                XmlNode removingElement = null;
                foreach (XmlNode node in nodeList)
                {
                    if (node.Attributes[attributeName] != null)
                    {
                        if (node.Attributes[attributeName].Value.Equals(attributeValue))
                        {
                            removingElement = node;
                            break;
                        }
                    }
                }

                if (removingElement != null)
                {
                    // ChildNodes is a live list that shifts after each removal, so always removing
                    // index 0 until Count reaches zero clears every child without skipping any.
                    while (removingElement.ChildNodes.Count != 0)
                    {
                        removingElement.RemoveChild(removingElement.ChildNodes[0]);
                    }

                    SetXmlFileToRegistry(path, doc);
                }
            }
        }

        #endregion

        #region Attribute

        /// <summary>
        /// Reads one attribute from the first element with the tag, returning null when the tag is
        /// absent. The element must carry the attribute, because Value is read without a null
        /// check. For example, "application"/"language" on the setup document returns "ENG_LANG"
        /// until changed.
        /// </summary>
        public string GetAttribute(string path, string elementName, string attributeName)
        {
            XmlDocument doc = new XmlDocument();

            doc = GetXmlFileFromRegistry(path);

            XmlNodeList nodeList = doc.GetElementsByTagName(elementName);
            if (nodeList.Count > 0)
            {
                return nodeList[0].Attributes[attributeName].Value;
            }

            return null;
        }

        /// <summary>
        /// Returns attributeName from the first element whose search attribute equals the value;
        /// null when the tag is absent or nothing matches. Every scanned element must carry the
        /// search attribute, and the match must carry attributeName.
        /// </summary>
        public string GetAttribute(string path, string elementName, string searchAttributeName, string searchAttributeValue, string attributeName)
        {
            XmlDocument doc = new XmlDocument();

            doc = GetXmlFileFromRegistry(path);
            XmlNodeList nodeList = doc.GetElementsByTagName(elementName);
            if (nodeList.Count > 0)
            {
                XmlNode searchElement = null;

                foreach (XmlNode element in nodeList)
                {
                    if (element.Attributes[searchAttributeName].Value.Equals(searchAttributeValue))
                    {
                        searchElement = element;
                        break;
                    }
                }

                if (searchElement != null)
                {
                    return searchElement.Attributes[attributeName].Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the first element whose attributeName equals attributeValue, skipping elements
        /// without it. It then overwrites changeAttributeName only if that attribute already
        /// exists, so this can never add an attribute. It saves only when a value was actually set,
        /// e.g. site id "1" with connect "false".
        /// </summary>
        public void ChangeAttribute(string path, string elementName, string attributeName, string attributeValue,
                                    string changeAttributeName, string changeAttributeValue)
        {
            XmlDocument doc = new XmlDocument();

            doc = GetXmlFileFromRegistry(path);
            XmlNodeList nodeList = doc.GetElementsByTagName(elementName);

            if (nodeList.Count > 0)
            {
                XmlNode changeElement = null;

                foreach (XmlNode element in nodeList)
                {
                    if (element.Attributes[attributeName] != null)
                    {
                        if (element.Attributes[attributeName].Value.Equals(attributeValue))
                        {
                            changeElement = element;
                            break;
                        }
                    }
                }

                if (changeElement != null)
                {
                    if (changeElement.Attributes[changeAttributeName] != null)
                    {
                        changeElement.Attributes[changeAttributeName].Value = changeAttributeValue;
                        SetXmlFileToRegistry(path, doc);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the tag is missing but an empty list when the element exists with no
        /// attributes, so callers can tell the two cases apart.
        /// </summary>
        public StarXmlAttributeList GetAttributes(string path, string elementName)
        {
            XmlDocument doc = new XmlDocument();

            doc = GetXmlFileFromRegistry(path);

            StarXmlAttributeList attrList = new StarXmlAttributeList();

            XmlNodeList nodeList = doc.GetElementsByTagName(elementName);
            if (nodeList.Count > 0)
            {
                foreach (XmlAttribute attribute in nodeList[0].Attributes)
                {
                    attrList.Add(attribute.Name, attribute.Value);
                }
                return attrList;
            }
            return null;
        }

        /// <summary>
        /// Copies all attributes of the first element whose search attribute equals the value; null
        /// when the tag is missing or nothing matches. Every scanned element must carry the search
        /// attribute.
        /// </summary>
        public StarXmlAttributeList GetAttributes(string path, string elementName, string searchAttributeName, string searchAttributeValue)
        {
            XmlDocument doc = new XmlDocument();

            doc = GetXmlFileFromRegistry(path);

            StarXmlAttributeList attrList = new StarXmlAttributeList();

            XmlNodeList nodeList = doc.GetElementsByTagName(elementName);
            if (nodeList.Count > 0)
            {
                XmlNode searchElement = null;

                foreach (XmlNode element in nodeList)
                {
                    if (element.Attributes[searchAttributeName].Value.Equals(searchAttributeValue))
                    {
                        searchElement = element;
                        break;
                    }
                }

                if (searchElement != null)
                {
                    foreach (XmlAttribute attrb in searchElement.Attributes)
                    {
                        attrList.Add(attrb.Name, attrb.Value);
                    }
                    return attrList;
                }
            }

            return null;
        }


        /// <summary>
        /// Wraps one pair and delegates, so the same rule holds: an attribute that the first
        /// element lacks is ignored, not added.
        /// </summary>
        public void SetAttribute(string path, string elementName, string attributeName, string attributeValue)
        {
            StarXmlAttributeList attrList = new StarXmlAttributeList();
            attrList.Add(attributeName, attributeValue);

            SetAttributes(path, elementName, attrList);
        }

        /// <summary>
        /// attributeName serves as both the search key and the attribute being set, so this
        /// rewrites a value in place. For example, "site", "id", "1", "2" finds the site whose id
        /// is 1 and changes its id to 2.
        /// </summary>
        public void SetAttribute(string path, string elementName, string attributeName, string searchAttributeValue, string attributeValue)
        {
            StarXmlAttributeList attrList = new StarXmlAttributeList();
            attrList.Add(attributeName, attributeValue);

            SetAttributes(path, elementName, attributeName, searchAttributeValue, attrList);
        }


        /// <summary>
        /// Updates only attributes that already exist on the first element with the tag and ignores
        /// unknown keys. The document is rewritten whenever that element exists, even if no key
        /// matched.
        /// </summary>
        public void SetAttributes(string path, string elementName, StarXmlAttributeList attributeList)
        {
            XmlDocument doc = new XmlDocument();

            doc = GetXmlFileFromRegistry(path);

            XmlNodeList nodeList = doc.GetElementsByTagName(elementName);

            if (nodeList.Count > 0)
            {
                foreach (KeyValuePair<string, string> attribute in attributeList)
                {
                    if (nodeList[0].Attributes[attribute.Key] != null)
                    {
                        nodeList[0].Attributes[attribute.Key].Value = attribute.Value;
                    }
                }

                SetXmlFileToRegistry(path, doc);
            }
        }

        /// <summary>
        /// Unlike the unsearched overload, keys are not checked here, so every key in attributeList
        /// must already exist on the matched element. A missing one makes the Value assignment
        /// throw before SetXmlFileToRegistry runs, which leaves the stored document unchanged.
        /// </summary>
        public void SetAttributes(string path, string elementName,
                                string searchAttributeName, string searchAttributeValue, StarXmlAttributeList attributeList)
        {
            XmlDocument doc = new XmlDocument();

            doc = GetXmlFileFromRegistry(path);

            XmlNodeList nodeList = doc.GetElementsByTagName(elementName);
            if (nodeList.Count > 0)
            {
                XmlNode searchElement = null;

                foreach (XmlNode element in nodeList)
                {
                    if (element.Attributes[searchAttributeName].Value.Equals(searchAttributeValue))
                    {
                        searchElement = element;
                        break;
                    }
                }

                if (searchElement != null)
                {
                    foreach (KeyValuePair<string, string> attribute in attributeList)
                    {
                        searchElement.Attributes[attribute.Key].Value = attribute.Value;
                    }

                    SetXmlFileToRegistry(path, doc);
                }
            }
        }

        #endregion

        public void SetEncryptedAttribute()
        {
            throw new Exception("SetEncryptedAttribute... 미구현 -_-/");
        }

        public string Decrypt(string text, string md5Key)
        {
            return text;
        }

        public string Encrypt(string text, string md5Key)
        {
            return text;
        }

        /// <summary>
        /// The AND with the complement clears only the ReadOnly flag and keeps every other file
        /// attribute, such as Hidden or Archive.
        /// </summary>
        private void SetWritableFile(string path)
        {
            FileInfo info = new FileInfo(path);

            info.Attributes = info.Attributes & ~FileAttributes.ReadOnly;
        }

        /// <summary>
        /// Maps attribute name to value with the default ordinal, case-sensitive key comparison,
        /// matching XML's case-sensitive attribute names.
        /// </summary>
        public class StarXmlAttributeList : Dictionary<string, string>
        {

        }

        /// <summary>
        /// A detached name-plus-attributes copy of an XML element, used both as a query result and
        /// as input to SetElement.
        /// </summary>
        public class StarXmlElement
        {
            private string _name;

            private StarXmlAttributeList _attributeList;

            public StarXmlElement(string name, StarXmlAttributeList attributeList)
            {
                _name = name;
                // Stores the given list reference, not a copy, so later changes to that dictionary
                // show through AttributeList.
                _attributeList = attributeList;
            }

            public string Name
            {
                get { return _name; }
            }

            public StarXmlAttributeList AttributeList
            {
                get { return _attributeList; }
            }
        }

        /// <summary>
        /// Holds elements in document order when returned by GetChildElementList, and in the order
        /// they are appended by the list overload of SetElement.
        /// </summary>
        public class StarXmlElementList : List<StarXmlElement>
        {

        }
    }
}
