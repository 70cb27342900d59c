// Replacement for the Infragistics WinForms controls (a commercial library that can't be had here),
// built on plain WinForms. It holds only the types and members the project's code names, written
// from those callers: designer-only settings are plain properties; what the logic relies on works.
// This file: appearances, enums, application styling, labels, buttons, panels, editors, tool tips,
// the progress bar and the tab strip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// Enums and plain property classes hold the designer's settings, and the few working parts
    /// pass data through them. Appearance.AsImage turns a stored Image or Icon into a bitmap, which
    /// UltraButton copies into the base button on a paint when the base button has no image yet.
    /// ApplicationStyleLibrary copies style sets from and to one static collection that starts with
    /// a single empty set, so loading before any update gives that set. UltraComboEditor rebuilds
    /// its ValueListItems from a DataTable whenever DataSource, DisplayMember or ValueMember is
    /// set, then mirrors them into the base ComboBox. UltraTabStripControl docks its
    /// shared-controls page inside itself, making one on the first AddRange if none is set.
    /// </summary>
    public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel }
    public enum AlphaBlendMode { Default, Standard, Optimized, Disabled }
    public enum DefaultableBoolean { Default, True, False }
    public enum DropDownStyle { Default, DropDown, DropDownList }
    public enum EmbeddableElementDisplayStyle { Default, Standard, Office2007, Office2010 }
    public enum GradientStyle { Default, None, Vertical, Horizontal }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum TextPlacement { Default, RightOfImage, BelowImage }
    public enum ToolTipImage { Default, None, Info, Warning, Error }
    public enum UIElementBorderStyle { Default, None, Solid, Inset, Raised }

    public class FontData
    {
        public string Name { get; set; }
        public DefaultableBoolean Bold { get; set; }
        public string BoldAsString { get; set; }
    }

    public class Appearance
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Alpha BackColorAlpha { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public FontData FontData { get; } = new FontData();
        public Color ForeColor { get; set; }
        /// <summary>An Image or an Icon.</summary>
        public object Image { get; set; }
        public HAlign ImageHAlign { get; set; }
        public string TextHAlignAsString { get; set; }
        public VAlign TextVAlign { get; set; }
        public string TextVAlignAsString { get; set; }

        internal Image AsImage => Image as Image ?? (Image as Icon)?.ToBitmap();
    }

    public class ValueListItem
    {
        public ValueListItem()
        {
        }

        public ValueListItem(object dataValue, string displayText)
        {
            DataValue = dataValue;
            DisplayText = displayText;
        }

        public object DataValue { get; set; }
        public string DisplayText { get; set; }
        public object Tag { get; set; }

        public override string ToString() => DisplayText;
    }
}

namespace Infragistics.Win.AppStyling
{
    public enum RoleState { Normal, HotTracked, Pressed, Selected, Disabled }

    public class StateSettings
    {
        public Appearance Appearance { get; set; } = new Appearance();
    }

    public class StatesCollection
    {
        private readonly Dictionary<RoleState, StateSettings> _states = new Dictionary<RoleState, StateSettings>();
        public bool Exists(RoleState state) => _states.ContainsKey(state);
        public StateSettings Add(RoleState state) => _states[state] = new StateSettings();
        public StateSettings this[RoleState state] => _states[state];
    }

    public class RoleStyle
    {
        public StatesCollection States { get; } = new StatesCollection();
    }

    public class RoleStylesCollection
    {
        private readonly Dictionary<string, RoleStyle> _roles = new Dictionary<string, RoleStyle>();
        public bool Exists(string role) => _roles.ContainsKey(role);
        public RoleStyle Add(string role) => _roles[role] = new RoleStyle();
        public RoleStyle this[string role] => _roles[role];
    }

    public class StyleSet
    {
        public RoleStylesCollection RoleStyles { get; } = new RoleStylesCollection();
    }

    public class StyleSetsCollection : List<StyleSet>
    {
    }

    /// <summary>
    /// The application's style library. The replacement keeps one style set, shared by every
    /// library made, in place of the style manager the real one loads and updates.
    /// </summary>
    public class ApplicationStyleLibrary
    {
        private static readonly StyleSetsCollection Shared = new StyleSetsCollection { new StyleSet() };

        public StyleSetsCollection StyleSets { get; } = new StyleSetsCollection();

        public void LoadFromStyleManager()
        {
            StyleSets.Clear();
            StyleSets.AddRange(Shared);
        }

        public void UpdateStyleManager()
        {
            Shared.Clear();
            Shared.AddRange(StyleSets);
        }
    }
}

namespace Infragistics.Win.Misc
{
    public class UltraButton : Button
    {
        private Appearance _appearance = new Appearance();

        public Appearance Appearance
        {
            get => _appearance;
            set => _appearance = value ?? new Appearance();
        }

        /// <summary>The appearance's image is what the button shows (search buttons have no text).</summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            if (base.Image == null && _appearance.AsImage != null)
            {
                base.Image = _appearance.AsImage;
                base.ImageAlign = string.IsNullOrEmpty(Text) ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
                base.TextImageRelation = TextImageRelation.ImageBeforeText;
            }
            base.OnPaint(pevent);
        }
    }

    public class UltraLabel : Label
    {
        /// <summary>
        /// Only stored: the label does not paint with it, whereas the Infragistics label takes its
        /// colours, font and image from its Appearance.
        /// </summary>
        public Appearance Appearance { get; set; } = new Appearance();

        /// <summary>The designer sets it as a Size (horizontal, vertical).</summary>
        public new Size Padding
        {
            get => new Size(base.Padding.Left, base.Padding.Top);
            set => base.Padding = new System.Windows.Forms.Padding(value.Width, value.Height, value.Width, value.Height);
        }
    }

    public class UltraPanel : Panel
    {
        public AlphaBlendMode AlphaBlendMode { get; set; }
        /// <summary>
        /// Stored but not applied to the panel's look, unlike the Infragistics panel, which draws
        /// with its Appearance.
        /// </summary>
        public Appearance Appearance { get; set; } = new Appearance();
        public new UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        /// <summary>The panel's client area is the panel itself.</summary>
        public UltraPanel ClientArea => this;
    }
}

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class ValueListItemsCollection : List<ValueListItem>
    {
    }

    /// <summary>
    /// A combo whose items are ValueListItems: bound, they are made from the data source's rows
    /// (DisplayMember, ValueMember); the drop-down shows their display texts.
    /// </summary>
    public class UltraComboEditor : ComboBox
    {
        private object _dataSource;
        private string _displayMember;
        private string _valueMember;

        public UltraComboEditor()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public new ValueListItemsCollection Items { get; } = new ValueListItemsCollection();

        public new object DataSource
        {
            get => _dataSource;
            set { _dataSource = value; Rebind(); }
        }

        public new string DisplayMember
        {
            get => _displayMember;
            set { _displayMember = value; Rebind(); }
        }

        public new string ValueMember
        {
            get => _valueMember;
            set { _valueMember = value; Rebind(); }
        }

        public int DropDownListWidth
        {
            get => DropDownWidth;
            set => DropDownWidth = value > 0 ? value : Math.Max(1, Width);
        }

        private void Rebind()
        {
            Items.Clear();
            if (_dataSource is DataTable table)
            {
                foreach (DataRow row in table.Rows)
                {
                    object value = _valueMember != null && table.Columns.Contains(_valueMember) ? row[_valueMember] : null;
                    string text = _displayMember != null && table.Columns.Contains(_displayMember) ? Convert.ToString(row[_displayMember]) : Convert.ToString(row[0]);
                    Items.Add(new ValueListItem(value, text));
                }
            }
            RefreshItems();
        }

        /// <summary>Shows the items' current display texts.</summary>
        protected override void RefreshItems()
        {
            base.Items.Clear();
            base.Items.AddRange(Items.Cast<object>().ToArray());
        }
    }
}

namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipManager : Component
    {
        private readonly ToolTip _toolTip;

        public UltraToolTipManager(IContainer container)
        {
            _toolTip = new ToolTip(container);
            container?.Add(this);
        }

        public int AutoPopDelay
        {
            get => _toolTip.AutoPopDelay;
            set => _toolTip.AutoPopDelay = value;
        }

        public Control ContainingControl { get; set; }
        public ToolTipImage ToolTipImage { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace Infragistics.Win.UltraWinProgressBar
{
    public enum ProgressBarStyle { Default, Continuous, Segmented }

    public class PercentSetting
    {
        public decimal Percent { get; set; }
    }

    public class PercentSettingsCollection : List<PercentSetting>
    {
    }

    public class UltraProgressBar : System.Windows.Forms.ProgressBar
    {
        /// <summary>
        /// Hides ProgressBar.Style, so a Segmented or Continuous value does not change how the bar
        /// is drawn, as it does in the Infragistics bar.
        /// </summary>
        public new ProgressBarStyle Style { get; set; }
        public PercentSettingsCollection PercentSettings { get; } = new PercentSettingsCollection();
    }
}

namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlStyle { Default, Office2010 }

    public class Margins
    {
        public bool ForceSerialization { get; set; }
    }

    /// <summary>The page whose controls show on every tab.</summary>
    public class UltraTabSharedControlsPage : Panel
    {
    }

    /// <summary>A tab strip with no tabs in use: it shows its shared-controls page.</summary>
    public class UltraTabStripControl : Panel, ISupportInitialize
    {
        private UltraTabSharedControlsPage _sharedControlsPage;

        public Appearance ActiveTabAppearance { get; set; } = new Appearance();
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance ClientAreaAppearance { get; set; } = new Appearance();
        public Color ImageTransparentColor { get; set; }
        public UltraTabControlStyle Style { get; set; }
        public Margins TabPageMargins { get; } = new Margins();
        public bool UseAppStyling { get; set; }

        public UltraTabSharedControlsPage SharedControlsPage
        {
            get => _sharedControlsPage;
            set
            {
                _sharedControlsPage = value;
                if (value != null && !Controls.Contains(value))
                {
                    value.Dock = DockStyle.Fill;
                    Controls.Add(value);
                }
            }
        }

        /// <summary>The shared page's controls; adding one already there changes nothing.</summary>
        public SharedControlsCollection SharedControls => new SharedControlsCollection(this);

        public class SharedControlsCollection
        {
            private readonly UltraTabStripControl _owner;

            internal SharedControlsCollection(UltraTabStripControl owner)
            {
                _owner = owner;
            }

            public void AddRange(Control[] controls)
            {
                if (_owner.SharedControlsPage == null) _owner.SharedControlsPage = new UltraTabSharedControlsPage();
                foreach (var control in controls.Distinct())
                {
                    if (!_owner.SharedControlsPage.Controls.Contains(control)) _owner.SharedControlsPage.Controls.Add(control);
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
