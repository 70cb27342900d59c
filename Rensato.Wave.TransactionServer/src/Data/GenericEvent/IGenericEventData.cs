/*
 * Settable string fields that event data carries through EventManager's pipeline, where source is
 * first matched against routing patterns and then overwritten.
 */
namespace Rensato.Wave.TransactionServer.Data.GenericEvent
{
    public interface IGenericEventData
    {
        string source { get; set; }
        string caption { get; set; }
        string description { get; set; }
        string timestamp { get; set; }
    }
}
