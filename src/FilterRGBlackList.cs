/*
 * Two text boxes, for a channel code and a goods number, each with its label on one row; GetFilter
 * turns whatever was typed into equality conditions keyed by result field names.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Torvoza.Core;

namespace Torvoza.Base
{
    /// <summary>The filter of the blacklist forms: a channel code and a goods number, each matched exactly when given.</summary>
    public class FilterRGBlackList : UserControl
    {
        readonly TextBox txtCustomerID = new TextBox();
        readonly TextBox txtGoodsNo = new TextBox();

        public FilterRGBlackList()
        {
            AddField("渠道编号", txtCustomerID, "txtCustomerID", 10);
            AddField("货号", txtGoodsNo, "txtGoodsNo", 260);
        }

        void AddField(string caption, TextBox box, string name, int x)
        {
            Controls.Add(new Label { Text = caption, AutoSize = true, Location = new Point(x, 14) });
            box.Name = name;
            // The box sits 70 pixels right of its label and 4 pixels higher.
            box.Location = new Point(x + 70, 10);
            box.Width = 150;
            Controls.Add(box);
        }

        /// <summary>The conditions that RGBlackList.FindCount and FindByPage take.</summary>
        public Dictionary<string, object> GetFilter()
        {
            QueryManager query = new QueryManager();
            // Text is trimmed and an empty box adds no condition, so with both boxes empty the
            // dictionary is empty and the query gets no WHERE clause.
            if (txtCustomerID.Text.Trim().Length > 0)
                query.AddCondition("Customer_ID", txtCustomerID.Text.Trim(), QueryManager.ConditionType.Equal);
            if (txtGoodsNo.Text.Trim().Length > 0)
                query.AddCondition("Goods_No", txtGoodsNo.Text.Trim(), QueryManager.ConditionType.Equal);
            return query.QueryCondition;
        }
    }
}
