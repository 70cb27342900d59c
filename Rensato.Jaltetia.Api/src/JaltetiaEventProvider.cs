/*
 * Turns messages from a topic exchange into typed JaltetiaEvent notifications. The constructor
 * binds a new, uniquely named queue with one routing pattern for each JaltetiaEventCode, so every
 * event is received until ApplyFilter narrows the bindings. _routingPatterns mirrors the queue's
 * current bindings, and ApplyFilter diffs against it. Each message is decoded as UTF-8 JSON and
 * raised through JaltetiaEventReceived, and Dispose deletes the queue.
 */
using Rensato.Jaltetia.Api.Model.Events;
using Rensato.Jaltetia.Common.Lib.Utilities.Serializers;
using Rensato.Jaltetia.Common.Rabbitry.Topology;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Rensato.Jaltetia.Api
{
    /// <summary>
    /// Receives live events on a topic exchange, initially bound for every JaltetiaEventCode, with
    /// subscribers narrowed later through ApplyFilter.
    /// </summary>
    internal class JaltetiaEventProvider : IJaltetiaEventProvider, IDisposable
    {
        private List<string> _routingPatterns = new List<string>();
        private string _queueName = string.Empty;

        private IConnection _mqConnection;
        private IExchange _exchange;
        private IQueue _queue;

        protected bool m_bIsDisposed;

        public event JaltetiaEventHandler JaltetiaEventReceived;

        public JaltetiaEventProvider(IConnection mqConnection)
        {
            _mqConnection = mqConnection;
            _exchange = _mqConnection.ExchangeFactory.CreateExchange("live_events_exchange", ExchangeType.Topic, true, false);
            foreach (var eventCode in Enum.GetValues(typeof(JaltetiaEventCode)))
            {
                // Enum.GetValues yields boxed values, so each one is round-tripped through its
                // name to get a typed JaltetiaEventCode for the routing-key lookup.
                JaltetiaEventCode code = (JaltetiaEventCode)Enum.Parse(typeof(JaltetiaEventCode), eventCode.ToString());
                _routingPatterns.Add(EventCodeRoutingKeyMap.GetRoutingKeyForGivenEvent(code));
            }
            // A fresh GUID gives each provider its own queue, so every instance gets its own copy
            // of each matching event.
            _queueName = Guid.NewGuid().ToString();
            _queue = _exchange.QueueFactory.CreateQueue(_queueName, false, false, false, _routingPatterns);

            _queue.OnMessageReceived += QueueMessageReceived;
        }

        private void QueueMessageReceived(byte[] message, MessageProperties messageProperties)
        {
            // Convert the json string back to it's original object
            string jsonString = Encoding.UTF8.GetString(message);
            JaltetiaEvent jaltetiaEvent = JsonSerializerUtility.Deserialize<JaltetiaEvent>(jsonString);

            // With no subscribers the decoded event is simply dropped.
            if (JaltetiaEventReceived != null)
            {
                JaltetiaEventReceived(this, jaltetiaEvent);
            }
        }

        /// <summary>
        /// A null list leaves the bindings untouched, while an empty list unbinds every pattern, so
        /// nothing more is received. Example: with {A, B, C} bound, the filter [B, D] removes A and
        /// C and then adds D, leaving {B, D}.
        /// </summary>
        public void ApplyFilter(List<JaltetiaEventCode> eventTypes)
        {
            if (eventTypes != null)
            {
                List<string> filteredRoutingKeys = new List<string>();

                foreach (JaltetiaEventCode eventCode in eventTypes)
                {
                    filteredRoutingKeys.Add(EventCodeRoutingKeyMap.GetRoutingKeyForGivenEvent(eventCode));
                }

                // Remove any routing keys that are not in the new list
                foreach (string key in _routingPatterns.Except(filteredRoutingKeys).ToList())
                {
                    // Removing from _routingPatterns inside this loop works only because the
                    // Except result was copied with ToList. Except reads the list lazily, and
                    // changing it mid-enumeration would throw.
                    _routingPatterns.Remove(key);
                    _queue.RemoveBindingOrRoutingPattern(key);
                }

                // Add any new routing keys that are not in the existing filter
                foreach (string key in filteredRoutingKeys.Except(_routingPatterns).ToList())
                {
                    // Except returns distinct keys, so a code repeated in the filter is bound only
                    // once.
                    _routingPatterns.Add(key);
                    _queue.AddBindingOrRoutingPattern(key);
                }
            }
        }

        /// <summary>
        /// The finalizer passes false, so it never deletes the queue. Only an explicit Dispose
        /// does.
        /// </summary>
        ~JaltetiaEventProvider()
        {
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

            // The flag is set even when nothing was deleted, so a second Dispose, or the finalizer
            // after Dispose, does nothing.
            m_bIsDisposed = true;
        }
    }
}
