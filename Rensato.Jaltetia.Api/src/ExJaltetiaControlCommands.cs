/*
 * Wraps a typed command or command response in an envelope that holds a numeric type code and the
 * object's own JSON, and unwraps it again. ConvertFrom picks the code by testing the runtime class
 * and serializes the object into the payload string. The sender then serializes the whole
 * envelope. The receiver deserializes the envelope and calls ConvertTo, which switches on the code
 * to choose the class for the payload. The code-to-class pairs in each ConvertFrom must match
 * those in the matching ConvertTo, or a round trip yields null or the wrong class. The response
 * envelope also carries the site id outside the payload.
 */
using System;
using Rensato.Jaltetia.Common.Lib.Utilities.Serializers;
using Newtonsoft.Json;

namespace Rensato.Jaltetia.Api
{
    /// <summary>
    /// Command envelope. It is filled by ConvertFrom before sending, or by deserialization before
    /// ConvertTo on the receiving side.
    /// </summary>
    public class ExJaltetiaControlCommand
    {
        /// <summary>
        /// Kept out of the JSON so the type travels only as CommandTypeAsNumber; both properties
        /// read and write the same stored value.
        /// </summary>
        [JsonIgnore]
        public JaltetiaControlCommandType CommandType { get; set; }

        /// <summary>
        /// Wire form of CommandType. The setter goes through Enum.ToObject, which does not check
        /// that the number names a defined member. An unknown value such as 999 is stored as is,
        /// and ConvertTo then matches no case and returns null.
        /// </summary>
        public int CommandTypeAsNumber
        {
            get { return (int)CommandType; }

            set { CommandType = (JaltetiaControlCommandType)Enum.ToObject(typeof(JaltetiaControlCommandType), value); }
        }

        /// <summary>
        /// The concrete command serialized on its own, so its subclass fields are kept even though
        /// the envelope only knows the abstract base type.
        /// </summary>
        public string CommandAsJSON { get; set; }

        /// <summary>
        /// Rebuilds the concrete command by choosing the target class from CommandType and
        /// deserializing CommandAsJSON into it. Returns null when CommandType matches no case.
        /// </summary>
        public JaltetiaControlCommand ConvertTo()
        {
            // Stays null unless one of the cases below assigns it.
            JaltetiaControlCommand command = null;

            // The class comes from the enum alone, not from anything in the JSON, so a payload is
            // read as whatever class the code names.
            switch (CommandType)
            {
                case JaltetiaControlCommandType.AddOrModifyCardHolder:
                    command = JsonSerializerUtility.Deserialize<AddOrModifyCardHolderCommand>(CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.ClearForcedDoorAlarm:
                    command = JsonSerializerUtility.Deserialize<ClearForcedDoorAlarmCommand>(CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.DeleteCard:
                    command = JsonSerializerUtility.Deserialize<DeleteCardCommand>(CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.GetControllerStatus:
                    command = JsonSerializerUtility.Deserialize<GetControllerStatusCommand>(CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.LockUnlockDoors:
                    command = JsonSerializerUtility.Deserialize<LockUnlockDoorsCommand>(CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.ResetCardStatus:
                    command = JsonSerializerUtility.Deserialize<ResetCardStatusCommand>(CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.RestartServer:
                    command = JsonSerializerUtility.Deserialize<RestartServerCommand>(CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.DiscoveryBoards:
                    command = JsonSerializerUtility.Deserialize<DiscoveryBoardsCommand>(CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.SetRelayOnOrOff:
                    command = JsonSerializerUtility.Deserialize<SetRelayOnOrOffCommand>(CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.SynchronizeData:
                    command = JsonSerializerUtility.Deserialize<SynchronizeDataCommand>(CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.SupremaScanFaceCommand:
                    command = JsonSerializerUtility.Deserialize<SupremaScanFaceCommand>(CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.GrantAccessCommand:
                    command = JsonSerializerUtility.Deserialize<GrantAccessCommand>(CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.ConnectWaveTS:
                    command = JsonSerializerUtility.Deserialize<ConnectWaveTSCommand>(CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.SynchronizeWaveTS:
                    // The enum member and class names differ here (SynchronizeWaveTS to
                    // SynchronizeTSCommand); ConvertFrom uses the same pairing, and the two must
                    // stay matched.
                    command = JsonSerializerUtility.Deserialize<SynchronizeTSCommand>(CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.GetWaveCameras:
                    command = JsonSerializerUtility.Deserialize<GetWaveCamerasTSCommand>(CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.RestartWaveTS:
                    command = JsonSerializerUtility.Deserialize<RestarttWaveTSCommand>(CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.DatabaseSync:
                    command = JsonSerializerUtility.Deserialize<DatabaseSyncCommand>(CommandAsJSON);
                    break;
            }

            return command;
        }

        /// <summary>
        /// Sets CommandType and CommandAsJSON from the runtime class of the argument. Every class
        /// tested here derives directly from JaltetiaControlCommand, so the order of the tests does
        /// not decide which branch matches. A null argument, or a class that matches no test,
        /// leaves both properties as they were. A fresh envelope then goes out with the enum's
        /// default value and a null payload.
        /// </summary>
        public void ConvertFrom(JaltetiaControlCommand jaltetiaCommand)
        {
            // Each test is followed by a cast to the same class, so the cast cannot fail, and the
            // first matching test ends the chain.
            if (jaltetiaCommand is AddOrModifyCardHolderCommand)
            {
                CommandType = JaltetiaControlCommandType.AddOrModifyCardHolder;
                // The code and payload are set together so they always describe the same class.
                CommandAsJSON = JsonSerializerUtility.Serialize((AddOrModifyCardHolderCommand)jaltetiaCommand);
            }
            else if (jaltetiaCommand is ClearForcedDoorAlarmCommand)
            {
                CommandType = JaltetiaControlCommandType.ClearForcedDoorAlarm;
                CommandAsJSON = JsonSerializerUtility.Serialize((ClearForcedDoorAlarmCommand)jaltetiaCommand);
            }
            else if (jaltetiaCommand is DeleteCardCommand)
            {
                CommandType = JaltetiaControlCommandType.DeleteCard;
                CommandAsJSON = JsonSerializerUtility.Serialize((DeleteCardCommand)jaltetiaCommand);
            }
            else if (jaltetiaCommand is GetControllerStatusCommand)
            {
                CommandType = JaltetiaControlCommandType.GetControllerStatus;
                CommandAsJSON = JsonSerializerUtility.Serialize((GetControllerStatusCommand)jaltetiaCommand);
            }
            else if (jaltetiaCommand is LockUnlockDoorsCommand)
            {
                CommandType = JaltetiaControlCommandType.LockUnlockDoors;
                CommandAsJSON = JsonSerializerUtility.Serialize((LockUnlockDoorsCommand)jaltetiaCommand);
            }
            else if (jaltetiaCommand is ResetCardStatusCommand)
            {
                CommandType = JaltetiaControlCommandType.ResetCardStatus;
                CommandAsJSON = JsonSerializerUtility.Serialize((ResetCardStatusCommand)jaltetiaCommand);
            }
            else if (jaltetiaCommand is DiscoveryBoardsCommand)
            {
                CommandType = JaltetiaControlCommandType.DiscoveryBoards;
                CommandAsJSON = JsonSerializerUtility.Serialize((DiscoveryBoardsCommand)jaltetiaCommand);
            }
            else if (jaltetiaCommand is RestartServerCommand)
            {
                CommandType = JaltetiaControlCommandType.RestartServer;
                CommandAsJSON = JsonSerializerUtility.Serialize((RestartServerCommand)jaltetiaCommand);
            }
            else if (jaltetiaCommand is SetRelayOnOrOffCommand)
            {
                CommandType = JaltetiaControlCommandType.SetRelayOnOrOff;
                CommandAsJSON = JsonSerializerUtility.Serialize((SetRelayOnOrOffCommand)jaltetiaCommand);
            }
            else if (jaltetiaCommand is SynchronizeDataCommand)
            {
                CommandType = JaltetiaControlCommandType.SynchronizeData;
                CommandAsJSON = JsonSerializerUtility.Serialize((SynchronizeDataCommand)jaltetiaCommand);
            }
            else if (jaltetiaCommand is SupremaScanFaceCommand)
            {
                CommandType = JaltetiaControlCommandType.SupremaScanFaceCommand;
                CommandAsJSON = JsonSerializerUtility.Serialize((SupremaScanFaceCommand)jaltetiaCommand);
            }
            else if (jaltetiaCommand is GrantAccessCommand)
            {
                CommandType = JaltetiaControlCommandType.GrantAccessCommand;
                CommandAsJSON = JsonSerializerUtility.Serialize((GrantAccessCommand)jaltetiaCommand);
            }
            else if (jaltetiaCommand is ConnectWaveTSCommand)
            {
                CommandType = JaltetiaControlCommandType.ConnectWaveTS;
                CommandAsJSON = JsonSerializerUtility.Serialize((ConnectWaveTSCommand)jaltetiaCommand);
            }
            else if (jaltetiaCommand is SynchronizeTSCommand)
            {
                CommandType = JaltetiaControlCommandType.SynchronizeWaveTS;
                CommandAsJSON = JsonSerializerUtility.Serialize((SynchronizeTSCommand)jaltetiaCommand);
            }
            else if (jaltetiaCommand is DatabaseSyncCommand)
            {
                CommandType = JaltetiaControlCommandType.DatabaseSync;
                CommandAsJSON = JsonSerializerUtility.Serialize((DatabaseSyncCommand)jaltetiaCommand);
            }
            else if (jaltetiaCommand is GetWaveCamerasTSCommand)
            {
                CommandType = JaltetiaControlCommandType.GetWaveCameras;
                CommandAsJSON = JsonSerializerUtility.Serialize((GetWaveCamerasTSCommand)jaltetiaCommand);
            }
            else if (jaltetiaCommand is RestarttWaveTSCommand)
            {
                CommandType = JaltetiaControlCommandType.RestartWaveTS;
                CommandAsJSON = JsonSerializerUtility.Serialize((RestarttWaveTSCommand)jaltetiaCommand);
            } 
        }
    }

    /// <summary>
    /// Response envelope using the same numeric-code-plus-JSON scheme as the command envelope, with
    /// the site id carried next to the payload.
    /// </summary>
    public class ExJaltetiaControlCommandResponse
    {
        /// <summary>
        /// Excluded from the JSON; the code travels only through CommandTypeAsNumber.
        /// </summary>
        [JsonIgnore]
        public JaltetiaControlCommandType CommandType { get; set; }

        public int CommandTypeAsNumber
        {
            get { return (int)CommandType; }

            // Same unchecked conversion as in the command envelope: an unknown number is stored,
            // and ConvertTo then returns null.
            set { CommandType = (JaltetiaControlCommandType)Enum.ToObject(typeof(JaltetiaControlCommandType), value); }
        }

        /// <summary>
        /// The typed response serialized on its own; ConvertTo reads it back as the class chosen by
        /// CommandType.
        /// </summary>
        public string CommandResponseAsJSON { get; set; }

        /// <summary>
        /// Copied from the response by ConvertFrom. ConvertTo does not write it back, so a rebuilt
        /// response gets its SiteId only from the payload JSON.
        /// </summary>
        public int SiteId { get; set; }

        /// <summary>
        /// Mirror of ConvertFrom below: chooses the response class from CommandType and
        /// deserializes the payload into it. Only ten command types have a case here. For any
        /// other, such as DeleteCard or LockUnlockDoors, it returns null, and
        /// JaltetiaControlProvider passes that null on to its ResponseReceived handlers.
        /// </summary>
        public JaltetiaControlCommandResponse ConvertTo()
        {
            JaltetiaControlCommandResponse response = null;

            switch (CommandType)
            {
                case JaltetiaControlCommandType.RestartServer:
                    response = JsonSerializerUtility.Deserialize<RestartServerCommandResponse>(CommandResponseAsJSON);
                    break;
                case JaltetiaControlCommandType.AddOrModifyCardHolder:
                    response = JsonSerializerUtility.Deserialize<AddOrModifyCardHolderCommandResponse>(CommandResponseAsJSON);
                    break;
                case JaltetiaControlCommandType.SynchronizeData:
                    response = JsonSerializerUtility.Deserialize<SynchronizeDataCommandResponse>(CommandResponseAsJSON);
                    break;
                case JaltetiaControlCommandType.DiscoveryBoards:
                    response = JsonSerializerUtility.Deserialize<DiscoveryBoardsCommandResponse>(CommandResponseAsJSON);
                    break;
                case JaltetiaControlCommandType.SupremaScanFaceCommand:
                    response = JsonSerializerUtility.Deserialize<SupremaScanFaceCommandResponse>(CommandResponseAsJSON);
                    break;
                case JaltetiaControlCommandType.ConnectWaveTS:
                    response = JsonSerializerUtility.Deserialize<ConnectWaveTSCommandResponse>(CommandResponseAsJSON);
                    break;
                case JaltetiaControlCommandType.SynchronizeWaveTS:
                    response = JsonSerializerUtility.Deserialize<SynchronizeTSCommandResponse>(CommandResponseAsJSON);
                    break;
                case JaltetiaControlCommandType.DatabaseSync:
                    response = JsonSerializerUtility.Deserialize<DatabaseSyncCommandResponse>(CommandResponseAsJSON);
                    break;
                case JaltetiaControlCommandType.GetWaveCameras:
                    response = JsonSerializerUtility.Deserialize<GetWaveCamerasTSCommandResponse>(CommandResponseAsJSON);
                    break;
                case JaltetiaControlCommandType.RestartWaveTS:
                    response = JsonSerializerUtility.Deserialize<RestarttWaveTSCommandResponse>(CommandResponseAsJSON);
                    break;
            }

            return response;
        }

        /// <summary>
        /// Fills the envelope from a typed response. SiteId is read before any type test, so a null
        /// argument throws a NullReferenceException. A response of a class not listed here still
        /// has its SiteId copied, while the type and payload keep their prior values.
        /// </summary>
        public void ConvertFrom(JaltetiaControlCommandResponse jaltetiaCommandResponse)
        {
            this.SiteId = jaltetiaCommandResponse.SiteId;

            if (jaltetiaCommandResponse is RestartServerCommandResponse)
            {
                CommandType = JaltetiaControlCommandType.RestartServer;
                CommandResponseAsJSON = JsonSerializerUtility.Serialize((RestartServerCommandResponse)jaltetiaCommandResponse);
            }
            else if (jaltetiaCommandResponse is AddOrModifyCardHolderCommandResponse)
            {
                CommandType = JaltetiaControlCommandType.AddOrModifyCardHolder;
                CommandResponseAsJSON = JsonSerializerUtility.Serialize((AddOrModifyCardHolderCommandResponse)jaltetiaCommandResponse);
            }
            else if (jaltetiaCommandResponse is SynchronizeDataCommandResponse)
            {
                CommandType = JaltetiaControlCommandType.SynchronizeData;
                CommandResponseAsJSON = JsonSerializerUtility.Serialize((SynchronizeDataCommandResponse)jaltetiaCommandResponse);
            }
            else if (jaltetiaCommandResponse is DiscoveryBoardsCommandResponse)
            {
                CommandType = JaltetiaControlCommandType.DiscoveryBoards;
                CommandResponseAsJSON = JsonSerializerUtility.Serialize((DiscoveryBoardsCommandResponse)jaltetiaCommandResponse);
            }
            else if (jaltetiaCommandResponse is SupremaScanFaceCommandResponse)
            {
                CommandType = JaltetiaControlCommandType.SupremaScanFaceCommand;
                CommandResponseAsJSON = JsonSerializerUtility.Serialize((SupremaScanFaceCommandResponse)jaltetiaCommandResponse);
            }
            else if (jaltetiaCommandResponse is ConnectWaveTSCommandResponse)
            {
                CommandType = JaltetiaControlCommandType.ConnectWaveTS;
                CommandResponseAsJSON = JsonSerializerUtility.Serialize((ConnectWaveTSCommandResponse)jaltetiaCommandResponse);
            }
            else if (jaltetiaCommandResponse is SynchronizeTSCommandResponse)
            {
                CommandType = JaltetiaControlCommandType.SynchronizeWaveTS;
                CommandResponseAsJSON = JsonSerializerUtility.Serialize((SynchronizeTSCommandResponse)jaltetiaCommandResponse);
            }
            else if (jaltetiaCommandResponse is DatabaseSyncCommandResponse)
            {
                CommandType = JaltetiaControlCommandType.DatabaseSync;
                CommandResponseAsJSON = JsonSerializerUtility.Serialize((DatabaseSyncCommandResponse)jaltetiaCommandResponse);
            }
            else if (jaltetiaCommandResponse is GetWaveCamerasTSCommandResponse)
            {
                CommandType = JaltetiaControlCommandType.GetWaveCameras;
                CommandResponseAsJSON = JsonSerializerUtility.Serialize((GetWaveCamerasTSCommandResponse)jaltetiaCommandResponse);
            }
            else if (jaltetiaCommandResponse is RestarttWaveTSCommandResponse)
            {
                CommandType = JaltetiaControlCommandType.RestartWaveTS;
                CommandResponseAsJSON = JsonSerializerUtility.Serialize((RestarttWaveTSCommandResponse)jaltetiaCommandResponse);
            } 
        }
    }

}
