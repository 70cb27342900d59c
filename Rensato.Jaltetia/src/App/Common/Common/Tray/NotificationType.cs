namespace Rensato.Jaltetia.App.Common.Common.Tray
{
    /// <summary>
    /// Kind of tray notification; the explicit numbers keep stored or transmitted values stable.
    /// </summary>
    public enum NotificationType
    {
        /// <summary>
        /// 알람.
        /// </summary>
        ALARM = 0,

        /// <summary>
        /// 이벤트.
        /// </summary>
        EVENT = 1,

        /// <summary>
        /// 정보.
        /// </summary>
        INFORMATION = 2,
    }
}
