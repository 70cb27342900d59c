using System;
using ControllerType = Rensato.Jaltetia.Api.Model.DeviceType.ControllerType;

namespace Rensato.Jaltetia.App.Common.AutoScan
{
    /// <summary>
    /// A controller found by a discovery source, with the scan type that found it.
    /// </summary>
    public class AutoScanDevice
    {
        public AutoScanDevice(AutoScanDeviceType type)
        {
            Type = type;
        }

        public AutoScanDeviceType Type { get; }
        public string Name { get; set; }
        public string Mac { get; set; }
        public string Model { get; set; }
        public string Address { get; set; }
        public string Version { get; set; }
        public int Port { get; set; }
        public string InternalId { get; set; }
        public string UniqueId { get; set; }
        public ControllerType ModelType { get; set; }
    }

    /// <summary>
    /// Carries the device that a discovery source found.
    /// </summary>
    public class DeviceDiscoveryArgs : EventArgs
    {
        public DeviceDiscoveryArgs(AutoScanDevice device)
        {
            Device = device;
        }

        public AutoScanDevice Device { get; }
    }
}
