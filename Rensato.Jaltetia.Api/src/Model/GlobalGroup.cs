/*
 * A GlobalGroup resource under the advanced base path, keyed by id, listing the controller ids in
 * the group. The list starts null, so it is left out of serialized JSON until it is set.
 */
using System;
using System.Collections.Generic;


namespace Rensato.Jaltetia.Api.Model
{
    public class GlobalGroup : JaltetiaBase
    {
        private readonly string RESOURCE_URI = "globalgroup/";

        public GlobalGroup()
        {
        }

        public override string Uri { get { return ADVANCED_URI + RESOURCE_URI; } }

        public int id { get; set; }
        public string name { get; set; }
        public List<int> controllers { get; set; }

        public override string Key
        {
            get { return id.ToString(); }
        }
    }
}
