using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Rensato.Jaltetia;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.App.Common.BaseForms;
using Rensato.Jaltetia.App.Common.Common.Popup;
using Rensato.Jaltetia.App.Common.CommonForms.Search;
using Rensato.Jaltetia.App.Common.Popup;
using Rensato.Tests.Sdk;
using Xunit;

namespace Rensato.Tests.Client
{
    /// <summary>
    /// Every window of the client opens through its own code under Xvfb (the search dialogs with
    /// the SDK logged in to the stand-in server) and closes again.
    /// </summary>
    public class WindowsTests : IDisposable
    {
        private readonly string _oldFolder = Environment.CurrentDirectory;

        public WindowsTests()
        {
            UseClientFolders();
            Assert.Equal(AuthResponse.Success, JaltetiaSDK.Login(SdkServerTests.Host, SdkServerTests.Port, SdkServerTests.User, SdkServerTests.Password));
        }

        /// <summary>
        /// The client finds its language database in the working folder and its Image and Icon
        /// folders beside the executable; here the executable is the test host, so both point at
        /// the test's output, where the build put them.
        /// </summary>
        internal static void UseClientFolders()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            Environment.CurrentDirectory = folder;
            typeof(SysConstant.Path).GetField("ImageFolder").SetValue(null, System.IO.Path.Combine(folder, "Image") + "/");
            typeof(SysConstant.Path).GetField("IconFolder").SetValue(null, System.IO.Path.Combine(folder, "Icon") + "/");
        }

        public void Dispose()
        {
            JaltetiaSDK.Logout();
            Environment.CurrentDirectory = _oldFolder;
        }

        [Fact]
        public void EveryWindowOpensAndCloses()
        {
            var data = JaltetiaSDK.GetDataProvider();
            var windows = new Dictionary<string, Func<Form>>
            {
                { "DoorTree", () => new DoorTree(data) },
                { "EmployeeTree", () => new EmployeeTree(data) },
                { "EventTree", () => new EventTree(null) },
                { "LiftTree", () => new LiftTree(data) },
                { "VisitorTree", () => new VisitorTree(data) },
                { "VisitorCardTree", () => new VisitorCardTree(data) },
                { "PreparingDialog", () => new PreparingDialog(SysConstant.CaldemexApplicationType.SP) },
                { "Progressing", () => new Progressing(3, "Synchronize", "Cmn_All") },
                { "BaseChildForm", () => new BaseChildForm() }
            };
            var failures = new List<string>();
            // A window that reports an error in a message box fails the test instead of waiting.
            bool done = false;
            var watcher = new System.Threading.Thread(() =>
            {
                while (!done)
                {
                    System.Threading.Thread.Sleep(200);
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        lock (failures) failures.Add("message box: " + box.Text);
                        box.BeginInvoke((Action)box.Close);
                    }
                }
            }) { IsBackground = true };
            watcher.Start();
            foreach (var window in windows)
            {
                try
                {
                    using (var form = window.Value())
                    {
                        form.Show();
                        Application.DoEvents();
                        if (!form.Visible) failures.Add(window.Key + ": not shown");
                        form.Close();
                    }
                }
                catch (Exception ex)
                {
                    failures.Add(window.Key + ": " + ex);
                }
            }
            done = true;
            watcher.Join();
            Assert.Empty(failures);
        }
    }
}
