/*
 * Gives each access-control event a fixed 32-bit code, grouped into card, door, device and I/O
 * events in the same categories as PacsEventType. Outside the card events, an event that can end
 * has two members, and the second code is the first plus 100: RexSwitchSignalOccured is 1684366436
 * and RexSwitchSignalReleased is 1684366536. The device connection pair differs by 1 instead. Most
 * member names are also the last word of the matching RoutingKeysList key text.
 */
namespace Rensato.Jaltetia.Api.Model.Events
{
    /// <summary>
    /// The backing type is uint, so any 32-bit number casts to this type without error. A number
    /// with no member keeps its value, but ToString returns its digits, and Enum.IsDefined tells
    /// the two cases apart.
    /// </summary>
    public enum JaltetiaEventCode : uint
    {
        /// <summary>
        /// Zero is the default of the type, so an unset field or a zero read from input becomes
        /// NONE.
        /// </summary>
        NONE = 0,
        /// <summary>
        /// OperatorAction has a code but no routing key of its own in RoutingKeysList apart from
        /// JaltetiaOperatorActionRoutingKey.
        /// </summary>
        OperatorAction = 1684563044,

        #region PacsEvent EventCodes

        #region CardEvent EventCodes
        #region Access Granted Event Code
        /// <summary>
        /// Grant codes 1684300900 to 1684300902 run in sequence and GrantMultiManAccess takes
        /// 1684300904. C# accepts a repeated enum value without complaint, so a new member needs a
        /// number that no member here already has.
        /// </summary>
        GrantAccessNormal = 1684300900,
        GrantAccessExtended = 1684300901,
        GrantElevatorAccess = 1684300902,
        GrantMultiManAccess = 1684300904,
        #endregion

        #region Denied Access Event Codes
        /// <summary>
        /// The ten deny codes run in sequence from 1684301156 to 1684301165, in the order listed.
        /// </summary>
        DenyAccessCardOrPinNotFound = 1684301156,
        DenyAccessUnknownReader = 1684301157,
        DenyAccessCardOrPinDeleted = 1684301158,
        DenyAccessNoDoorAccess = 1684301159,
        DenyAccessNoDoorSchedule = 1684301160,
        DenyAccessWrongPin = 1684301161,
        DenyAccessDoorGroupOrScheduleNotConfigured = 1684301162,
        DenyAccessCardNotActive = 1684301163,
        DenyAccessNoMultiManAccess = 1684301164,
        DenyAccessInvalidMultiManSequence = 1684301165,
        #endregion

        #region Anti-Passback Event Codes
        /// <summary>
        /// A single anti-passback code with no cleared partner.
        /// </summary>
        AntiPassbackViolated = 1684301412,

        #endregion
        #endregion

        #region DoorEvent EventCodes

        #region RexSwitch EventCodes

        /// <summary>
        /// Rex switch codes sit in the door region. RexSwitchAlarmOccured 1684366692 plus 100 gives
        /// RexSwitchAlarmCleared 1684366792.
        /// </summary>
        RexSwitchSignalOccured = 1684366436,
        RexSwitchSignalReleased = 1684366536,

        RexSwitchAlarmOccured = 1684366692,
        RexSwitchAlarmCleared = 1684366792,

        RexSwitchShortCircuitAlarmOccured = 1684368996,
        RexSwitchShortCircuitAlarmCleared = 1684369096,

        RexSwitchCableBrokenAlarmOccured = 1684369252,
        RexSwitchCableBrokenAlarmCleared = 1684369352,
        #endregion

        #region Door EventCodes
        DoorSwitchSignalOccured = 1684366948,
        DoorSwitchSignalReleased = 1684367048,

        DoorSwitchAlarmOccured = 1684367204,
        DoorSwitchAlarmCleared = 1684367304,

        DoorSwitchShortCircuitAlarmOccured = 1684368484,
        DoorSwitchShortCircuitAlarmCleared = 1684368584,

        DoorSwitchCableBrokenAlarmOccured = 1684368740,
        DoorSwitchCableBrokenAlarmCleared = 1684368840,

        /// <summary>
        /// Held, forced and unlocked end in Released rather than Cleared but still follow the
        /// plus-100 rule, as in 1684367460 and 1684367560.
        /// </summary>
        DoorHeldAlarmOccured = 1684367460,
        DoorHeldAlarmReleased = 1684367560,

        DoorForcedAlarmOccured = 1684367716,
        DoorForcedAlarmReleased = 1684367816,

        DoorUnLockedOccured = 1684367972,
        DoorUnLockedReleased = 1684368072,

        /// <summary>
        /// DoorNotUseOccured has no partner. Its code plus 100, 1684368328, belongs to no member,
        /// so a cast from that number gives an unnamed value.
        /// </summary>
        DoorNotUseOccured = 1684368228,
        #endregion

        #endregion

        #region DeviceEvent EventCodes

        #region TamperSwitch EventCodes
        /// <summary>
        /// Tamper, AC failure and battery failure each repeat the door region's switch layout, with
        /// signal, alarm, short-circuit and cable-broken pairs, under their own codes.
        /// </summary>
        TamperSwitchSignalOccured = 1684431972,
        TamperSwitchSignalReleased = 1684432072,

        TamperSwitchAlarmOccured = 1684432228,
        TamperSwitchAlarmCleared = 1684432328,

        TamperSwitchShortCircuitAlarmOccured = 1684434020,
        TamperSwitchShortCircuitAlarmCleared = 1684434120,

        TamperSwitchCableBrokenAlarmOccured = 1684434276,
        TamperSwitchCableBrokenAlarmCleared = 1684434376,
        #endregion

        #region ACFailureSwitch EventCodes
        ACFailureSignalOccured = 1684432484,
        ACFailureSignalReleased = 1684432584,

        ACFailureAlarmOccured = 1684432740,
        ACFailureAlarmCleared = 1684432840,

        ACFailureSwitchShortCircuitAlarmOccured = 1684434532,
        ACFailureSwitchShortCircuitAlarmCleared = 1684434632,

        ACFailureSwitchCableBrokenAlarmOccured = 1684434788,
        ACFailureSwitchCableBrokenAlarmCleared = 1684434888,
        #endregion

        #region BatteryFailureSwitchOrFault EventCodes
        BatteryFailureSignalOccured = 1684432996,
        BatteryFailureSignalReleased = 1684433096,

        BatteryFailureAlarmOccured = 1684433252,
        BatteryFailureAlarmCleared = 1684433352,

        BatteryFailureSwitchShortCircuitAlarmOccured = 1684435044,
        BatteryFailureSwitchShortCircuitAlarmCleared = 1684435144,

        BatteryFailureSwitchCableBrokenAlarmOccured = 1684435300,
        BatteryFailureSwitchCableBrokenAlarmCleared = 1684435400,
        #endregion

        #region Connection Status
        /// <summary>
        /// These two differ by 1, not 100, so the plus-100 pairing does not hold for them. Their
        /// routing keys carry a leading StatusEvent word.
        /// </summary>
        DeviceConnected = 1684433508,
        DeviceDisconnected = 1684433509,
        #endregion

        #region Reader Tamper
        /// <summary>
        /// Reader tamper is one occurred/released pair, 1684433764 and 1684433864, with no alarm,
        /// short-circuit or cable-broken codes.
        /// </summary>
        ReaderTamperOccured = 1684433764,
        ReaderTamperReleased = 1684433864,

        #endregion

        #endregion

        #region IOEvent EventCodes
        #region InputPoint EventCodes
        /// <summary>
        /// The I/O signal members, and the break glass, panic button and lock monitor alarm
        /// members, spell Occurred with two r's. InputPointAlarmOccured and every short-circuit and
        /// cable-broken member use one r, so references must match each spelling exactly.
        /// </summary>
        InputPointSignalOccurred = 1684497508,
        InputPointSignalReleased = 1684497608,

        InputPointAlarmOccured = 1684497764,
        InputPointAlarmCleared = 1684497864,

        InputPointSwitchShortCircuitAlarmOccured = 1684499556,
        InputPointSwitchShortCircuitAlarmCleared = 1684499656,

        InputPointSwitchCableBrokenAlarmOccured = 1684499812,
        InputPointSwitchCableBrokenAlarmCleared = 1684499912,
        #endregion

        #region BreakGlassSwitch EventCodes
        BreakGlassSignalOccurred = 1684498020,
        BreakGlassSignalReleased = 1684498120,

        BreakGlassAlarmOccurred = 1684498276,
        BreakGlassAlarmCleared = 1684498376,

        BreakGlassSwitchShortCircuitAlarmOccured = 1684500068,
        BreakGlassSwitchShortCircuitAlarmCleared = 1684500168,

        BreakGlassSwitchCableBrokenAlarmOccured = 1684500324,
        BreakGlassSwitchCableBrokenAlarmCleared = 1684500424,
        #endregion

        #region PanicButtonSwitch EventCodes
        PanicButtonSignalOccurred = 1684498532,
        PanicButtonSignalReleased = 1684498632,

        PanicButtonAlarmOccurred = 1684498788,
        PanicButtonAlarmCleared = 1684498888,

        PanicButtonSwitchShortCircuitAlarmOccured = 1684500580,
        PanicButtonSwitchShortCircuitAlarmCleared = 1684500680,

        PanicButtonSwitchCableBrokenAlarmOccured = 1684500836,
        PanicButtonSwitchCableBrokenAlarmCleared = 1684500936,
        #endregion

        #region LockMonitorSwitch EventCodes
        LockMonitorSignalOccurred = 1684499044,
        LockMonitorSignalReleased = 1684499144,

        LockMonitorAlarmOccurred = 1684499300,
        LockMonitorAlarmCleared = 1684499400,

        LockMonitorSwitchShortCircuitAlarmOccured = 1684501092,
        LockMonitorSwitchShortCircuitAlarmCleared = 1684501192,

        LockMonitorSwitchCableBrokenAlarmOccured = 1684501348,
        LockMonitorSwitchCableBrokenAlarmCleared = 1684501448
        #endregion

        #endregion

        #endregion
    }
}
