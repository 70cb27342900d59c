using System;
using System.Windows.Forms;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.App.Common;
using Rensato.Jaltetia.App.Common.Popup;

namespace Rensato.Jaltetia
{
    /// <summary>
    /// The client's start: log in, then the main window while the loading dialog shows, and the
    /// closing dialog while the session ends.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            using (var logIn = new LogInForm())
            {
                if (logIn.ShowDialog() != DialogResult.OK) return;
            }

            PreparingDialog.ShowDialog(SysConstant.CaldemexApplicationType.SP);
            var mainFrame = new MainFrame(JaltetiaSDK.GetDataProvider());
            mainFrame.Shown += (sender, e) => PreparingDialog.CloseDialog();
            System.Windows.Forms.Application.Run(mainFrame);

            PreparingDialog.ShowDialog(SysConstant.CaldemexApplicationType.SP, true);
            JaltetiaSDK.Logout();
            PreparingDialog.CloseDialog();
        }
    }
}
