/*
 * A lift access group under the system base path, keyed by id. It pairs a company and a schedule
 * with per-lift floor selections, where each LiftAccessFloor names one lift and the blfIds chosen
 * for it.
 */
using System;
using System.Collections.Generic;


namespace Rensato.Jaltetia.Api.Model
{
    public class LiftAccessGroup : JaltetiaBase
    {
        public LiftAccessGroup()
        {
            // The list starts empty, as blfIds does in LiftAccessFloor, so entries can be added
            // without a null check.
            liftAccessFloors = new List<LiftAccessFloor>();
        }

        private readonly string RESOURCE_URI = "lifts/accessgroups/";

        public override string Uri { get { return SYSTEM_URI + RESOURCE_URI; } }

        public override string Key { get { return id.ToString(); } }

        public Int32 id { get; set; }
        public Int32 groupId { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public Int32 companyId { get; set; }
        public List<LiftAccessFloor> liftAccessFloors { get; set; }
        public Int32 scheduleId { get; set; }
    }

    public class LiftAccessFloor
    {
        public LiftAccessFloor()
        {
            blfIds = new List<int>();
        }
        public int liftId { get; set; }
        public List<int> blfIds { get; set; }
    }
}
