/*
 * Adds a size grid under the batch lists. Opening the form or pressing the list button takes the
 * ticked channels and goods, expands them in the database into size rows, binds those rows to the
 * grid and sets ResultData from the same query. Only the Selected column can be edited, and every
 * row starts ticked because the query sets it true.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Torvoza.Common;
using Torvoza.Core;

namespace Torvoza.Base
{
    /// <summary>
    /// Batch generation by size: the ticked channels and goods expand to their size rows (each goods' colours, inner
    /// lengths and sizes, cancelled sizes left out), listed with a tick each. ResultData holds the listed rows.
    /// </summary>
    public class ByBatchFormNew : ByBatchForm
    {
        /// <summary>
        /// Each channel is crossed with each goods, then with that goods' colours, inner lengths
        /// and the sizes of its size class. A combination in goods_size_cancel drops out for every
        /// channel, so two channels and one goods of two colours, one length and three sizes, one
        /// of them cancelled, give 2 × (6 − 1) = 10 rows.
        /// </summary>
        const string ExpandSql = "SELECT c.customer_id AS \"Customer_ID\", c.abbrev AS \"Abbrev\", g.goods_no AS \"Goods_No\", g.goods_name AS \"Goods_Name\","
            + " gc.color_id AS \"ColorID\", k.color_name AS \"Color\", gl.long_no AS \"Long\", s.size_no AS \"Size\", true AS \"Selected\""
            + " FROM customer c CROSS JOIN goods g JOIN goods_color gc ON gc.goods_no = g.goods_no JOIN color k ON k.color_id = gc.color_id"
            + " JOIN goods_long gl ON gl.goods_no = g.goods_no JOIN sizes s ON s.size_class = g.size_class"
            + " WHERE c.customer_id = ANY(@p0) AND g.goods_no = ANY(@p1) AND NOT EXISTS (SELECT 1 FROM goods_size_cancel x"
            + " WHERE x.goods_no = g.goods_no AND x.color_id = gc.color_id AND x.long_no = gl.long_no AND x.size_no = s.size_no)"
            + " ORDER BY c.customer_id, g.goods_no, gc.color_id, gl.long_no, s.seq";
        /// <summary>
        /// Fields and Captions pair up by index, so both must keep the same length and order.
        /// </summary>
        static readonly string[] Fields = { "Customer_ID", "Abbrev", "Goods_No", "Goods_Name", "ColorID", "Color", "Long", "Size", "Selected" };
        static readonly string[] Captions = { "渠道编号", "渠道简称", "货号", "货品名称", "颜色编号", "颜色", "内长", "尺码", "选择" };

        readonly DataGridView grid = new DataGridView();

        public ByBatchFormNew()
        {
            Text = "批量生成黑名单(尺码)";
            Height = 640;
            grid.Name = "grid";
            grid.Dock = DockStyle.Bottom;
            grid.Height = 280;
            grid.AllowUserToAddRows = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            Button btnList = new Button { Name = "btnList", Text = "列出尺码", AutoSize = true };
            btnList.Click += delegate { ListRows(); };
            grid.DataBindingComplete += delegate
            {
                for (int i = 0; i < Fields.Length; i++)
                {
                    grid.Columns[Fields[i]].HeaderText = Captions[i];
                    grid.Columns[Fields[i]].ReadOnly = Fields[i] != "Selected";
                }
            };
            buttons.Controls.Add(btnList);
            Controls.Add(grid);
            // Index 1 puts the grid between the lists and the button row in docking order, so the
            // button row docks at the bottom first and the grid sits just above it.
            Controls.SetChildIndex(grid, 1);
            // Nothing is ticked yet, so both code arrays are empty; ANY of an empty array matches
            // nothing and the grid starts empty.
            ListRows();
        }

        public DataSet ResultData { get; private set; }

        void ListRows()
        {
            DataSet data = GetData();
            DataTable rows = DbHelper.Query(ExpandSql, Codes(data.Tables["Customer"]), Codes(data.Tables["Goods"]));
            ResultData = GenericCommon.GetDataTableDataSet(rows);
            grid.DataSource = rows;
        }

        /// <summary>
        /// Reads column 0, which Ticked leaves as Customer_ID or Goods_No.
        /// </summary>
        static string[] Codes(DataTable table)
        {
            List<string> codes = new List<string>();
            foreach (DataRow row in table.Rows)
                codes.Add((string)row[0]);
            return codes.ToArray();
        }
    }
}
