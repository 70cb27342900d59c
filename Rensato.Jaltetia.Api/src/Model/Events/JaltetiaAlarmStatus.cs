/*
 * An alarm state in which None is 0, so a default value reads as None.
 */
namespace Rensato.Jaltetia.Api.Model.Events
{
    public enum JaltetiaAlarmStatus
    {
        None = 0,
        Confirmed = 1
    }
}
