/*
 * Runs each SQL statement against PostgreSQL on a new connection built from
 * DBConfig.ConnectionString, binding the values array by position to @p0, @p1 and so on. Fill
 * loads rows into a given or new DataTable, Execute returns the affected row count and Scalar
 * returns the first column of the first row. TypedTable and TypedRow let hand-written tables
 * declare their columns as strings and read fields with a type, and the DAL files' typed Fill
 * calls rely on them.
 */
using System;
using System.Data;
using System.Reflection;
using Npgsql;

namespace DataAccess
{
    /// <summary>
    /// The one connection string, set by LS.Global.Application_Start.
    /// </summary>
    public static class DBConfig
    {
        /// <summary>
        /// Must be set before any DBHelper call, since each call opens its connection from it.
        /// </summary>
        public static string ConnectionString { get; set; }
    }

    /// <summary>
    /// Runs one command with positional parameters @p0, @p1, ...
    /// </summary>
    public static class DBHelper
    {
        public static T Fill<T>(T table, string sql, params object[] values) where T : DataTable
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(DBConfig.ConnectionString))
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(Command(connection, sql, values)))
            {
                // The data adapter opens the closed connection itself and closes it again after
                // filling.
                adapter.Fill(table);
            }
            return table;
        }

        public static DataTable Fill(string sql, params object[] values)
        {
            return Fill(new DataTable(), sql, values);
        }

        public static int Execute(string sql, params object[] values)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(DBConfig.ConnectionString))
            {
                connection.Open();
                return Command(connection, sql, values).ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(DBConfig.ConnectionString))
            {
                connection.Open();
                object result = Command(connection, sql, values).ExecuteScalar();
                // A SQL NULL comes back as null, as does a query that returns no row, so callers
                // can test the result against null; Convert.ToInt32 then turns that null into 0.
                return result == DBNull.Value ? null : result;
            }
        }

        private static NpgsqlCommand Command(NpgsqlConnection connection, string sql, object[] values)
        {
            NpgsqlCommand command = new NpgsqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
            {
                // Index i binds to @p followed by i. Example: values (5, null) give @p0 = 5 and
                // @p1 = DBNull.
                command.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }
    }

    /// <summary>
    /// Base of the hand-written typed tables: typed indexer and Count over rows of type TRow.
    /// </summary>
    public abstract class TypedTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
    {
        protected TypedTable(string tableName, params string[] columns)
        {
            TableName = tableName;
            foreach (string column in columns)
            {
                string[] parts = column.Split(':');
                // A spec "Name:Type" is split at the colon. Example: "StopTime:System.Int32" adds
                // an Int32 column, while a bare "LineName" adds a string column.
                Columns.Add(parts[0], parts.Length > 1 ? Type.GetType(parts[1]) : typeof(string));
            }
        }

        public int Count
        {
            get { return Rows.Count; }
        }

        public TRow this[int index]
        {
            get { return (TRow)Rows[index]; }
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            // The row constructors are internal, so the lookup includes non-public ones; the
            // builder is the only argument.
            return (DataRow)Activator.CreateInstance(typeof(TRow), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { builder }, null);
        }
    }

    /// <summary>
    /// Base of the hand-written typed rows: a DB null reads as the type's default.
    /// </summary>
    public abstract class TypedRow : DataRow
    {
        protected TypedRow(DataRowBuilder builder) : base(builder)
        {
        }

        protected T Get<T>(string column)
        {
            object value = this[column];
            // A DB null becomes default(T): 0 for int, false for bool, null for string. Callers
            // that must tell null from 0 check IsNull.
            return value == DBNull.Value ? default(T) : (T)value;
        }
    }
}
