/*
 * One checkpoint of a guard tour, linked to its GuardTour by guardTourId and ordered within it by
 * guardTourIndex. The location is given both as a company, building, floor, door and reader chain
 * and as site, loop and device ids. The check time comes with early and late allowances given in
 * seconds.
 */
using System;


namespace Rensato.Jaltetia.Api.Model
{
    public class GuardTourDetail : JaltetiaBase
    {
        private  readonly string RESOURCE_URI = "guardtourdetail/";

        public GuardTourDetail()
        {
        } 

        public override string Uri { get { return ADVANCED_URI + RESOURCE_URI; } }
 
        public int id { get; set; } //use this object's id as unique key
        public int guardTourId {get; set;} 
        public int guardTourIndex { get; set; } //current index in guardTour sequence
        public int companyId {get; set;}
        public int buildingId {get; set;}
        public int floorId { get; set; }
        public int doorId { get; set; }
        public int readerId { get; set; }
        public int siteId { get; set; }
        public int loopId { get; set; }
        public int deviceId { get; set; }
        public DateTime gtdCheckTime {get; set;}
        public int gtdAllowedTimeForEarly { get; set; } //seconds
        public int gtdAllowedTimeForLate { get; set; } //seconds
        public string gtdCheckPointId { get; set; }
        public int systemId { get; set; }

        public override string Key
        {
            get { return id.ToString(); }
        }
    }
}
