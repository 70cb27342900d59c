/*
 * Data shape holding only the id field of a response.
 */
namespace Rensato.Wave.Api.Model.Wave
{
    public class EventRuleResponse
    {
        public string id { get; set; }
    }
}
