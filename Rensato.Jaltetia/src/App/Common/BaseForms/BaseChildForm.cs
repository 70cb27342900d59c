/*
 * A base child form that builds and runs an Infragistics toolbar for derived forms, localizes tool
 * captions, and routes tool clicks. The constructor lays out the two toolbars in toolBarManager,
 * and derived forms then add tools by ToolType through AddToolInToolBar. On Load, the form
 * subscribes MainTool_Click and appends a close button, so that button follows any tools added in
 * derived constructors. Clicks on Tool_Help open a localized help topic, Tool_Close closes the
 * form, and any other key is passed to CustomToolAction. OnClosing unsubscribes the click handler
 * once the close is not cancelled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using System.Drawing;
using Rensato.Jaltetia.Common.Util.Localization;
using Rensato.Jaltetia.Common.Util.QueryHelper;
using Rensato.Jaltetia.Common.Util.Data;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Rensato.Jaltetia.App.Common.Action;

namespace Rensato.Jaltetia.App.Common.BaseForms
{
    public class BaseChildForm : Rensato.Jaltetia.App.Common.BaseForms.BaseForm
    {
        public enum ToolType : byte
        {
            ImageAndTextButton, ImageButton, StateButton, GridCombo, ComboBox, SpringBlank, PopupMenu, BlankLabel,
            GroupButton
        }

        /// <summary>
        /// Positions in toolBarManager.Toolbars. UseMenuBar decides whether the toolbar at position
        /// 0 or the one at position 1 acts as the main menu bar.
        /// </summary>
        private const int INDEX_MAINMENUBAR = 0;
        private const int INDEX_MAINTOOLBAR = 1;
        /// <summary>
        /// Used as the help topic source only when MenuId is null. Its first five characters are
        /// dropped and every "_3" is removed.
        /// </summary>
        protected string strSearchMenuID;

        #region [ Custom Action ]
        /// <summary>
        /// Raised for every clicked tool key other than Tool_Help and Tool_Close, with the key and
        /// MenuId.
        /// </summary>
        protected event ActionHandlerHavingResult CustomToolAction;
        /// <summary>
        /// Raised before the help file opens when Tool_Help is clicked.
        /// </summary>
        protected event ActionHandler HelpRequested;
        #endregion

        /// <summary>
        /// Field initializers run before the constructor body, so SetToolbarLayout in the
        /// constructor always sees false.
        /// </summary>
        protected bool _useMenuBar = false;

        #region [ Constructor ]
        public BaseChildForm()
        {
            InitializeComponent();

            // With _useMenuBar still false, this makes INDEX_MAINTOOLBAR the docked row 0 main
            // menu bar and hides INDEX_MAINMENUBAR in row 1.
            SetToolbarLayout();
            this.toolBarManager.Toolbars[INDEX_MAINMENUBAR].Settings.FillEntireRow = DefaultableBoolean.True;
            this.toolBarManager.Toolbars[INDEX_MAINMENUBAR].ShowInToolbarList = false;

            this.toolBarManager.Toolbars[INDEX_MAINTOOLBAR].Settings.PaddingBottom = 4;
            this.toolBarManager.Toolbars[INDEX_MAINTOOLBAR].Settings.PaddingTop = 4;
            this.toolBarManager.Toolbars[INDEX_MAINTOOLBAR].Settings.ToolSpacing = 4;
            this.toolBarManager.Toolbars[INDEX_MAINTOOLBAR].Settings.FillEntireRow = DefaultableBoolean.True;
            this.toolBarManager.Toolbars[INDEX_MAINTOOLBAR].Settings.UseLargeImages = DefaultableBoolean.True;
            this.toolBarManager.Toolbars[INDEX_MAINTOOLBAR].Settings.CaptionPlacement = TextPlacement.RightOfImage;
            this.toolBarManager.Toolbars[INDEX_MAINTOOLBAR].ShowInToolbarList = false;
            this.toolBarManager.Toolbars[INDEX_MAINTOOLBAR].IsMainMenuBar = true;

            // Subscribing here rather than in the constructor defers the close button and click
            // wiring until derived constructors have added their tools.
            this.Load += new EventHandler(BaseChildForm_Load);

            KeyPreview = true;
            this.KeyUp += new KeyEventHandler(BaseChildForm_KeyUp);
        }
        #endregion

        protected override void OnClosing(CancelEventArgs e)
        {
            // Base handlers run first and may set e.Cancel.
            base.OnClosing(e);
            // A cancelled close leaves the form working.
            if (e.Cancel) return;
            // A new delegate with the same target and method compares equal, so this removes the
            // handler added in BaseChildForm_Load.
            this.toolBarManager.ToolClick -= new ToolClickEventHandler(MainTool_Click);
        }

        private void BaseChildForm_Load(object sender, EventArgs e)
        {
            this.toolBarManager.ToolClick += new ToolClickEventHandler(MainTool_Click);
            // Marked as first in group so it is separated from the tools added before it.
            AddToolInToolBar("Tool_Close", ToolType.ImageButton,
                SysResource.GetBitmapByName("tl_close.png"), true);
        }

        /// <summary>
        /// Exactly one of the two toolbars is the main menu bar and sits in row 0. The menu bar
        /// toolbar is visible only when _useMenuBar is true.
        /// </summary>
        private void SetToolbarLayout()
        {
            this.toolBarManager.Toolbars[INDEX_MAINTOOLBAR].IsMainMenuBar = !_useMenuBar;
            this.toolBarManager.Toolbars[INDEX_MAINTOOLBAR].DockedRow = !_useMenuBar ? 0 : 1;

            this.toolBarManager.Toolbars[INDEX_MAINMENUBAR].IsMainMenuBar = _useMenuBar;
            this.toolBarManager.Toolbars[INDEX_MAINMENUBAR].DockedRow = _useMenuBar ? 0 : 1;
            this.toolBarManager.Toolbars[INDEX_MAINMENUBAR].Visible = _useMenuBar;
        }

        protected void AddToolInToolBar(string id, ToolType type, Image icon)
        {
            AddToolInToolBar(id, type, icon, false);
        }

        /// <summary>
        /// Overloads fill in defaults: no parent popup, isFirstInGroup false, and no option set.
        /// </summary>
        protected void AddToolInToolBar(string id, ToolType type, Image icon, bool isFirstInGroup)
        {
            AddToolInToolBar(id, null, type, icon, isFirstInGroup, null);
        }

        protected void AddToolInToolBar(string id, ToolType type, Image icon, bool isFirstInGroup, string optionset)
        {
            AddToolInToolBar(id, null, type, icon, isFirstInGroup, optionset);
        }

        protected void AddToolInToolBar(string id, string parentIdOfPopupTool, ToolType type, Image icon)
        {
            AddToolInToolBar(id, parentIdOfPopupTool, type, icon, false, null);
        }

        protected void AddToolInToolBar(string id, string parentIdOfPopupTool, ToolType type, Image icon,
            bool isFirstInGroup, string optionset)
        {
            // The id is the key for both the shared tool and its toolbar instance, and it is the
            // key that MainTool_Click and Localize switch on.
            if (id == null) throw new ArgumentException("Tool-ID cannot be null.", "id");

            ToolBase mainTool = null;
            // Every named ToolType member has a case. optionset is read only by GroupButton.
            switch (type)
            {
                case ToolType.ImageAndTextButton:
                    mainTool = new ButtonTool(id);
                    mainTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
                    break;
                case ToolType.ImageButton:
                    mainTool = new ButtonTool(id);
                    mainTool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnToolbars;
                    break;
                case ToolType.StateButton:
                    mainTool = new StateButtonTool(id) { MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage };
                    break;
                case ToolType.GridCombo:
                    var containerTool1 = new ControlContainerTool(id);
                    containerTool1.Control = new UltraCombo
                    {
                        DropDownStyle = UltraComboStyle.DropDownList,
                        DisplayStyle = EmbeddableElementDisplayStyle.Standard
                    };
                    mainTool = containerTool1;
                    break;
                case ToolType.ComboBox:
                    mainTool = new ComboBoxTool(id) { DropDownStyle = DropDownStyle.DropDownList };
                    break;
                case ToolType.SpringBlank:
                    var containerTool2 = new ControlContainerTool(id);
                    containerTool2.SharedProps.Spring = true;
                    mainTool = containerTool2;
                    break;
                case ToolType.PopupMenu:
                    mainTool = new PopupMenuTool(id);
                    break;
                case ToolType.BlankLabel:
                    var labelTool = new LabelTool(id);
                    labelTool.SharedProps.Width = 176;
                    mainTool = labelTool;
                    break;

                // Buttons that share an option set act as one group. optionset is used as a key
                // into toolBarManager.OptionSets.
                case ToolType.GroupButton:
                    mainTool = new StateButtonTool(id)
                    {
                        MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage,
                        OptionSet = this.toolBarManager.OptionSets[optionset]
                    };
                    break;
            }
            if (icon != null)
            {
                // Only the large image is set, which matches UseLargeImages on the main toolbar.
                mainTool.SharedProps.AppearancesLarge.Appearance.Image = icon;
            }

            // The tool is registered once on the manager, then placed on a toolbar or popup as an
            // instance that refers back to it by id.
            this.toolBarManager.Tools.Add(mainTool);

            ToolBase tool;
            if (parentIdOfPopupTool == null)
            {
                tool = this.toolBarManager.Toolbars[INDEX_MAINTOOLBAR].Tools.AddTool(id);
            }
            else
            {
                // The parent must already be registered, so a PopupMenu tool has to be added
                // before its children. By this point mainTool is already in toolBarManager.Tools,
                // even when the throw below runs.
                var popupMenu = this.toolBarManager.Tools[parentIdOfPopupTool] as PopupMenuTool;
                if (popupMenu != null)
                {
                    tool = popupMenu.Tools.AddTool(id);
                }
                else
                {
                    throw new ArgumentException("Type of parent tool is must be PopupMenuTool.", parentIdOfPopupTool);
                }
            }
            // Set on the instance only, so the same tool placed elsewhere keeps its own grouping.
            tool.InstanceProps.IsFirstInGroup = isFirstInGroup;
        }

        public override void Localize(ILocalizer localizer)
        {
            base.Localize(localizer);

            // Covers every tool registered at this moment. Tools added later keep their captions
            // until Localize runs again.
            foreach (ToolBase t in this.toolBarManager.Tools)
            {
                t.SharedProps.Caption = localizer.GetLocalizedForm(t.Key);
            }
        }

        private void LaunchHelpFile(string strMenuId)
        {
            string help_file = @"WordDocuments\111starwatchstandard.htm";
            string dir_help = "";
            string dir_path = Application.StartupPath + "\\HELP";

            // Any language other than KOR_LANG falls back to the US manual.
            if (SysVariable.Localizer.DefaultLanguageType.ToString() == "KOR_LANG")
            {
                dir_help = dir_path + @"\STARWATCH_STANDARD_MANUAL_KR.chm";
            }
            else
            {
                dir_help = dir_path + @"\STARWATCH_STANDARD_MANUAL_US.chm";
            }

            try
            {
                // The key "1011" opens the default topic. Any other key maps to
                // WordDocuments\{key}.htm, for example "HolidaySub" becomes
                // "WordDocuments\RegHoliday.htm".
                if (strMenuId == "1011")
                {
                    Help.ShowHelp(this, dir_help, help_file);
                }
                else
                {
                    if (strMenuId == "HolidaySub") strMenuId = "RegHoliday";
                    help_file = string.Format("WordDocuments\\{0}.htm", strMenuId);
                    Help.ShowHelp(this, dir_help, help_file);
                }
            }
            catch (Exception ex)
            {
                // A failure is reported with the .chm path so the missing or broken file can be
                // found.
                if (ex.Message.Length > 0)
                {
                    MessageBox.Show(ex.Message + "\n" + dir_help);
                }
            }
        }

        protected void MainTool_Click(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "Tool_Help":
                    // Copying the event to a local before the null check keeps a handler removed
                    // in between from being invoked as null.
                    var handler1 = HelpRequested;
                    if (handler1 != null) ActionExcutor.ExecuteAction(handler1, e.Tool.Key);

                    // Remove(0, 5) needs at least five characters and throws outside the try in
                    // LaunchHelpFile. For example, "xxxxxRegHoliday_3" from strSearchMenuID
                    // becomes "RegHoliday". With neither id set, the default topic "1011" is used.
                    if (MenuId != null) LaunchHelpFile(MenuId.Remove(0, 5));
                    else if (MenuId == null && strSearchMenuID != null)
                        LaunchHelpFile(strSearchMenuID.Remove(0, 5).Replace("_3", ""));
                    else
                        LaunchHelpFile("1011");
                    break;
                case "Tool_Close":
                    if (Name != "MainFrame") // 홈 메뉴는 Close() 허용 안함.
                    {
                        Close();
                    }
                    break;
                default:
                {
                    var handler2 = CustomToolAction;
                    // MenuId is passed along so a shared handler can tell which menu the form
                    // belongs to.
                    if (handler2 != null) ActionExcutor.ExecuteAction(handler2, e.Tool.Key, MenuId);
                }
                    break;
            }
        }

        private void BaseChildForm_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    break;
            }
        }

        [DefaultValue(false)]
        public bool UseMenuBar
        {
            get { return _useMenuBar; }
            set
            {
                // Re-layout runs only on an actual change, so setting the same value has no
                // effect.
                if (_useMenuBar != value)
                {
                    _useMenuBar = value;
                    SetToolbarLayout();
                }
            }
        }

        /// <summary>
        /// The base form always reports itself as new. Derived forms override this to report
        /// otherwise.
        /// </summary>
        [DefaultValue(true)]
        public virtual bool IsNew
        {
            get { return true; }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용되는 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 디자이너에서 생성한 코드입니다.
        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 =
                new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainToolBarReserved");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 =
                new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainMenuBarReserved");
            ((System.ComponentModel.ISupportInitialize) (this.toolBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.tabctrlBase)).BeginInit();
            this.tabctrlBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBarManager
            // 
            this.toolBarManager.MenuSettings.ForceSerialization = true;
            this.toolBarManager.MiniToolbar.AutoShow = Infragistics.Win.UltraWinToolbars.MiniToolbarAutoShow.Never;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.Text = "MainToolBarReserved";
            ultraToolbar2.DockedColumn = 0;
            ultraToolbar2.DockedRow = 1;
            ultraToolbar2.IsMainMenuBar = true;
            ultraToolbar2.Text = "MainMenuBarReserved";
            this.toolBarManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[]
            {
                ultraToolbar1,
                ultraToolbar2
            });
            this.toolBarManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            // 
            // _pnlBase
            // 
            this._pnlBase.Size = new System.Drawing.Size(848, 679);
            // 
            // tabctrlBase
            // 
            this.tabctrlBase.Location = new System.Drawing.Point(8, 65);
            this.tabctrlBase.Size = new System.Drawing.Size(848, 679);
            this.tabctrlBase.TabPageMargins.ForceSerialization = true;
            // 
            // BaseChildForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(864, 752);
            this.Name = "BaseChildForm";
            ((System.ComponentModel.ISupportInitialize) (this.toolBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.tabctrlBase)).EndInit();
            this.tabctrlBase.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
