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

        public void CreateDatabase()
        {
            SqliteConnection.CreateFile(SqlCeConnection.GetDataSource(_connectionString));
        }
    }
}
