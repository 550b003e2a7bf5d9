/*
 * Maps Store entities to the store table for the IxtedexDAO base and exposes one lazily created
 * shared instance. It also adds a lookup by the ixtedex_id column, which finds its mapping entry
 * in the same field list the base uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixtedex.Mobile.App.Model.Entity;

namespace Ixtedex.Mobile.App.Model.EntityDAO
{
    /// <summary>
    /// Data Access Object used to access store table
    /// </summary>
    public class StoreDAO : IxtedexDAO<Store>
    {
        #region Singleton
        private static StoreDAO s_Instance;
        private static object s_InstanceLocker = new Object();

        /// <summary>
        /// Public StoreDAO singleton instance
        /// </summary>
        public static StoreDAO Instance
        {
            get
            {
                // The lock makes the single instance get created only once, even when several
                // threads read Instance at the same time.
                lock (s_InstanceLocker)
                {
                    if (s_Instance == null)
                    {
                        s_Instance = new StoreDAO();
                    }
                    return s_Instance;
                }
            }
        }
        #endregion

        #region Table information management

        /// <summary>
        /// id is the only primary key; ixtedex_id and company_id are plain Int32 columns, and
        /// GetByIxtedexId finds its entry here by column name.
        /// </summary>
        private List<FieldMappingInformation> _fields = new List<FieldMappingInformation>()
        {
            new FieldMappingInformation() { DBFieldName = "id", DBFieldType = System.Data.SqlDbType.Int, EntityFieldName = "Id", EntityFieldType = TypeCode.Int32, IsPrimaryKey = true },
            new FieldMappingInformation() { DBFieldName = "name", DBFieldType = System.Data.SqlDbType.NVarChar, EntityFieldName = "Name", EntityFieldType = TypeCode.String },
            new FieldMappingInformation() { DBFieldName = "ixtedex_id", DBFieldType = System.Data.SqlDbType.Int, EntityFieldName = "IxtedexId", EntityFieldType = TypeCode.Int32 },
            new FieldMappingInformation() { DBFieldName = "company_id", DBFieldType = System.Data.SqlDbType.Int, EntityFieldName = "CompanyId", EntityFieldType = TypeCode.Int32 }
        };

        protected override List<FieldMappingInformation> GetMappingInformation()
        {
            return _fields;
        }

        protected override string GetTableName()
        {
            return "store";
        }
        #endregion

        #region Specialized DAO methods

        /// <summary>
        /// Hands the ixtedex_id mapping entry and the value to the base FindOneByValue, so the base
        /// builds the lookup from the mapping rather than from a hand-written filter string.
        /// </summary>
        public Store GetByIxtedexId(int ixtedexId)
        {
            // First() throws if the "ixtedex_id" mapping is ever renamed or removed, so keep this
            // string in step with the field list.
            return this.FindOneByValue(_fields.Where(c => c.DBFieldName == "ixtedex_id").First(), ixtedexId);
        }

        #endregion
    }
}
