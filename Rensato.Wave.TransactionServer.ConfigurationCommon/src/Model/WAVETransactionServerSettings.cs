/*
 * Holds the gateway and local server addresses and ports, plus a retry interval in milliseconds,
 * that ConfigurationManager serializes to XML.
 */
using System;

namespace Rensato.Wave.TransactionServer.ConfigurationCommon.Model
{
    [Serializable]
    public class WAVETransactionServerSettings
    {
        public string GatewayServerAddress { get; set; }

        public uint GatewayServerPort { get; set; }

        public uint WaveTSPort { get; set; }

        public string WaveTSAddress { get; set; }

        public int NetworkRecoveryRetryIntervalInMilliSeconds { get; set; }
    }
}
