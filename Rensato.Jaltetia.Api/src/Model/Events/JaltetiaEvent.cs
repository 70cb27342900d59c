using System;
using System.Text;
using Rensato.Jaltetia.Common.Rabbitry;
using Newtonsoft.Json;

namespace Rensato.Jaltetia.Api.Model.Events
{
    /// <summary>
    /// Identifies where an event came from: the source id, the board number and the input/output
    /// index on that board.
    /// </summary>
    [Serializable()]
    public class JaltetiaEventSource
    {
        public int id { get; set; }
        public uint boardNumber { get; set; }
        public uint ioIndex { get; set; }
    }

    /// <summary>
    /// A single access-control event stored under the system events resource. It also exposes a
    /// batch URI for bulk operations.
    /// </summary>
    [Serializable()]
    public class JaltetiaEvent : JaltetiaBase, ISupportBatchOperations
    {
        private JaltetiaEventCode _eventCode;

        public Guid id { get; set; }
        public JaltetiaEventSource source { get; set; }

        /// <summary>
        /// Date and Time of the event at access device level
        /// </summary>
        public DateTime occuredDateTime { get; set; }
        /// <summary>
        /// Date and Time of the event at remote client level
        /// </summary>
        public DateTime receivedDateTime { get; set; }

        public string description { get; set; }

        public object metaData { get; set; }

        public int psnId { get; set; }

        public string cardNumber { get; set; }

        /// <summary>
        /// Local tracking value only; it is never serialised.
        /// </summary>
        [JsonIgnore]
        public Guid correlationId { get; set; }

        /// <summary>
        /// An empty id leaves id as Guid.Empty.
        /// </summary>
        public JaltetiaEvent() : this(string.Empty)
        {

        }

        private readonly string RESOURCE_URI = "events/";

        public JaltetiaEvent(string id)
        {

            if (!string.IsNullOrWhiteSpace(id))
            {
                // A non-empty string that is not a valid GUID throws FormatException.
                this.id = new Guid(id);
            }
            source = new JaltetiaEventSource();
        }

        public JaltetiaEventCode eventCode
        {
            get
            {
                return _eventCode;
            }
            set
            {
                _eventCode = value;

                // The 32-bit code is split into four bytes. On a little-endian machine, 0x01020304
                // gives bytes [04,03,02,01], so systemTypeCode=0x01, typeCode=0x02,
                // subTypeCode=0x03 and extendedTypeCode=0x04. NONE yields all zeros. A code with no
                // name is split the same way.
                byte[] eventCodeBytes = value == JaltetiaEventCode.NONE
                    ? new byte[4]
                    : BitConverter.GetBytes((uint)value);

                systemTypeCode = eventCodeBytes[3];
                typeCode = eventCodeBytes[2];
                subTypeCode = eventCodeBytes[1];
                extendedTypeCode = eventCodeBytes[0];
            }
        }

        /// <summary>
        /// These four bytes are derived from eventCode and are not serialised. Setting them
        /// directly does not change eventCode.
        /// </summary>
        [JsonIgnore]
        public byte systemTypeCode { get; set; }
        [JsonIgnore]
        public byte typeCode { get; set; }
        [JsonIgnore]
        public byte subTypeCode { get; set; }
        [JsonIgnore]
        public byte extendedTypeCode { get; set; }


        public override string Uri
        {
            get { return SYSTEM_URI + RESOURCE_URI; }
        }

        public override string Key
        {
            get { return id.ToString(); }
        }

        public int ack { get; set; }
        [JsonIgnore]
        public JaltetiaAlarmStatus AckStatus
        {
            // The cast is not range-checked, so an unknown ack value becomes an unnamed
            // JaltetiaAlarmStatus.
            get { return (JaltetiaAlarmStatus)ack; }
        }
        public string ackUserId { get; set; }

        [JsonIgnore]
        public string BatchUri
        {
            get { return Uri + BATCH_URL; }
        }
    }
}
