/*
 * Contract for a connection that logs in and sends typed REST requests.
 */
using Rensato.Wave.Api.Model;

namespace Rensato.Wave.Api
{
    public interface IWaveConnection
    {
        bool Connect();
        T Execute<T>(string resource, object JSON, WaveRestAPIConstant.Method method);
    }
}
