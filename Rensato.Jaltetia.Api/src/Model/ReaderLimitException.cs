/*
 * Declares an exception type whose constructor passes a code and message unchanged to its
 * JaltetiaException base.
 */
using Rensato.Jaltetia.Api.Model;

namespace Rensato.Jaltetia.Api.Model
{
    public class ReaderLimitException : JaltetiaException
    {
        public ReaderLimitException(string code, string message) : base(code, message)
        {
        }
    }
}
