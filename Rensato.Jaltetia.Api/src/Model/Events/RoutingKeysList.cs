/*
 * Defines the dot-separated routing keys and topic binding patterns used with the message
 * exchanges. Command keys start with JaltetiaCommand or WaveTSCommand. Event keys start with
 * JaltetiaEvent.PacsEvent, followed by a category word (CardEvent, DeviceEvent, DoorEvent or
 * IOEvent) and then the event name; the two device connection keys add a leading StatusEvent word.
 * The Any patterns nest, so JaltetiaEvent.# takes every event key except the StatusEvent ones.
 * Every value is a const string compiled into its callers, so publisher and subscriber must agree
 * on the exact text, and a changed value needs every user rebuilt.
 */
namespace Rensato.Jaltetia.Api.Model.Events
{
    /// <summary>
    /// Event key texts mostly end with the matching JaltetiaEventCode member name, but not in every
    /// case. Code that maps one to the other by name needs the exceptions noted below.
    /// </summary>
    public static class RoutingKeysList
    {
        /// <summary>
        /// The dotted segments are routing words, so a binding pattern of JaltetiaCommand.# matches
        /// every JaltetiaCommand key here.
        /// </summary>
        public const string JaltetiaNONERoutingKey = "JaltetiaCommand.NONE";
        /// <summary>
        /// This is a three-word key under JaltetiaCommand, not JaltetiaEvent, so none of the event
        /// patterns below match it, even though operator actions are a PacsEventType category.
        /// </summary>
        public const string JaltetiaOperatorActionRoutingKey = "JaltetiaCommand.PacsEventType.OperatorAction";
        /// <summary>
        /// This key uses the WaveTSCommand prefix, so a JaltetiaCommand.# binding never matches it.
        /// </summary>
        public const string WaveTSCommandRoutingKey = "WaveTSCommand.TransactionServerServiceManager";
        /// <summary>
        /// Like JaltetiaNONERoutingKey, this two-word key would also match a JaltetiaCommand.*
        /// binding, where * stands for exactly one word. The three-word OperatorAction key would
        /// not match that binding.
        /// </summary>
        public const string JaltetiaCommandRoutingKey = "JaltetiaCommand.SiteManager";

        /// <summary>
        /// These two keys contain no dots, so each is a single routing word that none of the
        /// patterns in this class matches, and bindings must use the exact text.
        /// </summary>
        public const string JaltetiaEventRpcRoutingKey = "wacsevent_rpc";
        public const string JaltetiaEventCallbackRoutingKey = "wacsevent_callback";

        /// <summary>
        /// In a topic binding, # matches zero or more dot-separated words, so this pattern takes
        /// every key that starts with JaltetiaEvent.
        /// </summary>
        public const string AnyJaltetiaEventRoutingKey = "JaltetiaEvent.#";

        #region Jaltetia Event Routing Keys

        #region Pacs Event Routing Keys
        /// <summary>
        /// This pattern is a narrower form of AnyJaltetiaEventRoutingKey, so a queue bound to both gets
        /// each PacsEvent message only once.
        /// </summary>
        public const string AnyPacsEventRoutingKey = "JaltetiaEvent.PacsEvent.#";

        #region CardEvent Routing Keys
        /// <summary>
        /// Every key in this section must keep the JaltetiaEvent.PacsEvent.CardEvent prefix to be
        /// caught by this pattern.
        /// </summary>
        public const string AnyCardEventRoutingKey = "JaltetiaEvent.PacsEvent.CardEvent.#";

        #region Access Granted Routing Keys
        /// <summary>
        /// Card keys are four words long. For GrantAccessNormal and GrantAccessExtended, the last
        /// word equals the JaltetiaEventCode name.
        /// </summary>
        public const string GrantAccessNormalRoutingKey = "JaltetiaEvent.PacsEvent.CardEvent.GrantAccessNormal";
        public const string GrantAccessExtendedRoutingKey = "JaltetiaEvent.PacsEvent.CardEvent.GrantAccessExtended";
        /// <summary>
        /// There are two elevator keys, one in schedule and one out of schedule, while
        /// JaltetiaEventCode has only GrantElevatorAccess, so the key cannot be chosen from the
        /// code's name alone.
        /// </summary>
        public const string GrantAccessInScheduleElevatorRoutingKey = "JaltetiaEvent.PacsEvent.CardEvent.GrantAccessInScheduleElevator";
        public const string GrantAccessOutScheduleElevatorRoutingKey = "JaltetiaEvent.PacsEvent.CardEvent.GrantAccessOutScheduleElevator";
        /// <summary>
        /// The last word puts Access before MultiMan, the reverse of
        /// JaltetiaEventCode.GrantMultiManAccess.
        /// </summary>
        public const string GrantAccessMultiManRoutingKey = "JaltetiaEvent.PacsEvent.CardEvent.GrantAccessMultiMan";
        #endregion

        #region Denied Access Routing Keys
        /// <summary>
        /// The deny keys follow the JaltetiaEventCode names one for one and in the same order,
        /// except for the multi-man key below.
        /// </summary>
        public const string DenyAccessCardOrPinNotFoundRoutingKey = "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessCardOrPinNotFound";
        public const string DenyAccessUnknownReaderRoutingKey = "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessUnknownReader";
        public const string DenyAccessCardOrPinDeletedRoutingKey = "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessCardOrPinDeleted";
        public const string DenyAccessNoDoorAccessRoutingKey = "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessNoDoorAccess";
        public const string DenyAccessNoDoorScheduleRoutingKey = "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessNoDoorSchedule";
        public const string DenyAccessWrongPinRoutingKey = "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessWrongPin";
        public const string DenyAccessDoorGroupOrScheduleNotConfiguredRoutingKey = "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessDoorGroupOrScheduleNotConfigured";
        public const string DenyAccessCardNotActiveRoutingKey = "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessCardNotActive";
        /// <summary>
        /// This key ends in DenyAccessNoMultiMan, while the event code is
        /// DenyAccessNoMultiManAccess.
        /// </summary>
        public const string DenyAccessNoMultiManRoutingKey = "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessNoMultiMan";
        public const string DenyAccessInvalidMultiManSequenceRoutingKey = "JaltetiaEvent.PacsEvent.CardEvent.DenyAccessInvalidMultiManSequence";
        #endregion

        #region Anti-Passback Violated Routing Key
        /// <summary>
        /// The anti-passback key stays under CardEvent, so AnyCardEventRoutingKey also receives it.
        /// </summary>
        public const string AntiPassbackViolatedRoutingKey = "JaltetiaEvent.PacsEvent.CardEvent.AntiPassbackViolated";
        #endregion

        #endregion

        #region DeviceEvent Routing Keys

        /// <summary>
        /// Only keys that begin with JaltetiaEvent.PacsEvent.DeviceEvent match this pattern; the
        /// StatusEvent connection keys below do not.
        /// </summary>
        public const string AnyDeviceEventRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.#";

        #region Tamper Switch Routing Keys
        /// <summary>
        /// Each device switch (tamper, AC failure, battery failure) has the same eight keys: a
        /// signal that occurs and is released, then an alarm, a short-circuit alarm and a
        /// cable-broken alarm, each of which occurs and is cleared.
        /// </summary>
        public const string TamperSwitchSignalOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.TamperSwitchSignalOccured";
        public const string TamperSwitchSignalReleasedRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.TamperSwitchSignalReleased";

        public const string TamperSwitchAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.TamperSwitchAlarmOccured";
        public const string TamperSwitchAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.TamperSwitchAlarmCleared";

        public const string TamperSwitchShortCircuitAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.TamperSwitchShortCircuitAlarmOccured";
        public const string TamperSwitchShortCircuitAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.TamperSwitchShortCircuitAlarmCleared";

        public const string TamperSwitchCableBrokenAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.TamperSwitchCableBrokenAlarmOccured";
        public const string TamperSwitchCableBrokenAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.TamperSwitchCableBrokenAlarmCleared";
        #endregion

        #region AC Failure Routing Keys
        /// <summary>
        /// The AC failure keys leave out the Switch word in the signal and alarm pairs but keep it
        /// in the short-circuit and cable-broken pairs, as the event code names do.
        /// </summary>
        public const string ACFailureSignalOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.ACFailureSignalOccured";
        public const string ACFailureSignalReleasedRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.ACFailureSignalReleased";

        public const string ACFailureAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.ACFailureAlarmOccured";
        public const string ACFailureAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.ACFailureAlarmCleared";

        public const string ACFailureSwitchShortCircuitAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.ACFailureSwitchShortCircuitAlarmOccured";
        public const string ACFailureSwitchShortCircuitAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.ACFailureSwitchShortCircuitAlarmCleared";

        public const string ACFailureSwitchCableBrokenAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.ACFailureSwitchCableBrokenAlarmOccured";
        public const string ACFailureSwitchCableBrokenAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.ACFailureSwitchCableBrokenAlarmCleared";
        #endregion

        #region Battery Failure Routing Keys
        /// <summary>
        /// The battery keys follow the same eight-key layout and spelling as the AC failure keys
        /// above.
        /// </summary>
        public const string BatteryFailureSignalOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.BatteryFailureSignalOccured";
        public const string BatteryFailureSignalReleasedRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.BatteryFailureSignalReleased";

        public const string BatteryFailureAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.BatteryFailureAlarmOccured";
        public const string BatteryFailureAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.BatteryFailureAlarmCleared";

        public const string BatteryFailureSwitchShortCircuitAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.BatteryFailureSwitchShortCircuitAlarmOccured";
        public const string BatteryFailureSwitchShortCircuitAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.BatteryFailureSwitchShortCircuitAlarmCleared";

        public const string BatteryFailureSwitchCableBrokenAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.BatteryFailureSwitchCableBrokenAlarmOccured";
        public const string BatteryFailureSwitchCableBrokenAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.BatteryFailureSwitchCableBrokenAlarmCleared";
        #endregion

        #region Device Connection Routing Keys
        //Note: These two routing keys will be used as watchdog status with system healthcare programm.
        public const string DeviceConnectedRoutingKey = "StatusEvent.JaltetiaEvent.PacsEvent.DeviceEvent.DeviceConnected";
        /// <summary>
        /// This key starts with StatusEvent, so neither AnyJaltetiaEventRoutingKey nor
        /// AnyDeviceEventRoutingKey matches it; a subscriber must bind it by exact text or with a
        /// StatusEvent pattern.
        /// </summary>
        public const string DeviceDisconnectedRoutingKey = "StatusEvent.JaltetiaEvent.PacsEvent.DeviceEvent.DeviceDisconnected";
        #endregion

        #region Reader Tamper Routing Keys
        /// <summary>
        /// Reader tamper is a plain occurred/released pair under DeviceEvent with no alarm keys,
        /// matching JaltetiaEventCode.ReaderTamperOccured and ReaderTamperReleased.
        /// </summary>
        public const string ReaderTamperOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.ReaderTamperOccured";
        public const string ReaderTamperReleasedRoutingKey = "JaltetiaEvent.PacsEvent.DeviceEvent.ReaderTamperReleased";
        #endregion

        #endregion

        #region DoorEvent Routing Keys

        /// <summary>
        /// Rex switch keys also sit under DoorEvent, so this pattern takes them together with the
        /// door switch keys and the other door keys.
        /// </summary>
        public const string AnyDoorEventRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.#";

        #region Rex Switch Routing Keys
        /// <summary>
        /// Rex switch keys use the eight-key switch layout: a signal that occurs and is released,
        /// then alarm, short-circuit and cable-broken alarms that occur and are cleared.
        /// </summary>
        public const string RexSwitchSignalOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.RexSwitchSignalOccured";
        public const string RexSwitchSignalReleasedRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.RexSwitchSignalReleased";

        public const string RexSwitchAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.RexSwitchAlarmOccured";
        public const string RexSwitchAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.RexSwitchAlarmCleared";

        /// <summary>
        /// The third word here is DoorEvent, as for the other request-to-exit keys, so
        /// AnyDoorEventRoutingKey matches this key.
        /// </summary>
        public const string RexSwitchShortCircuitAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.RexSwitchShortCircuitAlarmOccured";
        /// <summary>
        /// Each cleared key differs from its occurred partner only in its last word, just as the
        /// event code pairs differ only by 100.
        /// </summary>
        public const string RexSwitchShortCircuitAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.RexSwitchShortCircuitAlarmCleared";

        public const string RexSwitchCableBrokenAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.RexSwitchCableBrokenAlarmOccured";
        public const string RexSwitchCableBrokenAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.RexSwitchCableBrokenAlarmCleared";
        #endregion

        #region Door Switch Routing Keys
        /// <summary>
        /// Door switch keys repeat the eight-key layout of the Rex switch keys and end in the
        /// matching JaltetiaEventCode names.
        /// </summary>
        public const string DoorSwitchSignalOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.DoorSwitchSignalOccured";
        public const string DoorSwitchSignalReleasedRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.DoorSwitchSignalReleased";

        public const string DoorSwitchAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.DoorSwitchAlarmOccured";
        public const string DoorSwitchAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.DoorSwitchAlarmCleared";

        public const string DoorSwitchShortCircuitAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.DoorSwitchShortCircuitAlarmOccured";
        public const string DoorSwitchShortCircuitAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.DoorSwitchShortCircuitAlarmCleared";

        public const string DoorSwitchCableBrokenAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.DoorSwitchCableBrokenAlarmOccured";
        public const string DoorSwitchCableBrokenAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.DoorSwitchCableBrokenAlarmCleared";
        #endregion

        #region Other Door Routing Keys
        /// <summary>
        /// These pairs end in Released, not Cleared, matching the member names in JaltetiaEventCode.
        /// </summary>
        public const string DoorHeldAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.DoorHeldAlarmOccured";
        public const string DoorHeldAlarmReleasedRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.DoorHeldAlarmReleased";

        public const string DoorForcedAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.DoorForcedAlarmOccured";
        public const string DoorForcedAlarmReleasedRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.DoorForcedAlarmReleased";

        /// <summary>
        /// The DoorUnLocked pair matches the JaltetiaEventCode names exactly, including the capital
        /// L.
        /// </summary>
        public const string DoorUnLockedOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.DoorUnLockedOccured";
        public const string DoorUnLockedReleasedRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.DoorUnLockedReleased";

        /// <summary>
        /// JaltetiaEventCode defines only DoorNotUseOccured, so the released key has no event code of
        /// the same name.
        /// </summary>
        public const string DoorNotUseOccuredRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.DoorNotUseOccured";
        public const string DoorNotUseReleasedRoutingKey = "JaltetiaEvent.PacsEvent.DoorEvent.DoorNotUseReleased";
        #endregion

        #endregion

        #region IOEvent Routing Keys

        /// <summary>
        /// The category word here is IOEvent, while PacsEventType spells it IoEvent, so a key built
        /// from that enum member's ToString would not equal these texts.
        /// </summary>
        public const string AnyIOEventRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.#";

        #region Input Point Routing Keys
        /// <summary>
        /// Input point keys spell Occurred with two r's in the signal key and with one r in the
        /// alarm, short-circuit and cable-broken keys, exactly as the JaltetiaEventCode names do.
        /// </summary>
        public const string InputPointSignalOccurredRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.InputPointSignalOccurred";
        public const string InputPointSignalReleasedRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.InputPointSignalReleased";

        public const string InputPointAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.InputPointAlarmOccured";
        public const string InputPointAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.InputPointAlarmCleared";

        /// <summary>
        /// The third word here is IOEvent, as for the other input point keys, so
        /// AnyIOEventRoutingKey matches this key.
        /// </summary>
        public const string InputPointSwitchShortCircuitAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.InputPointSwitchShortCircuitAlarmOccured";
        /// <summary>
        /// The short-circuit and cable-broken keys keep the Switch word after InputPoint, unlike
        /// the signal and alarm keys above.
        /// </summary>
        public const string InputPointSwitchShortCircuitAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.InputPointSwitchShortCircuitAlarmCleared";

        public const string InputPointSwitchCableBrokenAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.InputPointSwitchCableBrokenAlarmOccured";
        public const string InputPointSwitchCableBrokenAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.InputPointSwitchCableBrokenAlarmCleared";
        #endregion

        #region Break Glass Routing Keys
        /// <summary>
        /// Break glass, panic button and lock monitor keys use the same eight-key layout under
        /// IOEvent as the input point keys.
        /// </summary>
        public const string BreakGlassSignalOccurredRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.BreakGlassSignalOccurred";
        public const string BreakGlassSignalReleasedRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.BreakGlassSignalReleased";

        /// <summary>
        /// The constant's name is spelled Occured, but its text ends in BreakGlassAlarmOccurred,
        /// matching the JaltetiaEventCode member. A subscriber that binds by text must use the
        /// two-r spelling.
        /// </summary>
        public const string BreakGlassAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.BreakGlassAlarmOccurred";
        public const string BreakGlassAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.BreakGlassAlarmCleared";

        public const string BreakGlassSwitchShortCircuitAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.BreakGlassSwitchShortCircuitAlarmOccured";
        public const string BreakGlassSwitchShortCircuitAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.BreakGlassSwitchShortCircuitAlarmCleared";

        public const string BreakGlassSwitchCableBrokenAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.BreakGlassSwitchCableBrokenAlarmOccured";
        public const string BreakGlassSwitchCableBrokenAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.BreakGlassSwitchCableBrokenAlarmCleared";
        #endregion

        #region Panic Button Routing Keys
        /// <summary>
        /// Panic button keys spell Occurred with two r's in the signal and alarm keys and with one
        /// r in the short-circuit and cable-broken keys.
        /// </summary>
        public const string PanicButtonSignalOccurredRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.PanicButtonSignalOccurred";
        public const string PanicButtonSignalReleasedRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.PanicButtonSignalReleased";

        /// <summary>
        /// As with break glass, the text ends in PanicButtonAlarmOccurred even though the constant
        /// name has one r.
        /// </summary>
        public const string PanicButtonAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.PanicButtonAlarmOccurred";
        public const string PanicButtonAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.PanicButtonAlarmCleared";

        public const string PanicButtonSwitchShortCircuitAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.PanicButtonSwitchShortCircuitAlarmOccured";
        public const string PanicButtonSwitchShortCircuitAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.PanicButtonSwitchShortCircuitAlarmCleared";

        public const string PanicButtonSwitchCableBrokenAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.PanicButtonSwitchCableBrokenAlarmOccured";
        public const string PanicButtonSwitchCableBrokenAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.PanicButtonSwitchCableBrokenAlarmCleared";
        #endregion

        #region Lock Monitor Routing Keys
        public const string LockMonitorSignalOccurredRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.LockMonitorSignalOccurred";
        public const string LockMonitorSignalReleasedRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.LockMonitorSignalReleased";

        /// <summary>
        /// The text ends in LockMonitorAlarmOccurred with two r's, like the event code, while the
        /// constant name has one.
        /// </summary>
        public const string LockMonitorAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.LockMonitorAlarmOccurred";
        public const string LockMonitorAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.LockMonitorAlarmCleared";

        public const string LockMonitorSwitchShortCircuitAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.LockMonitorSwitchShortCircuitAlarmOccured";
        public const string LockMonitorSwitchShortCircuitAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.LockMonitorSwitchShortCircuitAlarmCleared";

        public const string LockMonitorSwitchCableBrokenAlarmOccuredRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.LockMonitorSwitchCableBrokenAlarmOccured";
        /// <summary>
        /// AnyIOEventRoutingKey, AnyPacsEventRoutingKey and AnyJaltetiaEventRoutingKey each match
        /// every key in this section, back to the input point keys.
        /// </summary>
        public const string LockMonitorSwitchCableBrokenAlarmClearedRoutingKey = "JaltetiaEvent.PacsEvent.IOEvent.LockMonitorSwitchCableBrokenAlarmCleared";
        #endregion

        #endregion
        #endregion
        #endregion
    }
}
