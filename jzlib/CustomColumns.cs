using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace jzlib.asp.net.Controls
{
    /// <summary>
    /// The columns that GridViewEx puts before the data when the markup enables them.
    /// </summary>
    public class CustomColumns
    {
        public NumberColumn NumberColumn { get; } = new NumberColumn();
        public CheckBoxColumn CheckBoxColumn { get; } = new CheckBoxColumn();
        public RadioButtonColumn RadioButtonColumn { get; } = new RadioButtonColumn();
    }

    public abstract class CustomColumn : DataControlField
    {
        public bool Enabled { get; set; }

        protected override DataControlField CreateField()
        {
            return (DataControlField)Activator.CreateInstance(GetType());
        }
    }

    /// <summary>
    /// Numbers the rows by their place in the whole list, so a later page goes on counting.
    /// </summary>
    public class NumberColumn : CustomColumn
    {
        public override void InitializeCell(DataControlFieldCell cell, DataControlCellType cellType, DataControlRowState rowState, int rowIndex)
        {
            base.InitializeCell(cell, cellType, rowState, rowIndex);
            GridView grid = (GridView)Control;
            if (cellType == DataControlCellType.DataCell)
            {
                cell.Text = ((grid.AllowPaging ? grid.PageIndex * grid.PageSize : 0) + rowIndex + 1).ToString();
            }
        }
    }

    public class CheckBoxColumn : CustomColumn
    {
        public override void InitializeCell(DataControlFieldCell cell, DataControlCellType cellType, DataControlRowState rowState, int rowIndex)
        {
            base.InitializeCell(cell, cellType, rowState, rowIndex);
            if (cellType == DataControlCellType.DataCell)
            {
                cell.Controls.Add(new CheckBox { ID = "CheckBoxColumn" });
            }
        }
    }

    /// <summary>
    /// One radio button a row, all in one group, each carrying the value of DataField.
    /// </summary>
    public class RadioButtonColumn : CustomColumn
    {
        public string DataField { get; set; }

        internal string GroupName
        {
            get { return Control.UniqueID + "$RadioButtonColumn"; }
        }

        public override void InitializeCell(DataControlFieldCell cell, DataControlCellType cellType, DataControlRowState rowState, int rowIndex)
        {
            base.InitializeCell(cell, cellType, rowState, rowIndex);
            if (cellType == DataControlCellType.DataCell)
            {
                cell.Controls.Add(new RadioItem(this));
            }
        }

        /// <summary>
        /// The value of the chosen row's radio, or null when none is chosen.
        /// </summary>
        public string GetRadioItemValue()
        {
            return Control.Page.Request.Form[GroupName];
        }
    }

    /// <summary>
    /// A radio of RadioButtonColumn. It keeps its value in view state and shows the posted choice
    /// unless the grid was bound afresh.
    /// </summary>
    internal class RadioItem : Control
    {
        private RadioButtonColumn column;
        private bool bound;

        public RadioItem(RadioButtonColumn column)
        {
            this.column = column;
        }

        protected override void OnDataBinding(EventArgs e)
        {
            base.OnDataBinding(e);
            ViewState["Value"] = Convert.ToString(DataBinder.GetPropertyValue(DataBinder.GetDataItem(NamingContainer), column.DataField));
            bound = true;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            string value = (string)ViewState["Value"];
            writer.Write("<input type=\"radio\" name=\"" + column.GroupName + "\" value=\"" + Page.Server.HtmlEncode(value) + "\""
                + (!bound && value == column.GetRadioItemValue() ? " checked=\"checked\"" : "") + " />");
        }
    }
}
