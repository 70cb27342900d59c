namespace Rensato.Jaltetia.Api
{
    using System;
    using Rensato.Jaltetia.Api.Model;

    /// <summary>
    /// Exception that carries a JaltetiaExceptionType with its message, so callers can react to the
    /// kind of failure.
    /// </summary>
    public class JaltetiaAlertException : Exception
    {
        private JaltetiaExceptionType _type;

        public JaltetiaExceptionType Type
        {
            get { return _type; }
        }

        public JaltetiaAlertException(JaltetiaExceptionType type, string message) : base(message)
        {
            this._type = type;
        }
    }
}
