using System.Windows.Forms;
using Rensato.Jaltetia.Common.Util.Data;

namespace Rensato.Jaltetia.Common.Controls.MessageBox
{
    /// <summary>
    /// Shows a CaldemexMessage with the icon and buttons its type implies and returns the user's
    /// answer. It reads no application settings, so it can report errors met while they load.
    /// </summary>
    public static class CaldemexMessageBox
    {
        public static DialogResult Show(CaldemexMessage message)
        {
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon;
            switch (message.Type)
            {
                case CaldemexMessage.MessageType.Warning:
                    icon = MessageBoxIcon.Warning;
                    break;
                case CaldemexMessage.MessageType.Error:
                    icon = MessageBoxIcon.Error;
                    break;
                case CaldemexMessage.MessageType.Question:
                    icon = MessageBoxIcon.Question;
                    buttons = MessageBoxButtons.YesNo;
                    break;
                default:
                    icon = MessageBoxIcon.Information;
                    break;
            }
            return System.Windows.Forms.MessageBox.Show(message.Message, Application.ProductName, buttons, icon);
        }
    }
}
