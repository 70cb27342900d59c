/*
 * Declares the commands and responses for connecting, synchronizing and restarting Wave and TS and
 * for listing cameras, each wrapped by the same control envelope as the other commands. It also
 * declares the server and camera descriptions returned by the camera listing. WaveDevice is the
 * only type with logic: a host lookup behind its ipAddress property.
 */
using Rensato.Jaltetia.Api.Model;
using System;
using System.Collections.Generic;
using System.Net;

namespace Rensato.Jaltetia.Api
{
    public class WaveServer
    {
        public string id { get; set; }
        public string url { get; set; }
    }

    public class WaveDevice
    {
        public string id { get; set; }
        public string name { get; set; }
        public string url { get; set; }

        public string ipAddress
        {
            get
            {
                var uri = new Uri(url);
                return Dns.GetHostAddresses(uri.Host)[0].ToString();
            }
        }
            
    }

    public class ConnectWaveTSCommand : JaltetiaControlCommand
    {
        public WaveTSConfiguration Configuration { get; set; }
    }

    public class ConnectWaveTSCommandResponse : JaltetiaControlCommandResponse
    {
        public bool WaveTSIsConnected { get; set; }

        public bool WaveIsConnected { get; set; }

        public string WaveTSServerIP { get; set; }

        public int WaveTSServerPort { get; set; }
    }

    /// <summary>
    /// No fields: the envelope code RestartWaveTS alone selects the action.
    /// </summary>
    public class RestarttWaveTSCommand : JaltetiaControlCommand
    {

    }

    public class RestarttWaveTSCommandResponse : JaltetiaControlCommandResponse
    {
        public bool Success { get; set; }

        public bool WaveStatus { get; set; }

        public bool TSStatus { get; set; }
    }

    public class SynchronizeTSCommand : JaltetiaControlCommand
    {
        public SynchWaveDataType SyncType { get; set; }
    }

    public class SynchronizeTSCommandResponse : JaltetiaControlCommandResponse
    {
        public bool Success { get; set; }

        public bool IsWaveConnected { get; set; }

        public List<SynchronizeWaveCommandResult> SyncResults { get; set; }
    }

    public class GetWaveCamerasTSCommand : JaltetiaControlCommand
    {

    }

    public class GetWaveCamerasTSCommandResponse : JaltetiaControlCommandResponse
    {
        public bool Success { get; set; }

        public WaveServer Server { get; set; }

        public List<WaveDevice> Cameras { get; set; }
    }

    public class SynchronizeWaveCommandResult
    {
        public string RuleName { get; set; }
        public string Type { get; set; }
        public string SubType { get; set; }
        public string Operation { get; set; }
        public bool IsSuccess { get; set; }
        public bool ExistSaveIdWave { get; set; }
    }

}
