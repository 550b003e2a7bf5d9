/*
 * Pairs a table name with a column name; both start null.
 */
namespace Ixtedex.Mobile.App.Model.Database
{
    public class IxtedexRepositoryExistingColumn
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }
    }
}
