/*
 * Maps ReasonForReturn entities onto the reason_for_return table with five columns and adds a
 * lookup by the ixtedex_id column. A single shared instance is created lazily under a lock, and
 * its mapping list is built once in the constructor and handed to the base class for every query.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Ixtedex.Mobile.App.Model.Utils;
using Ixtedex.Mobile.App.Model.Entity;

namespace Ixtedex.Mobile.App.Model.EntityDAO
{
    internal class ReasonForReturnDAO : IxtedexDAO<ReasonForReturn>
    {


        /*INSTANCIATION IN SINGLETON*/
        static ReasonForReturnDAO s_Instance;
        static object s_InstanceLocker = new object();
        public static ReasonForReturnDAO Instance
        {
            get
            {
                // The lock runs on every access, so two threads cannot both see null and create
                // separate instances.
                lock (s_InstanceLocker)
                {
                    if (s_Instance == null)
                    {
                        s_Instance = new ReasonForReturnDAO();
                    }
                    return s_Instance;
                }
            }
        }

        /// <summary>
        /// Built once by the constructor; every base-class operation reads this same list.
        /// </summary>
        List<FieldMappingInformation> _fields;
        protected override List<FieldMappingInformation> GetMappingInformation()
        {
            return this._fields;
        }

        protected override string GetTableName()
        {
            return "reason_for_return";
        }


        public ReasonForReturnDAO()
            : base()
        {
            List<FieldMappingInformation> fields = new List<FieldMappingInformation>();

            // Id is the primary key, so inserts leave it out and fill it from the generated
            // identity.
            fields.Add(new FieldMappingInformation()
            {
                DBFieldName = "id",
                DBFieldType = SqlDbType.Int,
                EntityFieldName = "Id",
                EntityFieldType = TypeCode.Int32,
                IsPrimaryKey=true,
            });

            // ixtedex_id is kept separate from the local id; GetByIxtedexId looks rows up by it.
            fields.Add(new FieldMappingInformation()
            {
                DBFieldName = "ixtedex_id",
                DBFieldType = SqlDbType.Int,
                EntityFieldName = "IxtedexId",
                EntityFieldType = TypeCode.Int32
            });

            

            fields.Add(new FieldMappingInformation()
            {
                DBFieldName = "reference",
                DBFieldType = SqlDbType.NVarChar,
                EntityFieldName = "Reference",
                EntityFieldType = TypeCode.String
            });

            fields.Add(new FieldMappingInformation()
            {
                DBFieldName = "label_fr",
                DBFieldType = SqlDbType.NVarChar,
                EntityFieldName = "LabelFR",
                EntityFieldType = TypeCode.String
            });

            fields.Add(new FieldMappingInformation()
            {
                DBFieldName = "label_en",
                DBFieldType = SqlDbType.NVarChar,
                EntityFieldName = "LabelEN",
                EntityFieldType = TypeCode.String
            });

            // Stored only after all entries are added, so the list order here is the column order
            // of INSERT and UPDATE statements.
            this._fields = fields;
        }

        public ReasonForReturn GetByIxtedexId(int ixtedexId)
        {
            // Returns the first match or null; First throws only if the ixtedex_id mapping above
            // is removed.
            return this.FindOneByValue(this._fields.First(c => c.DBFieldName == "ixtedex_id"), ixtedexId);
        }

    }
}
