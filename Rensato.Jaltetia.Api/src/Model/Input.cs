/*
 * Describes one board input: its ids, on-board hardware number, type codes, usage flag and analog
 * limits, at "system/inputs/" and keyed by board and input id. The int type fields are the
 * serialized values, while the JSON-ignored enum properties cast them for use in code. Status is
 * runtime state that is also kept out of JSON. The two byte-array properties pack the four limit
 * values into bytes, with or without a leading input-number byte.
 */
using System;

namespace Rensato.Jaltetia.Api.Model
{
    public class Input : JaltetiaBase
    {
        public readonly string RESOURCE_URI = "inputs/";
        /// <summary>
        /// Set to 7 in the constructor and exposed only through the getter-only icnGroupId, so
        /// nothing outside the class sets it.
        /// </summary>
        private int _icnGroupId;

        public Input() : base()
        {
            _icnGroupId = 7;
            Status = InputStatus.Off;
        }
        public override string Uri
        {
            // This resolves to "system/inputs/" and SearchUri to "system/inputs/search".
            get { return SYSTEM_URI + RESOURCE_URI; }
        }

        public override string Key
        {
            // Two ids make the key unique: input 5 on board 2 gives "2:5".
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

        /// <summary>
        /// HARDWARE ID
        /// </summary>
        public int hardwareId { get; set; }

        public int type { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public InputType Type
        {
            // Casting does not check that the number names a defined InputType member; unknown
            // numbers pass through unchanged.
            get { return (InputType)type; }
        }

        public int originalType { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public InputType OriginalType
        {
            get { return (InputType)originalType; }
        }

        /// <summary>
        /// 사용=Not display button on map
        /// 사용중지=display button ono map
        /// 출력기를 사용하지 않게 할 때, false로 설정
        /// </summary>
        public bool isUse { get; set; }

        public int blfId { get; set; }

        /// <summary>
        /// gets the icon group identifier
        /// </summary>
        public int icnGroupId
        {
            get { return _icnGroupId; }
        }

        public int debounce { get; set; }

        public int hrul { get; set; }

        public int hrll { get; set; }

        public int lrul { get; set; }

        public int lrll { get; set; }

        public int icvt { get; set; }

        public int signalType { get; set; }

        public int alarmTime { get; set; }

        public byte[] AToDLimitsWithInputNumber
        {
            get
            {
                // Convert.ToByte throws OverflowException for any value outside 0 to 255. When
                // isUse is false, the first byte is 0x80 (128) instead of hardwareId. For example,
                // hardwareId 3 in use with limits 10, 20, 30, 40 gives 3, 10, 20, 30, 40.
                return new byte[]
                {
                    true == isUse ? Convert.ToByte(hardwareId) : byte.Parse("80", System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture),
                    Convert.ToByte(hrul),
                    Convert.ToByte(hrll),
                    Convert.ToByte(lrul),
                    Convert.ToByte(lrll)
                };
            }
        }
        public byte[] AToDLimitsWithOutInputNumber
        {
            get
            {
                return new byte[]
                {
                    Convert.ToByte(hrul),
                    Convert.ToByte(hrll),
                    Convert.ToByte(lrul),
                    Convert.ToByte(lrll)
                };
            }
        }

        /// <summary>
        /// 입력장치 상태
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public InputStatus Status { get; set; }
    }
}
