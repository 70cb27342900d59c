/*
 * Shows every visitor from the data provider as a child of one root node, lets the user search the
 * names, and hands the chosen visitor back through SelectedVisitor. The constructor wires the
 * handlers, stores the provider, fills the tree and then sets the tab order. Each node's key holds
 * the visitor id as text. Selecting a node makes the AfterSelect handler reload that visitor by id
 * into _selectedVisitor. A search first checks the word, then selects every node whose text
 * contains it and makes the first match the active node. OK sets DialogResult.OK so the caller can
 * read SelectedVisitor.
 */
using System;
using System.Windows.Forms;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.App.Common.BaseForms;
using Rensato.Jaltetia.App.Common.Properties;
using Rensato.Jaltetia.Api.Model;
using Infragistics.Win;
using System.Drawing;
using System.Resources;
using Infragistics.Win.UltraWinTree;
using Rensato.Jaltetia.Common.Util.Data;
using Rensato.Jaltetia.Common.Controls.MessageBox;
using Rensato.Jaltetia.Common.Util.Functions;


namespace Rensato.Jaltetia.App.Common.CommonForms.Search
{
    public class VisitorTree : BaseForm
    {
        #region Attribute

        public string _treeKey;

        private Visitor _selectedVisitor;

        #endregion

        #region Constructors

        public VisitorTree(IJaltetiaDataProvider dataProvider) : this(dataProvider, null)
        {
            
        }

        int _dtCount = 0;
        System.Data.DataTable _dtVisitor = null;

        string _tbxText = string.Empty;

        /// <summary>
        /// The Constructor
        /// </summary>
        /// <param name="dataProvider">The data provider.</param>
        /// <param name="treeKey">The tree Key</param>
        public VisitorTree(IJaltetiaDataProvider dataProvider, string treeKey = "")
        {
            InitializeComponent();

            MenuId = "Cmn_VisitorSearch";

            btnOk.Click += btnOk_Click;
            btnCancel.Click += btnCancel_Click;
            btnSearch.Click += btnSearch_Click;

            _tree.AfterSelect += trVisitorAfterSelected;

            _jaltetiaClient = dataProvider;

            tbxSearchVisitorName.KeyPress += tbxVisitorName_KeyPress;

            _tree.SelectionBehavior = SelectionBehavior.UseOverride;

            // This starting value means a caller that never sees a selection event gets an empty
            // Visitor rather than null.
            _selectedVisitor = new Visitor();

            // The tree is filled only after _jaltetiaClient is set, since FillVisitorTree and the
            // AfterSelect handler both read it.
            FillVisitorTree();
            // Runs after the designer code and replaces its tab indexes, giving the order tree,
            // search box, search button, Cancel, OK.
            InitializeTabControl();

            Icon = Resources.SearchIcon;
        }

        private void InitializeTabControl()
        {
            _tree.TabIndex = 1;
            tbxSearchVisitorName.TabIndex = 2;
            btnSearch.TabIndex = 3;
            btnCancel.TabIndex = 5;
            btnOk.TabIndex = 6;
        }

        #endregion

        #region Private methods
        /// <summary>
        /// This method is used to fill the visitor tree with all available visitors.
        /// </summary>
        private void FillVisitorTree()
        {
            _tree.Nodes.Clear();
            _tree.BeginUpdate();

            try
            {
                // The root is added before the provider is called, so _tree.Nodes[0] exists even
                // when GetAll throws or returns null. The final selection and the search both
                // depend on that. Its key "0" is parsed like any visitor key when it is selected.
                UltraTreeNode rootNode = new UltraTreeNode("0", SysVariable.Localizer.GetLocalizedForm("Cmn_All"));
                rootNode.LeftImages.Add(SysResource.GetBitmapByName("mn_company.png"));

                _tree.Nodes.Add(rootNode);

                var dataList = _jaltetiaClient.GetAll<Visitor>(true);
                if (dataList != null)
                {
                    foreach (Visitor data in dataList)
                    {
                        var node = new UltraTreeNode();
                        // The key is the id as text, which trVisitorAfterSelected turns back into
                        // an int with Convert.ToInt32. The Tag object is not read again, because
                        // selection reloads the visitor by id.
                        node.Key = data.id.ToString();
                        node.Text = data.name;
                        node.Tag =data;

                        node.LeftImages.Add(SysResource.GetBitmapByName("mn_cardholder.png"));

                        _tree.Nodes[0].Nodes.Add(node);
                    }
                }
            }
            catch (Exception er)
            {
                // The exception is only shown and then swallowed, so the EndUpdate, ExpandAll and
                // root selection below still run.
                MessageBox.Show(er.ToString());
            }

            _tree.EndUpdate();

            _tree.ExpandAll();

            _tree.Nodes[0].Selected = true;
        }

        /// <summary>
        /// This method is used to select the visitor nodes whose names match the search text
        /// </summary>
        private void SearchVisitor()
        {
            // Earlier matches and the active node are cleared first, so a new search never leaves
            // old results selected.
            _tree.SelectedNodes.Clear();
            _tree.ActiveNode = null;
            // Only the empty string is skipped here. A whitespace-only word still reaches
            // FindAndHighLightNode, which returns without selecting anything.
            if (tbxSearchVisitorName.Text!="")
            {
                try
                {
                    FindAndHighLightNode(_tree.Nodes[0], tbxSearchVisitorName.Text);

                    if (_tree.SelectedNodes.Count > 0)
                    {
                        // Makes the first match in the selection collection the active node.
                        _tree.ActiveNode = _tree.SelectedNodes[0];
                    }
                }
                catch (Exception)
                {
                   
                }

             
            }
           
        }

        /// <summary>
        /// Walks the tree depth first, testing a node before its children, and starts at the root,
        /// so the localized "all" text is tested too. The match is a case-insensitive substring:
        /// for example, "an" selects both "Dan" and "ANNA".
        /// </summary>
        private void FindAndHighLightNode(UltraTreeNode node, string searchKey)
        {
            if (null == node || string.IsNullOrWhiteSpace(searchKey))
            {
                return;
            }

            if (node.Text.IndexOf(searchKey, StringComparison.OrdinalIgnoreCase) != -1)
            {
                node.Selected = true;
            }

            if (node.Nodes != null && node.Nodes != null)
            {
                foreach (UltraTreeNode item in node.Nodes)
                {
                    FindAndHighLightNode(item, searchKey);
                }
            }
        }

        #endregion

        #region Event

        /// <summary>
        /// This method is used to confirm the selected visitor and return to the parent form.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void trVisitorAfterSelected(object sender, EventArgs e)
        {
            if (_tree.SelectedNodes != null && _tree.SelectedNodes.Count > 0)
            {
                // Only the first selected node counts. The root's key "0" asks the provider for id
                // 0.
                Visitor visitor = _jaltetiaClient.GetById<Visitor>(Convert.ToInt32(_tree.SelectedNodes[0].Key));
                if (visitor == null)
                {
                    // A missing visitor sets the result to null rather than keeping the previous
                    // one, so after OK SelectedVisitor can be null.
                    _selectedVisitor = null;
                    return;
                }
                _selectedVisitor = visitor;
            }
        }

        /// <summary>
        /// This method is used to validate the search word and highlight the matching visitors.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // An invalid word shows a localized warning and puts focus back in the box, and no
            // search runs.
            if (Func.SearchWordValidate(Func.ConvStr(tbxSearchVisitorName.Text)) == false)
            {
                CaldemexMessage caldemexMessage = new CaldemexMessage(CaldemexMessage.MessageType.Warning, SysVariable.Localizer.GetLocalizableMessage("Wrn_SearchWord_Format").ToString());
                CaldemexMessageBox.Show(caldemexMessage);
                tbxSearchVisitorName.Focus();
                return;
            }

            SearchVisitor();
        }

        /// <summary>
        /// This method is used to close the form.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // When the form is shown modally, closing it this way leaves DialogResult as Cancel,
            // so the caller can ignore SelectedVisitor.
            Close();
        }

        /// <summary>
        /// This method is used to search the visitor tree when the Enter key is pressed
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">e</param>
        void tbxVisitorName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter searches as the search button does, with its check of the search word.
            if (e.KeyChar == (char)Keys.Return) btnSearch_Click(sender, e);
        }

        #endregion

        #region Members

        /// <summary>
        /// Gets or sets the selected visitor.
        /// </summary>
        /// <value>
        /// The selected visitor.
        /// </value>
        public Visitor SelectedVisitor
        {
            set => _selectedVisitor = value;
            get => _selectedVisitor;
        }
        #endregion

        #region ILocalizable メンバ

        /// <summary>
        /// This method is used to localize the labels of the form.
        /// </summary>
        /// <param name="localizer">localizer</param>
        public override void Localize(Rensato.Jaltetia.Common.Util.Localization.ILocalizer localizer)
        {
            // The base class localizes first, then this form sets its own label, button and title
            // texts.
            base.Localize(localizer);

            lblEmployName.Text = localizer.GetLocalizedForm("Cmn_Visitor_Name");
            btnCancel.Text = localizer.GetLocalizedForm("Cmn_Cancel");
            btnOk.Text = localizer.GetLocalizedForm("Cmn_Ok");
            Text = localizer.GetLocalizedForm("Task_RegVisitor_3");
        }

        #endregion

        #region リソースの解放

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, if one was created, before the base form releases
            // its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this._override1 = new Infragistics.Win.UltraWinTree.Override();
            this.appearance1 = new Infragistics.Win.Appearance();
            this.appearance2 = new Infragistics.Win.Appearance();
            this._tree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.lblEmployName = new Infragistics.Win.Misc.UltraLabel();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.btnSearch = new Infragistics.Win.Misc.UltraButton();
            this.tbxSearchVisitorName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tblPnlBase = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.pnlBase = new Infragistics.Win.Misc.UltraPanel();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarManager)).BeginInit();
            this._pnlBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabctrlBase)).BeginInit();
            this.tabctrlBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._tree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxSearchVisitorName)).BeginInit();
            this.tblPnlBase.SuspendLayout();
            this.pnlBase.ClientArea.SuspendLayout();
            this.pnlBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBarManager
            // 
            this.toolBarManager.MenuSettings.ForceSerialization = true;
            this.toolBarManager.MiniToolbar.AutoShow = Infragistics.Win.UltraWinToolbars.MiniToolbarAutoShow.Never;
            this.toolBarManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            // 
            // _pnlBase
            // 
            this._pnlBase.Controls.Add(this.pnlBase);
            this._pnlBase.Size = new System.Drawing.Size(458, 558);
            // 
            // tabctrlBase
            // 
            this.tabctrlBase.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlBase,
            this.pnlBase,
            this.pnlBase,
            this.pnlBase,
            this.pnlBase,
            this.pnlBase,
            this.pnlBase});
            this.tabctrlBase.Size = new System.Drawing.Size(458, 558);
            this.tabctrlBase.TabPageMargins.ForceSerialization = true;
            // 
            // _tree
            // 
            this.tblPnlBase.SetColumnSpan(this._tree, 9);
            this._tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tree.FullRowSelect = true;
            this._tree.HideSelection = false;
            this._tree.Location = new System.Drawing.Point(5, 3);
            this._tree.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this._tree.Name = "_tree";
            this._override1.NodeSpacingBefore = 3;
            this._override1.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
            this._override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this._tree.Override = this._override1;
            this._tree.Size = new System.Drawing.Size(448, 465);
            this._tree.TabIndex = 0;
            // 
            // lblEmployName
            // 
            this.appearance2.BackColor = System.Drawing.Color.Transparent;
            this.appearance2.TextVAlignAsString = "Middle";
            this.lblEmployName.Appearance = this.appearance2;
            this.lblEmployName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEmployName.Location = new System.Drawing.Point(8, 484);
            this.lblEmployName.Name = "lblEmployName";
            this.lblEmployName.Size = new System.Drawing.Size(104, 24);
            this.lblEmployName.TabIndex = 1;
            this.lblEmployName.Text = "lblEmployName";
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.Location = new System.Drawing.Point(251, 526);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(94, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "btnCancel";
            // 
            // btnOk
            // 
            this.tblPnlBase.SetColumnSpan(this.btnOk, 3);
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOk.Location = new System.Drawing.Point(356, 526);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(94, 24);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "btnOk";
            // 
            // btnSearch
            // 
            this.appearance1.Image = Rensato.Jaltetia.App.Common.Properties.Resources.search;
            this.appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btnSearch.Appearance = this.appearance1;
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSearch.Location = new System.Drawing.Point(416, 484);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(34, 24);
            this.btnSearch.TabIndex = 2;
            // 
            // tbxSearchVisitorName
            // 
            this.tbxSearchVisitorName.AutoSize = false;
            this.tblPnlBase.SetColumnSpan(this.tbxSearchVisitorName, 6);
            this.tbxSearchVisitorName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxSearchVisitorName.Location = new System.Drawing.Point(118, 484);
            this.tbxSearchVisitorName.Name = "tbxSearchVisitorName";
            this.tbxSearchVisitorName.Size = new System.Drawing.Size(287, 24);
            this.tbxSearchVisitorName.TabIndex = 6;
            // 
            // tblPnlBase
            // 
            this.tblPnlBase.ColumnCount = 9;
            this.tblPnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tblPnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblPnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tblPnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblPnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tblPnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tblPnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tblPnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblPnlBase.Controls.Add(this.pnlLine, 0, 3);
            this.tblPnlBase.Controls.Add(this._tree, 0, 0);
            this.tblPnlBase.Controls.Add(this.btnOk, 6, 4);
            this.tblPnlBase.Controls.Add(this.tbxSearchVisitorName, 1, 2);
            this.tblPnlBase.Controls.Add(this.btnSearch, 8, 2);
            this.tblPnlBase.Controls.Add(this.lblEmployName, 0, 2);
            this.tblPnlBase.Controls.Add(this.btnCancel, 4, 4);
            this.tblPnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPnlBase.Location = new System.Drawing.Point(0, 0);
            this.tblPnlBase.Name = "tblPnlBase";
            this.tblPnlBase.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.tblPnlBase.RowCount = 5;
            this.tblPnlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPnlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tblPnlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblPnlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.tblPnlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblPnlBase.Size = new System.Drawing.Size(458, 558);
            this.tblPnlBase.TabIndex = 39;
            // 
            // pnlLine
            // 
            this.pnlLine.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tblPnlBase.SetColumnSpan(this.pnlLine, 9);
            this.pnlLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLine.Location = new System.Drawing.Point(5, 516);
            this.pnlLine.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(448, 2);
            this.pnlLine.TabIndex = 41;
            // 
            // pnlBase
            // 
            this.pnlBase.ClientArea.Controls.Add(this.tblPnlBase);
            this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBase.Location = new System.Drawing.Point(0, 0);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new System.Drawing.Size(458, 558);
            this.pnlBase.TabIndex = 40;
            // 
            // VisitorTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(466, 588);
            this.MinimumSize = new System.Drawing.Size(450, 550);
            this.Name = "VisitorTree";
            this.Text = "EmployeeTree";
            ((System.ComponentModel.ISupportInitialize)(this.toolBarManager)).EndInit();
            this._pnlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabctrlBase)).EndInit();
            this.tabctrlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._tree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxSearchVisitorName)).EndInit();
            this.tblPnlBase.ResumeLayout(false);
            this.pnlBase.ClientArea.ResumeLayout(false);
            this.pnlBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraButton btnOk;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraLabel lblEmployName;
        /// <summary>
        /// Uses option-button nodes with single selection, as set by _override1 in
        /// InitializeComponent.
        /// </summary>
        private Infragistics.Win.UltraWinTree.UltraTree _tree;
        private Infragistics.Win.Misc.UltraButton btnSearch;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbxSearchVisitorName;
        /// <summary>
        /// A grid of nine columns and five rows. Row 0 holds the tree across all columns, row 2 the
        /// label, search box and search button, row 3 a thin separator line, and row 4 the Cancel
        /// and OK buttons.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tblPnlBase;
        private System.Windows.Forms.Panel pnlLine;
        private Infragistics.Win.Misc.UltraPanel pnlBase;
        private Infragistics.Win.Appearance appearance1;
        private Infragistics.Win.Appearance appearance2;
        private Infragistics.Win.UltraWinTree.Override _override1;

        #endregion
    }
}
