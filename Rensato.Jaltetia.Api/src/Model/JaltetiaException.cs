/*
 * Exception carrying a code string beside its message; the code is fixed at construction and
 * read-only afterwards.
 */
using System;

namespace Rensato.Jaltetia.Api.Model
{
    [Serializable]
    public class JaltetiaException : Exception
    {
        public string Code
        {
            get { return _code; }
        }

        private string _code = string.Empty;

        public JaltetiaException(string code, string message)
            : base(message)
        {
            this._code = code;
        }
    }
}
