/*
 * Models a soft-trigger event rule under the WAVE path: a name, the WAVE rule id, events and
 * source ids, an action type with its data content, a server id, a source type and a delete flag.
 * The full constructor fills eleven fields, leaving type, actionTypeId, ruleEvents and resourceIds
 * at their defaults. comment and schedule start as empty strings rather than null.
 */
namespace Rensato.Jaltetia.Api.Model
{
    using System.Collections.Generic;

    public class SoftTriggerEventRule : JaltetiaBase
    {
        // API문서 URI
        private readonly string RESOURCE_URI = "softtrigger/";
        private readonly string WAVE_URI = "/wave/";
        public SoftTriggerEventRule()
        {
            
        }
        public SoftTriggerEventRule(int id, string name, string waveRuleId, List<string> events, List<int> sourceIds, string parammeter, bool needDelete, int actionType, string dataContent, string WAVEServerId, int sourceType)
        {
            this.id = id;
            this.name = name;
            this.waveRuleId = waveRuleId;
            this.events = events;
            this.sourceIds = sourceIds;
            this.parammeter = parammeter;
            this.needDelete = needDelete;
            this.actionType = actionType;
            this.dataContent = dataContent;
            // The WAVEServerId argument is stored in serverWAVEId, so the parameter and property
            // names differ.
            this.serverWAVEId = WAVEServerId;
            this.sourceType = sourceType;
        }

        // API문서 URI
        public override string Uri => WAVE_URI + RESOURCE_URI;

        public override string Key => id.ToString();

        public int id { get; set; }

        public string name { get; set; }

        // 1: General / 2:fixed
        public int type { get; set; }

        public int actionTypeId { get; set; }

        public List<string> ruleEvents { get; set; }

        public List<string> resourceIds { get; set; }

        public string waveRuleId { get; set; }

        public string parammeter { get; set; }

        public List<string> events { get; set; }

        public List<int> sourceIds { get; set; }
        /// <summary>
        /// The empty-string defaults keep comment and schedule non-null even when never set.
        /// </summary>
        public string comment { get; set; } = "";

        public string schedule { get; set; } = "";

        public bool needDelete { get; set; }

        public int actionType { get; set; }

        public string dataContent { get; set; }

        public string serverWAVEId { get; set; }

        public int sourceType { get; set; }
    }
}
