namespace Rensato.Jaltetia.App.Common.BaseForms
{
    /// <summary>
    /// What a menu launch carries to the screen it opens (held by a DeviceTag).
    /// </summary>
    public class MenuExecutionData
    {
    }
}
