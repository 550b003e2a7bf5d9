/*
 * Maps the product table to Product entities for the shared IxtedexDAO base and adds two lookups
 * on top of it. One lazily created instance is handed out through Instance. Its constructor builds
 * the column-to-property mapping list, which the base class reads through GetMappingInformation
 * together with the table name from GetTableName. GetByIxtedexId finds the mapping entry for the
 * ixtedex_id column and passes it to the base lookup. GetByBarCode builds a SQL condition that
 * matches a barcode with or without one leading zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixtedex.Mobile.App.Model.Entity;
using System.Data;

namespace Ixtedex.Mobile.App.Model.EntityDAO
{
    public class ProductDAO : IxtedexDAO<Product>
    {
        //Singleton
        private static ProductDAO s_Instance;
        /// <summary>
        /// Every read takes the lock, so two threads reading at once still end up with the same
        /// single instance.
        /// </summary>
        public static ProductDAO Instance
        {
            get
            {
                lock (s_InstanceLocker)
                {
                    if (s_Instance == null)
                    {
                        s_Instance = new ProductDAO();
                    }
                    return s_Instance;
                }
            }
        }

        /// <summary>
        /// Static initializers run before any use of Instance, so the lock object always exists
        /// when Instance locks on it.
        /// </summary>
        private static object s_InstanceLocker = new object();

        /// <summary>
        /// Filled once by the constructor and returned as is to the base class; GetByIxtedexId also
        /// searches it by column name.
        /// </summary>
        private List<FieldMappingInformation> _fields;
        protected override List<FieldMappingInformation> GetMappingInformation()
        {
            return _fields;
        }

        protected override string GetTableName()
        {
            return "product";
        }

       

        /// <summary>
        /// Needs the "ixtedex_id" mapping. First throws if that entry is removed.
        /// </summary>
        public Product GetByIxtedexId(int ixtedexId)
        {
            // The mapping entry itself, not just the column name, is what FindOneByValue receives
            // as the key to match.
            return FindOneByValue(_fields.First(c => c.DBFieldName == "ixtedex_id"), ixtedexId);
        }

        /// <summary>
        /// Returns the first product whose barcode equals the given one or its alternate form, or
        /// null when none matches; a null barcode throws at the length check.
        /// </summary>
        public Product GetByBarCode(string barcode)
        {
            // By default the alternate form adds a leading zero, so 3012345678901 (13 digits) also
            // matches 03012345678901.
            var otherBarcode = "0" + barcode;
            // Only a 14-character code starting with 0 loses that zero instead: 03012345678901
            // also matches 3012345678901. A 14-character code not starting with 0 still gets the
            // added zero and becomes 15 characters.
            if (barcode.Length == 14 && barcode.StartsWith("0"))
            {
                otherBarcode = barcode.Substring(1, barcode.Length - 1);
            }
            // Both values go inside single-quoted SQL literals, so each quote is doubled to stay
            // part of the text.
            var safeBarcode = barcode.Replace("'", "''");
            var safeOtherBarcode = otherBarcode.Replace("'", "''");
            // When several rows match either form, only the first one returned is kept.
            return GetAll("", " (barcode = '" + safeBarcode + "' OR barcode = '" + safeOtherBarcode + "') ", null, null).FirstOrDefault();
        }

        /// <summary>
        /// "id" is the primary key. The "ixtedex_id" entry must stay for GetByIxtedexId.
        /// </summary>
        public ProductDAO()
        {
            // Each entry pairs a product column and its SQL type with a Product property and its
            // type code.
            _fields = new List<FieldMappingInformation>()
            {
                new FieldMappingInformation()
                {
                    DBFieldName = "id",
                    DBFieldType = SqlDbType.Int,
                    EntityFieldName = "Id",
                    EntityFieldType = TypeCode.Int32,
                    IsPrimaryKey = true
                },
                 new FieldMappingInformation()
                {
                    DBFieldName = "ixtedex_id",
                    DBFieldType = SqlDbType.Int,
                    EntityFieldName = "IxtedexId",
                    EntityFieldType = TypeCode.Int32
                },
                 new FieldMappingInformation()
                {
                    DBFieldName = "reference",
                    DBFieldType = SqlDbType.NVarChar,
                    EntityFieldName = "Reference",
                    EntityFieldType = TypeCode.String
                },
                  new FieldMappingInformation()
                {
                    DBFieldName = "label_fr",
                    DBFieldType = SqlDbType.NVarChar,
                    EntityFieldName = "LabelFR",
                    EntityFieldType = TypeCode.String
                },
                  new FieldMappingInformation()
                {
                    DBFieldName = "label_en",
                    DBFieldType = SqlDbType.NVarChar,
                    EntityFieldName = "LabelEN",
                    EntityFieldType = TypeCode.String
                },
                  new FieldMappingInformation()
                {
                    DBFieldName = "barcode",
                    DBFieldType = SqlDbType.NVarChar,
                    EntityFieldName = "BarCode",
                    EntityFieldType = TypeCode.String
                },
                  new FieldMappingInformation()
                {
                    DBFieldName = "stock_by_batch",
                    DBFieldType = SqlDbType.Bit,
                    EntityFieldName = "StockByBatch",
                    EntityFieldType = TypeCode.Boolean
                },
                  new FieldMappingInformation()
                {
                    DBFieldName = "batch_number",
                    DBFieldType = SqlDbType.NVarChar,
                    EntityFieldName = "BatchNumber",
                    EntityFieldType = TypeCode.String
                },
                new FieldMappingInformation()
                {
                    DBFieldName = "best_before_date",
                    DBFieldType = SqlDbType.DateTime,
                    EntityFieldName = "BestBeforeDate",
                    EntityFieldType = TypeCode.DateTime
                },
                  new FieldMappingInformation()
                {
                    DBFieldName = "variant_id",
                    DBFieldType = SqlDbType.Int,
                    EntityFieldName = "VariantId",
                    EntityFieldType = TypeCode.Int32
                }
            };
        }

       
    }
}
