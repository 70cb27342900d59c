/*
 * Drives the service's lifetime. Start logs in as the system user and registers the logger and the
 * SDK's data, event and control providers in a Unity container. It then connects to WAVE with the
 * first stored configuration and opens the command consumer. Commands can call Connect again
 * later; each call stops the previous listener and event manager before building a new WAVE
 * client, EventManager and HTTP listener. OpenDoors turns listener requests into door commands.
 * Dispose closes the consumer, stops the WAVE parts and then logs out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.Api.Model;
using Rensato.Jaltetia.Api.Model.EventRule;
using Rensato.Jaltetia.Common.Logger;
using Rensato.Wave.Api;
using Rensato.Wave.TransactionServer.ConfigurationCommon.Model;
using Rensato.Wave.TransactionServer.Manager;
using Unity;

namespace Rensato.Wave.TransactionServer
{
    /// <summary>
    /// Joins the service's parts: the access-control session and its providers, the WAVE
    /// connection, the EventManager that forwards events to WAVE, and the soft-trigger listener
    /// whose requests open doors.
    /// </summary>
    internal class TransactionService : IDisposable
    {
        private readonly WAVETransactionServerSettings _settings;
        private readonly ILogger _logger;
        /// <summary>
        /// The container is handed to each EventManager and listener. It holds the logger, the
        /// providers and the current WAVE connection at the time they are created.
        /// </summary>
        private readonly IUnityContainer _container = new UnityContainer();

        private IJaltetiaDataProvider _dataProvider;
        private IJaltetiaControlProvider _controlProvider;
        private EventManager _eventManager;
        private WaveTSHttpListener _listener;
        private WaveTSCommandConsumer _commandConsumer;

        public TransactionService(WAVETransactionServerSettings settings, ILogger logger)
        {
            _settings = settings;
            _logger = logger;
            _container.RegisterInstance<ILogger>(logger);
        }

        /// <summary>
        /// Logs in (retrying while the server does not answer), then connects WAVE, starts the
        /// event forwarding and the listener. False when the server refuses the login.
        /// </summary>
        public bool Start()
        {
            AuthResponse response;
            // Only a timeout is retried, with no limit and with the configured pause between
            // tries. Any other answer ends the loop at once.
            while ((response = JaltetiaSDK.LoginAsSystem(_settings.GatewayServerAddress, (int)_settings.GatewayServerPort)) == AuthResponse.RequestTimedOut)
            {
                _logger.Error($"No answer from {_settings.GatewayServerAddress}:{_settings.GatewayServerPort}; retrying in {_settings.NetworkRecoveryRetryIntervalInMilliSeconds} ms");
                Thread.Sleep(_settings.NetworkRecoveryRetryIntervalInMilliSeconds);
            }
            // A refusal or any other failure returns false, which makes the program exit with code
            // 1 without connecting WAVE or the consumer.
            if (response != AuthResponse.Success)
            {
                _logger.Fatal($"Login refused: {response}");
                return false;
            }
            _logger.Info("Logged in to the access-control server");

            _dataProvider = JaltetiaSDK.GetDataProvider();
            _container.RegisterInstance<IJaltetiaDataProvider>(_dataProvider);
            _container.RegisterInstance<IJaltetiaEventProvider>(JaltetiaSDK.GetEventProvider());
            _controlProvider = JaltetiaSDK.GetControlProvider();
            _container.RegisterInstance<IJaltetiaControlProvider>(_controlProvider);

            // First throws when no configuration is stored, so Start needs at least one, and only
            // the first is used.
            Connect(_dataProvider.GetAll<WaveTSConfiguration>().First());
            // The consumer is created after Connect, so commands that reach it find Wave,
            // Configuration and EventManager already set.
            _commandConsumer = new WaveTSCommandConsumer(_dataProvider, new WaveTSControlCommandExecutor(this), _logger);
            return true;
        }

        internal WAVETransactionServerSettings Settings => _settings;

        internal WaveTSConfiguration Configuration { get; private set; }

        internal IWaveConnection Wave { get; private set; }

        internal bool WaveConnected { get; private set; }

        /// <summary>
        /// False before the first Connect, and whenever the listener is not running.
        /// </summary>
        internal bool ListenerRunning => _listener != null && _listener.IsRunning;

        internal EventManager EventManager => _eventManager;

        internal IJaltetiaDataProvider DataProvider => _dataProvider;

        /// <summary>
        /// (Re)connects WAVE with this configuration, with a new EventManager on that connection,
        /// and (re)starts the listener with the configuration's login.
        /// </summary>
        internal void Connect(WaveTSConfiguration configuration)
        {
            // Stops the old listener and disposes the old EventManager before any replacement is
            // built.
            StopWaveParts();
            Configuration = configuration;
            var wave = new WaveRestClient(configuration.waveIpAddress, configuration.wavePort, configuration.waveLoginId, configuration.wavePassword, _logger);
            // A failed WAVE connection does not stop the method. WaveConnected records the failure
            // and the listener still starts.
            WaveConnected = wave.Connect();
            _logger.Info($"WAVE {configuration.waveIpAddress}:{configuration.wavePort} connected: {WaveConnected}");
            Wave = wave;
            // Registering again replaces the container's previous instance, so anything that
            // resolves IWaveConnection from now on gets this one.
            _container.RegisterInstance<IWaveConnection>(wave);

            _eventManager = new EventManager(_container);

            _listener = new WaveTSHttpListener(_container, _settings.WaveTSPort, configuration.tsLoginId, configuration.tsPassword);
            _listener.RequestReceived += OpenDoors;
            _listener.Start();
            // Reports to the access-control server whether the new listener is actually running.
            _dataProvider.UpdateWAVETSConnectionStatus(_listener.IsRunning);
        }

        private void StopWaveParts()
        {
            // The listener is stopped only when it is running. _listener keeps pointing to the old
            // object until Connect replaces it.
            if (_listener != null && _listener.IsRunning)
            {
                _listener.Stop();
            }
            // _eventManager is null on the first Connect, so the conditional call skips it.
            _eventManager?.Dispose();
        }

        /// <summary>
        /// A soft trigger fired: each controller of the rule (found by its MAC address) gets one
        /// LockUnlockDoorsCommand per command mode, sent to its site.
        /// </summary>
        private void OpenDoors(WaveHttpRequest request)
        {
            // The request body is a JSON array of rules. Each rule names a controller by MAC
            // address and lists door sources with a command mode.
            var rules = JsonConvert.DeserializeObject<List<WAVESourceControllerJaltetia>>(request.JsonString);
            var controllers = _dataProvider.GetAll<Controller>() ?? new List<Controller>();
            foreach (var rule in rules)
            {
                // The MAC comparison ignores case, so "aa:bb" matches "AA:BB", and the first
                // matching controller wins. An unknown MAC skips only that rule.
                var controller = controllers.Find(c => string.Equals(c.macAddress, rule.MAC, StringComparison.OrdinalIgnoreCase));
                if (controller == null)
                {
                    _logger.Error($"Soft trigger {request.param}: no controller with MAC {rule.MAC}");
                    continue;
                }
                // Sources are grouped by command mode so that each mode yields one command.
                // Example: three sources, two with mode 1 and one with mode 2, produce two
                // commands, one with two doors and one with one door.
                foreach (var sources in rule.sourceList.GroupBy(source => source.commandMode))
                {
                    var command = new LockUnlockDoorsCommand
                    {
                        doors = sources.Select(source => new ControllerBoardDoorSet { controllerId = controller.id, boardNumber = source.boardNumber, doorNumber = source.sourceNumber }).ToList(),
                        commandMode = (DoorCommandMode)sources.Key
                    };
                    // The command goes to the controller's site, and the door entries carry the
                    // controller id.
                    _controlProvider.SendCommand(controller.siteId, command);
                    _logger.Info($"Soft trigger {request.param}: {command.commandMode} for {command.doors.Count} door(s) of {controller.name}");
                }
            }
        }

        public void Dispose()
        {
            // The command consumer is closed before the WAVE parts are stopped, and the session
            // logs out last.
            _commandConsumer?.Dispose();
            StopWaveParts();
            JaltetiaSDK.Logout();
            _logger.Info("Stopped");
        }
    }
}
