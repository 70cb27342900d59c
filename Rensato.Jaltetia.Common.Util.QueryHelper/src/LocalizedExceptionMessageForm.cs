/*
 * Shows a short message with an expandable detail box; the Detail button toggles the window height
 * to show or hide the detail text, and every closing path clears the shared ErrorMSG.Open flag so
 * another error dialog can be shown later.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Rensato.Jaltetia.Common.Util.QueryHelper
{
    public class LocalizedExceptionMessageForm : Form
    {
        /// <summary>
        /// True while the window is expanded to 410 pixels high; it starts false to match the
        /// collapsed layout.
        /// </summary>
        private bool stateDetail;
        private System.Windows.Forms.TextBox txtDefault;
        private System.Windows.Forms.Button btnDetail;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtDetail;
        private System.ComponentModel.IContainer components = null;
        
        public LocalizedExceptionMessageForm(string defaultMSG, string detailMSG)
        {
            InitializeComponent();
            
            // Set after InitializeComponent, so it replaces the title the designer code assigns.
            this.Text = "Wisenet Access Error";

            stateDetail = false;
            txtDefault.Text = defaultMSG;
            txtDetail.Text = detailMSG;
        }

        private void btnDetail_Click(object sender, EventArgs e)
        {
            if (stateDetail)
            {
                this.Size = new Size(500, 200);
                stateDetail = false;
            }
            else if (!stateDetail)
            {
                this.Size = new Size(500, 410);
                stateDetail = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ErrorMSG.Open = false;
            this.Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // However the dialog was closed (OK or the title bar), later errors may show theirs.
            ErrorMSG.Open = false;
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                ErrorMSG.Open = false;
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// txtDetail sits at y=190 while the client area is 171 high, so it stays hidden until
        /// btnDetail_Click makes the form taller.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocalizedExceptionMessageForm));
            this.txtDefault = new System.Windows.Forms.TextBox();
            this.btnDetail = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtDetail = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtDefault
            // 
            this.txtDefault.Location = new System.Drawing.Point(6, 6);
            this.txtDefault.Multiline = true;
            this.txtDefault.Name = "txtDefault";
            this.txtDefault.ReadOnly = true;
            this.txtDefault.Size = new System.Drawing.Size(480, 120);
            this.txtDefault.TabIndex = 0;
            // 
            // btnDetail
            // 
            this.btnDetail.Location = new System.Drawing.Point(7, 142);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new System.Drawing.Size(75, 23);
            this.btnDetail.TabIndex = 1;
            this.btnDetail.Text = "Detail >>";
            this.btnDetail.UseVisualStyleBackColor = true;
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(411, 141);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtDetail
            // 
            this.txtDetail.Location = new System.Drawing.Point(6, 190);
            this.txtDetail.Multiline = true;
            this.txtDetail.Name = "txtDetail";
            this.txtDetail.ReadOnly = true;
            this.txtDetail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDetail.Size = new System.Drawing.Size(480, 180);
            this.txtDetail.TabIndex = 0;
            // 
            // LocalizedExceptionMessageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 171);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnDetail);
            this.Controls.Add(this.txtDetail);
            this.Controls.Add(this.txtDefault);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LocalizedExceptionMessageForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CALDEMEX Pro Error";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
