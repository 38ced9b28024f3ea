/*
 * Checks cell editing on both blacklist grids: typed channel and goods codes are checked when
 * posted, names are filled in from them, pickers supply codes, and size rows take their colour,
 * length and size lists from the chosen goods. A refused post returns false, marks a column error
 * and keeps the cell in edit mode, with a message shown. Ui.Pick sets the choice that the next
 * picker opened by Edit and Enter returns.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Torvoza.Base;
using Torvoza.Common;
using Xunit;

public class EditTests
{
    [Fact]
    public void ByGoodsEditingChecksTypedCodesAndFillsNames()
    {
        Ui.Run(delegate
        {
            RGBlackListForm form = Ui.Open<RGBlackListForm>();
            // Entering edit mode on an empty grid adds one blank row with the default remark and
            // Select unticked.
            Ui.Click(form, "编辑");
            GridView view = Ui.View(form);
            Assert.Equal(1, view.RowCount);
            Assert.Equal("非退货货品", view.GetFocusedRowCellValue("Remark"));
            Assert.Equal(false, view.GetFocusedRowCellValue("Select"));
            Assert.True(view.Columns["Abbrev"].ReadOnly && view.Columns["Goods_Name"].ReadOnly);

            Ui.Type(view, 0, "Customer_ID", "C9");
            Assert.False(view.PostEditor());
            Assert.True(view.HasColumnErrors && view.GridControl.IsCurrentCellInEditMode);
            Ui.Type(view, 0, "Customer_ID", "C1");
            Assert.True(view.PostEditor());
            Assert.Equal("渠道一", view.GetFocusedRowCellValue("Abbrev"));
            // G9 and G3 are refused with different messages, G9 as unknown and G3 by the
            // language-manager check, so there are three messages in all.
            Ui.Type(view, 0, "Goods_No", "G9");
            Assert.False(view.PostEditor());
            Ui.Type(view, 0, "Goods_No", "G3");
            Assert.False(view.PostEditor());
            Ui.Type(view, 0, "Goods_No", "G2");
            Assert.True(view.PostEditor());
            Assert.Equal("货品二", view.GetFocusedRowCellValue("Goods_Name"));
            Assert.Equal(new[] { "该渠道编号不存在！", "该货号不存在！", LanguageManager.GetLanguage("Common", "noGoods_no") }, Ui.Messages);

            // Down on the last row appends a new row and moves focus to it.
            Ui.Key(view, Keys.Down);
            Assert.Equal(2, view.RowCount);
            Assert.Equal(1, view.FocusedRowHandle);
        });
    }

    [Fact]
    public void ByGoodsPickerRefusesAPairAlreadyStored()
    {
        Ui.Run(delegate
        {
            Store.Execute("INSERT INTO rg_blacklist VALUES ('C1', 'G1', '')");
            RGBlackListForm form = Ui.Open<RGBlackListForm>();
            Ui.Click(form, "编辑");
            GridView view = Ui.View(form);
            Ui.Pick("G1");
            Ui.Edit(view, 0, "Goods_No");
            Ui.Key(view, Keys.Enter);
            Assert.Equal("货品一", Ui.Value(form, 0, "Goods_Name"));

            // C1 with G1 matches the stored pair, so the choice is refused and the channel cell is
            // cleared to empty.
            Ui.Pick("C1");
            Ui.Edit(view, 0, "Customer_ID");
            Ui.Key(view, Keys.Enter);
            Assert.Equal(new[] { "该店铺编号和货号已存在，请重新选择！" }, Ui.Messages);
            Assert.Equal("", Ui.Value(form, 0, "Customer_ID"));

            Ui.Pick("C2");
            Ui.Edit(view, 0, "Customer_ID");
            Ui.Key(view, Keys.Enter);
            Assert.Equal("渠道二", Ui.Value(form, 0, "Abbrev"));
        });
    }
}

public class EditBySizeTests
{
    /// <summary>
    /// Selects the item in the combo editor opened on the cell and requires the post to succeed.
    /// </summary>
    static void Choose(GridView view, int row, string field, string item)
    {
        ((ComboBox)Ui.Edit(view, row, field)).SelectedItem = item;
        Assert.True(view.PostEditor());
    }

    [Fact]
    public void BySizeEditingChecksTypedCodesAndPicksGoods()
    {
        Ui.Run(delegate
        {
            RGBlackListFormBySize form = Ui.Open<RGBlackListFormBySize>();
            Ui.Click(form, "编辑");
            GridView view = Ui.View(form);
            Ui.Type(view, 0, "Customer_ID", "C9");
            Assert.False(view.PostEditor());
            Ui.Type(view, 0, "Customer_ID", "C2");
            Assert.True(view.PostEditor());
            Assert.Equal("渠道二", Ui.Value(form, 0, "Abbrev"));
            Ui.Type(view, 0, "Goods_No", "G3");
            Assert.False(view.PostEditor());
            // A picked goods raises no message, so only the channel and G3 refusals are recorded.
            Ui.Type(view, 0, "Goods_No", "");
            Ui.Pick("HPE");
            Ui.Key(view, Keys.Enter);
            Assert.Equal("货品二", Ui.Value(form, 0, "Goods_Name"));
            Assert.Equal(new[] { "该渠道编号不存在！", LanguageManager.GetLanguage("Common", "noGoods_no") }, Ui.Messages);
        });
    }

    [Fact]
    public void BySizeListsFollowTheGoodsAndLeaveOutCancelledSizes()
    {
        Ui.Run(delegate
        {
            RGBlackListFormBySize form = Ui.Open<RGBlackListFormBySize>();
            Ui.Click(form, "编辑");
            GridView view = Ui.View(form);
            Ui.Pick("G1");
            Ui.Edit(view, 0, "Goods_No");
            Ui.Key(view, Keys.Enter);
            Assert.Equal(new object[] { "01：黑色", "02：白色" }, ((ComboBox)Ui.Edit(view, 0, "ColorID")).Items.Cast<object>());

            // Posting Size before a colour is chosen fails. DoEvents lets the queued focus change
            // run, which puts focus back on ColorID and shows the colour prompt.
            Ui.Edit(view, 0, "Size");
            Assert.False(view.PostEditor());
            Application.DoEvents();
            Assert.Equal("ColorID", view.FocusedColumn.FieldName);

            // An item such as "01：黑色" is split at the full-width colon into ColorID 01 and Color
            // 黑色.
            Choose(view, 0, "ColorID", "01：黑色");
            Assert.Equal("01", Ui.Value(form, 0, "ColorID"));
            Assert.Equal("黑色", Ui.Value(form, 0, "Color"));
            Choose(view, 0, "Long", "30");
            // After goods, colour and length are chosen, the size list holds only S and M.
            Assert.Equal(new object[] { "S", "M" }, ((ComboBox)Ui.Edit(view, 0, "Size")).Items.Cast<object>());
            Assert.Equal(new[] { "请输入颜色" }, Ui.Messages);
        });
    }

    [Fact]
    public void BySizeRefusesADuplicateRowWhenItIsLeft()
    {
        Ui.Run(delegate
        {
            RGBlackListFormBySize form = Ui.Open<RGBlackListFormBySize>();
            Ui.Click(form, "编辑");
            GridView view = Ui.View(form);
            // Fills two identical rows, with Down appending the second, and no message appears
            // while typing.
            for (int row = 0; row < 2; row++)
            {
                if (row > 0)
                    Ui.Key(view, Keys.Down);
                Ui.Type(view, row, "Customer_ID", "C1");
                Ui.Type(view, row, "Goods_No", "G2");
                Choose(view, row, "ColorID", "01：黑色");
                Choose(view, row, "Long", "30");
                Choose(view, row, "Size", "M");
            }
            Assert.Empty(Ui.Messages);
            // Leaving row 1 upward runs the duplicate check: focus stays on row 1 with a column
            // error, and the message names row 1.
            Ui.Key(view, Keys.Up);
            Assert.Equal(1, view.FocusedRowHandle);
            Assert.True(view.HasColumnErrors);
            Assert.Equal(new[] { "渠道编号、货号、颜色、内长、尺码存在重复行1，请检查！" }, Ui.Messages);
        });
    }
}
