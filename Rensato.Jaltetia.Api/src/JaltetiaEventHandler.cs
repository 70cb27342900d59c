using Rensato.Jaltetia.Api.Model.Events;

namespace Rensato.Jaltetia.Api
{
    /// <summary>
    /// Signature for handlers of JaltetiaEventReceived; the second argument carries the event itself.
    /// </summary>
    public delegate void JaltetiaEventHandler(object sender, JaltetiaEvent jaltetiaEvent);
}
