// Replacement for System.Data.SqlServerCe (SQL Server Compact) over SQLite: a named parameter.
using System.Collections.Generic;

namespace System.Data.SqlServerCe
{
    public class SqlCeParameter
    {
        /// <summary>
        /// Unlike SQL Server Compact, this stub does not infer SqlDbType from the value.
        /// </summary>
        public SqlCeParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public SqlCeParameter(string parameterName, SqlDbType dbType)
        {
            ParameterName = parameterName;
            SqlDbType = dbType;
        }

        public string ParameterName { get; set; }
        public SqlDbType SqlDbType { get; set; }
        public object Value { get; set; }
    }

    public class SqlCeParameterCollection : List<SqlCeParameter>
    {
    }
}
