/*
 * Checks a SQL Server CE reader for a column by name, ignoring case, by scanning its fields; a
 * reader with no fields gives false.
 */
using System;
using System.Data.SqlServerCe;

namespace Ixtedex.Mobile.App.Model.Utils
{
    public static class IxtedexDataReaderExtension
    {
        public static bool ColumnExists(this SqlCeDataReader reader, string columnName)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                    return (true);
            }
            return (false);
        }
    }
}
