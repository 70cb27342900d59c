/*
 * Sends control commands by routing key or by site id, returning a nullable Guid, and reports
 * responses through an event.
 */
using System;

namespace Rensato.Jaltetia.Api
{
    public interface IJaltetiaControlProvider
    {
        event Action<JaltetiaControlCommandResponse> ResponseReceived;
        Guid? SendCommand(string routingKey, JaltetiaControlCommand command);
        Guid? SendCommand(int siteId, JaltetiaControlCommand command);
    }
}
