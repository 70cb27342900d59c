/*
 * Shows a dialog with a checkable tree of event codes, all placed under one root node whose key
 * "_0" keeps it out of search matches and results. The constructor builds the tree from the
 * event-code enum, filtered by the alarm and normal flags. It then re-checks nodes named in a
 * '='-separated key string. Checking a node pushes its state down to its children and recomputes
 * each ancestor, with a flag that blocks nested runs. The OK button walks the tree, fills
 * _eventData and rebuilds _treeKey in the same format the constructor reads, and callers read the
 * result through EventData and the public _treeKey.
 */
using Rensato.Jaltetia.Api.Model;
using Rensato.Jaltetia.Api.Model.Events;
using Rensato.Jaltetia.App.Common.BaseForms;
using Rensato.Jaltetia.Common.Util.Functions;
using Rensato.Jaltetia.Common.Util.Localization;
using Rensato.Jaltetia.Common.Controls.MessageBox;
using Rensato.Jaltetia.App.Common.Properties;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Rensato.Jaltetia.Common.Util.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Rensato.Jaltetia.App.Common.CommonForms.Search
{
    /// <summary>
    /// EventTree Search
    /// </summary>
    public class EventTree : BaseForm
    {
        /// <summary>
        /// search treekey
        /// </summary>
        public string _treeKey;

        /// <summary>
        /// Search key value pair
        /// </summary>
        private System.Collections.Generic.Dictionary<string, EventDM> _eventData = new System.Collections.Generic.Dictionary<string, EventDM>();

        /// <summary>
        /// First row change judgment
        /// </summary>
        private bool _isFirstCheck = true;

        /// <summary>
        /// Search tree
        /// </summary>
        private UltraTree _tree;
        /// <summary>
        /// Designer-created controls, built and laid out by InitializeComponent; the constructor
        /// only attaches handlers and text to them.
        /// </summary>
        private UltraLabel lblEventName;
        private UltraTextEditor tbxEventName;
        private UltraButton btnOk;
        private UltraButton btnCancel;
        private UltraButton btnClear;
        private UltraButton btnSearch;
        private System.Windows.Forms.TableLayoutPanel tblPnlBase;
        private System.Windows.Forms.Panel pnlLine;
        private UltraPanel pnlBase;
        private Infragistics.Win.Appearance appearance1;
        private Infragistics.Win.Appearance appearance2;
        /// <summary>
        /// Holds the NodeStyle.CheckBox setting that InitializeComponent assigns to _tree, which is
        /// what gives every node its check box.
        /// </summary>
        private Infragistics.Win.UltraWinTree.Override _override1;
        /// <summary>
        /// Container disposed in Dispose; it stays null unless the designer adds components to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Search textbox
        /// </summary>
        private string _tbxText = string.Empty;

        /// <summary>
        /// Whether to display alarm events only
        /// </summary>
        private bool _alarmOnly = false;

        /// <summary>
        /// Whether to display normal events only
        /// </summary>
        private bool _normalOnly = false;

        /// <summary>
        /// EventTree
        /// </summary>
        /// <param name="treeKey">Checked event keys</param>
        /// <param name="alarmOnly">Whether to display alarm events only</param>
        /// <param name="normalOnly">Whether to display normal events only</param>
        public EventTree(string treeKey, bool alarmOnly, bool normalOnly = false)
        {
            // Must run first, because every handler attached below needs a control that this call
            // creates.
            InitializeComponent();

            // Display normal events and alarm events switch
            _alarmOnly = alarmOnly;
            // Both flags are set before FillEventTree, which reads them to decide which groups to
            // add.
            _normalOnly = normalOnly;
            
            MenuId = "Cmn_EventSearch";
            
            // OK button
            btnOk.Click += new EventHandler(btnOk_Click);
            
            // Cancel button
            btnCancel.Click += new EventHandler(btnCancel_Click);
            
            // Search button
            btnSearch.Click += new EventHandler(btnSearch_Click);

            // Tree multi select
            _tree.Override.SelectionType = SelectType.Extended;

            // Check event
            _tree.AfterCheck += new AfterNodeChangedEventHandler(trEventSearch_AfterCheck);
            
            // Clear button
            btnClear.Click += new EventHandler(btnClear_Click);

            // Event textbox
            tbxEventName.KeyPress += new KeyPressEventHandler(tbxEventName_KeyPress);

            //Event grouping
            FillEventTree();

            // Check previously selected events
            if (treeKey != null)
            {
                // Skip last element after the trailing split char
                string[] arrTmp = treeKey.Split('=');
                if (treeKey != null)
                {
                    // Stops one short of the end because the key string ends with '=', so the
                    // split leaves an empty last element; for example "3=7=" splits into "3", "7"
                    // and "", and only "3" and "7" are looked up.
                    for (int i = 0; i < arrTmp.Length - 1; i++)
                    {
                        UltraTreeNode restored = _tree.GetNodeByKey(arrTmp[i]);
                        // Keys that no longer match a node are skipped; each check that is
                        // restored goes through the AfterCheck cascade, so the root becomes
                        // checked only when every child ends up checked.
                        if (restored != null) restored.CheckedState = System.Windows.Forms.CheckState.Checked;
                    }
                }
            }

            // Icon
            Icon = Resources.SearchIcon;
        }

        /// <summary>
        /// EventTree
        /// </summary>
        /// <param name="treeKey">Checked event keys</param>
        public EventTree(string treeKey)
            : this(treeKey, false, false)
        {
        }

        /// <summary>
        /// Tree control query 
        /// </summary>
        private void FillEventTree()
        {
            // Clean nodes
            _tree.Nodes.Clear();

            // Suspend drawing
            _tree.BeginUpdate();

            // EndUpdate, ExpandAll and root selection sit after the catch, so they run even when
            // building the nodes fails part-way.
            try
            {
                // Search parent node
                var searchRoot = new UltraTreeNode("_0", SysVariable.Localizer.GetLocalizedForm("Cmn_All"));
                // The "_" prefix on the root key is what FindAndHighLightNode and function test to
                // leave the root out.
                searchRoot.LeftImages.Add(SysResource.GetBitmapByName("mn_company.png"));
                //主添加
                _tree.Nodes.Add(searchRoot);

                // Where is deferred, so the enum is filtered only when the foreach below runs;
                // Enum.GetValues returns the values sorted by their numeric value, which fixes the
                // order of the nodes.
                var listEvtNormal = Enum.GetValues(typeof(JaltetiaEventCode)).Cast<JaltetiaEventCode>().ToList<JaltetiaEventCode>().Where(x => x.IsAlarm() == false);
                // Alarm codes that report IsHiddenEvent are left out, while the normal list does
                // no such filtering.
                var listEvtAlarm = Enum.GetValues(typeof(JaltetiaEventCode)).Cast<JaltetiaEventCode>().ToList<JaltetiaEventCode>().Where(x => x.IsAlarm() == true && x.IsHiddenEvent() == false);

                // Normal events grouping
                if (_alarmOnly != true)
                {
                    // Skipped when _alarmOnly is true; if both flags are true, only the root is
                    // shown.
                    foreach (var item in listEvtNormal)
                    {
                        var searchChild = new UltraTreeNode();
                        // The node key is the enum's integer value as text, and it is this key
                        // that goes into _treeKey and EventDM.Id.
                        searchChild.Key = ((int)item).ToString();
                        // The enum member name doubles as the localization key for the node text.
                        searchChild.Text = SysVariable.Localizer.GetLocalizedForm(item.ToString());
                        searchChild.Tag = item;

                        //Event normal status image
                        searchChild.LeftImages.Add(SysResource.GetBitmapByName("evt_normal.png"));
                    
                        // Nodes[0] is the root added just above, so every event sits exactly one
                        // level below it.
                        _tree.Nodes[0].Nodes.Add(searchChild);
                    }   
                }

                // Alarm events grouping
                if (_normalOnly != true)
                {
                    // Skipped when _normalOnly is true.
                    foreach (var item in listEvtAlarm)
                    {
                        var searchChild = new UltraTreeNode();
                        searchChild.Key = ((int)item).ToString();
                        searchChild.Text = SysVariable.Localizer.GetLocalizedForm(item.ToString());
                        searchChild.Tag = item;
                    
                        //Event unconfirmed abnormal state image
                        searchChild.LeftImages.Add(SysResource.GetBitmapByName("evt_alarm_noack.png"));
                    
                        _tree.Nodes[0].Nodes.Add(searchChild);
                    }
                }

            }
            catch (Exception ExGetCmnMenuAuth)
            {
                // Shows the full exception text and lets the dialog open with whatever nodes were
                // added before the failure.
                System.Windows.Forms.MessageBox.Show(ExGetCmnMenuAuth.ToString());
            }

            // Resume drawing
            _tree.EndUpdate();
            _tree.ExpandAll();
            // Leaves the root selected, so the tree opens with a visible selection.
            _tree.Nodes[0].Selected = true;
        }

        /// <summary>
        /// Search function
        /// </summary>
        private void SearchEvt()
        {
            // Clean search list
            _tree.SelectedNodes.Clear();
            // Clears the old selection and active node first, so results from an earlier search do
            // not remain highlighted.
            _tree.ActiveNode = null;

            // An empty box only clears the selection and searches nothing.
            if (tbxEventName.Text != "")
            {
                try
                {
                    // The constructor set the selection type to Extended, so every matching node
                    // can stay selected at once.
                    FindAndHighLightNode(_tree.Nodes[0], tbxEventName.Text);
                    if (_tree.SelectedNodes.Count > 0)
                    {
                        // Makes the first match in tree order the active node.
                        _tree.ActiveNode = _tree.SelectedNodes[0];
                    }
                }
                catch (Exception)
                {
                    // Nothing
                }
            }
        }

        /// <summary>
        /// Search recursive function
        /// </summary>
        /// <param name="node"></param>
        /// <param name="searchKey"></param>
        private void FindAndHighLightNode(UltraTreeNode node, string searchKey)
        {
            // A search key of only whitespace matches nothing, because the whole walk is skipped.
            if (node != null && !string.IsNullOrWhiteSpace(searchKey))
            {
                // Matches any node whose text contains the key, ignoring case; searching "alarm"
                // would select a node whose text contains "Alarm". Nodes whose key starts with "_"
                // are never selected.
                if (!node.Key.StartsWith("_") && node.Text.IndexOf(searchKey, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    node.Selected = true;
                }

                if (node.Nodes != null)
                {
                    // Depth-first, so matches are selected parent before children, in display
                    // order.
                    foreach (UltraTreeNode result in node.Nodes)
                    {
                        FindAndHighLightNode(result, searchKey);
                    }
                }
            }
        }

        /// <summary>
        /// Get check value recursively
        /// </summary>
        /// <param name="nodeCollection"></param>
        private void function(Infragistics.Win.UltraWinTree.TreeNodesCollection nodeCollection)
        {
            // Visits every node, checked or not, so checked children under an unchecked parent are
            // still collected.
            foreach (UltraTreeNode item in nodeCollection)
            {
                // Only checked nodes whose key does not start with "_" are collected, so the root
                // never appears in the result.
                if ((item.CheckedState == System.Windows.Forms.CheckState.Checked) && (!item.Key.Substring(0, 1).Equals("_")))
                {
                    // Dictionary.Add throws on a repeated key, which is why btnOk_Click clears
                    // _eventData before every walk.
                    _eventData.Add(item.Key, new EventDM(item.Key, item.Text));

                    // Add key each time as search key
                    _treeKey = _treeKey + item.Key + "=";
                }

                function(item.Nodes);
            }
        }

        /// <summary>
        /// EventSearch
        /// </summary>
        private void SearchEvent()
        {
            // When the text fails validation, a localized warning is shown, focus returns to the
            // box and no search runs.
            if (!Func.SearchWordValidate(Func.ConvStr(tbxEventName.Text)))
            {
                CaldemexMessage msg = SysVariable.Localizer.GetLocalizedMessage("Wrn_SearchWord_Format");
                Rensato.Jaltetia.Common.Controls.MessageBox.CaldemexMessageBox.Show(msg);
                tbxEventName.Focus();
                return;
            }
            else
            {
                SearchEvt();
            }
        }

        #region Event

        /// <summary>
        /// ok button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Clearing first lets OK be pressed more than once without Add throwing on keys
            // collected last time.
            _eventData.Clear();
            // The search key is collected anew as well, so it holds each key once.
            _treeKey = null;
            // Starting the walk at the top-level collection reaches the root and, through
            // recursion, every event under it.
            function(_tree.Nodes);
            // For a form shown modally, setting DialogResult closes it and returns OK to the
            // caller.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Search button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchEvent();
        }

        /// <summary>
        /// Close button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves _eventData and _treeKey as they were after the last OK; on a fresh dialog
            // they are empty and null.
            Close();
        }

        /// <summary>
        /// Select all events are checked, otherwise uncheck, also unchecked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trEventSearch_AfterCheck(object sender, NodeEventArgs e)
        {
            // Setting CheckedState in the helpers below raises AfterCheck again; the flag makes
            // those nested calls do nothing, so only the node the user changed drives the cascade.
            if (_isFirstCheck == true)
            {
                _isFirstCheck = false;
                // Children go first, so the parent recomputation below sees their new states.
                CheckChildItem(e.TreeNode, e.TreeNode.CheckedState);
                CheckParentItem(e.TreeNode, e.TreeNode.CheckedState);
                // Reset so the next check by the user is handled again.
                _isFirstCheck = true;
            }
        }

        /// <summary>
        /// Recursive subnode check
        /// </summary>
        /// <param name="node"></param>
        /// <param name="checkState"></param>
        private void CheckChildItem(UltraTreeNode node, System.Windows.Forms.CheckState checkState)
        {
            // Every descendant takes the same state, so checking the root checks every event.
            foreach (UltraTreeNode childNode in node.Nodes)
            {
                childNode.CheckedState = checkState;
                CheckChildItem(childNode, checkState);
            }
        }

        /// <summary>
        /// Recursive parent node check
        /// </summary>
        /// <param name="node"></param>
        /// <param name="checkState"></param>
        private void CheckParentItem(UltraTreeNode node, System.Windows.Forms.CheckState checkState)
        {
            if (node.Parent != null)
            {
                // Starts from Checked and ANDs in each sibling's state, with Unchecked = 0,
                // Checked = 1 and Indeterminate = 2. All checked gives 1 & 1 = Checked, while any
                // unchecked gives 0. A mix with Indeterminate also ends as Unchecked, since 1 & 2
                // = 0.
                System.Windows.Forms.CheckState itemstate = System.Windows.Forms.CheckState.Checked;
                foreach (UltraTreeNode item in node.Parent.Nodes)
                {
                    itemstate &= item.CheckedState;
                }

                // Because AfterCheck is guarded, this change is not pushed back down to the
                // parent's children, so the siblings keep their states.
                node.Parent.CheckedState = itemstate;
                // Repeats one level up until a node without a parent, which here is the root.
                CheckParentItem(node.Parent, node.Parent.CheckedState);
            }
        }

        /// <summary>
        /// Clear button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Checking first makes the next line a real change, so unchecking the root always
            // cascades down to every event.
            _tree.Nodes[0].CheckedState = System.Windows.Forms.CheckState.Checked;
            _tree.Nodes[0].CheckedState = System.Windows.Forms.CheckState.Unchecked;
        }

        /// <summary>
        /// Enter event search
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbxEventName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the character the Enter key produces, so Enter runs the same validated
            // search as the search button.
            if (e.KeyChar == '\r')
                SearchEvent();
        }

        /// <summary>
        /// Event return element
        /// </summary>
        public EventDM[] EventData
        {
            get
            {
                EventDM[] evt = null;

                // Copies the values into a new array; with nothing collected, a zero-length array
                // is returned instead of null.
                if (_eventData.Keys.Count > 0)
                {
                    evt = new EventDM[_eventData.Keys.Count];
                    _eventData.Values.CopyTo(evt, 0);
                }
                else
                {
                    evt = new EventDM[0];
                }

                return evt;
            }
        }

        #endregion

        /// <summary>
        /// EventTree
        /// </summary>
        /// <param name="localizer">localizer</param>
        public override void Localize(ILocalizer localizer)
        {
            // Localization
            base.Localize(localizer);

            // The base class localizes first, then the controls added in this form get their texts
            // from these keys.
            this.lblEventName.Text = localizer.GetLocalizedForm("Cmn_EventType");
            this.btnCancel.Text = localizer.GetLocalizedForm("Cmn_Cancel");
            this.btnOk.Text = localizer.GetLocalizedForm("Cmn_Ok");
            this.btnClear.Text = localizer.GetLocalizedForm("Cmn_Revoke");
            // Sets the window title.
            this.Text = localizer.GetLocalizedForm("Cmn_EventSearch");
        }

        /// <summary>
        /// EventDM structure
        /// </summary>
        public struct EventDM
        {
            // Key
            private string _id;
            
            // Event name
            private string _name;

            /// <summary>
            /// event DM
            /// </summary>
            /// <param name="id">key</param>
            /// <param name="name">event name</param>
            public EventDM(string id, string name)
            {
                // A default EventDM, created without this constructor, has null Id and Name.
                _id = id;
                _name = name;
            }

            /// <summary>
            /// key
            /// </summary>
            public string Id
            {
                get { return _id; }
            }

            /// <summary>
            /// event name
            /// </summary>
            public string Name
            {
                get { return _name; }
            }
        }

        #region Release resource
        /// <summary> 
        /// Release all resources used 
        /// </summary> 
        /// <param name="disposing">If you need to delete the Managed Resource if the program is true< /param> 
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose() rather than from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal still runs when components is null.
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Designer support method - Do not use 
        /// Designer support method - Do not use the code editor to modify the contents of this method 
        /// </summary> 
        private void InitializeComponent()
        {
            _override1 = new Infragistics.Win.UltraWinTree.Override();
            this.appearance1 = new Infragistics.Win.Appearance();
            this.appearance2 = new Infragistics.Win.Appearance();
            this._tree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.lblEventName = new Infragistics.Win.Misc.UltraLabel();
            this.tbxEventName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnClear = new Infragistics.Win.Misc.UltraButton();
            this.btnSearch = new Infragistics.Win.Misc.UltraButton();
            this.tblPnlBase = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.pnlBase = new Infragistics.Win.Misc.UltraPanel();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarManager)).BeginInit();
            this._pnlBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabctrlBase)).BeginInit();
            this.tabctrlBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._tree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxEventName)).BeginInit();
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
            // _pnlBase.ClientArea
            // 
            this._pnlBase.Size = new System.Drawing.Size(434, 511);
            // 
            // tabctrlBase
            // 
            this.tabctrlBase.Location = new System.Drawing.Point(8, 31);
            this.tabctrlBase.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlBase,
            this.pnlBase,
            this.pnlBase});
            this.tabctrlBase.Size = new System.Drawing.Size(434, 511);
            this.tabctrlBase.TabPageMargins.ForceSerialization = true;
            // 
            // trEventSearch
            // 
            this.tblPnlBase.SetColumnSpan(this._tree, 9);
            this._tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tree.FullRowSelect = true;
            this._tree.HideSelection = false;
            this._tree.Location = new System.Drawing.Point(8, 3);
            this._tree.Name = "trEventSearch";
            _override1.NodeSpacingBefore = 3;
            _override1.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
            this._tree.Override = _override1;
            this._tree.Size = new System.Drawing.Size(418, 418);
            this._tree.TabIndex = 1;
            // 
            // lblEventName
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.TextVAlignAsString = "Middle";
            this.lblEventName.Appearance = appearance2;
            this.lblEventName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEventName.Location = new System.Drawing.Point(8, 437);
            this.lblEventName.Name = "lblEventName";
            this.lblEventName.Size = new System.Drawing.Size(104, 24);
            this.lblEventName.TabIndex = 2;
            this.lblEventName.Text = "lblEventName";
            // 
            // tbxEventName
            // 
            this.tbxEventName.AutoSize = false;
            this.tblPnlBase.SetColumnSpan(this.tbxEventName, 6);
            this.tbxEventName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxEventName.Location = new System.Drawing.Point(118, 437);
            this.tbxEventName.Name = "tbxEventName";
            this.tbxEventName.Size = new System.Drawing.Size(263, 24);
            this.tbxEventName.TabIndex = 7;
            // 
            // btnOk
            // 
            this.tblPnlBase.SetColumnSpan(this.btnOk, 3);
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOk.Location = new System.Drawing.Point(332, 479);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(94, 24);
            this.btnOk.TabIndex = 23;
            this.btnOk.Text = "btnOk";
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.Location = new System.Drawing.Point(227, 479);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(94, 24);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "btnCancel";
            // 
            // btnClear
            // 
            this.btnClear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClear.Location = new System.Drawing.Point(122, 479);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(94, 24);
            this.btnClear.TabIndex = 21;
            this.btnClear.Text = "btnClear";
            // 
            // btnSearch
            // 
            appearance1.Image = global::Rensato.Jaltetia.App.Common.Properties.Resources.search;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.btnSearch.Appearance = appearance1;
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSearch.Location = new System.Drawing.Point(392, 437);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(34, 24);
            this.btnSearch.TabIndex = 24;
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
            this.tblPnlBase.Controls.Add(this.btnSearch, 8, 2);
            this.tblPnlBase.Controls.Add(this._tree, 0, 0);
            this.tblPnlBase.Controls.Add(this.btnOk, 6, 4);
            this.tblPnlBase.Controls.Add(this.lblEventName, 0, 2);
            this.tblPnlBase.Controls.Add(this.btnCancel, 4, 4);
            this.tblPnlBase.Controls.Add(this.tbxEventName, 1, 2);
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
            this.tblPnlBase.Size = new System.Drawing.Size(434, 511);
            this.tblPnlBase.TabIndex = 39;
            // 
            // pnlLine
            // 
            this.pnlLine.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tblPnlBase.SetColumnSpan(this.pnlLine, 9);
            this.pnlLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLine.Location = new System.Drawing.Point(5, 469);
            this.pnlLine.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(424, 2);
            this.pnlLine.TabIndex = 41;
            // 
            // pnlBase
            // 
            // 
            // pnlBase.ClientArea
            // 
            this.pnlBase.ClientArea.Controls.Add(this.tblPnlBase);
            this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBase.Location = new System.Drawing.Point(0, 0);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new System.Drawing.Size(434, 511);
            this.pnlBase.TabIndex = 40;
            // 
            // EventTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(466, 588);
            this.MinimumSize = new System.Drawing.Size(450, 550);
            this.Name = "EventTree";
            this.Text = "EventTree";
            ((System.ComponentModel.ISupportInitialize)(this.toolBarManager)).EndInit();
            this._pnlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabctrlBase)).EndInit();
            this.tabctrlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._tree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxEventName)).EndInit();
            this.tblPnlBase.ResumeLayout(false);
            this.pnlBase.ClientArea.ResumeLayout(false);
            this.pnlBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
