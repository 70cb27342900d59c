using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.Api.Model;
using Rensato.Jaltetia.Api.Model.Events;
using Rensato.Jaltetia.Api.Model.Status;
using Xunit;

namespace Rensato.Tests.Sdk
{
    /// <summary>
    /// The SDK's jobs against the stand-in access-control server and the TLS broker that
    /// stubs/setup.sh starts (the README's test command runs it).
    /// </summary>
    public class SdkServerTests : IDisposable
    {
        public const string Host = "localhost";
        public static readonly int Port = int.Parse(Environment.GetEnvironmentVariable("REST_PORT") ?? "8080");
        public const string User = "admin";
        public const string Password = "admin1234";
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(15);

        public SdkServerTests()
        {
            Assert.Equal(AuthResponse.Success, JaltetiaSDK.Login(Host, Port, User, Password));
        }

        public void Dispose()
        {
            JaltetiaSDK.Logout();
        }

        private static T Next<T>(BlockingCollection<T> arrived, Func<T, bool> wanted)
        {
            var deadline = DateTime.Now + Wait;
            while (arrived.TryTake(out T item, deadline - DateTime.Now > TimeSpan.Zero ? deadline - DateTime.Now : TimeSpan.Zero))
            {
                if (wanted(item)) return item;
            }
            return default(T);
        }

        private static JaltetiaEvent PostEvent(JaltetiaEventCode code, int controllerId)
        {
            return JaltetiaSDK.GetDataProvider().Create(new JaltetiaEvent
            {
                eventCode = code,
                source = new JaltetiaEventSource { id = controllerId, boardNumber = 1, ioIndex = 0 },
                occuredDateTime = DateTime.Now,
                cardNumber = "1001"
            });
        }

        [Fact]
        public void LoginReportsTheTokensUserAndLogoutEndsTheSession()
        {
            var provider = JaltetiaSDK.GetDataProvider();
            Assert.Equal(User, provider.UserName);
            Assert.Equal(0, provider.UserCompanyId);
            Assert.True(provider.IsAdminGroup);
            Assert.Equal(JaltetiaLicenseType.FreeLicense, provider.JaltetiaLicenseType);
            Assert.True(JaltetiaSDK.IsServerOnline(Host, Port));

            Assert.Equal(AuthResponse.UnAuthorized, JaltetiaSDK.Login(Host, Port, User, "wrong"));

            Assert.True(JaltetiaSDK.ChangePassword(Host, Port, User, Password, "changed99"));
            Assert.False(JaltetiaSDK.ChangePassword(Host, Port, User, Password, "again"));
            Assert.Equal(AuthResponse.Success, JaltetiaSDK.Login(Host, Port, User, "changed99"));
            Assert.True(JaltetiaSDK.ChangePassword(Host, Port, User, "changed99", Password));

            JaltetiaSDK.Logout();
            Assert.Null(JaltetiaSDK.GetDataProvider());
        }

        [Fact]
        public void ADoorIsCreatedReadUpdatedFoundAndDeleted()
        {
            var data = JaltetiaSDK.GetDataProvider();
            var created = data.Create(new Door { name = "Loading bay", boardId = 3, doorNumber = 2, type = "CIRO", openTime = 6 });
            Assert.NotEqual(0, created.id);

            Assert.Equal("Loading bay", data.GetById<Door>(created.id).name);

            created.name = "Loading bay east";
            data.Update(created);
            Assert.Equal("Loading bay east", data.GetById<Door>(created.id).name);

            var found = data.Search<Door>(new Dictionary<string, object> { { "name", "Loading bay east" } });
            Assert.Equal(created.id, Assert.Single(found).id);
            Assert.Contains(data.GetDoorsByController(2), door => door.id == created.id);
            Assert.Equal(2, Assert.Single(data.Search<Input>(new Dictionary<string, object> { { "name", "Exit button 1" } })).id);
            Assert.Equal(1, Assert.Single(data.Search<Output>(new Dictionary<string, object> { { "name", "Lock 1" } })).id);

            Assert.Equal(DeleteStatus.Success, data.Delete<Door>(created.id));
            Assert.DoesNotContain(data.GetAll<Door>(), door => door.id == created.id);
        }

        [Fact]
        public void PostedEventsArriveUntilTheFilterLeavesThemOut()
        {
            var arrived = new BlockingCollection<JaltetiaEvent>();
            var events = JaltetiaSDK.GetEventProvider();
            events.JaltetiaEventReceived += (sender, e) => arrived.Add(e);

            var posted = PostEvent(JaltetiaEventCode.GrantAccessNormal, 1);
            var received = Next(arrived, e => e.id == posted.id);
            Assert.NotNull(received);
            Assert.Equal(JaltetiaEventCode.GrantAccessNormal, received.eventCode);
            Assert.Equal(1, received.source.id);
            Assert.Equal("1001", received.cardNumber);

            events.ApplyFilter(new List<JaltetiaEventCode> { JaltetiaEventCode.DoorForcedAlarmOccured });
            var filteredOut = PostEvent(JaltetiaEventCode.GrantAccessNormal, 1);
            var kept = PostEvent(JaltetiaEventCode.DoorForcedAlarmOccured, 1);
            Assert.NotNull(Next(arrived, e => e.id == kept.id));
            Assert.DoesNotContain(arrived.ToArray(), e => e.id == filteredOut.id);
        }

        [Fact]
        public void AQueueConnectionOpensAgainAndADeletedQueueIsDeclaredAnew()
        {
            var connection = Rensato.Jaltetia.Common.Rabbitry.ConnectionFactory.GetConnection(Host, 5671, "guest", "guest");
            Assert.False(connection.IsOpen);
            Assert.True(connection.Open());
            connection.Close();
            Assert.False(connection.IsOpen);
            Assert.True(connection.Open());
            try
            {
                var exchange = connection.ExchangeFactory.CreateExchange("test_queue_exchange", Rensato.Jaltetia.Common.Rabbitry.Topology.ExchangeType.Direct, false, false);
                var keys = new List<string> { "test" };
                var deleted = exchange.QueueFactory.CreateQueue("Test-Queue", false, false, true, keys);
                exchange.QueueFactory.DeleteQueue("Test-Queue");
                var queue = exchange.QueueFactory.CreateQueue("Test-Queue", false, false, true, keys);
                Assert.NotSame(deleted, queue);

                var arrived = new BlockingCollection<byte[]>();
                queue.OnMessageReceived += (body, properties) => arrived.Add(body);
                exchange.PublishMessage(new byte[] { 7 }, "test");
                Assert.True(arrived.TryTake(out var message, Wait));
                Assert.Equal(new byte[] { 7 }, message);
            }
            finally
            {
                connection.Close();
            }
        }

        [Fact]
        public void StatusCommandLeadsToTheControllersStatus()
        {
            var statuses = new BlockingCollection<ControllerStatus>();
            JaltetiaSDK.GetStatusProvider().ControllerStatusReceived += (sender, status) => statuses.Add(status);

            Assert.NotNull(JaltetiaSDK.GetControlProvider().SendCommand(1, new GetControllerStatusCommand { controllerId = 2 }));

            var received = Next(statuses, s => s.controllerId == 2);
            Assert.NotNull(received);
            Assert.True(received.connected);
            Assert.Equal(3, Assert.Single(received.BoardIOStatusList).boardId);
        }

        [Fact]
        public void LockUnlockCommandIsAnsweredAndTheDoorEventArrives()
        {
            var arrived = new BlockingCollection<JaltetiaEvent>();
            JaltetiaSDK.GetEventProvider().JaltetiaEventReceived += (sender, e) => arrived.Add(e);
            var answered = new BlockingCollection<JaltetiaControlCommandResponse>();
            var control = JaltetiaSDK.GetControlProvider();
            control.ResponseReceived += response => answered.Add(response);

            var command = new LockUnlockDoorsCommand
            {
                doors = new List<ControllerBoardDoorSet> { new ControllerBoardDoorSet { controllerId = 1, boardNumber = 1, doorNumber = 2 } },
                commandMode = DoorCommandMode.SinglePulse
            };
            Assert.NotNull(control.SendCommand(1, command));
            Assert.Equal(User, command.UserName);

            Assert.True(answered.TryTake(out _, Wait));
            var doorEvent = Next(arrived, e => e.eventCode == JaltetiaEventCode.DoorUnLockedOccured);
            Assert.NotNull(doorEvent);
            Assert.Equal(1, doorEvent.source.id);
            Assert.Equal(1u, doorEvent.source.ioIndex);
        }

        [Fact]
        public void GdprAndFireGroupsFollowTheAdditionalSettings()
        {
            Assert.False(JaltetiaSDK.isEnableGDPR());
            Assert.True(JaltetiaSDK.isEnableFireGroups());

            var data = JaltetiaSDK.GetDataProvider();
            var settings = data.GetAll<AdditionalSetting>();
            var gdpr = settings.Single(s => s.name == JaltetiaSDK.EnableGDPR);
            var fireGroups = settings.Single(s => s.name == JaltetiaSDK.EnableFireGroups);
            try
            {
                gdpr.value = "true";
                fireGroups.value = "false";
                data.Update(gdpr);
                data.Update(fireGroups);

                Assert.True(JaltetiaSDK.isEnableGDPR());
                Assert.False(JaltetiaSDK.isEnableFireGroups());
            }
            finally
            {
                gdpr.value = "false";
                fireGroups.value = "true";
                data.Update(gdpr);
                data.Update(fireGroups);
            }
        }

        [Fact]
        public void AuthorizedDoorsComeThroughTheInterface()
        {
            var doors = JaltetiaSDK.GetDataProvider().GetAuthorizedDoors(UserDoorPermissionType.UNLOCK);

            Assert.Equal(new[] { 1 }, doors.Select(d => d.id).ToArray());
        }
    }
}
