// Replacement for System.Data.SqlServerCe (SQL Server Compact) over SQLite (Mono.Data.Sqlite):
// the connection. It opens the file named by the SQL CE connection string and raises Disposed
// when disposed, as the repository expects.
using System.ComponentModel;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : Component
    {
        private SqliteConnection _connection;

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        /// <summary>The database file named by the connection string.</summary>
        public string Database
        {
            get { return GetDataSource(ConnectionString); }
        }

        public ConnectionState State
        {
            get { return _connection == null ? ConnectionState.Closed : _connection.State; }
        }

        internal SqliteConnection Inner
        {
            get { return _connection; }
        }

        public void Open()
        {
            if (_connection == null)
                _connection = new SqliteConnection(ToSqliteConnectionString(ConnectionString));
            if (_connection.State != ConnectionState.Open)
                _connection.Open();
        }

        public SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(null, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _connection != null)
            {
                _connection.Dispose();
                _connection = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The path of "DataSource=..." (quoted or not) with backslashes turned into slashes; the
        /// password is ignored.
        /// </summary>
        internal static string GetDataSource(string connectionString)
        {
            Match match = Regex.Match(connectionString ?? "", "Data\\s*Source\\s*=\\s*(\"([^\"]*)\"|'([^']*)'|([^;]*))", RegexOptions.IgnoreCase);
            if (!match.Success)
                return null;
            string path = match.Groups[2].Success ? match.Groups[2].Value : match.Groups[3].Success ? match.Groups[3].Value : match.Groups[4].Value.Trim();
            return path.Replace('\\', '/');
        }

        internal static string ToSqliteConnectionString(string connectionString)
        {
            return "Data Source=" + GetDataSource(connectionString) + ";Version=3;";
        }
    }
}
