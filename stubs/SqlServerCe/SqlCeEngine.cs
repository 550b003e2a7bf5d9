// Replacement for System.Data.SqlServerCe (SQL Server Compact) over SQLite: the engine, which
// creates the empty database file.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeEngine
    {
        private readonly string _connectionString;

        public SqlCeEngine(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>Like the real engine, refuses to overwrite an existing file.</summary>
        public void CreateDatabase()
        {
            string path = SqlCeConnection.GetDataSource(_connectionString);
            if (IO.File.Exists(path))
                throw new InvalidOperationException("The database file already exists: " + path);
            SqliteConnection.CreateFile(path);
        }
    }
}
