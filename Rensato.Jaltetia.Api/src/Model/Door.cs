using System;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// 문
    /// </summary>
    public class Door : JaltetiaBase
    {
        #region Default Parameters

        /// <summary>
        /// default value: 6.0sec
        /// </summary>
        private readonly int DefaultDoorOpenTime = 6;

        /// <summary>
        /// 연장 개방시간, default value: 19.0sec
        /// </summary>
        private readonly int DefaultDoorOpenTimeExtended = 19;

        /// <summary>
        /// Minimum Open Time, default value: 1.0sec
        /// </summary>
        private readonly int DefaultDoorMinimumOpenTime = 1;

        /// <summary>
        /// Held Alarm Time, default value: 3.8 sec
        /// </summary>
        private readonly int DefaultDoorHeldAlarmTime = 38;

        #endregion

        /// <summary>
        /// Resolves under "system/doors/".
        /// </summary>
        private readonly string RESOURCE_URI = "doors/";

        #region Constructor

        /// <summary>
        /// Sets door defaults before deserialization overwrites them.
        /// </summary>
        public Door()
            : base()
        {

            name = "Door";
            id = 0;
            // Time values are stored as whole integers. The field comments give 6.0 s and 19.0 s
            // for these first two defaults, and 3.8 s for the held time value of 38.
            openTime = DefaultDoorOpenTime;
            openTimeExtended = DefaultDoorOpenTimeExtended;
            minimumOpenTime = DefaultDoorMinimumOpenTime;
            heldTime = DefaultDoorHeldAlarmTime;

            // The type is stored as the name of DoorType.CICO, so Type can be parsed straight
            // away.
            type = DoorType.CICO.ToString();
            showInMap = true;
            showIcon = true;
            iconGroupId = 2;
            unlockScheduleEnabled = false;
            // A board id of -1 means the door is not yet tied to any board.
            boardId = -1;
            doorNumber = 1;

            // Lock and alarm state are local only. Both are excluded from JSON and start as closed
            // with no alarm.
            LockStatus = DoorLockStatus.LockClose;
            AlarmStatus = DoorAlarmStatus.NoAlarm;

        }

        #endregion

        #region overrides

        /// <summary>
        /// URI를 얻는다.
        /// </summary>
        public override string Uri
        {
            get { return SYSTEM_URI + RESOURCE_URI; }
        }

        /// <summary> 
        /// get the unique key
        /// </summary>
        public override string Key
        {
            // The key is the door id. It is 0 until the server assigns one.
            get { return id.ToString(); }
        }

        #endregion

        /// <summary>
        /// Unique Id
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// Description 
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// AccessController Id 
        /// </summary>
        public int boardId { get; set; }

        /// <summary>
        /// DoorNumber
        /// </summary>
        public int doorNumber { get; set; }

        /// <summary>
        /// Door Type
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// Lock Release Time
        /// Open Time
        /// </summary>
        public int openTime { get; set; }

        /// <summary>
        /// Extend Open Time 
        /// Extended Open Time
        ///  Long unlock time when person has long access but special condition.
        /// </summary>
        public int openTimeExtended { get; set; }

        /// <summary>
        /// Minimum Open Time
        /// </summary>
        public int minimumOpenTime { get; set; }

        /// <summary>
        /// Held Alarm Time
        /// Held open time allowed
        /// If the door is not closed within this limit, an
        /// alarm will be triggered. (Difference between openTime and heldTime)
        /// Default value is 3.8 sec
        /// </summary>
        public int heldTime { get; set; }

        /// <summary>
        /// 자동 Unlock 스케줄 ID
        /// </summary>
        public int? unlockScheduleId { get; set; }

        /// <summary>
        /// Scheduled time unlock. Destination to stay open during schedule. Ignore card reading.
        /// </summary>
        public bool unlockScheduleEnabled { get; set; }

        /// <summary>
        /// APB Type
        /// </summary>
        public int apbType { get; set; }

        /// <summary>
        /// Apb Action
        /// </summary>
        public int apbAction { get; set; }

        /// <summary>
        /// Apb timeout
        /// </summary>
        public int apbTimeOut { get; set; }

        /// <summary>
        /// Map location id
        /// </summary>
        public int bldflrId { get; set; }
        /// <summary>
        /// true to show in map
        /// </summary>
        public bool showInMap { get; set; }
        /// <summary>
        /// true to show icon
        /// </summary>
        public bool showIcon { get; set; }
        /// <summary>
        /// icnGroupId
        /// </summary>
        public int iconGroupId { get; set; }

        /// <summary>
        /// Entry Reader
        /// </summary>
        public Reader readerIn { get; set; }

        /// <summary>
        /// Exit Reader
        /// </summary>
        public Reader readerOut { get; set; }

        /// <summary>
        /// APB 타입
        /// </summary>
        public AntipassbackType AntipassbackType
        {
            // This is a direct cast, so an apbType with no matching name still yields a value and
            // no exception is raised.
            get { return (AntipassbackType)apbType; }
        }

        /// <summary>
        /// Door 타입
        /// </summary>
        public DoorType Type
        {
            // The parse ignores case but throws if type is null or matches no DoorType name.
            get { return (DoorType)Enum.Parse(typeof(DoorType), type, true); }
        }

        /// <summary>
        /// Current Lock State of the door
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public DoorLockStatus LockStatus { get; set; }

        /// <summary>
        /// Current Alarm State of the door
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public DoorAlarmStatus AlarmStatus { get; set; }

    }
}
