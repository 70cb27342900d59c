/*
 * Declares a queue, optionally binds it to an exchange, and consumes it with an auto-acknowledging
 * event consumer that turns each delivery into an OnMessageReceived event. The base class raises
 * raw bytes. The generic subclass overrides that step to deserialize the body into T and raises
 * its own typed event instead. Routing keys are tracked in a list, so bindings can be added and
 * removed at runtime without duplicates, and disposing detaches the consumer handler.
 */
using System;
using System.Collections.Generic;
using System.Net.Configuration;
using Rensato.Jaltetia.Common.Lib.Utilities.Serializers;
using RabbitMQ.Client;
using RabbitMQ.Client.Exceptions;
using RabbitMQ.Client.Events;

namespace Rensato.Jaltetia.Common.Rabbitry.Topology
{
    class RMQueue<T> : RMQueue, IQueue<T>
    {
        internal RMQueue(IModel channel, Exchange exchange, string name, bool durable, bool autoDelete, bool exclusive)
            : base(channel, exchange, name, durable, autoDelete, exclusive)
        { }

        /// <summary>
        /// Replaces the base raise step entirely, so on a typed queue only the typed event fires
        /// and handlers on the inherited byte-array event receive nothing.
        /// </summary>
        protected override void RaiseMessageReceivedEvent(object sender, BasicDeliverEventArgs e)
        {
            if (e.Body.ToArray() != null && OnMessageReceived != null)
            {

                // Deserialization runs only while someone is subscribed; with auto-ack the message
                // is already acknowledged if this throws.
                T item = BinarySerializerUtility.Deserialize<T>(e.Body.ToArray());

                OnMessageReceived(item, new MessageProperties { CorrelationId = e.BasicProperties.CorrelationId, ReplyToQueue = e.BasicProperties.ReplyTo, Expiration = e.BasicProperties.Expiration});
            }
        }

        /// <summary>
        /// Hides the base event: code holding an IQueue&lt;T&gt; reaches this one, and code holding
        /// a plain IQueue reaches the byte-array one.
        /// </summary>
        public new event Action<T, MessageProperties> OnMessageReceived;
    }

    class RMQueue : IQueue, IDisposable
    {
        protected bool m_bIsDisposed;

        #region Constructors
        internal RMQueue(IModel channel, Exchange exchange, string name, bool durable, bool autoDelete, bool exclusive)
        {
            _channel = channel;
            _exchange = exchange;
            Name = name;
            Durable = durable;
            AutoDelete = autoDelete;
            Exclusive = exclusive;
        }
        #endregion
        #region Methods
        /// <summary>
        /// The factory calls this once right after construction; the key list is created here, so
        /// Add and Remove depend on it having run.
        /// </summary>
        internal void Initialize(List<string> bindingsOrRoutingKeys)
        {
            _existingRoutingKeys = new List<string>();

            //Declare queue
            _channel.QueueDeclare(Name, Durable, Exclusive, AutoDelete);

            //Do bindning, if any
            if (_exchange != null && bindingsOrRoutingKeys != null)
            {
                // Keys are copied before binding so later Add and Remove calls can detect
                // duplicates; without an exchange, as for callback queues, the list stays empty.
                _existingRoutingKeys.AddRange(bindingsOrRoutingKeys);

                foreach (var item in _existingRoutingKeys)
                {
                    _channel.QueueBind(Name, _exchange.Name, item);
                }

            }

            // The consumer is attached only after the queue exists and is bound, so consumption
            // starts on a fully configured queue.
            _consumer = new EventingBasicConsumer(_channel);
            _consumer.Received += consumer_Received;

            //mark alle messages as auto ack, for the moment
            _channel.BasicConsume(Name, true, _consumer);

        }

        /// <summary>
        /// Copies the body into a new array and passes on the delivery's correlation id, reply-to
        /// and expiration; nothing is raised while there are no subscribers.
        /// </summary>
        protected virtual void RaiseMessageReceivedEvent(object sender, BasicDeliverEventArgs e)
        {
            if (e.Body.ToArray() != null && OnMessageReceived != null)
                OnMessageReceived(e.Body.ToArray(), new MessageProperties { CorrelationId = e.BasicProperties.CorrelationId, ReplyToQueue = e.BasicProperties.ReplyTo, Expiration = e.BasicProperties.Expiration});
        }

        private void consumer_Received(object sender, BasicDeliverEventArgs e)
        {
            //raise OnMessageReceived
            RaiseMessageReceivedEvent(sender, e);
        }
        #endregion

        #region Properties
        public string Name { get; private set; }

        public bool Durable { get; private set; }

        public bool AutoDelete { get; private set; }

        public bool Exclusive { get; private set; }
        #endregion

        #region Public methods
        /// <summary>
        /// Requires a queue created with an exchange; adding "orders.*" twice issues only one
        /// QueueBind.
        /// </summary>
        public void AddBindingOrRoutingPattern(string bindingOrRoutingKey)
        {
            if (!_existingRoutingKeys.Contains(bindingOrRoutingKey))
            {
                _existingRoutingKeys.Add(bindingOrRoutingKey);
                _channel.QueueBind(Name, _exchange.Name, bindingOrRoutingKey);
            }
        }

        /// <summary>
        /// Only keys this queue tracks are unbound, so removing an unknown key makes no broker
        /// call.
        /// </summary>
        public void RemoveBindingOrRoutingPattern(string bindingOrRoutingKey)
        {
            if (_existingRoutingKeys.Contains(bindingOrRoutingKey))
            {
                _existingRoutingKeys.Remove(bindingOrRoutingKey);
                _channel.QueueUnbind(Name, _exchange.Name, bindingOrRoutingKey);
            }

        }

        public event Action<byte[], MessageProperties> OnMessageReceived; 
        #endregion

        #region Destructor
        ~RMQueue()
        {
            InternalDispose(false);
        }

        public void Dispose()
        {
            InternalDispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The shared channel and exchange are dropped rather than closed, and the broker queue and
        /// its bindings are left in place.
        /// </summary>
        protected virtual void InternalDispose(bool bdisposing)
        {
            if (!m_bIsDisposed)
            {
                if (bdisposing)
                {
                    //Free other owned objects using same rule (do not touch if not owned)

                    if (_channel != null)
                    {
                        _channel = null;
                    }

                    if (_exchange != null)
                    {
                        _exchange = null;
                    }

                    if (_existingRoutingKeys != null)
                    {
                        _existingRoutingKeys.Clear();
                        _existingRoutingKeys = null;
                    }

                    if (_consumer != null)
                    {
                        // No message is raised on a disposed queue
                        _consumer.Received -= consumer_Received;
                        _consumer = null;
                    }

                }

                m_bIsDisposed = true;
            }
        }
        #endregion

        #region Private members
        private IModel _channel;
        private Exchange _exchange;
        private List<string> _existingRoutingKeys;
        private EventingBasicConsumer _consumer; 
        #endregion
    }
}
