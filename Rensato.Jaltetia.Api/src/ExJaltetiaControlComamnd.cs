/*
 * Wraps any of ten control command types as a pair: a numeric type tag plus the command's JSON
 * text. ConvertFrom takes a concrete command, records which type it is and serializes it with that
 * exact type. ConvertTo reads the tag and deserializes the JSON back into the matching concrete
 * class. Only CommandTypeAsNumber and CommandAsJSON go through Newtonsoft serialization, because
 * CommandType is ignored. So the tag and the text must always be set together, as ConvertFrom
 * does.
 */
using Rensato.Jaltetia.Common.Lib.Utilities.Serializers;
using Rensato.Jaltetia.Common.Rabbitry;
using Newtonsoft.Json;

namespace Rensato.Jaltetia.Api
{
    /// <summary>
    /// A received instance is filled by JSON from its number and text properties, and ConvertTo is
    /// called afterwards to get the typed command back.
    /// </summary>
    public class ExJaltetiaControlComamnd
    {
        /// <summary>
        /// Kept out of the JSON so the tag travels only as CommandTypeAsNumber, and the two can't
        /// disagree in the payload.
        /// </summary>
        [JsonIgnore]
        public JaltetiaControlCommandType CommandType { get; set; }

        /// <summary>
        /// Both accessors go through CommandType, so this property is the only form of the tag that
        /// a serialized message carries.
        /// </summary>
        public int CommandTypeAsNumber
        {
            get
            {
                // The enum's underlying value is written as is, so changing the enum's numbers
                // alters what existing payloads mean.
                return (int)this.CommandType;
            }
            set
            {
                // Enum.ToObject does not check that the number names a defined member, so an
                // unknown value is stored, and ConvertTo later matches no case and returns null.
                this.CommandType = (JaltetiaControlCommandType)System.Enum.ToObject(typeof(JaltetiaControlCommandType), value);
            }
        }

        /// <summary>
        /// Holds only the inner command's fields; the type needed to read them back lives in the
        /// separate numeric tag.
        /// </summary>
        public string CommandAsJSON { get; set; }

        /// <summary>
        /// Pairs each tag with one concrete class, the reverse of ConvertFrom; for example, a
        /// DeleteCard tag deserializes the text as DeleteCardCommand.
        /// </summary>
        public JaltetiaControlCommand ConvertTo()
        {
            // Stays null when the tag matches none of the cases below, so callers must handle a
            // null result.
            JaltetiaControlCommand result = null;
            switch (this.CommandType)
            {
                case JaltetiaControlCommandType.AddOrModifyCardHolder:
                    result = JsonSerializerUtility.Deserialize<AddOrModifyCardHolderCommand>(this.CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.ClearForcedDoorAlarm:
                    result = JsonSerializerUtility.Deserialize<ClearForcedDoorAlarmCommand>(this.CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.DeleteCard:
                    result = JsonSerializerUtility.Deserialize<DeleteCardCommand>(this.CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.GetControllerStatus:
                    result = JsonSerializerUtility.Deserialize<GetControllerStatusCommand>(this.CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.LockUnlockDoors:
                    result = JsonSerializerUtility.Deserialize<LockUnlockDoorsCommand>(this.CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.ResetCardStatus:
                    result = JsonSerializerUtility.Deserialize<ResetCardStatusCommand>(this.CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.RestartServer:
                    result = JsonSerializerUtility.Deserialize<RestartServerCommand>(this.CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.DiscoveryBoards:
                    result = JsonSerializerUtility.Deserialize<DiscoveryBoardsCommand>(this.CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.SetRelayOnOrOff:
                    result = JsonSerializerUtility.Deserialize<SetRelayOnOrOffCommand>(this.CommandAsJSON);
                    break;
                case JaltetiaControlCommandType.SynchronizeData:
                    result = JsonSerializerUtility.Deserialize<SynchronizeDataCommand>(this.CommandAsJSON);
                    break;
            }
            // The concrete instance is returned through the base type, and callers cast or test it
            // to reach the specific fields.
            return result;
        }

        /// <summary>
        /// If jaltetiaCommand is null or of a type not tested below, neither property is touched, so
        /// any earlier CommandType and CommandAsJSON stay in place.
        /// </summary>
        public void ConvertFrom(JaltetiaControlCommand jaltetiaCommand)
        {
            // The checks run in order and the first match wins, so if one command class derived
            // from another, the derived class would need to be tested before its base.
            if (jaltetiaCommand is AddOrModifyCardHolderCommand)
            {
                this.CommandType = JaltetiaControlCommandType.AddOrModifyCardHolder;
                // The concrete type is passed as the type argument to the serializer, alongside
                // the matching tag, so ConvertTo can rebuild the same class.
                this.CommandAsJSON = JsonSerializerUtility.Serialize<AddOrModifyCardHolderCommand>(jaltetiaCommand as AddOrModifyCardHolderCommand);
                return;
            }
            if (jaltetiaCommand is ClearForcedDoorAlarmCommand)
            {
                this.CommandType = JaltetiaControlCommandType.ClearForcedDoorAlarm;
                this.CommandAsJSON = JsonSerializerUtility.Serialize<ClearForcedDoorAlarmCommand>(jaltetiaCommand as ClearForcedDoorAlarmCommand);
                return;
            }
            if (jaltetiaCommand is DeleteCardCommand)
            {
                this.CommandType = JaltetiaControlCommandType.DeleteCard;
                this.CommandAsJSON = JsonSerializerUtility.Serialize<DeleteCardCommand>(jaltetiaCommand as DeleteCardCommand);
                return;
            }
            if (jaltetiaCommand is GetControllerStatusCommand)
            {
                this.CommandType = JaltetiaControlCommandType.GetControllerStatus;
                this.CommandAsJSON = JsonSerializerUtility.Serialize<GetControllerStatusCommand>(jaltetiaCommand as GetControllerStatusCommand);
                return;
            }
            if (jaltetiaCommand is LockUnlockDoorsCommand)
            {
                this.CommandType = JaltetiaControlCommandType.LockUnlockDoors;
                this.CommandAsJSON = JsonSerializerUtility.Serialize<LockUnlockDoorsCommand>(jaltetiaCommand as LockUnlockDoorsCommand);
                return;
            }
            if (jaltetiaCommand is ResetCardStatusCommand)
            {
                this.CommandType = JaltetiaControlCommandType.ResetCardStatus;
                this.CommandAsJSON = JsonSerializerUtility.Serialize<ResetCardStatusCommand>(jaltetiaCommand as ResetCardStatusCommand);
                return;
            }
            if (jaltetiaCommand is DiscoveryBoardsCommand)
            {
                this.CommandType = JaltetiaControlCommandType.DiscoveryBoards;
                this.CommandAsJSON = JsonSerializerUtility.Serialize<DiscoveryBoardsCommand>(jaltetiaCommand as DiscoveryBoardsCommand);
                return;
            }
            if (jaltetiaCommand is RestartServerCommand)
            {
                this.CommandType = JaltetiaControlCommandType.RestartServer;
                this.CommandAsJSON = JsonSerializerUtility.Serialize<RestartServerCommand>(jaltetiaCommand as RestartServerCommand);
                return;
            }
            if (jaltetiaCommand is SetRelayOnOrOffCommand)
            {
                this.CommandType = JaltetiaControlCommandType.SetRelayOnOrOff;
                this.CommandAsJSON = JsonSerializerUtility.Serialize<SetRelayOnOrOffCommand>(jaltetiaCommand as SetRelayOnOrOffCommand);
                return;
            }
            // The last check needs no return, since nothing follows it.
            if (jaltetiaCommand is SynchronizeDataCommand)
            {
                this.CommandType = JaltetiaControlCommandType.SynchronizeData;
                this.CommandAsJSON = JsonSerializerUtility.Serialize<SynchronizeDataCommand>(jaltetiaCommand as SynchronizeDataCommand);
            }
        }
    }
}
