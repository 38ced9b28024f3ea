/*
 * Checks how both blacklist forms look when opened, and how the by-goods form queries and pages.
 * Opening shows the toolbar with only Edit and the batch button enabled, an empty grid and a
 * browse-state status. A query fills the grid one page at a time through the page bar.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Torvoza.Base;
using Torvoza.Controls;
using Xunit;

public class OpenAndQueryTests
{
    [Fact]
    public void FormsOpenWithToolbarEmptyGridAndCaptions()
    {
        Ui.Run(delegate
        {
            foreach (Form form in new Form[] { Ui.Open<RGBlackListForm>(), Ui.Open<RGBlackListFormBySize>() })
            {
                ToolStripItem[] items = Ui.Field<ToolStrip>(form, "barNavigation").Items.OfType<ToolStripButton>().ToArray();
                Assert.Equal(new[] { "编辑(&E)", "保存(&S)", "取消(&C)", "删除(&D)" }, items.Take(4).Select(i => i.Text));
                // The batch button's text only has to start with the label, so a suffix is
                // allowed.
                Assert.StartsWith("批量生成黑名单", items[4].Text);
                Assert.Equal("导出", items[5].Text);
                Assert.Equal(new[] { true, false, false, false, true }, items.Take(5).Select(i => i.Enabled));
                GridView view = Ui.View(form);
                Assert.Equal(0, view.RowCount);
                Assert.Equal("渠道编号", view.Columns["Customer_ID"].Caption);
                Assert.Equal("选择", view.Columns["Select"].Caption);
                Assert.False(view.Columns["RowNumber"].Visible);
                Assert.Equal("浏览状态", Ui.Field<ToolStrip>(form, "barStatus").Items[0].Text);
            }
        });
    }

    [Fact]
    public void QueryFiltersByChannelAndPages()
    {
        Ui.Run(delegate
        {
            // Seeds one C1 row and 24 goods P01..P24 stored for C2, 25 rows in all.
            Store.Execute("INSERT INTO rg_blacklist SELECT 'C1', 'G1', 'r' || i FROM generate_series(1, 1) i;"
                + "INSERT INTO goods SELECT 'P' || lpad(i::text, 2, '0'), '货品', '', 'B1', 'S1' FROM generate_series(1, 24) i;"
                + "INSERT INTO rg_blacklist SELECT 'C2', goods_no, '' FROM goods WHERE goods_no LIKE 'P%';");
            RGBlackListForm form = Ui.Open<RGBlackListForm>();
            PageBar pageBar = Ui.Field<PageBar>(form, "pageBar1");
            Ui.Query(form);
            // At 20 rows a page, 25 records give 2 pages and a first page of 20 rows.
            Assert.Equal(25, pageBar.RecordCount);
            Assert.Equal(2, pageBar.PageCount);
            Assert.Equal(20, Ui.View(form).RowCount);
            Ui.Control<Button>(pageBar, "btnNext").PerformClick();
            // The second page holds the last five goods, P20 to P24.
            Assert.Equal(new[] { "P20", "P21", "P22", "P23", "P24" }, Ui.Grid(form).Rows.Cast<System.Data.DataRow>().Select(r => (string)r["Goods_No"]));
            // The second page size shows all 25 rows on one page.
            Ui.Control<ComboBox>(pageBar, "cboPageSize").SelectedIndex = 1;
            Assert.Equal(25, Ui.View(form).RowCount);

            // Filtering by channel C1 leaves one record, with the channel's short name joined in.
            Ui.Control<TextBox>(form, "txtCustomerID").Text = "C1";
            Ui.Query(form);
            Assert.Equal(1, pageBar.RecordCount);
            Assert.Equal("渠道一", Ui.Grid(form).Rows[0]["Abbrev"]);
        });
    }
}
