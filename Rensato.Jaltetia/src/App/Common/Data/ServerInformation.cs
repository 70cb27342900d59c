namespace Rensato.Jaltetia.App.Common.Data
{
    /// <summary>
    /// The server the client is logged in to, as the login helper reports it.
    /// </summary>
    public class ServerInformation
    {
    }
}
