/*
 * Replaces user-visible text on combo boxes, grid column headers and context menu items with
 * strings that an ILocalizer returns for keys stored with each control. Combo boxes bound to a
 * DataTable take their keys from the KEY column and write into TEXT, matching tables built by
 * ComboListControl. UltraComboEditor items can instead carry the key in their Tag, grid bands keep
 * a string array of keys in Tag, and menus keep key arrays in the Tag of the strip and of each
 * item. Most lookups swallow exceptions, so a missing or malformed key leaves the existing text in
 * place.
 */
using System;
using System.Data;

using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Rensato.Jaltetia.Common.Util.Localization;
using Infragistics.Win.UltraWinGrid;

namespace Rensato.Jaltetia.Common.Util.Functions.Form
{
    public sealed class Localize
    {

        // Normal Combo
        /// <summary>
        /// ComboBox는 TEXT와 KEY 컬럼을 가지는 System.Data.DataTable 를 DataSource로 가지고 있어야 한다.
        /// </summary>
        /// <param name="localizer"></param>
        /// <param name="comboBox"></param>
        public static void LocalizeComboBox(ILocalizer localizer, System.Windows.Forms.ComboBox comboBox)
        {
            // The combo must already be bound to a DataTable, as by
            // ComboListControl.SetControlData. Any other DataSource, or none, makes the as-cast
            // yield null and raises ArgumentException.
            DataTable textList = comboBox.DataSource as DataTable;
            if (textList == null)
            {
                throw new ArgumentException("System.Windows.Forms.ComboBox의 DataSource는 System.Data.DataTable 이어야합니다.");
            }

            int textColumnIndex = textList.Columns.IndexOf("TEXT");
            int keyColumnIndex = textList.Columns.IndexOf("KEY");
            if (textColumnIndex < 0 || keyColumnIndex < 0)
            {
                throw new ArgumentException("System.Windows.Forms.ComboBox의 DataSource는 'Text'와 'Key' 컬럼을 가지는 System.Data.DataTable 이어야합니다.");
            }

            
            // Each row's TEXT is overwritten in place with the localized form of its KEY. The try
            // sits inside the loop, so a failing row keeps its old text and the remaining rows are
            // still processed.
            foreach (DataRow row in textList.Rows)
            {
                try
                {
                    row[textColumnIndex] = localizer.GetLocalizedForm(row[keyColumnIndex].ToString());
                }
                catch { }
            }
        }

        // Grid Combo
        /// <summary>
        /// ComboEditor는 TEXT와 KEY 컬럼을 가지는 System.Data.DataTable 를 DataSource로 가지고 있어야 한다.
        /// </summary>
        /// <param name="localizer"></param>
        /// <param name="comboEditor"></param>
        public static void LocalizeComboEditor(ILocalizer localizer, Infragistics.Win.UltraWinEditors.UltraComboEditor comboEditor)
        {
            DataTable textList = comboEditor.DataSource as DataTable;
            if (textList == null)
            {
                throw new ArgumentException("Infragistics.Win.UltraWinEditors.UltraComboEditor의 DataSource는 System.Data.DataTable 이어야합니다.");
            }

            int textColumnIndex = textList.Columns.IndexOf("TEXT");
            int keyColumnIndex = textList.Columns.IndexOf("KEY");
            if (textColumnIndex < 0 || keyColumnIndex < 0)
            {
                throw new ArgumentException("Infragistics.Win.UltraWinEditors.UltraComboEditor의 DataSource는 'Text'와 'Key' 컬럼을 가지는 System.Data.DataTable 이어야합니다.");
            }

            
            // As in LocalizeComboBox, a failure is caught per row, so only the failing row keeps
            // its old text.
            foreach (DataRow row in textList.Rows)
            {
                try
                {
                    row[textColumnIndex] = localizer.GetLocalizedForm(row[keyColumnIndex].ToString());
                }
                catch { }
            }
        }

        // 아이템 Tag를 키로 사용하는 로컬라이즈
        public static void LocalizeComboEditorByTag(ILocalizer localizer, Infragistics.Win.UltraWinEditors.UltraComboEditor comboEditor)
        {
            // Here the try wraps the whole loop, so the first failing lookup stops localization of
            // every later item. Items without a Tag keep their DisplayText.
            try
            {
                if (comboEditor != null)
                {
                    if (comboEditor.Items != null)
                    {
                        foreach (Infragistics.Win.ValueListItem item in comboEditor.Items)
                        {
                            if (item.Tag != null)
                                item.DisplayText = localizer.GetLocalizedForm(item.Tag.ToString());
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        // UltraGrid
        /// <summary>
        /// 밴드 Tag의 키 배열로 컬럼 헤더를 로컬라이즈
        /// </summary>
        /// <param name="localizer"></param>
        /// <param name="grid"></param>
        public static void LocalizeGrid(ILocalizer localizer, UltraGrid grid)
        {
            LocalizeGridBaseColumn(localizer, grid.DisplayLayout);
            
        }

        // UltraGridCombo
        /// <summary>
        /// 밴드 Tag의 키 배열로 컬럼 헤더를 로컬라이즈
        /// </summary>
        /// <param name="localizer"></param>
        /// <param name="gridCombo"></param>
        public static void LocalizeGridCombo(ILocalizer localizer, UltraCombo gridCombo)
        {
            LocalizeGridBaseColumn(localizer, gridCombo.DisplayLayout);
            
        }

        // Common
        /// <summary>
        /// 그리드, 그리드 콤보의 공용 로컬라이징
        /// </summary>
        /// <param name="localizer"></param>
        /// <param name="gridLayout"></param>
        private static void LocalizeGridBaseColumn(ILocalizer localizer, UltraGridLayout gridLayout)
        {
            string[] textList;
            // Keys map to columns by position: with three keys and five columns, columns 0 to 2
            // get new captions and columns 3 and 4 keep theirs. A Tag that is not a string array
            // fails the cast, and the catch skips that band.
            foreach (UltraGridBand band in gridLayout.Bands)
            {
                if (band.Tag != null)
                {
                    try
                    {
                        textList = localizer.GetLocalizedForm((string[])band.Tag);
                        for (int i = 0; i < band.Columns.Count; i++)
                        {
                            if (textList.Length > i)
                            {
                                band.Columns[i].Header.Caption = textList[i];
                            }
                        }
                    }
                    catch { }
                }
            }
        }

        // ContextMenuStrip
        /// <summary>
        /// 상위 Context 메뉴의 경우는 태그 배열 사용
        /// 하위 메뉴의 경우는 각각의 Item태그 배열 사용한다.
        /// </summary>
        /// <param name="localizer"></param>
        /// <param name="contextMenu"></param>
        public static void LocalizeContextMenuStrip(ILocalizer localizer, ContextMenuStrip contextMenu)
        {
            //ContextMenuStrip
            string[] contextMenuTextList = contextMenu.Tag as string[];
            // Without a string array in the strip's Tag, nothing is localized, sub-menus included.
            if (contextMenuTextList != null)
            {
                for (int contextMenuIdx = 0; contextMenuIdx < contextMenu.Items.Count; contextMenuIdx++)
                {
                    //ToolStripMenuItem
                    try
                    {
                        // The cast to ToolStripMenuItem throws for other item types, such as
                        // separators, and the catch then skips that item entirely, its own text
                        // included.
                        if (((ToolStripMenuItem)contextMenu.Items[contextMenuIdx]).Tag != null)
                        {
                            //Items Tag
                            string[] ToolStripMenuItemsTextList = ((ToolStripMenuItem)contextMenu.Items[contextMenuIdx]).Tag as string[];

                            // Sub-item keys are read by the same index as DropDownItems, so the
                            // item's Tag array must cover every drop-down entry. A shorter or
                            // missing array throws partway, which leaves later sub-items and this
                            // item's own text unchanged, because the top-level assignment comes
                            // after this loop.
                            for (int toolStripMenuItemIdx = 0; toolStripMenuItemIdx < ((ToolStripMenuItem)contextMenu.Items[contextMenuIdx]).DropDownItems.Count; toolStripMenuItemIdx++)
                            {
                                // A key whose localized form is "Sep" marks a separator position,
                                // and its text is left alone.
                                if (localizer.GetLocalizedForm(ToolStripMenuItemsTextList[toolStripMenuItemIdx]) != "Sep")  // SEPERATOR일 때는 Localize하지 않음
                                    ((ToolStripMenuItem)contextMenu.Items[contextMenuIdx]).DropDownItems[toolStripMenuItemIdx].Text = localizer.GetLocalizedForm(ToolStripMenuItemsTextList[toolStripMenuItemIdx]);
                            }
                        }
                        //ContextMenu Tag
                        if (contextMenuTextList.Length > contextMenuIdx)
                        {
                            // Top-level items beyond the end of the strip's key array keep their
                            // text.
                            contextMenu.Items[contextMenuIdx].Text = localizer.GetLocalizedForm(contextMenuTextList[contextMenuIdx]);
                        }
                    }
                    catch { }
                }
            }
        }
    }
}
