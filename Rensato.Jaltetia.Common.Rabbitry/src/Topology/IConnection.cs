using RabbitMQ.Client;

namespace Rensato.Jaltetia.Common.Rabbitry.Topology
{
    public interface IConnection
    {
        event ConnectionShutdownHandler OnConnectionShutdown;

        event ConnectionRecoveredHandler OnConnectionRecovered;

        /// <summary>
        /// Methdo to open a connection to the messaging server
        /// </summary>
        bool Open();

        /// <summary>
        /// Methdo to close a connection to the messaging server
        /// </summary>
        void Close();

        /// <summary>
        /// boolean indicating if the connection is open or not
        /// </summary>
        bool IsOpen { get; }

        /// <summary>
        /// Exchanges created through this factory all share its single channel.
        /// </summary>
        ExchangeFactory ExchangeFactory { get; }
    }
}
