using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using Npgsql;

namespace Torvoza.Core
{
    public static class ConvertService
    {
        /// <summary>The value as text; null and DBNull give an empty string.</summary>
        public static string ConvertToString(object value)
        {
            return value == null || value == DBNull.Value ? string.Empty : value.ToString();
        }

        public static bool ConvertToBool(object value)
        {
            return value != null && value != DBNull.Value && Convert.ToBoolean(value);
        }
    }

    /// <summary>Collects the conditions of a query: field name (as in the result table) and value.</summary>
    public class QueryManager
    {
        public enum ConditionType { Equal }

        readonly Dictionary<string, object> conditions = new Dictionary<string, object>();

        public void Clear()
        {
            conditions.Clear();
        }

        public void AddCondition(string fieldName, object value, ConditionType type)
        {
            conditions[fieldName] = value;
        }

        public Dictionary<string, object> QueryCondition { get { return conditions; } }
    }

    /// <summary>Access to the PostgreSQL store named by the connection string "torvoza"; values go as parameters @p0, @p1, ...</summary>
    public static class DbHelper
    {
        static NpgsqlCommand Command(NpgsqlConnection connection, string sql, object[] args)
        {
            NpgsqlCommand command = new NpgsqlCommand(sql, connection);
            for (int i = 0; i < args.Length; i++)
                command.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
            return command;
        }

        static NpgsqlConnection Open()
        {
            NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["torvoza"].ConnectionString);
            connection.Open();
            return connection;
        }

        public static DataTable Query(string sql, params object[] args)
        {
            DataTable table = new DataTable();
            using (NpgsqlConnection connection = Open())
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(Command(connection, sql, args)))
                adapter.Fill(table);
            return table;
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (NpgsqlConnection connection = Open())
                return Command(connection, sql, args).ExecuteScalar();
        }

        /// <summary>Runs the statements, each with its arguments, in one transaction.</summary>
        public static void Execute(IEnumerable<KeyValuePair<string, object[]>> statements)
        {
            using (NpgsqlConnection connection = Open())
            using (NpgsqlTransaction transaction = connection.BeginTransaction())
            {
                foreach (KeyValuePair<string, object[]> statement in statements)
                    Command(connection, statement.Key, statement.Value).ExecuteNonQuery();
                transaction.Commit();
            }
        }

        public static void Execute(string sql, params object[] args)
        {
            Execute(new[] { new KeyValuePair<string, object[]>(sql, args) });
        }

        /// <summary>"Customer_ID,Abbrev" as "customer_id AS "Customer_ID", abbrev AS "Abbrev"".</summary>
        public static string Fields(string fields)
        {
            List<string> list = new List<string>();
            foreach (string field in fields.Split(','))
                list.Add(string.Format("{0} AS \"{1}\"", field.Trim().ToLowerInvariant(), field.Trim()));
            return string.Join(", ", list);
        }

        /// <summary>A WHERE clause of the conditions, each field mapped to its column; the values join args.</summary>
        public static string Where(Dictionary<string, object> conditions, Dictionary<string, string> columns, List<object> args)
        {
            List<string> parts = new List<string>();
            foreach (KeyValuePair<string, object> condition in conditions)
            {
                parts.Add(string.Format("{0} = @p{1}", columns[condition.Key], args.Count));
                args.Add(condition.Value);
            }
            return parts.Count == 0 ? string.Empty : " WHERE " + string.Join(" AND ", parts);
        }
    }
}

namespace Torvoza.Eip
{
    public static class GlobalObject
    {
        /// <summary>The user signed in to the shell.</summary>
        public static string UserID { get; set; }
    }

    public enum OperateUserAction { FunctionAction = 0 }
}
