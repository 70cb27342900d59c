/*
 * Payload raised by WaveTSHttpListener: the request's param query value and the matching event
 * rules serialized to JSON.
 */
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.Api.Model.EventRule;
using System.Collections.Concurrent;
using Rensato.Jaltetia.Common.Logger;
using Newtonsoft.Json;

namespace Rensato.Wave.Api
{
    public class WaveHttpRequest
    {
        public string param { get; set; }
        public string JsonString { get; set; }
    }
}
