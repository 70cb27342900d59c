/*
 * Models an area resource addressed under the system URI, with its id, name, description and the
 * doors it contains. Key exposes the integer id as a string.
 */
namespace Rensato.Jaltetia.Api.Model
{
    using System;
    using System.Collections.Generic;

    public class Area : JaltetiaBase
    {
        private readonly string RESOURCE_URI = "areas/";

        public Area()
        {
            // Starting with an empty list means a newly built area has a non-null doors list that
            // callers can add to at once, though the public setter can still replace it with null.
            this.doors = new List<AreaDoor>();
        }

        public override string Uri => SYSTEM_URI + RESOURCE_URI;

        public int id { get; set; }

        public string name { get; set; }

        public string description { get; set; }

        public List<AreaDoor> doors { get; set; }

        public override string Key => id.ToString();
    }

    public class AreaDoor
    {
        public int id { get; set; }

        public AreaDoor()
        {
        }
    }
}
