using System.Collections.Generic; 
 
namespace Rensato.Jaltetia.Api.Model 
{ 
    /// <summary> 
    /// Represents a Scheduled Event Delete Service object 
    /// </summary> 
    public class ScheduledEventDelete : ScheduledServices 
    { 
        /// <summary>
        /// Fixed id 1 selects the event-delete job, which runs daily by default.
        /// </summary>
        public ScheduledEventDelete() 
        { 
            dataMap = new Dictionary<string, string>();
            // Each event class is kept for 3 days unless changed.
            dataMap["AUDIT"] = "3";
            dataMap["IO"] = "3";
            dataMap["ALARM"] = "3";
            dataMap["ACCESS"] = "3";
            id = 1; 
            frequencyType = JaltetiaScheduleFrequency.Daily.ToString(); 
        }

        /// <summary> 
        /// Number of days to keep Access events, 
        /// Use 0 for events of that type to never be deleted, 
        /// 1,2...30 to delete after that many days.
        /// </summary> 
        public string accessPeriod
        {
            get
            {
                return getValueForKey("ACCESS");
            }
            set
            {
                setValueForKey("ACCESS", value);
            }
        } 
        /// <summary> 
        /// Number of days to keep Alarm events, 
        /// Use 0 for events of that type to never be deleted, 
        /// 1,2...30 to delete after that many days. 
        /// </summary> 
        public string alarmPeriod
        {
            get
            {
                return getValueForKey("ALARM");
            }
            set 
            { 
                setValueForKey("ALARM", value);
            } 
        } 
        /// <summary> 
        /// Number of days to keep IO events, 
        /// Use 0 for events of that type to never be deleted, 
        /// 1,2...30 to delete after that many days. 
        /// </summary> 
        public string ioPeriod
        {
            get
            {
                return getValueForKey("IO");
            }
            set
            {
                setValueForKey("IO", value);
            } 
        } 
        /// <summary> 
        /// Number of days to keep Audit events, 
        /// Use 0 for events of that type to never be deleted, 
        /// 1,2...30 to delete after that many days. 
        /// </summary> 
        public string auditPeriod
        {
            get
            {
                return getValueForKey("AUDIT");
            }
            set 
            {
                setValueForKey("AUDIT", value);
            } 
        }
        /// <summary>
        /// Falls back to "3", matching the constructor default, when the key is absent; it assumes
        /// dataMap is not null.
        /// </summary>
        private string getValueForKey(string key)
        {
            if(dataMap.ContainsKey(key))
            {
                return dataMap[key];
            }
            return "3";
        }
        /// <summary>
        /// Overwrites or adds the key; the value is not checked against the 0 to 30 range described
        /// above.
        /// </summary>
        private void setValueForKey(string key, string value)
        {
            dataMap[key] = value;
        }
    } 
}
