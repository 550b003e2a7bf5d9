// Replacement for System.Data.SqlServerCe (SQL Server Compact) over SQLite: a command. The SQL CE
// dialect that the app writes is translated to SQLite just before it runs; the callers' SQL stays
// as written.
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeCommand : IDisposable
    {
        public SqlCeCommand()
            : this(null, null)
        {
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
            CommandType = CommandType.Text;
            Parameters = new SqlCeParameterCollection();
        }

        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public SqlCeConnection Connection { get; set; }
        public SqlCeParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = CreateSqliteCommand())
                return command.ExecuteNonQuery();
        }

        public SqlCeDataReader ExecuteReader()
        {
            using (SqliteCommand command = CreateSqliteCommand())
                return new SqlCeDataReader(command.ExecuteReader());
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand command = CreateSqliteCommand())
                return command.ExecuteScalar() ?? DBNull.Value;
        }

        /// <summary>
        /// Does nothing in this stub; the real SqlCeCommand releases its resources on Dispose.
        /// </summary>
        public void Dispose()
        {
        }

        private SqliteCommand CreateSqliteCommand()
        {
            // Opens a closed connection by itself, unlike SQL Server Compact, whose commands throw
            // when their connection is not open.
            if (Connection.State != ConnectionState.Open)
                Connection.Open();
            SqliteCommand command = Connection.Inner.CreateCommand();
            command.CommandText = Translate(CommandText);
            foreach (SqlCeParameter parameter in Parameters)
                command.Parameters.Add(new SqliteParameter(parameter.ParameterName, parameter.Value ?? DBNull.Value));
            return command;
        }

        /// <summary>Rewrites the SQL Server Compact forms the app uses into SQLite's.</summary>
        internal static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"(\[?\w+\]?)\s+\[?int\]?\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)\s*NOT\s+NULL", "$1 INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @",\s*CONSTRAINT\s+\[?\w+\]?\s+PRIMARY\s+KEY\s*\(\s*\[?\w+\]?\s*\)", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"SELECT\s+@@IDENTITY", "SELECT last_insert_rowid()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"^\s*DELETE\s+(?!FROM\b)", "DELETE FROM ", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bNONCLUSTERED\s+", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"FROM\s+INFORMATION_SCHEMA\.COLUMNS",
                "FROM (SELECT m.name AS TABLE_NAME, p.name AS COLUMN_NAME FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite%')",
                RegexOptions.IgnoreCase);
            return sql;
        }
    }
}
