using System;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Output device, identified by its board together with its number on that board.
    /// </summary>
    public class Output : JaltetiaBase
    {
        public readonly string RESOURCE_URI = "outputs/";
        private int _icnGroupId;

        public Output() : base()
        {
            // Every output reports icon group 9; there is no setter, so this value never changes
            // after construction.
            _icnGroupId = 9;
            // Starts Off locally. Status is not serialized, so it never comes from or goes to the
            // server.
            Status = OutputStatus.Off;
        }
        public override string Uri
        {
            // This resolves to "system/outputs/" and SearchUri to "system/outputs/search".
            get { return SYSTEM_URI + RESOURCE_URI; }
        }

        public override string Key
        {
            // For board 2, output 5 the key is "2:5". The colon keeps 1:23 and 12:3 distinct.
            get { return boardId.ToString() + ":" + id.ToString(); }
        }
        /// <summary>
        /// CONTROLLER ID
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// NAME
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// DESCRIPTION
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// Board
        /// </summary>
        public int boardId { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public OutputType Type
        {
            // This is a direct cast, so a number outside OutputType still yields an unnamed enum
            // value and no exception is raised.
            get { return (OutputType)type; }
        }

        /// <summary>
        /// Raw type as sent by the server; Type reads it as an enum.
        /// </summary>
        public int type { get; set; }

        /// <summary>
        /// Raw original type; OriginalType reads it as an enum.
        /// </summary>
        public int originalType { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public OutputType OriginalType
        {
            get { return (OutputType)originalType; }
        }


        /// <summary>
        /// 사용=Not display button on map
        /// 사용중지=display button ono map
        /// 출력기를 사용하지 않게 할 때, false로 설정
        /// </summary>
        public bool isUse { get; set; }

        /// <summary>
        /// Binary Location Link 정보
        /// </summary>
        public int blfId { get; set; }

        /// <summary>
        /// gets the icon group identifier
        /// </summary>
        public int icnGroupId
        {
            // Always 9, fixed in the constructor.
            get { return _icnGroupId; }
        }

        /// <summary>
        /// HARDWARE ID
        /// </summary>
        public int hardwareId { get; set; }

        /// <summary>
        /// 출력 과정 모드 0 : PULSE, 1 : TOGGLE
        /// </summary>
        public int mode { get; set; }

        /// <summary>
        /// relay time (1/10 second) 릴레이이 동작시간. 1/10초 단위
        /// </summary>
        public int relayTime { get; set; }

        /// <summary>
        /// 현재 출력장치 상태
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public OutputStatus Status { get; set; }
    }
}
