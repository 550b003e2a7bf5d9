using System;
using System.Data;

namespace Ixtedex.Mobile.App.Model.EntityDAO
{
    /// <summary>
    /// Links one column of a table to one property of its entity, with the types used on each side.
    /// </summary>
    public class FieldMappingInformation
    {
        public string DBFieldName { get; set; }
        public SqlDbType DBFieldType { get; set; }
        public string EntityFieldName { get; set; }
        public TypeCode EntityFieldType { get; set; }
        public bool IsPrimaryKey { get; set; }
    }
}
