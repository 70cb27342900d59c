/*
 * Opens a messaging connection with the host, port and login the data provider gives. It declares
 * a topic exchange and a queue bound to the command routing key, and handles every message on that
 * queue. Each message is parsed from UTF-8 JSON into a control command and run by the executor.
 * The response is published back as JSON toward the sender's reply queue with the same correlation
 * id. If handling a message throws, the error is logged and that message gets no reply.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.Api.Model.Events;
using Rensato.Jaltetia.Common.Lib.Utilities.Serializers;
using Rensato.Jaltetia.Common.Logger;
using Rensato.Jaltetia.Common.Rabbitry;
using Rensato.Jaltetia.Common.Rabbitry.Topology;

namespace Rensato.Wave.TransactionServer
{
    /// <summary>
    /// Takes the control commands the access-control server sends this service on its own command
    /// exchange, runs each through the executor and answers to the request's ReplyTo with its
    /// CorrelationId.
    /// </summary>
    internal class WaveTSCommandConsumer : IDisposable
    {
        private const string QueueName = "wave_ts_command_queue";
        private readonly IConnection _connection;
        private readonly IExchange _exchange;
        private readonly IWaveTSControlCommandExecutor _executor;
        private readonly ILogger _logger;

        public WaveTSCommandConsumer(IJaltetiaDataProvider dataProvider, IWaveTSControlCommandExecutor executor, ILogger logger)
        {
            _executor = executor;
            _logger = logger;
            _connection = ConnectionFactory.GetConnection(dataProvider.MessagingServerHost, dataProvider.MessagingServerPort, dataProvider.MessagingServerUsername, dataProvider.MessagingServerPassword);
            _connection.Open();
            _exchange = _connection.ExchangeFactory.CreateExchange(MQConstants.WaveTSCommandExchangeName, ExchangeType.Topic, true, false);
            // Only messages routed with the command routing key reach this queue, and each one
            // goes to CommandReceived.
            var queue = _exchange.QueueFactory.CreateQueue(QueueName, false, false, true, new List<string> { RoutingKeysList.WaveTSCommandRoutingKey });
            queue.OnMessageReceived += CommandReceived;
        }

        private void CommandReceived(byte[] message, MessageProperties properties)
        {
            try
            {
                // ConvertTo turns the message's exchanged form into the command type the executor
                // switches on.
                var command = JsonSerializerUtility.Deserialize<ExJaltetiaControlCommand>(Encoding.UTF8.GetString(message)).ConvertTo();
                _logger.Info($"Command {command?.GetType().Name} from {command?.UserName}");
                // The executor returns null for command types it does not handle, and that null is
                // still handed to ConvertFrom.
                var response = _executor.Execute(command);
                var reply = new ExJaltetiaControlCommandResponse();
                reply.ConvertFrom(response);
                // The reply goes out on the same exchange toward the request's reply queue. It
                // carries the request's correlation id so the sender can pair answer and request.
                _exchange.PublishMessage(Encoding.UTF8.GetBytes(JsonSerializerUtility.Serialize(reply)), properties.ReplyToQueue,
                    new MessageProperties { CorrelationId = properties.CorrelationId });
            }
            catch (Exception ex)
            {
                // Any failure in parsing, execution or publishing is only logged, and the loop
                // carries on with the next message.
                _logger.Error($"Command failed: {ex.Message}");
            }
        }

        public void Dispose()
        {
            // The connection is closed before it is disposed, which ends delivery to the queue
            // handler.
            _connection.Close();
            ((IDisposable)_connection).Dispose();
        }
    }
}
