// Replacement for System.Data.SqlServerCe (SQL Server Compact) over SQLite: the engine, which
// creates the empty database file.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeEngine : IDisposable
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

        /// <summary>Nothing stays open here: the file is made and closed at once.</summary>
        public void Dispose()
        {
        }
    }
}
