/*
 * Maps the config_dynamic table to ConfigurationValue entities for the IxtedexDAO base class,
 * which reads the column list and table name through the two overrides. The field list ties each
 * column to an entity property and type and marks id as the primary key.
 * GetByConfigurationNameOrDefault looks a value up by its config_name column and falls back to a
 * new entity that carries only the name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixtedex.Mobile.App.Model.Entity;

namespace Ixtedex.Mobile.App.Model.EntityDAO
{
    /// <summary>
    /// Data Access Object used to access config_dynamic table
    /// </summary>
    public class ConfigurationValueDAO : IxtedexDAO<ConfigurationValue>
    {
        #region Singleton
        private static ConfigurationValueDAO s_Instance;
        private static object s_InstanceLocker = new Object();

        /// <summary>
        /// Public ConfigurationValueDAO singleton instance
        /// </summary>
        public static ConfigurationValueDAO Instance
        {
            get
            {
                lock (s_InstanceLocker)
                {
                    if (s_Instance == null)
                    {
                        s_Instance = new ConfigurationValueDAO();
                    }
                    return s_Instance;
                }
            }
        }
        #endregion

        #region Table information management

        /// <summary>
        /// Each entry pairs a database column and SQL type with an entity property and CLR type.
        /// The config_name entry is also found by its column name further down, so renaming that
        /// column means changing both places.
        /// </summary>
        private List<FieldMappingInformation> _fields = new List<FieldMappingInformation>()
        {
            new FieldMappingInformation() { DBFieldName = "id", DBFieldType = System.Data.SqlDbType.Int, EntityFieldName = "Id", EntityFieldType = TypeCode.Int32, IsPrimaryKey = true },
            new FieldMappingInformation() { DBFieldName = "config_name", DBFieldType = System.Data.SqlDbType.NVarChar, EntityFieldName = "Name", EntityFieldType = TypeCode.String },
            new FieldMappingInformation() { DBFieldName = "config_value", DBFieldType = System.Data.SqlDbType.NVarChar, EntityFieldName = "Value", EntityFieldType = TypeCode.String },
            new FieldMappingInformation() { DBFieldName = "description", DBFieldType = System.Data.SqlDbType.NVarChar, EntityFieldName = "Description", EntityFieldType = TypeCode.String }
        };

        protected override List<FieldMappingInformation> GetMappingInformation()
        {
            return _fields;
        }

        protected override string GetTableName()
        {
            return "config_dynamic";
        }
        #endregion

        #region Specialized DAO methods

        /// <summary>
        /// The stored value of that name, or a new unsaved one carrying the name (its Save inserts it).
        /// </summary>
        public ConfigurationValue GetByConfigurationNameOrDefault(string name)
        {
            // FindOneByValue receives the whole mapping entry, so it has both the column and its
            // type. First throws if no entry named config_name remains in _fields.
            ConfigurationValue configurationValue = this.FindOneByValue(_fields.First(c => c.DBFieldName == "config_name"), name);
            return configurationValue ?? new ConfigurationValue() { Name = name };
        }

        #endregion
    }
}
