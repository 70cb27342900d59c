/*
 * Exchange kinds; Initialize lower-cases the name, so FanOut declares "fanout".
 */
namespace Rensato.Jaltetia.Common.Rabbitry.Topology
{
    public enum ExchangeType
    {
        Direct,
        Topic,
        FanOut,
        Headers
    }
}
