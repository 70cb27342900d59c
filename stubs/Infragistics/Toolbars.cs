// Replacement for the Infragistics WinForms controls (a commercial library that can't be had here),
// built on plain WinForms, with only the members the project's code names.
// This file: the toolbars manager. Its toolbars show as ToolStrips in the form's top dock area;
// clicking a tool raises ToolClick with that tool.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Mimics the toolbars manager on plain WinForms. Root tools are registered with the manager,
    /// and toolbars or popup menus hold them by key. Adding a tool to a toolbar, adding toolbars,
    /// showing or hiding one, setting a dock area or EndInit rebuilds all visible toolbars as
    /// ToolStrips in the top dock area; rebuilding waits while BeginInit is pending. Changed keeps
    /// each tool's items in step with its caption, image and display style, and clicking a button
    /// raises the manager's ToolClick.
    /// </summary>
    public enum DockedPosition { Top, Bottom, Left, Right }
    public enum FormDisplayStyle { Default, Standard, StandardSkinned, RoundedSizable }
    public enum MiniToolbarAutoShow { Never, OnContextMenuClick }
    public enum RuntimeCustomizationOptions { None, AllowRuntimeCustomization }
    public enum StateButtonMenuDisplayStyle { DisplayCheckmark, DisplayToolImage }
    public enum ToolbarStyle { Default, Office2007, Office2010 }
    public enum ToolDisplayStyle { Default, ImageOnlyOnToolbars, TextOnlyAlways, ImageAndText }

    public class MenuSettings { public bool ForceSerialization { get; set; } }
    public class MiniToolbar { public MiniToolbarAutoShow AutoShow { get; set; } }
    public class ToolbarSettings { public DefaultableBoolean AllowCustomize { get; set; } }
    public class OptionSet { public string Key { get; set; } }

    public class AppearancesHolder
    {
        private readonly ToolBase _tool;
        private Appearance _appearance = new Appearance();

        internal AppearancesHolder(ToolBase tool)
        {
            _tool = tool;
        }

        public Appearance Appearance
        {
            get => _appearance;
            set { _appearance = value; _tool.Changed(); }
        }
    }

    /// <summary>Settings shared by every instance of a tool; changes show at once.</summary>
    public class SharedProps
    {
        private readonly ToolBase _tool;
        private string _caption;
        private ToolDisplayStyle _displayStyle;

        internal SharedProps(ToolBase tool)
        {
            _tool = tool;
            AppearancesLarge = new AppearancesHolder(tool);
        }

        public AppearancesHolder AppearancesLarge { get; }

        public string Caption
        {
            get => _caption;
            set { _caption = value; _tool.Changed(); }
        }

        public ToolDisplayStyle DisplayStyle
        {
            get => _displayStyle;
            set { _displayStyle = value; _tool.Changed(); }
        }

        public bool Spring { get; set; }
        public int Width { get; set; }
    }

    public class InstanceProps
    {
        public bool IsFirstInGroup { get; set; }
    }

    public abstract class ToolBase
    {
        internal readonly List<ToolStripItem> Items = new List<ToolStripItem>();

        protected ToolBase(string key)
        {
            Key = key;
            SharedProps = new SharedProps(this);
        }

        public string Key { get; }
        public SharedProps SharedProps { get; }
        public InstanceProps InstanceProps { get; } = new InstanceProps();
        internal UltraToolbarsManager Manager { get; set; }

        internal virtual ToolStripItem CreateItem()
        {
            var item = new ToolStripButton();
            item.Click += (sender, e) => Manager?.RaiseToolClick(this);
            return item;
        }

        internal void Changed()
        {
            foreach (var item in Items)
            {
                Show(item);
            }
        }

        internal void Show(ToolStripItem item)
        {
            item.Name = Key;
            item.Text = SharedProps.Caption ?? Key;
            item.Image = SharedProps.AppearancesLarge.Appearance.AsImage;
            item.DisplayStyle = SharedProps.DisplayStyle == ToolDisplayStyle.ImageOnlyOnToolbars && item.Image != null
                ? ToolStripItemDisplayStyle.Image
                : item.Image != null ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
            item.ToolTipText = item.Text;
            if (SharedProps.Width > 0) item.AutoSize = false;
            if (SharedProps.Width > 0) item.Width = SharedProps.Width;
        }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }
    }

    public class StateButtonTool : ToolBase
    {
        public StateButtonTool(string key) : base(key) { }

        public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }
        /// <summary>
        /// OptionSet is only stored, so each state button checks and unchecks on its own. In the
        /// library, checking one tool of an option set unchecks the others.
        /// </summary>
        public OptionSet OptionSet { get; set; }

        internal override ToolStripItem CreateItem()
        {
            var item = (ToolStripButton)base.CreateItem();
            item.CheckOnClick = true;
            return item;
        }
    }

    public class LabelTool : ToolBase
    {
        public LabelTool(string key) : base(key) { }

        internal override ToolStripItem CreateItem() => new ToolStripLabel();
    }

    public class ComboBoxTool : ToolBase
    {
        public ComboBoxTool(string key) : base(key) { }

        public DropDownStyle DropDownStyle { get; set; }

        /// <summary>
        /// DropDownStyle is ignored and the combo is always a drop-down list, unlike the library,
        /// which honors the tool's DropDownStyle.
        /// </summary>
        internal override ToolStripItem CreateItem() => new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
    }

    public class ControlContainerTool : ToolBase
    {
        public ControlContainerTool(string key) : base(key) { }

        public Control Control { get; set; }

        internal override ToolStripItem CreateItem() => Control != null ? new ToolStripControlHost(Control) : (ToolStripItem)new ToolStripLabel();
    }

    public class PopupMenuTool : ToolBase
    {
        public PopupMenuTool(string key) : base(key)
        {
            Tools = new ToolsCollection(this);
        }

        public ToolsCollection Tools { get; }

        internal override ToolStripItem CreateItem()
        {
            var item = new ToolStripDropDownButton();
            foreach (var tool in Tools.Instances)
            {
                var child = tool.CreateItem();
                tool.Items.Add(child);
                tool.Show(child);
                item.DropDownItems.Add(child);
            }
            return item;
        }
    }

    /// <summary>The tools of one toolbar (or popup menu), each added by the key of a root tool.</summary>
    public class ToolsCollection
    {
        private readonly object _owner;
        internal readonly List<ToolBase> Instances = new List<ToolBase>();

        internal ToolsCollection(object owner)
        {
            _owner = owner;
        }

        internal UltraToolbarsManager Manager => (_owner as UltraToolbar)?.Manager ?? (_owner as ToolBase)?.Manager;

        public ToolBase AddTool(string key)
        {
            var tool = Manager.Tools[key];
            Instances.Add(tool);
            Manager.Arrange();
            return tool;
        }
    }

    public class UltraToolbarSettings
    {
        public DefaultableBoolean FillEntireRow { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingTop { get; set; }
        public int ToolSpacing { get; set; }
        public DefaultableBoolean UseLargeImages { get; set; }
        public TextPlacement CaptionPlacement { get; set; }
    }

    public class UltraToolbar
    {
        private bool _visible = true;

        public UltraToolbar(string key)
        {
            Key = key;
            Tools = new ToolsCollection(this);
        }

        public string Key { get; }
        public string Text { get; set; }
        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public bool IsMainMenuBar { get; set; }
        public bool ShowInToolbarList { get; set; }
        public UltraToolbarSettings Settings { get; } = new UltraToolbarSettings();
        public ToolsCollection Tools { get; }
        internal UltraToolbarsManager Manager { get; set; }

        public bool Visible
        {
            get => _visible;
            set { _visible = value; Manager?.Arrange(); }
        }
    }

    public class ToolbarsCollection : List<UltraToolbar>
    {
        private readonly UltraToolbarsManager _manager;

        internal ToolbarsCollection(UltraToolbarsManager manager)
        {
            _manager = manager;
        }

        public new void AddRange(IEnumerable<UltraToolbar> toolbars)
        {
            foreach (var toolbar in toolbars)
            {
                toolbar.Manager = _manager;
                Add(toolbar);
            }
            _manager.Arrange();
        }
    }

    public class RootToolsCollection : IEnumerable<ToolBase>
    {
        private readonly UltraToolbarsManager _manager;
        private readonly List<ToolBase> _tools = new List<ToolBase>();

        internal RootToolsCollection(UltraToolbarsManager manager)
        {
            _manager = manager;
        }

        public void Add(ToolBase tool)
        {
            tool.Manager = _manager;
            _tools.Add(tool);
        }

        public ToolBase this[string key] => _tools.First(tool => tool.Key == key);

        public IEnumerator<ToolBase> GetEnumerator() => _tools.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class OptionSetsCollection
    {
        private readonly Dictionary<string, OptionSet> _sets = new Dictionary<string, OptionSet>();

        public OptionSet this[string key]
        {
            get
            {
                if (key == null) return null;
                if (!_sets.TryGetValue(key, out var set)) _sets[key] = set = new OptionSet { Key = key };
                return set;
            }
        }
    }

    public class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool)
        {
            Tool = tool;
        }

        public ToolBase Tool { get; }
    }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    /// <summary>A docking area of the form; the top one holds the visible toolbars.</summary>
    public class UltraToolbarsDockArea : Panel
    {
        private DockedPosition _position;
        private UltraToolbarsManager _manager;

        public DockedPosition DockedPosition
        {
            get => _position;
            set
            {
                _position = value;
                Dock = value == DockedPosition.Top ? DockStyle.Top : value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left : DockStyle.Right;
                AutoSize = value == DockedPosition.Top;
                AutoSizeMode = AutoSizeMode.GrowAndShrink;
                _manager?.Arrange();
            }
        }

        public int InitialResizeAreaExtent { get; set; }

        public UltraToolbarsManager ToolbarsManager
        {
            get => _manager;
            set { _manager = value; _manager?.DockAreas.Add(this); _manager?.Arrange(); }
        }
    }

    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        internal readonly List<UltraToolbarsDockArea> DockAreas = new List<UltraToolbarsDockArea>();
        private int _initializing;

        public UltraToolbarsManager(IContainer container)
        {
            container?.Add(this);
            Toolbars = new ToolbarsCollection(this);
            Tools = new RootToolsCollection(this);
        }

        public ToolbarsCollection Toolbars { get; }
        public RootToolsCollection Tools { get; }
        /// <summary>
        /// From here down the settings are only stored and nothing in this stub reads them, whereas
        /// the library applies them to how toolbars and menus look and behave.
        /// </summary>
        public OptionSetsCollection OptionSets { get; } = new OptionSetsCollection();
        public MenuSettings MenuSettings { get; } = new MenuSettings();
        public MiniToolbar MiniToolbar { get; } = new MiniToolbar();
        public ToolbarSettings ToolbarSettings { get; } = new ToolbarSettings();
        public bool AutoGenerateKeyTips { get; set; }
        public int DesignerFlags { get; set; }
        public ContainerControl DockWithinContainer { get; set; }
        public Type DockWithinContainerBaseType { get; set; }
        public FormDisplayStyle FormDisplayStyle { get; set; }
        public bool IsGlassSupported { get; set; }
        public bool LockToolbars { get; set; }
        public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
        public int ShowFullMenusDelay { get; set; }
        public bool ShowQuickCustomizeButton { get; set; }
        public ToolbarStyle Style { get; set; }

        public event ToolClickEventHandler ToolClick;

        internal void RaiseToolClick(ToolBase tool) => ToolClick?.Invoke(this, new ToolClickEventArgs(tool));

        /// <summary>Shows the visible toolbars, by docked row, as ToolStrips in the top dock area.</summary>
        internal void Arrange()
        {
            var top = DockAreas.FirstOrDefault(area => area.DockedPosition == DockedPosition.Top);
            if (top == null || _initializing > 0) return;
            top.SuspendLayout();
            foreach (var strip in top.Controls.OfType<ToolStrip>().ToList())
            {
                top.Controls.Remove(strip);
                strip.Items.Clear();
                strip.Dispose();
            }
            foreach (var tool in Tools) tool.Items.Clear();
            // Docked to the top, the strip added last sits highest: add the lowest row first.
            foreach (var toolbar in Toolbars.Where(t => t.Visible).OrderByDescending(t => t.DockedRow))
            {
                // DockedColumn is ignored, so each visible toolbar gets its own full-width row in
                // the top area. The library places toolbars that share a DockedRow side by side.
                var strip = new ToolStrip { Name = toolbar.Key, Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Stretch = true };
                foreach (var tool in toolbar.Tools.Instances)
                {
                    if (tool.InstanceProps.IsFirstInGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                    var item = tool.CreateItem();
                    tool.Items.Add(item);
                    tool.Show(item);
                    // Spring only sets left alignment, which does not widen the item. The library
                    // stretches a spring tool to fill the free room.
                    if (tool.SharedProps.Spring) item.Alignment = ToolStripItemAlignment.Left;
                    strip.Items.Add(item);
                }
                top.Controls.Add(strip);
            }
            top.ResumeLayout();
        }

        public void BeginInit()
        {
            _initializing++;
        }

        public void EndInit()
        {
            if (_initializing > 0) _initializing--;
            Arrange();
        }
    }
}
