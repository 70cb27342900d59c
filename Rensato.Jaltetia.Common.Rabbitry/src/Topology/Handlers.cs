/*
 * Parameterless callbacks that Connection raises on shutdown and on successful recovery.
 */
namespace Rensato.Jaltetia.Common.Rabbitry.Topology
{
    public delegate void ConnectionShutdownHandler();

    public delegate void ConnectionRecoveredHandler();

}
