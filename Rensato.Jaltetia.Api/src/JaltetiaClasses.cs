/*
 * Declares the typed commands and responses exchanged through the control envelope, plus the small
 * data classes they carry. Each command derives from JaltetiaControlCommand and each response from
 * JaltetiaControlCommandResponse. ExJaltetiaControlCommand and its response counterpart pick among
 * them by runtime class. These types only hold data; the sole logic is DiscoveredBoard's
 * constructor.
 */
using System;
using System.Collections.Generic;
using Rensato.Jaltetia.Common.Lib.Utilities.Serializers;
using Rensato.Jaltetia.Api.Model;
using static Rensato.Jaltetia.Api.Model.DeviceType;

namespace Rensato.Jaltetia.Api
{
    public class BoardConstants
    {
        public const int MaxNumberOfOutputPoints = 12;
    }

    /// <summary>
    /// Base for responses. SiteId and Result travel inside each response's JSON. CorrelationId is
    /// overwritten by JaltetiaControlProvider from the message's correlation property after
    /// deserialization, which links a reply to the Guid that SendCommand returned.
    /// </summary>
    public class JaltetiaControlCommandResponse
    {
        public int SiteId { get; set; }
        public JaltetiaCommandResult Result { get; set; }

        public Guid CorrelationId { get; set; }
    }

    /// <summary>
    /// Base for all commands. The concrete type chooses the wire command type in
    /// ExJaltetiaControlCommand.ConvertFrom, so every new subclass needs a branch there and a case in
    /// ConvertTo.
    /// </summary>
    public abstract class JaltetiaControlCommand
    {
        /// <summary>
        /// Overwritten by JaltetiaControlProvider.SendCommand with its data provider's user name
        /// before wrapping, so a value set by the caller is not what gets sent.
        /// </summary>
        public string UserName { get; set; }
    }

    /// <summary>
    /// Targets a single door set, whereas the lock and grant commands take a list of them.
    /// </summary>
    public class ClearForcedDoorAlarmCommand : JaltetiaControlCommand
    {
        public ControllerBoardDoorSet controllerBoardDoorSet { get; set; }
        public int CompanyId { get; set; }
        public int boardId { get; set; }
        public int sourceId { get; set; }
    }

    /// <summary>
    /// Addresses one door by controller, board and door number; because each entry names its own
    /// controller, one list can span several controllers.
    /// </summary>
    public class ControllerBoardDoorSet
    {
        public int controllerId { get; set; }
        public int boardNumber { get; set; }
        public int doorNumber { get; set; }
    }

    public class GrantAccessCommand : JaltetiaControlCommand
    {
        public List<ControllerBoardDoorSet> doors { get; set; }
    }

    public class LockUnlockDoorsCommand : JaltetiaControlCommand
    {
        public List<ControllerBoardDoorSet> doors { get; set; }

        public DoorCommandMode commandMode { get; set; }

        public int onTime { get; set; }

        public int offTime { get; set; }
        public int CompanyId { get; set; }
        public int boardId { get; set; }
        public int sourceId { get; set; }
    }

    public class SetRelayOnOrOffCommand : JaltetiaControlCommand
    {
        public int controllerId { get; set; }
        public int boardNumber { get; set; }
        public string boardType { get; set; }
        public int outputNumber { get; set; }
        public bool relayOnOrOff { get; set; }

        public int CompanyId { get; set; }
        public int boardId { get; set; }
        public int sourceId { get; set; }
    }

    public class SynchronizeDataCommand : JaltetiaControlCommand
    {
        public List<int> controllers { get; set; }
        public SynchDataType synchronizeDataType { get; set; }
    }

    /// <summary>
    /// Holds one entry per controller alongside the overall Result inherited from the base.
    /// </summary>
    public class SynchronizeDataCommandResponse : JaltetiaControlCommandResponse
    {
        public List<ControllerOperationResult> Results { get; set; }
    }

    public class AddOrModifyCardHolderCommand : JaltetiaControlCommand
    {
        public int cardHolderId { get; set; }
    }

    public class AddOrModifyCardHolderCommandResponse : JaltetiaControlCommandResponse
    {
        public List<ControllerOperationResult> Results { get; set; }
    }

    /// <summary>
    /// Per-controller outcome used in the Results lists of the card holder and synchronization
    /// responses.
    /// </summary>
    public class ControllerOperationResult
    {
        public int ControllerId { get; set; }
        public JaltetiaCommandResult Result { get; set; }
    }

    public class DeleteCardCommand : JaltetiaControlCommand
    {
        public int controllerId { get; set; }
        public int cardId { get; set; }
    }

    public class ResetCardStatusCommand : JaltetiaControlCommand
    {
        public int controllerId { get; set; }
        public int cardId { get; set; }
    }

    public class GetControllerStatusCommand : JaltetiaControlCommand
    {
        public int controllerId { get; set; }
    }

    /// <summary>
    /// Carries no fields; its class alone, mapped to RestartServer in the envelope, selects the
    /// action, as with DatabaseSyncCommand below.
    /// </summary>
    public class RestartServerCommand : JaltetiaControlCommand
    {
    }

    public class RestartServerCommandResponse : JaltetiaControlCommandResponse
    {
    }

    public class DiscoveryBoardsCommand : JaltetiaControlCommand
    {
        public int controllerId { get; set; }
    }

    public class DiscoveryBoardsCommandResponse : JaltetiaControlCommandResponse
    {
        public int controllerId { get; set; }
        public List<DiscoveredBoard> boardList { get; set; }
    }

    public class SupremaScanFaceCommand : JaltetiaControlCommand
    {
        public int controllerId { get; set; }
    }

    public class SupremaScanFaceCommandResponse : JaltetiaControlCommandResponse
    {
        public int controllerId { get; set; }
        public SupremaFaceScanData faceData { get; set; }
    }

    public class SupremaFaceScanData
    {
        public byte[] faceImageData { get; set; }

        public byte[] faceTemplateData { get; set; }
    }

    /// <summary>
    /// Can be built only through this three-argument constructor, since no parameterless one is
    /// declared.
    /// </summary>
    public class DiscoveredBoard
    {
        public DiscoveredBoard(int boardNumber, bool addressConfilct, BoardType boardType)
        {
            this.boardNumber = boardNumber;
            this.addressConfilct = addressConfilct;
            this.boardType = boardType;
        }

        public int boardNumber { get; set; }
        public bool addressConfilct { get; set; }
        public BoardType boardType { get; set; }
    }

    public class DatabaseSyncCommand : JaltetiaControlCommand
    {
    }

    public class DatabaseSyncCommandResponse : JaltetiaControlCommandResponse
    {
    }
}
