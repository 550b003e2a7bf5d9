/*
 * Creates a password-protected SQL Server Compact database file beside the executable if it is
 * missing, then brings its schema up to date. CreateIfNotExists only supplies the connection
 * string and an empty file. UpdateDatabase must then be given an open connection on that database.
 * It reads every table and column name once into ExistingColumns and stores the connection. Each
 * Handle method then creates its table when no listed column belongs to it, and adds each column
 * the list lacks. Running it again skips whatever already exists, so an old file and a new one end
 * with the same schema.
 */
using System;
using System.Data.SqlServerCe;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.IO;

namespace Ixtedex.Mobile.App.Model.Database
{
    public class IxtedexRepositoryBuilder
    {
        /// <summary>
        /// Null until CreateConfigurationTableAndValues sets it. Every Handle method runs its
        /// commands through this connection.
        /// </summary>
        private SqlCeConnection SqlCeConnection { get; set; }
        /// <summary>
        /// A snapshot of the schema taken before any change in this run. Tables or columns added
        /// during the run are not in it.
        /// </summary>
        private List<IxtedexRepositoryExistingColumn> ExistingColumns { get; set; }
        /// <summary>
        /// Returns the connection string whether or not it created the file. It neither opens a
        /// connection nor touches the schema.
        /// </summary>
        public string CreateIfNotExists()
        {
            // Get database path
            string baseDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Location gives the folder of the running assembly, so the .sdf file sits beside the
            // executable.
            string dbPath = baseDir + "\\Ixtedex.Mobile.App.Database.sdf";
            
            // Open an existing database or create an empty one
            string connectionString = string.Format("DataSource=\"{0}\"; Password='{1}'", dbPath, "<database-password>");
            // An existing file is reused as it is, whatever its schema. Only a missing file leads
            // to an empty database being created.
            if (!File.Exists(dbPath))
            {
                using (SqlCeEngine en = new SqlCeEngine(connectionString))
                    en.CreateDatabase();
            }

            return connectionString;
        }

        /// <summary>
        /// The connection must already be open, because the schema query runs a reader on it at
        /// once.
        /// </summary>
        internal void UpdateDatabase(SqlCeConnection sqlCeConnection)
        {
            // List existing columns
            CreateConfigurationTableAndValues(sqlCeConnection);
        }

        #region Create if not exists configuration table and values
        private void CreateConfigurationTableAndValues(SqlCeConnection sqlCeConnection)
        {
            // Check existing table
            List<IxtedexRepositoryExistingColumn> existingColumns = new List<IxtedexRepositoryExistingColumn>();
            // Lists one row per column of every table, which is enough to tell both whether a
            // table exists and whether a column exists.
            string checkSql = "SELECT TABLE_NAME, COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS";
            SqlCeCommand checkComm = new SqlCeCommand(checkSql, sqlCeConnection);
            using (SqlCeDataReader reader = checkComm.ExecuteReader())
            {
                while (reader.Read())
                {
                    string tableName = "";
                    string columnName = "";

                    // A DBNull name is stored as an empty string, so the later comparisons never
                    // see null.
                    if (DBNull.Value != reader["TABLE_NAME"])
                        tableName = reader["TABLE_NAME"].ToString();

                    if (DBNull.Value != reader["COLUMN_NAME"])
                        columnName = reader["COLUMN_NAME"].ToString();

                    existingColumns.Add(new IxtedexRepositoryExistingColumn() { ColumnName = columnName, TableName = tableName });
                }
                reader.Close();
            }

            // Save
            SqlCeConnection = sqlCeConnection;
            // Stored on the instance so the Handle methods below can share the connection and the
            // snapshot without taking parameters.
            ExistingColumns = existingColumns;

            // Start handling tables
            HandleConfigurationTable();
            // The handlers do not depend on one another. An exception from any CREATE or ALTER is
            // not caught here, so it ends the update and the handlers after it do not run.
            HandleStoreTable();
            HandleScanItemInProgressTable();
            HandleDeliveryInProgressTable();
            HandleProductTable();
            HandleSupplierTable();
            HandleUserTable();
            HandleReasonForReturnTable();
        }

        private void HandleReasonForReturnTable()
        {
            // The table counts as existing if any snapshot row names it. Its columns are not
            // checked against this definition.
            if (!ExistingColumns.Any(c => c.TableName == "reason_for_return"))
            {
                string configTableSql =
                    "CREATE TABLE reason_for_return " +
                    "([id] [int] IDENTITY ( 1, 1 ) NOT NULL," +
                    "[ixtedex_id] [int] NOT NULL," +
                    "[reference] nvarchar ( 255 )," +
                    "[label_fr] nvarchar ( 255 )," +
                    "[label_en] nvarchar ( 255 )," +
                    "CONSTRAINT [PK_reason_for_return] PRIMARY KEY ( [id] )) ";
                SqlCeCommand configTablecomm = new SqlCeCommand(configTableSql, SqlCeConnection);
                configTablecomm.ExecuteNonQuery();
            }
        }

        private void HandleUserTable()
        {
            // The user table is named ixtedex_user rather than a bare user.
            if (!ExistingColumns.Any(c => c.TableName == "ixtedex_user"))
            {
                string configTableSql =
                    "CREATE TABLE ixtedex_user " +
                    "([id] [int] IDENTITY ( 1, 1 ) NOT NULL," +
                    "[ixtedex_id] [int] NOT NULL," +
                    "[label] nvarchar ( 255 )," +
                    "CONSTRAINT [PK_ixtedex_user] PRIMARY KEY ( [id] )) ";
                SqlCeCommand configTablecomm = new SqlCeCommand(configTableSql, SqlCeConnection);
                configTablecomm.ExecuteNonQuery();
            }
        }

        private void HandleSupplierTable()
        {
            if (!ExistingColumns.Any(c => c.TableName == "supplier"))
            {
                string configTableSql =
                    "CREATE TABLE supplier " +
                    "([id] [int] IDENTITY ( 1, 1 ) NOT NULL," +
                    "[ixtedex_id] [int] NOT NULL," +
                    "[label] nvarchar ( 255 )," +
                    "CONSTRAINT [PK_supplier] PRIMARY KEY ( [id] )) ";
                SqlCeCommand configTablecomm = new SqlCeCommand(configTableSql, SqlCeConnection);
                configTablecomm.ExecuteNonQuery();
            }
        }

        private void HandleProductTable()
        {
            // Creates the first version of the table. The checks below then add the later columns.
            if (!ExistingColumns.Any(c => c.TableName == "product"))
            {
                string configTableSql =
                    "CREATE TABLE product " +
                    "([id] [int] IDENTITY ( 1, 1 ) NOT NULL," +
                    "[ixtedex_id] [int] NOT NULL," +
                    "[reference] nvarchar ( 255 )," +
                    "[label_fr] nvarchar ( 255 )," +
                    "[label_en] nvarchar ( 255 )," +
                    "[barcode] nvarchar ( 255 )," +
                    "CONSTRAINT [PK_product] PRIMARY KEY ( [id] )) ";
                SqlCeCommand configTablecomm = new SqlCeCommand(configTableSql, SqlCeConnection);
                configTablecomm.ExecuteNonQuery();
            }

            // On a new file the snapshot is empty, so the table is created with six columns and
            // then all four ALTERs run. For example, product ends with id, ixtedex_id, reference,
            // label_fr, label_en, barcode, stock_by_batch, batch_number, best_before_date and
            // variant_id. An older file gets only the ALTERs it lacks.
            if (!ExistingColumns.Any(c => c.ColumnName == "stock_by_batch" && c.TableName == "product"))
            {
                // NOT NULL together with DEFAULT(0) lets the column be added to a table that
                // already holds rows, and those rows get 0.
                string addColSql =
                    "ALTER TABLE product ADD stock_by_batch BIT NOT NULL DEFAULT(0) ";
                SqlCeCommand addCol_comm = new SqlCeCommand(addColSql, SqlCeConnection);
                addCol_comm.ExecuteNonQuery();
            }

            if (!ExistingColumns.Any(c => c.ColumnName == "batch_number" && c.TableName == "product"))
            {
                // The column is nullable with no default, so existing rows get NULL.
                string addColSql =
                    "ALTER TABLE product ADD batch_number nvarchar(255) NULL ";
                SqlCeCommand addCol_comm = new SqlCeCommand(addColSql, SqlCeConnection);
                addCol_comm.ExecuteNonQuery();
            }

            if (!ExistingColumns.Any(c => c.ColumnName == "best_before_date" && c.TableName == "product"))
            {
                string addColSql =
                    "ALTER TABLE product ADD best_before_date datetime NULL ";
                SqlCeCommand addCol_comm = new SqlCeCommand(addColSql, SqlCeConnection);
                addCol_comm.ExecuteNonQuery();
            }

            if (!ExistingColumns.Any(c => c.ColumnName == "variant_id" && c.TableName == "product"))
            {
                // NOT NULL with DEFAULT(0), so rows added before this column existed read a
                // variant of 0.
                string addColSql =
                    "ALTER TABLE product ADD [variant_id] [int] NOT NULL DEFAULT(0) ";
                SqlCeCommand addCol_comm = new SqlCeCommand(addColSql, SqlCeConnection);
                addCol_comm.ExecuteNonQuery();
            }

            // Create index
            try
            {
                // Runs on every update whatever the snapshot holds. An exception, such as the one
                // raised when the index already exists, is swallowed so the rest of the update
                // continues.
                string indexSql = "CREATE NONCLUSTERED INDEX [idx_product_barcode] ON [product] ([barcode])";
                SqlCeCommand comm = new SqlCeCommand(indexSql, SqlCeConnection);
                comm.ExecuteNonQuery();
            }
            catch { }
        }

        private void HandleDeliveryInProgressTable()
        {
            // Created with its first seven columns. target_label and voucher_type_id are added by
            // the checks below, whether the table is new or old.
            if (!ExistingColumns.Any(c => c.TableName == "internal_delivery_in_progress"))
            {
                string configTableSql =
                    "CREATE TABLE internal_delivery_in_progress " +
                    "([id] [int] IDENTITY ( 1, 1 ) NOT NULL," +
                    "[ixtedex_id] [int] NOT NULL," +
                    "[follow_up_number] [int] NOT NULL," +
                    "[number] [int] NOT NULL," +
                    "[number_of_items] [int] NOT NULL," +
                    "[to_store_id] [int] NOT NULL," +
                    "[date_delivery] datetime NOT NULL, " +
                    "CONSTRAINT [PK_internal_delivery_in_progress] PRIMARY KEY ( [id] )) ";
                SqlCeCommand configTablecomm = new SqlCeCommand(configTableSql, SqlCeConnection);
                configTablecomm.ExecuteNonQuery();
            }

            if (!ExistingColumns.Any(c => c.ColumnName == "target_label" && c.TableName == "internal_delivery_in_progress"))
            {
                // Nullable with no default, so deliveries already stored get NULL for this column.
                string addColSql =
                    "ALTER TABLE internal_delivery_in_progress ADD target_label nvarchar (255) ";
                SqlCeCommand addCol_comm = new SqlCeCommand(addColSql, SqlCeConnection);
                addCol_comm.ExecuteNonQuery();
            }

            if (!ExistingColumns.Any(c => c.ColumnName == "voucher_type_id" && c.TableName == "internal_delivery_in_progress"))
            {
                // NOT NULL with DEFAULT(0), so existing rows take 0 and the ALTER succeeds on a
                // table that holds rows.
                string addColSql =
                    "ALTER TABLE internal_delivery_in_progress ADD voucher_type_id INT NOT NULL DEFAULT(0) ";
                SqlCeCommand addCol_comm = new SqlCeCommand(addColSql, SqlCeConnection);
                addCol_comm.ExecuteNonQuery();
            }
        }

        private void HandleStoreTable()
        {
            if (!ExistingColumns.Any(c => c.TableName == "store"))
            {
                string configTableSql =
                    "CREATE TABLE store " +
                    "([id] [int] IDENTITY ( 1, 1 ) NOT NULL," +
                    "[ixtedex_id] [int] NOT NULL," +
                    "[company_id] [int] NOT NULL," +
                    "[name] nvarchar ( 255 )," +
                    "CONSTRAINT [PK_store] PRIMARY KEY ( [id] )) ";
                SqlCeCommand configTablecomm = new SqlCeCommand(configTableSql, SqlCeConnection);
                configTablecomm.ExecuteNonQuery();
            }
        }

        private void HandleScanItemInProgressTable()
        {
            // The table is created with only id, scan_type, bar_code and date_scan. The five
            // checks below then add the product and quantity columns in order.
            if (!ExistingColumns.Any(c => c.TableName == "scan_item_in_progress"))
            {
                string configTableSql =
                    "CREATE TABLE scan_item_in_progress " +
                    "([id] [int] IDENTITY ( 1, 1 ) NOT NULL," +
                    "[scan_type] [int] NOT NULL," +
                    "[bar_code] nvarchar ( 255 )," +
                    "[date_scan] datetime NOT NULL, " +
                    "CONSTRAINT [PK_scan_item_in_progress] PRIMARY KEY ( [id] )) ";
                SqlCeCommand configTablecomm = new SqlCeCommand(configTableSql, SqlCeConnection);
                configTablecomm.ExecuteNonQuery();
            }

            // DEFAULT(0) fills product_id for scans stored before the column existed, because NOT
            // NULL alone would fail on a table that holds rows.
            if (!ExistingColumns.Any(c => c.ColumnName == "product_id" && c.TableName == "scan_item_in_progress"))
            {
                string addColSql =
                    "ALTER TABLE scan_item_in_progress ADD product_id INT NOT NULL DEFAULT(0) ";
                SqlCeCommand addCol_comm = new SqlCeCommand(addColSql, SqlCeConnection);
                addCol_comm.ExecuteNonQuery();
            }


            if (!ExistingColumns.Any(c => c.ColumnName == "quantity" && c.TableName == "scan_item_in_progress"))
            {
                string addColSql =
                    "ALTER TABLE scan_item_in_progress ADD quantity INT NOT NULL DEFAULT(0) ";
                SqlCeCommand addCol_comm = new SqlCeCommand(addColSql, SqlCeConnection);
                addCol_comm.ExecuteNonQuery();
            }

            if (!ExistingColumns.Any(c => c.ColumnName == "product_label" && c.TableName == "scan_item_in_progress"))
            {
                // Nullable text, so existing scans get NULL for product_label.
                string addColSql =
                    "ALTER TABLE scan_item_in_progress ADD product_label nvarchar ( 255 ) ";
                SqlCeCommand addCol_comm = new SqlCeCommand(addColSql, SqlCeConnection);
                addCol_comm.ExecuteNonQuery();
            }

            // Add column is_other_product
            if (!ExistingColumns.Any(c => c.ColumnName == "is_other_product" && c.TableName == "scan_item_in_progress"))
            {
                // BIT NOT NULL DEFAULT(0), so existing scans read as false.
                string addColSql =
                    "ALTER TABLE scan_item_in_progress ADD is_other_product BIT NOT NULL DEFAULT(0) ";
                SqlCeCommand addCol_comm = new SqlCeCommand(addColSql, SqlCeConnection);
                addCol_comm.ExecuteNonQuery();
            }

            if (!ExistingColumns.Any(c => c.ColumnName == "reason_for_return_id" && c.TableName == "scan_item_in_progress"))
            {
                // Defaults to 0 for rows stored before the column existed.
                string addColSql =
                    "ALTER TABLE scan_item_in_progress ADD reason_for_return_id INT NOT NULL DEFAULT(0) ";
                SqlCeCommand addCol_comm = new SqlCeCommand(addColSql, SqlCeConnection);
                addCol_comm.ExecuteNonQuery();
            }
        }

        private void HandleConfigurationTable()
        {
            // Config table
            if (!ExistingColumns.Any(c => c.TableName == "config_dynamic"))
            {
                // The table holds name and value pairs. It is only created here and never given
                // any rows.
                string configTableSql =
                    "CREATE TABLE config_dynamic " +
                    "([id] [int] IDENTITY ( 1, 1 ) NOT NULL," +
                    "[config_name] nvarchar ( 200 )," +
                    "[config_value] nvarchar ( 4000 )," +
                    "[description] nvarchar ( 4000 )," +
                    "CONSTRAINT [PK_config_dynamic] PRIMARY KEY ( [id] )) ";
                // Execute query
                SqlCeCommand configTablecomm = new SqlCeCommand(configTableSql, SqlCeConnection);
                configTablecomm.ExecuteNonQuery();
            }
        }
        #endregion Create if not exists configuration table and values

    }
}
