/*
 * Enumerations for control commands and their arguments: command kinds, operator actions, relay
 * source types and synchronization scopes. Both sync enums use 0 for All, so a default value
 * selects everything.
 */
namespace Rensato.Jaltetia.Api
{
    /// <summary>
    /// Available Control Commands
    /// </summary>
    public enum JaltetiaControlCommandType
    {
        /// <summary>
        /// Numbering starts at 1, so default(JaltetiaControlCommandType), which is 0, matches no
        /// member.
        /// </summary>
        ClearForcedDoorAlarm    = 1,
        LockUnlockDoors         = 2,
        SetRelayOnOrOff         = 3,
        SynchronizeData         = 4,
        AddOrModifyCardHolder   = 5,
        DeleteCard              = 6,
        ResetCardStatus         = 7,
        GetControllerStatus     = 8,
        RestartServer           = 9,
        DiscoveryBoards         = 10,
        SupremaScanFaceCommand  = 11,
        GrantAccessCommand      = 12,
        ConnectWaveTS           = 13,
        DisconnectWaveTS        = 14,
        SynchronizeWaveTS       = 15,
        GetWaveCameras          = 16,
        RestartWaveTS           = 17,
        DatabaseSync            = 18,
    }

    public enum OperatorActionConstant
    {
        /// <summary>
        /// Values here start at 0, so a default-initialized action is Unlock.
        /// </summary>
        Unlock = 0,
        Lock = 1,
        AutoLockAfterUnlock = 2,
        ResetForcedDoorAlarm = 3,
        Active = 4,
        Inactive = 5
    }

    /// <summary>
    /// Source type for Set Relay On Or Off Command.
    /// </summary>
    public enum SourceTypeConstant
    {
        /// <summary>
        /// Door is 0 here but 1 in SourceType, so the two enums must not be cast into each other.
        /// </summary>
        Door = 0,
        Relay = 1
    }

    public enum SynchDataType
    {
        All = 0,
        System = 1,
        Operations = 2,
        Cards = 3,
    }

    public enum SynchWaveDataType
    {
        All = 0,
        GenericEvent = 1,
        SoftTrigger = 2,
    }

}
