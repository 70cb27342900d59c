/*
 * Serves WAVE's callback requests over HTTPS on the given port with one accept thread and a pool
 * of worker threads. The accept thread puts each incoming context on a BlockingCollection; workers
 * take them, check Basic credentials against the configured pair, look up event rules by the param
 * query value and raise RequestReceived with those rules as JSON, closing every response whatever
 * happens. Start blocks on a ManualResetEvent until the listener has started or failed. Stop must
 * run in order: abort the listener, join the accept thread, complete the queue, join the workers,
 * then dispose.
 */
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.Api.Model.EventRule;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Rensato.Jaltetia.Common.Logger;
using Newtonsoft.Json;
using Unity;

namespace Rensato.Wave.Api
{
    public class WaveTSHttpListener : IWaveTSHttpListener, IDisposable
    {
        /// <summary>
        /// Written by the accept thread and by Stop, read through IsRunning.
        /// </summary>
        private bool _isRunning;
        private HttpListener _listener;
        private Thread _listenerThread;
        private Thread[] _processors;
        /// <summary>
        /// Queue from the accept thread to the workers; created anew by each Start and disposed by
        /// Stop.
        /// </summary>
        BlockingCollection<HttpListenerContext> messages;
        private string[] _prefixes;

        private readonly IUnityContainer _container;
        private IJaltetiaDataProvider _jaltetiaDataClient;

        private readonly string _tsUser;
        private readonly string _tsPassword;

        private readonly uint _port;
        private readonly ILogger _logger;
        /// <summary>
        /// Half the processor count rounded up: 8 gives 4, 3 gives 2, 1 gives 1. Fixed at
        /// construction and used as the worker count.
        /// </summary>
        private int parallelismCount = (int)Math.Ceiling((double)Environment.ProcessorCount / 2);
        public event Action<WaveHttpRequest> RequestReceived;

        public bool IsRunning { get { return _isRunning; } }

        /// <summary>
        /// Lets Start wait until the accept thread has either started the listener or failed.
        /// </summary>
        private ManualResetEvent _manualResetEvent;

        /// <summary>
        /// Only the logger is resolved here; the data provider is resolved later, on each request.
        /// </summary>
        public WaveTSHttpListener(IUnityContainer container, uint port, string tsUser, string tsPassword)
        {
            _tsUser = tsUser;
            _tsPassword = tsPassword;
            _port = port;
            _processors = new Thread[parallelismCount];
            _container = container;
            _logger = _container.Resolve<ILogger>();
        }

        public void Dispose()
        {
            Stop();
        }

        public void Start()
        {
            // The wildcard host accepts any host name on this port; serving https through
            // HttpListener needs a certificate bound to the port on the machine.
            _prefixes = new[] { $"https://*:{_port}/" };
            _listener = new HttpListener();

            foreach (string s in _prefixes)
            {
                _listener.Prefixes.Add(s);
            }

            _logger.Info($"WaveTS run: {String.Join(", ", _listener.Prefixes)}");
            messages = new BlockingCollection<HttpListenerContext>();
            _listenerThread = new Thread(ScanRequest);
            // Stop sets the event to null, so a fresh one is made after a stop; Reset comes before
            // the thread starts, so WaitOne waits for this run's signal.
            if (_manualResetEvent == null)
            {
                _manualResetEvent = new ManualResetEvent(false);
            }
            _manualResetEvent.Reset();
            _listenerThread.Start();

            // Workers start before the wait and block in Take until contexts arrive.
            for (int i = 0; i < _processors.Length; i++)
                _processors[i] = StartScanRequest(i, messages);

            // Returns once the listener starts or throws; after a failure IsRunning is false, yet
            // the workers keep waiting on the empty queue.
            _manualResetEvent.WaitOne();
        }

        /// <summary>
        /// GetContext blocks until a request arrives. When Stop aborts the listener, GetContext
        /// throws, the catch marks the listener stopped and the thread ends, which is what lets
        /// Stop's Join return.
        /// </summary>
        private void ScanRequest()
        {
            try
            {
                _listener.Start();
                _isRunning = true;
                _manualResetEvent.Set();

                while (_listener.IsListening)
                {
                    _logger.Info("The Linstener Is Listening!");
                    HttpListenerContext context = _listener.GetContext();
                    messages.Add(context);
                    _logger.Info("The Linstener has added a message!");

                }
            }
            catch (Exception e)
            {
                _isRunning = false;
                _logger.Error(e.Message);
                _manualResetEvent.Set();
            }
        }

        private Thread StartScanRequest(int number, BlockingCollection<HttpListenerContext> messages)
        {
            Thread processor = new Thread(() => Processor(number, messages));
            processor.Start();
            return processor;
        }

        /// <summary>
        /// Take blocks until a context arrives; after Stop calls CompleteAdding and the queue is
        /// empty, Take throws InvalidOperationException, which the outer catch logs, ending this
        /// thread so Stop's Join can return.
        /// </summary>
        private void Processor(int number, BlockingCollection<HttpListenerContext> messages)
        {
            _logger.Info($"Processor {number} started.");

            try
            {
                while (true)
                {
                    _logger.Info($"Processor {number} awoken.");
                    HttpListenerContext context = messages.Take();

                    var request = context.Request;
                    try
                    {
                        // Errors in one request are caught here so that a single bad request does
                        // not end the worker.
                        HandleRequestContent(request);
                    }
                    catch (Exception e)
                    {
                        _logger.Error($"Request error {e.Message}");
                    }
                    finally
                    {
                        // Every request is answered, so WAVE does not wait for its own timeout.
                        context.Response.Close();
                    }

                    _logger.Info($"Processor {number} dequeued message.");
                }
            }
            catch (Exception e)
            {
                _logger.Error($"Processor error {e.Message} - StackTrace: {e.StackTrace} ");
            }

        }

        /// <summary>
        /// Runs on a worker thread for each request. A missing Authorization header ends it early;
        /// otherwise the text after Basic is base64 decoded, and invalid base64 throws a
        /// FormatException that the worker catches. The decoded text is split on colons with empty
        /// pieces dropped: user:pass gives user and pass, while user: yields one piece, so both
        /// values stay empty. Only the text between the first and second colon is taken as the
        /// password.
        /// </summary>
        private void HandleRequestContent(HttpListenerRequest request)
        {
            _logger.Info($"Request url: {request.Url}");
            // Resolved from the container on every request and stored in a field that all workers
            // share.
            _jaltetiaDataClient = _container.Resolve<IJaltetiaDataProvider>();
            var headers = request.Headers;
            var authorization = headers["Authorization"];
            if (string.IsNullOrEmpty(authorization))
            {
                _logger.Error("Invalid Header Authorization for the request");
                return;
            }

            string user = string.Empty;
            string password = string.Empty;
            byte[] credentialBytes = Convert.FromBase64String(authorization.Replace("Basic ", "").Trim());
            var credentials = Encoding.UTF8.GetString(credentialBytes).Split(new[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
            if (credentials != null && credentials.Length > 1)
            {
                user = credentials[0];
                password = credentials[1];
            }

            if (user == _tsUser && password == _tsPassword)
            {
                _logger.Info("Check Login waveTs success");
                // Null when the query has no param value; it is passed on as is.
                var param = request.QueryString["param"];
                _logger.Info("Param Guild: " + param);

                var lstWaveEvenRule = _jaltetiaDataClient?.GetEventRuleByParam(param);
                // Raised only when rules were found and a handler is attached; handlers run on the
                // worker thread, so with several workers they can run at the same time.
                if (lstWaveEvenRule != null && lstWaveEvenRule.Any() && RequestReceived != null)
                {
                    string json = JsonConvert.SerializeObject(lstWaveEvenRule);
                    RequestReceived(new WaveHttpRequest { param = param, JsonString = json });
                }
                else
                {
                    _logger.Debug("Event Rule is not found or Init WaveHttpRequest is null");
                }

            }
            else
            {
                _logger.Error("WAVE sent request with wrong credentials");
            }
        }


        /// <summary>
        /// Also called by Dispose; a second call, or a call before Start, returns at the null
        /// check. Disposing the queue before the workers are joined would make their Take throw
        /// ObjectDisposedException instead of ending normally.
        /// </summary>
        public void Stop()
        {
            // Stopped already, or never started
            if (_listener == null)
                return;

            _listener.Abort();
            _listenerThread.Join();
            _isRunning = false;

            messages.CompleteAdding();
            foreach (Thread processor in _processors)
                processor.Join();

            messages.Dispose();
            messages = null;

            _listener = null;
            _jaltetiaDataClient = null;
            if (_manualResetEvent != null)
            {
                _manualResetEvent.Close();
                _manualResetEvent.Dispose();
                _manualResetEvent = null;
            }

            _logger.Info("Stop HttpListener");
        }
    }
}
