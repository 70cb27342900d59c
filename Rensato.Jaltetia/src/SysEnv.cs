/*
 * Keeps process-wide settings in static state loaded from config.xml and client.xml. ServerAddress
 * and Application load their values from static constructors, so the first touch of any of their
 * members reads the files. A read or parse failure shows an error box and asks the WinForms
 * application to exit. Application also holds the signed-in user and company, set through SetUser
 * and SetCompany. Its LanguageType, ToolTipDelayTime and Font setters pass changes on to
 * SysVariable, OleDbQueryHelper or the style library, and the delay and font setters also raise
 * change events. Database only returns a fixed connection string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rensato.Jaltetia.Common.Controls.MessageBox;
using Rensato.Jaltetia.Common.Util.Data;
using Rensato.Jaltetia.Common.Util.Functions;
using Rensato.Jaltetia.Common.Util.Localization;
using Rensato.Jaltetia.Common.Util.QueryHelper;

using Infragistics.Win;
using Infragistics.Win.AppStyling;



namespace Rensato.Jaltetia
{
	/// <summary>
	/// Sam S 콘솔에서 사용되는 시스템 환경에 대한 정의입니다.
	/// </summary>
	public static class SysEnv
	{
		private static bool GenerateConfigFile(string filePath)
		{
			return false;
		}

		private static bool GenerateClientFile(string filePath)
		{
			return false;
		}

		#region Database
		/// <summary>
		/// Class that contains information about database
		/// </summary>
		public static class Database
		{
			static Database()
			{
			}

			public static string ConnectStringForLanguage
			{
				get
				{
					// The same text is returned on every call. Its data source is a bare file
					// name, not built from SysConstant.Path like the program's other files.
					return "Provider=Microsoft.Jet.OLEDB.4.0; Data Source= walang.mdb;Jet OLEDB:Database Password =;";
				}
			}
		}
		#endregion

		#region ServerAddress
		/// <summary>
		/// Class that contains information about server address
		/// </summary>
		public static class ServerAddress
		{
			private static string _hostName;
			private static int _port;

			/// <summary>
			/// Runs once, before the first use of any ServerAddress member, so HostName and Port
			/// are filled without an explicit call. Calling LoadDataFromConfig again rereads the
			/// file.
			/// </summary>
			static ServerAddress()
			{
				ServerAddress.LoadDataFromConfig();
			}

			/// <summary>
			/// Config file에서 데이터를 로드합니다.
			/// </summary>
			public static void LoadDataFromConfig()
			{
				try
				{
					XmlFileManager manager = new XmlFileManager();

					XmlFileManager.StarXmlAttributeList attributes = manager.GetAttributes(SysConstant.Path.ConfigFile, "server");
					// A missing server section leaves HostName null and Port 0, and no error is
					// shown.
					if (attributes == null) return;

					_hostName = attributes["host"];
					// int.Parse throws on text that is not a whole number in int range, for
					// example "abc", an empty value or "99999999999". That sends control to the
					// catch below.
					_port = int.Parse(attributes["port"]);
				}
				catch
				{
					// Any exception in the block ends here. The user sees an error naming the full
					// config.xml path and the application is asked to exit. Control still returns
					// to the caller after Exit.
					CaldemexMessage message = new CaldemexMessage(CaldemexMessage.MessageType.Error, string.Format("Loading configuration is failed.\r\nPlease check {0} file.", SysConstant.Path.ConfigFile));
					CaldemexMessageBox.Show(message);
					System.Windows.Forms.Application.Exit(new System.ComponentModel.CancelEventArgs(true));
				}
			}

			public static string HostName
			{
				get
				{
					return _hostName;
				}
			}

			public static int Port
			{
				get
				{
					return _port;
				}
			}
		}
		#endregion

		#region Application		
		/// <summary>
		/// Class that contains information about application
		/// </summary>
		public static class Application
		{
			#region Member Variable
			private static byte _branchSystemId;
			/// <summary>
			/// This is a public field. Assigning it directly skips the LanguageType setter, so
			/// SysVariable.Localizer and OleDbQueryHelper keep the old language.
			/// </summary>
			public static LanguageType _languageType;
			private static Font _font;
			private static Font _reportFont;
			/// <summary>
			/// This is a public field. Assigning it directly skips the setter, so
			/// SysVariable.ToolTipDelayTime is not updated and ToolTipDelayTimeChanged is not
			/// raised.
			/// </summary>
			public static int _ToolTipDelayTime;

			private static bool _isGeneralUser;
			private static string _roleId;
			private static string _userId;
			private static string _userName;

			private static int _companyId;
			private static string _companyName;

			private static string _isBioDataDisplay;

			//라이센스 MaxCount 관리
			private static int _maxLicense;
			private static int _maxLicenseDoor;

			private static string _isAutoPrintMusteringReport;

			/// <summary>
			/// Stays SP until Type is assigned.
			/// </summary>
			private static SysConstant.CaldemexApplicationType _app = SysConstant.CaldemexApplicationType.SP;

			private static int _userGroupId;
			#endregion

			/// <summary>
			/// These are static events, so handlers stay registered until removed. Each is raised
			/// with a null sender.
			/// </summary>
			public static event EventHandler CompanyChanged;
			public static event EventHandler FontChanged;
			public static event EventHandler ToolTipDelayTimeChanged;

			#region Attribute
			/// <summary>
			/// Loading errors are caught inside the load method, so this static constructor
			/// completes even when reading the configuration fails.
			/// </summary>
			static Application()
			{
				LoadApplicationFromConfig();
			}
			#endregion

			#region Method
			/// <summary>
			/// Config file에서 데이터를 로드합니다.
			/// </summary>
			public static void LoadApplicationFromConfig()
			{
				// There are two separate try blocks: the first reads config.xml and the second
				// fills a still-missing report font from client.xml, so a failure in the first
				// does not skip the second. However, an absent application section returns from
				// the whole method at once, which skips the second block too and leaves both fonts
				// null.
				try
				{
					XmlFileManager.StarXmlAttributeList attributes = new XmlFileManager().GetAttributes(SysConstant.Path.ConfigFile, "application");
					if (attributes == null) return;

					// Convert.ToByte throws for non-numeric text or values outside 0 to 255. If
					// the lookup yields null, the result is 0.
					_branchSystemId = Convert.ToByte(attributes["system"]);

					ApplicationStyleLibrary appStyleLib = new ApplicationStyleLibrary();
					// The style library is filled from the style manager first; it yields the base
					// font when it then has style sets, otherwise Arial 9 is used instead.
					appStyleLib.LoadFromStyleManager();
					if (appStyleLib.StyleSets.Count > 0)
					{
						// Both fonts take only the Base role's Normal-state font name. The size is
						// fixed at 9 whatever size the style holds.
						if (appStyleLib.StyleSets[0].RoleStyles.Exists("Base") && appStyleLib.StyleSets[0].RoleStyles["Base"].States.Exists(RoleState.Normal))
						{
							_font = new Font(appStyleLib.StyleSets[0].RoleStyles["Base"].States[RoleState.Normal].Appearance.FontData.Name, 9);
							_reportFont = new Font(appStyleLib.StyleSets[0].RoleStyles["Base"].States[RoleState.Normal].Appearance.FontData.Name, 9);
						}
					}

					// Message, Button등에 출력하기 위한 Font Type, Size 지정
					if (_font == null)
					{
						_font = new Font("Arial", 9);
					}

					// Language 관련 환경변수 설정

					_languageType = (LanguageType)System.Enum.Parse(typeof(LanguageType), attributes["language"]);

					// The Enum.Parse above throws for a name that is not a LanguageType member,
					// which ends in the catch. When tooltipdelaytime is absent, the default 5 is
					// written back into config.xml so later loads find it.
					if (attributes.ContainsKey("tooltipdelaytime"))
					{
						_ToolTipDelayTime = Func.ConvInt(attributes["tooltipdelaytime"]);
					}
					else
					{
						XmlFileManager mgr = new XmlFileManager();
						mgr.SetAttribute(SysConstant.Path.ConfigFile, "application", "tooltipdelaytime", "5");
						_ToolTipDelayTime = 5;
					}


					// The language text is parsed a second time here, for OleDbQueryHelper.
					// SysVariable.Localizer is not set in this method, because the field
					// assignment above bypasses the LanguageType setter.
					OleDbQueryHelper.LanguageType = (LanguageType)System.Enum.Parse(typeof(LanguageType), attributes["language"]);

					XmlFileManager.StarXmlAttributeList bioAttributes = new XmlFileManager().GetAttributes(SysConstant.Path.ConfigFile, "bio");
					// The bio and mustering sections are read without a null check. If either
					// lookup returns null, the indexer throws and the catch below asks the
					// application to exit.
					_isBioDataDisplay = Convert.ToString(bioAttributes["biometric"]);

					XmlFileManager.StarXmlAttributeList musteringReportAttributes = new XmlFileManager().GetAttributes(SysConstant.Path.ConfigFile, "mustering");
					_isAutoPrintMusteringReport = Convert.ToString(musteringReportAttributes["autoprint"]);
				}
				catch
				{
					CaldemexMessage message = new CaldemexMessage(CaldemexMessage.MessageType.Error, string.Format("Loading configuration is failed.\r\nPlease check {0} file.", SysConstant.Path.ConfigFile));
					CaldemexMessageBox.Show(message);
					System.Windows.Forms.Application.Exit(new System.ComponentModel.CancelEventArgs(true));
				}

				try
				{
					// This runs only when the style library gave no Base font. The report font is
					// then looked up in client.xml by id "report"; for example, fontnm "Tahoma"
					// gives Tahoma 9. With no such element the font is Arial 9.
					if (_reportFont == null)
					{
						XmlFileManager mgr = new XmlFileManager();
						XmlFileManager.StarXmlElement element = mgr.GetElement(SysConstant.Path.ClientFile, "font", SysConstant.ClientFileKeys.Code, "report");
						string fontnm = "Arial";
						if (element != null)
						{
							fontnm = element.AttributeList["fontnm"];
						}
						_reportFont = new Font(fontnm, 9);
					}
				}
				catch
				{
					// Errors here name client.xml rather than config.xml.
					CaldemexMessage message = new CaldemexMessage(CaldemexMessage.MessageType.Error, string.Format("Loading configuration is failed.\r\nPlease check {0} file.", SysConstant.Path.ClientFile));
					CaldemexMessageBox.Show(message);
					System.Windows.Forms.Application.Exit(new System.ComponentModel.CancelEventArgs(true));
				}
			}

			/// <summary>
			/// Stores the given values as they are, with no checks and no event. roleName is what
			/// RoleId later returns.
			/// </summary>
			public static void SetUser(string userId, string userName, string roleName,int userGroupId, bool isGeneralUser)
			{
				_userId = userId;
				_userName = userName;
				_roleId = roleName;
				_isGeneralUser = isGeneralUser;
				_userGroupId = userGroupId;
			}

			public static void SetCompany(int companyId, string companyName)
			{
				// CompanyChanged fires only when the id differs. For example, SetCompany(3, "X")
				// while CompanyId is already 3 raises nothing but still updates the name.
				if (_companyId != companyId)
				{
					_companyId = companyId;

					if (CompanyChanged != null)
					{
						CompanyChanged(null, new EventArgs());
					}
				}
				// The name is assigned after the event, so handlers that read CompanyName during
				// CompanyChanged still see the previous name.
				_companyName = companyName;
			}

			#endregion

			#region Property
			public static byte BranchSystemId
			{
				get
				{
					return _branchSystemId;
				}
			}

			public static LanguageType LanguageType
			{
				get
				{
					return _languageType;
				}
				set
				{
					// A change is passed on only when the value really differs; the localizer's
					// default language and the query helper then follow the new value.
					if (_languageType.Equals(value) == false)
					{
						_languageType = value;

						// 언어 관련 환경변수 설정
						SysVariable.Localizer.DefaultLanguageType = value;
						OleDbQueryHelper.LanguageType = value;
					}
				}
			}



			/// <summary>
			/// 시스템 전역 ToolTipDelayTime 설정.
			/// 변경시 SysVariable의 ToolTipDelayTime 변경
			/// </summary>
			public static int ToolTipDelayTime
			{
				get
				{
					return _ToolTipDelayTime;
				}
				set
				{
					if (_ToolTipDelayTime.Equals(value) == false)
					{
						_ToolTipDelayTime = value;

						// Data Change Event 호출
						SysVariable.ToolTipDelayTime = value;

						// Copying the delegate to a local before the null check means a handler
						// removed on another thread between the check and the call cannot cause a
						// null invocation.
						var handler = ToolTipDelayTimeChanged;
						if (handler != null)
							handler(null, null);
					}
				}
			}

			/// <summary>
			/// 시스템 전역 폰트 설정
			/// </summary>
			public static Font Font
			{
				get
				{
					return _font;
				}
				set
				{
					// Font가 다를때만 변경 (or when none was loaded yet)
					if (value != null && (_font == null || _font.Name != value.Name))
					{
						// Application 폰트 변경
						_font = value;

						//Resource Styles
						ApplicationStyleLibrary appStyleLib = new ApplicationStyleLibrary();
						if (appStyleLib != null)
						{
							// The new name is written into the first style set's Base role, Normal
							// state, adding the role or state when missing. UpdateStyleManager
							// then pushes the edited library back to the style manager. Only the
							// font name is applied; value's size is not used here.
							appStyleLib.LoadFromStyleManager();

							if (appStyleLib.StyleSets[0].RoleStyles.Exists("Base"))
							{
								if (appStyleLib.StyleSets[0].RoleStyles["Base"].States.Exists(RoleState.Normal))
								{
									appStyleLib.StyleSets[0].RoleStyles["Base"].States[RoleState.Normal].Appearance.FontData.Name = value.Name;
								}
								else
								{
									appStyleLib.StyleSets[0].RoleStyles["Base"].States.Add(RoleState.Normal).Appearance.FontData.Name = value.Name;
								}
							}
							else
							{
								appStyleLib.StyleSets[0].RoleStyles.Add("Base").States.Add(RoleState.Normal).Appearance.FontData.Name = value.Name;
							}
							appStyleLib.UpdateStyleManager();
						}

						// Data Change Event 호출
						if (FontChanged != null)
						{
							FontChanged(null, null);
						}
					}
				}
			}

			public static Font ReportFont
			{
				get
				{
					return _reportFont;
				}
				set
				{
					// Like Font, only a different name replaces the report font, or a first one.
					if (value != null && (_reportFont == null || _reportFont.Name != value.Name))
					{
						// Unlike Font, no event is raised and the style library is left unchanged.
						_reportFont = value;
					}
				}
			}

			// 사용자 계정
			public static string UserId
			{
				get
				{
					return _userId;
				}
			}

			public static string UserName
			{
				get
				{
					return _userName;
				}
			}

			public static string RoleId
			{
				get
				{
					return _roleId;
				}
			}

			// 사이트 정보
			public static int CompanyId
			{
				get
				{
					return _companyId;
				}
			}

			public static string CompanyName
			{
				get
				{
					return _companyName;
				}
			}

			public static bool IsGeneralUser
			{
				get { return _isGeneralUser; }
			}

			public static int UserGroupId
			{
				get
				{
					return _userGroupId;
				}
			}

			/// <summary>
			/// Holds the raw "biometric" text from config.xml's bio section. Setting it changes
			/// memory only, not the file.
			/// </summary>
			public static string IsBioDataDisplay
			{
				get { return _isBioDataDisplay; }
				set { _isBioDataDisplay = value; }
			}

			/// <summary>
			/// Holds the raw "autoprint" text from the mustering section; the setter does not write
			/// back to the file.
			/// </summary>
			public static string IsAutoPrintMusteringReport
			{
				get { return _isAutoPrintMusteringReport; }
				set { _isAutoPrintMusteringReport = value; }
			}

			//라이센스 MaxCount 관리
			public static int MaxLicense
			{
				// Starts at 0 and changes only through these setters; nothing in this class loads
				// it from the configuration.
				get { return _maxLicense; }
				set { _maxLicense = value; }
			}

			//라이센스 MaxCount 관리
			public static int MaxLicenseDoor
			{
				get { return _maxLicenseDoor; }
				set { _maxLicenseDoor = value; }
			}

			public static SysConstant.CaldemexApplicationType Type
			{
				get { return _app; }
				set { _app = value; }
			}
			#endregion
		}
		#endregion
	}
}
