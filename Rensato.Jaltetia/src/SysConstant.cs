/*
 * Collects the program's fixed values in nested structs that serve only as named groups: file and
 * folder paths under the startup folder, XML and INI key names, device type codes, limits, and
 * short letter or digit codes. const members are copied into each calling assembly at compile
 * time, so changing one needs those callers rebuilt. Static readonly members (paths, colors,
 * arrays) are built once, when the class is first used. SysEnv reads config.xml and client.xml
 * through Path and looks up client.xml entries by ClientFileKeys.Code.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using Rensato.Jaltetia.Common.Util.Localization;

namespace Rensato.Jaltetia
{
	/// <summary>
	/// 상수 값을 갖는 Constant 클래스입니다.
	/// </summary>
	public class SysConstant
	{
		/// <summary>
		/// 경로 상수
		/// </summary>
		public struct Path
		{
			/// <summary>
			/// Each path is built once from the WinForms startup folder, on first use of Path.
			/// Folder values end in a backslash so a file name can be appended directly; file
			/// values do not.
			/// </summary>
			public static readonly string StartupFolder = System.Windows.Forms.Application.StartupPath;
			/// <summary>
			/// SysEnv reads its server, application, bio and mustering sections from this file.
			/// </summary>
			public static readonly string ConfigFile = $"{System.Windows.Forms.Application.StartupPath}\\config.xml";
			public static readonly string ClientFile = $"{System.Windows.Forms.Application.StartupPath}\\client.xml";
			public static readonly string ImageFolder = $"{System.Windows.Forms.Application.StartupPath}\\Image\\";
			public static readonly string IconFolder = $"{System.Windows.Forms.Application.StartupPath}\\Icon\\";
			/// <summary>
			/// Unlike the rest, the sound folder sits under the user's roaming application-data
			/// folder, not beside the executable.
			/// </summary>
			public static readonly string SoundFolder = $"{System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)}\\Elmebex Velnelor\\Wisenet Access\\Sound\\";
			public static readonly string ThemeFile = $"{System.Windows.Forms.Application.StartupPath}\\theme.dat";
			public static readonly string UpgradeFolder = $"{System.Windows.Forms.Application.StartupPath}\\Upgrade\\";
			public static readonly string LogImportFile = $"{System.Windows.Forms.Application.StartupPath}\\Log\\LogImport.txt";
		}

		/// <summary>
		/// 툴 그룹 번호
		/// </summary>
		public struct ToolGroupNumber
		{
			public const int ExploreTool = 0;
			public const int AuthorizedTool = 100;
			public const int UserTool = 200;
			public const int CommonTool = 300;
		}

		/// <summary>
		/// Element and attribute names inside client.xml. SysEnv finds the report font element with
		/// Code ("id") but writes "font" and "fontnm" as its own literals, so renaming Font or
		/// FontName here does not change that lookup.
		/// </summary>
		public struct ClientFileKeys
		{
			public const string EventElement = "event";
			public const string Code = "id";
			public const string UseMonitoring = "mon";
			public const string UseAlarm = "alm";
			public const string AlarmFile = "almfile";
			public const string Color = "color";
			public const string Popup = "popup";
			public const string View = "view";
			public const string WorkType = "worktype";
			public const string Font = "font";
			public const string FontName = "fontnm";
		}

		public struct SystemEventPopup
		{
			public const string EventPopup = "eventpopup";
			public const string IsView = "isview";
		}

		public struct SystemLockMode
		{
			public const string LockMode = "lockmode";
			public const string SetTime = "settime";
			public const string IsUse = "isuse";
		}

		public struct SystemTaskFlow
		{
			public const string SystemTask = "systemtask";
			public const string IsNotView = "isnotview";
		}

		public struct Colors
		{
			/// <summary>
			/// These are static readonly, not const, because C# cannot declare a Color value as a
			/// constant.
			/// </summary>
			public static readonly Color GridEssentialItemColor = Color.Blue;
			public static readonly Color EssentialItemColor = Color.FromArgb(200, 222, 241);
		}

		public struct BoardInfo
		{
			/// <summary>
			/// The Max point counts below are literals equal to MaxBoard times the per-board
			/// counts: 16 × 2 = 32 readers, 16 × 8 = 128 inputs and 16 × 8 = 128 outputs. Changing
			/// MaxBoard does not update them.
			/// </summary>
			public const int MaxBoard = 16;
			public const int ReaderPointByBoard = 2;
			public const int DoorPointByBoard = 2;
			public const int InputPointByBoard = 8;
			public const int OutputPointByBoard = 8;
			public const int MaxReaderPoint = 32;
			public const int MaxInputPoint = 128;
			public const int MaxOutputPoint = 128;
		}

		public struct Common
		{
			public struct Control
			{
				public const string RowNumber = "RowNumber";
				public const string SelectColumnName = "SELECT";
				public const string RootNodeKey = "0";
			}

			public struct Data
			{
				public const string MD5Key = "";
				public const string SearchAll = "ALL";
				public const string AllData = "%";
			}

			public struct ID
			{
				/// <summary>
				/// All and Null share the value 0, so an id of 0 cannot be told apart by value
				/// alone.
				/// </summary>
				public const int All = 0;
				public const int Null = 0;
			}
		}

		public struct Default
		{
			public struct Font
			{
				public const string Name = "Arial";
				public const int Size = 9;
			}
		}

		public struct Device
		{
			public const string SystemIni = "system.ini";
			public const string DEV_ITDC = "C34";
			public const string DEV_IMDC = "C35";
			public const string ELEVATOR384 = "C33";
			/// <summary>
			/// The range 0 to 255 is exactly the range of one byte.
			/// </summary>
			public const int DEV_MIN_ADDRESS = 0;
			public const int DEV_MAX_ADDRESS = 255;
		}

		public struct FingerPrint
		{
			public struct OperationType
			{
				/// <summary>
				/// These codes are strings, not numbers, so they compare as text.
				/// </summary>
				public const string Default = "0";
				public const string Wet = "1";
				public const string Dry = "2";
			}

			public struct Status
			{
				public const string Access = "0";
				public const string Time = "1";
			}
		}

		public struct GuardTourReaderStatus
		{
			public const string BeforeTour = "0";
			public const string EarlyTour = "1";
			public const string NormalTour = "2";
			public const string LateTour = "3";
		}

		public struct LicenseType
		{
			/// <summary>
			/// These are char values, not one-letter strings.
			/// </summary>
			public const char PRO = 'P';
			public const char BASIC = 'B';
		}

		public struct LoopCommType
		{
			public const string Serial = "CMT1";
			public const string Network = "CMT2";
			public const string DialUp = "CMT4";
			public const string RegistReader = "CMT5";
		}

		public struct Max
		{
			public struct Control
			{
				public const int NameLength = 50;
				public const int DescriptionLength = 200;
				public const int CardNumberLength = 14;
				public const int CardPasswordLength = 8;
				/// <summary>
				/// PortLength 5 is the digit count of PortValue 65535, the highest TCP/UDP port
				/// number. Min.Control.PortValue gives the lower bound of 1.
				/// </summary>
				public const int PortLength = 5;
				public const int PortValue = 65535;
				public const int SiteCount = 10;
				public const int LoopCount = 100;
				public const int LangCount = 2000;
				public const int LangCount1 = 70;
				public const int AddressCount = 150;
				public const int PhoneNumberLength = 25;
			}

			public struct Data
			{
				public const int ArmGroupID = 128;
			}
		}

		public struct Min
		{
			public struct Control
			{
				public const int PortValue = 1;
			}

			public struct Data
			{
				public const int ArmGroupID = 128;
			}
		}

		public struct OleDbError
		{
			public const int Redundancy = 2601;
		}

		public struct P2PCommMode
		{
			public const string UDP = "1";
			public const string Serial = "0";
		}

		public struct PoolingType
		{
			public const string Pooling = "P";
			public const string Event = "E";
		}

		public struct PriorityEvent
		{
			public const string First = "1";
			public const string Second = "2";
		}

		public enum CaldemexApplicationType
		{
			/// <summary>
			/// The Description attributes carry each member's display text. SysEnv.Application.Type
			/// starts at SP.
			/// </summary>
			[System.ComponentModel.Description("Wisenet Access Config")]
			SP = 0,
			[System.ComponentModel.Description("Wisenet Access Monitoring")]
			IM = 1,
			[System.ComponentModel.Description("Wisenet Access Visitor Management")]
			VM = 2,
		}

		public struct ServerMode
		{
			public const string Server = "S";
			public const string Client = "C";
		}

		public struct SortOption
		{
			public const string Ascending = "A";
			public const string Descending = "D";
		}

		/// <summary>
		/// Each nested struct gives a GROUP name and the key names that go with it. COM1 and COM2
		/// use the same "BAUD RATE" key text and differ only by GROUP, so the key alone does not
		/// tell the two ports apart.
		/// </summary>
		public struct Systemini
		{
			public struct ARM
			{
				public const string GROUP = "ARM";
				public const string ARMCD = "ARM CODE";
				public const string DISARMCD = "DISARM CODE";
			}

			public struct COM1
			{
				public const string GROUP = "COM1";
				public const string BAUDRATE = "BAUD RATE";
			}

			public struct COM2
			{
				public const string GROUP = "COM2";
				public const string BAUDRATE = "BAUD RATE";
			}

			public struct FORCE
			{
				public const string GROUP = "OVERTIME DOOR OPEN DELAY";
				public const string FORCEDLY = "DELAY TIME";
			}

			public struct MASTERMODE
			{
				public const string GROUP = "MASTER MODE";
				public const string MASTERID = "MASTER ID";
			}

			public struct SOUND
			{
				public const string GROUP = "SOUND";
				public const string ON = "ON";
				public const string VOLUME = "VOLUME";
			}

			public struct SYSINFO
			{
				public const string GROUP = "SYSTEM INFO";
				public const string P2PUDP = "P2P COMMUNICATION MODE";
				public const string POLLING = "COMMUNICATION TYPE";
				public const string SERVER = "CONNECTION MODE";
				public const string VERSION = "VERSION";
				public const string DEVICENM = "DEVICE NAME";
			}

			public struct TIMEUNIT
			{
				public const string GROUP = "TIME UNIT";
				public const string OUTPUTTU = "OUTPUT TIME UNIT";
			}

			public struct UDP
			{
				public const string GROUP = "COMMUNICATION SERVER";
				public const string DEVIP = "DEVICE IP";
				public const string SVRIP = "IP";
				public const string SVRPORT = "PORT";
			}
		}

		/// <summary>
		/// 시스템 구분자
		/// </summary>
		public const byte SystemId = 1;

		public const int eventCount = 64;

		public const string TPS_FINGER_EXT = "jpg";
		public const string TPS_PHOTO_TYPE_PERSON = "PICPSN";
		public const string TPS_PHOTO_TYPE_FACE = "PICFCE";
		/// <summary>
		/// Readonly fixes only the array reference; any caller can still reassign the elements. The
		/// five finger photo types match TPS_TEMPLATE_MAX_COUNT of 5.
		/// </summary>
		public readonly static string[] TPS_PHOTO_TYPE_FINGER = new string[] { "PICFG1", "PICFG2", "PICFG3", "PICFG4", "PICFG5" };
		public const int TPS_PHOTO_MAX_COUNT = 2;
		public const int TPS_TEMPLATE_MAX_COUNT = 5;
		public const string TPS_POCODE_PASSWORD = "PASSWORD";
		public const string TPS_CODE_PASSWORD = "P";
		public const string TPS_POCODE_BIOUSE = "BIOUSE";
		public const string TPS_CODE_BIOUSE = "B";
		public const string TPS_POCODE_FINGER_DATA = "FINGERDATA";
		public const string TPS_POCODE_FINGER_DATA1 = "FINGERDATA1";
		public const string TPS_POCODE_FINGER_DATA2 = "FINGERDATA2";
		public const string TPS_POCODE_FINGER_DATA3 = "FINGERDATA3";
		public const string TPS_POCODE_FINGER_DATA4 = "FINGERDATA4";
		public const string TPS_POCODE_FINGER_DATA5 = "FINGERDATA5";
		/// <summary>
		/// This array repeats the literals of FINGERDATA1 to FINGERDATA5 instead of referring to
		/// the constants above, so the two must be edited together. Index 0 holds FINGERDATA1.
		/// </summary>
		public readonly static string[] TPS_POCODE_FINGER_DATA_ARR = new string[] { "FINGERDATA1", "FINGERDATA2", "FINGERDATA3", "FINGERDATA4", "FINGERDATA5" };
		/// <summary>
		/// Built from the startup folder like the Path values, and ends with a backslash.
		/// </summary>
		public readonly static string PATH_HAMSTER_FINGER = $"{System.Windows.Forms.Application.StartupPath}\\Hamster\\";

		public const string TPS_CODE_FINGERDATA = "G";

		public const string FGR006 = "B30";
		public const string FGR006SR = "B97";
		public const string FINGER006 = "B45";
		public const string FINGER006SR = "B62";
		public const string LX006 = "BN2";
		public const string LX006SR = "BN7";
		public const string LX007 = "CN4";
		public const string MAC1000 = "C10";
		public const string LX007SR = "CN5";
		public const string FINGER007 = "C06";
		public const string FINGER007AVR = "C07";
		public const string FINGER007SR = "C54";
		public const string FINGER007SRAVR = "C55";
		public const string FGR007 = "CN1";
		public const string FGR007SR = "B98";
		/// <summary>
		/// Holds all 15 device code constants above. The array order differs from the declaration
		/// order: MAC1000 comes last.
		/// </summary>
		public readonly static string[] TPSS_DEVICE_TYPE = new string[] {
			FGR006,
			FGR006SR,
			FINGER006,
			FINGER006SR,
			LX006,
			LX006SR,
			LX007,
			LX007SR,
			FINGER007,
			FINGER007AVR,
			FINGER007SR,
			FINGER007SRAVR,
			FGR007,
			FGR007SR,
			MAC1000
		};

		/// <summary>
		/// Holds only the two FGR006 codes; FGR007 and FGR007SR are not included.
		/// </summary>
		public readonly static string[] FGR_DEVICE_TYPE = new string[] {
			FGR006,
			FGR006SR,
		};

		public readonly static string PATH_FDBFID_FILE = $"{System.Windows.Forms.Application.StartupPath}\\FDBFID\\";

		#region Job 키 값
		public const string TPS_JOBNAME_CLOSING = "STARWATCH_ENTERPRISE_CLOSING";
		public const string TPS_JOBNAME_WORKSCHEDULE = "STARWATCH_ENTERPRISE_WORKSCHEDULE";
		#endregion

	}
}
