/*
 * Tests the API model: how event codes are classified and routed, how a code splits into four byte
 * codes, how commands and responses pass through their envelope types and JSON, and how
 * BoardIOStatus reads input bits from a hex string. The envelope tests turn each envelope into
 * JSON and back before converting, so the typed command is rebuilt from what the wire carries and
 * not from the object in memory.
 */
using System;
using System.Collections.Generic;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.Api.Model;
using Rensato.Jaltetia.Api.Model.Events;
using Rensato.Jaltetia.Api.Model.Status;
using Xunit;

namespace Rensato.Tests.Sdk
{
    public class SdkModelTests
    {
        [Fact]
        public void EventCodesAreClassifiedAsTheProgramsExpect()
        {
            // A normal grant is a card event that carries a card id and raises no alarm.
            Assert.False(JaltetiaEventCode.GrantAccessNormal.IsAlarm());
            Assert.True(JaltetiaEventCode.GrantAccessNormal.IsCardEvent());
            Assert.True(JaltetiaEventCode.GrantAccessNormal.IsCardIdEvent());

            // A wrong PIN is an alarm and a card event, but carries no card id.
            Assert.True(JaltetiaEventCode.DenyAccessWrongPin.IsAlarm());
            Assert.True(JaltetiaEventCode.DenyAccessWrongPin.IsCardEvent());
            Assert.False(JaltetiaEventCode.DenyAccessWrongPin.IsCardIdEvent());

            // A forced door is an alarm and a door event, not a card event.
            Assert.True(JaltetiaEventCode.DoorForcedAlarmOccured.IsAlarm());
            Assert.True(JaltetiaEventCode.DoorForcedAlarmOccured.IsDoorEvent());
            Assert.False(JaltetiaEventCode.DoorForcedAlarmOccured.IsCardEvent());

            // Losing a device is an alarm; gaining one is not.
            Assert.True(JaltetiaEventCode.DeviceDisconnected.IsDeviceEvent());
            Assert.True(JaltetiaEventCode.DeviceDisconnected.IsAlarm());
            Assert.False(JaltetiaEventCode.DeviceConnected.IsAlarm());

            // NONE is hidden, while an ordinary grant is not.
            Assert.True(JaltetiaEventCode.NONE.IsHiddenEvent());
            Assert.False(JaltetiaEventCode.GrantAccessNormal.IsHiddenEvent());

            // Both a raised and a cleared switch alarm refresh inputs on their own.
            Assert.True(JaltetiaEventCode.RexSwitchAlarmOccured.IsAutoRefreshInputEvent());
            Assert.True(JaltetiaEventCode.DoorSwitchAlarmCleared.IsAutoRefreshInputEvent());

            // Wiring faults of a switch go where the switch's other events go.
            Assert.StartsWith("JaltetiaEvent.PacsEvent.DoorEvent.", EventCodeRoutingKeyMap.GetRoutingKeyForGivenEvent(JaltetiaEventCode.RexSwitchCableBrokenAlarmOccured));
            // The routing-key constants agree with the map: cable-broken and short-circuit alarms
            // of the Rex switch go under DoorEvent, and those of an input point go under IOEvent.
            Assert.StartsWith("JaltetiaEvent.PacsEvent.DoorEvent.", RoutingKeysList.RexSwitchShortCircuitAlarmOccuredRoutingKey);
            Assert.StartsWith("JaltetiaEvent.PacsEvent.IOEvent.", EventCodeRoutingKeyMap.GetRoutingKeyForGivenEvent(JaltetiaEventCode.InputPointSwitchShortCircuitAlarmOccured));
            Assert.StartsWith("JaltetiaEvent.PacsEvent.IOEvent.", RoutingKeysList.InputPointSwitchCableBrokenAlarmOccuredRoutingKey);
        }

        [Fact]
        public void EventCodeSplitsIntoItsFourByteCodes()
        {
            var ev = new JaltetiaEvent { eventCode = JaltetiaEventCode.DenyAccessWrongPin };   // 0x64646569

            // The codes are read from the highest byte down: system type 0x64, type 0x64, subtype
            // 0x65 and extended type 0x69.
            Assert.Equal(0x64, ev.systemTypeCode);
            Assert.Equal(0x64, ev.typeCode);
            Assert.Equal(0x65, ev.subTypeCode);
            Assert.Equal(0x69, ev.extendedTypeCode);

            ev.eventCode = JaltetiaEventCode.NONE;
            // With the code at zero, the four codes add up to zero.
            Assert.Equal(0, ev.systemTypeCode + ev.typeCode + ev.subTypeCode + ev.extendedTypeCode);

            // A code this version has no name for keeps its bytes.
            ev = Rensato.Jaltetia.Common.Lib.Utilities.Serializers.JsonSerializerUtility.Deserialize<JaltetiaEvent>("{\"eventCode\":16909060}");   // 0x01020304
            // 16909060 is 0x01020304, so the highest byte gives system type 0x01 and the lowest
            // gives extended type 0x04, even with no enum name for the code.
            Assert.Equal(0x01, ev.systemTypeCode);
            Assert.Equal(0x04, ev.extendedTypeCode);
        }

        [Fact]
        public void CommandsGoThroughTheirEnvelopeAndBack()
        {
            // Three fields and a door set, each of which has to survive the envelope and the JSON.
            var lockUnlock = new LockUnlockDoorsCommand
            {
                doors = new List<ControllerBoardDoorSet> { new ControllerBoardDoorSet { controllerId = 3, boardNumber = 1, doorNumber = 2 } },
                commandMode = DoorCommandMode.SinglePulse,
                onTime = 5,
                UserName = "admin"
            };
            var envelope = new ExJaltetiaControlCommand();
            // ConvertFrom stores the command with its kind in CommandType, and ConvertTo gives
            // back a command of that kind.
            envelope.ConvertFrom(lockUnlock);
            Assert.Equal(JaltetiaControlCommandType.LockUnlockDoors, envelope.CommandType);

            // The result has to be a LockUnlockDoorsCommand that keeps each field set above.
            var back = Assert.IsType<LockUnlockDoorsCommand>(WireCopy(envelope).ConvertTo());
            Assert.Equal(DoorCommandMode.SinglePulse, back.commandMode);
            Assert.Equal(5, back.onTime);
            Assert.Equal("admin", back.UserName);
            Assert.Equal(2, Assert.Single(back.doors).doorNumber);

            envelope = new ExJaltetiaControlCommand();
            envelope.ConvertFrom(new GetControllerStatusCommand { controllerId = 7 });
            // A second command type goes through the same envelope type.
            Assert.Equal(7, Assert.IsType<GetControllerStatusCommand>(WireCopy(envelope).ConvertTo()).controllerId);

            var response = new ExJaltetiaControlCommandResponse();
            var correlation = Guid.NewGuid();
            // The result, site and correlation id all have to survive the JSON round trip.
            response.ConvertFrom(new DiscoveryBoardsCommandResponse { SiteId = 4, controllerId = 3, Result = JaltetiaCommandResult.ControllerNotConnected, CorrelationId = correlation });
            var json = Rensato.Jaltetia.Common.Lib.Utilities.Serializers.JsonSerializerUtility.Serialize(response);
            var received = Rensato.Jaltetia.Common.Lib.Utilities.Serializers.JsonSerializerUtility.Deserialize<ExJaltetiaControlCommandResponse>(json);
            // SiteId is read from the envelope itself, before ConvertTo.
            Assert.Equal(4, received.SiteId);
            var discovered = Assert.IsType<DiscoveryBoardsCommandResponse>(received.ConvertTo());
            Assert.Equal(JaltetiaCommandResult.ControllerNotConnected, discovered.Result);
            Assert.Equal(correlation, discovered.CorrelationId);

            // A reader whose type was not given goes back as it came.
            Assert.Contains("\"name\":\"Gate\"", Rensato.Jaltetia.Common.Lib.Utilities.Serializers.JsonSerializerUtility.Serialize(new Reader { name = "Gate" }));
            // Door 1 with schedule 23 and door 12 with schedule 3 are two entries.
            Assert.NotEqual(new AccessDoor { doorId = 1, scheduleId = 23 }.Key, new AccessDoor { doorId = 12, scheduleId = 3 }.Key);
        }

        /// <summary>
        /// Copies the envelope as a transport would, so ConvertTo has only what the JSON keeps.
        /// </summary>
        private static ExJaltetiaControlCommand WireCopy(ExJaltetiaControlCommand envelope)
        {
            var json = Rensato.Jaltetia.Common.Lib.Utilities.Serializers.JsonSerializerUtility.Serialize(envelope);
            return Rensato.Jaltetia.Common.Lib.Utilities.Serializers.JsonSerializerUtility.Deserialize<ExJaltetiaControlCommand>(json);
        }

        [Fact]
        public void BoardIOStatusReadsInputBitsFromItsHexString()
        {
            // Sixteen hex digits make eight bytes, or 64 inputs. The first byte, 0x05, is binary
            // 101, which sets bits 0 and 2 and leaves bit 1 clear; the last byte, 0x80, sets its
            // top bit, bit 63.
            var status = new BoardIOStatus { StatusHexBytes = "0500000000000080" };

            Assert.True(status[0]);
            Assert.False(status[1]);
            Assert.True(status[2]);
            Assert.True(status[63]);
            // Index 64 lies past the 64 bits and reads false rather than throwing.
            Assert.False(status[64]);
            // With no hex string set, bit 0 reads false.
            Assert.False(new BoardIOStatus()[0]);

            // Twelve relays of the V300 on their own bits.
            status = new BoardIOStatus { StatusHexBytes = "0000000000040000" };
            // Only one bit is set in this string, so Aux3Relay has to name that bit and Aux1Relay
            // must not.
            Assert.True(status[(int)V300IOBits.Aux3Relay]);
            Assert.False(status[(int)V300IOBits.Aux1Relay]);
        }
    }
}
