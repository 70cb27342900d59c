/*
 * A Lift resource under the system base path, keyed by id. It ties one controller and building
 * (bldId) to its floor ids, the relay outputs in its LiftRelay list and the LiftReader entries
 * attached to it.
 */
using System;
using System.Collections.Generic;


namespace Rensato.Jaltetia.Api.Model
{
    public class Lift : JaltetiaBase
    {
        private  readonly string RESOURCE_URI = "lifts/";

        public Lift()
        {
            // All three lists start empty, so callers can add to them at once. The serializer then
            // sends [] instead of leaving the field out, as it does for nulls.
            relays = new List<LiftRelay>();
            readers = new List<LiftReader>();
            floors = new List<int>();
        } 

        public override string Uri { get { return SYSTEM_URI + RESOURCE_URI; } }
 
        public int id { get; set; } 
        public string name { get; set; } 
        public string description { get; set; } 
        public int controllerId { get; set; } 
        public int bldId { get; set; }
        public int startSioIdx { get; set; }
        public int startRelayNum { get; set; }

        public List<int> floors { get; set; }
        public List<LiftRelay> relays { get; set; } 
        public List<LiftReader> readers { get; set; }

        public override string Key { get { return id.ToString(); } }
    }

    /// <summary>
    /// Maps one relay output, given as a board and an output number, to a blfId, and holds a
    /// schedule id in disabledScheduleId.
    /// </summary>
    public class LiftRelay
    {
        public LiftRelay()
        {
        }

        public int boardId { get; set; }
        public int outputNo { get; set; }
        public int blfId { get; set; }
        public int disabledScheduleId { get; set; }
    }
}
