using System.ComponentModel;

namespace Rensato.Jaltetia.Api.Model.Events
{
    #region System Event Types Code enum

    /// <summary>
    /// System Event Types Code
    /// </summary>
    public enum SystemEventType : byte
    {
        /// <summary>
        /// PACS is currently the only system type; its value 100 matches the first codes of the
        /// other byte enums.
        /// </summary>
        [Description("Physical Access Control System")]
        PACS = 100
    }
    #endregion
}
