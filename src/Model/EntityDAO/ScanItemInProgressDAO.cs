/*
 * Maps ScanItemInProgress entities to the scan_item_in_progress table for the generic IxtedexDAO
 * base, which reads the column list and table name from the two overrides below. A single lazily
 * created instance is handed out through Instance. The two specialised methods turn a list of
 * ScanType values into a scan_type IN (...) SQL fragment built from their integer values. They
 * pass it to the base GetAll or DeleteAll, so the same filter text selects and deletes the same
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixtedex.Mobile.App.Model.Entity;

namespace Ixtedex.Mobile.App.Model.EntityDAO
{
    /// <summary>
    /// Data Access Object used to access scan_item_in_progress table
    /// </summary>
    public class ScanItemInProgressDAO : IxtedexDAO<ScanItemInProgress>
    {
        #region Singleton
        private static ScanItemInProgressDAO s_Instance;
        private static object s_InstanceLocker = new Object();

        /// <summary>
        /// Public ScanItemInProgressDAO singleton instance
        /// </summary>
        public static ScanItemInProgressDAO Instance
        {
            get
            {
                // Every read of Instance takes the lock, so concurrent first calls create only one
                // DAO, and later calls still go through the lock.
                lock (s_InstanceLocker)
                {
                    if (s_Instance == null)
                    {
                        s_Instance = new ScanItemInProgressDAO();
                    }
                    return s_Instance;
                }
            }
        }
        #endregion

        #region Table information management

        /// <summary>
        /// Each entry pairs a column with an entity property and their types. id is the only
        /// primary key, and scan_type is stored as the Int32 value of the ScanType enum, which is
        /// what the filters below compare against.
        /// </summary>
        private List<FieldMappingInformation> _fields = new List<FieldMappingInformation>()
        {
            new FieldMappingInformation() { DBFieldName = "id", DBFieldType = System.Data.SqlDbType.Int, EntityFieldName = "Id", EntityFieldType = TypeCode.Int32, IsPrimaryKey = true },
            new FieldMappingInformation() { DBFieldName = "bar_code", DBFieldType = System.Data.SqlDbType.NVarChar, EntityFieldName = "BarCode", EntityFieldType = TypeCode.String },
            new FieldMappingInformation() { DBFieldName = "scan_type", DBFieldType = System.Data.SqlDbType.Int, EntityFieldName = "ScanType", EntityFieldType = TypeCode.Int32 },
            new FieldMappingInformation() { DBFieldName = "date_scan", DBFieldType = System.Data.SqlDbType.DateTime, EntityFieldName = "DateScan", EntityFieldType = TypeCode.DateTime },
            new FieldMappingInformation() { DBFieldName = "product_id", DBFieldType = System.Data.SqlDbType.Int, EntityFieldName = "ProductId", EntityFieldType = TypeCode.Int32 },
            new FieldMappingInformation() { DBFieldName = "quantity", DBFieldType = System.Data.SqlDbType.Int, EntityFieldName = "Quantity", EntityFieldType = TypeCode.Int32 },
            new FieldMappingInformation() { DBFieldName = "product_label", DBFieldType = System.Data.SqlDbType.NVarChar, EntityFieldName = "ProductLabel", EntityFieldType = TypeCode.String },
            new FieldMappingInformation() { DBFieldName = "is_other_product", DBFieldType = System.Data.SqlDbType.Bit, EntityFieldName = "IsOtherProduct", EntityFieldType = TypeCode.Boolean },
            new FieldMappingInformation() { DBFieldName = "reason_for_return_id", DBFieldType = System.Data.SqlDbType.Int, EntityFieldName = "ReasonForReturnId", EntityFieldType = TypeCode.Int32 }
        };

        protected override List<FieldMappingInformation> GetMappingInformation()
        {
            return _fields;
        }

        protected override string GetTableName()
        {
            return "scan_item_in_progress";
        }
        #endregion

        #region Specialized DAO methods

        /// <summary>
        /// Get a list of ScanItemInProgress by ScanType
        /// </summary>
        /// <param name="scanTypes">The scan types of the items</param>
        /// <returns>The found list if item exist, null otherwise</returns>
        public List<ScanItemInProgress> GetAllByScanTypes(List<ScanType> scanTypes)
        {
            // Each enum value is cast to int before joining, so a list holding the values 1 and 3
            // yields " scan_type IN (1, 3 )". Enum names never reach the SQL.
            string filter = " scan_type IN (" + String.Join(", ", scanTypes.Select(c => ((int)c).ToString()).ToArray()) + " )";

            return this.GetAll(String.Empty, filter, null, "date_scan");
        }

        /// <summary>
        /// Delete all by scanType
        /// </summary>
        /// <param name="scanTypes">The scan types of the items</param>
        public void DeleteAllByScanType(List<ScanType> scanTypes)
        {
            // Built the same way as in GetAllByScanTypes, so deleting with a given list targets
            // exactly the rows that list would have selected.
            string filter = " scan_type IN (" + String.Join(", ", scanTypes.Select(c => ((int)c).ToString()).ToArray()) + " ) ";
            this.DeleteAll(filter);
        }

        #endregion
    }
}
