// Replacement for the Infragistics WinForms controls (a commercial library that can't be had here),
// built on plain WinForms, with only the members the project's code names.
// This file: the tree. UltraTreeNodes are the model the code works on; each one shows as a WinForms
// TreeNode of the UltraTree (a TreeView), with a check box or option button per NodeStyle.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// Mimics the tree on a WinForms TreeView. Each UltraTreeNode owns a TreeNode that shows its
    /// text, first left image and check state, and the node collections add and remove both
    /// together. A node's style comes from its own Override, else the tree's, and changing either
    /// redraws the state images. Selection, activation and check changes go through the UltraTree,
    /// which raises AfterSelect, AfterActivate and AfterCheck. A click on the state box, or Space
    /// on the active node, toggles its check.
    /// </summary>
    public enum NodeStyle { Default, Standard, CheckBox, OptionButton }
    public enum SelectType { Default, None, Single, SingleAutoDrag, Extended, ExtendedAutoDrag }
    public enum SelectionBehavior { UseOverride, ExtendedAcrossCollections, ExtendedAutoDragAcrossCollections }
    public enum ScrollBounds { ScrollToFill, ScrollToLastItem }

    public class Override
    {
        private NodeStyle _nodeStyle;
        internal event Action Changed;

        /// <summary>
        /// NodeAppearance and the spacing values are only stored, and nothing in this stub draws
        /// with them. The library applies them to each node.
        /// </summary>
        public Appearance NodeAppearance { get; set; } = new Appearance();
        public int NodeSpacingAfter { get; set; }
        public int NodeSpacingBefore { get; set; }
        /// <summary>
        /// SelectionType is only stored. Setting Selected always adds to the selection, and a click
        /// always leaves exactly one node selected, whatever the mode; the library follows the
        /// chosen mode.
        /// </summary>
        public SelectType SelectionType { get; set; }

        public NodeStyle NodeStyle
        {
            get => _nodeStyle;
            set { _nodeStyle = value; Changed?.Invoke(); }
        }
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode node)
        {
            TreeNode = node;
        }

        public UltraTreeNode TreeNode { get; }
    }

    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);

    public class SelectEventArgs : EventArgs
    {
        public SelectEventArgs(SelectedNodesCollection newSelections)
        {
            NewSelections = newSelections;
        }

        public SelectedNodesCollection NewSelections { get; }
    }

    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);

    public class SelectedNodesCollection : IEnumerable<UltraTreeNode>
    {
        internal readonly List<UltraTreeNode> List = new List<UltraTreeNode>();
        private readonly UltraTree _tree;

        internal SelectedNodesCollection(UltraTree tree)
        {
            _tree = tree;
        }

        public int Count => List.Count;
        public UltraTreeNode this[int index] => List[index];

        public void Clear()
        {
            if (List.Count == 0) return;
            List.Clear();
            _tree.RaiseAfterSelect();
        }

        public IEnumerator<UltraTreeNode> GetEnumerator() => List.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Images shown left of a node's text; the first one is shown. Null is allowed.</summary>
    public class NodeImagesCollection : List<object>
    {
        private readonly UltraTreeNode _node;

        internal NodeImagesCollection(UltraTreeNode node)
        {
            _node = node;
        }

        public new void Add(object image)
        {
            base.Add(image);
            _node.ShowImage();
        }

        public new void Clear()
        {
            base.Clear();
            _node.ShowImage();
        }
    }

    public class TreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly List<UltraTreeNode> _nodes = new List<UltraTreeNode>();
        private readonly UltraTree _tree;
        private readonly UltraTreeNode _parent;

        internal TreeNodesCollection(UltraTree tree, UltraTreeNode parent)
        {
            _tree = tree;
            _parent = parent;
        }

        private TreeNodeCollection View => _parent != null ? _parent.View.Nodes : _tree.ViewNodes;

        public int Count => _nodes.Count;
        public UltraTreeNode this[int index] => _nodes[index];

        public UltraTreeNode Add(UltraTreeNode node)
        {
            node.Parent = _parent;
            node.RootTree = _tree;
            _nodes.Add(node);
            View.Add(node.View);
            node.Attached();
            return node;
        }

        public UltraTreeNode Add(string key, string text) => Add(new UltraTreeNode(key, text));

        public bool Contains(UltraTreeNode node) => _nodes.Contains(node);

        public void Clear()
        {
            foreach (var node in _nodes) node.Parent = null;
            _nodes.Clear();
            View.Clear();
        }

        internal void Remove(UltraTreeNode node)
        {
            _nodes.Remove(node);
            View.Remove(node.View);
        }

        public IEnumerator<UltraTreeNode> GetEnumerator() => _nodes.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class UltraTreeNode : IDisposable
    {
        internal readonly TreeNode View = new TreeNode();
        private CheckState _checkedState;
        private UltraTree _rootTree;
        private Override _override = new Override();

        public UltraTreeNode()
        {
            View.Tag = this;
            Nodes = new TreeNodesCollection(null, this);
            LeftImages = new NodeImagesCollection(this);
            _override.Changed += ShowState;
        }

        public UltraTreeNode(string key, string text) : this()
        {
            Key = key;
            Text = text;
        }

        public string Key { get; set; }
        public object Tag { get; set; }
        public TreeNodesCollection Nodes { get; }
        public NodeImagesCollection LeftImages { get; }
        public UltraTreeNode Parent { get; internal set; }
        public int Level => Parent == null ? 0 : Parent.Level + 1;
        public bool IsRootLevelNode => Parent == null;

        /// <summary>The tree the node is in, through its root, or null while it is detached.</summary>
        public UltraTree Control => Parent != null ? Parent.Control : _rootTree;

        internal UltraTree RootTree
        {
            set => _rootTree = value;
        }

        public string Text
        {
            get => View.Text;
            set => View.Text = value;
        }

        public Override Override
        {
            get => _override;
            set
            {
                _override.Changed -= ShowState;
                _override = value ?? new Override();
                _override.Changed += ShowState;
                ShowState();
            }
        }

        /// <summary>Setting a new value raises the tree's AfterCheck; setting the same value does not.</summary>
        public CheckState CheckedState
        {
            get => _checkedState;
            set
            {
                if (_checkedState == value) return;
                _checkedState = value;
                ShowState();
                Control?.RaiseAfterCheck(this);
            }
        }

        /// <summary>Selecting adds the node to the tree's selected nodes; the others stay selected.</summary>
        public bool Selected
        {
            get => Control != null && Control.SelectedNodes.List.Contains(this);
            set
            {
                var tree = Control;
                if (tree == null || value == Selected) return;
                if (value)
                {
                    tree.SelectedNodes.List.Add(this);
                    tree.ShowSelected(this);
                }
                else
                {
                    tree.SelectedNodes.List.Remove(this);
                }
                tree.RaiseAfterSelect();
            }
        }

        public bool Expanded
        {
            get => View.IsExpanded;
            set { if (value) View.Expand(); else View.Collapse(); }
        }

        public void ExpandAll() => View.ExpandAll();

        public void CollapseAll() => View.Collapse(false);

        /// <summary>A detached copy with the key, text, tag, check state, images, override and children.</summary>
        public object Clone()
        {
            var copy = new UltraTreeNode(Key, Text) { Tag = Tag, _checkedState = _checkedState, Override = Override };
            copy.LeftImages.AddRange(LeftImages);
            foreach (var child in Nodes) copy.Nodes.Add((UltraTreeNode)child.Clone());
            return copy;
        }

        public void Dispose()
        {
            if (Parent != null) Parent.Nodes.Remove(this);
            else Control?.Nodes.Remove(this);
            Parent = null;
            _rootTree = null;
        }

        internal NodeStyle Style => Override.NodeStyle != NodeStyle.Default ? Override.NodeStyle : Control?.Override.NodeStyle ?? NodeStyle.Default;

        internal void Attached()
        {
            ShowState();
            ShowImage();
            foreach (var child in Nodes) child.Attached();
        }

        internal void ShowState()
        {
            var style = Style;
            bool checkedOrMixed = _checkedState != CheckState.Unchecked;
            View.StateImageIndex = style == NodeStyle.CheckBox ? (checkedOrMixed ? 1 : 0)
                : style == NodeStyle.OptionButton ? (checkedOrMixed ? 3 : 2) : -1;
        }

        internal void ShowImage()
        {
            var tree = Control;
            var image = LeftImages.Count > 0 ? (LeftImages[0] as Image ?? (LeftImages[0] as Icon)?.ToBitmap()) : null;
            View.ImageKey = View.SelectedImageKey = tree != null && image != null ? tree.ImageKeyOf(image) : UltraTree.BlankImageKey;
        }
    }

    public class UltraTree : TreeView, ISupportInitialize
    {
        internal const string BlankImageKey = "blank";
        private readonly Dictionary<Image, string> _imageKeys = new Dictionary<Image, string>();
        private Override _override = new Override();
        private UltraTreeNode _activeNode;
        private bool _showingSelection;

        public UltraTree()
        {
            Nodes = new TreeNodesCollection(this, null);
            SelectedNodes = new SelectedNodesCollection(this);
            ImageList = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
            ImageList.Images.Add(BlankImageKey, new Bitmap(16, 16));
            StateImageList = StateImages();
            _override.Changed += ShowStates;
        }

        internal TreeNodeCollection ViewNodes => base.Nodes;

        public new TreeNodesCollection Nodes { get; }
        public SelectedNodesCollection SelectedNodes { get; }
        /// <summary>
        /// ScrollBounds and SelectionBehavior are only stored and have no effect here, unlike in
        /// the library.
        /// </summary>
        public ScrollBounds ScrollBounds { get; set; }
        public SelectionBehavior SelectionBehavior { get; set; }

        public Override Override
        {
            get => _override;
            set
            {
                _override.Changed -= ShowStates;
                _override = value ?? new Override();
                _override.Changed += ShowStates;
                ShowStates();
            }
        }

        public UltraTreeNode ActiveNode
        {
            get => _activeNode;
            set
            {
                if (_activeNode == value) return;
                _activeNode = value;
                if (value != null) ShowSelected(value);
                AfterActivate?.Invoke(this, new NodeEventArgs(value));
            }
        }

        public event AfterNodeChangedEventHandler AfterActivate;
        public new event AfterNodeChangedEventHandler AfterCheck;
        public new event AfterNodeSelectEventHandler AfterSelect;

        /// <summary>The node with this key anywhere in the tree, or null.</summary>
        public UltraTreeNode GetNodeByKey(string key) => Find(Nodes, key);

        private static UltraTreeNode Find(TreeNodesCollection nodes, string key)
        {
            foreach (var node in nodes)
            {
                if (node.Key == key) return node;
                var found = Find(node.Nodes, key);
                if (found != null) return found;
            }
            return null;
        }

        internal void RaiseAfterCheck(UltraTreeNode node) => AfterCheck?.Invoke(this, new NodeEventArgs(node));

        internal void RaiseAfterSelect() => AfterSelect?.Invoke(this, new SelectEventArgs(SelectedNodes));

        internal void ShowSelected(UltraTreeNode node)
        {
            _showingSelection = true;
            try
            {
                if (node.View.TreeView == this) SelectedNode = node.View;
            }
            finally
            {
                _showingSelection = false;
            }
        }

        internal string ImageKeyOf(Image image)
        {
            if (!_imageKeys.TryGetValue(image, out var key))
            {
                key = "image" + _imageKeys.Count;
                _imageKeys[image] = key;
                ImageList.Images.Add(key, image);
            }
            return key;
        }

        private void ShowStates()
        {
            foreach (var node in Nodes) node.Attached();
        }

        /// <summary>A click selects the node; a click on its check box or option button checks it.</summary>
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (_showingSelection || !(e.Node?.Tag is UltraTreeNode node)) return;
            SelectedNodes.List.Clear();
            SelectedNodes.List.Add(node);
            RaiseAfterSelect();
            ActiveNode = node;
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            // The state image lies left of the node image, which is left of the text.
            int boxRight = e.Node.Bounds.Left - (ImageList == null ? 0 : ImageList.ImageSize.Width + 3);
            if (e.Node.Tag is UltraTreeNode node && e.X < boxRight && e.X >= boxRight - 20)
            {
                Toggle(node);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Space && ActiveNode != null) Toggle(ActiveNode);
        }

        private static void Toggle(UltraTreeNode node)
        {
            var style = node.Style;
            if (style == NodeStyle.CheckBox)
            {
                node.CheckedState = node.CheckedState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            }
            else if (style == NodeStyle.OptionButton)
            {
                // Only this node is checked. The library's option-button nodes act as a group
                // among their siblings, so checking one unchecks the others, which this stub does
                // not do.
                node.CheckedState = CheckState.Checked;
            }
        }

        private static ImageList StateImages()
        {
            var images = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
            foreach (var draw in new Action<Graphics, ButtonState>[]
            {
                (g, s) => ControlPaint.DrawCheckBox(g, 1, 1, 14, 14, s),
                (g, s) => ControlPaint.DrawRadioButton(g, 1, 1, 14, 14, s)
            })
            {
                foreach (var state in new[] { ButtonState.Normal, ButtonState.Checked })
                {
                    var bitmap = new Bitmap(16, 16);
                    using (var g = Graphics.FromImage(bitmap)) draw(g, state);
                    images.Images.Add(bitmap);
                }
            }
            return images;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
