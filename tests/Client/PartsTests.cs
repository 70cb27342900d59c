/*
 * Tests client parts outside the screens: the progress window, the tray popup, a report subclass,
 * the Aero mDNS parser and the log file writer. Each test works on its own objects; the
 * constructor only switches to the client folders, and Dispose restores the working folder.
 * PumpUntil keeps the message loop running so timers and posted closes can fire while a test
 * waits.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DataDynamics.ActiveReports;
using Rensato.Jaltetia;
using Rensato.Jaltetia.App.Common.AutoScan.Aero;
using Rensato.Jaltetia.App.Common.Common.Popup;
using Rensato.Jaltetia.App.Common.Common.Tray;
using Rensato.Jaltetia.App.Common.Report;
using Tmds.MDns;
using Xunit;
using Label = DataDynamics.ActiveReports.Label;
using TextBox = DataDynamics.ActiveReports.TextBox;

namespace Rensato.Tests.Client
{
    /// <summary>The client's parts that no screen here calls, used as their public members say.</summary>
    public class PartsTests : IDisposable
    {
        private readonly string _oldFolder = Environment.CurrentDirectory;

        public PartsTests()
        {
            WindowsTests.UseClientFolders();
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _oldFolder;
        }

        /// <summary>
        /// Pumps messages every 20 ms until done holds or the deadline passes, then checks done
        /// once more, so a condition met at the last moment still counts.
        /// </summary>
        private static bool PumpUntil(Func<bool> done, int milliseconds)
        {
            var deadline = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        [Fact]
        public void ProgressingFollowsItsValueAndClosesAtTheMaximum()
        {
            // The maximum is 3, so the window should close only when the value reaches 3.
            var progressing = new Progressing(3, "Synchronize", "Cmn_All");
            progressing.Show();
            progressing.Value = 1;
            // SetValue moves Value from 1 to 2, which the next line checks.
            progressing.SetValue = 2;
            Assert.Equal(2, progressing.Value);
            Assert.Equal("All in progress", progressing.Text);
            // At 2 of 3, the window is still open after 300 ms.
            Assert.False(PumpUntil(() => progressing.IsDisposed || !progressing.Visible, 300));

            progressing.SetValue = 3;
            // Reaching the maximum closes or hides the window within 5 seconds.
            Assert.True(PumpUntil(() => progressing.IsDisposed || !progressing.Visible, 5000));
        }

        [Fact]
        public void TrayNotifierPopsUpRaisesItsEventsAndHidesCleanly()
        {
            object clicked = null, closed = null;
            // A Timeout of 1 makes the popup close by itself, which raises NoticeClose within the
            // 5 second wait below.
            var notifier = new TrayNotfier(NotificationType.ALARM, "Front door", "Door forced open", 7) { Timeout = 1 };
            notifier.NoticeClick += (sender, e) => clicked = sender;
            notifier.NoticeClose += (sender, e) => closed = sender;

            notifier.Show();
            // The popup is found by the label that shows its title.
            var window = Application.OpenForms.Cast<Form>().Single(form => form.Controls.OfType<System.Windows.Forms.Label>().Any(label => label.Text == "Front door"));
            Assert.Contains(window.Controls.OfType<System.Windows.Forms.Label>(), label => label.Text == "Door forced open");
            // OnClick is protected, so a click is raised through reflection; NoticeClick gives the
            // notifier, not the window, as sender.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { EventArgs.Empty });
            Assert.Same(notifier, clicked);

            Assert.True(PumpUntil(() => closed != null, 5000));
            Assert.Same(notifier, closed);

            // Showing and hiding again, hiding twice and disposing while shown must not throw, and
            // leave no popup open.
            notifier.Show();
            notifier.Hide();
            notifier.Hide();
            notifier.Show();
            notifier.Dispose();
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form.Controls.OfType<System.Windows.Forms.Label>().Any(label => label.Text == "Front door"));
        }

        /// <summary>
        /// Passes the data before assigning the label, text box and picture collections, and
        /// assigns pictures only when asked.
        /// </summary>
        private class DoorReport : BaseReportDocument
        {
            public readonly TextBox[] Fields = { new TextBox(), new TextBox() };
            public readonly Picture[] Pictures = { new Picture() };

            public DoorReport(DataTable data, bool withPictures)
            {
                GetDataSource(data);
                LabelCollection = new[] { new Label { Tag = "Cmn_DoorName" }, new Label { Tag = "Cmn_Area" } };
                TextBoxCollection = Fields;
                if (withPictures) PictureCollection = Pictures;
            }
        }

        [Fact]
        public void AReportBindsItsCollectionsToTheDataAndLocalizesTheirTags()
        {
            var data = new DataTable();
            data.Columns.Add("DOOR");
            data.Columns.Add("AREA");
            data.Columns.Add("PHOTO", typeof(byte[]));

            var report = new DoorReport(data, withPictures: true);

            // Label tags are language keys, and their texts come from the language database.
            Assert.Equal(new[] { "Door name", "Area" }, report.LabelCollection.Select(label => label.Text).ToArray());
            // The two text boxes are bound to DOOR and AREA in that order, and the picture to the
            // byte[] PHOTO column.
            Assert.Equal(new[] { "DOOR", "AREA" }, report.Fields.Select(field => field.DataField).ToArray());
            Assert.Equal("PHOTO", report.Pictures[0].DataField);
            Assert.Equal(new[] { "reportHeader1", "pageHeader", "detail", "pageFooter", "reportFooter1" }, report.Sections.Select(section => section.Name).ToArray());
            var header = report.Sections.First();
            Assert.Equal(new[] { "lblTitle", "lblDate", "tbxDate", "pbxLogo" }, header.Controls.Select(control => control.Name).ToArray());
            // Index 2 of the header is tbxDate.
            Assert.Equal("yyyy-MM-dd HH:mm:ss", ((TextBox)header.Controls[2]).OutputFormat);
            // Section 3 is pageFooter, whose first control shows the page count.
            Assert.Equal("{PageNumber} / {PageCount}", ((ReportInfo)report.Sections[3].Controls[0]).FormatString);

            // The fonts given at report start stay usable for rendering.
            report.SetFont();
            Assert.True(((Label)header.Controls[0]).Font.GetHeight() > 0);
            Assert.True(report.LabelCollection[0].Font.GetHeight() > 0);

            var withoutData = new DoorReport(null, withPictures: true);
            // Without data, the picture gets no data field.
            Assert.Null(withoutData.Pictures[0].DataField);
        }

        [Fact]
        public void AnAeroAnnouncementBecomesADevice()
        {
            // Twelve TXT entries, with the mac entry last, at index 11.
            var announcement = new ServiceAnnouncement
            {
                Hostname = "aero-door-1",
                Port = 443,
                Addresses = { IPAddress.Parse("192.0.2.10") },
                Txt = { "txtvers=1", "model=1", "vendor=x", "major=2", "minor=3", "patch=4", "a=", "b=", "c=", "d=", "e=", "mac=001122aabbcc" }
            };

            var device = AeroAutoScanParser.Parse(announcement);

            Assert.Equal("aero-door-1", device.Name);
            // The twelve hex digits of the mac entry come out as pairs joined by colons.
            Assert.Equal("00:11:22:aa:bb:cc", device.Mac);
            Assert.Equal("V2000", device.Model);
            Assert.Equal("192.0.2.10", device.Address);
            // The version joins major, minor and patch with dots.
            Assert.Equal("2.3.4", device.Version);
            Assert.Equal(443, device.Port);
            Assert.Equal(device.Mac, device.UniqueId);

            // Without the mac entry, Parse returns null instead of a device.
            announcement.Txt.RemoveAt(11);
            Assert.Null(AeroAutoScanParser.Parse(announcement));
        }

        [Fact]
        public void SysLogStartsTheFileAndWritesTimestampedLines()
        {
            string file = Path.GetTempFileName();
            // The old line is gone afterwards, because LogWriteStart starts the file again and
            // only the two writes remain.
            File.WriteAllText(file, "old\n");
            try
            {
                SysLog.LogWriteStart(file);
                SysLog.LogWrite(file, "door 1 opened");
                SysLog.LogWrite(file, "door 1 closed");

                var lines = File.ReadAllLines(file);
                Assert.Equal(2, lines.Length);
                // Each line starts with a bracketed timestamp in yyyy/MM/dd HH:mm:ss form.
                Assert.Matches(@"^\[\d{4}/\d{2}/\d{2} \d{2}:\d{2}:\d{2}\] door 1 opened$", lines[0]);
                Assert.EndsWith("] door 1 closed", lines[1]);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
