/*
 * Base for every API model: each subclass supplies its resource Uri and a Key string, and
 * SearchUri is derived from Uri. The path prefixes end in a slash, so SYSTEM_URI + "doors/" yields
 * "system/doors/".
 */
using System;

namespace Rensato.Jaltetia.Api.Model
{
    // Jaltetia API Model에서 사용할 기본 기능 제공
    [Serializable]
    public abstract class JaltetiaBase
    {
        protected readonly string SYSTEM_URI = "system/";
        protected readonly string OPERATIONS_URI = "operations/";
        protected readonly string ACCESS_URI = "access/";
        protected readonly string INVALID_URI = "noresource/";
        protected readonly string AUTH_URL = "auth/";
        protected readonly string SERVER_URL = "server/";       
        protected readonly string SEARCH_URL = "search";
        protected readonly string CARDDESIGN_URL = "carddesign/";
        protected readonly string REPORTS_URL = "reports/";
        protected readonly string BATCH_URL = "batch/";
        protected readonly string TOOLS_URI = "tools/";
        protected readonly string VISITORMANAGEMENT_URI = "apps/vm/";
        protected readonly string ADVANCED_URI = "advanced/";



        /// <summary>
        /// Runs before each subclass constructor body, so a subclass may overwrite SystemId
        /// afterwards.
        /// </summary>
        public JaltetiaBase()
        {
            SystemId = 0;
        }

        [System.ComponentModel.Browsable(false)]
        [Newtonsoft.Json.JsonIgnore]
        public JaltetiaException JaltetiaException { get; set; }

        /// <summary>
        /// JsonIgnore keeps these computed members out of serialized payloads and Browsable(false)
        /// hides them from property grids, so only the data properties travel.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [Newtonsoft.Json.JsonIgnore]
        public abstract string Uri { get; }

        [System.ComponentModel.Browsable(false)]
        [Newtonsoft.Json.JsonIgnore]
        public virtual string SearchUri { get { return Uri + SEARCH_URL; } }

        [System.ComponentModel.Browsable(false)]
        [Newtonsoft.Json.JsonIgnore]
        public abstract string Key { get; }

        public int SystemId { get; set; }

    }
}
