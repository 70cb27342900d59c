/*
 * Defines login-side operations on the main application. These are saving the user name when
 * asked, recording the signed-in user's id, name, admin flag, group and company, refreshing or
 * closing the main frame, and fetching server information. Implementers are IDisposable, so they
 * should be disposed after use.
 */
using System;
using System.Windows.Forms;

using Rensato.Jaltetia.App.Common;
using Rensato.Jaltetia.App.Common.Data;
using Rensato.Jaltetia.App.Common.Action;
using Rensato.Jaltetia.App.Common.BaseForms;
using Rensato.Jaltetia.Common.Util.Data;
using Rensato.Jaltetia.Common.Util.QueryHelper;
using Rensato.Jaltetia.Common.Util.Localization;
using Rensato.Jaltetia.Common.Util.Functions;


namespace Rensato.Jaltetia.App.Common
{
    public interface ILogInHelper : IDisposable
    {
        void SaveUserName(bool isSave, string userName);
        void UpdateEnvironment();
        void SetLogInEnvironment(string loginId, string userName, bool isAdmin, int userGroupId, int userCompanyId);
        void RefreshMainFrame();
        void CloseMainFrame();
        ServerInformation GetServerInformation();
    }
}
