/*
 * Describes a building at "system/buildings/", keyed by its id as text; flrIdList stays null until
 * set, since no constructor creates it.
 */
using System;
using System.Collections.Generic;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// 건물
    /// </summary>
    public class Building : JaltetiaBase
    {
        public override string Uri
        {
            get { return SYSTEM_URI + RESOURCE_URI; }
        }

        public string name { get; set; }
        public string description { get; set; }
        public List<int> flrIdList { get; set; }
        public int id { get; set; }
        /// <summary>
        /// For id 12 the key is "12".
        /// </summary>
        public override string Key { get { return id.ToString(); } }

        private readonly string RESOURCE_URI = "buildings/";
    }
}
