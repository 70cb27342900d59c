/*
 * Marks a type that exposes a separate address for batch requests.
 */
namespace Rensato.Jaltetia.Api
{
    public interface ISupportBatchOperations
    {
        string BatchUri { get; }
    }
}
