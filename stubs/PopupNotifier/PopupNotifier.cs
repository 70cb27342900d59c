// Stand-in for the PopupNotifier notification window (an outside control that can't be had here):
// a small borderless window with a title, content and image that pops up at the bottom right of
// the screen for Delay milliseconds, raising Click when clicked and Close when it goes.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rensato.Jaltetia.App.Common.Common.Tray
{
    /// <summary>
    /// Popup hides any earlier window, then shows a new top-most form at the working area's bottom
    /// right; clicks on it or its picture and labels raise Click, and after Delay milliseconds a
    /// timer hides it and raises Close.
    /// </summary>
    public class PopupNotifier : IDisposable
    {
        private Form _window;
        private Timer _timer;

        public event EventHandler Click;
        public event EventHandler Close;

        public int Delay { get; set; } = 3000;
        public string TitleText { get; set; }
        public string ContentText { get; set; }
        public bool Scroll { get; set; }
        public Image Image { get; set; }

        public void Popup()
        {
            Hide();
            _window = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = FormStartPosition.Manual,
                Size = new Size(320, 100),
                BackColor = SystemColors.Info
            };
            var area = Screen.PrimaryScreen.WorkingArea;
            _window.Location = new Point(area.Right - _window.Width - 8, area.Bottom - _window.Height - 8);
            var picture = new PictureBox { Image = Image, Location = new Point(8, 8), Size = new Size(48, 48), SizeMode = PictureBoxSizeMode.Zoom };
            var title = new Label { Text = TitleText, Location = new Point(64, 8), Size = new Size(248, 20), Font = new Font(_window.Font, FontStyle.Bold) };
            var content = new Label { Text = ContentText, Location = new Point(64, 32), Size = new Size(248, 60) };
            foreach (Control control in new Control[] { picture, title, content })
            {
                control.Click += (sender, e) => Click?.Invoke(this, EventArgs.Empty);
                _window.Controls.Add(control);
            }
            _window.Click += (sender, e) => Click?.Invoke(this, EventArgs.Empty);
            _timer = new Timer { Interval = Math.Max(1, Delay) };
            _timer.Tick += (sender, e) => { Hide(); Close?.Invoke(this, EventArgs.Empty); };
            _window.Show();
            _timer.Start();
        }

        public void Hide()
        {
            _timer?.Dispose();
            _timer = null;
            _window?.Dispose();
            _window = null;
        }

        public void Dispose() => Hide();
    }
}
