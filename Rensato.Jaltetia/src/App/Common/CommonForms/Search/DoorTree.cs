/*
 * Loads doors, building floors and buildings through the data provider and shows them as a
 * checkbox tree: an "all" root, then buildings, then floors, then doors. The constructor builds
 * the tree and then re-checks any door keys passed in as one '='-joined string. Checking a node
 * cascades down to its children and up to its parents through the AfterCheck handler, which
 * `_isFirstCheck` guards against re-entry. Search selects door nodes whose text contains the typed
 * text. OK collects the checked door nodes into `_doorData` and `_treeKey`, which callers read
 * through `DoorData` and `_treeKey` after the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

using Rensato.Jaltetia.App.Common.BaseForms;
using Rensato.Jaltetia.Api.Model;
using Rensato.Jaltetia.Common.Util.Functions;
using Rensato.Jaltetia.Common.Util.Data;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.Common.Controls.MessageBox;

namespace Rensato.Jaltetia.App.Common.CommonForms.Search
{
    /// <summary>
    /// 출입문 Tree Form
    /// </summary>
    public class DoorTree : BaseForm
    {
        #region private variable
        /// <summary>
        /// Node keys carry a type prefix: "_0" for the root, "B" plus the building id, "F" plus the
        /// floor id and "D" plus the door id. Lookups by GetNodeByKey and the door-only filters
        /// depend on these prefixes.
        /// </summary>
        private UltraTree _tree;

        private UltraLabel lblEmployName;

        private UltraTextEditor tbxDoorName;
        private UltraButton btnOk;
        private UltraButton btnSearch;
        private UltraButton btnCancel;
        private UltraButton btnClear;

        private int _CmpId = SysEnv.Application.CompanyId;

        private TableLayoutPanel tblPnlBase;
        private Panel pnlLine;

        private UltraPanel pnlBase;

        /// <summary>
        /// Rebuilt on OK as each checked door key followed by '=', for example "D3=D7=". This is
        /// the same format the constructor's treeKey argument is parsed from.
        /// </summary>
        public string _treeKey = string.Empty;

        /// <summary>
        /// Set to false while a cascade runs, so AfterCheck events raised by the cascade's own
        /// CheckedState assignments do not start nested cascades.
        /// </summary>
        private bool _isFirstCheck = true;
        /// <summary>
        /// Keyed by door id and filled only by GetSelectedNodes, after btnOk_Click clears it.
        /// </summary>
        private Dictionary<int, DoorDM> _doorData = new Dictionary<int, DoorDM>();

        #endregion

        #region Constructor

        /// <summary>
        /// Passes a null treeKey, so no node starts checked.
        /// </summary>
        public DoorTree(IJaltetiaDataProvider jaltetiaClient) : this(jaltetiaClient, null)
        {
        }

        public DoorTree(IJaltetiaDataProvider jaltetiaClient, string treeKey)
        {
            InitializeComponent();
            //  JALTETIA 통합 데이터 
            this.MenuId = "Cmn_DoorSearch";
            this._jaltetiaClient = jaltetiaClient;

            this.btnOk.Click += new EventHandler(btnOk_Click);
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            this.btnSearch.Click += new EventHandler(btnSearch_Click);
            this._tree.AfterCheck += new AfterNodeChangedEventHandler(this.trEmpSearch_AfterCheck);
            this.btnClear.Click += new EventHandler(btnClear_Click);
            this.tbxDoorName.KeyPress += new KeyPressEventHandler(tbxDoorName_KeyPress);
            // Extended selection lets a search highlight several matching doors at once.
            this._tree.Override.SelectionType = SelectType.Extended;

            // The tree must be filled before the keys below are restored, because GetNodeByKey can
            // only find nodes that already exist.
            FillAllDoorTree();

            InitializeTabControl();

            if (treeKey != null)
            {
                // "D3=D7=" splits into {"D3","D7",""}. The loop stops at Length - 1 to skip the
                // empty piece after the trailing '='.
                string[] key = treeKey.Split('=');

                if (treeKey != null)
                {
                    for (int i = 0; i < key.Length - 1; i++)
                    {
                        UltraTreeNode node = this._tree.GetNodeByKey(key[i]);

                        // This assignment raises AfterCheck, so the parent floor and building
                        // states are updated as well.
                        if (node != null)
                            node.CheckedState = CheckState.Checked;
                    }
                }
            }

            this.Icon = Properties.Resources.SearchIcon;
        }

        /// <summary>
        /// Replaces the designer tab order with tree, name box, search, clear, cancel and OK.
        /// </summary>
        private void InitializeTabControl()
        {
            this._tree.TabIndex = 1;
            this.tbxDoorName.TabIndex = 2;
            this.btnSearch.TabIndex = 3;
            this.btnClear.TabIndex = 4;
            this.btnCancel.TabIndex = 5;
            this.btnOk.TabIndex = 6;


        }

        #endregion

        #region Method

        /// <summary>
        /// 건물 전체 Tree 그리기 
        /// </summary>
        private void FillAllDoorTree()
        {
            this._tree.Nodes.Clear();

            this._tree.BeginUpdate();

            try
            {
                // The root is added first, so it is always Nodes[0]. SearchDoor, btnClear_Click
                // and the end of this method rely on that.
                UltraTreeNode treeTop = new UltraTreeNode("_0", SysVariable.Localizer.GetLocalizedForm("Cmn_All"));
                treeTop.LeftImages.Add(SysResource.GetBitmapByName("loc_building.png"));

                this._tree.Nodes.Add(treeTop);

                // Any of the three lists may be null. Each one is checked before use below.
                List<Door> doors = _jaltetiaClient.GetAll<Door>(true);
                List<BuildingFloor> blfs = _jaltetiaClient.GetAll<BuildingFloor>(true);
                List<Building> buildings = _jaltetiaClient.GetAll<Building>(true);

                if (buildings != null)
                {
                    foreach (Building building in buildings)
                    {
                        // doors, blfs의 data가 있는 Building만 tree에 표시
                        if (!CheckIfBuildingHasAnyDoors(building, blfs, doors))
                            continue;

                        // Only buildings that have at least one floor with a door get a node, so
                        // empty buildings never appear.
                        UltraTreeNode buildingNode = new UltraTreeNode();
                        buildingNode.Key = "B" + building.id.ToString();
                        buildingNode.Text = building.name;
                        buildingNode.LeftImages.Add(SysResource.GetBitmapByName("loc_building.png"));

                        this._tree.Nodes[0].Nodes.Add(buildingNode);
                    }

                    // Floors and doors are handled inside the buildings null check. If buildings
                    // is null, no floors or doors are drawn.
                    if (blfs != null)
                    {
                        foreach (BuildingFloor blf in blfs)
                        {
                            // door data가 없는 경우에는 tree에 표시하지 않음
                            if (doors == null || !doors.Exists(x => x.bldflrId == blf.id)) continue;

                            UltraTreeNode floorNode = new UltraTreeNode();
                            floorNode.Key = "F" + blf.id.ToString();
                            floorNode.Text = blf.flrName;
                            floorNode.LeftImages.Add(SysResource.GetBitmapByName("loc_building.png"));

                            // A floor is attached under the "B" node of its bldId, which was
                            // created in the loop above.
                            UltraTreeNode buildingNode = this._tree.GetNodeByKey("B" + blf.bldId.ToString());
                            // A floor of a building that is not listed gets no node, nor do its doors.
                            if (buildingNode == null) continue;

                            buildingNode.Nodes.Add(floorNode);

                        }
                    }

                    if (doors != null)
                    {
                        foreach (Door door in doors)
                        {
                            UltraTreeNode doorNode = new UltraTreeNode();
                            doorNode.Key = "D" + door.id.ToString();
                            doorNode.Text = door.name;
                            doorNode.LeftImages.Add(SysResource.GetBitmapByName("Lock Door Close.png"));

                            // Holds the door id as an int. GetSelectedNodes casts Tag back to read
                            // it.
                            doorNode.Tag = door.id;

                            // A door whose floor got no node is created but never added, so it
                            // stays out of the tree.
                            UltraTreeNode floorNode = this._tree.GetNodeByKey("F" + door.bldflrId.ToString());

                            if (floorNode != null)
                            {
                                floorNode.Nodes.Add(doorNode);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // The exception is shown and not rethrown, so EndUpdate still runs and the tree
                // keeps whatever nodes were added before the failure.
                MessageBox.Show(exp.ToString());
            }

            this._tree.EndUpdate();

            this._tree.ExpandAll();

            this._tree.Nodes[0].Selected = true;
        }

        /// <summary>
        /// Returns true only if some floor with bldId equal to the building id holds at least one
        /// door. Example: doors on floors {5}, floor 5 in building 2, so building 2 returns true
        /// and building 3 returns false. A null argument returns false.
        /// </summary>
        private bool CheckIfBuildingHasAnyDoors(Building building, List<BuildingFloor> blfs, List<Door> doors)
        {
            bool isExist = false;

            if (building != null && blfs != null && doors != null)
            {
                // This query is lazy, so Contains enumerates the whole door list again for each
                // floor.
                var doorBlfIds = doors.Select(x => x.bldflrId);
                var validBldfs = blfs.Where(x => doorBlfIds.Contains(x.id)).ToList();
                isExist = validBldfs.Exists(x => x.bldId == building.id);
            }

            return isExist;
        }

        /// <summary>
        /// 체크된 노드 가져오기 
        /// </summary>
        private void GetSelectedNodes(TreeNodesCollection nodeCollection)
        {
            if (nodeCollection == null)
                return;

            foreach (UltraTreeNode node in nodeCollection)
            {

                // Only fully Checked nodes count. The recursive call below still visits children
                // of unchecked nodes, so checked doors under them are collected.
                if (node.CheckedState == CheckState.Checked)
                {
                    if (node.Key.StartsWith("D"))
                    {
                        int doorId = (int)node.Tag;

                        // Dictionary.Add throws on a duplicate id. btnOk_Click clears `_doorData`
                        // first, so pressing OK again does not re-add doors from an earlier pass.
                        _doorData.Add(doorId, new DoorDM(doorId, node.Text));

                        _treeKey = _treeKey + node.Key + "=";
                    }
                }
                this.GetSelectedNodes(node.Nodes);
            }
        }

        private void SearchDoor()
        {
            // Drops earlier matches, so only the current search stays highlighted.
            this._tree.SelectedNodes.Clear();
            this._tree.ActiveNode = null;

            if (this.tbxDoorName.Text != "")
            {
                try
                {
                    this.FindAndHighLightNode(this._tree.Nodes[0], this.tbxDoorName.Text);

                    if (this._tree.SelectedNodes.Count > 0)
                    {
                        // Makes the first match the active node.
                        this._tree.ActiveNode = this._tree.SelectedNodes[0];
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private void FindAndHighLightNode(UltraTreeNode node, string searchKey)
        {
            // A blank or whitespace-only search selects nothing.
            if (node != null && !string.IsNullOrWhiteSpace(searchKey))
            {
                // Only door nodes match, by case-insensitive substring. For example, "gate"
                // matches "Main Gate".
                if (node.Key.StartsWith("D") && node.Text.IndexOf(searchKey, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    node.Selected = true;
                }

                if (node.Nodes != null)
                {
                    foreach (UltraTreeNode childnode in node.Nodes)
                    {
                        this.FindAndHighLightNode(childnode, searchKey);
                    }
                }
            }
        }
        #endregion

        #region Event

        /// <summary>
        /// 확인 버튼 클릭.  
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Both outputs are reset before collection, so they reflect only the current check
            // state.
            _treeKey = string.Empty;
            _doorData.Clear();
            GetSelectedNodes(this._tree.Nodes);

            // Setting DialogResult closes a modally shown form, returning OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Search button 클릭
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Text that fails the shared search-word check shows a localized warning and puts
            // focus back on the box instead of searching.
            if (!Func.SearchWordValidate(Func.ConvStr(this.tbxDoorName.Text)))
            {
                CaldemexMessage message = SysVariable.Localizer.GetLocalizableMessage("Wrn_SearchWord_Format");
                CaldemexMessageBox.Show(message);
                this.tbxDoorName.Focus();
            }
            else      this.SearchDoor();
        }

        /// <summary>
        /// 취소 버튼 클릭.  
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 체크시 부모, 자식 노드 Check 값 변경 
        /// </summary>
        private void trEmpSearch_AfterCheck(object sender, NodeEventArgs e)
        {
            if (_isFirstCheck)
            {
                _isFirstCheck = false;

                // Children are set first, then parents are recomputed from their children. The
                // guard stays false until both steps finish.
                CheckChildItem(e.TreeNode, e.TreeNode.CheckedState);
                CheckParentItem(e.TreeNode, e.TreeNode.CheckedState);

                _isFirstCheck = true;
            }
        }

        /// <summary>
        /// TreeView Node의 하위 그룹 Check 상태 변경 
        /// </summary>
        private void CheckChildItem(UltraTreeNode node, CheckState checkState)
        {
            // Each assignment raises AfterCheck, but the guard set by the handler stops it from
            // cascading again.
            foreach (UltraTreeNode _node in node.Nodes)
            {
                _node.CheckedState = checkState;

                CheckChildItem(_node, checkState);
            }
        }

        /// <summary>
        /// TreeView Node의 상위 그룹 Check 상태 변경 
        /// </summary>
        private void CheckParentItem(UltraTreeNode node, CheckState checkState)
        {
            if (node.Parent != null)
            {
                // This is a bitwise AND over enum values (Unchecked 0, Checked 1, Indeterminate
                // 2). All Checked gives 1&1 = Checked. Any Unchecked gives 0.
                // Checked&Indeterminate is 1&2 = 0, which is Unchecked. Starting from Checked, the
                // parent becomes Checked only when every child is Checked, and otherwise
                // Unchecked.
                CheckState cs1 = CheckState.Checked;

                foreach (UltraTreeNode _node in node.Parent.Nodes)
                {
                    cs1 &= _node.CheckedState;
                }

                node.Parent.CheckedState = cs1;

                // Repeats the recomputation one level up until the root is reached.
                CheckParentItem(node.Parent, node.Parent.CheckedState);
            }
        }

        /// <summary>
        /// 되돌리기 버튼 클릭  
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Checking the root first means the following Unchecked assignment is always a change.
            // Its AfterCheck cascade then unchecks every node, even if the root was already
            // unchecked.
            this._tree.Nodes[0].CheckedState = CheckState.Checked;
            this._tree.Nodes[0].CheckedState = CheckState.Unchecked;
        }

        /// <summary>  
        /// 조회  
        /// </summary>
        private void tbxDoorName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the name box searches without the validation that btnSearch_Click applies.
            if (e.KeyChar == '\r')
                SearchDoor();
        }

        #endregion

        #region Property

        /// <summary>
        /// Returns a new array of the collected doors, or an empty array (never null) when none
        /// were checked or OK was not pressed.
        /// </summary>
        public DoorDM[] DoorData
        {
            get
            {
                DoorDM[] list = null;

                if (this._doorData.Keys.Count > 0)
                {
                    list = new DoorDM[this._doorData.Keys.Count];
                    this._doorData.Values.CopyTo(list, 0);
                }
                else
                {
                    list = new DoorDM[0];
                }

                return list;
            }
        }

        /// <summary>
        /// Read-only value holding an id, a name and a card number, all set only through the
        /// constructor.
        /// </summary>
        public struct EmployeeDM
        {
            private int _id;
            private string _name;
            private string _cardNumber;

            public EmployeeDM(int id, string name, string cardNumber)
            {
                this._id = id;
                this._name = name;
                this._cardNumber = cardNumber;

            }

            public int Id
            {
                get { return this._id; }
            }
            public string Name
            {
                get { return this._name; }
            }
            public string CardNumber
            {
                get { return this._cardNumber; }
            }
        }

        /// <summary>
        /// Read-only id and name pair, created for each checked door node in GetSelectedNodes.
        /// </summary>
        public struct DoorDM
        {
            private int _id;
            private string _doorName;

            public DoorDM(int id, string doorName)
            {
                this._id = id;
                this._doorName = doorName;

            }

            public int Id
            {
                get { return this._id; }
            }
            public string DoorName
            {
                get { return this._doorName; }
            }
        }
        #endregion

        #region Localize
        /// <summary>
        /// Sets the label and the three text buttons. The search button shows only an image, so it
        /// gets no text.
        /// </summary>
        public override void Localize(Rensato.Jaltetia.Common.Util.Localization.ILocalizer localizer)
        {
            base.Localize(localizer);

            this.lblEmployName.Text = localizer.GetLocalizedForm("Cmn_DoorName");

            this.btnCancel.Text = localizer.GetLocalizedForm("Cmn_Cancel");
            this.btnOk.Text = localizer.GetLocalizedForm("Cmn_Ok");
            this.btnClear.Text = localizer.GetLocalizedForm("Cmn_Revoke");
        }
        #endregion


        #region 자동으로 생성된 코드

        /// <summary>
        /// Disposes the designer container when disposing, and then lets the base form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this._override1 = new Infragistics.Win.UltraWinTree.Override();
            this.appearance3 = new Infragistics.Win.Appearance();
            this.appearance4 = new Infragistics.Win.Appearance();
            this._tree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.lblEmployName = new Infragistics.Win.Misc.UltraLabel();
            this.tbxDoorName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.btnSearch = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnClear = new Infragistics.Win.Misc.UltraButton();
            this.tblPnlBase = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.pnlBase = new Infragistics.Win.Misc.UltraPanel();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarManager)).BeginInit();
            this._pnlBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabctrlBase)).BeginInit();
            this.tabctrlBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._tree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxDoorName)).BeginInit();
            this.tblPnlBase.SuspendLayout();
            this.pnlBase.ClientArea.SuspendLayout();
            this.pnlBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBarManager
            // 
            this.toolBarManager.MenuSettings.ForceSerialization = true;

            // 
            // toolBarManager.MiniToolbar
            // 
            this.toolBarManager.MiniToolbar.AutoShow = Infragistics.Win.UltraWinToolbars.MiniToolbarAutoShow.Never;
            // 
            // toolBarManager.ToolbarSettings
            // 
            this.toolBarManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            // 
            // _pnlBase
            // 
            this._pnlBase.Controls.Add(this.pnlBase);
            this._pnlBase.Size = new System.Drawing.Size(450, 550);
            // 
            // tabctrlBase
            // 
            this.tabctrlBase.Location = new System.Drawing.Point(8, 30);
            this.tabctrlBase.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlBase,
            this.pnlBase,
            this.pnlBase,
            this.pnlBase,
            this.pnlBase,
            this.pnlBase,
            this.pnlBase,
            this.pnlBase,
            this.pnlBase,
            this.pnlBase,
            this.pnlBase,
            this.pnlBase});
            this.tabctrlBase.Size = new System.Drawing.Size(450, 550);
            this.tabctrlBase.TabPageMargins.ForceSerialization = true;
            // 
            // _tree
            // 
            this.tblPnlBase.SetColumnSpan(this._tree, 9);
            this._tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tree.FullRowSelect = true;
            this._tree.HideSelection = false;
            this._tree.Location = new System.Drawing.Point(8, 3);
            this._tree.Name = "trEmpSearch";
            this._override1.NodeSpacingBefore = 3;
            this._override1.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
            this._tree.Override = this._override1;
            this._tree.Size = new System.Drawing.Size(434, 457);
            this._tree.TabIndex = 20;
            // 
            // lblEmployName
            // 
            this.appearance3.BackColor = System.Drawing.Color.Transparent;
            this.appearance3.TextVAlignAsString = "Middle";
            this.lblEmployName.Appearance = this.appearance3;
            this.lblEmployName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEmployName.Location = new System.Drawing.Point(8, 476);
            this.lblEmployName.Name = "lblEmployName";
            this.lblEmployName.Size = new System.Drawing.Size(104, 24);
            this.lblEmployName.TabIndex = 21;
            this.lblEmployName.Text = "lblEmployName";
            // 
            // tbxDoorName
            // 
            this.tbxDoorName.AutoSize = false;
            this.tblPnlBase.SetColumnSpan(this.tbxDoorName, 6);
            this.tbxDoorName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxDoorName.Location = new System.Drawing.Point(118, 476);
            this.tbxDoorName.Name = "tbxEmployeeName";
            this.tbxDoorName.Size = new System.Drawing.Size(279, 24);
            this.tbxDoorName.TabIndex = 26;
            // 
            // btnOk
            // 
            this.tblPnlBase.SetColumnSpan(this.btnOk, 3);
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOk.Location = new System.Drawing.Point(348, 518);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(94, 24);
            this.btnOk.TabIndex = 22;
            this.btnOk.Text = "btnOk";
            // 
            // btnSearch
            // 
            this.appearance4.Image = global::Rensato.Jaltetia.App.Common.Properties.Resources.search;
            this.appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btnSearch.Appearance = this.appearance4;
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSearch.Location = new System.Drawing.Point(408, 476);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(34, 24);
            this.btnSearch.TabIndex = 23;
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.Location = new System.Drawing.Point(243, 518);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(94, 24);
            this.btnCancel.TabIndex = 25;
            this.btnCancel.Text = "btnCancel";
            // 
            // btnClear
            // 
            this.btnClear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClear.Location = new System.Drawing.Point(138, 518);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(94, 24);
            this.btnClear.TabIndex = 24;
            this.btnClear.Text = "btnClear";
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
            this.tblPnlBase.Controls.Add(this.btnSearch, 8, 2);
            this.tblPnlBase.Controls.Add(this.btnOk, 6, 4);
            this.tblPnlBase.Controls.Add(this.tbxDoorName, 1, 2);
            this.tblPnlBase.Controls.Add(this.lblEmployName, 0, 2);
            this.tblPnlBase.Controls.Add(this.btnCancel, 4, 4);
            this.tblPnlBase.Controls.Add(this.btnClear, 2, 4);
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
            this.tblPnlBase.Size = new System.Drawing.Size(450, 550);
            this.tblPnlBase.TabIndex = 5;
            // 
            // pnlLine
            // 
            this.pnlLine.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tblPnlBase.SetColumnSpan(this.pnlLine, 9);
            this.pnlLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLine.Location = new System.Drawing.Point(5, 508);
            this.pnlLine.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(440, 2);
            this.pnlLine.TabIndex = 41;
            // 
            // pnlBase
            // 
            this.pnlBase.ClientArea.Controls.Add(this.tblPnlBase);
            this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBase.Location = new System.Drawing.Point(0, 0);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new System.Drawing.Size(450, 550);
            this.pnlBase.TabIndex = 6;
            // 
            // DoorTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(466, 588);
            this.MinimumSize = new System.Drawing.Size(450, 550);

            this.Name = "DoorTree";
            this.Text = "DoorTree";
            ((System.ComponentModel.ISupportInitialize)(this.toolBarManager)).EndInit();
            this._pnlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabctrlBase)).EndInit();
            this.tabctrlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._tree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxDoorName)).EndInit();
            this.tblPnlBase.ResumeLayout(false);
            this.pnlBase.ClientArea.ResumeLayout(false);
            this.pnlBase.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        /// <summary>
        /// Gives every node a checkbox style in InitializeComponent. The constructor sets the
        /// tree's selection type through this same object.
        /// </summary>
        private Override _override1;
        private Infragistics.Win.Appearance appearance3;
        private Infragistics.Win.Appearance appearance4;
    }
}
