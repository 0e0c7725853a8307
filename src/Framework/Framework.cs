/*
 * Shared data types and the SQLite access layer. ExchTable is a DataTable with shortcuts for a
 * one-row result, and ExchParam is the key-value bag passed between client and service. DBAccess
 * opens a new connection for each Query or Execute and binds the given values as @p0, @p1 and so
 * on, in order.
 */
using System;
using System.Collections;
using System.Data;
using Mono.Data.Sqlite;
namespace Obdalin.Framework
{
    public enum TagDBMoveMethod { First, Prior, Next, Last, Current }
    public enum TagEditMode { None, Add, Edit }
    public enum TagContainerType { Master }

    public class ExchTable : DataTable
    {
        public int Count
        {
            get { return Rows.Count; }
        }
        // A pick or a packed row holds one row, so a column is read from the first.
        public object this[string columnName]
        {
            // Throws on an empty table, such as the empty pick Client.OpenWin returns.
            get { return Rows[0][columnName]; }
        }
    }

    // What a client sends to a service and gets back; a failed call answers with "ErrorText".
    public class ExchParam : Hashtable
    {
        public void AddValueList(string valueList)
        { this["ValueList"] = valueList; }
        public void AddLoadMethod(TagDBMoveMethod loadMethod)
        { this["LoadMethod"] = loadMethod; }
        public void AddSqlWhere(string sqlWhere)
        { this["SqlWhere"] = sqlWhere; }
    }

    public static class DBAccess
    {
        public static string ConnectionString = "Data Source=tp01.db";

        public static ExchTable Query(string sql, params object[] values)
        {
            ExchTable dt = new ExchTable();
            using (SqliteConnection conn = new SqliteConnection(ConnectionString))
            { new SqliteDataAdapter(Command(conn, sql, values)).Fill(dt); }
            return dt;
        }
        public static int Execute(string sql, params object[] values)
        {
            using (SqliteConnection conn = new SqliteConnection(ConnectionString))
            {
                conn.Open();
                return Command(conn, sql, values).ExecuteNonQuery();
            }
        }
        private static SqliteCommand Command(SqliteConnection conn, string sql, object[] values)
        {
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
            { cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value); }
            return cmd;
        }
    }
}
