using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace jzlib.asp.net.Controls
{
    /// <summary>
    /// A GridView that binds through a method of its page, sorts and pages itself, and adds what its
    /// markup turns on.
    /// </summary>
    public class GridViewEx : GridView
    {
        private bool export;

        /// <summary>
        /// The name of the page's method that sets DataSource; OnBind calls it.
        /// </summary>
        public string BindMethod { get; set; }
        /// <summary>
        /// Cell texts longer than this are cut, whole in their title; 0 cuts none.
        /// </summary>
        public int MaxTextLength { get; set; }
        public string MouseOverColor { get; set; }
        public bool ResizableHeader { get; set; }
        /// <summary>
        /// The height of the box in which the rows scroll under the header.
        /// </summary>
        public Unit LockHeaderHeight { get; set; }
        public bool ShowExport { get; set; }

        public CustomColumns CustomColumns { get; } = new CustomColumns();

        public int[] CheckedIndexs
        {
            get
            {
                List<int> indexes = new List<int>();
                foreach (GridViewRow row in Rows)
                {
                    if (((CheckBox)row.FindControl("CheckBoxColumn")).Checked)
                    {
                        indexes.Add(row.RowIndex);
                    }
                }
                return indexes.ToArray();
            }
        }

        public DataKey[] CheckedDataKeys
        {
            get { return Array.ConvertAll(CheckedIndexs, i => DataKeys[i]); }
        }

        /// <summary>
        /// Calls the page's bind method, sorts what it set as last asked, and binds.
        /// </summary>
        public void OnBind()
        {
            Page.GetType().GetMethod(BindMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(Page, null);
            DataTable table = DataSource as DataTable;
            if (table != null && ViewState["Sort"] != null)
            {
                DataSource = new DataView(table, null, (string)ViewState["Sort"], DataViewRowState.CurrentRows);
            }
            DataBind();
        }

        protected override void OnInit(EventArgs e)
        {
            int index = 0;
            foreach (CustomColumn column in new CustomColumn[] { CustomColumns.NumberColumn, CustomColumns.CheckBoxColumn, CustomColumns.RadioButtonColumn })
            {
                if (column.Enabled)
                {
                    Columns.Insert(index++, column);
                }
            }
            base.OnInit(e);
        }

        /// <summary>
        /// Sorts ascending, or descending when the same column was last sorted ascending.
        /// </summary>
        protected override void OnSorting(GridViewSortEventArgs e)
        {
            string ascending = "[" + e.SortExpression + "] ASC";
            ViewState["Sort"] = ascending.Equals(ViewState["Sort"]) ? "[" + e.SortExpression + "] DESC" : ascending;
            OnBind();
        }

        protected override void OnPageIndexChanging(GridViewPageEventArgs e)
        {
            PageIndex = e.NewPageIndex;
            OnBind();
        }

        protected override void OnRowCreated(GridViewRowEventArgs e)
        {
            base.OnRowCreated(e);
            if (e.Row.RowType == DataControlRowType.DataRow && !string.IsNullOrEmpty(MouseOverColor))
            {
                e.Row.Attributes["onmouseover"] = "this.oldColor=this.style.backgroundColor;this.style.backgroundColor='" + MouseOverColor + "'";
                e.Row.Attributes["onmouseout"] = "this.style.backgroundColor=this.oldColor";
            }
        }

        protected override void OnRowDataBound(GridViewRowEventArgs e)
        {
            base.OnRowDataBound(e);
            if (e.Row.RowType != DataControlRowType.DataRow || MaxTextLength == 0)
            {
                return;
            }
            foreach (TableCell cell in e.Row.Cells)
            {
                string text = Page.Server.HtmlDecode(cell.Text);
                if (text.Length > MaxTextLength)
                {
                    cell.ToolTip = text;
                    cell.Text = Page.Server.HtmlEncode(text.Substring(0, MaxTextLength)) + "...";
                }
            }
        }

        /// <summary>
        /// Answers the export link by binding all rows for Render to write out alone.
        /// </summary>
        protected override void RaisePostBackEvent(string eventArgument)
        {
            if (eventArgument != "Export")
            {
                base.RaisePostBackEvent(eventArgument);
                return;
            }
            export = true;
            AllowPaging = false;
            OnBind();
        }

        /// <summary>
        /// Writes the export as an Excel attachment here, where the grid's controls may register for
        /// event validation, or else the grid with what the markup turned on.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            if (export)
            {
                StringWriter text = new StringWriter();
                base.Render(new HtmlTextWriter(text));
                Page.Response.Clear();
                Page.Response.ContentType = "application/vnd.ms-excel";
                Page.Response.Charset = "utf-8";
                Page.Response.AddHeader("Content-Disposition", "attachment; filename=" + ID + ".xls");
                Page.Response.Write(text.ToString());
                Page.Response.End();
            }
            if (ShowExport)
            {
                writer.Write("<a href=\"" + Page.ClientScript.GetPostBackClientHyperlink(this, "Export") + "\">Export to Excel</a>");
            }
            if (!LockHeaderHeight.IsEmpty)
            {
                writer.Write("<style>#" + ClientID + " th{position:sticky;top:0;background:inherit}</style><div style=\"height:" + LockHeaderHeight + ";overflow:auto\">");
            }
            base.Render(writer);
            if (!LockHeaderHeight.IsEmpty)
            {
                writer.Write("</div>");
            }
            if (ResizableHeader)
            {
                // A handle on each header cell's right edge sets the cell's width while it is dragged.
                writer.Write("<script>Array.prototype.forEach.call(document.getElementById('" + ClientID + "').rows[0].cells,function(th){"
                    + "var h=document.createElement('span');h.style.cssText='position:absolute;right:0;top:0;bottom:0;width:6px;cursor:col-resize';"
                    + "th.style.position='relative';th.appendChild(h);h.onmousedown=function(e){var x=e.pageX,w=th.offsetWidth;"
                    + "document.onmousemove=function(e){th.style.width=Math.max(8,w+e.pageX-x)+'px'};"
                    + "document.onmouseup=function(){document.onmousemove=null};return false}})</script>");
            }
        }
    }
}
