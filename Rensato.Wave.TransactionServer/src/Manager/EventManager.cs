/*
 * Bridges Jaltetia events to WAVE. The constructor builds display names from the JaltetiaEventCode
 * names, loads this server's routing patterns, fills and registers the cache manager, creates the
 * event processor and subscribes to events, and only then builds the dataflow pipeline. Each
 * received event goes into a buffer, is turned into IGenericEventData by JaltetiaEventProcessor in
 * parallel, and is sent to WAVE by a parallel action block only if its source matches a routing
 * pattern. The _init flag keeps events that arrive before the pipeline exists out of it, and
 * Dispose unlinks the pipeline and unsubscribes.
 */
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.Api.Model;
using Rensato.Jaltetia.Api.Model.Events;
using Rensato.Jaltetia.Common.Logger;
using Rensato.Wave.Api;
using Rensato.Wave.Api.Model;
using Rensato.Wave.TransactionServer.Data.GenericEvent;
using Rensato.Wave.TransactionServer.Util;
using Unity;
using Unity.Lifetime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;

namespace Rensato.Wave.TransactionServer.Manager
{
    class EventManager : IDisposable
    {
        /// <summary>
        /// Routing patterns are matched by dataDetail against an event's source; the whole list is
        /// swapped by ApplyFilter and read again for every event sent.
        /// </summary>
        public List<GenericEventCode> _routingPatterns = new List<GenericEventCode>();
        /// <summary>
        /// The same dictionary instance is handed to the cache manager and the event processor, so
        /// all three see one set of display names.
        /// </summary>
        Dictionary<JaltetiaEventCode, string> _eventNameMap = new Dictionary<JaltetiaEventCode, string>();

        private IJaltetiaEventProvider _jaltetiaEventProvider;
        private IJaltetiaDataProvider _jaltetiaDataProvider;
        private IWaveConnection _waveEventProvider;

        private ILogger _logger;
        /// <summary>
        /// Stays false until InitTPLDataFlowBlocks has linked all blocks; events received before
        /// that are logged and dropped.
        /// </summary>
        private bool _init;
        /// <summary>
        /// Both counters are only written to the log by SendEventToWave, as processed out of
        /// received.
        /// </summary>
        private int _receivedMessages;
        private int _processedMessages;

        /// <summary>
        /// Holds the transform-to-action link so Dispose can cut it; the buffer-to-transform link
        /// is not kept.
        /// </summary>
        private IDisposable _transformBlockLinkTo;
        private BufferBlock<JaltetiaEvent> _rawEventBufferBlock;
        private TransformBlock<JaltetiaEvent, IGenericEventData> _eventProcessorBlock;
        private ActionBlock<IGenericEventData> _eventRedirectBlock;

        private JaltetiaEventProcessor _jaltetiaEventProcessor;

        public EventManager(IUnityContainer container)
        {
            _jaltetiaEventProvider = container.Resolve<IJaltetiaEventProvider>();
            _jaltetiaDataProvider = container.Resolve<IJaltetiaDataProvider>();
            _waveEventProvider = container.Resolve<IWaveConnection>();
            _logger = container.Resolve<ILogger>();

            // Init Event Name Map            
            foreach (JaltetiaEventCode val in Enum.GetValues(typeof(JaltetiaEventCode)))
            {
                // The NONE code gets no display name, so looking it up later in the name map
                // throws.
                if (!_eventNameMap.ContainsKey(val) && val != JaltetiaEventCode.NONE)
                {
                    // Enum.GetValues can yield the same value more than once for aliased names,
                    // which the ContainsKey check above skips so Add cannot throw.
                    var descr = val.ToString();
                    // Puts a space before each capital not preceded by an underscore, then
                    // brackets the Occured, Released and Cleared suffixes; for example a name
                    // DoorForcedOccured would become "Door Forced (Occurred)".
                    string result = Regex.Replace(descr, "(?<!_)([A-Z])", " $1").Trim()
                        .Replace(" Occured", " (Occurred)")
                        .Replace(" Released", " (Released)")
                        .Replace(" Cleared", " (Cleared)");
                    _eventNameMap.Add(val, result);
                }
            }

            // Load Routing Patterns for this server
            _routingPatterns.Clear();
            // Asks WAVE for this server's record with a GET and no body; if nothing comes back, id
            // stays null and is passed on as is.
            var sourceTable = _waveEventProvider.Execute<WaveServer>(WaveRestAPIConstant.Resource.GetServers, null, WaveRestAPIConstant.Method.GET);
            string id = sourceTable?.id;

            // Routing patterns are in place before any event can reach SendEventToWave.
            InitRoutingPatterns(id);

            // Initialize Cache Manager  
            var jaltetiaCacheManager = new JaltetiaCacheManager(container, _eventNameMap);
            // The cache is filled before it is registered as a container-controlled singleton, and
            // both happen before JaltetiaEventProcessor is created with the same container.
            jaltetiaCacheManager.LoadData();
            container.RegisterInstance(typeof(IJaltetiaCacheManager), jaltetiaCacheManager, new ContainerControlledLifetimeManager());

            // Setup Event Processor
            _jaltetiaEventProcessor = new JaltetiaEventProcessor(container, _eventNameMap);
            _logger = container.Resolve<ILogger>();
            // Subscribing happens before the blocks exist; the _init check in the handler drops
            // events received in between.
            InitializeEvents();
            InitTPLDataFlowBlocks();        
        }

        /// <summary>
        /// Init Routing pattern
        /// </summary>
        /// <param name="id"></param>
        public void InitRoutingPatterns(string id)
        {
            // Loads the generic event codes configured for the given server id from the Jaltetia
            // data provider.
            var source_eventCode = _jaltetiaDataProvider.GetGenericEventCodeSynced(id);
            ApplyFilter(source_eventCode);
        }

        /// <summary>
        /// Use the given event codes as routing patterns
        /// </summary>
        /// <param name="source_eventCode"></param>
        public void ApplyFilter(List<GenericEventCode> source_eventCode)
        {
            // Stores the given list reference itself; later events use it at once, and a null list
            // makes SendEventToWave send nothing.
            _routingPatterns = source_eventCode;
        }

        private void InitializeEvents()
        {
            _jaltetiaEventProvider.JaltetiaEventReceived += OnJALTETIAEventReceived;
        }

        /// <summary>
        /// Runs on the event provider's thread; the event is logged before the _init check, so
        /// dropped events still appear in the log.
        /// </summary>
        private void OnJALTETIAEventReceived(object sender, JaltetiaEvent jaltetiaEvent)
        {
            _logger.Info($"Receive event: {jaltetiaEvent.eventCode.ToString()}");

            if (!_init)
            {
                return;
            }

            // Queue JALTETIA Events for processing; once Dispose has dropped the buffer, the event is dropped too
            _receivedMessages++;
            // The BufferBlock has no bound, so posting just queues the event and returns.
            _rawEventBufferBlock?.Post(jaltetiaEvent);
        }

        /// <summary>
        /// BufferBlock > Transform (Process event) Blocks > Event Redirect 
        /// </summary>
        private void InitTPLDataFlowBlocks()
        {
            _init = false;

            _rawEventBufferBlock = new BufferBlock<JaltetiaEvent>();
            
            // Half the processor count, rounded up: 8 processors give 4, 3 give 2, 1 gives 1.
            int MaxDegreeOfParallelism = (int)Math.Ceiling(Convert.ToDouble(Environment.ProcessorCount)/2);
            // The transform block keeps its output in input order even while running up to
            // MaxDegreeOfParallelism events at once.
            _eventProcessorBlock = new TransformBlock<JaltetiaEvent, IGenericEventData>(evt => TransformEvent(evt),
                new ExecutionDataflowBlockOptions()
                {
                    MaxDegreeOfParallelism = MaxDegreeOfParallelism
                });

            // With up to one send per processor at a time, events can reach WAVE in a different
            // order than they were received.
            _eventRedirectBlock = new ActionBlock<IGenericEventData>(evt => RedirectEvent(evt),
                new ExecutionDataflowBlockOptions()
                {
                    MaxDegreeOfParallelism = Environment.ProcessorCount
                });

            // PropagateCompletion lets completion of the buffer flow on to the transform block and
            // then to the action block.
            _rawEventBufferBlock.LinkTo(_eventProcessorBlock, new DataflowLinkOptions() { PropagateCompletion = true });            
            _transformBlockLinkTo = _eventProcessorBlock.LinkTo(_eventRedirectBlock, new DataflowLinkOptions() { PropagateCompletion = true });
            _init = true;
        }

        private async Task<IGenericEventData> TransformEvent(JaltetiaEvent evt)
        {
            _logger.Info($"Received Event TransformEvent");

            // Runs the synchronous GetData call on a separate task so the block's own delegate
            // only awaits it.
            var result = await Task.Factory.StartNew(() => ProcessJaltetiaEvent(evt));

            return result;
        }

        private IGenericEventData ProcessJaltetiaEvent(JaltetiaEvent jaltetiaEvent)
        {
            try
            {
                // Any exception from the processor is logged and turned into a null result, which
                // SendEventToWave then ignores, so one bad event does not fault the block.
                var eventData = _jaltetiaEventProcessor.GetData(jaltetiaEvent);
                return eventData;
            }
            catch (Exception ex)
            {                              
                _logger.Error($"Error in ProcessJaltetiaEvent : {ex.Message}");
                return null;
            }
        }

        private async Task RedirectEvent(IGenericEventData evt)
        {
            _logger.Info("Sending event to WAVE");
            // The blocking REST call runs on a separate task awaited by the action block.
            await Task.Factory.StartNew(() =>
            {
                SendEventToWave(evt);
            });
        }

        /// <summary>
        /// Send event to the Wave server via createEvent POST API
        /// </summary>
        /// <param name="eventData"></param>
        private void SendEventToWave(IGenericEventData eventData)
        {
            try
            {
                // The first pattern whose dataDetail equals the event's source wins; with no match
                // the event is not sent and does not count as processed.
                var routingPattern = _routingPatterns?.Where(x => x.dataDetail == eventData?.source).FirstOrDefault();
                if (eventData == null || routingPattern == null)
                    return;

                _processedMessages++;

                // The routing key in source is replaced by the pattern's code GUID before the
                // object is posted, which changes the event object itself.
                eventData.source = routingPattern.codeGUID;
                _logger.Info($"Total Processed {_processedMessages}/ Received {_receivedMessages}");
                _logger.Info($"{eventData.description}");
                // POSTs the event data as the request body to the WAVE create-event resource.
                var response = _waveEventProvider.Execute<CreateEventResponse>(WaveRestAPIConstant.Resource.CreateEventResouce, eventData, WaveRestAPIConstant.Method.POST);
                // No answer, or an answer with an error, means WAVE did not take the event
                if (response == null || !string.IsNullOrEmpty(response.errorString))
                    _logger.Error($"WAVE did not take the event {eventData.description}: {response?.errorString}");
            }
            catch (Exception ex)
            {
                // Any failure while sending is logged and swallowed, so the action block keeps
                // running.
                _logger.Error($"Error in SendEventToWave : {ex.Message}");
            }
        }

        /// <summary>
        /// Dropping the buffer reference makes later handler calls post nowhere, cutting the stored
        /// link stops the transform block from feeding the action block, and the handler is removed
        /// from the provider.
        /// </summary>
        public void Dispose()
        {
            _rawEventBufferBlock = null;
            _eventProcessorBlock = null;
            _transformBlockLinkTo?.Dispose();
            _transformBlockLinkTo = null;
            _jaltetiaEventProvider.JaltetiaEventReceived -= OnJALTETIAEventReceived;
        }
    }
}
