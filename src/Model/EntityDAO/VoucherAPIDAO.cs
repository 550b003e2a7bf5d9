/*
 * Maps VoucherAPI entities to rows of the internal_delivery_in_progress table through the
 * IxtedexDAO base class. The base class uses the field list built in the constructor to translate
 * between column and property names and types. A locked singleton gives shared access. The query
 * helpers build conditions on to_store_id and follow_up_number to read or delete one store's or
 * one delivery's rows.
 */
using System;
using System.Collections.Generic;
using Ixtedex.Mobile.App.Model.Entity;
using System.Data;
using System.Linq;

namespace Ixtedex.Mobile.App.Model.EntityDAO
{
    public class VoucherAPIDAO : IxtedexDAO<Ixtedex.Mobile.App.Model.Entity.VoucherAPI>
    {
        #region SINGLETON
        private static VoucherAPIDAO s_Instance = null;
        private static object s_InstanceLocker = new Object();
        public VoucherAPIDAO()
        {
            // Each entry pairs a column name and SQL type with a property name and CLR type code,
            // and Id is the only primary key. Renaming a property means changing its
            // EntityFieldName here too, since GetByFollowUpNumber looks entries up by that name.
            _fields = new List<FieldMappingInformation>()
                {
                     new FieldMappingInformation() {
                    DBFieldName = "id",
                    DBFieldType = SqlDbType.Int,
                    EntityFieldName = "Id",
                    EntityFieldType = TypeCode.Int32,
                    IsPrimaryKey = true
                },
                    new FieldMappingInformation() {
                    DBFieldName = "follow_up_number",
                    DBFieldType = SqlDbType.NVarChar,
                    EntityFieldName = "FollowUpNumber",
                    EntityFieldType = TypeCode.Int32
                },
                    new FieldMappingInformation() {
                    DBFieldName = "number",
                    DBFieldType = SqlDbType.NVarChar,
                    EntityFieldName = "Number",
                    EntityFieldType = TypeCode.Int32
                },
                    new FieldMappingInformation() {
                    DBFieldName = "ixtedex_id",
                    DBFieldType = SqlDbType.Int,
                    EntityFieldName = "IxtedexId",
                    EntityFieldType = TypeCode.Int32
                },
                    new FieldMappingInformation() {
                    DBFieldName = "number_of_items",
                    DBFieldType = SqlDbType.Int,
                    EntityFieldName = "NumberOfItems",
                    EntityFieldType = TypeCode.Int32
                },
                    new FieldMappingInformation() {
                    DBFieldName = "to_store_id",
                    DBFieldType = SqlDbType.Int,
                    EntityFieldName = "ToStoreId",
                    EntityFieldType = TypeCode.Int32
                },
                    new FieldMappingInformation() {
                    DBFieldName = "date_delivery",
                    DBFieldType = SqlDbType.DateTime,
                    EntityFieldName = "DeliveryDate",
                    EntityFieldType = TypeCode.DateTime
                }, new FieldMappingInformation() {
                    DBFieldName = "target_label",
                    DBFieldType = SqlDbType.NVarChar,
                    EntityFieldName = "TargetLabel",
                    EntityFieldType = TypeCode.String
                },new FieldMappingInformation() {
                    DBFieldName = "voucher_type_id",
                    DBFieldType = SqlDbType.Int,
                    EntityFieldName = "VoucherTypeId",
                    EntityFieldType = TypeCode.Int32
                }
            };
        }

        public static VoucherAPIDAO Instance
        {
            get
            {
                // The lock makes concurrent first calls create only one instance. The constructor
                // is public, though, so other instances, each with its own mapping list, can still
                // be made.
                lock (s_InstanceLocker)
                {
                    if (s_Instance == null)
                    {
                        s_Instance = new VoucherAPIDAO();
                    }
                    return s_Instance;
                }
            }
        }

        #endregion

        /// <summary>
        /// Built once per instance and returned as is by GetMappingInformation.
        /// </summary>
        private List<FieldMappingInformation> _fields;

        protected override List<FieldMappingInformation> GetMappingInformation()
        {
            return _fields;
        }

        protected override string GetTableName()
        {
            return "internal_delivery_in_progress";
        }

        public List<VoucherAPI> GetAllByStore(int toStoreId)
        {
            // The store id is written into the condition text, so 12 gives "to_store_id = 12".
            return GetAll("", "to_store_id = " + toStoreId, null, "follow_up_number");
        }

        public void DeleteAllByStoreId(int toStoreId)
        {
            // Builds a condition of the same form as GetAllByStore, so every row for that store is
            // targeted.
            DeleteAll("to_store_id  = " + toStoreId);
        }

        public void DeleteByFollowUpNumber(int followUpNumber)
        {
            // Targets every row carrying that follow-up number, not only the first.
            DeleteAll("follow_up_number = " + followUpNumber);
        }

        public VoucherAPI GetByFollowUpNumber(int deliveryFollowUpNumber)
        {
            // Looks the mapping up by property name so FindOneByValue gets the follow_up_number
            // column. First cannot fail here, because the constructor always adds that entry.
            return this.FindOneByValue(_fields.First(c => c.EntityFieldName == "FollowUpNumber"), deliveryFollowUpNumber);
        }
    }
}
