/*
 * Sends commands to sites over a message broker and raises an event for each reply. The
 * constructor declares a topic exchange and a private reply queue, named by a fresh Guid and bound
 * with that same name as its routing pattern. SendCommand wraps each command in an
 * ExJaltetiaControlCommand, stamps a new correlation id, names the queue as reply-to and
 * publishes. Replies arriving on the queue are unwrapped and passed to ResponseReceived with the
 * correlation id restored, so callers can match them to the Guid that SendCommand returned.
 * Dispose unhooks the handler and deletes the queue.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Rensato.Jaltetia.Common.Lib.Utilities.Serializers;
using Rensato.Jaltetia.Common.Rabbitry.Topology;

namespace Rensato.Jaltetia.Api
{
    internal class JaltetiaControlProvider : IJaltetiaControlProvider, IDisposable
    {
        private IConnection _mqConnection;
        /// <summary>
        /// Sent as the message Expiration, in milliseconds; 60000 is one minute.
        /// </summary>
        private int _commandExpiryInMilliSeconds = 60000;

        private IJaltetiaDataProvider _dataProvider;

        private IExchange _exchange;

        private IQueue _responseQueue;
        /// <summary>
        /// Serves both as the queue name and as its only routing pattern, so a reply published with
        /// this name as routing key lands in this queue.
        /// </summary>
        private string _responseQueueName = String.Empty;

        private List<string> _routingPatterns = new List<string>();


        public JaltetiaControlProvider(IConnection mqConnection, IJaltetiaDataProvider dataProvider)
        {
            _dataProvider = dataProvider;
            _mqConnection = mqConnection;

            // declare exchange

            _exchange = _mqConnection.ExchangeFactory.CreateExchange("command_control_exchange", ExchangeType.Topic, true, false);


            //create queue 

            _responseQueueName = Guid.NewGuid().ToString();

            // queue is used as routingkey in this case, as it avoids creating multiple exchanges for responses back
            _routingPatterns.Add(_responseQueueName);

            _responseQueue = _exchange.QueueFactory.CreateQueue(_responseQueueName, false, false, false, _routingPatterns);


            _responseQueue.OnMessageReceived += _responseQueue_OnMessageReceived;
        }

        /// <summary>
        /// Runs for each reply: decodes the bytes as UTF-8, deserializes the envelope and converts
        /// it. A reply type with no ConvertTo case yields null, which skips the correlation step
        /// but is still passed to the handlers. Guid.Parse throws when the message's correlation id
        /// is missing or is not a Guid.
        /// </summary>
        private void _responseQueue_OnMessageReceived(byte[] message, MessageProperties messageProperties)
        {
            var exJaltetiaControlCommandResponse = JsonSerializerUtility.Deserialize<ExJaltetiaControlCommandResponse>(Encoding.UTF8.GetString(message));

            var jaltetiaControlCommandResponse = exJaltetiaControlCommandResponse.ConvertTo();

            if (jaltetiaControlCommandResponse != null)
            {
                jaltetiaControlCommandResponse.CorrelationId = Guid.Parse(messageProperties.CorrelationId);
            }

            // With no subscribers, the reply is dropped instead of throwing.
            if (ResponseReceived != null)
            {
                this.ResponseReceived(jaltetiaControlCommandResponse);
            }
        }

        #region IJaltetiaControlProvider Members

        /// <summary>
        /// Builds the routing key from the site id, for example site 7 becomes
        /// "JaltetiaCommand.SiteManager.7".
        /// </summary>
        public Guid? SendCommand(int siteId, JaltetiaControlCommand command)
        {
            return SendCommand(string.Format("{0}.{1}", "JaltetiaCommand.SiteManager", siteId), command);
        }

        /// <summary>
        /// Returns null without sending when the connection is not open; otherwise returns the
        /// correlation id the reply will carry. The caller's command object is changed, since its
        /// UserName is set here.
        /// </summary>
        public Guid? SendCommand(string routingKey, JaltetiaControlCommand command)
        {
            if (_mqConnection.IsOpen)
            {
                command.UserName = _dataProvider.UserName;

                var exJaltetiaCommand = new ExJaltetiaControlCommand();
                exJaltetiaCommand.ConvertFrom(command);

                var commandString = JsonSerializerUtility.Serialize(exJaltetiaCommand);

                // send jaltetia command

                var commandData = Encoding.UTF8.GetBytes(commandString);

                var correlationId = Guid.NewGuid();

                var messageProps = new MessageProperties
                {
                    CorrelationId = correlationId.ToString(),
                    ReplyToQueue = _responseQueueName,
                    Expiration = _commandExpiryInMilliSeconds.ToString()
                };

                _exchange.PublishMessage(commandData, routingKey, messageProps);

                return correlationId;
            }

            return null;
        }

        public event Action<JaltetiaControlCommandResponse> ResponseReceived;

        #endregion

        #region Disposable

        /// <summary>
        /// The finalizer passes false, so it only marks the object disposed; the queue is deleted
        /// only through Dispose.
        /// </summary>
        ~JaltetiaControlProvider()
        {
            InternalDispose(false);
        }

        protected bool m_bIsDisposed = false;

        public void Dispose()
        {
            InternalDispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cleanup runs once, since the flag stops a second Dispose from deleting the queue again.
        /// The handler is removed before the queue is deleted by name through the exchange's queue
        /// factory.
        /// </summary>
        protected virtual void InternalDispose(bool bdisposing)
        {
            if (!m_bIsDisposed)
            {
                if (bdisposing)
                {
                    if (_responseQueue != null)
                    {
                        _responseQueue.OnMessageReceived -= _responseQueue_OnMessageReceived;

                        _responseQueue = null;
                    }

                    if (_exchange != null)
                    {
                        _exchange.QueueFactory.DeleteQueue(_responseQueueName);
                    }
                }
            }

            m_bIsDisposed = true;
        }

        #endregion
    }
}
