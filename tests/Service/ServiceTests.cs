using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.Api.Model.Events;
using Rensato.Jaltetia.Common.Logger;
using Rensato.Tests.Sdk;
using Rensato.Wave.TransactionServer;
using Rensato.Wave.TransactionServer.ConfigurationCommon.Model;
using Xunit;

namespace Rensato.Tests.Service
{
    /// <summary>
    /// The transaction service as its start joins it, against the stand-in access-control server
    /// and a WAVE stand-in hosted in this process.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        public const int ListenerPort = 8088;
        public readonly WaveServer.Server Wave;
        internal readonly TransactionService Service;
        public readonly string Log = Path.GetTempFileName();

        public ServiceFixture()
        {
            Wave = new WaveServer.Server(JObject.Parse(File.ReadAllText(Path.Combine(Root, "stubs", "WaveServer", "data.json"))));
            Wave.Start(7001);
            // LoginAsSystem reads the system password from the cookie in the working folder.
            File.WriteAllText("jaltetia.cookie", Convert.ToBase64String(StwSec.CryptoService.EncryptAES("system-secret")));
            var settings = new WAVETransactionServerSettings
            {
                GatewayServerAddress = SdkServerTests.Host,
                GatewayServerPort = (uint)SdkServerTests.Port,
                WaveTSPort = ListenerPort,
                WaveTSAddress = "localhost",
                NetworkRecoveryRetryIntervalInMilliSeconds = 1000
            };
            Service = new TransactionService(settings, new FileLogger(Log));
            Assert.True(Service.Start());
        }

        public static string Root
        {
            get
            {
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!File.Exists(Path.Combine(dir.FullName, "Rensato.sln"))) dir = dir.Parent;
                return dir.FullName;
            }
        }

        public void Dispose()
        {
            Service.Dispose();
            Wave.Stop();
            File.Delete("jaltetia.cookie");
        }
    }

    public class ServiceTests : IClassFixture<ServiceFixture>
    {
        private readonly ServiceFixture _fixture;

        public ServiceTests(ServiceFixture fixture)
        {
            _fixture = fixture;
        }

        private static Guid Post(JaltetiaEventCode code, uint ioIndex, string cardNumber)
        {
            return JaltetiaSDK.GetDataProvider().Create(new JaltetiaEvent
            {
                eventCode = code,
                source = new JaltetiaEventSource { id = 1, boardNumber = 1, ioIndex = ioIndex },
                occuredDateTime = new DateTime(2026, 12, 1, 9, 30, 0),
                cardNumber = cardNumber
            }).id;
        }

        private JObject WaitForWaveEvent(Func<JObject, bool> wanted)
        {
            for (int i = 0; i < 100; i++)
            {
                var found = _fixture.Wave.Events.ToArray().FirstOrDefault(wanted);
                if (found != null) return found;
                Thread.Sleep(100);
            }
            return null;
        }

        [Fact]
        public void AccessEventsWithAWaveRuleArriveAtWaveAsGenericEvents()
        {
            int before = _fixture.Wave.Events.Count;
            Post(JaltetiaEventCode.GrantAccessNormal, 1, "2");   // the back door: no WAVE rule
            Post(JaltetiaEventCode.GrantAccessNormal, 0, "1");   // the front door: rule D_1_1_1_0_1684300900

            var generic = WaitForWaveEvent(e => ((string)e["description"]).Contains("Front door"));
            Assert.NotNull(generic);
            Assert.Equal("{6f3c1a9e-0d43-4c55-9a0f-3c2f8b1d7e21}", (string)generic["source"]);
            Assert.Equal("Grant Access Normal", (string)generic["caption"]);
            string description = (string)generic["description"];
            Assert.Contains("Type: Normal\n", description);
            Assert.Contains("Card Number: 1001\n", description);
            Assert.Contains("Name: Mina  Kim\n", description);
            Assert.Contains("Company: Rensato\n", description);
            Assert.Contains("Device: Controller 1( Board 1 )\n", description);
            Assert.Equal(new DateTime(2026, 12, 1, 9, 30, 0).ToUniversalTime(), (DateTime)generic["timestamp"]);

            Thread.Sleep(1000);
            Assert.DoesNotContain(_fixture.Wave.Events.Skip(before).ToArray(), e => ((string)e["description"]).Contains("Back door"));
            // WAVE's certificate is checked by its own client; no other https call of the process is let through.
            Assert.Null(ServicePointManager.ServerCertificateValidationCallback);

            // An event that WAVE does not take is logged, not lost silently.
            _fixture.Wave.Stop();
            try
            {
                Post(JaltetiaEventCode.GrantAccessNormal, 0, "1");
                bool logged = false;
                for (int i = 0; i < 100 && !logged; i++, Thread.Sleep(100))
                    logged = File.ReadAllText(_fixture.Log).Contains("WAVE did not take the event");
                Assert.True(logged);
            }
            finally
            {
                _fixture.Wave.Start(7001);
            }
        }

        private static HttpStatusCode Trigger(string user, string password, string param, string authorization = null)
        {
            var request = (HttpWebRequest)WebRequest.Create($"https://localhost:{ServiceFixture.ListenerPort}/?param={param}");
            request.Method = "POST";
            request.ContentLength = 0;
            request.Timeout = 10000;
            request.Headers["Authorization"] = authorization ?? "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                return response.StatusCode;
            }
        }

        [Fact]
        public void ASoftTriggerOpensItsDoorOnlyWithTheRightLogin()
        {
            var doorEvents = new BlockingCollection<JaltetiaEvent>();
            JaltetiaSDK.GetEventProvider().JaltetiaEventReceived += (sender, e) =>
            {
                if (e.eventCode == JaltetiaEventCode.DoorUnLockedOccured) doorEvents.Add(e);
            };

            Assert.Equal(HttpStatusCode.OK, Trigger("wave", "wrong", "frontdoor"));
            Assert.False(doorEvents.TryTake(out _, TimeSpan.FromSeconds(2)));
            // Requests of another scheme are answered and leave every processor running.
            for (int i = 0; i < Environment.ProcessorCount; i++)
                Assert.Equal(HttpStatusCode.OK, Trigger(null, null, "frontdoor", "Bearer token"));

            Assert.Equal(HttpStatusCode.OK, Trigger("wave", "trigger1234", "frontdoor"));
            Assert.True(doorEvents.TryTake(out var opened, TimeSpan.FromSeconds(15)));
            Assert.Equal(1, opened.source.id);
            Assert.Equal(1u, opened.source.boardNumber);
            Assert.Equal(0u, opened.source.ioIndex);

            // A listener that never started, or has stopped, is disposed quietly.
            var container = new Unity.UnityContainer();
            Unity.UnityContainerExtensions.RegisterInstance<ILogger>(container, new FileLogger(_fixture.Log));
            new Rensato.Wave.Api.WaveTSHttpListener(container, ServiceFixture.ListenerPort, "wave", "trigger1234").Dispose();
        }
    }
}
