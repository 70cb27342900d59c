/*
 * Lists auto-scan device kinds, implicitly numbered 0 to 3.
 */
namespace Rensato.Jaltetia.App.Common.AutoScan
{
    public enum AutoScanDeviceType
    {
        HID,
        Suprema,
        Aero,
        UnKnown
    }
}
