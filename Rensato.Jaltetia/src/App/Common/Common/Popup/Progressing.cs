/*
 * A borderless, top-most popup that shows two text lines and a progress bar while a caller does
 * long work. The constructor sets the bar range, fills the labels from localized messages, and
 * starts a background worker. The worker checks every 20 ms whether the value pushed through Value
 * or SetValue has reached the maximum. The two volatile fields are what it watches. Once they
 * match, the completion handler pauses 500 ms and closes the form, so the caller never has to
 * close it itself.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinProgressBar;
using Rensato.Jaltetia.Common.Util.Data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Rensato.Jaltetia.App.Common.Common.Popup
{
    public class Progressing : Form
    {
        #region Variables

        // The bar's value and maximum, written on the UI thread for the worker to watch.
        volatile int _value = 0;
        volatile int _maximum = 0;
        private bool _true = true;
        private int iProg = 0;

        #endregion

        #region Form Designed Variables
        private BackgroundWorker bgWorker;
        private Panel pnlBase;
        private TableLayoutPanel tblPnlBase;
        private Infragistics.Win.Misc.UltraLabel lblTitle2;
        private UltraProgressBar prgBar;
        private Infragistics.Win.Misc.UltraLabel lblTitle1;
        private Infragistics.Win.Appearance appearance1;
        private Infragistics.Win.Appearance appearance2;
        private PercentSetting percentSetting1;
        private PercentSetting percentSetting2;
        private System.ComponentModel.IContainer components = null;
        #endregion

        public Progressing(int maxCount, String strTitle, String strValue)
        {
            InitializeComponent();

            lblTitle1.Text = string.Empty;
            lblTitle2.Text = string.Empty;


            // The designer leaves the range at 20–30 with value 30, so Minimum is lowered first to
            // put 0 in range before Value is assigned. With maxCount 0, _value already equals
            // _maximum, so the form closes right after the pause.
            this.prgBar.Minimum = 0;
            this.prgBar.Value = 0;
            this.prgBar.Maximum = maxCount;
            _maximum = maxCount;

            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.TopLevel = true;
            this.TopMost = true;

            this.bgWorker.WorkerReportsProgress = true;
            this.bgWorker.WorkerSupportsCancellation = true;
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
            this.bgWorker.RunWorkerAsync(iProg);

            string localizedValue = SysVariable.Localizer.GetLocalizedForm(strValue);
            CaldemexMessage message = SysVariable.Localizer.GetLocalizedMessage("Info_Proccessing_Status");
            message.AddMessagePiece("@@Value", localizedValue);
            this.Text = message.ToString();

            // The window title keeps the original key, while the body message uses the remapped
            // key for these two keys.
            if (strValue == "Cmn_SendData")
            {
                strValue = "Cmn_TransData";
            }
            if (strValue == "Cmn_SyncData")
            {
                strValue = "Cmn_SyncroData";
            }
            localizedValue = SysVariable.Localizer.GetLocalizedForm(strValue);
            message = SysVariable.Localizer.GetLocalizedMessage("Info_Proccessing_Message");
            message.AddMessagePiece("@@Value", localizedValue.ToLower());
            lblTitle1.Text = strTitle;
            lblTitle2.Text = message.ToString();

            // An empty key still goes through localization above, but all three texts are then
            // replaced with fixed upgrade wording.
            if (strValue == string.Empty)
            {
                this.Text = "Information";
                lblTitle1.Text = "Program is being upgraded now.";
                lblTitle2.Text = "Please wait until the upgrade process is finished.";
            }
        }

        public int MaxValue
        {
            get { return prgBar.Maximum; }
            // Keep _maximum in step with the bar, or the worker would compare against a stale
            // limit.
            set { prgBar.Maximum = value; _maximum = value; }
        }

        public int Value
        {
            get { return prgBar.Value; }
            // Overshoot is clamped. With maximum 10, setting 15 stores 10, which matches _maximum
            // and lets the worker finish.
            set { prgBar.Value = value > prgBar.Maximum ? prgBar.Maximum : value; _value = prgBar.Value; prgBar.Refresh(); }
        }

        public int SetValue
        {
            set { Value = value; }
        }

        public int ResetValue
        {
            // Any assigned value is ignored; the bar and _value always go back to 0.
            set { prgBar.Value = 0; _value = 0; }
        }

        /// <summary>
        /// Spins on the clock, holding the calling thread until DelayTime milliseconds have passed.
        /// Zero or a negative value returns at once. False comes back only if the loop throws.
        /// </summary>
        public bool ApplicationDelay(long DelayTime)
        {
            DateTime starttime = DateTime.Now;
            try
            {
                while (true)
                {
                    DateTime endtime = DateTime.Now;
                    long diff = (long)(endtime - starttime).TotalMilliseconds;

                    if (diff >= DelayTime)
                    {
                        break;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            this.Refresh();
            base.OnShown(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }


        /// <summary>
        /// On error or cancellation the form stays open, and only the error path shows a message.
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // 예외 처리
                MessageBox.Show(e.Error.Message);
            }
            else if (!e.Cancelled)
            {
                ApplicationDelay(500);
                this.Close();
            }
        }

        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {
                while (_true)
                {
                    if (bgWorker.CancellationPending)
                        e.Cancel = true;

                    // This is an equality test, so the loop ends only when the value lands exactly
                    // on the maximum. If it never does, only Dispose clearing _true stops it.
                    if (_value == _maximum)
                    {
                        _true = false;
                    }
                    System.Threading.Thread.Sleep(20);
                }
                bgWorker.CancelAsync();
            }
            catch
            {
                this.Close();
            }

        }

        protected override void Dispose(bool disposing)
        {
            // Clearing the flag lets the polling loop exit even if the maximum was never reached.
            _true = false;
            bgWorker.CancelAsync();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 폼을 생성하는 메서드
        /// </summary>
        private void InitializeComponent()
        {
            this.appearance1 = new Infragistics.Win.Appearance();
            this.appearance2 = new Infragistics.Win.Appearance();
            this.percentSetting1 = new Infragistics.Win.UltraWinProgressBar.PercentSetting();
            this.percentSetting2 = new Infragistics.Win.UltraWinProgressBar.PercentSetting();
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.pnlBase = new System.Windows.Forms.Panel();
            this.tblPnlBase = new System.Windows.Forms.TableLayoutPanel();
            this.lblTitle1 = new Infragistics.Win.Misc.UltraLabel();
            this.lblTitle2 = new Infragistics.Win.Misc.UltraLabel();
            this.prgBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.pnlBase.SuspendLayout();
            this.tblPnlBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBase
            // 
            this.pnlBase.BackColor = System.Drawing.Color.White;
            this.pnlBase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBase.Controls.Add(this.tblPnlBase);
            this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBase.Location = new System.Drawing.Point(0, 0);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new System.Drawing.Size(422, 127);
            this.pnlBase.TabIndex = 1;
            this.pnlBase.UseWaitCursor = true;
            // 
            // tblPnlBase
            // 
            this.tblPnlBase.ColumnCount = 1;
            this.tblPnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPnlBase.Controls.Add(this.lblTitle1, 0, 0);
            this.tblPnlBase.Controls.Add(this.lblTitle2, 0, 1);
            this.tblPnlBase.Controls.Add(this.prgBar, 0, 2);
            this.tblPnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPnlBase.Location = new System.Drawing.Point(0, 0);
            this.tblPnlBase.Margin = new System.Windows.Forms.Padding(0);
            this.tblPnlBase.Name = "tblPnlBase";
            this.tblPnlBase.RowCount = 4;
            this.tblPnlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tblPnlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tblPnlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tblPnlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tblPnlBase.Size = new System.Drawing.Size(420, 125);
            this.tblPnlBase.TabIndex = 1;
            this.tblPnlBase.UseWaitCursor = true;
            // 
            // lblTitle1
            // 
            this.appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.appearance1.BackColor2 = System.Drawing.Color.Black;
            this.appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.appearance1.FontData.BoldAsString = "True";
            this.appearance1.ForeColor = System.Drawing.Color.White;
            this.appearance1.TextVAlignAsString = "Middle";
            this.lblTitle1.Appearance = this.appearance1;
            this.lblTitle1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle1.Location = new System.Drawing.Point(0, 0);
            this.lblTitle1.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle1.Name = "lblTitle1";
            this.lblTitle1.Padding = new System.Drawing.Size(8, 0);
            this.lblTitle1.Size = new System.Drawing.Size(420, 35);
            this.lblTitle1.TabIndex = 5;
            this.lblTitle1.Text = "Title";
            this.lblTitle1.UseWaitCursor = true;
            // 
            // lblTitle2
            // 
            this.appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.appearance2.TextVAlignAsString = "Middle";
            this.lblTitle2.Appearance = this.appearance2;
            this.lblTitle2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle2.Location = new System.Drawing.Point(0, 35);
            this.lblTitle2.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle2.Name = "lblTitle2";
            this.lblTitle2.Padding = new System.Drawing.Size(8, 0);
            this.lblTitle2.Size = new System.Drawing.Size(420, 45);
            this.lblTitle2.TabIndex = 4;
            this.lblTitle2.Text = "Description";
            this.lblTitle2.UseWaitCursor = true;
            // 
            // prgBar
            // 
            this.prgBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.prgBar.Location = new System.Drawing.Point(5, 83);
            this.prgBar.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.prgBar.Maximum = 30;
            this.prgBar.Minimum = 20;
            this.prgBar.Name = "prgBar";
            this.percentSetting1.Percent = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.percentSetting2.Percent = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.prgBar.PercentSettings.Add(this.percentSetting1);
            this.prgBar.PercentSettings.Add(this.percentSetting2);
            this.prgBar.Size = new System.Drawing.Size(410, 22);
            this.prgBar.Step = 0;
            this.prgBar.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
            this.prgBar.TabIndex = 0;
            this.prgBar.Text = "[Formatted]";
            this.prgBar.UseWaitCursor = true;
            this.prgBar.Value = 30;
            // 
            // Progressing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(422, 127);
            this.ControlBox = false;
            this.Controls.Add(this.pnlBase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Progressing";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Progressing";
            this.TopMost = true;
            this.UseWaitCursor = true;
            this.pnlBase.ResumeLayout(false);
            this.tblPnlBase.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
