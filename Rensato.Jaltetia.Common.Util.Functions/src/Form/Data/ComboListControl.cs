/*
 * Binds a DataTable to a WinForms ComboBox or an Infragistics UltraComboEditor, always showing the
 * TEXT column and returning the VALUE column. Overloads that take a null-item value, or have
 * insertNullItem set to true, first insert a row with empty text at index 0 of the caller's own
 * table, so that table itself is changed. For UltraComboEditor the bound items are then measured
 * so the drop-down list can widen for long text, and a SizeChanged handler repeats that
 * measurement when the editor is resized. Localize can later fill TEXT from the KEY column of the
 * same table.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;

namespace Rensato.Jaltetia.Common.Util.Functions.Form.Data
{
    /// <summary>
    /// [사용법]
    /// 1. 만일 디비에 저장되는 데이타의 콤보박스인 경우,
    ///    조회한 System.Data.DataTable 로 다음 함수를 호출한다.
    ///    SetControlData(this.combo_이용학점, dt);
    /// 
    /// 2. 만일 디비에 저장되는 데이타가 아닌 그냥 리스트 정도만 보여주고 싶다면,
    ///    System.Data.DataTable dt = new System.Data.DataTable();
    ///    dt.Columns.Add("TEXT");
    ///    dt.Columns.Add("VALUE");
    ///    dt.Columns.Add("KEY");
    ///    그 다음 row 추가해주는 등의 필요한 텍스트 정도만 추가해서 다음 함수를 불러낸다.
    ///    SetControlData(this.combo_이용학점, dt);
    /// </summary>

    public sealed class ComboListControl
    {
        // 콤보박스 아이템 세팅/////////////////////////////////////////////////////////
        private static readonly string VALUE_MEMBER = "VALUE";
        private static readonly string DISPLAY_MEMBER = "TEXT";

        /// <summary>
        /// The blank row is built from the table itself, so the table must already have TEXT and
        /// VALUE columns or the row indexer throws. KEY is written only when a key is given and the
        /// column exists, which lets a localizer look up a label for the blank entry. InsertAt(0)
        /// puts the row first, and calling this twice on one table adds two blank rows.
        /// </summary>
        private static void InsertNullItem(DataTable dataSource, object nullItemValue, string key)
        {
            DataRow row = dataSource.NewRow();
            row[DISPLAY_MEMBER] = string.Empty;
            row[VALUE_MEMBER] = nullItemValue;
            if ((key != null) && (row.Table.Columns.IndexOf("KEY") >= 0))
            {
                row["KEY"] = key;
            }

            dataSource.Rows.InsertAt(row, 0);
        }

        public static void SetControlData(ComboBox comboBox, DataTable dataSource)
        {
            SetControlData(comboBox, dataSource, false);
        }

        public static void SetControlData(ComboBox comboBox, DataTable dataSource, bool insertNullItem)
        {
            try
            {
                // BeginUpdate, with EndUpdate in finally, suppresses repainting while the list is
                // rebound, and EndUpdate still runs if InsertNullItem throws on a table without
                // the needed columns.
                comboBox.BeginUpdate();
                if (insertNullItem)
                {
                    InsertNullItem(dataSource, null, null);
                }

                comboBox.DataSource = dataSource;
                comboBox.DisplayMember = DISPLAY_MEMBER;
                comboBox.ValueMember = VALUE_MEMBER;
            }
            finally
            {
                comboBox.EndUpdate();
            }
        }

        public static void SetControlData(ComboBox comboBox, DataTable dataSource, object nullItemValue)
        {
            SetControlData(comboBox, dataSource, nullItemValue, null);
        }

        public static void SetControlData(ComboBox comboBox, DataTable dataSource, object nullItemValue, string nullItemTextKey)
        {
            try
            {
                comboBox.BeginUpdate();
                // Unlike the bool overload, this one always inserts the blank row, and
                // nullItemValue becomes its VALUE.
                InsertNullItem(dataSource, nullItemValue, nullItemTextKey);

                comboBox.DataSource = dataSource;
                comboBox.DisplayMember = DISPLAY_MEMBER;
                comboBox.ValueMember = VALUE_MEMBER;
            }
            finally
            {
                comboBox.EndUpdate();
            }
        }

        // 진짜 콤보박스. ///////////////////////////////////////////////////////////////////////

        public static void SetControlData(UltraComboEditor comboEditor, DataTable dataSource)
        {
            SetControlData(comboEditor, dataSource, false);
        }

        public static void SetControlData(UltraComboEditor comboEditor, DataTable dataSource, bool insertNullItem)
        {
            // With a null table nothing is bound and the width is not recalculated.
            if (dataSource != null)
            {
                try
                {
                    comboEditor.BeginUpdate();
                    if (insertNullItem)
                    {
                        InsertNullItem(dataSource, null, null);
                    }

                    comboEditor.DataSource = dataSource;
                    comboEditor.DisplayMember = DISPLAY_MEMBER;
                    comboEditor.ValueMember = VALUE_MEMBER;

                    SetComboWidth(comboEditor);
                }
                finally
                {
                    comboEditor.EndUpdate();
                }
            }
        }

        public static void SetControlData(UltraComboEditor comboEditor, DataTable dataSource, object nullItemValue)
        {
            SetControlData(comboEditor, dataSource, nullItemValue, null);
        }

        public static void SetControlData(UltraComboEditor comboEditor, DataTable dataSource, object nullItemValue, string nullItemTextKey)
        {
            try
            {
                comboEditor.BeginUpdate();
                InsertNullItem(dataSource, nullItemValue, nullItemTextKey);

                comboEditor.DataSource = dataSource;
                comboEditor.DisplayMember = DISPLAY_MEMBER;
                comboEditor.ValueMember = VALUE_MEMBER;

                SetComboWidth(comboEditor);
            }
            finally
            {
                comboEditor.EndUpdate();
            }
        }

        /// <summary>
        /// ComboBox의 드롭다운 가로 Size를 Text 길이에 맞춰 늘리거나 줄인다.
        /// </summary>
        /// <param name="combo"></param>
        public static void SetComboWidth(UltraComboEditor combo)
        {
            // 콤보박스 width
            SetComboAutoWidth(combo);

            // The handler recomputes the width on every resize because the rule in
            // SetComboAutoWidth compares text width with the editor's current Width.
            combo.SizeChanged += new EventHandler(combo_SizeChanged);
        }

        private static void combo_SizeChanged(object sender, EventArgs e)
        {
            var ue = (UltraComboEditor)sender;
            SetComboAutoWidth(ue);
        }

        /// <summary>
        /// The drop-down widens only for text that would not fit. Each item's DisplayText is
        /// measured in the editor's font and 25 is added, and the list width is set only when that
        /// sum exceeds the editor Width and the text is the longest so far. With Width 100 and
        /// texts 60, 90 and 120 wide: 60 is ignored (85), 90 gives 115, and 120 gives 145. If no
        /// item exceeds 100, the width stays at the 0 set first.
        /// </summary>
        private static void SetComboAutoWidth(UltraComboEditor combo)
        {
            // 콤보길이 이상중 텍스트가 가장 긴것을 찾아 콤보박스 길이 재설정
            int textLen = 0;
            combo.DropDownListWidth = 0;

            Graphics g = Graphics.FromHwnd(combo.Handle);
            Font font = combo.Font;
            for (int i = 0; i <= combo.Items.Count - 1; i++)
            {
                int width = (int)g.MeasureString(combo.Items[i].DisplayText, font).Width;

                if (((width + 25) > combo.Width) && (textLen < width))
                {
                    combo.DropDownListWidth = width + 25;
                    textLen = width;
                }
            }
            g.Dispose();
        }
    }
}
