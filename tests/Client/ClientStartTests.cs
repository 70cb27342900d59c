using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Rensato.Jaltetia;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.App.Common;
using Rensato.Jaltetia.App.Common.CommonForms.Search;
using Rensato.Jaltetia.Common.Util.Data;
using Rensato.Tests.Sdk;
using Xunit;

namespace Rensato.Tests.Client
{
    /// <summary>
    /// The client's start: its login window and the six search dialogs as the main window opens
    /// them, logged in to the stand-in server. A watcher answers the modal windows the way a user
    /// would and records every message box shown.
    /// </summary>
    public class ClientStartTests : IDisposable
    {
        /// <summary>
        /// Captured before the constructor switches folders, so Dispose can put the test runner's
        /// folder back.
        /// </summary>
        private readonly string _oldFolder = Environment.CurrentDirectory;
        /// <summary>
        /// Filled by the watcher thread under a lock; the tests read it only after WhileWatching
        /// has joined that thread, and xUnit gives each test a new instance, so it starts empty.
        /// </summary>
        private readonly List<string> _messages = new List<string>();

        public ClientStartTests()
        {
            // Switches the working folder before the configuration is written, since the
            // configuration file is found relative to it.
            WindowsTests.UseClientFolders();
            // The server setting names localhost, the certificate's name.
            var config = new XmlFileManager();
            config.SetAttribute(SysConstant.Path.ConfigFile, "server", "host", SdkServerTests.Host);
            config.SetAttribute(SysConstant.Path.ConfigFile, "server", "port", SdkServerTests.Port.ToString());
            SysEnv.ServerAddress.LoadDataFromConfig();
        }

        public void Dispose()
        {
            // Leaves no session behind, so a test that expects no data provider after a failed
            // login is not fooled by an earlier one.
            JaltetiaSDK.Logout();
            Environment.CurrentDirectory = _oldFolder;
        }

        private static IEnumerable<Control> All(Control parent) => Language.MessageBoxTests.Descendants(parent);

        /// <summary>
        /// Single throws when no control, or more than one, has the name, so a renamed button fails
        /// the test at once.
        /// </summary>
        private static void Click(Control form, string name) => ((Button)All(form).Single(c => c.Name == name)).PerformClick();

        /// <summary>Runs the action while a watcher drives the first T window it opens and closes message boxes.</summary>
        private void WhileWatching<T>(System.Action action, Action<T> drive) where T : Form
        {
            // When no drive action is given, driven starts true, so the watcher only closes
            // message boxes.
            bool done = false, driven = drive == null;
            // A click that opens a modal dialog or message box does not return until that window
            // closes, so only a second thread can answer it.
            var watcher = new Thread(() =>
            {
                while (!done)
                {
                    Thread.Sleep(100);
                    // ToList takes a snapshot first, because closing boxes changes
                    // Application.OpenForms while it is being walked.
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        lock (_messages) _messages.Add(box.Text);
                        // Close is posted to the box's own thread rather than called from the
                        // watcher.
                        box.BeginInvoke((System.Action)box.Close);
                    }
                    // Once a window has been driven, later ticks skip the lookup, so a dialog of
                    // the same type that opens again is left alone.
                    var window = driven ? null : Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (window != null)
                    {
                        driven = true;
                        window.BeginInvoke((System.Action)(() => drive(window)));
                    }
                }
            }) { IsBackground = true };
            watcher.Start();
            try
            {
                action();
                // Pumps messages for about half a second (10 × 50 ms) so that closes and drive
                // actions posted by the watcher run before the test checks results.
                for (int i = 0; i < 10; i++) { Application.DoEvents(); Thread.Sleep(50); }
            }
            finally
            {
                done = true;
                // Join ensures the watcher has stopped adding to _messages before the caller reads
                // it; it can take up to one 100 ms sleep.
                watcher.Join();
            }
        }

        [Fact]
        public void LoginSucceedsWithTheSeededUserAndFailsOtherwise()
        {
            using (var login = new LogInForm())
            {
                login.Show();
                var user = (TextBox)All(login).Single(c => c.Name == "tbxUserId");
                var password = (TextBox)All(login).Single(c => c.Name == "tbxPassword");

                // An empty user id shows one message box and leaves DialogResult at None, so the
                // window stays open.
                user.Text = "";
                WhileWatching<Form>(() => Click(login, "btnOk"), null);
                Assert.Single(_messages);
                Assert.Equal(DialogResult.None, login.DialogResult);

                user.Text = SdkServerTests.User;
                password.Text = "wrong";
                WhileWatching<Form>(() => Click(login, "btnOk"), null);
                // A wrong password shows a second box, and no data provider is set.
                Assert.Equal(2, _messages.Count);
                Assert.Null(JaltetiaSDK.GetDataProvider());

                password.Text = SdkServerTests.Password;
                WhileWatching<Form>(() => Click(login, "btnOk"), null);
                // The right password adds no message, so the count stays at 2.
                Assert.Equal(2, _messages.Count);
                Assert.Equal(DialogResult.OK, login.DialogResult);
                Assert.Equal(SdkServerTests.User, JaltetiaSDK.GetDataProvider().UserName);
                Assert.Equal(SdkServerTests.User, SysEnv.Application.UserId);
            }
        }

        private string[] Pick<T>(MainFrame main, string tool, Action<T, UltraTree> drive) where T : Form
        {
            // Looks through the items of every ToolStrip in the main window for the one named tool
            // and clicks it.
            WhileWatching<T>(() => ((ToolStripItem)All(main).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Name == tool)).PerformClick(),
                dialog =>
                {
                    // Each search dialog is expected to hold exactly one UltraTree.
                    drive(dialog, All(dialog).OfType<UltraTree>().Single());
                    Click(dialog, "btnOk");
                });
            // The first entry of lstPicked is skipped; only the entries after it are compared.
            return ((ListBox)All(main).Single(c => c.Name == "lstPicked")).Items.Cast<string>().Skip(1).ToArray();
        }

        /// <summary>
        /// Sets the state directly, with no mouse event, unlike ClickCheckBox.
        /// </summary>
        private static void Check(UltraTree tree, string key) => tree.GetNodeByKey(key).CheckedState = CheckState.Checked;

        /// <summary>A left click on the middle of the check box drawn for the node, left of its image.</summary>
        private static void ClickCheckBox(UltraTree tree, string key)
        {
            var node = tree.GetNodeByKey(key);
            // Declared as null first so the lambda on the next line can call itself.
            Func<TreeNodeCollection, IEnumerable<TreeNode>> views = null;
            // Flattens the whole TreeView hierarchy depth first, each node followed by its
            // descendants.
            views = nodes => nodes.Cast<TreeNode>().SelectMany(view => new[] { view }.Concat(views(view.Nodes)));
            // The UltraTree is used as a TreeView here; the view node whose Tag is the
            // UltraTreeNode gives the drawn bounds.
            var bounds = views(((TreeView)tree).Nodes).Single(view => view.Tag == node).Bounds;
            // The x coordinate lies left of the text by the image width, then half the check box
            // width, plus 4 pixels: for Left 40, image 16 and state image 16 it is 40 − 16 − 8 − 4
            // = 12.
            var click = new MouseEventArgs(MouseButtons.Left, 1,
                bounds.Left - tree.ImageList.ImageSize.Width - tree.StateImageList.ImageSize.Width / 2 - 4, bounds.Top + bounds.Height / 2, 0);
            foreach (var raise in new[] { "OnMouseDown", "OnMouseUp" })
            {
                // OnMouseDown and OnMouseUp are protected, so they are raised through reflection,
                // going through the tree's own mouse handling rather than setting CheckedState.
                typeof(Control).GetMethod(raise, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { click });
            }
        }

        private static void Select(UltraTree tree, string key)
        {
            // Clearing first leaves the one node as the only selection.
            tree.SelectedNodes.Clear();
            tree.GetNodeByKey(key).Selected = true;
        }

        [Fact]
        public void EachSearchDialogReturnsThePickedItemsToTheMainWindow()
        {
            Assert.Equal(AuthResponse.Success, JaltetiaSDK.Login(SdkServerTests.Host, SdkServerTests.Port, SdkServerTests.User, SdkServerTests.Password));
            using (var main = new MainFrame(JaltetiaSDK.GetDataProvider()))
            {
                main.Show();
                // Lets the main window finish the work queued while it was being shown.
                Application.DoEvents();

                // A close that a handler cancels leaves the window working: its toolbar (the picks
                // below) and the application font it follows.
                System.ComponentModel.CancelEventHandler keepOpen = (sender, e) => e.Cancel = true;
                // The handler cancels the close and is removed straight after, so the later
                // disposal of the window is not blocked.
                main.Closing += keepOpen;
                main.Close();
                main.Closing -= keepOpen;
                // Kept so the base style font can be set back to this name below.
                string baseFont = SysEnv.Application.Font.Name;
                SysEnv.Application.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSerif, 9);
                Assert.Equal(SysEnv.Application.Font.Name, main.Font.Name);

                // The start takes the base font of the application styles.
                var styles = new Infragistics.Win.AppStyling.ApplicationStyleLibrary();
                styles.LoadFromStyleManager();
                styles.StyleSets[0].RoleStyles["Base"].States[Infragistics.Win.AppStyling.RoleState.Normal].Appearance.FontData.Name = baseFont;
                styles.UpdateStyleManager();
                SysEnv.Application.LoadApplicationFromConfig();
                // LoadApplicationFromConfig takes the font from the Base role style that was just
                // written, so the name returns to the recorded one.
                Assert.Equal(baseFont, SysEnv.Application.Font.Name);

                Assert.Equal(new[] { "Front door" }, Pick<DoorTree>(main, "Cmn_DoorSearch", (d, tree) => Check(tree, "D1")));
                Assert.Equal(new[] { "Mina  Kim" }, Pick<EmployeeTree>(main, "Cmn_EmployeeSearch", (d, tree) => Check(tree, "E1")));
                // The event tree is keyed by the numeric value of the event code, written as text.
                Assert.Equal(new[] { "GrantAccessNormal" }, Pick<EventTree>(main, "Cmn_EventSearch", (d, tree) => Check(tree, ((int)Rensato.Jaltetia.Api.Model.Events.JaltetiaEventCode.GrantAccessNormal).ToString())));
                Assert.Equal(new[] { "Lift A" }, Pick<LiftTree>(main, "Cmn_LiftSearch", (d, tree) => Check(tree, "1")));
                Assert.Equal(new[] { "Ana Lopez" }, Pick<VisitorTree>(main, "Cmn_VisitorSearch", (d, tree) => Select(tree, "1")));
                Assert.Equal(new[] { "Visitor  One" }, Pick<VisitorCardTree>(main, "Task_RegVisitor_3", (d, tree) => Select(tree, "10")));

                // Reopened, the door dialog shows the previous choice.
                CheckState restored = CheckState.Unchecked;
                // D1 is still checked when the dialog reopens, so ticking D2 returns both doors.
                Assert.Equal(new[] { "Front door", "Back door" }, Pick<DoorTree>(main, "Cmn_DoorSearch", (d, tree) =>
                {
                    restored = tree.GetNodeByKey("D1").CheckedState;
                    Check(tree, "D2");
                }));
                Assert.Equal(CheckState.Checked, restored);
                // None of the picks above showed a message box.
                Assert.Empty(_messages);
            }
        }

        [Fact]
        public void DoorSearchHighlightsMatchesRefusesWildcardsAndRevokeUnchecksAll()
        {
            Assert.Equal(AuthResponse.Success, JaltetiaSDK.Login(SdkServerTests.Host, SdkServerTests.Port, SdkServerTests.User, SdkServerTests.Password));
            using (var dialog = new DoorTree(JaltetiaSDK.GetDataProvider()))
            {
                dialog.Show();
                var tree = All(dialog).OfType<UltraTree>().Single();
                var name = All(dialog).OfType<Infragistics.Win.UltraWinEditors.UltraTextEditor>().Single();

                // A name with % is refused with one message box, so the watcher must close it.
                name.Text = "%door";
                WhileWatching<Form>(() => Click(dialog, "btnSearch"), null);
                Assert.Single(_messages);

                // Upper-case BACK still finds the Back door: D2 becomes the only selection and the
                // active node.
                name.Text = "BACK";
                Click(dialog, "btnSearch");
                Assert.Equal("D2", Assert.Single(tree.SelectedNodes).Key);
                Assert.Same(tree.GetNodeByKey("D2"), tree.ActiveNode);

                // These clicks go through the check box drawing position rather than CheckedState;
                // the result is sorted so the check does not depend on the dialog's order.
                ClickCheckBox(tree, "D1");
                ClickCheckBox(tree, "D3");
                Click(dialog, "btnOk");
                Assert.Equal(new[] { "Front door", "Store room" }, dialog.DoorData.Select(door => door.DoorName).OrderBy(name => name).ToArray());

                // Clear unchecks every door; after OK, DoorData is empty and _treeKey is an empty
                // string.
                Click(dialog, "btnClear");
                Click(dialog, "btnOk");
                Assert.Empty(dialog.DoorData);
                Assert.Equal(string.Empty, dialog._treeKey);
            }
        }
    }
}
