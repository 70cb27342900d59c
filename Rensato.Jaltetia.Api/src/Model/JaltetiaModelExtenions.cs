/*
 * Sorts JaltetiaEventCode values into overlapping categories by checking whether a code appears in
 * one of several fixed static lists. Each public extension method reads exactly one list, and all
 * but IsAlarm return List.Contains on it directly, so the answer depends only on list membership,
 * not on the enum's numeric value or order. One code can belong to many categories at once;
 * GrantElevatorAccess, for instance, is in the normal, card, card-id, elevator and wave-door
 * lists. The lists are built by static initialisers before first use and are only read afterwards,
 * so no call order is required. readonly fixes only which list each field refers to, but the shown
 * methods never add or remove entries, so membership stays as initialised.
 */
using Rensato.Jaltetia.Api.Model.Events;
using System.Collections.Generic;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// JALTETIA model extension methods
    /// </summary>
    public static class JaltetiaModelExtenions
    {
        /// <summary>
        /// The codes IsAlarm treats as non-alarms. Membership here is the whole rule, so anything
        /// left out reports as an alarm, including NONE, DeviceDisconnected, every DenyAccess code
        /// and every AlarmOccured or AlarmCleared code. The panic-button and break-glass entries
        /// are only the Released signals, so PanicButtonSignalOccurred reports true while
        /// PanicButtonSignalReleased reports false. A new enum member that is not added here is an
        /// alarm by default.
        /// </summary>
        static readonly List<JaltetiaEventCode> _normalEvents = new List<JaltetiaEventCode>
        {
            JaltetiaEventCode.GrantAccessNormal,
            JaltetiaEventCode.GrantAccessExtended,
            JaltetiaEventCode.GrantElevatorAccess,
            JaltetiaEventCode.GrantMultiManAccess,

            JaltetiaEventCode.RexSwitchSignalOccured,
            JaltetiaEventCode.RexSwitchSignalReleased,

            JaltetiaEventCode.InputPointSignalOccurred,
            JaltetiaEventCode.InputPointSignalReleased,

            JaltetiaEventCode.DoorSwitchSignalOccured,
            JaltetiaEventCode.DoorSwitchSignalReleased,

            JaltetiaEventCode.DeviceConnected,

            JaltetiaEventCode.DoorUnLockedOccured,
            JaltetiaEventCode.DoorUnLockedReleased,

            JaltetiaEventCode.PanicButtonSignalReleased,
            JaltetiaEventCode.BreakGlassSignalReleased,
        };

        /// <summary>
        /// A strict subset of _cardEvents: it lacks DenyAccessCardOrPinNotFound,
        /// DenyAccessUnknownReader and DenyAccessWrongPin. As a result,
        /// IsCardIdEvent(DenyAccessWrongPin) is false while IsCardEvent(DenyAccessWrongPin) is
        /// true.
        /// </summary>
        static readonly List<JaltetiaEventCode> _cardIdEvents = new List<JaltetiaEventCode>
        {
            JaltetiaEventCode.GrantAccessNormal,
            JaltetiaEventCode.GrantAccessExtended,
            JaltetiaEventCode.GrantElevatorAccess,
            JaltetiaEventCode.GrantMultiManAccess,
            JaltetiaEventCode.DenyAccessCardOrPinDeleted,
            JaltetiaEventCode.DenyAccessNoDoorAccess,
            JaltetiaEventCode.DenyAccessNoDoorSchedule,
            JaltetiaEventCode.DenyAccessDoorGroupOrScheduleNotConfigured,
            JaltetiaEventCode.DenyAccessCardNotActive,
            JaltetiaEventCode.DenyAccessInvalidMultiManSequence,
            JaltetiaEventCode.DenyAccessNoMultiManAccess,
            JaltetiaEventCode.AntiPassbackViolated
        };

        /// <summary>
        /// The four grant codes, every DenyAccess code named in this class, and
        /// AntiPassbackViolated. Every entry of _cardIdEvents is also here, so with the lists as
        /// written, IsCardIdEvent returning true implies IsCardEvent returns true.
        /// </summary>
        static readonly List<JaltetiaEventCode> _cardEvents = new List<JaltetiaEventCode>
        {
            JaltetiaEventCode.GrantAccessNormal,
            JaltetiaEventCode.GrantAccessExtended,
            JaltetiaEventCode.GrantElevatorAccess,
            JaltetiaEventCode.GrantMultiManAccess,
            JaltetiaEventCode.DenyAccessCardOrPinNotFound,
            JaltetiaEventCode.DenyAccessUnknownReader,
            JaltetiaEventCode.DenyAccessCardOrPinDeleted,
            JaltetiaEventCode.DenyAccessNoDoorAccess,
            JaltetiaEventCode.DenyAccessNoDoorSchedule,
            JaltetiaEventCode.DenyAccessWrongPin,
            JaltetiaEventCode.DenyAccessDoorGroupOrScheduleNotConfigured,
            JaltetiaEventCode.DenyAccessCardNotActive,
            JaltetiaEventCode.DenyAccessInvalidMultiManSequence,
            JaltetiaEventCode.DenyAccessNoMultiManAccess,
            JaltetiaEventCode.AntiPassbackViolated
        };

        /// <summary>
        /// The eight tamper-switch codes: the signal pair, plus occurred and cleared for the plain,
        /// short-circuit and cable-broken alarms. The same eight appear in _deviceEvents and
        /// _inputStatusEvents, while _autoRefreshInputEvents holds only six of them. ReaderTamper
        /// codes are not here, so IsTamperEvent(ReaderTamperOccured) is false even though
        /// IsDeviceEvent(ReaderTamperOccured) is true.
        /// </summary>
        static readonly List<JaltetiaEventCode> _tamperEvents = new List<JaltetiaEventCode>
        {
            JaltetiaEventCode.TamperSwitchSignalOccured,
            JaltetiaEventCode.TamperSwitchSignalReleased,
            JaltetiaEventCode.TamperSwitchAlarmOccured,
            JaltetiaEventCode.TamperSwitchAlarmCleared,
            JaltetiaEventCode.TamperSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.TamperSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.TamperSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.TamperSwitchCableBrokenAlarmCleared
        };

        /// <summary>
        /// The same eight-code shape as the tamper list, for AC failure. The identical codes
        /// reappear in _deviceEvents and _inputStatusEvents.
        /// </summary>
        static readonly List<JaltetiaEventCode> _aCFailEvents = new List<JaltetiaEventCode>
        {
            JaltetiaEventCode.ACFailureSignalOccured,
            JaltetiaEventCode.ACFailureSignalReleased,
            JaltetiaEventCode.ACFailureAlarmOccured,
            JaltetiaEventCode.ACFailureAlarmCleared,
            JaltetiaEventCode.ACFailureSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.ACFailureSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.ACFailureSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.ACFailureSwitchCableBrokenAlarmCleared
        };

        /// <summary>
        /// The same eight-code shape again, for battery failure, mirrored in _deviceEvents and
        /// _inputStatusEvents.
        /// </summary>
        static readonly List<JaltetiaEventCode> _batteryFailEvents = new List<JaltetiaEventCode>
        {
            JaltetiaEventCode.BatteryFailureSignalOccured,
            JaltetiaEventCode.BatteryFailureSignalReleased,
            JaltetiaEventCode.BatteryFailureAlarmOccured,
            JaltetiaEventCode.BatteryFailureAlarmCleared,
            JaltetiaEventCode.BatteryFailureSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.BatteryFailureSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.BatteryFailureSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.BatteryFailureSwitchCableBrokenAlarmCleared
        };

        /// <summary>
        /// The eight input-point codes. _ioEvents holds the same eight in a different order, which
        /// makes no difference because Contains ignores order. So IsNormalInputEvent returning true
        /// implies IsIOEvent returns true.
        /// </summary>
        static readonly List<JaltetiaEventCode> _normalInputEvents = new List<JaltetiaEventCode>
        {
            JaltetiaEventCode.InputPointSignalOccurred,
            JaltetiaEventCode.InputPointSignalReleased,
            JaltetiaEventCode.InputPointAlarmOccured,
            JaltetiaEventCode.InputPointAlarmCleared,
            JaltetiaEventCode.InputPointSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.InputPointSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.InputPointSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.InputPointSwitchCableBrokenAlarmCleared
        };

        /// <summary>
        /// Six break-glass codes: the signal pair, the alarm pair, and only the Occured variants of
        /// the short-circuit and cable-broken alarms. BreakGlassSwitchShortCircuitAlarmCleared and
        /// BreakGlassSwitchCableBrokenAlarmCleared are therefore not members here, though _ioEvents
        /// and _inputStatusEvents both include them.
        /// </summary>
        static readonly List<JaltetiaEventCode> _breakGlassrEvents = new List<JaltetiaEventCode>
        {
            JaltetiaEventCode.BreakGlassSignalOccurred,
            JaltetiaEventCode.BreakGlassSignalReleased,
            JaltetiaEventCode.BreakGlassAlarmOccurred,
            JaltetiaEventCode.BreakGlassAlarmCleared,
            JaltetiaEventCode.BreakGlassSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.BreakGlassSwitchCableBrokenAlarmOccured
        };

        /// <summary>
        /// The same six-code shape as the break-glass list, for the panic button. The two Cleared
        /// switch-fault codes are likewise absent here but present in _ioEvents and
        /// _inputStatusEvents.
        /// </summary>
        static readonly List<JaltetiaEventCode> _panicButtonEvents = new List<JaltetiaEventCode>
        {
            JaltetiaEventCode.PanicButtonSignalOccurred,
            JaltetiaEventCode.PanicButtonSignalReleased,
            JaltetiaEventCode.PanicButtonAlarmOccurred,
            JaltetiaEventCode.PanicButtonAlarmCleared,
            JaltetiaEventCode.PanicButtonSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.PanicButtonSwitchCableBrokenAlarmOccured
        };

        /// <summary>
        /// Holds only GrantElevatorAccess, so IsElevatorEvent amounts to a single-code equality
        /// check done as a list lookup.
        /// </summary>
        static readonly List<JaltetiaEventCode> _elevatorEvents = new List<JaltetiaEventCode>
        {
            JaltetiaEventCode.GrantElevatorAccess
        };

        /// <summary>
        /// Input-point, break-glass, panic-button and lock-monitor codes, eight of each including
        /// both the Occured and Cleared switch-fault codes, 32 in all. Lock-monitor codes appear
        /// only here, in _inputStatusEvents and in _autoRefreshInputEvents; no narrower per-device
        /// list covers them.
        /// </summary>
        static readonly List<JaltetiaEventCode> _ioEvents = new List<JaltetiaEventCode>
        {
            JaltetiaEventCode.InputPointSignalOccurred,
            JaltetiaEventCode.InputPointSignalReleased,
            JaltetiaEventCode.InputPointAlarmOccured,
            JaltetiaEventCode.InputPointAlarmCleared,
            JaltetiaEventCode.InputPointSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.InputPointSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.InputPointSwitchCableBrokenAlarmCleared,
            JaltetiaEventCode.InputPointSwitchShortCircuitAlarmCleared,

            JaltetiaEventCode.BreakGlassSignalOccurred,
            JaltetiaEventCode.BreakGlassSignalReleased,
            JaltetiaEventCode.BreakGlassAlarmOccurred,
            JaltetiaEventCode.BreakGlassAlarmCleared,
            JaltetiaEventCode.BreakGlassSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.BreakGlassSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.BreakGlassSwitchCableBrokenAlarmCleared,
            JaltetiaEventCode.BreakGlassSwitchShortCircuitAlarmCleared,

            JaltetiaEventCode.PanicButtonSignalOccurred,
            JaltetiaEventCode.PanicButtonSignalReleased,
            JaltetiaEventCode.PanicButtonAlarmOccurred,
            JaltetiaEventCode.PanicButtonAlarmCleared,
            JaltetiaEventCode.PanicButtonSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.PanicButtonSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.PanicButtonSwitchCableBrokenAlarmCleared,
            JaltetiaEventCode.PanicButtonSwitchShortCircuitAlarmCleared,

            JaltetiaEventCode.LockMonitorSignalOccurred,
            JaltetiaEventCode.LockMonitorSignalReleased,
            JaltetiaEventCode.LockMonitorAlarmOccurred,
            JaltetiaEventCode.LockMonitorAlarmCleared,
            JaltetiaEventCode.LockMonitorSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.LockMonitorSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.LockMonitorSwitchCableBrokenAlarmCleared,
            JaltetiaEventCode.LockMonitorSwitchShortCircuitAlarmCleared,
        };

        /// <summary>
        /// Device-level codes: the full tamper, AC-failure and battery-failure sets, the
        /// reader-tamper pair and the connect/disconnect pair. This makes it the union of
        /// _tamperEvents, _aCFailEvents, _batteryFailEvents and _deviceStatusEvents, plus
        /// ReaderTamperOccured and ReaderTamperReleased. A code added to one of those smaller lists
        /// but not here would make IsDeviceEvent disagree with the narrower test.
        /// </summary>
        static readonly List<JaltetiaEventCode> _deviceEvents = new List<JaltetiaEventCode>
        {
            JaltetiaEventCode.TamperSwitchSignalOccured,
            JaltetiaEventCode.TamperSwitchSignalReleased,
            JaltetiaEventCode.TamperSwitchAlarmOccured,
            JaltetiaEventCode.TamperSwitchAlarmCleared,
            JaltetiaEventCode.TamperSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.TamperSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.TamperSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.TamperSwitchCableBrokenAlarmCleared,

            JaltetiaEventCode.ACFailureSignalOccured,
            JaltetiaEventCode.ACFailureSignalReleased,
            JaltetiaEventCode.ACFailureAlarmOccured,
            JaltetiaEventCode.ACFailureAlarmCleared,
            JaltetiaEventCode.ACFailureSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.ACFailureSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.ACFailureSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.ACFailureSwitchCableBrokenAlarmCleared,

            JaltetiaEventCode.BatteryFailureSignalOccured,
            JaltetiaEventCode.BatteryFailureSignalReleased,
            JaltetiaEventCode.BatteryFailureAlarmOccured,
            JaltetiaEventCode.BatteryFailureAlarmCleared,
            JaltetiaEventCode.BatteryFailureSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.BatteryFailureSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.BatteryFailureSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.BatteryFailureSwitchCableBrokenAlarmCleared,
            JaltetiaEventCode.ReaderTamperOccured,
            JaltetiaEventCode.ReaderTamperReleased,
            JaltetiaEventCode.DeviceConnected,
            JaltetiaEventCode.DeviceDisconnected
        };

        /// <summary>
        /// Just the connect/disconnect pair. _waveControllerEvents holds the same two codes, so
        /// IsDeviceStatusEvent and IsWaveControllerEvent give the same answer for every code.
        /// </summary>
        static readonly List<JaltetiaEventCode> _deviceStatusEvents = new List<JaltetiaEventCode>
        {
            JaltetiaEventCode.DeviceConnected,
            JaltetiaEventCode.DeviceDisconnected
        };

        /// <summary>
        /// The full rex-switch and door-switch sets (eight each), the held and forced alarm pairs,
        /// the unlocked pair and DoorNotUseOccured. It contains every entry of
        /// _doorSwitchStatusEvents, _rexSwitchStatusEvents and _autoRefreshDoorEvents, so a true
        /// result from any of those predicates implies IsDoorEvent is also true.
        /// </summary>
        static readonly List<JaltetiaEventCode> _doorEvents = new List<JaltetiaEventCode>
        {
            JaltetiaEventCode.RexSwitchSignalOccured,
            JaltetiaEventCode.RexSwitchSignalReleased,
            JaltetiaEventCode.RexSwitchAlarmOccured,
            JaltetiaEventCode.RexSwitchAlarmCleared,
            JaltetiaEventCode.RexSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.RexSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.RexSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.RexSwitchCableBrokenAlarmCleared,

            JaltetiaEventCode.DoorSwitchSignalOccured,
            JaltetiaEventCode.DoorSwitchSignalReleased,
            JaltetiaEventCode.DoorSwitchAlarmOccured,
            JaltetiaEventCode.DoorSwitchAlarmCleared,
            JaltetiaEventCode.DoorSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.DoorSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.DoorSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.DoorSwitchCableBrokenAlarmCleared,

            JaltetiaEventCode.DoorHeldAlarmOccured,
            JaltetiaEventCode.DoorHeldAlarmReleased,
            JaltetiaEventCode.DoorForcedAlarmOccured,
            JaltetiaEventCode.DoorForcedAlarmReleased,
            JaltetiaEventCode.DoorUnLockedOccured,
            JaltetiaEventCode.DoorUnLockedReleased,
            JaltetiaEventCode.DoorNotUseOccured
        };

        /// <summary>
        /// Nine groups of eight switch codes, 72 in all: tamper, AC failure, battery failure, input
        /// point, door switch, rex switch, break glass, panic button and lock monitor. Unlike
        /// _deviceEvents it has no reader-tamper or connect/disconnect codes, and unlike
        /// _doorEvents it has no held, forced, unlocked or not-used codes. Every entry of the
        /// tamper, AC, battery, normal-input, door-switch, rex-switch, break-glass and panic-button
        /// lists is also here.
        /// </summary>
        static readonly List<JaltetiaEventCode> _inputStatusEvents = new List<JaltetiaEventCode>
        {
            JaltetiaEventCode.TamperSwitchSignalOccured,
            JaltetiaEventCode.TamperSwitchSignalReleased,
            JaltetiaEventCode.TamperSwitchAlarmOccured,
            JaltetiaEventCode.TamperSwitchAlarmCleared,
            JaltetiaEventCode.TamperSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.TamperSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.TamperSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.TamperSwitchCableBrokenAlarmCleared,

            JaltetiaEventCode.ACFailureSignalOccured,
            JaltetiaEventCode.ACFailureSignalReleased,
            JaltetiaEventCode.ACFailureAlarmOccured,
            JaltetiaEventCode.ACFailureAlarmCleared,
            JaltetiaEventCode.ACFailureSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.ACFailureSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.ACFailureSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.ACFailureSwitchCableBrokenAlarmCleared,

            JaltetiaEventCode.BatteryFailureSignalOccured,
            JaltetiaEventCode.BatteryFailureSignalReleased,
            JaltetiaEventCode.BatteryFailureAlarmOccured,
            JaltetiaEventCode.BatteryFailureAlarmCleared,
            JaltetiaEventCode.BatteryFailureSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.BatteryFailureSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.BatteryFailureSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.BatteryFailureSwitchCableBrokenAlarmCleared,

            JaltetiaEventCode.InputPointSignalOccurred,
            JaltetiaEventCode.InputPointSignalReleased,
            JaltetiaEventCode.InputPointAlarmOccured,
            JaltetiaEventCode.InputPointAlarmCleared,
            JaltetiaEventCode.InputPointSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.InputPointSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.InputPointSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.InputPointSwitchCableBrokenAlarmCleared,

            JaltetiaEventCode.DoorSwitchSignalOccured,
            JaltetiaEventCode.DoorSwitchSignalReleased,
            JaltetiaEventCode.DoorSwitchAlarmOccured,
            JaltetiaEventCode.DoorSwitchAlarmCleared,
            JaltetiaEventCode.DoorSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.DoorSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.DoorSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.DoorSwitchCableBrokenAlarmCleared,

            JaltetiaEventCode.RexSwitchSignalOccured,
            JaltetiaEventCode.RexSwitchSignalReleased,
            JaltetiaEventCode.RexSwitchAlarmOccured,
            JaltetiaEventCode.RexSwitchAlarmCleared,
            JaltetiaEventCode.RexSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.RexSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.RexSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.RexSwitchCableBrokenAlarmCleared,

            JaltetiaEventCode.BreakGlassSignalOccurred,
            JaltetiaEventCode.BreakGlassSignalReleased,
            JaltetiaEventCode.BreakGlassAlarmOccurred,
            JaltetiaEventCode.BreakGlassAlarmCleared,
            JaltetiaEventCode.BreakGlassSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.BreakGlassSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.BreakGlassSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.BreakGlassSwitchCableBrokenAlarmCleared,

            JaltetiaEventCode.PanicButtonSignalOccurred,
            JaltetiaEventCode.PanicButtonSignalReleased,
            JaltetiaEventCode.PanicButtonAlarmOccurred,
            JaltetiaEventCode.PanicButtonAlarmCleared,
            JaltetiaEventCode.PanicButtonSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.PanicButtonSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.PanicButtonSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.PanicButtonSwitchCableBrokenAlarmCleared,

            JaltetiaEventCode.LockMonitorSignalOccurred,
            JaltetiaEventCode.LockMonitorSignalReleased,
            JaltetiaEventCode.LockMonitorAlarmOccurred,
            JaltetiaEventCode.LockMonitorAlarmCleared,
            JaltetiaEventCode.LockMonitorSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.LockMonitorSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.LockMonitorSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.LockMonitorSwitchCableBrokenAlarmCleared
        };

        /// <summary>
        /// The eight door-switch codes, identical to the door-switch block in _doorEvents and in
        /// _inputStatusEvents.
        /// </summary>
        static readonly List<JaltetiaEventCode> _doorSwitchStatusEvents = new List<JaltetiaEventCode>
        {
            JaltetiaEventCode.DoorSwitchSignalOccured,
            JaltetiaEventCode.DoorSwitchSignalReleased,
            JaltetiaEventCode.DoorSwitchAlarmOccured,
            JaltetiaEventCode.DoorSwitchAlarmCleared,
            JaltetiaEventCode.DoorSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.DoorSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.DoorSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.DoorSwitchCableBrokenAlarmCleared
        };

        /// <summary>
        /// The eight rex-switch codes, identical to the rex-switch block in _doorEvents and in
        /// _inputStatusEvents.
        /// </summary>
        static readonly List<JaltetiaEventCode> _rexSwitchStatusEvents = new List<JaltetiaEventCode>
        {
            JaltetiaEventCode.RexSwitchSignalOccured,
            JaltetiaEventCode.RexSwitchSignalReleased,
            JaltetiaEventCode.RexSwitchAlarmOccured,
            JaltetiaEventCode.RexSwitchAlarmCleared,
            JaltetiaEventCode.RexSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.RexSwitchShortCircuitAlarmCleared,
            JaltetiaEventCode.RexSwitchCableBrokenAlarmOccured,
            JaltetiaEventCode.RexSwitchCableBrokenAlarmCleared
        };

        /// <summary>
        /// Holds only NONE. NONE is also absent from _normalEvents, so IsAlarm(NONE) is true as
        /// well; a caller that wants NONE kept out of alarm handling has to test IsHiddenEvent
        /// separately.
        /// </summary>
        static readonly List<JaltetiaEventCode> _hiddenEvents = new List<JaltetiaEventCode>
        {
            JaltetiaEventCode.NONE
        };

        /// <summary>
        /// The codes tested by IsWaveDoorEvent: every _cardEvents code except
        /// DenyAccessUnknownReader, plus the door-switch signal pair, the unlocked pair, the held
        /// and forced alarm pairs, DoorNotUseOccured and the reader-tamper pair. Of the door switch
        /// it takes only the signal pair, not its alarm or fault codes.
        /// </summary>
        static readonly List<JaltetiaEventCode> _waveDoorEvents = new List<JaltetiaEventCode>
        {
            // card in/out
            JaltetiaEventCode.GrantAccessNormal,
            JaltetiaEventCode.GrantAccessExtended,
            JaltetiaEventCode.GrantElevatorAccess,
            JaltetiaEventCode.GrantMultiManAccess,

            // card invalid
            JaltetiaEventCode.DoorSwitchSignalOccured,
            JaltetiaEventCode.DoorSwitchSignalReleased,
            JaltetiaEventCode.DoorUnLockedOccured,
            JaltetiaEventCode.DoorUnLockedReleased,
            JaltetiaEventCode.DenyAccessCardOrPinNotFound,
            JaltetiaEventCode.DenyAccessCardNotActive,
            JaltetiaEventCode.DenyAccessCardOrPinDeleted,
            JaltetiaEventCode.DenyAccessNoDoorAccess,
            JaltetiaEventCode.DenyAccessNoDoorSchedule,
            JaltetiaEventCode.DenyAccessWrongPin,
            JaltetiaEventCode.DenyAccessDoorGroupOrScheduleNotConfigured,
            JaltetiaEventCode.DenyAccessCardNotActive,
            JaltetiaEventCode.DenyAccessNoMultiManAccess,
            JaltetiaEventCode.DenyAccessInvalidMultiManSequence,
            JaltetiaEventCode.AntiPassbackViolated,

            // alarm && alert
            JaltetiaEventCode.DoorHeldAlarmOccured,
            JaltetiaEventCode.DoorHeldAlarmReleased,
            JaltetiaEventCode.DoorForcedAlarmOccured,
            JaltetiaEventCode.DoorForcedAlarmReleased,
            JaltetiaEventCode.DoorNotUseOccured,

            JaltetiaEventCode.ReaderTamperOccured,
            JaltetiaEventCode.ReaderTamperReleased
        };

        /// <summary>
        /// Connect/disconnect only, the same two codes as _deviceStatusEvents.
        /// </summary>
        static readonly List<JaltetiaEventCode> _waveControllerEvents = new List<JaltetiaEventCode>
        {
            // status
            JaltetiaEventCode.DeviceConnected,
            JaltetiaEventCode.DeviceDisconnected,
        };

        /// <summary>
        /// The held, forced and unlocked pairs. Each of these six codes is also in _doorEvents.
        /// </summary>
        static readonly List<JaltetiaEventCode> _autoRefreshDoorEvents = new List<JaltetiaEventCode>
        {
            JaltetiaEventCode.DoorHeldAlarmOccured,
            JaltetiaEventCode.DoorHeldAlarmReleased,
            JaltetiaEventCode.DoorForcedAlarmOccured,
            JaltetiaEventCode.DoorForcedAlarmReleased,
            JaltetiaEventCode.DoorUnLockedOccured,
            JaltetiaEventCode.DoorUnLockedReleased
        };

        /// <summary>
        /// Nine switch groups (rex switch, door switch, tamper, AC failure, battery failure, input
        /// point, break glass, panic button and lock monitor) with six codes each. Each group has
        /// the signal pair, the alarm pair, and the Occured short-circuit and cable-broken codes,
        /// but no Cleared variant of those two. The list also holds DoorHeldAlarmOccured,
        /// DoorForcedAlarmOccured and the unlocked pair, but not the held or forced Released codes.
        /// So IsAutoRefreshInputEvent(DoorHeldAlarmReleased) is false while
        /// IsAutoRefreshDoorEvent(DoorHeldAlarmReleased) is true.
        /// </summary>
        static readonly List<JaltetiaEventCode> _autoRefreshInputEvents = new List<JaltetiaEventCode>
        {
            // RexSwitch
            JaltetiaEventCode.RexSwitchSignalOccured,
            JaltetiaEventCode.RexSwitchSignalReleased,
            JaltetiaEventCode.RexSwitchAlarmOccured,
            JaltetiaEventCode.RexSwitchAlarmCleared,
            JaltetiaEventCode.RexSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.RexSwitchCableBrokenAlarmOccured,
            // DoorSwitch
            JaltetiaEventCode.DoorSwitchSignalOccured,
            JaltetiaEventCode.DoorSwitchSignalReleased,
            JaltetiaEventCode.DoorSwitchAlarmOccured,
            JaltetiaEventCode.DoorSwitchAlarmCleared,
            JaltetiaEventCode.DoorSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.DoorSwitchCableBrokenAlarmOccured,

            // Door
            JaltetiaEventCode.DoorHeldAlarmOccured,
            JaltetiaEventCode.DoorForcedAlarmOccured,

            JaltetiaEventCode.DoorUnLockedOccured,
            JaltetiaEventCode.DoorUnLockedReleased,

            // TamperSwitch
            JaltetiaEventCode.TamperSwitchSignalOccured,
            JaltetiaEventCode.TamperSwitchSignalReleased,
            JaltetiaEventCode.TamperSwitchAlarmOccured,
            JaltetiaEventCode.TamperSwitchAlarmCleared,
            JaltetiaEventCode.TamperSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.TamperSwitchCableBrokenAlarmOccured,

            // ACFailureSwitch
            JaltetiaEventCode.ACFailureSignalOccured,
            JaltetiaEventCode.ACFailureSignalReleased,
            JaltetiaEventCode.ACFailureAlarmOccured,
            JaltetiaEventCode.ACFailureAlarmCleared,
            JaltetiaEventCode.ACFailureSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.ACFailureSwitchCableBrokenAlarmOccured,

            // BatteryFailureSwitch
            JaltetiaEventCode.BatteryFailureSignalOccured,
            JaltetiaEventCode.BatteryFailureSignalReleased,
            JaltetiaEventCode.BatteryFailureAlarmOccured,
            JaltetiaEventCode.BatteryFailureAlarmCleared,
            JaltetiaEventCode.BatteryFailureSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.BatteryFailureSwitchCableBrokenAlarmOccured,

            // InputPoint
            JaltetiaEventCode.InputPointSignalOccurred,
            JaltetiaEventCode.InputPointSignalReleased,
            JaltetiaEventCode.InputPointAlarmOccured,
            JaltetiaEventCode.InputPointAlarmCleared,
            JaltetiaEventCode.InputPointSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.InputPointSwitchCableBrokenAlarmOccured,

            // BreakGlass
            JaltetiaEventCode.BreakGlassSignalOccurred,
            JaltetiaEventCode.BreakGlassSignalReleased,
            JaltetiaEventCode.BreakGlassAlarmOccurred,
            JaltetiaEventCode.BreakGlassAlarmCleared,
            JaltetiaEventCode.BreakGlassSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.BreakGlassSwitchCableBrokenAlarmOccured,

            // PanicButton
            JaltetiaEventCode.PanicButtonSignalOccurred,
            JaltetiaEventCode.PanicButtonSignalReleased,
            JaltetiaEventCode.PanicButtonAlarmOccurred,
            JaltetiaEventCode.PanicButtonAlarmCleared,
            JaltetiaEventCode.PanicButtonSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.PanicButtonSwitchCableBrokenAlarmOccured,

            // LockMonitor
            JaltetiaEventCode.LockMonitorSignalOccurred,
            JaltetiaEventCode.LockMonitorSignalReleased,
            JaltetiaEventCode.LockMonitorAlarmOccurred,
            JaltetiaEventCode.LockMonitorAlarmCleared,
            JaltetiaEventCode.LockMonitorSwitchShortCircuitAlarmOccured,
            JaltetiaEventCode.LockMonitorSwitchCableBrokenAlarmOccured
        };

        /// <summary>
        /// Returns true for every code not in _normalEvents, so the result comes from what that
        /// list omits. For example, GrantAccessNormal is listed, so it gives false, while
        /// DenyAccessWrongPin and DeviceDisconnected are not listed, so they give true. Likewise
        /// DoorSwitchSignalOccured gives false but DoorSwitchAlarmOccured gives true.
        /// </summary>
        public static bool IsAlarm(this JaltetiaEventCode eventCode)
        {
            return !_normalEvents.Contains(eventCode);
        }

        /// <summary>
        /// Covers the four field-device groups in _ioEvents. Lock-monitor codes return true here
        /// but are in none of the lists behind IsNormalInputEvent, IsBreakGlassrEvent or
        /// IsPanicButtonEvent.
        /// </summary>
        public static bool IsIOEvent(this JaltetiaEventCode eventCode)
        {
            // Every check in this class is a linear List.Contains scan using the enum's default
            // equality. An undefined numeric value cast to JaltetiaEventCode simply returns false,
            // except in IsAlarm, where it returns true.
            return _ioEvents.Contains(eventCode);
        }

        /// <summary>
        /// True for door-switch, rex-switch, held, forced, unlocked and not-used codes. No grant or
        /// denial code is in _doorEvents, so even DenyAccessNoDoorAccess returns false here.
        /// </summary>
        public static bool IsDoorEvent(this JaltetiaEventCode eventCode)
        {
            return _doorEvents.Contains(eventCode);
        }

        /// <summary>
        /// Broader than IsTamperEvent, IsACFailEvent, IsBatteryFailEvent and IsDeviceStatusEvent
        /// combined, because _deviceEvents is their union plus the reader-tamper pair.
        /// ReaderTamperOccured therefore returns true here and false from all four of those.
        /// </summary>
        public static bool IsDeviceEvent(this JaltetiaEventCode eventCode)
        {
            return _deviceEvents.Contains(eventCode);
        }

        /// <summary>
        /// The narrower card test. For the three denials absent from _cardIdEvents (card or PIN not
        /// found, unknown reader, wrong PIN) it returns false while IsCardEvent returns true.
        /// </summary>
        public static bool IsCardIdEvent(this JaltetiaEventCode eventCode)
        {
            return _cardIdEvents.Contains(eventCode);
        }

        /// <summary>
        /// True for the four grants, all DenyAccess codes and AntiPassbackViolated, which makes it
        /// a superset of IsCardIdEvent.
        /// </summary>
        public static bool IsCardEvent(this JaltetiaEventCode eventCode)
        {
            return _cardEvents.Contains(eventCode);
        }

        /// <summary>
        /// Covers tamper-switch codes only; ReaderTamperOccured and ReaderTamperReleased return
        /// false here.
        /// </summary>
        public static bool IsTamperEvent(this JaltetiaEventCode eventCode)
        {
            return _tamperEvents.Contains(eventCode);
        }

        /// <summary>
        /// AC-failure codes only. Each of them also makes IsDeviceEvent and IsInputStatusEvent
        /// true.
        /// </summary>
        public static bool IsACFailEvent(this JaltetiaEventCode eventCode)
        {
            return _aCFailEvents.Contains(eventCode);
        }

        /// <summary>
        /// Battery-failure codes only. Each of them also makes IsDeviceEvent and IsInputStatusEvent
        /// true.
        /// </summary>
        public static bool IsBatteryFailEvent(this JaltetiaEventCode eventCode)
        {
            return _batteryFailEvents.Contains(eventCode);
        }

        /// <summary>
        /// Input-point codes only. Each of them also satisfies IsIOEvent and IsInputStatusEvent.
        /// </summary>
        public static bool IsNormalInputEvent(this JaltetiaEventCode eventCode)
        {
            return _normalInputEvents.Contains(eventCode);
        }

        /// <summary>
        /// Uses the six-code break-glass list, so the two Cleared switch-fault codes give false
        /// here but true from IsIOEvent and IsInputStatusEvent.
        /// </summary>
        public static bool IsBreakGlassrEvent(this JaltetiaEventCode eventCode)
        {
            return _breakGlassrEvents.Contains(eventCode);
        }
        /// <summary>
        /// Uses the six-code panic-button list. PanicButtonSwitchShortCircuitAlarmCleared is false
        /// here but true from IsIOEvent.
        /// </summary>
        public static bool IsPanicButtonEvent(this JaltetiaEventCode eventCode)
        {
            return _panicButtonEvents.Contains(eventCode);
        }

        /// <summary>
        /// Gives the same answers as IsWaveControllerEvent, since both lists hold exactly
        /// DeviceConnected and DeviceDisconnected.
        /// </summary>
        public static bool IsDeviceStatusEvent(this JaltetiaEventCode eventCode)
        {
            return _deviceStatusEvents.Contains(eventCode);
        }

        /// <summary>
        /// True only for GrantElevatorAccess, which also makes IsCardEvent, IsCardIdEvent and
        /// IsWaveDoorEvent true, and IsAlarm false.
        /// </summary>
        public static bool IsElevatorEvent(this JaltetiaEventCode eventCode)
        {
            return _elevatorEvents.Contains(eventCode);
        }

        /// <summary>
        /// The widest switch test, over 72 codes. It is false for reader tamper,
        /// connect/disconnect, grants, denials, and the door held, forced, unlocked and not-used
        /// codes.
        /// </summary>
        public static bool IsInputStatusEvent(this JaltetiaEventCode eventCode)
        {
            return _inputStatusEvents.Contains(eventCode);
        }

        /// <summary>
        /// Door-switch codes only. Each of them also satisfies IsDoorEvent and IsInputStatusEvent.
        /// </summary>
        public static bool IsDoorSwitchStatusEvent(this JaltetiaEventCode eventCode)
        {
            return _doorSwitchStatusEvents.Contains(eventCode);
        }

        /// <summary>
        /// True only for NONE, which IsAlarm also reports as an alarm.
        /// </summary>
        public static bool IsHiddenEvent(this JaltetiaEventCode eventCode)
        {
            return _hiddenEvents.Contains(eventCode);
        }

        /// <summary>
        /// Mixes card grants and denials with selected door codes, so it differs from IsDoorEvent.
        /// DoorSwitchAlarmOccured is false here but true there, and GrantAccessNormal is true here
        /// but false there.
        /// </summary>
        public static bool IsWaveDoorEvent(this JaltetiaEventCode eventCode)
        {
            return _waveDoorEvents.Contains(eventCode);
        }

        /// <summary>
        /// Connect/disconnect only, giving the same result as IsDeviceStatusEvent for every code.
        /// </summary>
        public static bool IsWaveControllerEvent(this JaltetiaEventCode eventCode)
        {
            return _waveControllerEvents.Contains(eventCode);
        }

        /// <summary>
        /// Held, forced and unlocked pairs only. Every code that returns true here also returns
        /// true from IsDoorEvent.
        /// </summary>
        public static bool IsAutoRefreshDoorEvent(this JaltetiaEventCode eventCode)
        {
            return _autoRefreshDoorEvents.Contains(eventCode);
        }

        /// <summary>
        /// Six codes per switch group plus four door codes. The Cleared short-circuit and
        /// cable-broken codes return false, as do DoorHeldAlarmReleased and
        /// DoorForcedAlarmReleased.
        /// </summary>
        public static bool IsAutoRefreshInputEvent(this JaltetiaEventCode eventCode)
        {
            return _autoRefreshInputEvents.Contains(eventCode);
        }

        /// <summary>
        /// Rex-switch codes only. Each of them also satisfies IsDoorEvent and IsInputStatusEvent.
        /// </summary>
        public static bool IsRexSwitchStatusEvent(this JaltetiaEventCode eventCode)
        {
            return _rexSwitchStatusEvents.Contains(eventCode);
        }
    }
}
