/*
 * Queue contract whose event delivers messages already deserialized into T.
 */
using System;

namespace Rensato.Jaltetia.Common.Rabbitry.Topology
{
    public interface IQueue<T> : IQueue
    {
        event Action<T, MessageProperties> OnMessageReceived;
    }
}
