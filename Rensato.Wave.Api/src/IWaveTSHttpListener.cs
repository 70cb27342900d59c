/*
 * Contract for a startable, stoppable listener that raises an event per request.
 */
using System;

namespace Rensato.Wave.Api
{
    public interface IWaveTSHttpListener
    {
        event Action<WaveHttpRequest> RequestReceived;
        void Start();
        void Stop();
        bool IsRunning { get; }
    }
}
