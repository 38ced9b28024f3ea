/*
 * Builds a modal picker dialog that shows rows of a DataTable in a read-only, single-selection
 * grid, with a filter box above it and OK and Cancel buttons below it, and a goods picker derived
 * from it. Callers set FilterTable, FieldList and FieldCaptionList before the form loads; the
 * subclass sets them in its constructor. OnLoad then fills the grid through ShowRows, which runs
 * again on every edit of the filter box. ShowRows keeps the rows for which the virtual Matches
 * returns true, so a subclass changes the filter only by overriding Matches. A double click or the
 * OK button, which is also the form's AcceptButton, goes through Accept, which stores the current
 * row in DataRowReturn and closes the form with DialogResult.OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Torvoza.Core;
using Torvoza.Eip;

namespace Torvoza.Controls
{
    /// <summary>
    /// A picker: lists the FieldList columns of FilterTable under FieldCaptionList, filtered by the text typed in the
    /// box labelled FilterTagID; OK (or a double click) returns the chosen row as DataRowReturn.
    /// </summary>
    public class SelectForm : Form
    {
        readonly DataGridView grid = new DataGridView();
        readonly TextBox txtFilter = new TextBox();
        readonly Label lblFilter = new Label();

        public SelectForm()
        {
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(560, 420);
            grid.Name = "grid";
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            // A double click on any cell, a header cell included, runs Accept, which reads the
            // grid's current row rather than the clicked cell's row.
            grid.CellDoubleClick += delegate { Accept(); };
            Panel top = new Panel { Dock = DockStyle.Top, Height = 34 };
            lblFilter.Location = new Point(8, 10);
            lblFilter.AutoSize = true;
            txtFilter.Name = "txtFilter";
            txtFilter.Location = new Point(110, 6);
            txtFilter.Width = 200;
            // Each edit of the text rebuilds the grid's table from FilterTable from scratch.
            txtFilter.TextChanged += delegate { ShowRows(); };
            top.Controls.Add(lblFilter);
            top.Controls.Add(txtFilter);
            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            // OK has no DialogResult of its own, so the form closes only when Accept finds a
            // current row.
            Button btnOK = new Button { Name = "btnOK", Text = "确定" };
            btnOK.Click += delegate { Accept(); };
            bottom.Controls.Add(btnCancel);
            bottom.Controls.Add(btnOK);
            Controls.Add(grid);
            Controls.Add(top);
            Controls.Add(bottom);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public string FormID { get; set; }
        public string FilterFieldID { get; set; }
        public string FilterTagID { get { return lblFilter.Text; } set { lblFilter.Text = value; } }
        public DataTable FilterTable { get; set; }
        public string[] FieldCaptionList { get; set; }
        public string[] FieldList { get; set; }
        public DataRow DataRowReturn { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // FilterTable, FieldList and FieldCaptionList must be set before the form is shown,
            // because ShowRows reads all three.
            ShowRows();
            ActiveControl = txtFilter;
        }

        /// <summary>Whether the row is shown for the typed text: its first listed field contains the text.</summary>
        protected virtual bool Matches(DataRow row, string text)
        {
            // Only the first entry of FieldList is searched, so FieldList needs at least one field
            // once the table has rows.
            return Contains(row, FieldList[0], text);
        }

        protected static bool Contains(DataRow row, string field, string text)
        {
            // An empty filter matches every row, because IndexOf of an empty string returns 0.
            // Case is ignored, so "ab" matches "xABy".
            return ConvertService.ConvertToString(row[field]).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        void ShowRows()
        {
            // Clone copies only the columns, and ImportRow adds copies of the matching rows. The
            // grid and DataRowReturn therefore hold rows of this new table, not of FilterTable,
            // and edits to them do not reach FilterTable.
            DataTable rows = FilterTable.Clone();
            foreach (DataRow row in FilterTable.Rows)
                if (Matches(row, txtFilter.Text.Trim()))
                    rows.ImportRow(row);
            grid.DataSource = rows;
            foreach (DataGridViewColumn column in grid.Columns)
            {
                // Columns not in FieldList are hidden, and each shown column takes the caption at
                // the same index, so FieldCaptionList must run parallel to FieldList. With
                // FieldList {GoodsID, GoodsName, ZhuJiMa}, the ZhuJiMa column gets
                // FieldCaptionList[2].
                int index = Array.IndexOf(FieldList, column.DataPropertyName);
                column.Visible = index >= 0;
                if (index >= 0)
                    column.HeaderText = FieldCaptionList[index];
            }
        }

        void Accept()
        {
            // With no current row, for example when the filter left no rows, nothing is returned
            // and the dialog stays open.
            if (grid.CurrentRow == null)
                return;
            DataRowReturn = ((DataRowView)grid.CurrentRow.DataBoundItem).Row;
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>The goods picker: the goods of the current user's brands, found by goods number or mnemonic code;
    /// DataRowReturn has GoodsID and GoodsName.</summary>
    public class FormFilterTableGoods : SelectForm
    {
        public FormFilterTableGoods()
        {
            // The aliases give the table the column names that FieldList uses. The join keeps the
            // goods whose brand has a user_brand row with user_id = @p0, passed
            // GlobalObject.UserID, ordered by goods number.
            FilterTable = DbHelper.Query("SELECT g.goods_no AS \"GoodsID\", g.goods_name AS \"GoodsName\", g.zhujima AS \"ZhuJiMa\" FROM goods g"
                + " JOIN user_brand u ON u.brand_id = g.brand_id WHERE u.user_id = @p0 ORDER BY 1", GlobalObject.UserID);
            FieldList = new string[] { "GoodsID", "GoodsName", "ZhuJiMa" };
            FieldCaptionList = new string[] { "货号", "货品名称", "助记码" };
        }

        protected override bool Matches(DataRow row, string text)
        {
            // The typed text is searched for in the goods number and the mnemonic code but not in
            // the goods name; a match on the goods number skips the second check.
            return Contains(row, "GoodsID", text) || Contains(row, "ZhuJiMa", text);
        }
    }
}
