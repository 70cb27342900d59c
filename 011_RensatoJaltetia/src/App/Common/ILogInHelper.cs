using System;
using System.Windows.Forms;

using Rensato.Jaltetia.App.Common;
using Rensato.Jaltetia.App.Common.Data;
using Rensato.Jaltetia.App.Common.Action;
using Rensato.Jaltetia.App.Common.BaseForms;
using Rensato.Jaltetia.App.Common.Dialog;
using Alredor.Caldemex.Common.Controls.Accessories;
using Alredor.Caldemex.Common.Util.Data;
using Alredor.Caldemex.Common.Util.QueryHelper;
using Alredor.Caldemex.Common.Util.Localization;
using Alredor.Caldemex.Common.Util.Functions;


namespace Rensato.Jaltetia.App.Common
{
    /// <summary>
    /// Contract the login flow uses to store the user name, set up the session environment and
    /// control the main window.
    /// </summary>
    public interface ILogInHelper : IDisposable
    {
        /// <summary>
        /// When isSave is false the implementation decides whether a stored name is cleared.
        /// </summary>
        void SaveUserName(bool isSave, string userName);
        void UpdateEnvironment();
        /// <summary>
        /// Carries the signed-in identity, admin flag, group and company into the application
        /// environment.
        /// </summary>
        void SetLogInEnvironment(string loginId, string userName, bool isAdmin, int userGroupId, int userCompanyId);
        void RefreshMainFrame();
        void CloseMainFrame();
        ServerInformation GetServerInformation();
    }
}
