/*
 * Shows a borderless splash window with a title image and a status line while the application
 * loads or closes, kept as a single static instance. ShowDialog creates the window on first use,
 * picking the image from the application type, shows it non-modally and pumps pending messages so
 * it paints. A background thread started in the constructor raises its opacity gradually.
 * CloseDialog fades it out on the calling thread and disposes it, which stops the fade-in thread
 * and frees the image, then clears the instance so the next ShowDialog builds a fresh window.
 */
using Rensato.Jaltetia.App.Common.Properties;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Rensato.Jaltetia.Common.Util.Data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Rensato.Jaltetia.App.Common.Popup
{
    /// <summary>
    /// Fensafen loading dialog
    /// </summary>
    public class PreparingDialog : Form
    {
        /// <summary>
        /// Setting this updates the label at once as well as the stored text.
        /// </summary>
        public String Message
        {
            get => message;

            set
            {
                message = value;
                this.lblLoadingText.Text = value;
            }
        }
        private String message = "Loading data...";

        /// <summary>
        /// Used as an instance for ShowDialog()
        /// </summary>
        private static PreparingDialog instance;

        /// <summary>
        /// Held so Dispose can release it; stays null when the application type matches none of the
        /// three branches, which leaves the picture empty.
        /// </summary>
        private System.Drawing.Image backgroundImage;

        private Thread fadeInEffectThread;
        private UltraLabel lblCopyright;
        private System.ComponentModel.IContainer components = null;
		private UltraPanel LogInForm_Fill_Panel;
		private PictureBox picTitle;
		private UltraLabel lblLoadingText;
		private Infragistics.Win.Appearance appearance1;
		private Infragistics.Win.Appearance appearance2;
        private Infragistics.Win.Appearance appearance3;

        /// <summary>
        /// Constructor
        /// </summary>
        public PreparingDialog(SysConstant.CaldemexApplicationType applicationType)
        {
            //Allow cross-thread calls
            Control.CheckForIllegalCrossThreadCalls = false;

            InitializeComponent();

            //Set start position
            this.StartPosition = FormStartPosition.CenterScreen;
            // Reset to the default cursor in OnClosed.
            this.Cursor = Cursors.AppStarting;

            //Set background image
            if (applicationType == SysConstant.CaldemexApplicationType.IM)
            {
                backgroundImage = Resources.im_title;
            }
            else if (applicationType == SysConstant.CaldemexApplicationType.SP)
            {
                backgroundImage = Resources.cm_title;
            }
            else if (applicationType == SysConstant.CaldemexApplicationType.VM)
            {
                backgroundImage = Resources.vm_title;
            }

            this.picTitle.Image = backgroundImage;
            this.lblLoadingText.Text = this.message;

            // Fade-in effect
            try
            {
                // The thread changes Opacity off the UI thread, which the cross-thread check
                // disabled above lets through without an exception.
                fadeInEffectThread = new Thread(new ThreadStart(FadeInEffect));
                fadeInEffectThread.Priority = ThreadPriority.Highest;
                fadeInEffectThread.Start();
            }
            catch (OutOfMemoryException)
            {
                // If the thread cannot be created, the window is shown fully opaque at once
                // instead of fading in.
                Opacity = 1;
            }
        }

        /// <summary>
        /// Closed the dialog
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            this.Cursor = Cursors.Default;
            base.OnClosed(e);
        }

        /// <summary>
        /// Fade-In effect in the loading dialog
        /// </summary>
        private void FadeInEffect()
        {
            try
            {
                // Starts at 0, replacing the designer's 0.3; at 0.01 every 25 ms the fade takes
                // about 100 steps, roughly 2.5 seconds, and ends when the form reports full
                // opacity.
                Opacity = 0;
                while (Opacity != 1)
                {
                    Opacity += 0.01f;
                    Thread.Sleep(25);
                }
            }
            catch { }
        }

        /// <summary>
        /// Show loading dialog
        /// </summary>
        public static void ShowDialog(SysConstant.CaldemexApplicationType type)
        {
            ShowDialog(type, false);
        }

        /// <summary>
        /// Show loading dialog
        /// </summary>
        public static void ShowDialog(SysConstant.CaldemexApplicationType type, bool isClose)
        {
            // Type and isClose take effect only when the window is created; a later call reuses
            // the existing window with its original image and text.
            if (instance == null)
            {
                instance = new PreparingDialog(type);
                instance.Text = "Fensafen Access ";
                instance.ShowInTaskbar = false;
                if (isClose)
                {
                    instance.message = "Closing the application.....";
                    instance.lblLoadingText.Text = instance.message;
                }
            }

            // Show loading dialog
            instance.Show();
            // Processes pending messages so the window paints even if the caller then keeps the UI
            // thread busy.
            Application.DoEvents();
        }

        /// <summary>
        /// Close loading dialog
        /// </summary>
        public static void CloseDialog()
        {
            if (instance != null)
            {
                // Fade-out effect
                while (instance.Opacity != 0)
                {
                    // The fade-out runs on the caller's thread: about 100 steps of 5 ms each,
                    // roughly half a second, before the window is disposed.
                    instance.Opacity -= 0.01f;
                    Thread.Sleep(5);
                }

                // Close
                instance.Dispose(true);
                // Cleared so IsCreated reports false and the next ShowDialog builds a new window.
                instance = null;
            }
        }

        /// <summary>
        /// Whether the instance object is created
        /// </summary>
        static public Boolean IsCreated
        {
            get { return instance != null; }
        }

        #region Override methods and properties
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Dispose background image.
            if (backgroundImage != null)
            {
                backgroundImage.Dispose();
                backgroundImage = null;
            }

            // Abort fade-in effect thread.
            if (fadeInEffectThread != null)
            {
                fadeInEffectThread.Abort();
                fadeInEffectThread = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize components
        /// </summary>
        private void InitializeComponent()
        {
            this.appearance1 = new Infragistics.Win.Appearance();
            this.appearance2 = new Infragistics.Win.Appearance();
            this.appearance3 = new Infragistics.Win.Appearance();
            this.lblCopyright = new Infragistics.Win.Misc.UltraLabel();
            this.LogInForm_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
            this.lblLoadingText = new Infragistics.Win.Misc.UltraLabel();
            this.picTitle = new System.Windows.Forms.PictureBox();
            this.LogInForm_Fill_Panel.ClientArea.SuspendLayout();
            this.LogInForm_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCopyright
            // 
            this.appearance1.BackColor = System.Drawing.Color.Transparent;
            this.appearance1.FontData.BoldAsString = "True";
            this.appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(99)))), ((int)(((byte)(99)))));
            this.appearance1.TextHAlignAsString = "Center";
            this.lblCopyright.Appearance = this.appearance1;
            this.lblCopyright.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblCopyright.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.lblCopyright.Location = new System.Drawing.Point(0, 347);
            this.lblCopyright.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Padding = new System.Drawing.Size(5, 0);
            this.lblCopyright.Size = new System.Drawing.Size(532, 23);
            this.lblCopyright.TabIndex = 46;
            this.lblCopyright.Text = "COPYRIGHT(C) 2016, ELMEBEX VISION. ALL RIGHTS RESERVED";
            // 
            // LogInForm_Fill_Panel
            // 
            this.LogInForm_Fill_Panel.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Standard;
            this.appearance2.BackColor = System.Drawing.Color.Transparent;
            this.appearance2.BackColor2 = System.Drawing.Color.Transparent;
            this.appearance2.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            this.appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.LogInForm_Fill_Panel.Appearance = this.appearance2;
            this.LogInForm_Fill_Panel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            // 
            // LogInForm_Fill_Panel.ClientArea
            // 
            this.LogInForm_Fill_Panel.ClientArea.Controls.Add(this.lblLoadingText);
            this.LogInForm_Fill_Panel.ClientArea.Controls.Add(this.picTitle);
            this.LogInForm_Fill_Panel.ClientArea.Controls.Add(this.lblCopyright);
            this.LogInForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.LogInForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LogInForm_Fill_Panel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LogInForm_Fill_Panel.Location = new System.Drawing.Point(0, 0);
            this.LogInForm_Fill_Panel.Name = "LogInForm_Fill_Panel";
            this.LogInForm_Fill_Panel.Size = new System.Drawing.Size(532, 370);
            this.LogInForm_Fill_Panel.TabIndex = 4;
            this.LogInForm_Fill_Panel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // lblLoadingText
            // 
            this.appearance3.BackColor = System.Drawing.Color.Transparent;
            this.appearance3.FontData.BoldAsString = "True";
            this.appearance3.ForeColor = System.Drawing.Color.White;
            this.appearance3.TextHAlignAsString = "Center";
            this.lblLoadingText.Appearance = this.appearance3;
            this.lblLoadingText.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.lblLoadingText.Location = new System.Drawing.Point(6, 206);
            this.lblLoadingText.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this.lblLoadingText.Name = "lblLoadingText";
            this.lblLoadingText.Padding = new System.Drawing.Size(5, 0);
            this.lblLoadingText.Size = new System.Drawing.Size(516, 23);
            this.lblLoadingText.TabIndex = 52;
            this.lblLoadingText.Text = "Loading";
            // 
            // picTitle
            // 
            this.picTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.picTitle.BackColor = System.Drawing.Color.Transparent;
            this.picTitle.Location = new System.Drawing.Point(39, 16);
            this.picTitle.Name = "picTitle";
            this.picTitle.Size = new System.Drawing.Size(448, 121);
            this.picTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picTitle.TabIndex = 51;
            this.picTitle.TabStop = false;
            // 
            // PreparingDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(532, 370);
            this.Controls.Add(this.LogInForm_Fill_Panel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "PreparingDialog";
            this.Opacity = 0.3;
            this.LogInForm_Fill_Panel.ClientArea.ResumeLayout(false);
            this.LogInForm_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
