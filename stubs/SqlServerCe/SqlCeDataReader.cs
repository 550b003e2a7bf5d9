// Replacement for System.Data.SqlServerCe (SQL Server Compact) over SQLite: a forward-only reader.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataReader : IDisposable
    {
        private readonly SqliteDataReader _reader;

        internal SqlCeDataReader(SqliteDataReader reader)
        {
            _reader = reader;
        }

        public object this[string name]
        {
            get { return _reader[name]; }
        }

        public int FieldCount
        {
            get { return _reader.FieldCount; }
        }

        public string GetName(int ordinal)
        {
            return _reader.GetName(ordinal);
        }

        public bool Read()
        {
            return _reader.Read();
        }

        public void Close()
        {
            _reader.Close();
        }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}
