/*
 * An auto-scan device that always passes AutoScanDeviceType.Aero to its AutoScanDevice base.
 */
using Rensato.Jaltetia.Api.Model;

namespace Rensato.Jaltetia.App.Common.AutoScan.Aero
{
    public class AeroAutoScanDevice : AutoScanDevice
    {
        public AeroAutoScanDevice() : base(AutoScanDeviceType.Aero) { }
    }
}
