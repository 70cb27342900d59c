/*
 * Receives ControllerStatus broadcasts from a fanout exchange and raises each one as a
 * ControllerStatusReceived event. The constructor binds a new GUID-named queue, each message is
 * decoded from UTF-8 JSON, and Dispose deletes the queue. There is no filtering here, unlike the
 * event provider.
 */
using Rensato.Jaltetia.Api.Model.Status;
using Rensato.Jaltetia.Common.Lib.Utilities.Serializers;
using Rensato.Jaltetia.Common.Rabbitry.Topology;
using System;
using System.Collections.Generic;
using System.Text;

namespace Rensato.Jaltetia.Api
{
    internal class JaltetiaStatusProvider : IJaltetiaStatusProvider, IDisposable
    {
        private List<string> _routingPatterns = new List<string>();
        private string _queueName = string.Empty;

        private IConnection _mqConnection;
        private IExchange _exchange;
        private IQueue _queue;

        protected bool m_bIsDisposed;

        public event ControllerStatusHandler ControllerStatusReceived;

        public JaltetiaStatusProvider(IConnection mqConnection)
        {
            _mqConnection = mqConnection;
            _exchange = _mqConnection.ExchangeFactory.CreateExchange("status_exchange", ExchangeType.FanOut, true, false);
            // A fanout exchange delivers to every bound queue regardless of routing key, so one
            // empty pattern is enough to create the binding.
            _routingPatterns.Add(string.Empty);
            _queueName = Guid.NewGuid().ToString();
            _queue = _exchange.QueueFactory.CreateQueue(_queueName, false, false, false, _routingPatterns);
            _queue.OnMessageReceived += QueueMessageReceived;
        }

        private void QueueMessageReceived(byte[] message, MessageProperties messageProperties)
        {
            // Convert the json string back to it's original object
            string jsonString = Encoding.UTF8.GetString(message);
            ControllerStatus controllerStatus = JsonSerializerUtility.Deserialize<ControllerStatus>(jsonString);

            if (ControllerStatusReceived != null)
            {
                // The try wraps the whole multicast invocation. If one handler throws, the
                // handlers after it are not called, and the exception is discarded rather than
                // passed back to the queue's receive callback.
                try
                {
                    ControllerStatusReceived(this, controllerStatus);
                }
                catch
                { }
            }
        }

        ~JaltetiaStatusProvider()
        {
            // Passing false from the finalizer skips queue deletion, so the queue is removed only
            // through Dispose.
            InternalDispose(false);
        }

        public void Dispose()
        {
            InternalDispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void InternalDispose(bool bdisposing)
        {
            if (m_bIsDisposed == false)
            {
                if (bdisposing == true)
                {
                    if (_exchange != null)
                    {
                        _exchange.QueueFactory.DeleteQueue(_queueName);
                    }
                }
            }

            // Set unconditionally, so repeated calls are no-ops.
            m_bIsDisposed = true;
        }
    }
}
