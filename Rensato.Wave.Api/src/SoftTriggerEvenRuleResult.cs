/*
 * Result record for one soft trigger rule operation: rule name, type, operation, success flag, and
 * its jaltetiaId and waveId.
 */
namespace Rensato.Wave.Api
{
    public class SoftTriggerEvenRuleResult
    {
        public string ruleName { get; set; }
        public string type { get; set; }
        public string subType { get; set; }
        public bool isSuccess { get; set; }
        public int jaltetiaId { get; set; }
        public string waveId { get; set; }
        public bool existSaveIdWave { get; set; }
        public string operation { get; set; }
    }
}
