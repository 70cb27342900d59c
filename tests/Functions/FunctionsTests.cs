/*
 * Tests the form helpers for combo boxes, grids, trees and list views on controls placed on one
 * shared form, plus the string, number and configuration helpers in Func. The localizer tests read
 * texts from the language database in the output folder, which is why the constructor makes that
 * the working folder. Doors supplies the TEXT, VALUE and KEY columns that the combo and localize
 * helpers bind to.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Rensato.Jaltetia.Common.Util.Functions;
using Rensato.Jaltetia.Common.Util.Functions.Form;
using Rensato.Jaltetia.Common.Util.Functions.Form.Data;
using Rensato.Jaltetia.Common.Util.Functions.Form.DisplayLayout;
using Rensato.Jaltetia.Common.Util.Localization;
using Rensato.Jaltetia.Common.Util.QueryHelper;
using Rensato.Tests.Language;
using Xunit;

namespace Rensato.Tests.Functions
{
    /// <summary>The form helpers (013) on the WinForms replacement of the Infragistics controls.</summary>
    public class FunctionsTests : IDisposable
    {
        /// <summary>
        /// Shown in the constructor, so the controls added to it have a parent with a binding
        /// context, which combo data binding needs before SelectedValue works.
        /// </summary>
        private readonly Form _form = new Form();
        private readonly string _oldFolder = Environment.CurrentDirectory;

        public FunctionsTests()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            _form.Show();
        }

        public void Dispose()
        {
            _form.Dispose();
            Environment.CurrentDirectory = _oldFolder;
        }

        /// <summary>
        /// KEY holds language keys, which LocalizeComboEditor uses to rewrite TEXT.
        /// </summary>
        private static DataTable Doors()
        {
            var table = new DataTable();
            table.Columns.Add("TEXT");
            table.Columns.Add("VALUE");
            table.Columns.Add("KEY");
            table.Rows.Add("Front", "1", "Cmn_Ok");
            table.Rows.Add("Back", "2", "Cmn_Cancel");
            return table;
        }

        [Fact]
        public void ComboListControlBindsTextAndValueWithAndWithoutTheBlankRow()
        {
            var combo = new ComboBox();
            _form.Controls.Add(combo);
            // Without the blank-row flag only the two rows appear; with true, an empty first item
            // makes three.
            ComboListControl.SetControlData(combo, Doors());
            Assert.Equal(2, combo.Items.Count);
            combo.SelectedIndex = 1;
            Assert.Equal("2", combo.SelectedValue);
            Assert.Equal("Back", combo.Text);

            ComboListControl.SetControlData(combo, Doors(), true);
            Assert.Equal(3, combo.Items.Count);
            combo.SelectedIndex = 0;
            Assert.Equal(string.Empty, combo.Text);

            var editor = new UltraComboEditor();
            _form.Controls.Add(editor);
            // With a value of "0" and a key, the first item has the value "0" but an empty display
            // text.
            ComboListControl.SetControlData(editor, Doors(), "0", "Cmn_All");
            Assert.Equal(new[] { "", "Front", "Back" }, editor.Items.Select(item => item.DisplayText).ToArray());
            Assert.Equal(new object[] { "0", "1", "2" }, editor.Items.Select(item => item.DataValue).ToArray());

            // Passing false leaves out the extra first item.
            ComboListControl.SetControlData(editor, Doors(), false);
            Assert.Equal(2, editor.Items.Count);
        }

        [Fact]
        public void LocalizeSetsGridHeadersAndComboTextsFromTheLocalizer()
        {
            ILocalizer localizer = new OleDbLocalizer(1, new OleDbQueryHelperEx(LanguageTests.ConnectionString), LanguageType.ENG_LANG);

            var grid = new UltraGrid();
            _form.Controls.Add(grid);
            grid.Columns.Add("door", "door");
            grid.Columns.Add("area", "area");
            grid.Columns.Add("extra", "extra");
            // The band's Tag gives language keys by column position; the third column has none and
            // keeps its own header.
            grid.DisplayLayout.Bands[0].Tag = new[] { "Cmn_DoorName", "Cmn_Area" };
            Localize.LocalizeGrid(localizer, grid);
            Assert.Equal(new[] { "Door name", "Area", "extra" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray());

            var editor = new UltraComboEditor();
            var table = Doors();
            ComboListControl.SetControlData(editor, table);
            Localize.LocalizeComboEditor(localizer, editor);
            // Localization writes the translated text back into the bound table's TEXT column.
            Assert.Equal(new[] { "OK", "Cancel" }, table.Rows.Cast<DataRow>().Select(row => (string)row["TEXT"]).ToArray());

            editor.Items[0].Tag = "Cmn_Revoke";
            // Only items that carry a tag are translated; the second keeps Back.
            Localize.LocalizeComboEditorByTag(localizer, editor);
            Assert.Equal("Revoke", editor.Items[0].DisplayText);
            Assert.Equal("Back", editor.Items[1].DisplayText);

            // An editor without bound data throws an ArgumentException.
            Assert.Throws<ArgumentException>(() => Localize.LocalizeComboEditor(localizer, new UltraComboEditor()));
        }

        [Fact]
        public void ExpandChildTreeNodeExpandsDownToTheLevel()
        {
            var tree = new UltraTree();
            _form.Controls.Add(tree);
            var site = tree.Nodes.Add(new UltraTreeNode("site", "Site"));
            var building = site.Nodes.Add(new UltraTreeNode("building", "Building"));
            var floor = building.Nodes.Add(new UltraTreeNode("floor", "Floor"));
            floor.Nodes.Add(new UltraTreeNode("door", "Door"));

            // Level 1 expands nodes at levels 0 and 1, so site and building open while floor, at
            // level 2, stays closed.
            TreeControl.ExpandChildTreeNode(tree, 1);

            Assert.True(site.Expanded);
            Assert.True(building.Expanded);
            Assert.False(floor.Expanded);
            Assert.Same(floor, tree.GetNodeByKey("floor"));
            Assert.Equal(2, tree.GetNodeByKey("floor").Level);
        }

        [Fact]
        public void ListViewManagerTurnsTheListIntoASortedTable()
        {
            var list = new ListView();
            list.Items.Add(new ListViewItem(new[] { "Front", "3" }));
            list.Items.Add(new ListViewItem(new[] { "Back", "1" }));
            list.Items.Add(new ListViewItem(new[] { "Store", "2" }));
            var table = new DataTable();
            table.Columns.Add("NAME");
            table.Columns.Add("NO", typeof(int));

            // NO is an int column, so the sort is numeric: 3, 2, 1 gives Front, Store, Back.
            var sorted = new ListViewManager().ListViewColumnSort(list, table, "NO DESC");

            Assert.Equal(new[] { "Front", "Store", "Back" }, sorted.Rows.Cast<DataRow>().Select(row => (string)row["NAME"]).ToArray());
        }

        [Fact]
        public void ConversionsAndSearchWordChecksThatTheScreensUse()
        {
            // ConvInt returns 0 for null, DBNull and text that is not a number, trims blanks, and
            // rounds 3.5 up to 4.
            Assert.Equal(0, Func.ConvInt(null));
            Assert.Equal(0, Func.ConvInt(DBNull.Value));
            Assert.Equal(0, Func.ConvInt("door"));
            Assert.Equal(12, Func.ConvInt(" 12 "));
            Assert.Equal(4, Func.ConvInt("3.5"));

            Assert.Equal("", Func.ConvStr(DBNull.Value));
            // ConvStr trims the ends and turns a bare \n into \r\n.
            Assert.Equal("Front\r\ndoor", Func.ConvStr(" Front\ndoor "));

            // Empty text passes, while % and _ are refused anywhere in the word.
            Assert.True(Func.SearchWordValidate("Front door"));
            Assert.True(Func.SearchWordValidate(""));
            Assert.False(Func.SearchWordValidate("Front%"));
            Assert.False(Func.SearchWordValidate("_door"));

            // Blanks only give null; leading blanks are kept.
            Assert.Null(Func.TrimEnd("   "));
            Assert.Equal("  door", Func.TrimEnd("  door  "));
        }

        [Fact]
        public void SetConfigValueChangesTheKeyInItsOwnGroupOnly()
        {
            string path = System.IO.Path.GetTempFileName();
            // The same key appears in two groups, so only the Server one may change.
            System.IO.File.WriteAllLines(path, new[] { "[Server]", "port=8080", "[Reader]", "port=7000" });

            Func.SetConfigValue(path, "Server", "port", "9000");

            Assert.Equal("9000", Func.GetConfigGroup(path, "Server")["port"]);
            Assert.Equal("7000", Func.GetConfigGroup(path, "Reader")["port"]);
            System.IO.File.Delete(path);
        }
    }
}
