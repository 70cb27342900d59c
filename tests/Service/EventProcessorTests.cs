using System;
using System.IO;
using System.Linq;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.Api.Model.Events;
using Rensato.Jaltetia.Common.Logger;
using Rensato.Tests.Sdk;
using Rensato.Wave.TransactionServer.Manager;
using Rensato.Wave.TransactionServer.Util;
using Unity;
using Xunit;

namespace Rensato.Tests.Service
{
    /// <summary>
    /// JaltetiaEventProcessor turns access events into WAVE text, looking them up through the
    /// cache manager over the stand-in server's data.
    /// </summary>
    public class EventProcessorTests : IDisposable
    {
        private readonly JaltetiaEventProcessor _processor;

        public EventProcessorTests()
        {
            Assert.Equal(AuthResponse.Success, JaltetiaSDK.Login(SdkServerTests.Host, SdkServerTests.Port, SdkServerTests.User, SdkServerTests.Password));
            var names = Enum.GetValues(typeof(JaltetiaEventCode)).Cast<JaltetiaEventCode>().Distinct().ToDictionary(code => code, code => code.ToString());
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<ILogger>(new FileLogger(Path.GetTempFileName()));
            container.RegisterInstance<IJaltetiaDataProvider>(JaltetiaSDK.GetDataProvider());
            var cache = new JaltetiaCacheManager(container, names);
            cache.LoadData();
            container.RegisterInstance<IJaltetiaCacheManager>(cache);
            _processor = new JaltetiaEventProcessor(container, names);
        }

        public void Dispose()
        {
            JaltetiaSDK.Logout();
        }

        private static JaltetiaEvent Event(JaltetiaEventCode code, int controller, uint ioIndex, string cardNumber = null) => new JaltetiaEvent
        {
            eventCode = code,
            source = new JaltetiaEventSource { id = controller, boardNumber = 1, ioIndex = ioIndex },
            occuredDateTime = DateTime.Now,
            cardNumber = cardNumber
        };

        [Fact]
        public void CardDoorInputAndDeviceEventsBecomeWaveText()
        {
            var card = _processor.GetData(Event(JaltetiaEventCode.GrantAccessNormal, 1, 0, "1"));
            Assert.Equal("D_1_1_1_0_1684300900", card.source);
            Assert.Equal("GrantAccessNormal", card.caption);
            Assert.StartsWith("Type: Normal\nDate and Time: ", card.description);
            Assert.Contains("Location: Main building - Ground floor\nDoor Or Lift: Front door\nName: Mina  Kim\nCard Number: 1001\nCompany: Rensato\nDevice: Controller 1( Board 1 )\n", card.description);

            var unknownCard = _processor.GetData(Event(JaltetiaEventCode.DenyAccessCardOrPinNotFound, 1, 1, "777"));
            Assert.Equal("D_1_1_1_1_" + (int)JaltetiaEventCode.DenyAccessCardOrPinNotFound, unknownCard.source);
            Assert.Contains("Type: Alarm\n", unknownCard.description);
            Assert.DoesNotContain("Name:", unknownCard.description);
            Assert.Contains("Card Number: 777\n", unknownCard.description);

            var door = _processor.GetData(Event(JaltetiaEventCode.DoorForcedAlarmOccured, 1, 1));
            Assert.Equal("D_1_1_1_1_1684367716", door.source);
            Assert.Contains("Type: Alarm\n", door.description);
            Assert.Contains("Door Or Lift: Back door\n", door.description);

            var input = _processor.GetData(Event(JaltetiaEventCode.InputPointSignalOccurred, 1, 2));
            Assert.Equal("I_1_1_1_2_" + (int)JaltetiaEventCode.InputPointSignalOccurred, input.source);
            Assert.Contains("Device: Exit button 1 ( Board 1 )\n", input.description);

            var disconnected = _processor.GetData(Event(JaltetiaEventCode.DeviceDisconnected, 2, 0));
            Assert.Equal("I_1_2_2_0_" + (int)JaltetiaEventCode.DeviceDisconnected, disconnected.source);
            Assert.Contains("Device: Controller 2\n", disconnected.description);

            var reader = _processor.GetData(Event(JaltetiaEventCode.ReaderTamperOccured, 1, 1));
            Assert.Contains("Device: Back door ( Reader 2 )\n", reader.description);
            Assert.Contains("Location: Main building - Ground floor\n", reader.description);

            Assert.Null(_processor.GetData(Event(JaltetiaEventCode.DoorForcedAlarmOccured, 1, 5)));
            Assert.Null(_processor.GetData(Event(JaltetiaEventCode.OperatorAction, 1, 0)));
        }
    }
}
