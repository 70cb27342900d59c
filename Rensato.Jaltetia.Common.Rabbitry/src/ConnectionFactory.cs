/*
 * Builds an unopened connection wrapper from host, port and credentials; callers must call Open
 * before using it.
 */
using Rensato.Jaltetia.Common.Rabbitry.Topology;

namespace Rensato.Jaltetia.Common.Rabbitry
{
    public static class ConnectionFactory
    {
        public static IConnection GetConnection(string hostName, int port, string userName, string password)
        {
            return new Connection(hostName, port, userName, password);
        }
    }
}
