/*
 * Creates queues on one exchange's channel and caches them by lower-cased name, so a name declared
 * twice yields one shared queue. Typed and raw queues share one object-valued dictionary, and each
 * overload casts the cached entry back to its own queue type. DeleteQueue removes a queue from
 * both the broker and the cache. Disposing the factory disposes every queue still cached.
 */
using System;
using System.Collections.Generic;
using Rensato.Jaltetia.Common.Rabbitry.Topology;
using RabbitMQ.Client;

namespace Rensato.Jaltetia.Common.Rabbitry
{
    public class QueueFactory : IDisposable
    {
        protected bool m_bIsDisposed;

        #region Constructors

        /// <summary>
        /// Exchange.Initialize passes itself in, so every queue made here binds to that exchange.
        /// </summary>
        internal QueueFactory(IModel channel, Exchange exchange)
        {
            _channel = channel;
            _exchange = exchange;
            _existingQueues = new Dictionary<string, object>();
     
        }
        #endregion

        #region Methods

        public IQueue<T> CreateQueue<T>(string name, bool durable, bool exclusive, bool autoDelete, List<string> bindingsOrRoutingKeys)
        {
            // "Jobs" and "jobs" resolve to the same cache entry and broker queue.
            name = name.ToLower();

            if (_existingQueues.ContainsKey(name))
            {
                // The cast succeeds only when the cached queue was created as an RMQueue of this
                // same T.
                var queue = _existingQueues[name] as RMQueue<T>;

                //Make sure properties match over all declares // Then it can be shared
                if (queue.AutoDelete != autoDelete || (queue.Durable != durable || queue.Exclusive != exclusive))
                    throw new Exception("There is a queue already defined with the same name, but with different features.");

                return queue;
            }

            var q = new RMQueue<T>(_channel, _exchange, name, durable, autoDelete, exclusive);
            // Declares, binds and starts consuming before the queue is cached; a null key list
            // declares the queue but binds nothing.
            q.Initialize(bindingsOrRoutingKeys);

            _existingQueues.Add(name, q);

            return q;

        }

        public void DeleteQueue(string name)
        {
            // Queues are declared and kept under their lower-case name
            name = name.ToLower();
            // The broker delete runs first; Remove on a name that is not cached simply returns
            // false.
            _channel.QueueDelete(name);
            _existingQueues.Remove(name);
        }

        public IQueue CreateQueue(string name, bool durable, bool exclusive, bool autoDelete, List<string> bindingsOrRoutingKeys)
        {
            name = name.ToLower();

            if (_existingQueues.ContainsKey(name))
            {
                // RMQueue<T> derives from RMQueue, so this cast also accepts a queue first created
                // through the generic overload.
                var queue = _existingQueues[name] as RMQueue;

                //Make sure properties match over all declares // Then it can be shared
                if (queue.AutoDelete != autoDelete || (queue.Durable != durable || queue.Exclusive != exclusive))
                    throw new Exception("There is a queue already defined with the same name, but with different features.");

                return queue;
            }

            var q = new RMQueue(_channel, _exchange, name, durable, autoDelete, exclusive);
            q.Initialize(bindingsOrRoutingKeys);

            _existingQueues.Add(name, q);

            return q;
        }

        /// <summary>
        /// Creates the queue without routing keys, so it has no bindings until
        /// AddBindingOrRoutingPattern is called.
        /// </summary>
        public IQueue<T> CreateQueue<T>(string name, bool durable, bool exclusive, bool autoDelete)
        {
            return CreateQueue<T>(name, durable, exclusive, autoDelete, null);
        }
        #endregion


        #region Destructor
        ~QueueFactory()
        {
            InternalDispose(false);
        }

        public void Dispose()
        {
            InternalDispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The channel and exchange belong to the exchange, so they are only dropped; each cached
        /// queue is disposed, which detaches its consumer handler.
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

                    if (_existingQueues != null)
                    {
                        foreach (var pair in _existingQueues)
                        {
                            var queue = pair.Value;
                            (queue as IDisposable).Dispose();
                        }

                        _existingQueues.Clear();
                        _existingQueues = null;
                    }
                }

                m_bIsDisposed = true;
            }
        }
        #endregion

        #region Private members
        private IModel _channel;
        private Exchange _exchange;
        private Dictionary<string, object> _existingQueues; 
        #endregion

    }
}
