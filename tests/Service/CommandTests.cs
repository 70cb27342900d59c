using System;
using System.Collections.Generic;
using System.Linq;
using AccessServer;
using Newtonsoft.Json.Linq;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.Api.Model;
using Rensato.Wave.Api;
using Rensato.Wave.Api.Model;
using Xunit;

namespace Rensato.Tests.Service
{
    /// <summary>
    /// The service's control commands, sent as the access-control server sends them (the
    /// stand-in's CommandSender) and answered through the consumer the start joins.
    /// </summary>
    public class CommandTests : IClassFixture<ServiceFixture>, IDisposable
    {
        private readonly ServiceFixture _fixture;
        private readonly CommandSender _sender = new CommandSender(int.Parse(Environment.GetEnvironmentVariable("MQ_TLS_PORT") ?? "5671"), "guest", "guest");

        public CommandTests(ServiceFixture fixture)
        {
            _fixture = fixture;
        }

        public void Dispose()
        {
            _sender.Dispose();
        }

        private T Send<T>(JaltetiaControlCommand command) where T : JaltetiaControlCommandResponse
        {
            return Assert.IsType<T>(_sender.Send(command, TimeSpan.FromSeconds(60)));
        }

        [Fact]
        public void ConnectRepliesConnectedWithTheSettingsAddress()
        {
            var configuration = JaltetiaSDK.GetDataProvider().GetAll<WaveTSConfiguration>().Single();

            var reply = Send<ConnectWaveTSCommandResponse>(new ConnectWaveTSCommand { Configuration = configuration });

            Assert.True(reply.WaveIsConnected);
            Assert.True(reply.WaveTSIsConnected);
            Assert.Equal("localhost", reply.WaveTSServerIP);
            Assert.Equal(ServiceFixture.ListenerPort, reply.WaveTSServerPort);
        }

        [Fact]
        public void CamerasComeBackFromWave()
        {
            var reply = Send<GetWaveCamerasTSCommandResponse>(new GetWaveCamerasTSCommand());

            Assert.True(reply.Success);
            Assert.Equal("{a1c7d6e2-5b3f-4e8a-9c21-7f0d3b6e4a10}", reply.Server.id);
            Assert.Equal(new[] { "Lobby camera", "Loading bay camera" }, reply.Cameras.Select(camera => camera.name).ToArray());
        }

        [Fact]
        public void RestartRepliesBothUp()
        {
            var reply = Send<RestarttWaveTSCommandResponse>(new RestarttWaveTSCommand());

            Assert.True(reply.Success);
            Assert.True(reply.WaveStatus);
            Assert.True(reply.TSStatus);
        }

        private List<WaveEventRule> WaveRules() =>
            _fixture.Service.Wave.Execute<List<WaveEventRule>>(WaveRestAPIConstant.Resource.GetEventRule, null, WaveRestAPIConstant.Method.GET);

        [Fact]
        public void SynchronizeCreatesTheMissingRulesOnceAndWritesTheirIdsBack()
        {
            var reply = Send<SynchronizeTSCommandResponse>(new SynchronizeTSCommand { SyncType = SynchWaveDataType.All });

            Assert.True(reply.Success);
            Assert.True(reply.IsWaveConnected);
            Assert.Equal(new[] { "Front door access:Save", "Old back door rule:Remove", "Open front door:Save" },
                reply.SyncResults.Select(result => result.RuleName + ":" + result.Operation).ToArray());

            var rules = WaveRules();
            Assert.DoesNotContain(rules, rule => rule.id == "{5e0c7a2d-9b14-4f3e-a8c6-d21f7b903e58}");
            var data = JaltetiaSDK.GetDataProvider();
            var generic = Assert.Single(data.GetGenericEventSelect());
            string genericWaveId = generic.sources[0].actions[0].waveRuleId;
            var genericRule = Assert.Single(rules, rule => rule.id == genericWaveId);
            Assert.Equal("{6f3c1a9e-0d43-4c55-9a0f-3c2f8b1d7e21}", (string)JObject.Parse(genericRule.eventCondition)["resourceName"]);

            var trigger = Assert.Single(data.GetAllSoftTriggerDetail());
            var triggerRule = Assert.Single(rules, rule => rule.id == trigger.waveRuleId);
            Assert.Equal("ExecHttpRequestAction", triggerRule.actionType);
            Assert.Equal("https://wave:trigger1234@localhost:8088/?param=frontdoor", (string)JObject.Parse(triggerRule.actionParams)["url"]);

            var again = Send<SynchronizeTSCommandResponse>(new SynchronizeTSCommand { SyncType = SynchWaveDataType.All });
            Assert.True(again.Success);
            Assert.All(again.SyncResults, result => Assert.Equal("None", result.Operation));
            Assert.Equal(rules.Count, WaveRules().Count);
        }
    }
}
