/*
 * Shows a modal picker that lists visitor card holders as a tree grouped by company and hands the
 * chosen one back to the caller. The constructor builds the whole tree once from the data
 * provider. After that, selection events keep _selectedVisitor in step with the selected node. The
 * search box and button select the first node whose text contains the typed word. OK and Cancel
 * then close the dialog, and the caller reads SelectedVisitor once ShowDialog returns.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Misc;
using Rensato.Jaltetia.Common.Controls.MessageBox;
using Rensato.Jaltetia.Common.Util.Data;
using Rensato.Jaltetia.Common.Util.Functions;
using Rensato.Jaltetia.Common.Util.Localization;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.Api.Model;
using Rensato.Jaltetia.App.Common.BaseForms;
using Rensato.Jaltetia.App.Common.Properties;

namespace Rensato.Jaltetia.App.Common.CommonForms.Search
{
    /// <summary>
    /// Callers should check for DialogResult.OK and then read SelectedVisitor, which is null
    /// whenever the root or a company node was selected.
    /// </summary>
    public class VisitorCardTree : Rensato.Jaltetia.App.Common.BaseForms.BaseForm
    {
        #region Fields

        public string _treeKey;

        private DataTable _dtVisitor = null;
        private VisitorCardHolder _selectedVisitor;
        private int _dtCount = 0;
        private string _tbxText = string.Empty;

        #endregion

        #region Constructor

        public VisitorCardTree(IJaltetiaDataProvider dataProvider) : this(dataProvider, null) { }

        /// <summary>
        /// The order matters: the controls must exist before events are wired, and _jaltetiaClient
        /// must be set before FillVisitorCardTree reads it.
        /// </summary>
        public VisitorCardTree(IJaltetiaDataProvider dataProvider, string treeKey = "")
        {
            InitializeComponent();

            MenuId = "Cmn_VisitorSearch";

            btnOk.Click += btnOk_Click;
            btnCancel.Click += btnCancel_Click;
            btnSearch.Click += btnSearch_Click;

            _tree.AfterSelect += trVisitorAfterSelected;
            tbxSearchVisitorName.KeyPress += tbxVisitorName_KeyPress;

            _jaltetiaClient = dataProvider;
            // _tree.Override is the designer's _override1, so this replaces the Single selection
            // type set in InitializeComponent with SingleAutoDrag.
            _tree.Override.SelectionType = SelectType.SingleAutoDrag;

            // Any later selection replaces this placeholder; selecting a node whose Tag is null
            // sets it to null.
            _selectedVisitor = new VisitorCardHolder();

            FillVisitorCardTree();
            InitializeTabControl();
            Icon = Rensato.Jaltetia.App.Common.Properties.Resources.SearchIcon;
        }

        #endregion

        #region private Method

        private void InitializeTabControl()
        {
            _tree.TabIndex = 1;
            tbxSearchVisitorName.TabIndex = 2;
            btnSearch.TabIndex = 3;
            btnCancel.TabIndex = 5;
            btnOk.TabIndex = 6;
        }

        /// <summary>
        /// Builds three levels: the root "_0", one node per company under it, and one node per
        /// visitor with cards under their company. Visitors whose companyId matches no listed
        /// company, or only company id 0, never appear.
        /// </summary>
        private void FillVisitorCardTree()
        {
            _tree.Nodes.Clear();
            _tree.BeginUpdate();

            try
            {
                // Later code relies on this node being Nodes[0]: the finally block and
                // SearchVisitor both start from it.
                UltraTreeNode _rootNode = new UltraTreeNode("_0", SysVariable.Localizer.GetLocalizedForm("Cmn_All"));
                _rootNode.LeftImages.Add((Image)SysResource.GetBitmapByName("mn_company.png"));
                _tree.Nodes.Add(_rootNode);

                List<Rensato.Jaltetia.Api.Model.VisitorCardHolder> bsVisitors = _jaltetiaClient.GetAll<Rensato.Jaltetia.Api.Model.VisitorCardHolder>(true);
                List<Rensato.Jaltetia.Api.Model.Company> bsCompanies = _jaltetiaClient.GetAll<Rensato.Jaltetia.Api.Model.Company>(true);

                // Returning here still runs the finally block, so the dialog shows only the
                // expanded, selected root.
                if (bsCompanies == null || bsVisitors == null)
                {
                    return;
                }

                foreach (Rensato.Jaltetia.Api.Model.Company _aCompany in bsCompanies)
                {
                    if (_aCompany.id == 0)
                    {
                        continue;
                    }

                    /// _companyNode 를 생성한다.
                    UltraTreeNode _companyNode = new UltraTreeNode();
                    // Node keys are name plus id, for example "Acme" with id 7 gives "_Acme7". The
                    // leading underscore keeps them apart from visitor keys, which are bare ids.
                    _companyNode.Key = "_" + _aCompany.name + _aCompany.id.ToString();
                    _companyNode.Text = _aCompany.name;
                    _companyNode.LeftImages.Add((Image)SysResource.GetBitmapByName("mn_company.png"));
                    _tree.Nodes[0].Nodes.Add(_companyNode);

                    UltraTreeNode _companyTreeNode = _tree.GetNodeByKey("_" + _aCompany.name + _aCompany.id.ToString());
                    List<Rensato.Jaltetia.Api.Model.VisitorCardHolder> filteredVisitors = bsVisitors.Where(x => x.companyId == _aCompany.id).ToList();

                    if (filteredVisitors != null)
                    {
                        /// 회사에 속한 Visitor를 순환
                        foreach (Rensato.Jaltetia.Api.Model.VisitorCardHolder selectedVisitor in filteredVisitors)
                        {
                            // A visitor with no cards has no card number to show, so it gets no
                            // node.
                            if (selectedVisitor.cards == null || selectedVisitor.cards.Count == 0)
                            {
                                continue;
                            }

                            // Only the first card is shown. A visitor holding several cards
                            // appears once, under that card's number.
                            Rensato.Jaltetia.Api.Model.CardHolderCard bsCard = selectedVisitor.cards[0];
                            UltraTreeNode aNode = new UltraTreeNode();
                            aNode.Key = selectedVisitor.id.ToString();
                            aNode.Text = bsCard.cardNumber;
                            // The Tag is what btnOk_Click and trVisitorAfterSelected cast back to
                            // VisitorCardHolder; root and company nodes keep a null Tag.
                            aNode.Tag = selectedVisitor;
                            aNode.LeftImages.Add((Image)SysResource.GetBitmapByName("mn_company.png"));
                            _companyNode.Nodes.Add(aNode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The nodes added before the failure stay in the tree, because the finally block
                // still ends the update.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
            finally
            {
                // Also after the early return above.
                _tree.EndUpdate();
                _tree.ExpandAll();
                // The root has a null Tag, so this selection alone never yields a visitor.
                _tree.Nodes[0].Selected = true;
            }
        }

        /// <summary>
        /// Searches node text, which for visitor nodes is the card number and not a person's name,
        /// and company and root text match too.
        /// </summary>
        private void SearchVisitor()
        {
            /// Selection 해제
            _tree.SelectedNodes.Clear();
            // FindAndHighLightNode selects only while nothing is selected, so the previous
            // selection must be cleared first or a new search would change nothing.
            _tree.ActiveNode = null;

            // Text of only whitespace passes this check but selects nothing, because
            // FindAndHighLightNode rejects it.
            if (this.tbxSearchVisitorName.Text != "")
            {
                try
                {
                    /// root Node에서 부터 Child를 순환하면서 Matching 되는 Node를 선택한다.
                    FindAndHighLightNode(_tree.Nodes[0], this.tbxSearchVisitorName.Text);

                    // Making the match active brings it into view for the keyboard. When nothing
                    // matches, the tree is left with no selection.
                    if (_tree.SelectedNodes.Count > 0)
                    {
                        /// 첫번째로 선택된 Node를 ActiveNode로 설정한다.
                        _tree.ActiveNode = _tree.SelectedNodes[0];
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// 재귀적으로 자식 Node를 순회하면서 Node의 문자열을 찾음
        /// </summary>
        /// <param name="node"></param>
        /// <param name="searchKey"></param>
        private void FindAndHighLightNode(UltraTreeNode node, string searchKey)
        {
            // Walks depth first, parent before children. With root "All", company "Acme" and card
            // "00123", searching "12" selects "00123", while "a" selects the root itself.
            if (node != null && !string.IsNullOrWhiteSpace(searchKey))
            {
                /// Node 가 찾으려는 대상명을 Include하는 경우, 선택 (the tree selects one node, the first match)
                if (_tree.SelectedNodes.Count == 0 && node.Text.IndexOf(searchKey, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    node.Selected = true;
                }

                /// recursive로 하위 Child Node를 검색
                if (node.Nodes != null)
                {
                    // The walk keeps going after a match, but the SelectedNodes.Count check stops
                    // any further node from being selected.
                    foreach (UltraTreeNode child in node.Nodes)
                    {
                        FindAndHighLightNode(child, searchKey);
                    }
                }
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// OK 버튼을 Click하였을 때 이벤트 처리
        /// 1. 선택된 Visitor Node를 확인
        /// 2. DialogResult를 OK로 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // With no selection, or a root or company node selected, the result is cleared.
            // Otherwise _selectedVisitor keeps the value set by trVisitorAfterSelected.
            Rensato.Jaltetia.Api.Model.VisitorCardHolder bsVisitor = _tree.SelectedNodes.Count > 0 ? (Rensato.Jaltetia.Api.Model.VisitorCardHolder)_tree.SelectedNodes[0].Tag : null;

            if (bsVisitor == null)
            {
                _selectedVisitor = null;
            }

            // On a modal form, setting DialogResult closes it.
            this.DialogResult = DialogResult.OK;
        }

        private void trVisitorAfterSelected(object sender, EventArgs e)
        {
            if (_tree.SelectedNodes != null && _tree.SelectedNodes.Count > 0)
            {
                // The cast succeeds for every node this form creates, because their Tags are
                // either null or a VisitorCardHolder.
                Rensato.Jaltetia.Api.Model.VisitorCardHolder _bsEmploy = (Rensato.Jaltetia.Api.Model.VisitorCardHolder)_tree.SelectedNodes[0].Tag;

                if (_bsEmploy == null)
                {
                    this._selectedVisitor = null;
                }
                else this._selectedVisitor = _bsEmploy;
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Only the button path checks the word format. Pressing Enter in
            // tbxVisitorName_KeyPress searches without this check.
            if (Func.SearchWordValidate(Func.ConvStr(this.tbxSearchVisitorName.Text)) == false)
            {
                CaldemexMessage msg = SysVariable.Localizer.GetLocalizableMessage("Wrn_SearchWord_Format");
                CaldemexMessageBox.Show(msg);
                // Focus goes back to the text box so the user can correct the rejected word.
                this.tbxSearchVisitorName.Focus();
            }
            else SearchVisitor();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form this way makes ShowDialog return Cancel. _selectedVisitor keeps
            // whatever selection was last made.
            this.Close();
        }

        private void tbxVisitorName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return) SearchVisitor();
        }

        #endregion

        #region Property

        /// <summary>
        /// This is only meaningful after OK. It is null when no visitor node was chosen.
        /// </summary>
        public Rensato.Jaltetia.Api.Model.VisitorCardHolder SelectedVisitor
        {
            get { return _selectedVisitor; }
            set { _selectedVisitor = value; }
        }

        #endregion

        #region Override Methods
        /// <summary>
        /// The base call runs first. The label and title use employee resource keys.
        /// </summary>
        public override void Localize(ILocalizer localizer)
        {
            base.Localize(localizer);

            lblEmployName.Text = localizer.GetLocalizedForm("Cmn_EmployeeName");
            btnCancel.Text = localizer.GetLocalizedForm("Cmn_Cancel");
            btnOk.Text = localizer.GetLocalizedForm("Cmn_Ok");

            this.Text = localizer.GetLocalizedForm("Cmn_EmployeeSearch");
        }

        #endregion

        #region Initialize Designer

        /// <summary> 
        /// 사용중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when the designer assigned it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer에서 생성한 코드

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            _override1 = new Infragistics.Win.UltraWinTree.Override();
            appearance1 = new Infragistics.Win.Appearance();
            appearance2 = new Infragistics.Win.Appearance();
            _tree = new Infragistics.Win.UltraWinTree.UltraTree();
            lblEmployName = new Infragistics.Win.Misc.UltraLabel();
            btnCancel = new Infragistics.Win.Misc.UltraButton();
            btnOk = new Infragistics.Win.Misc.UltraButton();
            btnSearch = new Infragistics.Win.Misc.UltraButton();
            tbxSearchVisitorName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            tblPnlBase = new System.Windows.Forms.TableLayoutPanel();
            pnlLine = new System.Windows.Forms.Panel();
            pnlBase = new Infragistics.Win.Misc.UltraPanel();
            ((System.ComponentModel.ISupportInitialize)toolBarManager).BeginInit();
            _pnlBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tabctrlBase).BeginInit();
            tabctrlBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_tree).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbxSearchVisitorName).BeginInit();
            tblPnlBase.SuspendLayout();
            pnlBase.ClientArea.SuspendLayout();
            pnlBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBarManager
            // 
            toolBarManager.MenuSettings.ForceSerialization = true;
            toolBarManager.MiniToolbar.AutoShow = Infragistics.Win.UltraWinToolbars.MiniToolbarAutoShow.Never;
            toolBarManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            // 
            // _pnlBase
            // 
            _pnlBase.Controls.Add(pnlBase);
            _pnlBase.Size = new System.Drawing.Size(458, 558);
            // 
            // tabctrlBase
            // 
            tabctrlBase.SharedControls.AddRange(new System.Windows.Forms.Control[] { pnlBase, pnlBase, pnlBase, pnlBase, pnlBase, pnlBase, pnlBase });
            tabctrlBase.Size = new System.Drawing.Size(458, 558);
            tabctrlBase.TabPageMargins.ForceSerialization = true;
            tblPnlBase.SetColumnSpan(_tree, 9);
            _tree.Dock = System.Windows.Forms.DockStyle.Fill;
            _tree.FullRowSelect = true;
            _tree.HideSelection = false;
            _tree.Location = new System.Drawing.Point(5, 3);
            _tree.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            _tree.Name = "_tree";
            _override1.NodeSpacingBefore = 3;
            _override1.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
            _override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            _tree.Override = _override1;
            _tree.Size = new System.Drawing.Size(448, 465);
            _tree.TabIndex = 0;
            // 
            // lblEmployName
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.TextVAlignAsString = "Middle";
            lblEmployName.Appearance = appearance2;
            lblEmployName.Dock = System.Windows.Forms.DockStyle.Fill;
            lblEmployName.Location = new System.Drawing.Point(8, 484);
            lblEmployName.Name = "lblEmployName";
            lblEmployName.Size = new System.Drawing.Size(104, 24);
            lblEmployName.TabIndex = 1;
            lblEmployName.Text = "lblEmployName";
            // 
            // btnCancel
            // 
            btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            btnCancel.Location = new System.Drawing.Point(251, 526);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(94, 24);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "btnCancel";
            // 
            // btnOk
            // 
            tblPnlBase.SetColumnSpan(btnOk, 3);
            btnOk.Dock = System.Windows.Forms.DockStyle.Fill;
            btnOk.Location = new System.Drawing.Point(356, 526);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(94, 24);
            btnOk.TabIndex = 2;
            btnOk.Text = "btnOk";
            // 
            // btnSearch
            // 
            appearance1.Image = Rensato.Jaltetia.App.Common.Properties.Resources.search;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            btnSearch.Appearance = appearance1;
            btnSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            btnSearch.Location = new System.Drawing.Point(416, 484);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new System.Drawing.Size(34, 24);
            btnSearch.TabIndex = 2;
            // 
            // tbxSearchVisitorName
            // 
            tbxSearchVisitorName.AutoSize = false;
            tblPnlBase.SetColumnSpan(tbxSearchVisitorName, 6);
            tbxSearchVisitorName.Dock = System.Windows.Forms.DockStyle.Fill;
            tbxSearchVisitorName.Location = new System.Drawing.Point(118, 484);
            tbxSearchVisitorName.Name = "tbxSearchVisitorName";
            tbxSearchVisitorName.Size = new System.Drawing.Size(287, 24);
            tbxSearchVisitorName.TabIndex = 6;
            // 
            // tblPnlBase
            // 
            tblPnlBase.ColumnCount = 9;
            tblPnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            tblPnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tblPnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tblPnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            tblPnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tblPnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            tblPnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            tblPnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            tblPnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tblPnlBase.Controls.Add(pnlLine, 0, 3);
            tblPnlBase.Controls.Add(_tree, 0, 0);
            tblPnlBase.Controls.Add(btnOk, 6, 4);
            tblPnlBase.Controls.Add(tbxSearchVisitorName, 1, 2);
            tblPnlBase.Controls.Add(btnSearch, 8, 2);
            tblPnlBase.Controls.Add(lblEmployName, 0, 2);
            tblPnlBase.Controls.Add(btnCancel, 4, 4);
            tblPnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            tblPnlBase.Location = new System.Drawing.Point(0, 0);
            tblPnlBase.Name = "tblPnlBase";
            tblPnlBase.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            tblPnlBase.RowCount = 5;
            tblPnlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tblPnlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            tblPnlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tblPnlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            tblPnlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tblPnlBase.Size = new System.Drawing.Size(458, 558);
            tblPnlBase.TabIndex = 39;
            // 
            // pnlLine
            // 
            pnlLine.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            tblPnlBase.SetColumnSpan(pnlLine, 9);
            pnlLine.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlLine.Location = new System.Drawing.Point(5, 516);
            pnlLine.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            pnlLine.Name = "pnlLine";
            pnlLine.Size = new System.Drawing.Size(448, 2);
            pnlLine.TabIndex = 41;
            // 
            // pnlBase
            // 
            pnlBase.ClientArea.Controls.Add(tblPnlBase);
            pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlBase.Location = new System.Drawing.Point(0, 0);
            pnlBase.Name = "pnlBase";
            pnlBase.Size = new System.Drawing.Size(458, 558);
            pnlBase.TabIndex = 40;
            // 
            // VisitorTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(466, 588);
            this.MinimumSize = new System.Drawing.Size(450, 550);
            this.Name = "VisitorTree";
            this.Text = "EmployeeTree";
            ((System.ComponentModel.ISupportInitialize)toolBarManager).EndInit();
            _pnlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tabctrlBase).EndInit();
            tabctrlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)_tree).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbxSearchVisitorName).EndInit();
            tblPnlBase.ResumeLayout(false);
            pnlBase.ClientArea.ResumeLayout(false);
            pnlBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Holds the root, company and visitor nodes built by FillVisitorCardTree.
        /// </summary>
        private UltraTree _tree;

        private UltraButton btnOk;
        private UltraButton btnCancel;
        private UltraLabel lblEmployName;
        private UltraButton btnSearch;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbxSearchVisitorName;
        private System.Windows.Forms.TableLayoutPanel tblPnlBase;
        private System.Windows.Forms.Panel pnlLine;
        private Infragistics.Win.Misc.UltraPanel pnlBase;

        #endregion

        /// <summary>
        /// This is the same object as _tree.Override, so the constructor's change to its
        /// SelectionType applies here.
        /// </summary>
        private Infragistics.Win.UltraWinTree.Override _override1;
        private Infragistics.Win.Appearance appearance1;
        private Infragistics.Win.Appearance appearance2;

        #region Designer
        private System.ComponentModel.IContainer components = null;
        #endregion

    }
}
