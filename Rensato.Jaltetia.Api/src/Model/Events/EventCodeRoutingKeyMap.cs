/*
 * Maps each event code to a dot-separated routing key of the form Prefix.PacsEvent.Category.Name.
 * Category is CardEvent, DeviceEvent, DoorEvent or IOEvent, and Name mostly repeats the enum
 * member name. A static constructor fills one private dictionary a single time, before the first
 * lookup, and nothing changes it afterwards. GetRoutingKeyForGivenEvent is the only way to read
 * the dictionary, through a plain indexed lookup. A new event code therefore needs one more Add
 * call here, with a key that follows the same segment layout as its neighbours.
 */
using System.Collections.Generic;

namespace Rensato.Jaltetia.Api.Model.Events
{
    public static class EventCodeRoutingKeyMap
    {
        /// <summary>
        /// Keyed by the enum, so each code has at most one key, but nothing checks that two codes
        /// get different key strings. It is private and written only in the static constructor, so
        /// its contents stay fixed for the life of the process.
        /// </summary>
        static private Dictionary<JaltetiaEventCode, string> _eventCodeRoutingMap;

        /// <summary>
        /// The runtime runs this once, before the first call to GetRoutingKeyForGivenEvent.
        /// Dictionary.Add throws ArgumentException when a code is added twice. Thrown from a static
        /// constructor, that surfaces as TypeInitializationException, and every later use of the
        /// class throws as well, so one duplicated line stops routing for all events, not just one.
        /// </summary>
        static EventCodeRoutingKeyMap()
        {
            // Entries are added in groups by category; the order of the Add calls has no effect on
            // lookups.
            _eventCodeRoutingMap = new Dictionary<JaltetiaEventCode, string>();

            // NONE and OperatorAction sit under the JaltetiaCommand prefix, not JaltetiaEvent. A
            // subscription pattern beginning with JaltetiaEvent will not receive them.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.NONE,
                "JaltetiaCommand.NONE");
            // OperatorAction's key has a PacsEventType segment where event keys have PacsEvent, so
            // its path differs from event keys in both the first and the second segment.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.OperatorAction,
                "JaltetiaCommand.PacsEventType.OperatorAction");
            // Card events start here. Every key up to AntiPassbackViolated has CardEvent as its
            // third segment, and each grant key's last segment begins with GrantAccess.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.GrantAccessNormal,
                "JaltetiaEvent.PacsEvent.CardEvent.GrantAccessNormal");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.GrantAccessExtended,
                "JaltetiaEvent.PacsEvent.CardEvent.GrantAccessExtended");
            // The last segment of this key is GrantAccessInScheduleElevator, not the member name
            // GrantElevatorAccess. A key rebuilt from the enum name would not match the string
            // held here.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.GrantElevatorAccess,
                "JaltetiaEvent.PacsEvent.CardEvent.GrantAccessInScheduleElevator");
            // Likewise, GrantMultiManAccess maps to GrantAccessMultiMan, with Access moved into
            // the middle.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.GrantMultiManAccess,
                "JaltetiaEvent.PacsEvent.CardEvent.GrantAccessMultiMan");
            // Each denial key's last segment begins with DenyAccess, so grants and denials can be
            // told apart by that prefix alone.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DenyAccessCardOrPinNotFound,
                "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessCardOrPinNotFound");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DenyAccessUnknownReader,
                "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessUnknownReader");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DenyAccessCardOrPinDeleted,
                "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessCardOrPinDeleted");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DenyAccessNoDoorAccess,
                "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessNoDoorAccess");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DenyAccessNoDoorSchedule,
                "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessNoDoorSchedule");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DenyAccessWrongPin,
                "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessWrongPin");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DenyAccessDoorGroupOrScheduleNotConfigured,
                "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessDoorGroupOrScheduleNotConfigured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DenyAccessCardNotActive,
                "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessCardNotActive");
            // DenyAccessNoMultiManAccess drops the trailing Access from its key, which ends in
            // DenyAccessNoMultiMan.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DenyAccessNoMultiManAccess,
                "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessNoMultiMan");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DenyAccessInvalidMultiManSequence,
                "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessInvalidMultiManSequence");
            // Anti-passback is filed as a card event, but its name begins with neither GrantAccess
            // nor DenyAccess.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.AntiPassbackViolated,
                "JaltetiaEvent.PacsEvent.CardEvent.AntiPassbackViolated");
            // Device events start here under DeviceEvent. Tamper switch, AC failure and battery
            // failure each get eight keys: signal occurred and released, alarm occurred and
            // cleared, then a short-circuit alarm and a cable-broken alarm, each occurred and
            // cleared.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.TamperSwitchSignalOccured,
                "JaltetiaEvent.PacsEvent.DeviceEvent.TamperSwitchSignalOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.TamperSwitchSignalReleased,
                "JaltetiaEvent.PacsEvent.DeviceEvent.TamperSwitchSignalReleased");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.TamperSwitchAlarmOccured,
                "JaltetiaEvent.PacsEvent.DeviceEvent.TamperSwitchAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.TamperSwitchAlarmCleared,
                "JaltetiaEvent.PacsEvent.DeviceEvent.TamperSwitchAlarmCleared");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.TamperSwitchShortCircuitAlarmOccured,
                "JaltetiaEvent.PacsEvent.DeviceEvent.TamperSwitchShortCircuitAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.TamperSwitchShortCircuitAlarmCleared,
                "JaltetiaEvent.PacsEvent.DeviceEvent.TamperSwitchShortCircuitAlarmCleared");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.TamperSwitchCableBrokenAlarmOccured,
                "JaltetiaEvent.PacsEvent.DeviceEvent.TamperSwitchCableBrokenAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.TamperSwitchCableBrokenAlarmCleared,
                "JaltetiaEvent.PacsEvent.DeviceEvent.TamperSwitchCableBrokenAlarmCleared");
            // AC failure follows the tamper switch layout, with the ACFailure prefix on every
            // name.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.ACFailureSignalOccured,
                "JaltetiaEvent.PacsEvent.DeviceEvent.ACFailureSignalOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.ACFailureSignalReleased,
                "JaltetiaEvent.PacsEvent.DeviceEvent.ACFailureSignalReleased");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.ACFailureAlarmOccured,
                "JaltetiaEvent.PacsEvent.DeviceEvent.ACFailureAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.ACFailureAlarmCleared,
                "JaltetiaEvent.PacsEvent.DeviceEvent.ACFailureAlarmCleared");
            // For AC failure and battery failure, only the short-circuit and cable-broken keys add
            // the word Switch to the name, as in ACFailureSwitchShortCircuitAlarmOccured. The
            // signal and alarm keys do not.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.ACFailureSwitchShortCircuitAlarmOccured,
                "JaltetiaEvent.PacsEvent.DeviceEvent.ACFailureSwitchShortCircuitAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.ACFailureSwitchShortCircuitAlarmCleared,
                "JaltetiaEvent.PacsEvent.DeviceEvent.ACFailureSwitchShortCircuitAlarmCleared");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.ACFailureSwitchCableBrokenAlarmOccured,
                "JaltetiaEvent.PacsEvent.DeviceEvent.ACFailureSwitchCableBrokenAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.ACFailureSwitchCableBrokenAlarmCleared,
                "JaltetiaEvent.PacsEvent.DeviceEvent.ACFailureSwitchCableBrokenAlarmCleared");
            // Battery failure repeats the AC failure layout under the BatteryFailure prefix.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.BatteryFailureSignalOccured,
                "JaltetiaEvent.PacsEvent.DeviceEvent.BatteryFailureSignalOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.BatteryFailureSignalReleased,
                "JaltetiaEvent.PacsEvent.DeviceEvent.BatteryFailureSignalReleased");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.BatteryFailureAlarmOccured,
                "JaltetiaEvent.PacsEvent.DeviceEvent.BatteryFailureAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.BatteryFailureAlarmCleared,
                "JaltetiaEvent.PacsEvent.DeviceEvent.BatteryFailureAlarmCleared");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.BatteryFailureSwitchShortCircuitAlarmOccured,
                "JaltetiaEvent.PacsEvent.DeviceEvent.BatteryFailureSwitchShortCircuitAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.BatteryFailureSwitchShortCircuitAlarmCleared,
                "JaltetiaEvent.PacsEvent.DeviceEvent.BatteryFailureSwitchShortCircuitAlarmCleared");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.BatteryFailureSwitchCableBrokenAlarmOccured,
                "JaltetiaEvent.PacsEvent.DeviceEvent.BatteryFailureSwitchCableBrokenAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.BatteryFailureSwitchCableBrokenAlarmCleared,
                "JaltetiaEvent.PacsEvent.DeviceEvent.BatteryFailureSwitchCableBrokenAlarmCleared");
            // Connection state keys carry an extra leading StatusEvent segment. Patterns anchored
            // on JaltetiaEvent as the first segment do not match these two.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DeviceConnected,
                "StatusEvent.JaltetiaEvent.PacsEvent.DeviceEvent.DeviceConnected");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DeviceDisconnected,
                "StatusEvent.JaltetiaEvent.PacsEvent.DeviceEvent.DeviceDisconnected");
            // Reader tamper has only an occurred and released pair. It is filed under DeviceEvent,
            // not DoorEvent, even though the switch keys that follow are door events.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.ReaderTamperOccured,
                "JaltetiaEvent.PacsEvent.DeviceEvent.ReaderTamperOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.ReaderTamperReleased,
                "JaltetiaEvent.PacsEvent.DeviceEvent.ReaderTamperReleased");
            // Door events start here under DoorEvent. Rex switch and door switch use the same
            // eight-key layout as the device switches above.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.RexSwitchSignalOccured,
                "JaltetiaEvent.PacsEvent.DoorEvent.RexSwitchSignalOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.RexSwitchSignalReleased,
                "JaltetiaEvent.PacsEvent.DoorEvent.RexSwitchSignalReleased");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.RexSwitchAlarmOccured,
                "JaltetiaEvent.PacsEvent.DoorEvent.RexSwitchAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.RexSwitchAlarmCleared,
                "JaltetiaEvent.PacsEvent.DoorEvent.RexSwitchAlarmCleared");
            // So do the short-circuit and cable-broken keys for the same switch.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.RexSwitchShortCircuitAlarmOccured,
                "JaltetiaEvent.PacsEvent.DoorEvent.RexSwitchShortCircuitAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.RexSwitchShortCircuitAlarmCleared,
                "JaltetiaEvent.PacsEvent.DoorEvent.RexSwitchShortCircuitAlarmCleared");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.RexSwitchCableBrokenAlarmOccured,
                "JaltetiaEvent.PacsEvent.DoorEvent.RexSwitchCableBrokenAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.RexSwitchCableBrokenAlarmCleared,
                "JaltetiaEvent.PacsEvent.DoorEvent.RexSwitchCableBrokenAlarmCleared");
            // Door switch repeats the Rex switch layout under the DoorSwitch prefix.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DoorSwitchSignalOccured,
                "JaltetiaEvent.PacsEvent.DoorEvent.DoorSwitchSignalOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DoorSwitchSignalReleased,
                "JaltetiaEvent.PacsEvent.DoorEvent.DoorSwitchSignalReleased");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DoorSwitchAlarmOccured,
                "JaltetiaEvent.PacsEvent.DoorEvent.DoorSwitchAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DoorSwitchAlarmCleared,
                "JaltetiaEvent.PacsEvent.DoorEvent.DoorSwitchAlarmCleared");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DoorSwitchShortCircuitAlarmOccured,
                "JaltetiaEvent.PacsEvent.DoorEvent.DoorSwitchShortCircuitAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DoorSwitchShortCircuitAlarmCleared,
                "JaltetiaEvent.PacsEvent.DoorEvent.DoorSwitchShortCircuitAlarmCleared");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DoorSwitchCableBrokenAlarmOccured,
                "JaltetiaEvent.PacsEvent.DoorEvent.DoorSwitchCableBrokenAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DoorSwitchCableBrokenAlarmCleared,
                "JaltetiaEvent.PacsEvent.DoorEvent.DoorSwitchCableBrokenAlarmCleared");
            // The held, forced and unlocked conditions end in Released rather than Cleared, so
            // matching on a Cleared suffix misses them.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DoorHeldAlarmOccured,
                "JaltetiaEvent.PacsEvent.DoorEvent.DoorHeldAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DoorHeldAlarmReleased,
                "JaltetiaEvent.PacsEvent.DoorEvent.DoorHeldAlarmReleased");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DoorForcedAlarmOccured,
                "JaltetiaEvent.PacsEvent.DoorEvent.DoorForcedAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DoorForcedAlarmReleased,
                "JaltetiaEvent.PacsEvent.DoorEvent.DoorForcedAlarmReleased");
            // These keys keep the capital L of DoorUnLocked exactly as written.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DoorUnLockedOccured,
                "JaltetiaEvent.PacsEvent.DoorEvent.DoorUnLockedOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DoorUnLockedReleased,
                "JaltetiaEvent.PacsEvent.DoorEvent.DoorUnLockedReleased");
            // DoorNotUseOccured is the only door key here with no matching Released or Cleared
            // key.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.DoorNotUseOccured,
                "JaltetiaEvent.PacsEvent.DoorEvent.DoorNotUseOccured");
            // IO events start here under IOEvent. Input point, break glass, panic button and lock
            // monitor each get the eight-key layout. This signal key spells Occurred with a double
            // r while the alarm key below uses Occured, so each spelling must be copied from its
            // own line rather than inferred from a neighbour.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.InputPointSignalOccurred,
                "JaltetiaEvent.PacsEvent.IOEvent.InputPointSignalOccurred");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.InputPointSignalReleased,
                "JaltetiaEvent.PacsEvent.IOEvent.InputPointSignalReleased");
            // Input point alarm keys go back to the single-r Occured spelling.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.InputPointAlarmOccured,
                "JaltetiaEvent.PacsEvent.IOEvent.InputPointAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.InputPointAlarmCleared,
                "JaltetiaEvent.PacsEvent.IOEvent.InputPointAlarmCleared");
            // So do the input point short-circuit and cable-broken keys.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.InputPointSwitchShortCircuitAlarmOccured,
                "JaltetiaEvent.PacsEvent.IOEvent.InputPointSwitchShortCircuitAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.InputPointSwitchShortCircuitAlarmCleared,
                "JaltetiaEvent.PacsEvent.IOEvent.InputPointSwitchShortCircuitAlarmCleared");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.InputPointSwitchCableBrokenAlarmOccured,
                "JaltetiaEvent.PacsEvent.IOEvent.InputPointSwitchCableBrokenAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.InputPointSwitchCableBrokenAlarmCleared,
                "JaltetiaEvent.PacsEvent.IOEvent.InputPointSwitchCableBrokenAlarmCleared");
            // Break glass, panic button and lock monitor spell Occurred with a double r in both
            // their signal and alarm keys, but Occured in their short-circuit and cable-broken
            // keys.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.BreakGlassSignalOccurred,
                "JaltetiaEvent.PacsEvent.IOEvent.BreakGlassSignalOccurred");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.BreakGlassSignalReleased,
                "JaltetiaEvent.PacsEvent.IOEvent.BreakGlassSignalReleased");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.BreakGlassAlarmOccurred,
                "JaltetiaEvent.PacsEvent.IOEvent.BreakGlassAlarmOccurred");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.BreakGlassAlarmCleared,
                "JaltetiaEvent.PacsEvent.IOEvent.BreakGlassAlarmCleared");
            // The switch-fault keys use the single-r Occured spelling again.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.BreakGlassSwitchShortCircuitAlarmOccured,
                "JaltetiaEvent.PacsEvent.IOEvent.BreakGlassSwitchShortCircuitAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.BreakGlassSwitchShortCircuitAlarmCleared,
                "JaltetiaEvent.PacsEvent.IOEvent.BreakGlassSwitchShortCircuitAlarmCleared");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.BreakGlassSwitchCableBrokenAlarmOccured,
                "JaltetiaEvent.PacsEvent.IOEvent.BreakGlassSwitchCableBrokenAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.BreakGlassSwitchCableBrokenAlarmCleared,
                "JaltetiaEvent.PacsEvent.IOEvent.BreakGlassSwitchCableBrokenAlarmCleared");
            // Panic button repeats the break glass layout and spellings.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.PanicButtonSignalOccurred,
                "JaltetiaEvent.PacsEvent.IOEvent.PanicButtonSignalOccurred");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.PanicButtonSignalReleased,
                "JaltetiaEvent.PacsEvent.IOEvent.PanicButtonSignalReleased");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.PanicButtonAlarmOccurred,
                "JaltetiaEvent.PacsEvent.IOEvent.PanicButtonAlarmOccurred");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.PanicButtonAlarmCleared,
                "JaltetiaEvent.PacsEvent.IOEvent.PanicButtonAlarmCleared");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.PanicButtonSwitchShortCircuitAlarmOccured,
                "JaltetiaEvent.PacsEvent.IOEvent.PanicButtonSwitchShortCircuitAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.PanicButtonSwitchShortCircuitAlarmCleared,
                "JaltetiaEvent.PacsEvent.IOEvent.PanicButtonSwitchShortCircuitAlarmCleared");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.PanicButtonSwitchCableBrokenAlarmOccured,
                "JaltetiaEvent.PacsEvent.IOEvent.PanicButtonSwitchCableBrokenAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.PanicButtonSwitchCableBrokenAlarmCleared,
                "JaltetiaEvent.PacsEvent.IOEvent.PanicButtonSwitchCableBrokenAlarmCleared");
            // Lock monitor is filed under IOEvent, not DoorEvent, and repeats the break glass
            // layout.
            _eventCodeRoutingMap.Add(JaltetiaEventCode.LockMonitorSignalOccurred,
                "JaltetiaEvent.PacsEvent.IOEvent.LockMonitorSignalOccurred");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.LockMonitorSignalReleased,
                "JaltetiaEvent.PacsEvent.IOEvent.LockMonitorSignalReleased");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.LockMonitorAlarmOccurred,
                "JaltetiaEvent.PacsEvent.IOEvent.LockMonitorAlarmOccurred");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.LockMonitorAlarmCleared,
                "JaltetiaEvent.PacsEvent.IOEvent.LockMonitorAlarmCleared");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.LockMonitorSwitchShortCircuitAlarmOccured,
                "JaltetiaEvent.PacsEvent.IOEvent.LockMonitorSwitchShortCircuitAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.LockMonitorSwitchShortCircuitAlarmCleared,
                "JaltetiaEvent.PacsEvent.IOEvent.LockMonitorSwitchShortCircuitAlarmCleared");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.LockMonitorSwitchCableBrokenAlarmOccured,
                "JaltetiaEvent.PacsEvent.IOEvent.LockMonitorSwitchCableBrokenAlarmOccured");
            _eventCodeRoutingMap.Add(JaltetiaEventCode.LockMonitorSwitchCableBrokenAlarmCleared,
                "JaltetiaEvent.PacsEvent.IOEvent.LockMonitorSwitchCableBrokenAlarmCleared");
        }

        /// <summary>
        /// Throws KeyNotFoundException for any code without an entry. A new JaltetiaEventCode member
        /// needs a matching line in the constructor before events with that code can be routed.
        /// </summary>
        public static string GetRoutingKeyForGivenEvent(JaltetiaEventCode eventCode)
        {
            // An indexed dictionary lookup. DoorForcedAlarmOccured gives
            // JaltetiaEvent.PacsEvent.DoorEvent.DoorForcedAlarmOccured, and NONE gives
            // JaltetiaCommand.NONE rather than null or an empty string.
            return _eventCodeRoutingMap[eventCode];
        }
    }
}
