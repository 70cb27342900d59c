/*
 * Byte-backed subtype codes for I/O changes, granted and denied access, and door events, with
 * display text for each member in a Description attribute. Every enum starts at 100 and values
 * repeat across enums, so a raw byte must be read together with its enum type. No enum here has a
 * member for 0.
 */
using System.ComponentModel;

namespace Rensato.Jaltetia.Api.Model.Events
{
    /// <summary>
    /// Only 100 and 200 are used, leaving a gap of 100 instead of the consecutive codes found
    /// elsewhere; both values fit within the byte limit of 255.
    /// </summary>
    public enum IoEventStatus : byte
    {
        [Description("Occured")]
        Occured = 100,
        [Description("Released")]
        Released = 200
    }

    /// <summary>
    /// Grant kinds run from 100 to 104 without gaps.
    /// </summary>
    public enum GrantAccessType : byte
    {
        [Description("Normal Access")]
        Normal = 100,
        [Description("Extended Access")]
        Extended = 101,
        [Description("In Schedule Elevator Access")]
        InSchedule = 102,
        [Description("Out Schedule Elevator Access")]
        OutSchedule = 103,
        [Description("MultiMan Access")]
        MultiMan = 104,
    }
    /// <summary>
    /// Deny reasons run from 100 to 109 without gaps; the Description texts carry wording that
    /// differs from the member names.
    /// </summary>
    public enum DenyAccessType : byte
    {
        [Description("Unknow Card/Pin")]
        CardOrPinNotFound = 100,
        [Description("Unconfigured Reader")]
        UnknownReader = 101,
        [Description("Deleted Card/Pin")]
        CardOrPinDeleted = 102,
        [Description("Access Door Error")]
        NoDoorAccess = 103,
        [Description("Time Schedule Error")]
        InvalidSchedule = 104,
        [Description("Wrong Pin Entered")]
        WrongPin = 105,
        [Description("Schedules/DoorGroups Configuration Error")]
        DoorGroupOrScheduleNotConfigured = 106,
        [Description("Inactive Card")]
        CardNotActive = 107,
        [Description("Access MultiMan Error")]
        NoMultiManAccess = 108,
        [Description("MultiMan Sequence Error")]
        InvalidMultiManSequence = 109,
    }

    /// <summary>
    /// Codes run from 100 to 111; the alarm variants 104 and 105 follow the plain held and forced
    /// signals 102 and 103.
    /// </summary>
    public enum DoorEventType : byte
    {
        [Description("Rex button Event")]
        RexSwitchSignal = 100,
        [Description("Door Switch Signal")]
        DoorSwitchSignal = 101,
        [Description("Over Time Door Open")]
        DoorHeld = 102,
        [Description("Forced Door Open")]
        ForcedDoorOpen = 103,
        [Description("Door Held Alarm")]
        DoorHeldAlarm = 104,
        [Description("Door Forced Alarm")]
        DoorForcedAlarm = 105,
        [Description("Door UnLock")]
        DoorUnLock = 106,
        [Description("Door Not Use")]
        DoorNotUse = 107,
        [Description("Door Monitor Short Circuit Alarm")]
        DoorMonitorShortCircuitAlarm = 108,
        [Description("Door Monitor Cable Broken Alarm")]
        DoorMonitorCableBrokenAlarm = 109,
        [Description("Rex Switch Short Circuit Alarm")]
        RexSwitchShortCircuitAlarm = 110,
        [Description("Rex Switch Cable Broken Alarm")]
        RexSwitchCableBrokenAlarm = 111,
    }
}
