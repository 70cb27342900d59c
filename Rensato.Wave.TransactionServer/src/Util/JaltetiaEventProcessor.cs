/*
 * Turns a raw JaltetiaEvent into a GenericEventData record that carries a source key, a caption, a
 * multi-line description and a UTC timestamp. GetData is the entry point. ProcessJaltetiaEvent
 * shifts the event times to local time and then sends the event, by event-code category, to one of
 * four builders: card, device, IO or door. A card event whose door cannot be found is handed on to
 * the elevator builder. Each builder looks up controllers, boards, doors, inputs, lifts and card
 * holders through the cache manager taken from the container, then formats the text with
 * BuildGenericEventCaption. Every builder catches its own exceptions and logs them, so callers get
 * null rather than an exception whenever no record can be built.
 */
using System;
using System.Collections.Generic;
using Rensato.Jaltetia.Api.Model;
using Rensato.Jaltetia.Api.Model.Events;
using Rensato.Jaltetia.Common.Logger;
using Rensato.Wave.TransactionServer.Data.GenericEvent;
using Unity;

namespace Rensato.Wave.TransactionServer.Util
{
    internal class JaltetiaEventProcessor
    {
        private ILogger _logger;
        private Dictionary<JaltetiaEventCode, string> _eventNameMap;

        /// <summary>
        /// Every lookup in the builders goes through this cache manager. GetCardHolder may also
        /// reset its cache, which affects every later lookup.
        /// </summary>
        IJaltetiaCacheManager _jaltetiaClient;

        /// <summary>
        /// The logger and the cache manager are resolved once here, so the same instances serve
        /// every event this processor handles. The event name map is stored exactly as it is passed
        /// in.
        /// </summary>
        public JaltetiaEventProcessor(IUnityContainer container, Dictionary<JaltetiaEventCode, string> eventNameMap)
        {
            _logger = container.Resolve<ILogger>();
            _eventNameMap = eventNameMap;
            _jaltetiaClient = container.Resolve<IJaltetiaCacheManager >();
        }


        /// <summary>
        /// A null event gives null at once. Otherwise the event code is written to the console and
        /// the result of the processing chain is returned. That result is null whenever the event
        /// cannot be turned into a record.
        /// </summary>
        public GenericEventData GetData(JaltetiaEvent jaltetiaEvent)
        {
            if (jaltetiaEvent != null)
            {
                Console.WriteLine(jaltetiaEvent.eventCode.ToString());
                if (jaltetiaEvent != null)
                {
                    return ProcessJaltetiaEvent(jaltetiaEvent);
                }
            }
            return null;
        }

        /// <summary>
        /// The order of the checks decides which builder runs. Input status codes are tested before
        /// door codes, so a code that passes both tests goes to the IO builder. Input status events
        /// and IO events share IOEventTask.
        /// </summary>
        private GenericEventData ProcessJaltetiaEvent(JaltetiaEvent jaltetiaEvent)
        {
            // Times are made local before dispatch. The description therefore shows local time,
            // while each builder turns the same value back into UTC for the timestamp field.
            jaltetiaEvent = ConvertToLocalTimeZone(jaltetiaEvent);

            if (jaltetiaEvent != null)
            {
                if (jaltetiaEvent.eventCode.IsInputStatusEvent())
                {
                    return ProcessPacsIOEvent(jaltetiaEvent);
                }
                else if (jaltetiaEvent.eventCode.IsDoorEvent())
                {
                    return ProcessPacsDoorEvent(jaltetiaEvent);
                }
                else if (jaltetiaEvent.eventCode.IsIOEvent())
                {
                    return ProcessPacsIOEvent(jaltetiaEvent);
                }
                else if (jaltetiaEvent.eventCode.IsDeviceEvent())
                {
                    return ProcessPacsDeviceEvent(jaltetiaEvent);
                }
                else if (jaltetiaEvent.eventCode.IsCardEvent())
                {
                    return ProcessPacsCardEvent(jaltetiaEvent);
                }
                else
                {
                    _logger.Debug("Unknow envent received. {0}", jaltetiaEvent.eventCode.ToString());
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// Changes the passed event in place and returns that same instance. If the first
        /// conversion succeeds and the second throws, the event comes back with only
        /// occuredDateTime converted, and a fatal entry is logged.
        /// </summary>
        private JaltetiaEvent ConvertToLocalTimeZone(JaltetiaEvent jaltetiaEvent)
        {
            try
            {
                if (jaltetiaEvent != null)
                {
                    jaltetiaEvent.occuredDateTime = jaltetiaEvent.occuredDateTime.ToLocalTime();
                    jaltetiaEvent.receivedDateTime = jaltetiaEvent.receivedDateTime.ToLocalTime();
                }
            }
            catch (Exception ex)
            {
                _logger.Fatal("Error in ConvertToLOcalTimeZone");
                _logger.Fatal(ex.Message);
            }
            return jaltetiaEvent;
        }

        /// <summary>
        /// The Process wrappers add no logic; each one forwards the event to its matching builder.
        /// </summary>
        private GenericEventData ProcessPacsCardEvent(JaltetiaEvent pacsCardEvent)
        {
            return CardEventTask(pacsCardEvent);
        }

        private GenericEventData ProcessPacsDeviceEvent(JaltetiaEvent jaltetiaEvent)
        {
            return DeviceEventTask(jaltetiaEvent);
        }

        private GenericEventData ProcessPacsIOEvent(JaltetiaEvent jaltetiaEvent)
        {
            return IOEventTask(jaltetiaEvent);
        }

        private GenericEventData ProcessPacsDoorEvent(JaltetiaEvent jaltetiaEvent)
        {
            return DoorEventTask(jaltetiaEvent);
        }

        /// <summary>
        /// Needs a source, a door and a controller. A missing board still lets the lookups run, but
        /// the final return is skipped, so the method ends in null. The description includes the
        /// card holder's name, card number and company when they can be resolved.
        /// </summary>
        private GenericEventData CardEventTask(JaltetiaEvent jaltetiaEvent)
        {
            try
            {
                if (jaltetiaEvent == null)
                    return null;
                var eventSource = jaltetiaEvent.source;
                if(eventSource == null)
                    return null;
                int controllerId = eventSource.id;
                int boardNumber = (int)eventSource.boardNumber;
                int ioIndex = (int)eventSource.ioIndex;

                // Doors are found by controller id, board number and io index. When nothing
                // matches, the same event is retried as a lift card event, and that method repeats
                // all the lookups.
                var door = _jaltetiaClient.GetDoor(controllerId, boardNumber, ioIndex);
                if (door == null)
                {
                    _logger.Error(jaltetiaEvent.eventCode.ToString());
                    _logger.Error($"Unable to find the door************************ {controllerId}_{boardNumber}_{ioIndex}");
                    return ElevatorCardEventTask(jaltetiaEvent);
                }


                var controller = _jaltetiaClient.GetController(controllerId);
                if (controller == null)
                    return null;
                var board = _jaltetiaClient.GetBoard(controllerId, boardNumber);
                string controllerName = controller.name;
                if (board != null)
                {
                    // The device name gets the board name appended with no space before the
                    // bracket. Example: controller "Main" and board "B1" give "Main( B1 )".
                    controllerName += "( " + board.name + " )";
                }

                // A turnstile is keyed as a single door. Forcing ioIndex to 0 keeps its events on
                // one source key whichever reader raised them; this must happen before the key is
                // built. This version's DoorType has no turnstile, so the raw type name is compared.
                if (door.type == "drtTurnstile")
                {
                    ioIndex = 0;
                }
                string source = string.Empty;
                if(board != null)
                {
                    // The key uses the board's id, not the board number, and ioIndex modulo 2, so
                    // indexes 0, 2, 4 share one key and 1, 3, 5 share another. Example: site 3,
                    // controller 12, board 40, ioIndex 3 give "{Door}_3_12_40_1". The numeric
                    // event code is appended later.
                    source = $"{DeviceTypeCodes.Door}_{controller.siteId}_{controller.id}_{board.id}_{ioIndex%2}";
                }

                string location = _jaltetiaClient.GetLocationName(door.bldflrId);

                // Only alarm codes are labelled Alarm. Every other code, including one whose check
                // does not return true, is labelled Normal.
                var eventType = jaltetiaEvent.eventCode.IsAlarm() == true ? EventType.Alarm : EventType.Normal;
                string readerCardNumber = jaltetiaEvent.cardNumber;
                // When a stored card is found, readerCardNumber is replaced with that card's
                // stored number. The replaced number, not the raw reader value, is what the log
                // line and the description show.
                var cardHolder = GetCardHolder(jaltetiaEvent, ref readerCardNumber);

                _logger.Debug($"CardEventTask Message : mapKey [{source}], eventType [{eventType}] jaltetiaEvent.cardNumber [{jaltetiaEvent.cardNumber}] GetCardHolder.cardNumber [{readerCardNumber}] cardHolder [{(cardHolder != null ? cardHolder.id.ToString() : string.Empty)}]");

                string cardHolderName = string.Empty;
                string company = string.Empty;
                if (cardHolder != null)
                {
                    // Visitors are named from their visitor record with a "[VISITOR] " prefix. If
                    // that record is missing, the name and company stay empty and are left out of
                    // the description.
                    if (cardHolder.isVisitor)
                    {
                        var visitor = _jaltetiaClient.GetVisitorByPsnId(cardHolder.id);
                        if (visitor != null)
                        {
                            cardHolderName = "[VISITOR] " + visitor.name;
                            company = visitor.company;
                        }
                    }
                    else
                    {
                        cardHolderName = cardHolder.name;
                        company = _jaltetiaClient.GetCompanyName(cardHolder.companyId);
                    }
                }

                if (board != null)
                {
                    return new GenericEventData
                    {
                        source = $"{source}_{(int)jaltetiaEvent.eventCode}",
                        caption = _jaltetiaClient.GetEventName(jaltetiaEvent.eventCode),
                        description = BuildGenericEventCaption(eventType.ToString(), jaltetiaEvent.occuredDateTime.ToString(), _jaltetiaClient.GetEventName(jaltetiaEvent.eventCode), location, door.name, cardHolderName, readerCardNumber, company, controllerName),
                        timestamp = jaltetiaEvent.occuredDateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
                    };
                }
            }
            catch (Exception ex)
            {
                if (_logger != null)
                {
                    _logger.Error($"Error in CardEventTask : {ex.Message}");
                }
            }
            return null;
        }

        /// <summary>
        /// Builds one "Label: value" line per non-blank field, each ending in "\n", in a fixed
        /// order. Blank or null fields are left out entirely, so the description never has empty
        /// labels. Example: type "Alarm", event "Door Forced" and the rest blank gives "Type:
        /// Alarm\nEvent: Door Forced\n".
        /// </summary>
        private string BuildGenericEventCaption(string evtType, string evtTimestamp, string evtName, string evtLocation, string evtDoorName, string evtCardHolderName, string evtCardNumber, string evtCompany, string evtDeviceName)
        {
            string description="";
            description += string.IsNullOrWhiteSpace(evtType) ? "" : $"Type: {evtType}\n";
            description += string.IsNullOrWhiteSpace(evtTimestamp) ? "" : $"Date and Time: {evtTimestamp}\n";
            description += string.IsNullOrWhiteSpace(evtName) ? "" : $"Event: {evtName}\n";
            description += string.IsNullOrWhiteSpace(evtLocation) ? "" : $"Location: {evtLocation}\n";
            description += string.IsNullOrWhiteSpace(evtDoorName) ? "" : $"Door Or Lift: {evtDoorName}\n";
            description += string.IsNullOrWhiteSpace(evtCardHolderName) ? "" : $"Name: {evtCardHolderName}\n";
            description += string.IsNullOrWhiteSpace(evtCardNumber) ? "" : $"Card Number: {evtCardNumber}\n";
            description += string.IsNullOrWhiteSpace(evtCompany) ? "" : $"Company: {evtCompany}\n";
            description += string.IsNullOrWhiteSpace(evtDeviceName) ? "" : $"Device: {evtDeviceName}\n";
            return description;
        }

        /// <summary>
        /// Follows the same steps as CardEventTask but finds a lift instead of a door. The location
        /// is the lift's building name rather than a floor location. The lift's name fills the door
        /// field, and the device field is left blank, so no Device line appears. A missing lift
        /// gives null.
        /// </summary>
        private GenericEventData ElevatorCardEventTask(JaltetiaEvent jaltetiaEvent)
        {
            try
            {
                if (jaltetiaEvent == null)
                    return null;
                var eventSource = jaltetiaEvent.source;
                if (eventSource == null)
                    return null;
                int controllerId = eventSource.id;
                int boardNumber = (int)eventSource.boardNumber;
                int ioIndex = (int)eventSource.ioIndex;

                // The controller is not required here. If it is missing but the board exists, the
                // source stays empty and the returned key is just "_" followed by the event code.
                var controller = _jaltetiaClient.GetController(controllerId);
                var board = _jaltetiaClient.GetBoard(controllerId, boardNumber);
                var lift = _jaltetiaClient.GetElevator(controllerId, boardNumber, ioIndex);
                if (lift == null)
                {
                    _logger.Error(jaltetiaEvent.eventCode.ToString());
                    _logger.Error($"Unable to find the door************************ {controllerId}_{boardNumber}_{ioIndex}");
                    return null;
                }
                string source = string.Empty;
                if (controller != null && board != null)
                {
                    // Lift card events use the same Door prefix and the same ioIndex modulo 2 as
                    // door events. They therefore share a key with door events on the same
                    // controller, board and index parity.
                    source = $"{DeviceTypeCodes.Door}_{controller.siteId}_{controller.id}_{board.id}_{ioIndex % 2}";
                    _logger.Debug(source);
                }

                string location = _jaltetiaClient.GetBuildingName(lift.bldId);

                var eventType = jaltetiaEvent.eventCode.IsAlarm() == true ? EventType.Alarm : EventType.Normal;
                string readerCardNumber = jaltetiaEvent.cardNumber;
                var cardHolder = GetCardHolder(jaltetiaEvent, ref readerCardNumber);

                string cardHolderName = string.Empty;
                string company = string.Empty;
                if (cardHolder != null)
                {
                    if (cardHolder.isVisitor)
                    {
                        var visitor = _jaltetiaClient.GetVisitorByPsnId(cardHolder.id);
                        if (visitor != null)
                        {
                            cardHolderName = "[VISITOR] " + visitor.name;
                            company = visitor.company;
                        }
                    }
                    else
                    {
                        cardHolderName = cardHolder.name;
                        company = _jaltetiaClient.GetCompanyName(cardHolder.companyId);
                    }
                }

                // As in CardEventTask, a record is built only when the board is found; otherwise
                // the method falls through to null.
                if (board != null)
                {
                    return new GenericEventData
                    {
                        source = $"{source}_{(int)jaltetiaEvent.eventCode}",
                        caption = _jaltetiaClient.GetEventName(jaltetiaEvent.eventCode),
                        description = BuildGenericEventCaption(eventType.ToString(), jaltetiaEvent.occuredDateTime.ToString(), _jaltetiaClient.GetEventName(jaltetiaEvent.eventCode), location, lift.name, cardHolderName, readerCardNumber, company, ""),
                        timestamp = jaltetiaEvent.occuredDateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
                    };
                }
            }
            catch (Exception ex)
            {
                if (_logger != null)
                {
                    _logger.Error($"Error in CardEventTask : {ex.Message}");
                }
            }
            return null;
        }

        /// <summary>
        /// Builds controller, board and reader status records. Reader (tamper) events
        /// are named and located by their door; other events are located by the board input, when
        /// one exists.
        /// </summary>
        private GenericEventData DeviceEventTask(JaltetiaEvent jaltetiaEvent)
        {
            try
            {
                if (jaltetiaEvent == null)
                    return null;
                var eventSource = jaltetiaEvent.source;
                if (eventSource == null)
                    return null;
                int controllerId = eventSource.id;
                int boardNumber = (int)eventSource.boardNumber;
                int ioIndex = (int)eventSource.ioIndex;

                var controller = _jaltetiaClient.GetController(controllerId);
                var board = _jaltetiaClient.GetBoard(controllerId, boardNumber);

                // The controller is the only lookup that must succeed for ordinary device events.
                // The board is optional and only changes the name, the device id and the location.
                if (controller == null)
                {
                    if (_logger != null)
                    {
                        _logger.Error($"Error in DeviceEventTask : Controller Not Found {controllerId}");
                    }
                    return null;
                }

                string controllerName = controller.name;
                int deviceId = controller.id;
                string location = string.Empty;

                // Device connected and disconnected events keep the controller name and controller id, so
                // the device is reported as the controller itself rather than the board.
                if (jaltetiaEvent.eventCode != JaltetiaEventCode.DeviceDisconnected &&
                    jaltetiaEvent.eventCode != JaltetiaEventCode.DeviceConnected &&
                    board != null)
                {
                    controllerName = controllerName + "( " + board.name + " )";
                    deviceId = board.id;
                }

                // Reader tamper events are named after the door on the same io index. If that door
                // is missing, the whole event is dropped with null.
                if (jaltetiaEvent.eventCode == JaltetiaEventCode.ReaderTamperOccured ||
                    jaltetiaEvent.eventCode == JaltetiaEventCode.ReaderTamperReleased)
                {
                    var input = (int)eventSource.ioIndex;
                    var door = _jaltetiaClient.GetDoor(controllerId, boardNumber, input);
                    if (door == null)
                    {
                        _logger.Error(jaltetiaEvent.eventCode.ToString());
                        _logger.Error($"Unable to find the door************************ {controllerId}_{boardNumber}_{input}");
                        return null;
                    }
                    location = _jaltetiaClient.GetLocationName(door.bldflrId);

                    // Readers are numbered from one. Example: door "Front" with ioIndex 0 gives
                    // "Front ( Reader 1 )", and that replaces the controller and board name.
                    controllerName = $"{door.name} ( Reader {input + 1} )";
                }
                else if (board != null)
                {
                    // Any other event takes its location from the board input at the raw io index.
                    // With no board, or no input there, the location stays empty and is left out
                    // of the description.
                    var input = _jaltetiaClient.GetInput(board.id, ioIndex);
                    if (input != null)
                        location = _jaltetiaClient.GetLocationName(input.blfId);
                }

                var eventType = jaltetiaEvent.eventCode.IsAlarm() == true ? EventType.Alarm : EventType.Normal;
                // Device key starts with 'I' and uses deviceId, which is the board id for most
                // board events but stays the controller id for board online and offline events.
                // Example: site 3, controller 12, board 40, ioIndex 2, device disconnected gives
                // "I_3_12_12_2".
                string source = $"I_{controller.siteId}_{controller.id}_{deviceId}_{ioIndex}";
                _logger.Debug(source);

                // Unlike the card and door builders, this record is returned even when the board
                // is missing. In that case the key falls back to the controller id.
                return new GenericEventData
                {
                    source = $"{source}_{(int)jaltetiaEvent.eventCode}",
                    caption = _jaltetiaClient.GetEventName(jaltetiaEvent.eventCode),
                    description = BuildGenericEventCaption(eventType.ToString(), jaltetiaEvent.occuredDateTime.ToString(), _jaltetiaClient.GetEventName(jaltetiaEvent.eventCode), location, "", "", "", "", controllerName),
                    timestamp =jaltetiaEvent.occuredDateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
                };
            }
            catch (Exception ex)
            {
                if (_logger != null)
                {
                    _logger.Error($"Error in CardEventTask : {ex.Message}");
                }
            }
            return null;
        }



        /// <summary>
        /// Builds the record for input status and IO events. The board and the input at that
        /// hardware index are both required, and either one missing gives null. The controller is
        /// optional: without it the source is empty and the key is just "_" plus the event code.
        /// </summary>
        private GenericEventData IOEventTask(JaltetiaEvent jaltetiaEvent)
        {
            try
            {
                if (jaltetiaEvent == null)
                    return null;
                var eventSource = jaltetiaEvent.source;
                if (eventSource == null)
                    return null;
                int controllerId = eventSource.id;
                int boardNumber = (int)eventSource.boardNumber;
                int ioIndex = (int)eventSource.ioIndex;

                var controller = _jaltetiaClient.GetController(controllerId);
                var board = _jaltetiaClient.GetBoard(controllerId, boardNumber);
                if (board == null)
                {
                    if (_logger != null)
                    {
                        _logger.Error($"Board Not Found in IOEventTask : controller {controllerId} boardNumber {boardNumber}");
                    }
                    return null;
                }

                var input = _jaltetiaClient.GetInput(board.id, ioIndex);

                if (input == null)
                {
                    if (_logger != null)
                    {
                        _logger.Error($"Board Not Found in IOEventTask : controller {controllerId} boardNumber {boardNumber} input hardware Index {ioIndex}");
                    }
                    return null;
                }

                var location = _jaltetiaClient.GetLocationName(input.blfId);
                // The device name is the input name with the board name in brackets. Example:
                // input "Fire Relay" on board "B1" gives "Fire Relay ( B1 )".
                string controllerName = $"{input.name} ( {board.name} )";
                var eventType = jaltetiaEvent.eventCode.IsAlarm() == true ? EventType.Alarm : EventType.Normal;
                string source = string.Empty;
                if (controller != null)
                {
                    // The key ends with the input's own hardware id, not with the raw io index.
                    // Example: site 3, controller 12, board 40, hardware id 5 gives
                    // "{Input}_3_12_40_5" before the event code is appended.
                    source = $"{DeviceTypeCodes.Input}_{controller.siteId}_{controller.id}_{board.id}_{input.hardwareId}";
                }

                return new GenericEventData
                {
                    source = $"{source}_{(int)jaltetiaEvent.eventCode}",
                    caption = _jaltetiaClient.GetEventName(jaltetiaEvent.eventCode),
                    description = BuildGenericEventCaption(eventType.ToString(), jaltetiaEvent.occuredDateTime.ToString(), _jaltetiaClient.GetEventName(jaltetiaEvent.eventCode), location, "", "", "", "", controllerName),
                    timestamp = jaltetiaEvent.occuredDateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
                };
            }
            catch (Exception ex)
            {
                if (_logger != null)
                {
                    _logger.Error($"Error in CardEventTask : {ex.Message}");
                }
            }
            return null;
        }

        /// <summary>
        /// Handles door state events. The controller and the door are both required, and the board
        /// is needed for the final return, so a missing board gives null. No card holder fields are
        /// filled in, so the description stops at door, location and device.
        /// </summary>
        private GenericEventData DoorEventTask(JaltetiaEvent jaltetiaEvent)
        {
            try
            {
                if (jaltetiaEvent == null)
                    return null;
                var eventSource = jaltetiaEvent.source;
                if (eventSource == null)
                    return null;
                int controllerId = eventSource.id;
                int boardNumber = (int)eventSource.boardNumber;
                int ioIndex = (int)eventSource.ioIndex;

                var controller = _jaltetiaClient.GetController(controllerId);
                if (controller == null)
                    return null;
                var board = _jaltetiaClient.GetBoard(controllerId, boardNumber);
                // The device name is built before the door lookup. It is discarded if no door is
                // found.
                string controllerName = controller.name;
                if (board != null)
                {
                    controllerName = controllerName + "( " + board.name + " )";
                }

                var door = _jaltetiaClient.GetDoor(controllerId, boardNumber, ioIndex);

                if (door == null)
                {
                    _logger.Error(jaltetiaEvent.eventCode.ToString());
                    _logger.Error($"Unable to find the door************************ {controllerId}_{boardNumber}_{ioIndex}");
                    return null;
                }

                string location = _jaltetiaClient.GetLocationName(door.bldflrId);

                var eventType = jaltetiaEvent.eventCode.IsAlarm() == true ? EventType.Alarm : EventType.Normal;
                string source = string.Empty;
                if (board != null)
                {
                    // Uses the same key pattern as door card events, so state and card events on
                    // one door share a prefix and differ only in the appended event code.
                    source = $"{DeviceTypeCodes.Door}_{controller.siteId}_{controller.id}_{board.id}_{ioIndex % 2}";
                    _logger.Debug(source);
                }

                if (board != null)
                {
                    return new GenericEventData
                    {
                        source = $"{source}_{(int)jaltetiaEvent.eventCode}",
                        caption = _jaltetiaClient.GetEventName(jaltetiaEvent.eventCode),
                        description = BuildGenericEventCaption(eventType.ToString(), jaltetiaEvent.occuredDateTime.ToString(), _jaltetiaClient.GetEventName(jaltetiaEvent.eventCode), location, door.name, "", "", "", controllerName),
                        timestamp = jaltetiaEvent.occuredDateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
                    };
                }
            }
            catch (Exception ex)
            {
                if (_logger != null)
                {
                    _logger.Error($"Error in CardEventTask : {ex.Message}");
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up the holder only for card-id events; for any other event, null is returned and
        /// cardNumber is left unchanged. On a hit, cardNumber is overwritten with the stored card
        /// number. Exceptions are logged and end the lookup, returning null or a holder already
        /// found.
        /// </summary>
        private CardHolder GetCardHolder(JaltetiaEvent pacsCardEvent, ref string cardNumber, bool resetCache=false)
        {
            CardHolder pacsCardHolder = null;
            try
            {
                if (pacsCardEvent != null && pacsCardEvent.eventCode.IsCardIdEvent())
                {
                    var cardHolderCard = _jaltetiaClient.GetCardHolderCard(cardNumber);
                    if (cardHolderCard != null)
                    {
                        pacsCardHolder = _jaltetiaClient.GetCardHolder(cardHolderCard.psnId);
                        cardNumber = cardHolderCard.cardNumber;
                    }
                    else
                    {
                        // On a miss, the whole cache is reset and the lookup is tried once more,
                        // so the second try runs against freshly loaded data. The reset is not
                        // limited to card data, so the other cached lookups are reloaded as well.
                        _jaltetiaClient.ResetCache();
                        cardHolderCard = _jaltetiaClient.GetCardHolderCard(cardNumber);
                        if(cardHolderCard != null)
                        {
                            pacsCardHolder = _jaltetiaClient.GetCardHolder(cardHolderCard.psnId);
                            cardNumber = cardHolderCard.cardNumber;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (_logger != null)
                {
                    _logger.Error(ex.Message);
                }
            }
            return pacsCardHolder;
        }
    }
}
