/*
 * Shows a dialog where the user picks employees from a tree of all companies, or of one company,
 * with their departments and employees, loaded through the data provider. Nodes keyed with a
 * leading "_" are the root, companies and departments, and nodes keyed "E" plus an id are
 * employees whose Tag holds their card numbers. The tree has check boxes or allows a single
 * selection, chosen by a constructor argument. Checking a node cascades down to its children and
 * recomputes each ancestor, and a name search highlights matching employees. OK gathers the chosen
 * employees into EmployeeData and records their keys in _treeKey, and a later instance can
 * re-check those keys when it is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Rensato.Jaltetia.App.Common.BaseForms;
using Rensato.Jaltetia.App.Common.Properties;
using Rensato.Jaltetia.Common.Controls.MessageBox;
using Rensato.Jaltetia.Common.Util.Data;
using Rensato.Jaltetia.Common.Util.Functions;
using Rensato.Jaltetia.Common.Util.Localization;
using Rensato.Jaltetia.Api;
using Rensato.Jaltetia.Api.Model;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace Rensato.Jaltetia.App.Common.CommonForms.Search
{
	/// <summary>
	/// EmployeeTree フォームの概要の説明です。
	/// </summary>
	public class EmployeeTree : BaseForm
	{
		
		/// <summary>
		/// Read-only value for one chosen employee: the id parsed from the node key, the node text,
		/// and the card numbers joined by "-" as stored in the node Tag.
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
				get
				{
					return this._id;
				}
			}

			public string Name
			{
				get
				{
					return this._name;
				}
			}

			public string CardNumber
			{
				get
				{
					return this._cardNumber;
				}
			}
		}

		/// <summary>
		/// Marks that no single company was requested, so the tree is built from every company.
		/// </summary>
		private const int noSelectedCmp = -1;

		private int _CmpId = SysEnv.Application.CompanyId;
		/// <summary>
		/// Index of the next _dtEmp row that SearchEmployee moves to, wrapping to 0 after the last
		/// row.
		/// </summary>
		private int _dtCount = 0;

		/// <summary>
		/// Table that SearchEmployee steps through; it stays null until something assigns it.
		/// </summary>
		private DataTable _dtEmp = null;
		private string _tbxText = string.Empty;
		private bool _isFirstCheck = true;
        /// <summary>
        /// Keys of the collected employee nodes, each followed by "=", for example "E5=E9=", which
        /// is the format the constructor's treeKey argument parses.
        /// </summary>
        public string _treeKey;
        /// <summary>
        /// Company the tree is limited to, or noSelectedCmp (-1) to list all companies.
        /// </summary>
        private int _selectedCmpid = noSelectedCmp;
		/// <summary>
		/// True gives a check-box tree with multi-select collection; false gives a plain
		/// single-selection tree.
		/// </summary>
		private bool _isCheckBoxTree = true;
        /// <summary>
        /// Employees collected by function, keyed by employee id, exposed through EmployeeData.
        /// </summary>
        private Dictionary<int, EmployeeDM> _employeeData = new Dictionary<int, EmployeeDM>();

		/// <summary>
		/// Builds the default check-box tree for all companies with nothing pre-checked.
		/// </summary>
		public EmployeeTree(IJaltetiaDataProvider dataProvider) : this(dataProvider, null)
		{
		}

		/// <summary>
		/// The tree is built before the saved keys are applied, because GetNodeByKey can only find
		/// nodes that already exist.
		/// </summary>
		public EmployeeTree(IJaltetiaDataProvider dataProvider, string treeKey, int cmpId = noSelectedCmp, bool isCheckBox = true)
		{
			InitializeComponent();

			this._isCheckBoxTree = isCheckBox;
			// Swaps in the second override for plain nodes with single selection, and hides Clear
			// because there are no check boxes to clear.
			if(!this._isCheckBoxTree)
			{
				_override2.NodeSpacingBefore = 3;
				_override2.NodeStyle = NodeStyle.Standard;
				_override2.SelectionType = SelectType.Single;
				_tree.Override = _override2;

				this.btnClear.Visible = false;
			}

			this._selectedCmpid = cmpId;

			// オーバーライド
			this.MenuId = "Cmn_EmployeeSearch";

			// 各ボタンのイベントを設定する
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			this._tree.AfterCheck += new AfterNodeChangedEventHandler(this.trEmpSearch_AfterCheck);
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			this.tbxEmployeeName.KeyPress += new KeyPressEventHandler(this.tbxEmployeeName_KeyPress);
			this._jaltetiaClient = dataProvider;
			// Lets the SelectionType of whichever override is in use decide how nodes are
			// selected.
			this._tree.SelectionBehavior = SelectionBehavior.UseOverride;

			this.FillAllCmpDeptTree();

			InitializeTabControl();

			if(treeKey != null)
			{
				string[] arrkey;
				// A string like "E5=E9=" splits into "E5", "E9" and a trailing empty entry.
				arrkey = treeKey.Split('=');

				if(treeKey != null)
				{
					// Stops one short of the end to skip that trailing empty entry; each check set
					// here also fires AfterCheck, which updates the parents.
					for(int i = 0; i < arrkey.Length - 1; i++)
					{
						// A saved node that no longer exists is skipped.
						UltraTreeNode restored = _tree.GetNodeByKey(arrkey[i]);
						if (restored != null) restored.CheckedState = CheckState.Checked;
					}
				}
			}

			this.Icon = Properties.Resources.SearchIcon;
		}

		#region InitializeTabControl
		/// <summary>
		/// タブにタブオーダーを定義する。
		/// </summary>
		private void InitializeTabControl()
		{			
			// Replaces the designer's tab indexes so focus moves tree, name box, search, clear,
			// cancel, OK.
			this._tree.TabIndex = 1;			
			this.tbxEmployeeName.TabIndex = 2;
			this.btnSearch.TabIndex = 3;
			this.btnClear.TabIndex = 4;
			this.btnCancel.TabIndex = 5;
			this.btnOk.TabIndex = 6;
		}
		#endregion

		#region FillAllCmpDeptTree
		/// <summary>
		/// 会社部門ツリーに会社と部門を表示する
		/// </summary>
		private void FillAllCmpDeptTree()
		{
			// Rebuilds the tree in three levels under one "All" root: companies, their
			// departments, then the employees whose company and department both match. Any
			// exception is shown in a message box instead of being thrown.
			this._tree.Nodes.Clear();

			this._tree.BeginUpdate();

			try
			{
				// Root key "_0" starts with "_", so collection never treats it as an employee.
				UltraTreeNode node = new UltraTreeNode("_0", SysVariable.Localizer.GetLocalizedForm("Cmn_All"));

				node.LeftImages.Add(SysResource.GetBitmapByName("mn_company.png"));

				this._tree.Nodes.Add(node);

				List<Company> companies;
				// With a requested company, only that one is loaded; if it is not found, the
				// method returns with just the root, and the finally block still runs.
				if(_selectedCmpid != noSelectedCmp )
				{
					companies = new List<Company>();
					Company seldata = _jaltetiaClient.GetById<Company>(_selectedCmpid);
					if(seldata != null) companies.Add(seldata);
					else return;
				}
				else
					companies = _jaltetiaClient.GetAll<Company>(true);				
				List<Department> departments = _jaltetiaClient.GetAll<Department>(true);
				List<CardHolder> cardholders = _jaltetiaClient.GetAll<CardHolder>(true);

				if (companies == null)
				{
					return;
				}
				foreach(Company comp in companies)
				{
				
					// A company with id 0 gets no node.
					if(comp.id == 0)
					{

					}
					else
					{
					
						UltraTreeNode N = new UltraTreeNode();
						// Key is "_" + name + id; for example, company "Main" with id 3 gives
						// "_Main3".
						N.Key = "_" + comp.name + comp.id;
						N.Text = comp.name;
						N.LeftImages.Add(SysResource.GetBitmapByName("mn_company.png"));						
						if(!this._tree.Nodes[0].Nodes.Contains(N))
						{
							this._tree.Nodes[0].Nodes.Add(N);
						}

						UltraTreeNode tree = _tree.GetNodeByKey("_" + comp.name + comp.id);

						foreach(Company.ToDepartment dep in comp.departments)
						{
							UltraTreeNode child = new UltraTreeNode();
							// Department keys join department name and id with company name and
							// id, so the same department under two companies gets two distinct
							// keys.
							child.Key = "_" + departments.Find(x=>x.id == dep.id).name + dep.id + comp.name + comp.id;
							child.Text = departments.Find(x=>x.id == dep.id).name;
							child.LeftImages.Add(SysResource.GetBitmapByName("mn_department.png"));
							if(!tree.Nodes.Contains(child))
							{
								tree.Nodes.Add(child);
							}
							if(cardholders != null)
							{
								// Only holders whose companyId and departmentId both equal the
								// current pair are listed here.
								List<CardHolder> employees = cardholders.Where(x => x.companyId == comp.id
																				&& x.departmentId == dep.id).ToList();
								if(employees != null)
								{
									foreach(CardHolder holder in employees)
									{
										UltraTreeNode EmNode = new UltraTreeNode();
										// Employee keys are "E" + id, for example "E42"; function
										// later parses the id back out from the second character
										// on.
										EmNode.Key = String.Format("E{0}", holder.id);
										EmNode.Text = holder.name;
										EmNode.Tag = string.Empty;
										if(!this._isCheckBoxTree) EmNode.LeftImages.Add(SysResource.GetBitmapByName("mn_attendance.png"));

										// Cards "100" and "200" build "100-200-", then the
										// trailing dash is trimmed to "100-200"; without cards,
										// Tag stays an empty string.
										if (holder.cards != null)
										{
											foreach(var card in holder.cards)
											{
												EmNode.Tag = EmNode.Tag  + card.cardNumber + "-";
											}

											if(EmNode.Tag.ToString().Length > 0)
											{
												EmNode.Tag = EmNode.Tag.ToString().TrimEnd('-');
											}
										}
										child.Nodes.Add(EmNode);
									}
								}
							}
						}
					}
				}
			}
			catch(Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.ToString());
			}
			finally
			{
				// Also after the early returns above.
				this._tree.EndUpdate();
				//* 設定
				this._tree.ExpandAll();
				// Runs after every path, including the early returns, so the tree is always
				// expanded with the root selected.
				this._tree.Nodes[0].Selected = true;
			}
		}

		#endregion

		#region SearchEmployee
		/// <summary>
		/// 移動したいキーが見つかったら移動する
		/// </summary>
		private void SearchEmployee()
		{
			try
			{
				// Each call selects the node keyed by column 2 of the current row and advances;
				// nothing happens when the table has no rows, and errors are shown in a message
				// box.
				if(this._dtEmp.Rows.Count > 0)
				{
					if(this._dtCount > this._dtEmp.Rows.Count - 1)	this._dtCount = 0;

					this._tree.SelectedNodes.Clear();

					this._tree.ActiveNode = this._tree.GetNodeByKey(this._dtEmp.Rows[this._dtCount][2].ToString());
					this._tree.ActiveNode.Selected = true;

					this._dtCount++;
				}
			}
			catch(Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.ToString());
			}
		}
		#endregion

		#region function
		/// <summary>
		/// 選択された社員情報を取得する
		/// </summary>
		/// <param name="nodeCollection"></param>

		private void function(TreeNodesCollection nodeCollection)
		{
			if(!this._isCheckBoxTree)
			{
				// In single-selection mode the passed collection is ignored and only the first
				// selected node is read.
				UltraTreeNode node = this._tree.SelectedNodes[0];

				// Keys starting with "_" are root, company or department nodes, so only employee
				// nodes pass.
				if((node != null) && (!((node.Key).Substring(0, 1)).Equals("_")))
				{
					// Strips the leading "E": "E42" becomes 42.
					int nemployeeid = Convert.ToInt32(node.Key.Substring(1));
					_employeeData.Add(nemployeeid, new EmployeeDM(nemployeeid, node.Text, node.Tag.ToString()));
					// Appends the key with a trailing "=" to match the format the constructor
					// splits.
					_treeKey = _treeKey + node.Key + "=";
				}
			}
			else
			{
				foreach(UltraTreeNode node in nodeCollection)
				{
					if(((node.CheckedState == CheckState.Checked) && (!((node.Key).Substring(0, 1)).Equals("_"))))
					{
						int nemployeeid = Convert.ToInt32(node.Key.Substring(1));
						_employeeData.Add(nemployeeid, new EmployeeDM(nemployeeid, node.Text, node.Tag.ToString()));
						_treeKey = _treeKey + node.Key + "=";
					}
					// Recurses into every node, checked or not, because employees sit under
					// departments two levels below the root.
					function(node.Nodes);
				}
			}
		}
		#endregion

		#region SearchEmployeer
		/// <summary>
		/// 移動したいキーが見つかったら移動する
		/// </summary>
		private void SearchEmployeer()
		{
			// Clears the previous highlight before searching, and does nothing else for an empty
			// box.
			this._tree.SelectedNodes.Clear();
			this._tree.ActiveNode = null;
			if (tbxEmployeeName.Text != "")
			{
				try
				{
					// Walks the whole tree from the root and selects every match; the first
					// selected node then becomes active, and errors are swallowed.
					this.FindAndHighLightNode(this._tree.Nodes[0], this.tbxEmployeeName.Text);
					if(this._tree.SelectedNodes.Count > 0)
					{
						this._tree.ActiveNode = this._tree.SelectedNodes[0];
					}
				}
				catch (Exception)
				{
				}
			}
		}
		#endregion

		#region FindAndHighLightNode
		/// <summary>
		/// 子ノードのテキスト検索によるノードの表示
		/// </summary>
		/// <param name="node">    ノード  </param>
		/// <param name="searchKey">検索キー</param>
		private void FindAndHighLightNode(UltraTreeNode node, string searchKey)
		{
			if(node != null && !string.IsNullOrWhiteSpace(searchKey))
			{
				// Only "E" keys count, so company and department names never match; "tan" matches
				// "Tanaka" because the comparison ignores case.
				if((node.Key.StartsWith("E")) && (!(node.Text.IndexOf(searchKey, StringComparison.OrdinalIgnoreCase) == -1)))
				{
					node.Selected = true;
				}
				if(node.Nodes != null)
				{
	                foreach (UltraTreeNode nodeChild in node.Nodes)
					{
						this.FindAndHighLightNode(nodeChild, searchKey);
					}
				}
			}
		}
		#endregion

		#region getSearchEmployee
		/// <summary>
		/// 検索条件に一致する社員検索
		/// </summary>
		/// <param name="name">社員名</param>
		/// <param name="cmpId">会社C</param>
		/// <returns>社員マスタ情報</returns>
		private DataTable getSearchEmployee(string name, int cmpId)
		{
			// Returns one row per matching card holder, with columns company, department, id and
			// name; the table is empty when the search returns null.
			DataTable result = new DataTable();
			result.Columns.Add("CMPID", typeof(int));
			result.Columns.Add("DEPID", typeof(int));
			result.Columns.Add("PSNID", typeof(int));
			result.Columns.Add("PSNNAME", typeof(string));

			Dictionary<string, object> query = new Dictionary<string, object>();
			query.Add("keyword", name);
			// The company filter is passed as a one-element list.
			query.Add("companyid", new List<int>() { cmpId });

			var employee = _jaltetiaClient.Search<CardHolder>(query);
			if (employee != null)
			{
				foreach(var e in employee)
				{
					result.Rows.Add(new object[] { e.companyId, e.departmentId, e.id, e.name });
				}
			}

			return result;
		}
		#endregion
		#region btnOk_Click
		private void btnOk_Click(object sender, System.EventArgs e)
		{
            // Clears the previous result so a second OK does not collect the same employees again.
            _employeeData.Clear();
			function(this._tree.Nodes);
			this.DialogResult = DialogResult.OK;
		}
		#endregion

		#region btnSearch_Click
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			// An invalid search word shows a warning and returns focus to the name box instead of
			// searching.
			if (!Func.SearchWordValidate(Func.ConvStr(tbxEmployeeName.Text)))
			{
				CaldemexMessage msg = SysVariable.Localizer.GetLocalizableMessage("Wrn_SearchWord_Format");
				CaldemexMessageBox.Show(msg);
				tbxEmployeeName.Focus();
				return;
			}
			else
			{
				SearchEmployeer();
			}
		}
		#endregion
		#region btnCancel_Click
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion
		#region trEmpSearch_AfterCheck
		private void trEmpSearch_AfterCheck(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
		{
			// The cascade below sets CheckedState on other nodes, which raises this event again;
			// clearing the flag makes those nested calls do nothing until the cascade finishes.
			if(this._isFirstCheck)
			{
				this._isFirstCheck = false;
				CheckChildItem(e.TreeNode, e.TreeNode.CheckedState);
				CheckParentItem(e.TreeNode, e.TreeNode.CheckedState);
				this._isFirstCheck = true;
			}
		}
		#endregion
		#region CheckChildItem
		private void CheckChildItem(UltraTreeNode node, System.Windows.Forms.CheckState checkState)
		{
			foreach (UltraTreeNode child in node.Nodes)
			{
				child.CheckedState = checkState;
				CheckChildItem(child, checkState);
			}
		}
		#endregion
		#region CheckParentItem
		private void CheckParentItem(UltraTreeNode node, System.Windows.Forms.CheckState checkState)
		{
			if(node.Parent != null)
			{
				// CheckState values are Unchecked 0, Checked 1, Indeterminate 2, so ANDing from
				// Checked gives 1 only if every sibling is Checked; 1 & 0 and 1 & 2 both give 0.
				// The parent therefore becomes Checked or Unchecked, never Indeterminate.
				System.Windows.Forms.CheckState state = System.Windows.Forms.CheckState.Checked;
				foreach (UltraTreeNode child in node.Parent.Nodes)
				{
					state &= child.CheckedState;
				}
				node.Parent.CheckedState = state;
				CheckParentItem(node.Parent, node.Parent.CheckedState);
			}
		}
		#endregion

		#region btnClear_Click
		private void btnClear_Click(object sender, System.EventArgs e)
		{
			// Setting Checked first makes the second line a real change to Unchecked, which the
			// AfterCheck handler cascades to every node below the root.
			_tree.Nodes[0].CheckedState = System.Windows.Forms.CheckState.Checked;
			_tree.Nodes[0].CheckedState = System.Windows.Forms.CheckState.Unchecked;
		}

		#endregion

		#region tbxEmployeeName_KeyPress
		private void tbxEmployeeName_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter in the name box runs the same search as the button, but without the word
			// validation.
			if(e.KeyChar == '\r')
			{
				this.SearchEmployeer();
			}
		}
		#endregion

		#region EmployeeData
		public EmployeeDM[] EmployeeData
		{
			get
			{
				// Returns a new array of the collected values, or an empty array, never null.
				EmployeeDM[] emp = null;
				if(_employeeData.Keys.Count > 0)
				{
					emp = new EmployeeDM[_employeeData.Keys.Count];
					_employeeData.Values.CopyTo(emp, 0);
				}
				else
				{
					emp = new EmployeeDM[0];
				}
				return emp;
			}
		}
		#endregion

		#region Localize
		/// <summary>
		/// フォーム起動時にコントロールへ該当言語をセットする
		/// </summary>
		/// <param name="localizer">別言語情報</param>
		public override void Localize(ILocalizer localizer)
		{
			// Sets the label, button and window texts from the localizer after the base form's own
			// localization.
			base.Localize(localizer);
			this.lblEmployName.Text = localizer.GetLocalizedForm("Cmn_EmployeeName");
			btnCancel.Text	= localizer.GetLocalizedForm("Cmn_Cancel");
			btnOk.Text		= localizer.GetLocalizedForm("Cmn_Ok");
			btnClear.Text   = localizer.GetLocalizedForm("Cmn_Revoke");

			this.Text = localizer.GetLocalizedForm("Cmn_EmployeeSearch");
		}
		#endregion

		/// <summary>
		/// 使用されているリソースに、後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は、falseです。</param>
		#region Dispose
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only on an explicit dispose, then lets the base form
			// release the rest.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		private System.ComponentModel.IContainer components = null; 

		private Infragistics.Win.Misc.UltraButton btnOk;
		private Infragistics.Win.Misc.UltraButton btnCancel;
		private Infragistics.Win.Misc.UltraLabel lblEmployName;
		private Infragistics.Win.UltraWinTree.UltraTree _tree;
		private Infragistics.Win.Misc.UltraButton btnSearch;
		private Infragistics.Win.Misc.UltraButton btnClear;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor tbxEmployeeName;
		private System.Windows.Forms.TableLayoutPanel tblPnlBase;
		private System.Windows.Forms.Panel pnlLine;
		private Infragistics.Win.Misc.UltraPanel pnlBase;
		private Infragistics.Win.UltraWinTree.Override _override1;
		private Infragistics.Win.UltraWinTree.Override _override2;
		private Infragistics.Win.Appearance appearance2;
		private Infragistics.Win.Appearance appearance1;
       
        /// <summary>
        /// Lays out a 9-column, 5-row table: the tree spans all columns in the row that takes the
        /// remaining height, row 2 holds the name label, box and search button, and row 4 holds
        /// Clear, Cancel and OK. The tree starts with the check-box override, which the constructor
        /// may replace.
        /// </summary>
        private void InitializeComponent()
		{
			this._override1 = new Infragistics.Win.UltraWinTree.Override();
			this._override2 = new Infragistics.Win.UltraWinTree.Override();
			this.appearance2 = new Infragistics.Win.Appearance();
			this.appearance1 = new Infragistics.Win.Appearance();
			this._tree = new Infragistics.Win.UltraWinTree.UltraTree();
			this.lblEmployName = new Infragistics.Win.Misc.UltraLabel();
			this.btnCancel = new Infragistics.Win.Misc.UltraButton();
			this.btnOk = new Infragistics.Win.Misc.UltraButton();
			this.btnClear = new Infragistics.Win.Misc.UltraButton();
			this.btnSearch = new Infragistics.Win.Misc.UltraButton();
			this.tbxEmployeeName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.tblPnlBase = new System.Windows.Forms.TableLayoutPanel();
			this.pnlLine = new System.Windows.Forms.Panel();
			this.pnlBase = new Infragistics.Win.Misc.UltraPanel();
			((System.ComponentModel.ISupportInitialize)(this.toolBarManager)).BeginInit();
			this._pnlBase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabctrlBase)).BeginInit();
			this.tabctrlBase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._tree)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbxEmployeeName)).BeginInit();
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
			this._pnlBase.Size = new System.Drawing.Size(434, 512);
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
            this.pnlBase});
			this.tabctrlBase.Size = new System.Drawing.Size(434, 512);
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
			this._tree.Name = "trEmpSearch";
			_override1.NodeSpacingBefore = 3;
			_override1.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
			this._tree.Override = _override1;
			this._tree.Size = new System.Drawing.Size(424, 419);
			this._tree.TabIndex = 0;
			// 
			// lblEmployName
			// 
			appearance2.BackColor = System.Drawing.Color.Transparent;
			appearance2.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.lblEmployName.Appearance = appearance2;
			this.lblEmployName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblEmployName.Location = new System.Drawing.Point(8, 438);
			this.lblEmployName.Name = "lblEmployName";
			this.lblEmployName.Size = new System.Drawing.Size(104, 24);
			this.lblEmployName.TabIndex = 1;
			this.lblEmployName.Text = "lblEmployName";
			// 
			// btnCancel
			// 
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnCancel.Location = new System.Drawing.Point(227, 480);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(94, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "btnCancel";
			// 
			// btnOk
			// 
			this.tblPnlBase.SetColumnSpan(this.btnOk, 3);
			this.btnOk.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnOk.Location = new System.Drawing.Point(332, 480);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(94, 24);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "btnOk";
			// 
			// btnClear
			// 
			this.btnClear.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnClear.Location = new System.Drawing.Point(122, 480);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(94, 24);
			this.btnClear.TabIndex = 2;
			this.btnClear.Text = "btnClear";
			// 
			// btnSearch
			// 
			appearance1.Image = global::Rensato.Jaltetia.App.Common.Properties.Resources.search;
			appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
			this.btnSearch.Appearance = appearance1;
			this.btnSearch.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnSearch.Location = new System.Drawing.Point(392, 438);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(34, 24);
			this.btnSearch.TabIndex = 2;
			// 
			// tbxEmployeeName
			// 
			this.tbxEmployeeName.AutoSize = false;
			this.tblPnlBase.SetColumnSpan(this.tbxEmployeeName, 6);
			this.tbxEmployeeName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbxEmployeeName.Location = new System.Drawing.Point(118, 438);
			this.tbxEmployeeName.Name = "tbxEmployeeName";
			this.tbxEmployeeName.Size = new System.Drawing.Size(263, 24);
			this.tbxEmployeeName.TabIndex = 6;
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
			this.tblPnlBase.Controls.Add(this.tbxEmployeeName, 1, 2);
			this.tblPnlBase.Controls.Add(this.btnSearch, 8, 2);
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
			this.tblPnlBase.Size = new System.Drawing.Size(434, 512);
			this.tblPnlBase.TabIndex = 39;
			// 
			// pnlLine
			// 
			this.pnlLine.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.tblPnlBase.SetColumnSpan(this.pnlLine, 9);
			this.pnlLine.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLine.Location = new System.Drawing.Point(5, 470);
			this.pnlLine.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.pnlLine.Name = "pnlLine";
			this.pnlLine.Size = new System.Drawing.Size(424, 2);
			this.pnlLine.TabIndex = 41;
			// 
			// pnlBase
			// 
			this.pnlBase.ClientArea.Controls.Add(this.tblPnlBase);
			this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBase.Location = new System.Drawing.Point(0, 0);
			this.pnlBase.Name = "pnlBase";
			this.pnlBase.Size = new System.Drawing.Size(434, 512);
			this.pnlBase.TabIndex = 40;
			// 
			// EmployeeTree
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(466, 588);
			this.MinimumSize = new System.Drawing.Size(450, 550);
			this.Name = "EmployeeTree";
			this.Text = "EmployeeTree";
			((System.ComponentModel.ISupportInitialize)(this.toolBarManager)).EndInit();
			this._pnlBase.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabctrlBase)).EndInit();
			this.tabctrlBase.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._tree)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbxEmployeeName)).EndInit();
			this.tblPnlBase.ResumeLayout(false);
			this.pnlBase.ClientArea.ResumeLayout(false);
			this.pnlBase.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
