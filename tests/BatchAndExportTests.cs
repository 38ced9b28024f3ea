/*
 * Drives the by-goods and by-size blacklist forms through their batch dialog and the export
 * button, then checks the store, the grid, the messages and the written workbook. A handler given
 * to Ui.Answer acts on the dialog that the following click opens, so it is registered before that
 * click.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Torvoza.Base;
using Xunit;

public class BatchAndExportTests
{
    static void Tick(Form dialog, string list, params int[] items)
    {
        foreach (int item in items)
            Ui.Control<CheckedListBox>(dialog, list).SetItemChecked(item, true);
    }

    [Fact]
    public void ByGoodsBatchStoresEveryPairOfTheTickedOnesSkippingStoredPairs()
    {
        Ui.Run(delegate
        {
            Store.Execute("INSERT INTO rg_blacklist VALUES ('C1', 'G1', '旧')");
            RGBlackListForm form = Ui.Open<RGBlackListForm>();
            // Cancelling the dialog leaves the store untouched, so the count stays at the one
            // seeded row.
            Ui.Answer(dialog => dialog.DialogResult = DialogResult.Cancel);
            Ui.Click(form, "批量生成黑名单");
            Assert.Equal(1, Store.Count("SELECT count(*) FROM rg_blacklist"));

            int listed = 0;
            Ui.Answer(delegate (Form dialog)
            {
                // Packs both list sizes into one number, customers times ten plus goods, so 2
                // customers and 2 goods give 22.
                listed = Ui.Control<CheckedListBox>(dialog, "lstCustomer").Items.Count * 10 + Ui.Control<CheckedListBox>(dialog, "lstGoods").Items.Count;
                Tick(dialog, "lstCustomer", 0, 1);
                Tick(dialog, "lstGoods", 0, 1);
                Ui.Control<Button>(dialog, "btnOK").PerformClick();
            });
            // Ticking two customers and two goods yields 2 × 2 = 4 pairs. C1G1 is already stored
            // and keeps its old remark, and the other three get the default remark, so the grid
            // shows 4 rows and one log entry is written.
            Ui.Click(form, "批量生成黑名单");
            Assert.Equal(22, listed);
            Assert.Equal("C1G1:旧 C1G2:非退货货品 C2G1:非退货货品 C2G2:非退货货品", Store.Scalar(
                "SELECT string_agg(customer_id || goods_no || ':' || remark, ' ' ORDER BY customer_id, goods_no) FROM rg_blacklist"));
            Assert.Equal(new[] { "批量生成黑名单成功！" }, Ui.Messages);
            Assert.Equal(4, Ui.View(form).RowCount);
            Assert.Equal(1, Store.Count("SELECT count(*) FROM operate_log WHERE operation = '批量生成黑名单'"));
        });
    }

    [Fact]
    public void BySizeBatchStoresTheTickedSizeRowsSkippingStoredOnes()
    {
        Ui.Run(delegate
        {
            Store.Execute("INSERT INTO rg_blacklist_size VALUES ('C1', 'G1', '02', '30', 'S', '旧')");
            RGBlackListFormBySize form = Ui.Open<RGBlackListFormBySize>();
            string listed = null;
            Ui.Answer(delegate (Form dialog)
            {
                Tick(dialog, "lstCustomer", 0);
                Tick(dialog, "lstGoods", 0);
                Ui.Control<Button>(dialog, "btnList").PerformClick();
                DataGridView rows = Ui.Control<DataGridView>(dialog, "grid");
                listed = string.Join(" ", rows.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ColorID"].Value + "/" + r.Cells["Size"].Value));
                // Unticking the first listed row (01/S) leaves four. 02/S is already stored and
                // keeps its remark, so three rows are added and the total is 4.
                rows.Rows[0].Cells["Selected"].Value = false;
                Ui.Control<Button>(dialog, "btnOK").PerformClick();
            });
            Ui.Click(form, "批量生成黑名单");
            Assert.Equal("01/S 01/M 02/S 02/M 02/L", listed);
            Assert.Equal("01/M:非退货货品 02/L:非退货货品 02/M:非退货货品 02/S:旧", Store.Scalar(
                "SELECT string_agg(color_id || '/' || size_no || ':' || remark, ' ' ORDER BY color_id, size_no) FROM rg_blacklist_size"));
            Assert.Equal(new[] { "批量生成黑名单成功！" }, Ui.Messages);
            Assert.Equal(4, Ui.View(form).RowCount);
        });
    }

    [Fact]
    public void ExportWritesTheGridRowsToTheChosenXlsAndNothingForAnEmptyGrid()
    {
        // A fresh temp folder becomes the working directory, and the exported file is read from
        // it. The finally block restores the old directory and deletes the folder.
        string folder = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        string previous = Environment.CurrentDirectory;
        Environment.CurrentDirectory = folder;
        try
        {
            Ui.Run(delegate
            {
                Store.Execute("INSERT INTO rg_blacklist VALUES ('C1', 'G1', '备注一'), ('C2', 'G2', '')");
                RGBlackListForm form = Ui.Open<RGBlackListForm>();
                // Before any query the grid is empty, and export shows no message.
                Ui.Click(form, "导出");
                Assert.Empty(Ui.Messages);
                Ui.Query(form);
                string fileName = null;
                Ui.Answer(delegate (Form dialog)
                {
                    // Takes the file name from the save dialog's combo box whose text ends in
                    // .xls, then accepts the dialog.
                    fileName = dialog.Controls.OfType<ComboBox>().Select(c => c.Text).First(t => t.EndsWith(".xls"));
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                Ui.Click(form, "导出");
                Assert.Equal(new[] { "导出成功!" }, Ui.Messages);
                Assert.StartsWith("退货黑名单_", fileName);
                using (FileStream file = File.OpenRead(Path.Combine(folder, fileName)))
                {
                    ISheet sheet = new HSSFWorkbook(file).GetSheetAt(0);
                    // Joins one sheet row's cell strings with commas, so an empty remark leaves a
                    // trailing comma, as in row 2.
                    Func<int, string> row = i => string.Join(",", sheet.GetRow(i).Cells.Select(c => c.StringCellValue));
                    Assert.Equal("渠道编号,渠道简称,货号,货品名称,备注", row(0));
                    Assert.Equal("C1,渠道一,G1,货品一,备注一", row(1));
                    Assert.Equal("C2,渠道二,G2,货品二,", row(2));
                    // Only the header and the two data rows are written, so row 3 does not exist.
                    Assert.Null(sheet.GetRow(3));
                }
            });
        }
        finally
        {
            Environment.CurrentDirectory = previous;
            Directory.Delete(folder, true);
        }
    }
}
