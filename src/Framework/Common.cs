/*
 * Shared helpers for the modules' forms: interface texts, message boxes, the operation log,
 * lookups of the user's channels and of goods sizes, checks on the rows of a grid's data table,
 * and the lists behind combo box columns. Every database call goes through DbHelper with its
 * values as parameters @p0, @p1 and so on, each on a connection of its own. The only state read
 * here is the static text table and GlobalObject.UserID, which the operation log needs to be set
 * before it writes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Torvoza.Core;
using Torvoza.Eip;

namespace Torvoza.Common
{
    /// <summary>The texts of the user interface: the shell runs in Chinese, so a text given with a default is that default.</summary>
    public static class LanguageManager
    {
        static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "Common/noGoods_no", "该货号不属于当前用户的品牌！" },
            { "Common/PleaseSelectOneRow", "请选择一行" },
            { "Common/GoodsOrZhuJiMa", "货号/助记码" },
        };

        /// <summary>
        /// The module and key are ignored, so the caller's default is the text shown.
        /// </summary>
        public static string GetLanguage(string module, string key, string defaultText)
        {
            return defaultText;
        }

        public static string GetLanguage(string module, string key)
        {
            // A pair missing from Texts throws KeyNotFoundException; for example, module "Common"
            // and key "PleaseSelectOneRow" read the entry "Common/PleaseSelectOneRow".
            return Texts[module + "/" + key];
        }

        public static void GridViewSetCaption(GridView view, string module, string[] fields, string[] captions)
        {
            // Fields and captions pair by position, so captions needs at least as many entries as
            // fields; a field the view has no column for is skipped.
            for (int i = 0; i < fields.Length; i++)
            {
                GridColumn column = view.Columns[fields[i]];
                if (column != null)
                    column.Caption = captions[i];
            }
        }
    }

    public static class BusinessCommon
    {
        public static void ShowMessage(string text, string caption)
        {
            XtraMessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Writes a row of the operation log, with the current user and time.</summary>
        public static void RecordOperateLogData(short action, string fileName, string module, string operation, string memo1, string memo2)
        {
            // A null user ID is stored as NULL, since DbHelper turns null arguments into DBNull.
            DbHelper.Execute(
                "INSERT INTO operate_log (user_id, action, file_name, module, operation, memo1, memo2) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                GlobalObject.UserID, action, fileName, module, operation, memo1, memo2);
        }

        /// <summary>The user's channels (Customer_ID, Abbrev, Customer_Na); the callers pass false and null after the user.</summary>
        public static DataTable GetCustomerList(string userId, bool all, string condition)
        {
            // The all and condition arguments are not used; the list is always the user's
            // channels, ordered by channel code.
            return DbHelper.Query("SELECT c.customer_id AS \"Customer_ID\", c.abbrev AS \"Abbrev\", c.customer_na AS \"Customer_Na\""
                + " FROM customer c JOIN user_customer u ON u.customer_id = c.customer_id WHERE u.user_id = @p0 ORDER BY 1", userId);
        }

        public static string GetSizeClassByGoodsNo(string goodsNo)
        {
            // When no goods row matches, Scalar gives null and the result is an empty string.
            return ConvertService.ConvertToString(DbHelper.Scalar("SELECT size_class FROM goods WHERE goods_no = @p0", goodsNo));
        }

        /// <summary>True when that size of the goods, colour and inner length is cancelled.</summary>
        public static bool CheckGoodsSizeCancelBySize(string goodsNo, string colorId, string longNo, string size, string sizeClass)
        {
            // The size class is not used; the match is on goods, colour, inner length and size
            // only.
            return Convert.ToInt64(DbHelper.Scalar(
                "SELECT count(*) FROM goods_size_cancel WHERE goods_no = @p0 AND color_id = @p1 AND long_no = @p2 AND size_no = @p3",
                goodsNo, colorId, longNo, size)) > 0;
        }
    }

    public static class GenericCommon
    {
        /// <summary>The data index of another row than the focused one whose fields hold the values, else -1.</summary>
        public static int GridViewCheckRecordExist(string[] fields, object[] values, GridView view)
        {
            // The index returned is a position in the data table's rows, not a handle of the view,
            // so it holds even when the view is sorted or filtered.
            DataTable table = (DataTable)view.GridControl.DataSource;
            DataRow focused = view.GetFocusedDataRow();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                // Deleted rows are skipped because reading their current values throws.
                if (row == focused || row.RowState == DataRowState.Deleted)
                    continue;
                bool same = true;
                for (int f = 0; f < fields.Length && same; f++)
                    same = ConvertService.ConvertToString(row[fields[f]]) == ConvertService.ConvertToString(values[f]);
                if (same)
                    return i;
            }
            return -1;
        }

        public static DataSet GetDataTableDataSet(DataTable table)
        {
            DataSet dataSet = new DataSet();
            // A table that already belongs to another DataSet makes Add throw.
            dataSet.Tables.Add(table);
            return dataSet;
        }

        /// <summary>Adds the bool column Select (false in every row, which stay unchanged) to the view's table.</summary>
        public static void GridViewAppendSelectField(GridView view, string caption)
        {
            DataColumn column = new DataColumn("Select", typeof(bool));
            column.DefaultValue = false;
            ((DataTable)view.GridControl.DataSource).Columns.Add(column);
            view.Columns["Select"].Caption = caption;
        }

        public static bool IsHasRow(DataTable table)
        {
            return table != null && table.Rows.Count > 0;
        }
    }

    /// <summary>The colour, inner-length and size lists of the goods, or of all goods when no goods number is given.</summary>
    public class Dictionary
    {
        /// <summary>Colours as "ID：name".</summary>
        public void GetDictColor(RepositoryItemComboBox comboItem, string goodsNo)
        {
            // An empty goods number makes "@p0 = ''" true, which lists every colour.
            Fill(comboItem, "SELECT k.color_id || '：' || k.color_name FROM color k WHERE @p0 = ''"
                + " OR k.color_id IN (SELECT color_id FROM goods_color WHERE goods_no = @p0) ORDER BY k.color_id", goodsNo);
        }

        public void GetDictLong(RepositoryItemComboBox comboItem, string goodsNo)
        {
            Fill(comboItem, "SELECT DISTINCT long_no FROM goods_long WHERE @p0 = '' OR goods_no = @p0 ORDER BY long_no", goodsNo);
        }

        public void GetDictSize(RepositoryItemComboBox comboItem, string goodsNo)
        {
            // A size found in several size classes appears once, placed by its lowest seq.
            Fill(comboItem, "SELECT size_no FROM sizes WHERE @p0 = '' OR size_class = (SELECT size_class FROM goods WHERE goods_no = @p0)"
                + " GROUP BY size_no ORDER BY min(seq), size_no", goodsNo);
        }

        static void Fill(RepositoryItemComboBox comboItem, string sql, string goodsNo)
        {
            // A null goods number is sent as an empty string, so it selects the whole list. The
            // items are appended, so filling the same combo twice repeats them.
            foreach (DataRow row in DbHelper.Query(sql, goodsNo ?? string.Empty).Rows)
                comboItem.Items.Add(ConvertService.ConvertToString(row[0]));
        }
    }
}
