/*
 * Enumerations shared by the access-control model: kinds and states of doors, readers, inputs and
 * outputs, permission and antipassback settings, schedule and service codes, lift options, and
 * per-hardware status bit maps. Each IOBits enum names bit positions in a status word. Tamper, AC
 * and battery switch pairs sit at 32 to 37, relays start at 40, and short-circuit flags sit at 45
 * and above, except in X300IOBits. Invalid is 999, outside every bit position. Several enums reuse
 * small numbers with different meanings, so values must not be cast across enum types.
 */
using System.ComponentModel;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// The values are implicit, 0 to 2, so Door is 1 here but 0 in SourceTypeConstant.
    /// </summary>
    public enum SourceType
    {
        Controller,
        Door,
        Input
    }

    /// <summary>
    /// User Access Permission to be controlled doors (Unlock, Monitoring) 
    /// </summary>
    public enum UserDoorPermissionType
    {
        /// <summary>
        /// Values start at 1, so 0 names no permission; GetAuthorizedDoors filters by these values.
        /// </summary>
        UNLOCK = 1,
        MONITORING = 2
    }

    public enum BioMetricType
    {
        FP = 0,
        IRIS = 1,
        FACE = 2,
        FACEIMAGE = 3
    }

    public enum PermissionType
    {
        /// <summary>
        /// Values are the distinct powers of two 1, 2 and 4, each on its own bit, so OPERATION |
        /// VISITOR_MANAGEMENT is 5 and both can be read back. The enum has no Flags attribute, so
        /// ToString of a combined value prints the number.
        /// </summary>
        OPERATION = 1,
        MONITORING = 2,
        VISITOR_MANAGEMENT = 4
    }

    public enum CardAccessType
    {
        /// <summary>
        /// These Descriptions are Cmn_-prefixed tokens rather than prose, so reading the attribute
        /// yields the token; the values are implicit, 0 to 3.
        /// </summary>
        [Description("Cmn_CardOnly")]
        CardOnly,
        [Description("Cmn_CardAndPin")]
        CardAndPin,
        [Description("Cmn_CardOrPin")]
        CardOrPin,
        [Description("Cmn_PinOnly")]
        PinOnly
    }

    public enum AntipassbackType
    {
        /// <summary>
        /// None is 0, so a default-initialized setting has no antipassback.
        /// </summary>
        None,
        Timed,
        Real
    }

    public enum AntipassbackTimeOut
    {
        /// <summary>
        /// Each value is its duration in seconds, e.g. FiveMinutes = 5 × 60 = 300; a zero timeout
        /// matches no member.
        /// </summary>
        ThirtySeconds = 30,
        OneMinute = 60,
        FiveMinutes = 300,
        TenMinutes = 600,
        FifteenMinutes = 900
    }

    public enum AntipassbackAction
    {
        None,
        ReportOnly,
        ReportAndDenyAccess
    }

    public enum InputType
    {
        /// <summary>
        /// None is 0, so a default InputType is None; the other types run from 1 to 11 without
        /// gaps.
        /// </summary>
        None = 0,
        DoorContact = 1,
        ExitButton = 2,
        Sensor = 3,
        FireSensor = 4,
        NormalInput = 5,
        TamperInput = 6,
        ACFailInput = 7,
        BatteryFailInput = 8,
        BreakGlass = 9,
        PanicButton = 10,
        BondSensor = 11,
    }

    public enum OutputType
    {
        /// <summary>
        /// Values start at 1, so default(OutputType), which is 0, matches no member.
        /// </summary>
        DoorLock = 1,
        DoorAlarm = 2,
        NormalOutput = 3
    }

    public enum OutputStatus
    {
        /// <summary>
        /// Off 0 and On 1 match the first two InputStatus values; InputStatus adds 2 to 4 for
        /// alarm, short circuit and open circuit.
        /// </summary>
        Off = 0,
        On = 1
    }

    public enum InputStatus
    {
        Off = 0,
        On = 1,
        Alarm = 2,
        ShortCircuit = 3,
        OpenCircuit = 4

    }

    public enum DoorCommandMode
    {
        /// <summary>
        /// Off is 1 here, not 0 as in OutputStatus, so a numeric cast from OutputStatus turns On
        /// (1) into Off and Off (0) into no member.
        /// </summary>
        Off = 1,
        On = 2,
        SinglePulse = 3,
        RepeatingPulse = 4
    }

    public enum DoorAlarmStatus
    {
        NoAlarm = 0,
        ForcedOpen = 1,
        OvertimeDoorOpen = 2
    }

    public enum DoorLockStatus
    {
        /// <summary>
        /// The four values form a two-bit pattern: bit 0 is set in the Open states and bit 1 in the
        /// Unlock states, e.g. UnlockOpen = 2 | 1 = 3.
        /// </summary>
        LockClose = 0,
        LockOpen = 1,
        UnlockClose = 2,
        UnlockOpen = 3
    }

    public enum InterlockType
    {
        /// <summary>
        /// Values start at 1, so 0 matches no interlock type.
        /// </summary>
        [Description("Disable Reader")]
        DisableReader = 1,
        [Description("Disable Door Lock")]
        DisableDoorLock = 2,
    }

    public enum LinkTriggerCondition
    {
        /// <summary>
        /// SignalOrAlarm is 3, the bitwise OR of SignalOnly 1 and AlarmOnly 2.
        /// </summary>
        [Description("Signal Only")]
        SignalOnly = 1,
        [Description("Alarm Only")]
        AlarmOnly = 2,
        [Description("Signal Or Alarm")]
        SignalOrAlarm = 3,
    }

    /// <summary>
    /// Available Reader Types
    /// </summary>
    public enum ReaderType
    {
        [Description("Proximity Reader")]
        PRX = 0,
        [Description("Proximity Reader With Keypad")]
        XKP = 1,
        [Description("Biometric Reader")]
        BIO = 2,
        [Description("Face Reader")]
        BFR = 3,
    }

    /// <summary>
    /// Doors interface types configurable on JALTETIA.
    /// </summary>
    public enum DoorType
    {
        // Note that the Id value specified here need to match the server implementation.
        [Description("Card in Rex Out (OSDP). Only one OSDP reader is used")]
        CIRO_OSDP = 4,
        /// <summary>
        /// Members are declared from 4 down to 1, but declaration order does not change their
        /// values, and Enum.GetValues returns them sorted by value, with CICO first.
        /// </summary>
        [Description("Card In Card Out (OSDP). Two OSDP readers are used.")]
        CICO_OSDP = 3,
        [Description("Card in Rex Out. Only one reader is used")]
        CIRO = 2,
        [Description("Card In Card Out. Two readers are used.")]
        CICO = 1
    }

    /// <summary>
    /// Available Reader Operation Modes
    /// </summary>
    public enum ReaderOperationMode
    {
        /// <summary>
        /// Values run from 2 to 8 without gaps, then only even numbers from 10 to 20; 0, 1 and the
        /// odd numbers from 9 to 19 match no member.
        /// </summary>
        [Description("Card Only")]
        RFO = 2,
        [Description("Pin Only")]
        KPD = 3,
        [Description("Card and Pin")]
        RFK = 4,
        [Description("Card Or Pin")]
        ROK = 5,
        [Description("Finger Print Only")]
        FPO = 6,
        [Description("Finger Print And Card")]
        FPC = 7,
        [Description("Finger Print Or Card  ")]
        FRP = 8,
        [Description("Face Only")]
        FRO = 10,
        [Description("Card And Face")]
        FRC = 12,
        [Description("Card Or Face")]
        FOC = 14,
        [Description("Finger Print And Pin")]
        FPK = 16,
        [Description("Card And Finger Print And Pin")]
        FCK = 18,
        [Description("Card And Pin")]
        KPC = 20,
    }

    public enum DefaultSchedule
    {
        /// <summary>
        /// Always is 1 both here and in DeaultTimeCode, where 0 is Never.
        /// </summary>
        Always = 1
    }

    public enum DeaultTimeCode
    {
        Never = 0,
        Always = 1
    }

    public enum V200IOBits
    {
        /// <summary>
        /// Input n keeps its status at bit 2(n-1) and its alarm at the next bit, e.g. Input5Status
        /// = 8 and Input5AlarmStatus = 9, which fills bits 0 to 31. Higher positions need a 64-bit
        /// mask, because C# masks an int shift count to five bits, so 1 &lt;&lt; 40 gives 1
        /// &lt;&lt; 8.
        /// </summary>
        Input1Status = 0,
        Input1AlarmStatus = 1,
        Input2Status = 2,
        Input2AlarmStatus = 3,
        Input3Status = 4,
        Input3AlarmStatus = 5,
        Input4Status = 6,
        Input4AlarmStatus = 7,
        Input5Status = 8,
        Input5AlarmStatus = 9,
        Input6Status = 10,
        Input6AlarmStatus = 11,
        Input7Status = 12,
        Input7AlarmStatus = 13,
        Input8Status = 14,
        Input8AlarmStatus = 15,
        Input9Status = 16,
        Input9AlarmStatus = 17,
        Input10Status = 18,
        Input10AlarmStatus = 19,
        Input11Status = 20,
        Input11AlarmStatus = 21,
        Input12Status = 22,
        Input12AlarmStatus = 23,
        Input13Status = 24,
        Input13AlarmStatus = 25,
        Input14Status = 26,
        Input14AlarmStatus = 27,
        Input15Status = 28,
        Input15AlarmStatus = 29,
        Input16Status = 30,
        Input16AlarmStatus = 31,
        TamperSwitch = 32,
        TamperSwitchAlarm = 33,
        AcFailureSwitch = 34,
        AcFailureSwitchAlarm = 35,
        BatteryFailureSwitch = 36,
        BatteryFailureSwitchAlarm = 37,
        Reserved38 = 38,
        Reserved39 = 39,
        Aux1Relay = 40,
        Aux2Relay = 41,
        /// <summary>
        /// 999 matches no bit, so it must be tested before a mask is built: 1UL &lt;&lt; 999 uses
        /// 999 &amp; 63 = 39 and lands on Reserved39.
        /// </summary>
        Invalid = 999
    }

    /// <summary>
    /// Two inputs plus the shared switch bits 32 to 39 and twelve relays on bits 40 to 51.
    /// </summary>
    public enum V300IOBits
    {
        /// <summary>
        /// Bits 4 to 31 have no members; relay n sits at bit 39 + n, e.g. Aux7Relay = 46.
        /// </summary>
        Input1Status = 0,
        Input1AlarmStatus = 1,
        Input2Status = 2,
        Input2AlarmStatus = 3,
        TamperSwitch = 32,
        TamperSwitchAlarm = 33,
        AcFailureSwitch = 34,
        AcFailureSwitchAlarm = 35,
        BatteryFailureSwitch = 36,
        BatteryFailureSwitchAlarm = 37,
        Reserved38 = 38,
        Reserved39 = 39,
        Aux1Relay = 40,
        Aux2Relay = 41,
        Aux3Relay = 42,
        Aux4Relay = 43,
        Aux5Relay = 44,
        Aux6Relay = 45,
        Aux7Relay = 46,
        Aux8Relay = 47,
        Aux9Relay = 48,
        Aux10Relay = 49,
        Aux11Relay = 50,
        Aux12Relay = 51,
        Invalid = 999
    }

    public enum V1000IOBits
    {
        /// <summary>
        /// Every member shared with V300IOBits has the same value, but only two relays are named,
        /// at bits 40 and 41.
        /// </summary>
        Input1Status = 0,
        Input1AlarmStatus = 1,
        Input2Status = 2,
        Input2AlarmStatus = 3,
        TamperSwitch = 32,
        TamperSwitchAlarm = 33,
        AcFailureSwitch = 34,
        AcFailureSwitchAlarm = 35,
        BatteryFailureSwitch = 36,
        BatteryFailureSwitchAlarm = 37,
        Reserved38 = 38,
        Reserved39 = 39,
        Aux1Relay = 40,
        Aux2Relay = 41,
        Invalid = 999
    }

    public enum FS2IOBits
    {
        /// <summary>
        /// Each door takes one byte of eight signals, and door 2 repeats door 1's layout eight bits
        /// higher, e.g. Door1ForcedStatus = 5 and Door2ForcedStatus = 13. Relays alternate from bit
        /// 40: Door1Relay, Aux1Relay, Door2Relay, Aux2Relay.
        /// </summary>
        Door1PositionSwitch = 0,
        Door1PositionSwitchAlarm = 1,
        Rex1 = 2,
        Rex1Alarm = 3,
        Door1HeldStatus = 4,
        Door1ForcedStatus = 5,
        Reader1Failed = 6,
        Reserved7 = 7,
        Door2PositionSwitch = 8,
        Door2PositionSwitchAlarm = 9,
        Rex2 = 10,
        Rex2Alarm = 11,
        Door2HeldStatus = 12,
        Door2ForcedStatus = 13,
        Reader2Failed = 14,
        Reserved15 = 15,
        TamperSwitch = 32,
        TamperSwitchAlarm = 33,
        AcFailureSwitch = 34,
        AcFailureSwitchAlarm = 35,
        BatteryFailureSwitch = 36,
        BatteryFailureSwitchAlarm = 37,
        Reserved38 = 38,
        Reserved39 = 39,
        Door1Relay = 40,
        Aux1Relay = 41,
        Door2Relay = 42,
        Aux2Relay = 43,
        Invalid = 999
    }

    public enum V100IOBits
    {
        /// <summary>
        /// Every member has the same name and value as in FS2IOBits.
        /// </summary>
        Door1PositionSwitch = 0,
        Door1PositionSwitchAlarm = 1,
        Rex1 = 2,
        Rex1Alarm = 3,
        Door1HeldStatus = 4,
        Door1ForcedStatus = 5,
        Reader1Failed = 6,
        Reserved7 = 7,
        Door2PositionSwitch = 8,
        Door2PositionSwitchAlarm = 9,
        Rex2 = 10,
        Rex2Alarm = 11,
        Door2HeldStatus = 12,
        Door2ForcedStatus = 13,
        Reader2Failed = 14,
        Reserved15 = 15,
        TamperSwitch = 32,
        TamperSwitchAlarm = 33,
        AcFailureSwitch = 34,
        AcFailureSwitchAlarm = 35,
        BatteryFailureSwitch = 36,
        BatteryFailureSwitchAlarm = 37,
        Reserved38 = 38,
        Reserved39 = 39,
        Door1Relay = 40,
        Aux1Relay = 41,
        Door2Relay = 42,
        Aux2Relay = 43,
        Invalid = 999
    }

    public enum X200IOBits
    {
        /// <summary>
        /// Bits 0 to 41 match V200IOBits member for member; bits 42 to 44 are reserved, and
        /// short-circuit flags follow above them.
        /// </summary>
        Input1Status = 0,
        Input1AlarmStatus = 1,
        Input2Status = 2,
        Input2AlarmStatus = 3,
        Input3Status = 4,
        Input3AlarmStatus = 5,
        Input4Status = 6,
        Input4AlarmStatus = 7,
        Input5Status = 8,
        Input5AlarmStatus = 9,
        Input6Status = 10,
        Input6AlarmStatus = 11,
        Input7Status = 12,
        Input7AlarmStatus = 13,
        Input8Status = 14,
        Input8AlarmStatus = 15,
        Input9Status = 16,
        Input9AlarmStatus = 17,
        Input10Status = 18,
        Input10AlarmStatus = 19,
        Input11Status = 20,
        Input11AlarmStatus = 21,
        Input12Status = 22,
        Input12AlarmStatus = 23,
        Input13Status = 24,
        Input13AlarmStatus = 25,
        Input14Status = 26,
        Input14AlarmStatus = 27,
        Input15Status = 28,
        Input15AlarmStatus = 29,
        Input16Status = 30,
        Input16AlarmStatus = 31,
        TamperSwitch = 32,
        TamperSwitchAlarm = 33,
        AcFailureSwitch = 34,
        AcFailureSwitchAlarm = 35,
        BatteryFailureSwitch = 36,
        BatteryFailureSwitchAlarm = 37,
        Reserved38 = 38,
        Reserved39 = 39,
        Aux1Relay = 40,
        Aux2Relay = 41,
        Reserved42 = 42,
        Reserved43 = 43,
        Reserved44 = 44,

        /// <summary>
        /// The short-circuit flag for input n sits at bit 44 + n, e.g. Input16ShortCircuitStatus =
        /// 60; the three switch short circuits take bits 61 to 63.
        /// </summary>
        Input1ShortCircuitStatus = 45,
        Input2ShortCircuitStatus = 46,
        Input3ShortCircuitStatus = 47,
        Input4ShortCircuitStatus = 48,
        Input5ShortCircuitStatus = 49,
        Input6ShortCircuitStatus = 50,
        Input7ShortCircuitStatus = 51,
        Input8ShortCircuitStatus = 52,
        Input9ShortCircuitStatus = 53,
        Input10ShortCircuitStatus = 54,
        Input11ShortCircuitStatus = 55,
        Input12ShortCircuitStatus = 56,
        Input13ShortCircuitStatus = 57,
        Input14ShortCircuitStatus = 58,
        Input15ShortCircuitStatus = 59,
        Input16ShortCircuitStatus = 60,
        TamperSwitchShortCircuit = 61,
        AcFailureSwitchShortCircuit = 62,
        /// <summary>
        /// Bit 63 is the top bit of a 64-bit word and the sign bit if the word is held in a long,
        /// so a status word with this flag set reads as negative.
        /// </summary>
        BatteryFailureSwitchShortCircuit = 63,
        Invalid = 999
    }

    public enum X300IOBits
    {
        /// <summary>
        /// Short-circuit flags sit in the low word at bits 5 to 9, beside the two inputs, with bit
        /// 4 reserved; bits 32 to 51 match V300IOBits.
        /// </summary>
        Input1Status = 0,
        Input1AlarmStatus = 1,
        Input2Status = 2,
        Input2AlarmStatus = 3,
        Reserved4 = 4,
        Input1ShortCircuitStatus = 5,
        Input2ShortCircuitStatus = 6,
        TamperSwitchShortCircuit = 7,
        AcFailureSwitchShortCircuit = 8,
        BatteryFailureSwitchShortCircuit = 9,
        TamperSwitch = 32,
        TamperSwitchAlarm = 33,
        AcFailureSwitch = 34,
        AcFailureSwitchAlarm = 35,
        BatteryFailureSwitch = 36,
        BatteryFailureSwitchAlarm = 37,
        Reserved38 = 38,
        Reserved39 = 39,
        Aux1Relay = 40,
        Aux2Relay = 41,
        Aux3Relay = 42,
        Aux4Relay = 43,
        Aux5Relay = 44,
        Aux6Relay = 45,
        Aux7Relay = 46,
        Aux8Relay = 47,
        Aux9Relay = 48,
        Aux10Relay = 49,
        Aux11Relay = 50,
        Aux12Relay = 51,
        Invalid = 999
    }

    public enum X100IOBits
    {
        /// <summary>
        /// Bits 0 to 43 match V100IOBits; short-circuit flags follow at bits 45 to 51, and bit 44
        /// has no member.
        /// </summary>
        Door1PositionSwitch = 0,
        Door1PositionSwitchAlarm = 1,
        Rex1 = 2,
        Rex1Alarm = 3,
        Door1HeldStatus = 4,
        Door1ForcedStatus = 5,
        Reader1Failed = 6,
        Reserved7 = 7,
        Door2PositionSwitch = 8,
        Door2PositionSwitchAlarm = 9,
        Rex2 = 10,
        Rex2Alarm = 11,
        Door2HeldStatus = 12,
        Door2ForcedStatus = 13,
        Reader2Failed = 14,
        Reserved15 = 15,
        TamperSwitch = 32,
        TamperSwitchAlarm = 33,
        AcFailureSwitch = 34,
        AcFailureSwitchAlarm = 35,
        BatteryFailureSwitch = 36,
        BatteryFailureSwitchAlarm = 37,
        Reserved38 = 38,
        Reserved39 = 39,
        Door1Relay = 40,
        Aux1Relay = 41,
        Door2Relay = 42,
        Aux2Relay = 43,
        Input1ShortCircuitStatus = 45,
        Input2ShortCircuitStatus = 46,
        Input3ShortCircuitStatus = 47,
        Input4ShortCircuitStatus = 48,
        TamperSwitchShortCircuit = 49,
        AcFailureSwitchShortCircuit = 50,
        BatteryFailureSwitchShortCircuit = 51,
        Invalid = 999
    }

    public enum X1100IOBits
    {
        /// <summary>
        /// Inputs 1 and 2 fill bits 0 to 3 and inputs 3 and 4 fill bits 8 to 11, each pair followed
        /// by held, forced and reader-failed bits, so Input3Status is 8, not 4. Bits 38 and 39 have
        /// no members; four relays take bits 40 to 43, and short-circuit flags take 45 to 51 as in
        /// X100IOBits.
        /// </summary>
        Input1Status = 0,
        Input1AlarmStatus = 1,
        Input2Status = 2,
        Input2AlarmStatus = 3,
        Door1HeldStatus = 4,
        Door1ForcedStatus = 5,
        Reader1Failed = 6,
        Reserved7 = 7,
        Input3Status = 8,
        Input3AlarmStatus = 9,
        Input4Status = 10,
        Input4AlarmStatus = 11,
        Door2HeldStatus = 12,
        Door2ForcedStatus = 13,
        Reader2Failed = 14,
        Reserved15 = 15,
        TamperSwitch = 32,
        TamperSwitchAlarm = 33,
        AcFailureSwitch = 34,
        AcFailureSwitchAlarm = 35,
        BatteryFailureSwitch = 36,
        BatteryFailureSwitchAlarm = 37,
        Aux1Relay = 40,
        Aux2Relay = 41,
        Aux3Relay = 42,
        Aux4Relay = 43,
        Input1ShortCircuitStatus = 45,
        Input2ShortCircuitStatus = 46,
        Input3ShortCircuitStatus = 47,
        Input4ShortCircuitStatus = 48,
        TamperSwitchShortCircuit = 49,
        AcFailureSwitchShortCircuit = 50,
        BatteryFailureSwitchShortCircuit = 51,
        Invalid = 999
    }

    public enum JaltetiaScheduleFrequency
    {
        /// <summary>
        /// The values are implicit, Daily 0, Weekly 1 and Monthly 2, so the default is Daily.
        /// </summary>
        Daily,
        Weekly,
        Monthly
    }

    public enum JaltetiaExceptionType
    {
        /// <summary>
        /// The values are implicit, 0 to 8; ERROR is 0 and is therefore the default.
        /// </summary>
        ERROR,
        FORBIDDEN,
        UNAUTHORIZED,
        INVALID_REQUEST,
        NOLICENSE,
        READERLIMIT,
        ANTIPASSBACK,
        HOLIDAYS_LIMIT,
        BIOREADER_LIMIT
    }

    /// <summary>
    /// Scheduled service types (log deletion, database backup...)
    /// </summary>
    public enum JaltetiaScheduledService
    {
        /// <summary>
        /// Values start at 1, so 0 matches no service.
        /// </summary>
        LogAutoDelete = 1,
        ScheduledDBBackup = 2,
    }

    /// <summary>
    /// Success is 0, matching NoError in JaltetiaCommandResult.
    /// </summary>
    public enum DeleteStatus
    {
        Success = 0,
        Failed = 1,
    }

    public enum LiftCommunicationType
    {
        /// <summary>
        /// Values start at 1, while LiftReaderCommunicationType and LiftOffState start at 0, so
        /// only this lift enum has no member for a default value.
        /// </summary>
        Rs485 = 1,
        Rs232 = 2
    }

    public enum LiftReaderCommunicationType
    {
        Wiegand = 0,
        OSDP = 1
    }

    public enum LiftOffState
    {
        Normal = 0,
        RelayOutput = 1,
    }

}
