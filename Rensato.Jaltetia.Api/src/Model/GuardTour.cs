/*
 * The header record of a guard tour under the advanced base path, keyed by id. It names the tour
 * within a company and holds the useGuardTourSequence and useCheckTime flags. GuardTourDetail
 * records point back to it through guardTourId.
 */
using System;


namespace Rensato.Jaltetia.Api.Model
{
    public class GuardTour : JaltetiaBase
    {
        private  readonly string RESOURCE_URI = "guardtour/";

        public GuardTour()
        {
        } 

        public override string Uri { get { return ADVANCED_URI + RESOURCE_URI; } }
 
        public int id { get; set; } 
        public int companyId { get; set; } 
        public string guardTourName { get; set; } 
        public bool useGuardTourSequence { get; set; } 
        public bool useCheckTime { get; set; } 

        public override string Key
        {
            get { return id.ToString(); }
        }
    }
}
