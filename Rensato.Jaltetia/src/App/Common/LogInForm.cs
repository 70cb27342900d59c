/*
 * Builds a fixed-size login dialog in code and fills in the user id from the config file's saveid
 * entry when that entry is switched on. On OK it logs in through the SDK at the environment's
 * server address. A successful login copies the user's name, role and company into the application
 * environment. It then writes the typed id back to the config when saving is on and closes the
 * dialog with OK. Any refusal shows a localized message and leaves the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.Api.Model;
using Rensato.Jaltetia.Common.Controls.MessageBox;
using Rensato.Jaltetia.Common.Util.Data;

namespace Rensato.Jaltetia.App.Common
{
    /// <summary>
    /// Login window: user id (the remembered one when the settings say so) and password, logged in
    /// at the settings' server. A refused login says why and lets the user try again.
    /// </summary>
    public class LogInForm : Form
    {
        private readonly TextBox tbxUserId = new TextBox { Name = "tbxUserId", Width = 180 };
        private readonly TextBox tbxPassword = new TextBox { Name = "tbxPassword", Width = 180, UseSystemPasswordChar = true };
        private readonly Button btnOk = new Button { Name = "btnOk" };
        /// <summary>
        /// Only Cancel carries a DialogResult, so clicking it closes the form by itself. OK closes
        /// the form only when btnOk_Click sets DialogResult after a successful login.
        /// </summary>
        private readonly Button btnCancel = new Button { Name = "btnCancel", DialogResult = DialogResult.Cancel };
        /// <summary>
        /// Set once in the constructor. It is true only when the saveid entry exists with use set
        /// to "true" and also has a userid key. It controls both the prefill and the write-back
        /// after login.
        /// </summary>
        private readonly bool _saveId;

        public LogInForm()
        {
            Text = SysVariable.Localizer.GetLocalizedForm("Cmn_Login");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btnOk.Text = SysVariable.Localizer.GetLocalizedForm("Cmn_Ok");
            btnCancel.Text = SysVariable.Localizer.GetLocalizedForm("Cmn_Cancel");

            // With two columns, controls added in order fill rows of label then box. The button
            // panel added last takes a third row spanning both columns.
            var layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = SysVariable.Localizer.GetLocalizedForm("Cmn_UserId"), AutoSize = true, Anchor = AnchorStyles.Left });
            layout.Controls.Add(tbxUserId);
            layout.Controls.Add(new Label { Text = SysVariable.Localizer.GetLocalizedForm("Cmn_Password"), AutoSize = true, Anchor = AnchorStyles.Left });
            layout.Controls.Add(tbxPassword);
            // RightToLeft flow puts the first control added, Cancel, at the right edge, with OK to
            // its left.
            var buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            layout.Controls.Add(buttons);
            layout.SetColumnSpan(buttons, 2);
            Controls.Add(layout);
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            XmlFileManager.StarXmlAttributeList saveId = new XmlFileManager().GetAttributes(SysConstant.Path.ConfigFile, "saveid");
            // Each check guards the next lookup. A missing entry, a use value other than exactly
            // "true" (case counts) or a missing userid key each turns saving off.
            _saveId = saveId != null && saveId.ContainsKey("use") && saveId["use"] == "true" && saveId.ContainsKey("userid");
            if (_saveId)
            {
                tbxUserId.Text = saveId["userid"];
                // Focus starts on the password because the id is already filled in.
                ActiveControl = tbxPassword;
            }

            btnOk.Click += new EventHandler(btnOk_Click);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only the id is trimmed; the password is sent exactly as typed.
            string userId = tbxUserId.Text.Trim();
            if (userId.Length == 0)
            {
                CaldemexMessageBox.Show(SysVariable.Localizer.GetLocalizedMessage("Wrn_Login_EmptyUserId"));
                return;
            }

            AuthResponse response = JaltetiaSDK.Login(SysEnv.ServerAddress.HostName, SysEnv.ServerAddress.Port, userId, tbxPassword.Text);
            if (response != AuthResponse.Success)
            {
                // The two known failures get their own messages. Every other answer that is not
                // Success gets the generic failure message.
                string code = response == AuthResponse.UnAuthorized ? "Err_Login_UnAuthorized"
                    : response == AuthResponse.RequestTimedOut ? "Err_Login_ServerNotReachable" : "Err_Action_Failed";
                CaldemexMessageBox.Show(SysVariable.Localizer.GetLocalizedMessage(code));
                // Focus goes back to the password so the user can retype it. The dialog stays open
                // because DialogResult was not set.
                tbxPassword.Focus();
                return;
            }

            IJaltetiaDataProvider data = JaltetiaSDK.GetDataProvider();
            // The user name is passed as both of the first two arguments. The last argument is
            // true for users outside the admin group.
            SysEnv.Application.SetUser(data.UserName, data.UserName, data.UserRole.ToString(), data.UserRole, !data.IsAdminGroup);
            // Only a company administrator's company is fetched. For other users, or when the
            // fetch returns null, an empty company name is stored.
            Company company = data.IsCompanyAdmin ? data.GetById<Company>(data.UserCompanyId) : null;
            SysEnv.Application.SetCompany(data.UserCompanyId, company?.name ?? string.Empty);
            // The id is written back only after a successful login, so a refused id never replaces
            // the remembered one.
            if (_saveId) new XmlFileManager().SetAttribute(SysConstant.Path.ConfigFile, "saveid", "userid", userId);

            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }
    }
}
