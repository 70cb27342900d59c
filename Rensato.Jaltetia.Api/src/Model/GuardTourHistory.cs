/*
 * One guard tour checkpoint result under the advanced base path, keyed by id. It carries the same
 * location fields as GuardTourDetail, plus the expected checkTime with its early and late
 * allowances, the sequence and pscId, and the result and complete flags.
 */
using System;


namespace Rensato.Jaltetia.Api.Model
{
    public class GuardTourHistory : JaltetiaBase
    {
        private  readonly string RESOURCE_URI = "guardtourhistory/";

        public GuardTourHistory()
        {
        } 

        public override string Uri { get { return ADVANCED_URI + RESOURCE_URI; } }
 
        public int id { get; set; }
        public int guardTourId { get; set; }
        public int sequence { get; set; }
        public int pscId { get; set; }
        public int companyId { get; set; }
        public int buildingId { get; set; }
        public int floorId { get; set; }
        public int doorId { get; set; }
        public int readerId { get; set; }
        public int siteId { get; set; }
        public int loopId { get; set; }
        public int deviceId { get; set; }
        public bool useGuardTourSequence { get; set; }
        /// <summary>
        /// startTime and checkedTime are nullable, unlike checkTime, so they can be absent. When
        /// null, the serializer, which ignores nulls, leaves them out of the JSON.
        /// </summary>
        public DateTime?  startTime { get; set; }
        public DateTime checkTime { get; set; }
        public int timeForEarly { get; set; }
        public int timeForLate { get; set; }
        public bool result { get; set; }
        public bool complete { get; set; }
        public string tourCheckPoint { get; set; }
        public DateTime? checkedTime { get; set; }
        public bool isTimeBound { get; set; }
        public int systemId { get; set; }

        public override string Key
        {
            get { return id.ToString(); }
        }
    }
}
