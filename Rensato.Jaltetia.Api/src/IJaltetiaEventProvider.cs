/*
 * Declares two push feeds: events delivered through JaltetiaEventHandler and narrowed by
 * ApplyFilter's code list, and controller status updates.
 */
using System.Collections.Generic;
using Rensato.Jaltetia.Api.Model.Events;

namespace Rensato.Jaltetia.Api
{
    public interface IJaltetiaEventProvider
    {
        event JaltetiaEventHandler JaltetiaEventReceived;
        void ApplyFilter(List<JaltetiaEventCode> eventTypes);
    }
    public interface IJaltetiaStatusProvider
    {
        event ControllerStatusHandler ControllerStatusReceived;
    }
}
