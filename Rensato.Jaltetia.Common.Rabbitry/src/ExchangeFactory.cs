/*
 * Owns one channel created on a RabbitMQ connection and hands out exchanges that share it, caching
 * each by lower-cased name so that repeated declarations return the same instance. Initialize must
 * run before any other member, because it creates the channel and the cache. The factory also
 * publishes RPC requests through the default exchange and declares unbound callback queues on the
 * same channel. Disposing it disposes every cached exchange, and each of those disposes its queue
 * factory.
 */
using System;
using System.Collections.Generic;
using Rensato.Jaltetia.Common.Rabbitry.Topology;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;

namespace Rensato.Jaltetia.Common.Rabbitry
{
    public class ExchangeFactory : IDisposable
    {
        protected bool m_bIsDisposed;

        #region Constructors

        internal ExchangeFactory(RabbitMQ.Client.IConnection connection)
        {
            _connection = connection;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Connection.Open calls this right after construction; until then _channel and
        /// _existingExchanges are null, so creating or publishing would fail.
        /// </summary>
        internal void Initialize()
        {
            _channel = _connection.CreateModel();
            _existingExchanges = new Dictionary<string, Exchange>();
        }

        public IExchange CreateExchange(string name, Topology.ExchangeType type, bool durable, bool autoDelete)
        {
            // Names match case-insensitively, so "Orders" and "ORDERS" share one cached exchange
            // and one broker declaration.
            name = name.ToLower();

            // A second request for "orders" as Topic, durable and not auto-delete returns the
            // cached instance; asking for it as Direct or non-durable throws instead.
            if (_existingExchanges.ContainsKey(name))
            {
                var exchange = _existingExchanges[name];

                //Make sure properties match over all declares // Then it can be shared
                if (exchange.AutoDelete != autoDelete || exchange.Durable != durable || exchange.Type != type)
                    throw new Exception("There is an exchange already defined with the same name, but with different features.");

                return exchange;

            }

            var e = new Exchange(_channel, name, type, durable, autoDelete);
            // The exchange is declared on the broker before it is cached, so a failed declare
            // leaves nothing in the dictionary.
            e.Initialize();

            _existingExchanges.Add(name, e);

            return e;

        }
        #endregion


        #region Destructor
        ~ExchangeFactory()
        {
            InternalDispose(false);
        }

        public void Dispose()
        {
            InternalDispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer path only sets the flag. On Dispose the connection and channel are dropped
        /// rather than closed, because Connection closes the underlying connection itself.
        /// </summary>
        protected virtual void InternalDispose(bool bdisposing)
        {
            if (!m_bIsDisposed)
            {
                if (bdisposing)
                {
                    //Free other owned objects using same rule (do not touch if not owned)

                    if (_connection != null)
                    {
                        _connection = null;
                    }

                    if (_channel != null)
                    {
                        _channel = null;
                    }

                    if (_existingExchanges != null)
                    {
                        foreach (var pair in _existingExchanges)
                        {
                            var exchange = pair.Value;
                            exchange.Dispose();
                        }

                        _existingExchanges.Clear();
                        _existingExchanges = null;
                    }
                }

                m_bIsDisposed = true;
            }
        }
        #endregion

        #region Private members
        private RabbitMQ.Client.IConnection _connection;
        private IModel _channel;
        private Dictionary<string, Exchange> _existingExchanges;

        /// <summary>
        /// Uses the default exchange (empty name), which routes by routing key straight to the
        /// queue named rpcQueueName; CorrelationId and ReplyTo let the responder answer on the
        /// caller's callback queue.
        /// </summary>
        public void PublishRpcMessage(string rpcQueueName, MessageProperties messageProperties, byte[] message)
        {
            var props = _channel.CreateBasicProperties();
            props.ContentType = "application/json; charset=utf-8";
            props.ContentEncoding = "UTF-8";
            props.CorrelationId = messageProperties.CorrelationId;
            props.ReplyTo = messageProperties.ReplyToQueue;

            _channel.BasicPublish(string.Empty, rpcQueueName, props, message);

        }

        /// <summary>
        /// With no exchange, Initialize makes no bindings, so the queue only gets messages
        /// addressed to it by name; it is not cached here.
        /// </summary>
        public IQueue CreateCallbackQueue(string name, bool durable, bool exclusive, bool autoDelete)
        {
            var queue = new RMQueue(_channel, null, name.ToLower(), durable, autoDelete, exclusive);
            queue.Initialize(null);
            return queue;
        }
        #endregion

    }
}
