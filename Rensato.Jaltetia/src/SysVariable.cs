/*
 * Holds process-wide settings as static fields behind get/set properties, so every caller reads
 * and writes the same values. The language query helper and the localizer are built lazily on
 * first read. The localizer captures whatever QueryHelperEx returns at that moment, so assigning
 * QueryHelperEx later does not change a localizer that already exists. Setting
 * IsChangeSystemEventDisplay or IsChangeSystemEventAlarm raises UserOptionsChanged, while the
 * other setters only store the value.
 */
using Rensato.Jaltetia.Common.Util.QueryHelper;
using Rensato.Jaltetia.Common.Util.Localization;


namespace Rensato.Jaltetia
{
    /// <summary>
    /// 시스템에서 사용할 변수 정의
    /// </summary>
    public static class SysVariable
    {
        public static char   APP_VERSION = 'P';

        /// <summary>
        /// Raised with a null sender and null event args, so handlers must re-read the properties
        /// they care about instead of relying on the arguments.
        /// </summary>
        public static event System.EventHandler UserOptionsChanged;
        private  static OleDbQueryHelper langQueryHelper = null;
        /// <summary>
        /// If no helper has been assigned, the first read creates an OleDbQueryHelperEx from the
        /// language connection string and keeps it; assigning null makes the next read build a new
        /// one.
        /// </summary>
        public  static OleDbQueryHelper QueryHelperEx
        {
            get
            {
                if (langQueryHelper == null)
                {
                    langQueryHelper = new OleDbQueryHelperEx(SysEnv.Database.ConnectStringForLanguage);
                }

                return langQueryHelper;
            }
            set
            {
                langQueryHelper = value;
            }
        }

        private static ILocalizer  localizer = null;
        /// <summary>
        /// The first read builds an OleDbLocalizer from QueryHelperEx and the language type current
        /// at that moment, then caches it; with no setter, later changes to either input never
        /// reach the cached instance.
        /// </summary>
        public  static ILocalizer  Localizer
        {
            get
            {
                if (localizer == null)
                {
                    localizer = new OleDbLocalizer((byte)1, QueryHelperEx, SysEnv.Application.LanguageType);
                }
                return localizer;
            }
        }

        /// <summary>
        /// Starts at 0 and is only stored and returned here.
        /// </summary>
        private static int  sendingResult = 0;
        public  static int  SendingResult
        {
            get
            {
                return sendingResult;
            }
            set
            {
                sendingResult = value;
            }
        }

        /// <summary>
        /// Starts at 1 and is only stored and returned here.
        /// </summary>
        private static int  lockTime = 1;
        public  static int  LockTime
        {
            get
            {
                return lockTime;
            }
            set
            {
                lockTime = value;
            }
        }

        private static int  g_ToolTipDelayTime = 5000;
        public  static int  ToolTipDelayTime
        {
            get
            {
                return g_ToolTipDelayTime;
            }
            set
            {
                g_ToolTipDelayTime = value;
            }
        }

        /// <summary>
        /// These flags start false and are plain stored values; unlike the two flags further down,
        /// their setters notify no one.
        /// </summary>
        private static bool  isUseLock = false;
        public  static bool  IsUseLock
        {
            get
            {
                return isUseLock;
            }
            set
            {
                isUseLock = value;
            }
        }

        private static bool  isExcuteLock = false;
        public  static bool  IsExcuteLock
        {
            get
            {
                return isExcuteLock;
            }
            set
            {
                isExcuteLock = value;
            }
        }

        private static bool  isDisplaySystemTask = false;
        public  static bool  IsDisplaySystemTask
        {
            get
            {
                return isDisplaySystemTask;
            }
            set
            {
                isDisplaySystemTask = value;
            }
        }

        private static bool  isDisplaySystemEvent = false;
        public  static bool  IsDisplaySystemEvent
        {
            get
            {
                return isDisplaySystemEvent;
            }
            set
            {
                isDisplaySystemEvent = value;
            }
        }

        private static bool  isChangeSystemEventDisplay = false;
        public  static bool  IsChangeSystemEventDisplay
        {
            get
            {
                return isChangeSystemEventDisplay;
            }
            set
            {
                isChangeSystemEventDisplay = value;
                // Fires on every assignment, including one that leaves the value unchanged.
                UserOptionsChanged?.Invoke(null, null);
            }
        }

        private static bool isChangeSystemEventAlarm = false;
        public static bool IsChangeSystemEventAlarm
        {
            get
            {
                return isChangeSystemEventAlarm;
            }
            set
            {
                isChangeSystemEventAlarm = value;
                // Shares the event with IsChangeSystemEventDisplay, so handlers cannot tell which
                // of the two options changed.
                UserOptionsChanged?.Invoke(null, null);
            }
        }
        private static bool  isChangePlanPriority = false;
        public  static bool  IsChangePlanPriority
        {
            get
            {
                return isChangePlanPriority;
            }
            set
            {
                isChangePlanPriority = value;
            }
        }

        /// <summary>
        /// The only flag here that starts true.
        /// </summary>
        private static bool  isProcessing = true;
        public  static bool  IsProcessing
        {
            get
            {
                return isProcessing;
            }
            set
            {
                isProcessing = value;
            }
        }
    }
}
