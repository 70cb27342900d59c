using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Rensato.Jaltetia.Common.Util.Functions.Form
{
    /// <summary>
    /// [사용법]
    /// 1. ListView Column Sort
    /// System.Data.DataTable dt = new System.Data.DataTable();
    /// dt = listViewManager.ListViewColumnSort(ListView 이름, dt, 요청한 sort 컬럼 명);
    /// </summary>
    public sealed class ListViewManager
    {
        public ListViewManager() { }

        /// <summary>
        /// 리스트뷰의 항목을 DataTable에 담아 소팅
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="dt"></param>
        /// <param name="sColSort"></param>
        /// <returns></returns>
        public DataTable ListViewColumnSort(ListView listView, DataTable dt, string sColSort)
        {
            DataRow dr;
            foreach (ListViewItem _item in listView.Items)
            {
                dr = dt.NewRow();
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    dr[i] = _item.SubItems[i].Text;
                }
                dt.Rows.Add(dr);
            }

            DataView dv = new DataView(dt);
            // sColSort uses DataView sort syntax, e.g. "NAME DESC". The sorted result is a new
            // table; dt keeps the appended rows in insertion order.
            dv.Sort = sColSort;
            dt = dv.ToTable();

            return dt;
        }
    }
}
