/*
 * An Interlock resource under the iolinks/interlocks/ path of the system base path, keyed by id.
 * It groups a list of Door objects on one controller between an entry area and an exit area.
 */
using System;
using System.Collections.Generic;


namespace Rensato.Jaltetia.Api.Model
{
    public class Interlock : JaltetiaBase
    {
        private  readonly string RESOURCE_URI = "iolinks/interlocks/";

        public Interlock()
        {
            // type starts at 1, so a newly built interlock sends 1 rather than the int default 0
            // unless a caller changes it.
            type = 1;
        }

        /// <summary>
        /// Get the HTTP uri for this resource
        /// </summary>
        public override string Uri { get { return SYSTEM_URI + RESOURCE_URI; } }
 
        public int id { get; set; } 
        public string name { get; set; } 
        public string description { get; set; } 
        public int controllerId { get; set; } 
        public int type { get; set; } 
        public int entryAreaId { get; set; } 
        public int exitAreaId { get; set; }

        public List<Door> doors { get; set; }

        /// <summary>
        /// Get the key for this resource
        /// </summary>
        public override string Key
        {
            get { return id.ToString(); }
        }

    }
}
