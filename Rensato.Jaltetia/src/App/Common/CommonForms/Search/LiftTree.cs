/*
 * Shows a dialog where the user checks lifts in a tree of buildings, their lifts and each lift's
 * floors, and returns the checked lifts. The constructor builds the tree with FillAllLiftTree from
 * three provider lists, then re-checks the lifts named in a '='-separated key string. Each check
 * change goes through trLiftSearch_AfterCheck, which pushes the new state down to descendants and
 * recomputes ancestors. The _isFirstCheck flag makes the nested events this causes do nothing. On
 * OK, Function walks the tree, fills _liftData and appends to _treeKey, which callers then read
 * along with LiftData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.Api.Model;
using Rensato.Jaltetia.Common.Util.Functions;
using Rensato.Jaltetia.Common.Util.Localization;
using Rensato.Jaltetia.App.Common.BaseForms;
using Rensato.Jaltetia.App.Common.Properties;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Rensato.Jaltetia.Common.Util.Data;
using Rensato.Jaltetia.Common.Controls.MessageBox;
using Rensato.Jaltetia.Common.Logger;

namespace Rensato.Jaltetia.App.Common.CommonForms.Search
{
    /// <summary>
    /// 멤버 리프트 검색을 위한 Tree 화면    
    /// </summary>
    public class LiftTree : BaseForm
    {
        #region ====== Variable Region ======

        /// <summary>
        /// Insert, Update, Delete 건수를 구하기 위해 선언
        /// </summary>
        private int _dtCount = 0;
        /// <summary>
        /// 리프트 정보를 DataTable 형태로 전달하기 위해 선언
        /// </summary>
        private DataTable _dtLift = null;
        /// <summary>
        /// 리프트명 TextBox 값 변경을 체크하기 위해 선언
        /// </summary>
        private string _tbxText = string.Empty;
        /// <summary>
        /// CheckItem 기능 한번에 1회만 적용한기 위해 true 값으로 선언
        /// </summary>
        private bool _isFirstCheck = true;
        /// <summary>
        /// Check 된 Lift의 정보를 담기 위해 선언
        /// </summary>
        private Dictionary<int, LiftDM> _liftData = new Dictionary<int, LiftDM>();

        /// <summary>
        /// 선택된 트리노드의 키 값을 구하기 위해 선언
        /// </summary>
        public string _treeKey;
        #endregion

        #region ====== Property Region ======
        /// <summary>
        /// 트리EntireBuilding 을 통해 리프트 Id와 name을 구하기 위해 선언
        /// </summary>
        public LiftDM[] LiftData
        {
            // Returns a new array of the lifts collected by the last OK click, in dictionary value
            // order; it is empty rather than null when nothing was collected.
            get
            {
                LiftDM[] liftArray = null;
                if (_liftData.Keys.Count > 0)
                {
                    liftArray = new LiftDM[_liftData.Keys.Count];
                    // Copying into a fresh array means callers cannot change _liftData through the
                    // returned array.
                    _liftData.Values.CopyTo(liftArray, 0);
                }
                else
                {
                    // The empty case still returns an array, so callers can loop without a null
                    // check.
                    liftArray = new LiftDM[0];
                }
                return liftArray;
            }
        }

        #endregion

        #region ====== Constructor Region ======
        /// <summary>
        /// LiftTree 생성자
        /// LiftTree.cs 생성자
        /// </summary>
        /// <param name="jaltetiaClient"></param>
        public LiftTree(IJaltetiaDataProvider jaltetiaClient) : this(jaltetiaClient, null)
        {
        }
        /// <summary>
        /// LiftTree 생성자
        /// LiftTree.cs 생성자
        /// </summary>
        /// <param name="jaltetiaClient"></param>
        /// <param name="treeKey"></param>
        public LiftTree(IJaltetiaDataProvider jaltetiaClient, string treeKey) : base()
        {
            // 비주얼스튜디오 지원 메소드입니다.
            InitializeComponent();

            this.MenuId = "Cmn_LiftSearch";

            //속성 초기화                
            this._jaltetiaClient = jaltetiaClient;

            //이벤트 발생!
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnSearch.Click += new EventHandler(btnSearch_Click);
            btnClear.Click += new EventHandler(btnClear_Click);
            trLiftSearch.AfterCheck += trLiftSearch_AfterCheck;
            tbxLiftName.KeyPress += new KeyPressEventHandler(tbxLiftName_KeyPress);
            //1. 모든 Lift 정보를 가져와서 트리 구성
            FillAllLiftTree();

            // Restoring must come after FillAllLiftTree, because GetNodeByKey only finds nodes
            // that already exist in the tree.
            if (treeKey != null)
            {
                // The key string has the form Function builds, each lift key followed by '='. So
                // "12=15=" splits into ["12","15",""], and the loop stops before the trailing
                // empty element.
                string[] sKey = treeKey.Split('=');
                if (treeKey != null)
                {
                    for (int i = 0; i < sKey.Length - 1; i++)
                    {
                        UltraTreeNode restored = trLiftSearch.GetNodeByKey(Func.ConvStr(sKey[i]));
                        // Each assignment raises AfterCheck, so restoring every lift of a building
                        // also marks that building as checked through CheckParentItem. Keys not
                        // found in the tree are skipped.
                        if (restored != null) restored.CheckedState = CheckState.Checked;
                    }
                }
            }

            //아이콘 메니저를 통해 아이콘만 넣어주자.
            this.Icon = Properties.Resources.SearchIcon;
        }

        /// <summary>
        /// Enter calls SearchLifter directly, without the SearchWordValidate check that
        /// btnSearch_Click applies first.
        /// </summary>
        private void tbxLiftName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                this.SearchLifter();
            }
        }

        /// <summary>
        /// Clear Button 
        /// 모두체크해제 상태로 변경
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Setting Checked first makes the following Unchecked a real change of state even when
            // the root is already unchecked. AfterCheck then clears every node below the root.
            this.trLiftSearch.Nodes[0].CheckedState = CheckState.Checked;
            this.trLiftSearch.Nodes[0].CheckedState = CheckState.Unchecked;
        }

        /// <summary>
        /// trLiftSearch_AfterCheck
        /// trLiftSearch.cs trLiftSearch이벤트
        /// </summary>
        private void trLiftSearch_AfterCheck(object sender, NodeEventArgs e)
        {
            // Propagation sets CheckedState on other nodes, which raises this event again. The
            // flag turns those nested calls into no-ops, so each user action propagates once.
            if (this._isFirstCheck)
            {
                this._isFirstCheck = false;
                // Children are set before ancestors are recomputed, so CheckParentItem sees the
                // node's subtree already in its new state.
                CheckChildItem(e.TreeNode, e.TreeNode.CheckedState);
                CheckParentItem(e.TreeNode, e.TreeNode.CheckedState);
                this._isFirstCheck = true;
            }
        }

        /// <summary>
        /// 버튼 클릭시 btnSearch_Click 이벤트 발생
        /// btnSearch.cs btnSearch 이벤트 
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // An invalid search word shows the localized Wrn_SearchWord_Format message and returns
            // focus to the text box without searching.
            if (!Func.SearchWordValidate(Func.ConvStr(tbxLiftName.Text)))
            {
                CaldemexMessage message = SysVariable.Localizer.GetLocalizableMessage("Wrn_SearchWord_Format");
                CaldemexMessageBox.Show(message);
                this.tbxLiftName.Focus();
            }
            else
                SearchLifter();
        }

        /// <summary>
        /// 버튼 클릭시 btnCancel_Click 이벤트 발생
        /// btnCancel.cs btnCancel 이벤트 
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 버튼 클릭시 btnOk_Click 이벤트 발생
        /// btnOk.cs btnOk 이벤트 
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            //처음에 무조건 비워주고
            this._liftData.Clear();

            //버튼 이벤트
            Function(this.trLiftSearch.Nodes);
            // When the form is shown with ShowDialog, setting DialogResult closes it and reports
            // OK to the caller. Cancel only closes the form and leaves _liftData unchanged.
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// CheckChildItem
        /// CheckChildItem.cs 재귀적으로 자식 구함
        /// </summary>
        /// <param name="node"></param>
        /// <param name="chkState"></param>
        private void CheckChildItem(UltraTreeNode node, CheckState chkState)
        {
            // Walks depth first, giving each descendant the same state as the changed node.
            foreach (var childNode in node.Nodes)
            {
                // This assignment raises AfterCheck, but the handler does nothing while
                // _isFirstCheck is false.
                childNode.CheckedState = chkState;
                CheckChildItem(childNode, chkState);
            }
        }

        /// <summary>
        /// CheckParentItem 
        /// </summary>
        /// <param name="node"></param>
        /// <param name="chkState"></param>
        private void CheckParentItem(UltraTreeNode node, CheckState chkState)
        {
            if (node.Parent != null)
            {
                CheckState stt = CheckState.Checked;

                // Bitwise AND over CheckState values (Unchecked 0, Checked 1, Indeterminate 2)
                // yields Checked only when every sibling is Checked. For example, 1 & 1 & 0 = 0
                // (Unchecked), and 1 & 2 = 0 as well.
                foreach (UltraTreeNode grandChild in node.Parent.Nodes)
                {
                    stt = stt & grandChild.CheckedState;
                }
                node.Parent.CheckedState = stt;

                // Recurses until it reaches a node with no parent, so every ancestor up to the
                // "All" root is recomputed.
                CheckParentItem(node.Parent, node.Parent.CheckedState);
            }
        }

        /// <summary>
        /// InitializeTabControl
        /// LiftTree.cs 텝컨트롤 초기화작업
        /// </summary>
        private void InitializeTabControl()
        {
            this.trLiftSearch.TabIndex = 1;
            this.tbxLiftName.TabIndex = 2;
            this.btnSearch.TabIndex = 3;
            this.btnClear.TabIndex = 4;
            this.btnCancel.TabIndex = 5;
            this.btnOk.TabIndex = 6;
        }

        /// <summary>
        /// FillAllLiftTree
        /// 건물, 리프트, 층 정보로 트리를 구성함.
        /// </summary>
        private void FillAllLiftTree()
        {
            // The tree is rebuilt from scratch, so any existing nodes and check states are
            // discarded.
            this.trLiftSearch.Nodes.Clear();

            this.trLiftSearch.BeginUpdate();

            try
            {
                // The root "All" node is at level 0, buildings are at level 1, lifts at level 2
                // and floors at level 3. Function depends on this depth to recognise lift nodes.
                var nAll = new UltraTreeNode("_0", SysVariable.Localizer.GetLocalizedForm("Cmn_All"));
                this.trLiftSearch.Nodes.Add(nAll);

                // All three lists are fetched before any nodes are built. If lifts or buildings
                // are null, the tree holds only the root node.
                var liftList = _jaltetiaClient.GetAll<Lift>(true);
                var floorList = _jaltetiaClient.GetAll<BuildingFloor>(true);
                var buildingList = _jaltetiaClient.GetAll<Building>(true);

                if (liftList != null && buildingList != null)
                {
                    foreach (var building in buildingList)
                    {
                        // Buildings with no lifts are skipped, so each building node shown has at
                        // least one lift below it.
                        var liftInfos = liftList.Where(x => x.bldId == building.id).ToList();
                        if (liftInfos == null || liftInfos.Count == 0)
                            continue;

                        var nodeBuilding = new UltraTreeNode();
                        // The "B" prefix keeps building keys apart from lift keys, which are the
                        // bare lift id. GetNodeByKey and Func.ConvInt rely on lift keys being that
                        // bare id.
                        nodeBuilding.Key = "B" + building.id.ToString();
                        nodeBuilding.Text = building.name;
                        nodeBuilding.LeftImages.Add(SysResource.GetBitmapByName("loc_building.png"));
                        this.trLiftSearch.Nodes[0].Nodes.Add(nodeBuilding);


                        //전체 LIFT 리스트 중 BR_ID는 가지고 있는 걸 기준으로 돈다.
                        foreach (var lift in liftInfos)
                        {
                            var nodeLift = new UltraTreeNode();
                            nodeLift.Key = lift.id.ToString();
                            nodeLift.Text = lift.name;
                            nodeLift.LeftImages.Add(SysResource.GetBitmapByName("mn_lift_set.png"));

                            nodeBuilding.Nodes.Add(nodeLift);

                            if(lift.floors != null)
                            {
                                foreach (var floor in lift.floors)
                                {
                                    // The floor node is set up, a clone of it is added to the
                                    // lift, and the original is disposed when the using block
                                    // ends.
                                    using (var nodeFloor = new UltraTreeNode())
                                    {
                                        // Standard style removes the checkbox that _override1
                                        // gives every node, so floors are shown but cannot be
                                        // checked.
                                        nodeFloor.Override.NodeStyle = NodeStyle.Standard;
                                        // For example, lift 7 on floor 3 gets the key "7_3". This
                                        // keeps floor keys unique across lifts that share a floor.
                                        nodeFloor.Key = lift.id + "_" + floor;
                                        nodeFloor.Text = GetFloorName(floor, floorList);
                                        nodeFloor.LeftImages.Add(SysResource.GetBitmapByName("floor.png"));

                                        nodeLift.Nodes.Add((UltraTreeNode)nodeFloor.Clone());
                                    }
                                }
                            }
                            
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure while loading or building is shown in a message box. The tree keeps
                // whatever nodes were added before the failure.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }

            // EndUpdate is placed after the try/catch so it runs whether or not building failed.
            this.trLiftSearch.EndUpdate();

            this.trLiftSearch.ExpandAll();
            this.trLiftSearch.Nodes[0].Selected = true;
        }

        /// <summary>
        /// 건물 층 명을 반환합니다.
        /// </summary>
        /// <param name="floor"></param>
        /// <param name="buildingFloors"></param>
        /// <returns></returns>
        private string GetFloorName(int floor, List<BuildingFloor> buildingFloors)
        {
            // Matches the lift's floor value against BuildingFloor.id. An empty string is returned
            // when the list is null or has no match.
            if (buildingFloors != null && buildingFloors.Exists(x => x.id == floor))
            {
                return buildingFloors.Find(x => x.id == floor).flrName;
            }
            return string.Empty;
        }

        /// <summary>
        /// 체크된 리프트 노드를 재귀적으로 수집합니다.
        /// </summary>
        /// <param name="nodeCollection"></param>
        private void Function(TreeNodesCollection nodeCollection)
        {
            // Visits every node depth first, recursing below unchecked nodes as well as checked
            // ones.
            foreach (var node in nodeCollection)
            {
                if (((UltraTreeNode)node).CheckedState == CheckState.Checked)
                {
                    // Only level-2 nodes are lifts, so checked buildings, the root and floors add
                    // nothing.
                    if (((UltraTreeNode)node).Level == 2)
                    {
                        // The lift id parsed from the node key becomes the dictionary key, paired
                        // with the node text as the lift name.
                        this._liftData.Add(Func.ConvInt(((UltraTreeNode)node).Key), new LiftDM(Func.ConvInt(((UltraTreeNode)node).Key), ((UltraTreeNode)node).Text));
                        // Appends the key plus '=', building the string that the constructor's
                        // treeKey parameter splits to restore checks.
                        this._treeKey = _treeKey + ((UltraTreeNode)node).Key + "=";
                    }
                }
                Function(((UltraTreeNode)node).Nodes);
            }
        }


        private void SearchLift()
        {
        }

        private void SearchLifter()
        {
        }

        /// <summary>
        /// 리프트 정보를 담는 구조체
        /// </summary>
        public struct LiftDM
        {
            private int _id;
            private string _liftName;
            /// <summary>
            /// 리프트  정보
            /// </summary>
            /// <param name="id">리프트 Id</param>
            /// <param name="liftName">리프트 명</param>
            public LiftDM(int id, string liftName)
            {
                _id = id;
                _liftName = liftName;
            }

            /// <summary>
            /// 리프트 Id
            /// </summary>
            public int Id { get { return _id; } }
            /// <summary>
            /// 리프트 명
            /// </summary>
            public string LiftName { get { return _liftName; } }
        }
        #endregion

        /// <summary>
        /// 다국어 명칭 변경을 위해 추가합니다.
        /// </summary>        
        /// <param name="localizer"></param>      // 다국어 처리에 대한 로컬라이저        
        public override void Localize(ILocalizer localizer)
        {
            // 기본 폼 로컬라이징
            base.Localize(localizer);

            // 리소스를 통해 컨트롤명, OnControl.Text 값으로 변경

            //리프트 명
            lblLiftName.Text = localizer.GetLocalizedForm("Cmn_LiftName");
            //취소
            btnCancel.Text = localizer.GetLocalizedForm("Cmn_Cancel");
            //완료
            btnOk.Text = localizer.GetLocalizedForm("Cmn_Ok");
            //모든체크해제
            btnClear.Text = localizer.GetLocalizedForm("Cmn_Revoke");
        }

        #region IDisposable Support
        private System.ComponentModel.IContainer components = null;

        #region Dispose
        /// <summary>
        /// When disposing, releases the components container if it exists, then lets BaseForm
        /// dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 비주얼 스튜디오 생성 코드

        /// <summary>
        /// Lays out a 9-column, 5-row table. The tree fills the top rows; the name, search box and
        /// search button share a 1-pixel hidden row; a 2-pixel dark line follows; the Clear, Cancel
        /// and OK buttons sit in the 30-pixel bottom row.
        /// </summary>
        private void InitializeComponent()
        {
            this._override1 = new Override();
            appearance1 = new Infragistics.Win.Appearance();
            appearance2 = new Infragistics.Win.Appearance();
            this.trLiftSearch = new Infragistics.Win.UltraWinTree.UltraTree();
              this.lblLiftName = new UltraLabel();
            this.tbxLiftName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnSearch = new UltraButton();
            this.btnOk = new UltraButton();
            this.btnCancel = new UltraButton();
            this.btnClear = new UltraButton();
            this.tblPnlBase = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.pnlBase = new Infragistics.Win.Misc.UltraPanel();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarManager)).BeginInit();
            this._pnlBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabctrlBase)).BeginInit();
            this.tabctrlBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trLiftSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxLiftName)).BeginInit();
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

            // 
            // tabctrlBase
            // 

            this._pnlBase.Size = new System.Drawing.Size(458, 558);
            this.tabctrlBase.Location = new System.Drawing.Point(4, 26);
            this.tabctrlBase.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlBase,
            this.pnlBase,
            this.pnlBase,
            this.pnlBase,
            this.pnlBase});
            this.tabctrlBase.Size = new System.Drawing.Size(458, 558);
        this.tabctrlBase.TabPageMargins.ForceSerialization = true;
            // 
            // trLiftSearch
            // 
            this.tblPnlBase.SetColumnSpan(this.trLiftSearch, 9);
            this.trLiftSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trLiftSearch.FullRowSelect = true;
            this.trLiftSearch.HideSelection = false;
            this.trLiftSearch.Location = new System.Drawing.Point(8, 3);
            this.trLiftSearch.Name = "trLiftSearch";
            this._override1.NodeSpacingBefore = 3;
            this._override1.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
            this.trLiftSearch.Override = this._override1;
            this.tblPnlBase.SetRowSpan(this.trLiftSearch, 2);
            this.trLiftSearch.Size = new System.Drawing.Size(442, 504);
            this.trLiftSearch.TabIndex = 21;
            // 
            // lblLiftName
            // 
            this.appearance1.BackColor = System.Drawing.Color.Transparent;
            this.appearance1.TextVAlignAsString = "Middle";
            this.lblLiftName.Appearance = this.appearance1;
            this.lblLiftName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLiftName.Location = new System.Drawing.Point(8, 513);
            this.lblLiftName.Name = "lblLiftName";
            this.lblLiftName.Size = new System.Drawing.Size(104, 1);
            this.lblLiftName.TabIndex = 22;
            this.lblLiftName.Text = "lblLiftName";
            this.lblLiftName.Visible = false;
            // 
            // tbxLiftName
            // 
            this.tbxLiftName.AutoSize = false;
            this.tblPnlBase.SetColumnSpan(this.tbxLiftName, 6);
            this.tbxLiftName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxLiftName.Location = new System.Drawing.Point(118, 513);
            this.tbxLiftName.Name = "tbxLiftName";
            this.tbxLiftName.Size = new System.Drawing.Size(287, 1);
            this.tbxLiftName.TabIndex = 27;
            this.tbxLiftName.Visible = false;
            // 
            // btnSearch
            // 
            this.appearance2.Image = global::Rensato.Jaltetia.App.Common.Properties.Resources.SearchIcon;
            this.appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btnSearch.Appearance = this.appearance2;
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSearch.Location = new System.Drawing.Point(416, 513);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(34, 1);
            this.btnSearch.TabIndex = 28;
            this.btnSearch.Visible = false;
            // 
            // btnOk
            // 
            this.tblPnlBase.SetColumnSpan(this.btnOk, 3);
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOk.Location = new System.Drawing.Point(356, 526);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(94, 24);
            this.btnOk.TabIndex = 30;
            this.btnOk.Text = "btnOk";
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.Location = new System.Drawing.Point(251, 526);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(94, 24);
            this.btnCancel.TabIndex = 32;
            this.btnCancel.Text = "btnCancel";
            // 
            // btnClear
            // 
            this.btnClear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClear.Location = new System.Drawing.Point(146, 526);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(94, 24);
            this.btnClear.TabIndex = 31;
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
            this.tblPnlBase.Controls.Add(this.btnOk, 6, 4);
            this.tblPnlBase.Controls.Add(this.lblLiftName, 0, 2);
            this.tblPnlBase.Controls.Add(this.btnSearch, 8, 2);
            this.tblPnlBase.Controls.Add(this.trLiftSearch, 0, 0);
            this.tblPnlBase.Controls.Add(this.btnCancel, 4, 4);
            this.tblPnlBase.Controls.Add(this.tbxLiftName, 1, 2);
            this.tblPnlBase.Controls.Add(this.btnClear, 2, 4);
            this.tblPnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPnlBase.Location = new System.Drawing.Point(0, 0);
            this.tblPnlBase.Name = "tblPnlBase";
            this.tblPnlBase.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.tblPnlBase.RowCount = 5;
            this.tblPnlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPnlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tblPnlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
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
            // LiftTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(466, 588);
            this.MinimumSize = new System.Drawing.Size(450, 550);
            this.Name = "LiftTree";
            this.Text = "LiftTree";
            ((System.ComponentModel.ISupportInitialize)(this.toolBarManager)).EndInit();
            this._pnlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabctrlBase)).EndInit();
            this.tabctrlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trLiftSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxLiftName)).EndInit();
            this.tblPnlBase.ResumeLayout(false);
            this.pnlBase.ClientArea.ResumeLayout(false);
            this.pnlBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #endregion           

        /// <summary>
        /// Default override for the tree, whose CheckBox node style gives every node a checkbox
        /// unless the node overrides it, as floor nodes do.
        /// </summary>
        private Override _override1;
        private Infragistics.Win.Appearance appearance1;
        private Infragistics.Win.Appearance appearance2;

        private Infragistics.Win.UltraWinTree.UltraTree trLiftSearch;
         
        private UltraLabel lblLiftName;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbxLiftName;
        private UltraButton btnSearch;
        private UltraButton btnOk;
        private UltraButton btnCancel;
        private UltraButton btnClear;
        private System.Windows.Forms.TableLayoutPanel tblPnlBase;
        private System.Windows.Forms.Panel pnlLine;
        private UltraPanel pnlBase;
    }
}
