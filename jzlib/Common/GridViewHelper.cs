using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;

namespace jzlib.Common
{
    public static class GridViewHelper
    {
        /// <summary>
        /// A table of what the grid shows: one column per grid column whose header has text, named
        /// by that header, holding the cells' text HTML-decoded.
        /// </summary>
        public static DataTable GridView2DataTable(GridView gridView)
        {
            DataTable table = new DataTable();
            List<int> indexes = new List<int>();
            for (int i = 0; i < gridView.HeaderRow.Cells.Count; i++)
            {
                string header = HttpUtility.HtmlDecode(gridView.HeaderRow.Cells[i].Text).Trim();
                if (header.Length > 0)
                {
                    indexes.Add(i);
                    table.Columns.Add(header);
                }
            }
            foreach (GridViewRow row in gridView.Rows)
            {
                DataRow dataRow = table.NewRow();
                for (int c = 0; c < indexes.Count; c++)
                {
                    dataRow[c] = HttpUtility.HtmlDecode(row.Cells[indexes[c]].Text);
                }
                table.Rows.Add(dataRow);
            }
            return table;
        }
    }
}
