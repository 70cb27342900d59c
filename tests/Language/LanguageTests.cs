/*
 * Tests run the localizer and the OleDb query helpers against the language database file beside
 * the test assembly, and they also test the message box that shows a CaldemexMessage. Each
 * LanguageTests instance moves the working folder to the assembly folder so the relative data
 * source resolves, and it sets the helper's static language, which all helpers in the process
 * share; Dispose moves the folder back. The error-dialog tests start a watcher thread that finds
 * the modal dialog in Application.OpenForms and reads or answers it on the dialog's own thread
 * through Invoke, which lets the blocked test thread go on. MessageBoxTests answers
 * CaldemexMessageBox the same way, finding it by its title.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Rensato.Jaltetia;
using Rensato.Jaltetia.Common;
using Rensato.Jaltetia.Common.Util.Data;
using Rensato.Jaltetia.Common.Util.Localization;
using Rensato.Jaltetia.Common.Util.QueryHelper;
using Xunit;

namespace Rensato.Tests.Language
{
    /// <summary>
    /// Localization and the query helper over the language database that the build makes from
    /// 011's script, joined as the client joins them: an OleDbLocalizer for system 1 over an
    /// OleDbQueryHelperEx with the client's Jet connection string.
    /// </summary>
    public class LanguageTests : IDisposable
    {
        // SysEnv.Database.ConnectStringForLanguage: the file is relative to the working folder.
        public const string ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source= walang.mdb;Jet OLEDB:Database Password =;";
        private readonly string _oldFolder = Environment.CurrentDirectory;

        /// <summary>
        /// xUnit builds a new instance for each test, so this constructor and Dispose bracket every
        /// test.
        /// </summary>
        public LanguageTests()
        {
            // The connection string names the file without a folder, so it is found only when the
            // working folder is the folder the build wrote it to.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // A static setting, set again for each test so every test starts from English whatever
            // ran before it.
            OleDbQueryHelper.LanguageType = LanguageType.ENG_LANG;
        }

        public void Dispose()
        {
            // Puts back the folder saved when the instance was built, because the working folder
            // belongs to the whole process.
            Environment.CurrentDirectory = _oldFolder;
        }

        private static OleDbLocalizer NewLocalizer() => new OleDbLocalizer(1, new OleDbQueryHelperEx(ConnectionString), LanguageType.ENG_LANG);

        [Fact]
        public void TextsComeInTheLanguageSetAndUnknownCodesComeBackAsThemselves()
        {
            var localizer = NewLocalizer();
            Assert.Equal("OK", localizer.GetLocalizedForm("Cmn_Ok"));
            // The label form adds " :" to the text, as the Korean Cmn_Ok form and label pair in
            // the third test shows.
            Assert.Equal("Cancel :", localizer.GetLocalizedLabel("Cmn_Cancel"));
            Assert.Equal("Closes the window", localizer.GetLocalizedTooltip("Tool_Close"));
            // A Cmn_ code asked for as a tooltip still gives a text, not only the Tool_ codes.
            Assert.Equal("Door search", localizer.GetLocalizedTooltip("Cmn_DoorSearch"));
            // The overload that takes many codes answers in the order asked, and a code that is
            // not in the table comes back unchanged in its own slot.
            Assert.Equal(new[] { "All", "Area", "No_Such_Code" }, localizer.GetLocalizedForm("Cmn_All", "Cmn_Area", "No_Such_Code"));
            Assert.Equal("No_Such_Code", localizer.GetLocalizedForm("No_Such_Code"));

            LanguageType? changedTo = null;
            // The handler keeps the language the event reports, so the assert below proves the
            // event fired and carried the new value.
            localizer.LanguageChanged += (sender, e) => changedTo = e.LanguageType;
            // Setting the default language raises LanguageChanged and turns every later call
            // without a language argument to Korean.
            localizer.DefaultLanguageType = LanguageType.KOR_LANG;

            Assert.Equal(LanguageType.KOR_LANG, changedTo);
            Assert.Equal("확인", localizer.GetLocalizedForm("Cmn_Ok"));
            Assert.Equal("취소 :", localizer.GetLocalizedLabel("Cmn_Cancel"));
            Assert.Equal("창을 닫습니다", localizer.GetLocalizedTooltip("Tool_Close"));
        }

        [Fact]
        public void MessagesComeWithTheirTypeAndPieces()
        {
            var localizer = NewLocalizer();

            // The message type and the text both come from the row for the code; AddMessagePiece
            // puts "Synchronize" where the text holds @@Value.
            var status = localizer.GetLocalizedMessage("Info_Proccessing_Status");
            status.AddMessagePiece("@@Value", "Synchronize");
            Assert.Equal(CaldemexMessage.MessageType.Information, status.Type);
            Assert.Equal("Synchronize in progress", status.Message);

            // Error and warning codes come back with their own message types, and the error keeps
            // its English text.
            var failed = localizer.GetLocalizableMessage("Err_Action_Failed");
            Assert.Equal(CaldemexMessage.MessageType.Error, failed.Type);
            Assert.Equal("An error occurred that could not be handled.", failed.Message);
            Assert.Equal(CaldemexMessage.MessageType.Warning, localizer.GetLocalizableMessage("Wrn_SearchWord_Format").Type);

            // An unknown message code keeps the code itself as its text, as unknown form codes do.
            var unknown = localizer.GetLocalizedMessage("No_Such_Message");
            Assert.Equal("No_Such_Message", unknown.Message);

            // The exception takes its Message from the localizer, so an error can be raised by its
            // code alone.
            var exception = new CaldemexException(localizer, "Err_Action_Failed");
            Assert.Equal("An error occurred that could not be handled.", exception.Message);
        }

        [Fact]
        public void AnotherLanguageAskedForOnceLeavesTheDefaultLanguageAlone()
        {
            var localizer = NewLocalizer();

            // Each overload that takes a LanguageType answers in that language for that one call.
            Assert.Equal("확인", localizer.GetLocalizedForm(LanguageType.KOR_LANG, "Cmn_Ok"));
            Assert.Equal("확인 :", localizer.GetLocalizedLabel(LanguageType.KOR_LANG, "Cmn_Ok"));
            Assert.Equal("창을 닫습니다", localizer.GetLocalizedTooltip(LanguageType.KOR_LANG, "Tool_Close"));
            Assert.Equal(CaldemexMessage.MessageType.Error, localizer.GetLocalizedMessage(LanguageType.KOR_LANG, "Err_Action_Failed").Type);

            // These later calls still answer in English, so the one-call language never became the
            // default.
            Assert.Equal("OK", localizer.GetLocalizedForm("Cmn_Ok"));
            Assert.Equal("Closes the window", localizer.GetLocalizedTooltip("Tool_Close"));
            Assert.Equal("An error occurred that could not be handled.", localizer.GetLocalizedMessage("Err_Action_Failed").Message);
        }

        [Fact]
        public void QueryHelperRunsParameterizedStatementsOnTheDatabase()
        {
            // The update below changes data, so it runs on a copy with a fresh name and the other
            // tests keep the file they read.
            string copy = "walang-" + Guid.NewGuid().ToString("N") + ".mdb";
            File.Copy("walang.mdb", copy);
            try
            {
                // Only the file name in the connection string changes; the rest stays the client's
                // string.
                var helper = new OleDbQueryHelperEx(ConnectionString.Replace("walang.mdb", copy));
                // OleDb binds "?" placeholders by position and not by parameter name, so a list's
                // order has to follow the order of the placeholders in the statement.
                var list = new OleDbParamList(new OleDbParameter("p_Text", OleDbType.VarWChar) { Value = "Cancel" });
                DataTable table = helper.FillDataTable("SELECT [LANG_CODE] FROM [C_LANG_FORM] WHERE [ENG_LANG] = ?", list);
                // Exactly one row has the English text Cancel, and its first column holds its
                // code.
                Assert.Equal("Cmn_Cancel", Assert.Single(table.Rows.Cast<DataRow>())[0]);

                // Text first and code second, to match the SET placeholder and then the WHERE
                // placeholder.
                var update = new OleDbParamList(new OleDbParameter("p_Text", OleDbType.VarWChar) { Value = "Dismiss" }, new OleDbParameter("p_Code", OleDbType.VarWChar) { Value = "Cmn_Cancel" });
                // ExecuteNonQuery returns the number of rows changed, here one: the row for
                // Cmn_Cancel.
                Assert.Equal(1, helper.ExecuteNonQuery("UPDATE [C_LANG_FORM] SET [ENG_LANG] = ? WHERE [LANG_CODE] = ?", update));
                // A localizer built on the same helper reads the edited copy and gives the new
                // text.
                Assert.Equal("Dismiss", new OleDbLocalizer(1, helper, LanguageType.ENG_LANG).GetLocalizedForm("Cmn_Cancel"));
            }
            finally
            {
                // Runs in finally so the copy is removed even when an assert fails.
                File.Delete(copy);
            }
        }

        [Fact]
        public void TheBaseQueryHelperWithItsDateFormatPrefixReadsRows()
        {
            // A failing query would show the modal error dialog; held back, it leaves the table empty.
            ErrorMSG.Open = true;
            try
            {
                var helper = new OleDbQueryHelper(ConnectionString);
                var list = new OleDbParamList(new OleDbParameter("p_Text", OleDbType.VarWChar) { Value = "Cancel" });
                DataTable table = helper.FillDataTable("SELECT [LANG_CODE] FROM [C_LANG_FORM] WHERE [ENG_LANG] = ?", list);
                Assert.Equal("Cmn_Cancel", Assert.Single(table.Rows.Cast<DataRow>())[0]);

                // A reader that fails leaves no connection open.
                var connection = new OleDbConnection(ConnectionString);
                // ExecuteReader answers null when the statement fails.
                Assert.Null(helper.ExecuteReader(connection, "SELEC broken FROM", null));
                // The connection handed to the failing reader ends up closed.
                Assert.Equal(ConnectionState.Closed, connection.State);
            }
            finally
            {
                // Set back in finally because the flag is static, so later tests see the dialog
                // again.
                ErrorMSG.Open = false;
            }
        }

        /// <summary>Runs the action while a watcher closes the error dialog it opens and returns the dialog's text.</summary>
        private static string ErrorDialogShownBy(Action action, bool useTitleBar)
        {
            // Written by the watcher and read by the test thread only after Join, which orders the
            // two.
            string shown = null;
            var watcher = new Thread(() =>
            {
                // Polls every 50 ms for at most 200 rounds, about ten seconds, and stops once a
                // dialog has been read; if no dialog opens, shown stays null.
                for (int i = 0; i < 200 && shown == null; i++)
                {
                    Thread.Sleep(50);
                    // The test thread is blocked in action while the modal dialog is open, so only
                    // this thread can answer it.
                    var dialog = Application.OpenForms.OfType<LocalizedExceptionMessageForm>().FirstOrDefault();
                    if (dialog == null) continue;
                    // Controls belong to the thread that made the dialog, so reading and closing
                    // happen there through Invoke.
                    dialog.Invoke((Action)(() =>
                    {
                        // All of the dialog's text boxes are joined by newlines, so the asserts
                        // can find words in any of them.
                        shown = string.Join("\n", dialog.Controls.OfType<TextBox>().Select(box => box.Text));
                        // Close acts as the title-bar close, and the other branch clicks the
                        // button named btnOK, so both ways of ending the dialog are covered.
                        if (useTitleBar) dialog.Close();
                        else dialog.Controls.OfType<Button>().Single(button => button.Name == "btnOK").PerformClick();
                    }));
                }
            });
            // The watcher starts before action because action blocks while the dialog is open.
            watcher.Start();
            action();
            // Waits until the watcher has read the dialog or used up its ten seconds.
            watcher.Join();
            return shown;
        }

        [Fact]
        public void ABadStatementReachesTheErrorDialogAsOleDbException()
        {
            // Lowered so the failing statement shows its dialog instead of being held back.
            ErrorMSG.Open = false;
            var helper = new OleDbQueryHelperEx(ConnectionString);
            DataTable result = null;

            string text = ErrorDialogShownBy(() => result = helper.FillDataTable("SELEC broken FROM", new OleDbParamList()), useTitleBar: true);

            // After the dialog is closed, FillDataTable still returns a table, empty, rather than
            // throwing.
            Assert.Empty(result.Rows);
            // The dialog text names the exception kind and carries the provider's syntax error
            // message.
            Assert.Contains("Index #OleDbException0", text);
            Assert.Contains("syntax error", text);
            // Closing the dialog lowers the flag again, which is what lets the next error show its
            // own dialog.
            Assert.False(ErrorMSG.Open);

            // Closed from the title bar, the dialog still lets the next error show its own.
            OleDbException thrown = null;
            // ExecuteNonQuery shows the dialog and then throws the OleDbException; Assert.Throws
            // catches it inside the action, so the action returns once OK was clicked.
            text = ErrorDialogShownBy(() => thrown = Assert.Throws<OleDbException>(() => helper.ExecuteNonQuery("DELETE FROM [NO_SUCH_TABLE]")), useTitleBar: false);
            Assert.Contains("no such table", text);
            // The same provider text appears in the dialog and in the exception's first error.
            Assert.Contains("no such table", thrown.Errors[0].Message);
        }
    }
}

namespace Rensato.Tests.Language
{
    /// <summary>
    /// Checks that CaldemexMessageBox picks its buttons from the message type and returns the
    /// result of the button clicked.
    /// </summary>
    public class MessageBoxTests
    {
        /// <summary>Shows the message while a watcher answers with the button of the given text; returns the buttons seen.</summary>
        private static string[] Answer(CaldemexMessage message, string button, out DialogResult result)
        {
            // Stays null until the watcher has read the box, which also ends its polling loop.
            string[] buttons = null;
            var watcher = new Thread(() =>
            {
                for (int i = 0; i < 200 && buttons == null; i++)
                {
                    Thread.Sleep(50);
                    // The box is found by its title, which is the product name.
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Text == Application.ProductName);
                    if (box == null) continue;
                    box.Invoke((Action)(() =>
                    {
                        // Buttons may sit inside panels, so the search goes through all
                        // descendants and not only through direct children.
                        var all = Descendants(box).OfType<Button>().ToList();
                        buttons = all.Select(b => b.Text).ToArray();
                        // Only a button with exactly this text is clicked; if none matches,
                        // nothing is clicked and the box stays open.
                        all.FirstOrDefault(b => b.Text == button)?.PerformClick();
                    }));
                }
            });
            watcher.Start();
            // Show blocks until a button closes the box, then returns that button's DialogResult
            // through the out parameter.
            result = Rensato.Jaltetia.Common.Controls.MessageBox.CaldemexMessageBox.Show(message);
            watcher.Join();
            return buttons;
        }

        /// <summary>
        /// Pre-order and depth first: each child comes first, then all of its own children,
        /// recursively.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));

        [Fact]
        public void TheMessageTypeDecidesTheButtonsAndTheAnswerComesBack()
        {
            var question = new CaldemexMessage(CaldemexMessage.MessageType.Question, "Delete the card?");
            // Sorting by descending text puts Yes before No whatever order the box lays them out
            // in, so the compare does not depend on the layout.
            Assert.Equal(new[] { "Yes", "No" }, Answer(question, "No", out var answer).OrderByDescending(text => text).ToArray());
            Assert.Equal(DialogResult.No, answer);

            var warning = new CaldemexMessage(CaldemexMessage.MessageType.Warning, "The door is open.");
            // A warning shows a single OK button.
            Assert.Equal(new[] { "OK" }, Answer(warning, "OK", out answer));
            Assert.Equal(DialogResult.OK, answer);
        }
    }
}
