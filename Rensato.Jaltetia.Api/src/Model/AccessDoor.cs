using System;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Access door entry pairing a door with a schedule; it has no resource address of its own, so
    /// Uri reports the shared no-resource path.
    /// </summary>
    public class AccessDoor : JaltetiaBase
    {
        /// <summary>
        /// The Door's unique id
        /// </summary>
        public int doorId { get; set; }

        /// <summary>
        /// The Schedule assigned to the Door Group
        /// </summary>
        /// 
        public int scheduleId { get; set; }

        public override string Uri
        {
            get { return INVALID_URI; }
        }

        public override string Key
        {
            // For door 1 with schedule 23 the key is "1:23".
            get { return doorId.ToString() + ":" + scheduleId.ToString(); }
        }
    }
}
