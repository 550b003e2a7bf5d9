/*
 * Maps rows of the "supplier" table to Supplier entities. The mapping list and the table name
 * reach the base IxtedexDAO through the two protected overrides. A shared instance is created
 * lazily under a lock. GetByIxtedexId finds a supplier by its ixtedex_id column rather than by its
 * primary key.
 */
using Ixtedex.Mobile.App.Model.Entity;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Ixtedex.Mobile.App.Model.EntityDAO
{
    public class SupplierDAO : IxtedexDAO<Supplier>
    {
        private static object s_InstanceLocker = new object();

        private static SupplierDAO s_Instance;

        public static SupplierDAO Instance
        {
            get
            {
                // The lock means concurrent first calls create only one shared instance, and every
                // later call still takes the lock. The constructor is public, so other instances
                // can also be made.
                lock (s_InstanceLocker)
                {
                    if (s_Instance == null)
                        s_Instance = new SupplierDAO();

                    return s_Instance;
                }
            }
        }

        /// <summary>
        /// Filled once in the constructor. GetMappingInformation returns this same list object each
        /// time.
        /// </summary>
        private List<FieldMappingInformation> _fields;

        protected override List<FieldMappingInformation> GetMappingInformation()
        {
            return _fields;
        }

        protected override string GetTableName()
        {
            return "supplier";
        }


        public Supplier GetByIxtedexId(int ixtedexId)
        {
            // First throws if no mapping has the column name ixtedex_id. The constructor adds that
            // entry, so the lookup finds it.
            return FindOneByValue(_fields.First(c => c.DBFieldName == "ixtedex_id"), ixtedexId);
        }

        #region Constructors / Destructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SupplierDAO()
        {
            // Each entry pairs a column name and SQL type with an entity property name and type
            // code. Only id is marked as the primary key.
            _fields = new List<FieldMappingInformation>() 
            {
                new FieldMappingInformation() {DBFieldName = "id", DBFieldType = SqlDbType.Int, EntityFieldName = "Id" ,EntityFieldType = System.TypeCode.Int32, IsPrimaryKey = true},
                new FieldMappingInformation() {DBFieldName = "label", DBFieldType = SqlDbType.NVarChar, EntityFieldName = "Label" ,EntityFieldType = System.TypeCode.String},
                new FieldMappingInformation() {DBFieldName = "ixtedex_id", DBFieldType = SqlDbType.Int, EntityFieldName = "IxtedexId" ,EntityFieldType = System.TypeCode.Int32}
            };
        }

        #endregion
    }
}
