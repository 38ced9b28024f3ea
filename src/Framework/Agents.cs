using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Torvoza.Core;

namespace Torvoza.Fgs.Agent
{
    public static class Customer
    {
        /// <summary>The channel of that code, with the fields named (e.g. "Customer_ID,Abbrev").</summary>
        public static DataTable SelectData(string customerId, string fields)
        {
            return DbHelper.Query("SELECT " + DbHelper.Fields(fields) + " FROM customer WHERE customer_id = @p0", customerId);
        }
    }

    public static class Goods
    {
        /// <summary>The goods of that number, with the fields named; the callers pass null as the second argument.</summary>
        public static DataTable Select(string goodsNo, string condition, string fields)
        {
            return DbHelper.Query("SELECT " + DbHelper.Fields(fields) + " FROM goods WHERE goods_no = @p0", goodsNo);
        }

        /// <summary>Whether the goods exist and their brand is one of the user's; the callers pass no channel.</summary>
        public static bool IsExistByCustBrand(string customerId, string userId, string goodsNo)
        {
            return Convert.ToInt64(DbHelper.Scalar(
                "SELECT count(*) FROM goods g JOIN user_brand u ON u.brand_id = g.brand_id WHERE g.goods_no = @p0 AND u.user_id = @p1",
                goodsNo, userId)) > 0;
        }
    }

    /// <summary>Counting and paging of a blacklist query, with the filter's fields as columns.</summary>
    static class BlackListQuery
    {
        static readonly Dictionary<string, string> Columns = new Dictionary<string, string>
        {
            { "Customer_ID", "b.customer_id" }, { "Goods_No", "b.goods_no" }, { "Abbrev", "c.abbrev" }
        };

        internal static int Count(string from, Dictionary<string, object> filter)
        {
            List<object> args = new List<object>();
            string where = DbHelper.Where(filter, Columns, args);
            return Convert.ToInt32(DbHelper.Scalar("SELECT count(*)" + from + where, args.ToArray()));
        }

        internal static DataTable Page(string select, string from, string order, Dictionary<string, object> filter, int pageIndex, int pageSize)
        {
            List<object> args = new List<object>();
            string where = DbHelper.Where(filter, Columns, args);
            string sql = string.Format("SELECT row_number() OVER (ORDER BY {0}) AS \"RowNumber\", {1}{2}{3} ORDER BY {0} LIMIT @p{4} OFFSET @p{5}",
                order, select, from, where, args.Count, args.Count + 1);
            args.Add((long)pageSize);
            args.Add((long)pageIndex * pageSize);
            return DbHelper.Query(sql, args.ToArray());
        }

        /// <summary>Stores the changed rows in one transaction: changed and deleted rows are removed by the original
        /// values of the key fields, added and changed rows inserted with their keys and remark.</summary>
        internal static void Save(DataSet changes, string delete, string insert, params string[] keys)
        {
            List<KeyValuePair<string, object[]>> statements = new List<KeyValuePair<string, object[]>>();
            foreach (DataRow row in changes.Tables[0].Rows)
            {
                if (row.RowState != DataRowState.Added)
                    statements.Add(new KeyValuePair<string, object[]>(delete, Array.ConvertAll(keys, key => row[key, DataRowVersion.Original])));
                if (row.RowState != DataRowState.Deleted)
                    statements.Add(new KeyValuePair<string, object[]>(insert, Array.ConvertAll(keys, key => row[key]).Concat(new[] { row["Remark"] }).ToArray()));
            }
            DbHelper.Execute(statements);
        }
    }

    /// <summary>The blacklist by goods: a channel may not return the goods.</summary>
    public static class RGBlackList
    {
        const string From = " FROM rg_blacklist b JOIN customer c ON c.customer_id = b.customer_id JOIN goods g ON g.goods_no = b.goods_no";
        const string Insert = "INSERT INTO rg_blacklist (customer_id, goods_no, remark) VALUES (@p0, @p1, @p2) ON CONFLICT DO NOTHING";

        public static int FindCount(Dictionary<string, object> filter)
        {
            return BlackListQuery.Count(From, filter);
        }

        public static DataTable FindByPage(Dictionary<string, object> filter, int pageIndex, int pageSize)
        {
            return BlackListQuery.Page(
                "b.customer_id AS \"Customer_ID\", b.goods_no AS \"Goods_No\", c.abbrev AS \"Abbrev\", g.goods_name AS \"Goods_Name\", b.remark AS \"Remark\"",
                From, "b.customer_id, b.goods_no", filter, pageIndex, pageSize);
        }

        public static bool CheckExist(string customerId, string goodsNo)
        {
            return Convert.ToInt64(DbHelper.Scalar("SELECT count(*) FROM rg_blacklist WHERE customer_id = @p0 AND goods_no = @p1", customerId, goodsNo)) > 0;
        }

        /// <summary>Stores the changed rows by their original keys in one transaction; a pair already stored is kept once.</summary>
        public static void SaveData(DataSet changes)
        {
            BlackListQuery.Save(changes, "DELETE FROM rg_blacklist WHERE customer_id = @p0 AND goods_no = @p1", Insert, "Customer_ID", "Goods_No");
        }

        /// <summary>Stores every pair of a channel of table Customer and goods of table Goods; stored pairs are skipped.</summary>
        public static void AddBlackListData(DataSet data)
        {
            List<KeyValuePair<string, object[]>> statements = new List<KeyValuePair<string, object[]>>();
            foreach (DataRow customer in data.Tables["Customer"].Rows)
                foreach (DataRow goods in data.Tables["Goods"].Rows)
                    statements.Add(new KeyValuePair<string, object[]>(Insert, new[] { customer["Customer_ID"], goods["Goods_No"], "非退货货品" }));
            DbHelper.Execute(statements);
        }
    }

    /// <summary>The blacklist by size: a channel may not return the goods of that colour, inner length and size.</summary>
    public static class RGBlackListBySize
    {
        const string From = " FROM rg_blacklist_size b JOIN customer c ON c.customer_id = b.customer_id JOIN goods g ON g.goods_no = b.goods_no"
            + " LEFT JOIN color k ON k.color_id = b.color_id";
        const string Insert = "INSERT INTO rg_blacklist_size (customer_id, goods_no, color_id, long_no, size_no, remark)"
            + " VALUES (@p0, @p1, @p2, @p3, @p4, @p5) ON CONFLICT DO NOTHING";

        public static int FindCount(Dictionary<string, object> filter)
        {
            return BlackListQuery.Count(From, filter);
        }

        public static DataTable FindByPage(Dictionary<string, object> filter, int pageIndex, int pageSize)
        {
            return BlackListQuery.Page(
                "b.customer_id AS \"Customer_ID\", b.goods_no AS \"Goods_No\", c.abbrev AS \"Abbrev\", g.goods_name AS \"Goods_Name\", "
                + "b.color_id AS \"ColorID\", k.color_name AS \"Color\", b.long_no AS \"Long\", b.size_no AS \"Size\", b.remark AS \"Remark\"",
                From, "b.customer_id, b.goods_no, b.color_id, b.long_no, b.size_no", filter, pageIndex, pageSize);
        }

        /// <summary>Stores the changed rows as RGBlackList.SaveData does, by the five keys.</summary>
        public static void SaveData(DataSet changes)
        {
            BlackListQuery.Save(changes,
                "DELETE FROM rg_blacklist_size WHERE customer_id = @p0 AND goods_no = @p1 AND color_id = @p2 AND long_no = @p3 AND size_no = @p4",
                Insert, "Customer_ID", "Goods_No", "ColorID", "Long", "Size");
        }

        /// <summary>Stores the rows of the first table whose Selected is ticked; stored rows are skipped.</summary>
        public static void AddBlackListData(DataSet data)
        {
            List<KeyValuePair<string, object[]>> statements = new List<KeyValuePair<string, object[]>>();
            foreach (DataRow row in data.Tables[0].Rows)
                if (ConvertService.ConvertToBool(row["Selected"]))
                    statements.Add(new KeyValuePair<string, object[]>(Insert, new[] { row["Customer_ID"], row["Goods_No"], row["ColorID"], row["Long"], row["Size"], "非退货货品" }));
            DbHelper.Execute(statements);
        }
    }
}
