/*
 * Contract for a consumed queue: its declared settings, binding changes at runtime, and an event
 * that delivers raw message bytes with their properties.
 */
using System;

namespace Rensato.Jaltetia.Common.Rabbitry.Topology
{
    public interface IQueue
    {
        string Name { get; }

        bool Durable { get; }
        
        bool AutoDelete { get; }

        bool Exclusive { get; }

        void AddBindingOrRoutingPattern(string bindingOrRoutingKey);

        void RemoveBindingOrRoutingPattern(string bindingOrRoutingKey);

        event Action<byte[], MessageProperties> OnMessageReceived;

    }
}
