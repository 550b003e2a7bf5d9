using System;
using System.Collections.Generic;
using System.Linq;
using Ixtedex.Mobile.App.Model.Entity;

namespace Ixtedex.Mobile.App.Model.EntityDAO
{
    /// <summary>
    /// Data Access Object used to access user table
    /// </summary>
    public class UserDAO : IxtedexDAO<User>
    {
        #region Singleton
        /// <summary>
        /// Created lazily on first access to Instance and reused afterwards.
        /// </summary>
        private static UserDAO s_Instance;
        private static object s_InstanceLocker = new Object();

        /// <summary>
        /// Public UserDAO singleton instance
        /// </summary>
        public static UserDAO Instance
        {
            get
            {
                // The lock makes check and creation atomic so only one UserDAO is ever built.
                lock (s_InstanceLocker)
                {
                    if (s_Instance == null)
                    {
                        s_Instance = new UserDAO();
                    }
                    return s_Instance;
                }
            }
        }
        #endregion

        #region Table information management

        /// <summary>
        /// Column to property mappings for users; the type codes on each side must match for
        /// conversion.
        /// </summary>
        private List<FieldMappingInformation> _fields = new List<FieldMappingInformation>()
        {
            new FieldMappingInformation() { DBFieldName = "id", DBFieldType = System.Data.SqlDbType.Int, EntityFieldName = "Id", EntityFieldType = TypeCode.Int32, IsPrimaryKey = true },
            new FieldMappingInformation() { DBFieldName = "label", DBFieldType = System.Data.SqlDbType.NVarChar, EntityFieldName = "Label", EntityFieldType = TypeCode.String },
            new FieldMappingInformation() { DBFieldName = "ixtedex_id", DBFieldType = System.Data.SqlDbType.Int, EntityFieldName = "IxtedexId", EntityFieldType = TypeCode.Int32 }
        };

        protected override List<FieldMappingInformation> GetMappingInformation()
        {
            return _fields;
        }

        protected override string GetTableName()
        {
            // The table is "ixtedex_user", not "user"; the base DAO uses this name in its SQL.
            return "ixtedex_user";
        }
        #endregion

        #region Specialized DAO methods

        public User GetByIxtedexId(int ixtedexId)
        {
            // First() throws if the "ixtedex_id" mapping disappears, so the lookup depends on that
            // exact column name.
            return this.FindOneByValue(_fields.Where(c => c.DBFieldName == "ixtedex_id").First(), ixtedexId);
        }

        #endregion
    }
}
