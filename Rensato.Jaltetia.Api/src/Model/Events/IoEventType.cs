/*
 * Names sixteen input/output event kinds as byte codes 100 to 115, each with a Description text
 * that can be read through its DescriptionAttribute, while ToString still gives the member name.
 * Members come in pairs by input: signal and alarm pairs start at 100, and short-circuit and
 * cable-broken pairs start at 108.
 */
using System.ComponentModel;

namespace Rensato.Jaltetia.Api.Model.Events
{
    #region Io Event Types Code enum

    /// <summary>
    /// Io Event Types Code
    /// </summary>
    public enum IoEventType : byte
    {
        /// <summary>
        /// For input k (0 input point, 1 break glass, 2 panic button, 3 lock monitor), the signal
        /// is 100+2k and the alarm is 101+2k, so panic button gives 104 and 105.
        /// </summary>
        [Description("Input Point Signal")]
        InputPointSignal = 100,
        [Description("Input Point Alarm")]
        InputPointAlarm = 101,
        [Description("Break Glass Signal")]
        BreakGlassSignal = 102,
        [Description("Break Glass Alarm")]
        BreakGlassAlarm = 103,


        [Description("Panic Button Signal")]
        PanicButtonSignal = 104,
        [Description("Panic Button Alarm")]
        PanicButtonAlarm = 105,

        [Description("Lock Monitor Signal")]
        LockMonitorSignal = 106,
        [Description("Lock Monitor Alarm")]
        LockMonitorAlarm = 107,


        /// <summary>
        /// The short-circuit and cable-broken codes keep the same input order: short circuit is
        /// 108+2k and cable broken is 109+2k, so lock monitor gives 114 and 115.
        /// </summary>
        [Description("Input Point Switch Short Circuit Alarm")]
        InputPointSwitchShortCircuitAlarm = 108,
        [Description("Input Point Switch Cable Broken Alarm")]
        InputPointSwitchCableBrokenAlarm = 109,

        [Description("Break Glass Switch Short Circuit Alarm")]
        BreakGlassSwitchShortCircuitAlarm = 110,
        [Description("Break Glass Switch Cable Broken Alarm")]
        BreakGlassSwitchCableBrokenAlarm = 111,


        [Description("Panic Button Switch Short Circuit Alarm")]
        PanicButtonSwitchShortCircuitAlarm = 112,
        [Description("Panic Button Switch Cable Broken Alarm")]
        PanicButtonSwitchCableBrokenAlarm = 113,

        [Description("Lock Monitor Switch Short Circuit Alarm")]
        LockMonitorSwitchShortCircuitAlarm = 114,
        [Description("Lock Monitor Switch Cable Broken Alarm")]
        LockMonitorSwitchCableBrokenAlarm = 115
    }
    #endregion
}
