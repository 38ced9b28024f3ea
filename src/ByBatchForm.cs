/*
 * Shows two ticked lists side by side, the user's channels and the goods of the brands linked to
 * the user, over a button row whose OK and Cancel close the form with that dialog result. Both
 * lists are filled once, in row order, from tables loaded when the form is built, so item i of a
 * list is row i of its table. GetData relies on that match to turn the ticks back into rows, and
 * derived forms add their own buttons to the shared row.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Torvoza.Common;
using Torvoza.Core;
using Torvoza.Eip;

namespace Torvoza.Base
{
    /// <summary>Batch generation: the user's channels and the goods of the user's brands, each with a tick.</summary>
    public class ByBatchForm : Form
    {
        readonly CheckedListBox lstCustomer = new CheckedListBox();
        readonly CheckedListBox lstGoods = new CheckedListBox();
        readonly DataTable customers = BusinessCommon.GetCustomerList(GlobalObject.UserID, false, null);
        /// <summary>
        /// Only goods whose brand is linked to the signed-in user in user_brand, sorted by goods
        /// number; the aliases give the column names that List and Ticked read.
        /// </summary>
        readonly DataTable goods = DbHelper.Query("SELECT g.goods_no AS \"Goods_No\", g.goods_name AS \"Goods_Name\" FROM goods g"
            + " JOIN user_brand u ON u.brand_id = g.brand_id WHERE u.user_id = @p0 ORDER BY 1", GlobalObject.UserID);
        protected readonly FlowLayoutPanel buttons = new FlowLayoutPanel();

        public ByBatchForm()
        {
            Text = "批量生成黑名单";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(640, 460);
            TableLayoutPanel lists = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            lists.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            lists.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            lists.Controls.Add(List(lstCustomer, "lstCustomer", "渠道", customers, "Customer_ID", "Abbrev"));
            lists.Controls.Add(List(lstGoods, "lstGoods", "货品", goods, "Goods_No", "Goods_Name"));
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            // The row flows right to left, so Cancel, added first, sits at the right edge with OK
            // to its left.
            buttons.Controls.Add(new Button { Text = "取消", DialogResult = DialogResult.Cancel });
            buttons.Controls.Add(new Button { Name = "btnOK", Text = "确定", DialogResult = DialogResult.OK });
            Controls.Add(lists);
            Controls.Add(buttons);
        }

        static GroupBox List(CheckedListBox list, string name, string caption, DataTable rows, string code, string text)
        {
            list.Name = name;
            list.Dock = DockStyle.Fill;
            list.CheckOnClick = true;
            foreach (DataRow row in rows.Rows)
                list.Items.Add(row[code] + "  " + row[text]);
            GroupBox box = new GroupBox { Text = caption, Dock = DockStyle.Fill };
            box.Controls.Add(list);
            return box;
        }

        /// <summary>The ticked channels as table Customer (Customer_ID, Abbrev) and goods as table Goods (Goods_No, Goods_Name).</summary>
        public DataSet GetData()
        {
            DataSet data = new DataSet();
            data.Tables.Add(Ticked(lstCustomer, customers, "Customer", "Customer_ID", "Abbrev"));
            data.Tables.Add(Ticked(lstGoods, goods, "Goods", "Goods_No", "Goods_Name"));
            return data;
        }

        static DataTable Ticked(CheckedListBox list, DataTable rows, string name, params string[] columns)
        {
            // Copies just the named columns into a new table of that name, with duplicates kept,
            // in the same order as the list items.
            DataTable table = rows.DefaultView.ToTable(name, false, columns);
            // Walks backwards so each RemoveAt leaves the rows still to be checked at their
            // indices; with three rows and only the second ticked, rows 2 and 0 go and row 1
            // stays.
            for (int i = table.Rows.Count - 1; i >= 0; i--)
                if (!list.GetItemChecked(i))
                    table.Rows.RemoveAt(i);
            return table;
        }
    }
}
