/*
 * Defines discovery: start and stop return success flags, and found devices arrive through an
 * event.
 */
using System;

namespace Rensato.Jaltetia.App.Common.AutoScan
{
    public interface IDiscoverDevice
    {
        bool StartDiscovery();
        bool StopDiscovery();
        event EventHandler<DeviceDiscoveryArgs> DeviceDiscovered;
    }
}
