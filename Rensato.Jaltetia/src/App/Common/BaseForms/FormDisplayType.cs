using System.Windows.Forms;

using Rensato.Jaltetia.Common.Util.Localization;

namespace Rensato.Jaltetia.App.Common.BaseForms
{
    /// <summary>
    /// How a form is shown: as a movable child, a fixed child, or a popup dialog.
    /// </summary>
    public enum FormDisplayType
    {
        /// <summary>
        /// Free child forms
        /// </summary>
        FreeChild,

        /// <summary>
        /// fixed child forms
        /// </summary>
        FixedChild,

        /// <summary>
        /// Popup forms
        /// </summary>
        Dialog
    }
}
