using System;
using Rensato.Jaltetia.Common.Lib.Utilities.Serializers;

namespace Rensato.Jaltetia.Common.Rabbitry.Topology
{
    /// <summary>
    /// CreateExchange returns one shared instance per lowercased name, so several callers may hold
    /// the same object.
    /// </summary>
    public interface IExchange
    {
        /// <summary>
        /// The name of the exchange
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Type of ecchange
        /// </summary>
        ExchangeType Type { get; }

        /// <summary>
        /// Indicates if the exehange should be durable or not
        /// </summary>
        bool Durable { get; }

        /// <summary>
        /// Indicated if the exhange should be autodeleted if all subscribers are gone or not
        /// </summary>
        bool AutoDelete { get; }

        /// <summary>
        /// The Queue factory used to get access to queues used to boadcast messages on
        /// </summary>
        QueueFactory QueueFactory { get; }

        /// <summary>
        /// Publish a Serialized Common.Message to other subscribers
        /// </summary>
        void PublishMessage(byte[] rawMessage, string routingKey);

        void PublishMessage(byte[] rawMessage);

        void PublishMessage<T>(T message, string routingKey);

        void PublishMessage<T>(T message);

        /// <summary>
        /// The properties carry correlation id, reply-to queue and expiration alongside the
        /// message.
        /// </summary>
        void PublishMessage<T>(T message, string routingKey, MessageProperties messageProperties);

        void PublishMessage(byte[] message, string routingKey, MessageProperties messageProperties);

    }
}
