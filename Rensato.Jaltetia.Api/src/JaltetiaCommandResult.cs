/*
 * Command outcome codes: NoError is 0, and the other results run from 1 to 5 without gaps.
 */
namespace Rensato.Jaltetia.Api
{
    public enum JaltetiaCommandResult
    {
        NoError = 0,
        Failed = 1,
        ControllerNotConnected = 2,
        SiteNotConnected = 3,
        ConfirmReceived = 4,
        ReaderSettingFailed = 5,
    }
}
