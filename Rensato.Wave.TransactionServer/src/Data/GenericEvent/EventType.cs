/*
 * Names three event kinds, alarm, normal and auditing, which take the default values 0, 1 and 2.
 */
namespace Rensato.Wave.TransactionServer.Data.GenericEvent
{
    public enum EventType
    {
        Alarm,
        Normal,
        Auditing
    }
}
