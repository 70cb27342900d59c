/*
 * Marks a cardholder as a visitor: it keeps every CardHolder field, sets the inherited visitor
 * flag to true, and addresses cardholders under the visitor management URI.
 */
namespace Rensato.Jaltetia.Api.Model
{
    using System.ComponentModel;

    public class VisitorCardHolder : CardHolder
    {
        private readonly string RESOURCE_URI = "cardholders/";

        public VisitorCardHolder()
        {
            this.visitor = true;
        }

        [Browsable(false)]
        public override string Uri => VISITORMANAGEMENT_URI + RESOURCE_URI;
    }
}
