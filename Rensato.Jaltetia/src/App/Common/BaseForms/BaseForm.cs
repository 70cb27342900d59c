/*
 * Keeps a base window's title, font and tooltip display time in step with application-wide
 * settings. OnLoad copies the current font and tooltip delay, then subscribes to the shared
 * language, font and tooltip-delay events and to its own Load event. The Load handler sets the
 * localized title from MenuId. These subscriptions are removed when a close is not cancelled, and
 * again in Dispose. Derived forms can override Localize to translate their own controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.Common.Util.Functions;
using Rensato.Jaltetia.Common.Util.Localization;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;

namespace Rensato.Jaltetia.App.Common.BaseForms
{
    public class BaseForm : DesignForm, ILocalizable, IActableControl
    {
        protected string _taskId;
        protected string _menuId;
        protected IJaltetiaDataProvider _jaltetiaClient = null;
        /// <summary>
        /// Created in InitializeComponent and owned by components. Its AutoPopDelay is set in
        /// milliseconds.
        /// </summary>
        protected UltraToolTipManager toolTipManager;
        private IContainer components = null;

        #region Constructor

        public BaseForm()
        {
            InitializeComponent();
            this.CenterToParent();
        }

        #endregion

        #region Override event Method

        /// <summary>
        /// Unhooks from the application-wide events so that the closed form is no longer updated
        /// when the language, font or tooltip delay changes. A cancelled close keeps them.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // base.OnClosing runs first so that handlers can set Cancel; a cancelled close leaves
            // the form open, so it must keep receiving setting changes.
            if (e.Cancel) return;

            // Each -= builds a new delegate that equals the one added in OnLoad because target and
            // method match, so the earlier subscription is removed.
            this.Load -= new System.EventHandler(this.BaseForm_Load);
            SysVariable.Localizer.LanguageChanged -= new LocalizeEventHandler(Localizer_LanguageChanged);
            SysEnv.Application.FontChanged -= new EventHandler(Application_FontChanged);
            SysEnv.Application.ToolTipDelayTimeChanged -= new EventHandler(Application_ToolTipDelayTimeChanged);

            if (toolTipManager != null) { toolTipManager.Dispose(); }
        }

        protected override void OnLoad(EventArgs e)
        {
            this.Font = SysEnv.Application.Font;
            // The setting is in seconds, so 5 becomes 5000 milliseconds.
            toolTipManager.AutoPopDelay = SysEnv.Application.ToolTipDelayTime * 1000;    // 각 폼 Show시 설정된 값으로 조정
            
            // This must come before base.OnLoad: base.OnLoad raises Load, so BaseForm_Load runs
            // within this same call and sets the title.
            this.Load += new EventHandler(BaseForm_Load);
            SysVariable.Localizer.LanguageChanged += new LocalizeEventHandler(Localizer_LanguageChanged);
            SysEnv.Application.FontChanged += new EventHandler(Application_FontChanged);
            SysEnv.Application.ToolTipDelayTimeChanged += new EventHandler(Application_ToolTipDelayTimeChanged);

            base.OnLoad(e);
        }

        #endregion

        #region Event handling Method

        private void BaseForm_Load(object sender, EventArgs e)
        {
            Localize(SysVariable.Localizer);
        }

        #endregion
        #region ILocalizable members

        #region [각 폼에서 호출] 해당 화면언어 Localize 처리
        public virtual void Localize(ILocalizer localizer)
        {
            // A null MenuId gives an empty title. The title is read from SysVariable.Localizer,
            // not from the localizer argument.
            this.Text = (this.MenuId == null) ? string.Empty : SysVariable.Localizer.GetLocalizedForm(this.MenuId);
        }
        #endregion

        private void Localizer_LanguageChanged(object sender, LocalizeEventArgs e)
        {
            Localize(SysVariable.Localizer);
        }

        private void Application_FontChanged(object sender, EventArgs e)
        {
            this.Font = SysEnv.Application.Font;
        }

        private void Application_ToolTipDelayTimeChanged(object sender, EventArgs e)
        {
            // Uses the same seconds-to-milliseconds conversion as OnLoad, but reads
            // SysVariable.ToolTipDelayTime.
            toolTipManager.AutoPopDelay = SysVariable.ToolTipDelayTime * 1000;
        }

        #endregion

        #region IActableControl member

        public string TaskId
        {
            get { return _taskId; }
            // The value passes through Func.TrimEnd before it is stored, so the getter returns
            // that result rather than the assigned string.
            set { _taskId = Func.TrimEnd(value); }
        }

        public string MenuId
        {
            get { return _menuId; }
            set { _menuId = Func.TrimEnd(value); }
        }

        #endregion

        #region Override Method
        protected override void Dispose(bool disposing)
        {
            // Runs whether or not disposing is true, repeating the removals from OnClosing;
            // removing a handler that is not attached leaves the event unchanged.
            SysVariable.Localizer.LanguageChanged -= new LocalizeEventHandler(Localizer_LanguageChanged);
            SysEnv.Application.FontChanged -= new EventHandler(Application_FontChanged);
            SysEnv.Application.ToolTipDelayTimeChanged -= new EventHandler(Application_ToolTipDelayTimeChanged);

            // Disposing components also disposes toolTipManager, which was registered with it.
            if (disposing && (components != null)) { components.Dispose(); }

            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Configures the toolbar, panel and tab control inherited from DesignForm.
        /// AutoScaleMode.None keeps later Font assignments from rescaling control sizes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.toolBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabctrlBase)).BeginInit();
            this.tabctrlBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBarManager
            // 
            this.toolBarManager.MenuSettings.ForceSerialization = true;
            this.toolBarManager.MiniToolbar.AutoShow = Infragistics.Win.UltraWinToolbars.MiniToolbarAutoShow.Never;
            this.toolBarManager.ShowFullMenusDelay = 500;
            this.toolBarManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            // 
            // _pnlBase
            // 
            this._pnlBase.Size = new System.Drawing.Size(816, 638);
            // 
            // tabctrlBase
            // 
            this.tabctrlBase.Location = new System.Drawing.Point(8, 30);
            this.tabctrlBase.Size = new System.Drawing.Size(816, 638);
            this.tabctrlBase.TabPageMargins.ForceSerialization = true;
            // 
            // toolTipManager
            // 
            this.toolTipManager.ContainingControl = this;
            this.toolTipManager.ToolTipImage = Infragistics.Win.ToolTipImage.Info;
            // 
            // BaseForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(832, 676);
            this.Name = "BaseForm";
            ((System.ComponentModel.ISupportInitialize)(this.toolBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabctrlBase)).EndInit();
            this.tabctrlBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
