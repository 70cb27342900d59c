namespace Rensato.Wave.Api.Model
{
    public class CreateEventResponse
    {
        private string errorString { get; set; }
        private string errorId { get; set; }
    }
}
