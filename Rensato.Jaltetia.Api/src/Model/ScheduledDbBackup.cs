/*
 * A ScheduledServices entry with id 2 whose backup options are stored as strings in the inherited
 * dataMap. maxBackupFileCount gives a typed int view over the maxCount entry.
 */
using System.Collections.Generic; 
 
namespace Rensato.Jaltetia.Api.Model 
{ 
    /// <summary> 
    /// Represents a Scheduled Backup Service object 
    /// </summary> 
    public class ScheduledDbBackup : ScheduledServices 
    { 
        public ScheduledDbBackup() 
        { 
            dataMap = new Dictionary<string, string>(); 
            dataMap["suffixDateFormat"] = "_yyyyMMdd"; 
            dataMap["fileName"] = "JALTETIA_Backup"; 
            dataMap["fileExtension"] = "bak"; 
            dataMap["maxCount"] = "10"; 
            id = 2; 
        } 
 
        /// <summary> 
        /// Maximum Number of Backup Files to keep 
        /// </summary> 
        public int maxBackupFileCount 
        { 
            get 
            { 
                // The getter falls back to 10 when dataMap is null or has no maxCount entry. If
                // maxCount is present but not an int, TryParse sets num to 0, so "abc" gives 0,
                // not 10.
                int num = 10; 
                if(dataMap != null && dataMap.ContainsKey("maxCount"))
                {
                    int.TryParse(dataMap["maxCount"], out num);
                }
                return num;
            } 
            set 
            {
                // If dataMap has been set to null, the new value is dropped without any error.
                if (dataMap != null)
                {
                    dataMap["maxCount"] = value.ToString();
                }
            } 
        } 
    } 
}
