namespace Rensato.Jaltetia.App.Common.BaseForms {
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win.UltraWinTabControl;
    
    public class DesignForm : Form {
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseDesignForm_Toolbars_Dock_Area_Left;

        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseDesignForm_Toolbars_Dock_Area_Right;

        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseDesignForm_Toolbars_Dock_Area_Top;

        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseDesignForm_Toolbars_Dock_Area_Bottom;

        public UltraToolbarsManager toolBarManager;

        protected UltraTabSharedControlsPage _pnlBase;

        protected UltraTabStripControl tabctrlBase;

        private Infragistics.Win.Appearance appearance1;

        private Infragistics.Win.Appearance appearance2;

        private Infragistics.Win.Appearance appearance3;

        private System.ComponentModel.IContainer components = null;

        public DesignForm() {
            this.InitializeComponent();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarManager)).BeginInit();
            this.toolBarManager.ShowQuickCustomizeButton = false;
            this.toolBarManager.LockToolbars = true;
            this.toolBarManager.RuntimeCustomizationOptions = ((Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions)(Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None));
            this.toolBarManager.AutoGenerateKeyTips = false;
            this.toolBarManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.toolBarManager.MiniToolbar.AutoShow = Infragistics.Win.UltraWinToolbars.MiniToolbarAutoShow.Never;
            ((System.ComponentModel.ISupportInitialize)(this.toolBarManager)).EndInit();
        }

        protected override void OnClosing(CancelEventArgs e) {
            base.OnClosing(e);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.appearance1 = new Infragistics.Win.Appearance();
            this.appearance2 = new Infragistics.Win.Appearance();
            this.appearance3 = new Infragistics.Win.Appearance();
            this._BaseDesignForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.toolBarManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._BaseDesignForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseDesignForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseDesignForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.tabctrlBase = new Infragistics.Win.UltraWinTabControl.UltraTabStripControl();
            this._pnlBase = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabctrlBase)).BeginInit();
            this.tabctrlBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // _BaseDesignForm_Toolbars_Dock_Area_Left
            // 
            this._BaseDesignForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseDesignForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (191)))), ((int) (((byte) (219)))), ((int) (((byte) (255)))));
            this._BaseDesignForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._BaseDesignForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseDesignForm_Toolbars_Dock_Area_Left.InitialResizeAreaExtent = 8;
            this._BaseDesignForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 30);
            this._BaseDesignForm_Toolbars_Dock_Area_Left.Name = "_BaseDesignForm_Toolbars_Dock_Area_Left";
            this._BaseDesignForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(8, 562);
            this._BaseDesignForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.toolBarManager;
            // 
            // toolBarManager
            // 
            this.toolBarManager.DesignerFlags = 1;
            this.toolBarManager.DockWithinContainer = this;
            this.toolBarManager.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.toolBarManager.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.StandardSkinned;
            this.toolBarManager.IsGlassSupported = false;
            this.toolBarManager.ShowQuickCustomizeButton = false;
            this.toolBarManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2010;
            // 
            // _BaseDesignForm_Toolbars_Dock_Area_Right
            // 
            this._BaseDesignForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseDesignForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (191)))), ((int) (((byte) (219)))), ((int) (((byte) (255)))));
            this._BaseDesignForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._BaseDesignForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseDesignForm_Toolbars_Dock_Area_Right.InitialResizeAreaExtent = 8;
            this._BaseDesignForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(792, 30);
            this._BaseDesignForm_Toolbars_Dock_Area_Right.Name = "_BaseDesignForm_Toolbars_Dock_Area_Right";
            this._BaseDesignForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(8, 562);
            this._BaseDesignForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.toolBarManager;
            // 
            // _BaseDesignForm_Toolbars_Dock_Area_Top
            // 
            this._BaseDesignForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseDesignForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (191)))), ((int) (((byte) (219)))), ((int) (((byte) (255)))));
            this._BaseDesignForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._BaseDesignForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseDesignForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._BaseDesignForm_Toolbars_Dock_Area_Top.Name = "_BaseDesignForm_Toolbars_Dock_Area_Top";
            this._BaseDesignForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(800, 30);
            this._BaseDesignForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.toolBarManager;
            // 
            // _BaseDesignForm_Toolbars_Dock_Area_Bottom
            // 
            this._BaseDesignForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseDesignForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (191)))), ((int) (((byte) (219)))), ((int) (((byte) (255)))));
            this._BaseDesignForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._BaseDesignForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseDesignForm_Toolbars_Dock_Area_Bottom.InitialResizeAreaExtent = 8;
            this._BaseDesignForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 592);
            this._BaseDesignForm_Toolbars_Dock_Area_Bottom.Name = "_BaseDesignForm_Toolbars_Dock_Area_Bottom";
            this._BaseDesignForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(800, 8);
            this._BaseDesignForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.toolBarManager;
            // 
            // tabctrlBase
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Control;
            this.tabctrlBase.ActiveTabAppearance = appearance1;
            appearance2.BackColor = System.Drawing.SystemColors.Control;
            this.tabctrlBase.Appearance = appearance2;
            appearance3.BackColor = System.Drawing.SystemColors.Control;
            this.tabctrlBase.ClientAreaAppearance = appearance3;
            this.tabctrlBase.Controls.Add(this._pnlBase);
            this.tabctrlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabctrlBase.ImageTransparentColor = System.Drawing.Color.White;
            this.tabctrlBase.Location = new System.Drawing.Point(8, 30);
            this.tabctrlBase.Name = "tabctrlBase";
            this.tabctrlBase.SharedControlsPage = this._pnlBase;
            this.tabctrlBase.Size = new System.Drawing.Size(784, 562);
            this.tabctrlBase.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2010;
            this.tabctrlBase.TabIndex = 0;
            this.tabctrlBase.UseAppStyling = false;
            // 
            // _pnlBase
            // 
            this._pnlBase.Location = new System.Drawing.Point(0, 0);
            this._pnlBase.Name = "_pnlBase";
            this._pnlBase.Size = new System.Drawing.Size(784, 562);
            // 
            // DesignForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.tabctrlBase);
            this.Controls.Add(this._BaseDesignForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._BaseDesignForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._BaseDesignForm_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._BaseDesignForm_Toolbars_Dock_Area_Top);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Name = "DesignForm";
            ((System.ComponentModel.ISupportInitialize)(this.toolBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabctrlBase)).EndInit();
            this.tabctrlBase.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
