// Part of the access-control stand-in: sends the transaction service a command on its command
// exchange, as the access-control server does, and waits for the reply to its own reply queue.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.Api.Model.Events;
using Rensato.Jaltetia.Common.Rabbitry;
using Rensato.Jaltetia.Common.Rabbitry.Topology;

namespace AccessServer
{
    public class CommandSender : IDisposable
    {
        private readonly IConnection _connection;
        private readonly IExchange _exchange;
        private readonly string _replyQueue = Guid.NewGuid().ToString();
        private readonly BlockingCollection<Tuple<string, byte[]>> _replies = new BlockingCollection<Tuple<string, byte[]>>();

        public CommandSender(int mqPort, string username, string password)
        {
            _connection = ConnectionFactory.GetConnection("localhost", mqPort, username, password);
            _connection.Open();
            _exchange = _connection.ExchangeFactory.CreateExchange(MQConstants.WaveTSCommandExchangeName, ExchangeType.Topic, true, false);
            var queue = _exchange.QueueFactory.CreateQueue(_replyQueue, false, false, true, new List<string> { _replyQueue });
            queue.OnMessageReceived += (body, properties) => _replies.Add(Tuple.Create(properties.CorrelationId, body));
        }

        /// <summary>The reply to the command, or null when none came within the wait.</summary>
        public JaltetiaControlCommandResponse Send(JaltetiaControlCommand command, TimeSpan wait)
        {
            var envelope = new ExJaltetiaControlCommand();
            envelope.ConvertFrom(command);
            string correlationId = Guid.NewGuid().ToString();
            _exchange.PublishMessage(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(envelope)), RoutingKeysList.WaveTSCommandRoutingKey,
                new MessageProperties { CorrelationId = correlationId, ReplyToQueue = _replyQueue, Expiration = "60000" });

            var deadline = DateTime.Now + wait;
            while (_replies.TryTake(out var reply, deadline - DateTime.Now > TimeSpan.Zero ? deadline - DateTime.Now : TimeSpan.Zero))
            {
                if (reply.Item1 == correlationId)
                {
                    return JsonConvert.DeserializeObject<ExJaltetiaControlCommandResponse>(Encoding.UTF8.GetString(reply.Item2)).ConvertTo();
                }
            }
            return null;
        }

        public void Dispose()
        {
            _exchange.QueueFactory.DeleteQueue(_replyQueue);
            _connection.Close();
            ((IDisposable)_connection).Dispose();
        }
    }
}
