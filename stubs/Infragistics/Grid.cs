// Replacement for the Infragistics WinForms controls (a commercial library that can't be had here),
// built on plain WinForms, with only the members the project's code names.
// This file: the grid and grid combo, as far as their layout (bands, columns, headers) is named.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public enum UltraComboStyle { DropDown, DropDownList }

    /// <summary>A column's header; on a grid its caption is the shown column's header text.</summary>
    public class ColumnHeader
    {
        private readonly DataGridViewColumn _shown;
        private string _caption;

        internal ColumnHeader(DataGridViewColumn shown)
        {
            _shown = shown;
            _caption = shown?.HeaderText;
        }

        public string Caption
        {
            get => _caption;
            set { _caption = value; if (_shown != null) _shown.HeaderText = value; }
        }
    }

    public class UltraGridColumn
    {
        internal UltraGridColumn(DataGridViewColumn shown)
        {
            Header = new ColumnHeader(shown);
        }

        public ColumnHeader Header { get; }
    }

    public class ColumnsCollection : List<UltraGridColumn>
    {
    }

    public class UltraGridBand
    {
        public ColumnsCollection Columns { get; } = new ColumnsCollection();
        public object Tag { get; set; }
    }

    public class BandsCollection : List<UltraGridBand>
    {
    }

    public class UltraGridLayout
    {
        public BandsCollection Bands { get; } = new BandsCollection { new UltraGridBand() };
    }

    /// <summary>A grid whose first band's columns are the columns it shows.</summary>
    public class UltraGrid : DataGridView
    {
        public UltraGridLayout DisplayLayout { get; } = new UltraGridLayout();

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);
            DisplayLayout.Bands[0].Columns.Insert(e.Column.Index, new UltraGridColumn(e.Column));
        }
    }

    public class UltraCombo : ComboBox
    {
        public UltraGridLayout DisplayLayout { get; } = new UltraGridLayout();
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public new UltraComboStyle DropDownStyle { get; set; }
    }
}
