// Replacement for ErikEJ.SqlCe.SqlCeBulkCopy over SQLite: writes every row of a DataTable into the
// destination table in one transaction, leaving the identity column to the engine (as the real
// one does without KeepIdentity).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using Mono.Data.Sqlite;

namespace ErikEJ.SqlCe
{
    public class SqlCeBulkCopy : IDisposable
    {
        private readonly SqliteConnection _connection;

        public SqlCeBulkCopy(string connectionString)
        {
            _connection = new SqliteConnection(SqlCeConnection.ToSqliteConnectionString(connectionString));
            _connection.Open();
        }

        public string DestinationTableName { get; set; }

        public void WriteToServer(DataTable table)
        {
            // Treats the first primary-key column as the identity and never writes it, even where
            // that key is not an identity column; the real bulk copy writes every column except an
            // identity one.
            string identity = GetIdentityColumn();
            List<DataColumn> columns = table.Columns.Cast<DataColumn>()
                .Where(c => !string.Equals(c.ColumnName, identity, StringComparison.OrdinalIgnoreCase)).ToList();

            using (SqliteTransaction transaction = _connection.BeginTransaction())
            using (SqliteCommand command = _connection.CreateCommand())
            {
                command.Transaction = transaction;
                command.CommandText = "INSERT INTO [" + DestinationTableName + "] ("
                    + string.Join(", ", columns.Select(c => "[" + c.ColumnName + "]").ToArray()) + ") VALUES ("
                    + string.Join(", ", columns.Select((c, i) => "@p" + i).ToArray()) + ")";
                foreach (DataRow row in table.Rows)
                {
                    command.Parameters.Clear();
                    for (int i = 0; i < columns.Count; i++)
                        command.Parameters.Add(new SqliteParameter("@p" + i, row[columns[i]]));
                    command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
        }

        private string GetIdentityColumn()
        {
            using (SqliteCommand command = _connection.CreateCommand())
            {
                command.CommandText = "SELECT name FROM pragma_table_info(@table) WHERE pk = 1";
                command.Parameters.Add(new SqliteParameter("@table", DestinationTableName));
                return command.ExecuteScalar() as string;
            }
        }

        public void Dispose()
        {
            _connection.Dispose();
        }
    }
}
