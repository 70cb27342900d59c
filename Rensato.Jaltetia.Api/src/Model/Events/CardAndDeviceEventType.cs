/*
 * Byte-backed subtype codes for card and device events, with display text for each member in a
 * Description attribute. Both enums start at 100, so the same byte means different things in each
 * and is only meaningful together with its enum type.
 */
using System.ComponentModel;

namespace Rensato.Jaltetia.Api.Model.Events
{
    /// <summary>
    /// Only 100 and 101 are defined, so a zero byte matches neither member.
    /// </summary>
    public enum CardEventType : byte
    {
        /// <summary>
        /// The display text differs from the member name, and ToString returns the name, so the
        /// text has to be read from the DescriptionAttribute through reflection.
        /// </summary>
        [Description("Access Granted")]
        GrantAccess = 100,
        [Description("Access Denied")]
        DenyAccess = 101
    }

    /// <summary>
    /// Codes run from 100 to 113 without gaps.
    /// </summary>
    public enum DeviceEventType : byte
    {
        [Description("Tamper Switch Event")]
        TamperSwitch = 100,
        [Description("Tamper Switch Alarm")]
        TamperSwitchAlarm = 101,
        [Description("AC Failure Event")]
        ACFailure = 102,
        [Description("AC Failure Alarm")]
        ACFailureAlarm = 103,
        [Description("Battery Failure Event")]
        BatteryFailure = 104,
        [Description("Battery Failure Alarm")]
        BatteryFailureAlarm = 105,
        [Description("Device Status")]
        DeviceStatus = 106,
        [Description("Reader Tamper Event")]
        ReaderTamper = 107,
        [Description("Tamper Switch Short Circuit Alarm")]
        TamperSwitchShortCircuitAlarm = 108,
        [Description("Tamper Switch Cable Broken Alarm")]
        DoorMonitorCableBrokenAlarm = 109,
        [Description("AC Failure Switch Short Circuit Alarm")]
        ACFailureSwitchShortCircuitAlarm = 110,
        [Description("AC Failure Switch Cable Broken Alarm")]
        ACFailureSwitchCableBrokenAlarm = 111,
        [Description("Battery Failure Switch Short Circuit Alarm")]
        BatteryFailureSwitchShortCircuitAlarm = 112,
        [Description("Battery Failure Switch Cable Broken Alarm")]
        BatteryFailureSwitchCableBrokenAlarm = 113,
    }

}
