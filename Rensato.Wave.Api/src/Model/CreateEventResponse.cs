/*
 * Data shape holding the error text and error id of a response.
 */
namespace Rensato.Wave.Api.Model
{
    public class CreateEventResponse
    {
        public string errorString { get; set; }
        public string errorId { get; set; }
    }
}
