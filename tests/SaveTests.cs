/*
 * Checks what saving, cancelling, deleting and the selection menu do to the grid and the store.
 * Stored renders the by-goods table as one sorted string, so one assertion covers the whole table.
 * EditStored seeds rows, queries and then enters edit mode, so the grid holds the stored rows
 * before editing starts.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Torvoza.Base;
using Xunit;

public class SaveTests
{
    /// <summary>
    /// Each row becomes customer, goods, colon and remark, such as "C1G1:旧", joined by spaces in
    /// customer then goods order.
    /// </summary>
    const string Stored = "SELECT string_agg(customer_id || goods_no || ':' || remark, ' ' ORDER BY customer_id, goods_no) FROM rg_blacklist";

    static GridView EditStored(Form form, string rows)
    {
        Store.Execute("INSERT INTO rg_blacklist VALUES " + rows);
        Ui.Query(form);
        Ui.Click(form, "编辑");
        return Ui.View(form);
    }

    [Fact]
    public void SaveStoresAddedChangedAndReplacedRowsDropsIncompleteOnesAndLogs()
    {
        Ui.Run(delegate
        {
            RGBlackListForm form = Ui.Open<RGBlackListForm>();
            // Row 0 gets a new remark, row 1 changes its goods from G1 to G2, row 2 is a new C1G2
            // pair, and row 3 has only a channel.
            GridView view = EditStored(form, "('C1', 'G1', '旧'), ('C2', 'G1', '')");
            Ui.Type(view, 0, "Remark", "新");
            Ui.Type(view, 1, "Goods_No", "G2");
            Ui.Key(view, Keys.Down);
            Ui.Type(view, 2, "Customer_ID", "C1");
            Ui.Type(view, 2, "Goods_No", "G2");
            Ui.Key(view, Keys.Down);
            Ui.Type(view, 3, "Customer_ID", "C2");
            Ui.Click(form, "保存");
            // The save keeps the edited remark, replaces C2G1 with C2G2, adds C1G2 with the
            // default remark and drops the incomplete row. The grid is left with 3 rows and
            // editing switched off.
            Assert.Equal("C1G1:新 C1G2:非退货货品 C2G2:", Store.Scalar(Stored));
            Assert.Equal(new[] { "保存成功！" }, Ui.Messages);
            Assert.Equal(3, view.RowCount);
            Assert.False(view.OptionsBehavior.Editable);
            Assert.Equal(1, Store.Count("SELECT count(*) FROM operate_log WHERE operation = '保存' AND user_id = 'U1' AND module = '退货黑名单'"));
        });
    }

    [Fact]
    public void SavingAPairAlreadyStoredKeepsItOnce()
    {
        Ui.Run(delegate
        {
            RGBlackListForm form = Ui.Open<RGBlackListForm>();
            GridView view = EditStored(form, "('C1', 'G1', '')");
            Ui.Key(view, Keys.Down);
            Ui.Type(view, 1, "Customer_ID", "C1");
            // A new row repeating the stored C1/G1 pair is saved without a second copy and still
            // reports success.
            Ui.Type(view, 1, "Goods_No", "G1");
            Ui.Click(form, "保存");
            Assert.Equal("C1G1:", Store.Scalar(Stored));
            Assert.Equal(new[] { "保存成功！" }, Ui.Messages);
        });
    }

    [Fact]
    public void BySizeSaveStopsOnARowWithAMissingKeyAndDropsRowsWithoutChannel()
    {
        Ui.Run(delegate
        {
            RGBlackListFormBySize form = Ui.Open<RGBlackListFormBySize>();
            Ui.Click(form, "编辑");
            GridView view = Ui.View(form);
            Ui.Key(view, Keys.Down);
            Ui.Type(view, 1, "Customer_ID", "C1");
            Ui.Type(view, 1, "Goods_No", "G2");
            Ui.Key(view, Keys.Down);
            // Rows 0 and 2 have no channel and are dropped. Row 1 has a channel but no colour,
            // length or size, so the save stops there with a message, focuses row 1 and stores
            // nothing.
            Ui.Click(form, "保存");
            Assert.Equal(new[] { "货号、颜色编号、内长、尺码不允许为空！" }, Ui.Messages);
            Assert.Equal(1, view.FocusedRowHandle);
            Assert.Equal(0, Store.Count("SELECT count(*) FROM rg_blacklist_size"));

            ((ComboBox)Ui.Edit(view, 1, "ColorID")).SelectedItem = "01：黑色";
            ((ComboBox)Ui.Edit(view, 1, "Long")).SelectedItem = "30";
            ((ComboBox)Ui.Edit(view, 1, "Size")).SelectedItem = "M";
            // Once row 1 is complete, the save stores just that row with the default remark.
            Ui.Click(form, "保存");
            Assert.Equal("保存成功！", Ui.Messages.Last());
            Assert.Equal("C1G2/01/30/M:非退货货品", Store.Scalar(
                "SELECT string_agg(customer_id || goods_no || '/' || color_id || '/' || long_no || '/' || size_no || ':' || remark, ' ') FROM rg_blacklist_size"));
        });
    }

    [Fact]
    public void CancelRestoresTheRowsAndLeavesEditMode()
    {
        Ui.Run(delegate
        {
            RGBlackListForm form = Ui.Open<RGBlackListForm>();
            GridView view = EditStored(form, "('C1', 'G1', '旧')");
            Ui.Type(view, 0, "Remark", "新");
            Ui.Key(view, Keys.Down);
            // Cancel discards the remark change and the appended row, shows the stored row again
            // and returns to browse state.
            Ui.Click(form, "取消");
            Assert.Equal(1, view.RowCount);
            Assert.Equal("旧", Ui.Value(form, 0, "Remark"));
            Assert.False(view.OptionsBehavior.Editable);
            Assert.Equal("浏览状态", Ui.Field<ToolStrip>(form, "barStatus").Items[0].Text);
        });
    }

    [Fact]
    public void DeleteRemovesTickedRowsAndSaveRemovesThemFromTheStore()
    {
        Ui.Run(delegate
        {
            RGBlackListForm form = Ui.Open<RGBlackListForm>();
            GridView view = EditStored(form, "('C1', 'G1', ''), ('C1', 'G2', ''), ('C2', 'G1', '')");
            // Space on the Select cell ticks rows 0 and 2, and delete then removes both, leaving 1
            // row.
            Ui.Edit(view, 0, "Select");
            Ui.Key(view, Keys.Space);
            Ui.Edit(view, 2, "Select");
            Ui.Key(view, Keys.Space);
            Ui.Click(form, "删除");
            Assert.Equal(1, view.RowCount);
            Ui.RightClick(view);
            // Select-all only ticks the remaining row, so it survives the save, and only the two
            // deleted pairs leave the store.
            Ui.Field<ContextMenuStrip>(Ui.Field<object>(form, "popupMenu1"), "menu").Items[0].PerformClick();
            Ui.Click(form, "保存");
            Assert.Equal("C1G2:", Store.Scalar(Stored));
        });
    }

    [Fact]
    public void SelectionMenuShowsInEditModeAndTicksInvertsAndClears()
    {
        Ui.Run(delegate
        {
            RGBlackListFormBySize form = Ui.Open<RGBlackListFormBySize>();
            Store.Execute("INSERT INTO rg_blacklist_size VALUES ('C1', 'G1', '01', '30', 'S', ''), ('C1', 'G1', '01', '30', 'M', '')");
            Ui.Query(form);
            GridView view = Ui.View(form);
            object popup = Ui.Field<object>(form, "popupMenu1");
            Ui.RightClick(view);
            // After a right click in browse mode the menu field is still null. It is filled after
            // a right click in edit mode.
            Assert.Null(Ui.Field<ContextMenuStrip>(popup, "menu"));
            Ui.Click(form, "编辑");
            Ui.RightClick(view);
            ToolStripItemCollection items = Ui.Field<ContextMenuStrip>(popup, "menu").Items;
            Assert.Equal(new[] { "全选", "反选", "清空" }, items.Cast<ToolStripItem>().Select(i => i.Text));
            // Reads the Select flags of rows not marked deleted, in grid order, as 1s and 0s.
            string Ticks() => string.Join("", Ui.Grid(form).Rows.Cast<System.Data.DataRow>().Where(r => r.RowState != System.Data.DataRowState.Deleted).Select(r => (bool)r["Select"] ? "1" : "0"));
            items[0].PerformClick();
            Assert.Equal("11", Ticks());
            Ui.Grid(form).Rows[0]["Select"] = false;
            // With row 0 unticked and row 1 ticked, invert gives "10".
            items[1].PerformClick();
            Assert.Equal("10", Ticks());
            items[2].PerformClick();
            Assert.Equal("00", Ticks());
            Ui.Grid(form).Rows[0]["Select"] = true;
            // Deleting the ticked row 0 leaves one live row, and the three commands then act on it
            // alone.
            Ui.Click(form, "删除");
            items[0].PerformClick();
            Assert.Equal("1", Ticks());
            items[1].PerformClick();
            Assert.Equal("0", Ticks());
            items[2].PerformClick();
            Assert.Equal("0", Ticks());
        });
    }
}
