/*
 * Represents one declared exchange on a shared channel and publishes messages to it, serializing
 * typed payloads to bytes first. Initialize declares the exchange on the broker and prepares the
 * shared properties used by the plain publish overloads, so it must run first. Each exchange owns
 * a QueueFactory whose queues bind to it, and disposing the exchange disposes that factory. A
 * static Default holds a nameless exchange object, which the first named exchange to be
 * constructed creates.
 */
using System;
using Rensato.Jaltetia.Common.Lib.Utilities.Serializers;
using RabbitMQ.Client;
using RabbitMQ.Client.Exceptions;

namespace Rensato.Jaltetia.Common.Rabbitry.Topology
{
    class Exchange : IExchange, IDisposable
    {
        protected bool m_bIsDisposed;

        #region Constructors
        /// <summary>
        /// The name check stops the nested constructor call, which passes an empty name, from
        /// building yet another Default.
        /// </summary>
        internal Exchange(IModel channel, string name, ExchangeType type, bool durable, bool autoDelete)
        {
            _channel = channel;
            Name = name;
            Type = type;
            Durable = durable;
            AutoDelete = autoDelete;

            // The default exchange (no name) is made once, with the first named exchange
            if (Exchange.Default == null && name != string.Empty)
                Default = new Exchange(channel);
        }

        internal Exchange(IModel channel)
            : this(channel, string.Empty, ExchangeType.Direct, false, false)
        { }


       
        #endregion

        #region Methods
        internal void Initialize()
        {
            // The enum name is lower-cased to give the broker type string: FanOut becomes "fanout"
            // and Topic becomes "topic".
            _channel.ExchangeDeclare(Name, Type.ToString().ToLower(), Durable, AutoDelete);

            //Create the properties for messages, 
            //this is to mke sure i can pass UTF-8 encoded character in the
            //message body.
            _basicProperties = _channel.CreateBasicProperties();
            _basicProperties.ContentType = "application/json; charset=utf-8";
            _basicProperties.ContentEncoding = "UTF-8";

            // The null check keeps a repeated Initialize from replacing the factory and its cached
            // queues.
            if (_queueFactory == null)
                _queueFactory = new QueueFactory(_channel, this);

        }
        #endregion

        #region Properties
        public string Name { get; private set; }

        public ExchangeType Type { get; private set; }

        public bool Durable { get; private set; }

        public bool AutoDelete { get; private set; }

        /// <summary>
        /// Goes through the byte overload, so typed messages reuse the same shared properties.
        /// </summary>
        public void PublishMessage<T>(T message, string routingKey)
        {
            byte[] serializedMessage = BinarySerializerUtility.Serialize<T>(message);
            PublishMessage(serializedMessage, routingKey);

        }

        public void PublishMessage(byte[] message, string routingKey)
        {
            // One _basicProperties instance is reused for every publish that has no per-message
            // properties.
            _channel.BasicPublish(Name, routingKey, _basicProperties, message);
        }

        public void PublishMessage<T>(T message, string routingKey, MessageProperties messageProperties)
        {
            byte[] serializedMessage = BinarySerializerUtility.Serialize<T>(message);
            PublishMessage(serializedMessage, routingKey, messageProperties);
        }

        public void PublishMessage(byte[] message, string routingKey, MessageProperties messageProperties)
        {
            // Properties are built fresh for each call, because correlation and reply-to values
            // differ from message to message.
            var props = _channel.CreateBasicProperties();

            props.ContentType = "application/json; charset=utf-8";
            props.ContentEncoding = "UTF-8";
            props.CorrelationId = messageProperties.CorrelationId;
            props.ReplyTo = messageProperties.ReplyToQueue;

            // Expiration is copied only when it parses as an int: "30000" becomes a 30-second
            // per-message TTL, while "30s" or whitespace is dropped and the message does not
            // expire.
            int result = 0;

            //Set time to expire message is not consumed in time
            if(!string.IsNullOrWhiteSpace(messageProperties.Expiration)
                    && int.TryParse(messageProperties.Expiration, out result))
                props.Expiration = messageProperties.Expiration;
            

            _channel.BasicPublish(Name, routingKey, props, message);
        }

        /// <summary>
        /// Publishes with an empty routing key, which suits fanout exchanges where the key is
        /// ignored.
        /// </summary>
        public void PublishMessage(byte[] message)
        {
            PublishMessage(message, string.Empty);
        }

        public void PublishMessage<T>(T message)
        {
            PublishMessage(message, string.Empty);
        }


        public QueueFactory QueueFactory
        {
            get { return _queueFactory; }
        }
        #endregion

        #region Destructor
        ~Exchange()
        {
            InternalDispose(false);
        }

        public void Dispose()
        {
            InternalDispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The channel belongs to the ExchangeFactory, so it is only dropped; the queue factory is
        /// owned here and disposing it disposes every queue it cached.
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

                    if (_queueFactory != null)
                    {
                        _queueFactory.Dispose();
                        _queueFactory = null;
                    }
                }

                m_bIsDisposed = true;
            }
        }
        #endregion

        #region Private members
        private IModel _channel;
        private IBasicProperties _basicProperties;
        private QueueFactory _queueFactory; 
        #endregion

        #region Public members

        /// <summary>
        /// Shared by all exchanges and channels; this class assigns it only while it is still null.
        /// </summary>
        public static IExchange Default;

        #endregion
    }
}
