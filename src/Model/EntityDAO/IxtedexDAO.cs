/*
 * Provides a generic data-access base that maps rows of one SQL Server Compact table onto objects
 * of type T, driven by a list of column-to-property mappings and a table name that each subclass
 * supplies. MapObject turns a reader row into a new T by parsing each mapped column according to
 * its TypeCode. The query, insert, update and delete methods build their SQL text from the same
 * mapping list and table name, and each opens its own connection through
 * IxtedexRepository.Instance. BulkInsert copies the same mapped values into a DataTable and writes
 * it in batches of 500 rows with SqlCeBulkCopy.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Drawing.Imaging;
using Ixtedex.Mobile.App.Model.Utils.UI;
using Ixtedex.Mobile.App.Model.Database;
using Ixtedex.Mobile.App.Model.Utils;
using ErikEJ.SqlCe;

namespace Ixtedex.Mobile.App.Model.EntityDAO
{
    public abstract class IxtedexDAO<T> where T : class, new()
    {        

        /// <summary>
        /// The order of this list sets the column order in generated INSERT and UPDATE statements.
        /// The first entry with IsPrimaryKey set is the key used by Get, Insert, Update and Delete;
        /// those methods throw when no entry has it.
        /// </summary>
        protected abstract List<FieldMappingInformation> GetMappingInformation();
        /// <summary>
        /// The returned name is pasted directly into the SQL text of every statement.
        /// </summary>
        protected abstract String GetTableName();
        

        /*ORM MECANISM*/
        protected T MapObject(SqlCeDataReader reader)
        {
            // Properties start at the values new T() gives them; only mapped columns that are
            // present and non-NULL overwrite them.
            T objectReturn = new T();

            foreach (FieldMappingInformation info in this.GetMappingInformation())
            {                
                // Mapped columns missing from the result set are skipped, so a query may return
                // only some of the mapped columns.
                if (reader.ColumnExists(info.DBFieldName))
                {
                    // A NULL column leaves the property at its default from new T(), so a non-null
                    // value of an unsupported TypeCode is the only way to reach the default
                    // branch.
                    if (DBNull.Value != reader[info.DBFieldName])
                    {
                        switch (info.EntityFieldType)
                        {
                            case System.TypeCode.String:
                                objectReturn.SetPropValue<String>(info.EntityFieldName, reader[info.DBFieldName].ToString());
                                break;
                            case System.TypeCode.Int16:
                            // Int16 mappings are also set through SetPropValue<Int32>, so the
                            // entity property is expected to accept an Int32.
                            case System.TypeCode.Int32:
                                // Each value goes through ToString and then Parse rather than a
                                // typed reader getter, so the column's text form must parse under
                                // the current culture.
                                objectReturn.SetPropValue<Int32>(info.EntityFieldName, Int32.Parse(reader[info.DBFieldName].ToString()));
                                break;
                            case System.TypeCode.Int64:
                                objectReturn.SetPropValue<Int64>(info.EntityFieldName, Int64.Parse(reader[info.DBFieldName].ToString()));
                                break;
                            case System.TypeCode.Boolean:
                                objectReturn.SetPropValue<Boolean>(info.EntityFieldName, Boolean.Parse(reader[info.DBFieldName].ToString()));
                                break;
                            case System.TypeCode.Double:
                                objectReturn.SetPropValue<Double>(info.EntityFieldName, Double.Parse(reader[info.DBFieldName].ToString()));
                                break;
                            case System.TypeCode.Decimal:
                                objectReturn.SetPropValue<Decimal>(info.EntityFieldName, Decimal.Parse(reader[info.DBFieldName].ToString()));
                                break;
                            case System.TypeCode.DateTime:
                                // Dates fall through a chain of attempts: current-culture parse,
                                // then the UI culture, then the invariant culture, and finally a
                                // manual split when all of these throw.
                                try
                                {                                    
                                    objectReturn.SetPropValue<DateTime>(info.EntityFieldName, DateTime.Parse(reader[info.DBFieldName].ToString()));
                                                                    
                                } 
                                catch {
                                    try
                                    {
                                        objectReturn.SetPropValue<DateTime>(info.EntityFieldName, DateTime.Parse(reader[info.DBFieldName].ToString()));
                                    }
                                    catch { 
                                        try
                                        {
                                            objectReturn.SetPropValue<DateTime>(info.EntityFieldName, DateTime.Parse(reader[info.DBFieldName].ToString(), CultureInfo.CurrentUICulture));
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                objectReturn.SetPropValue<DateTime>(info.EntityFieldName, DateTime.Parse(reader[info.DBFieldName].ToString(), CultureInfo.InvariantCulture));
                                            }
                                            catch
                                            {
                                                // The last fallback expects six numbers split by
                                                // dots or spaces in day, month, year, hour, minute,
                                                // second order; for example "25.12.2020 14.30.00"
                                                // gives [25, 12, 2020, 14, 30, 0] and so new
                                                // DateTime(2020, 12, 25, 14, 30, 0).
                                                string [] date = reader[info.DBFieldName].ToString().Split('.',' ');
                                                List<int> dateElems = date.Select(c=>int.Parse(c.Trim())).ToList();
                                                objectReturn.SetPropValue<DateTime>(info.EntityFieldName, new DateTime(dateElems[2], dateElems[1], dateElems[0], dateElems[3], dateElems[4],dateElems[5]));
                                            }
                                        }
                                        
                                    }
                                }                                

                                break;
                            default:
                                // Reached for any TypeCode other than the cases above when the
                                // column holds a value.
                                throw new Exception("Not Implemented");
                        }
                    }                    
                }
            }

            return objectReturn;
        }




        /*Common SQL Operation*/

        protected T FindOneByObject(FieldMappingInformation fieldMappingInformation, T searchObject)
        {
            // Reads the mapped property from searchObject and uses that as the value to match, so
            // only that one property of the search object matters.
            return FindOneByValue(fieldMappingInformation, searchObject.GetPropValue(fieldMappingInformation.EntityFieldName));
        }


        protected T FindOneByValue(FieldMappingInformation fieldMappingInformation, object objectValue)
        {
            // Stops after the first mapped row and returns null when nothing matches.
            return FindByValue(fieldMappingInformation, objectValue, true).FirstOrDefault();
        }


        protected List<T> FindAllByValue(FieldMappingInformation fieldMappingInformation, object objectValue)
        {
            return FindByValue(fieldMappingInformation, objectValue, false);
        }
        

        /// <summary>
        /// This overload returns every matching row, the same as FindAllByValue.
        /// </summary>
        protected List<T> FindOneByObject(FieldMappingInformation fieldMappingInformation, object objectValue)
        {
            return FindByValue(fieldMappingInformation, objectValue, false);
        }


        /// <summary>
        /// Runs a single-column equality query and maps each row; onlyOne makes the loop stop after
        /// the first row.
        /// </summary>
        private List<T> FindByValue(FieldMappingInformation fieldMappingInformation, object objectValue, bool onlyOne )
        {
            List<T> result = new List<T>();

            try
            {
                using (SqlCeConnection sqlConnection = IxtedexRepository.Instance.GetSqlConnection())
                {
                    using (SqlCeCommand sqlCeCommand = sqlConnection.CreateCommand())
                    {
                        // The parameter name comes from the entity field, e.g. column ixtedex_id
                        // with property IxtedexId on reason_for_return gives "SELECT * FROM
                        // reason_for_return WHERE ixtedex_id = @IxtedexId".
                        string commandText = "SELECT * FROM " + this.GetTableName() + " WHERE " + fieldMappingInformation.DBFieldName + " = @" + fieldMappingInformation.EntityFieldName;
                        sqlCeCommand.CommandText = commandText;

                        // The parameter is typed with the mapping's DBFieldType, so objectValue
                        // must convert to that SQL type.
                        SqlCeParameter sqlCeParameter = new SqlCeParameter("@" + fieldMappingInformation.EntityFieldName, fieldMappingInformation.DBFieldType)
                        {Value = objectValue};

                        sqlCeCommand.Parameters.Add(sqlCeParameter);

                        using (SqlCeDataReader reader = IxtedexRepository.Instance.ExecuteReader(sqlCeCommand))
                        {
                            while (reader.Read())
                            {
                                result.Add(this.MapObject(reader));
                                if (onlyOne)
                                    break;
                            }
                            reader.Close();
                        }
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }



        /// <summary>
        /// Returns the distinct non-NULL values of one mapped column as strings, in whatever order
        /// the database returns them.
        /// </summary>
        protected List<String> GetDistinctValues(FieldMappingInformation fieldMappingInformation)
        {
            List<String> result = new List<string>();

            try
            {
                using (SqlCeConnection sqlConnection = IxtedexRepository.Instance.GetSqlConnection())
                {
                    using (SqlCeCommand sqlCeCommand = sqlConnection.CreateCommand())
                    {
                        // The connection is opened here only if GetSqlConnection handed it back
                        // closed.
                        if (sqlConnection.State != ConnectionState.Open)
                            sqlConnection.Open();

                        string commandText = "SELECT DISTINCT " + fieldMappingInformation.DBFieldName + " FROM " + this.GetTableName();
                        sqlCeCommand.CommandText = commandText;

                        using (SqlCeDataReader reader = IxtedexRepository.Instance.ExecuteReader(sqlCeCommand))
                        {

                            // NULL rows are dropped, so the list can be one shorter than the
                            // number of distinct database values.
                            while (reader.Read())
                                if (reader[fieldMappingInformation.DBFieldName] != DBNull.Value)
                                    result.Add(reader[fieldMappingInformation.DBFieldName].ToString());

                            reader.Close();
                        }
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }



        /// <summary>
        /// Builds a SELECT from caller-supplied SQL fragments that are appended as raw text;
        /// joinDefinition is always appended, while WHERE and ORDER BY are added only when
        /// non-empty.
        /// </summary>
        public List<T> GetAll(string joinDefinition, string whereConditions, List<SqlCeParameter> whereParameters, string orderBy)
        {
            List<T> result = new List<T>();

            try
            {
                using (SqlCeConnection sqlConnection = IxtedexRepository.Instance.GetSqlConnection())
                {
                    using (SqlCeCommand sqlCeCommand = sqlConnection.CreateCommand())
                    {
                        if (sqlConnection.State != ConnectionState.Open)
                            sqlConnection.Open();

                        // Selecting "Table.*" keeps joined tables' columns out of the result, so
                        // MapObject sees only this table's columns; e.g. "SELECT
                        // reason_for_return.* FROM reason_for_return " plus the join text.
                        string commandText = "SELECT " + this.GetTableName() + ".* FROM " + this.GetTableName() + " " + joinDefinition;
                        if (!string.IsNullOrEmpty(whereConditions))
                            commandText += " WHERE " + whereConditions;
                        if (!string.IsNullOrEmpty(orderBy))
                            commandText += " ORDER BY " + orderBy;

                        sqlCeCommand.CommandText = commandText;

                        // The parameter names in whereParameters must match the placeholders
                        // written into whereConditions.
                        if (whereParameters != null && whereParameters.Any())
                        {
                            foreach (SqlCeParameter p in whereParameters)
                                sqlCeCommand.Parameters.Add(p);
                        }

                        using (SqlCeDataReader reader = IxtedexRepository.Instance.ExecuteReader(sqlCeCommand))
                        {

                            while (reader.Read())
                            {
                                result.Add(this.MapObject(reader));
                            }

                            reader.Close();
                        }
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }


        /// <summary>
        /// Looks up one row by the primary-key column and returns null when no row has that id.
        /// </summary>
        public T Get(int id)
        {
            T objectReturn = default(T);

            try
            {
                using (SqlCeConnection sqlConnection = IxtedexRepository.Instance.GetSqlConnection())
                {
                    using (SqlCeCommand sqlCeCommand = sqlConnection.CreateCommand())
                    {
                        if (sqlConnection.State != ConnectionState.Open)
                            sqlConnection.Open();

                        FieldMappingInformation primaryKeyInformation = this.GetMappingInformation().FirstOrDefault(c => c.IsPrimaryKey);

                        if(primaryKeyInformation==null)
                            throw new Exception("Please specify a primary key in the DAO Object");

                        string commandText = "SELECT * FROM " + this.GetTableName() + " WHERE " + primaryKeyInformation.DBFieldName + " = @" + primaryKeyInformation.EntityFieldName;
                        sqlCeCommand.CommandText = commandText;
                        // This parameter is built from the int value without an explicit SQL type,
                        // unlike FindByValue.
                        sqlCeCommand.Parameters.Add(new SqlCeParameter("@" + primaryKeyInformation.EntityFieldName, id));

                        using (SqlCeDataReader reader = IxtedexRepository.Instance.ExecuteReader(sqlCeCommand))
                        {
                            while (reader.Read())
                            {
                                objectReturn = this.MapObject(reader);
                                // Only the first row is mapped; the loop exists just to read at
                                // most one row.
                                break;
                            }

                            reader.Close();
                        }
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
            return objectReturn;
        }

        /// <summary>
        /// Inserts every non-key mapped property, then reads the generated identity back into the
        /// object's key property and returns it; the result stays -1 if no identity comes back.
        /// </summary>
        public int Insert(T objectToSave)
        {
            FieldMappingInformation primaryKeyInformation = this.GetMappingInformation().FirstOrDefault(c => c.IsPrimaryKey);
            if(primaryKeyInformation==null)
                throw new Exception("Please specify a primary key in the DAO Object");

            int retour = -1;

            try
            {
                using (SqlCeConnection sqlConnection = IxtedexRepository.Instance.GetSqlConnection())
                {
                    using (SqlCeCommand sqlCeCommand = sqlConnection.CreateCommand())
                    {
                        sqlCeCommand.CommandType = CommandType.Text;
                        // The key column is left out so the database assigns it, e.g. "INSERT INTO
                        // reason_for_return ([ixtedex_id], [reference], [label_fr], [label_en])
                        // VALUES (@IxtedexId, @Reference, @LabelFR, @LabelEN)".
                        sqlCeCommand.CommandText = "INSERT INTO " + this.GetTableName() +
                                                 " ([" + string.Join("], [", this.GetMappingInformation().Where(c => !c.IsPrimaryKey).Select(c => c.DBFieldName).ToArray()) + 
                                                 "])"
                                                 + "  VALUES (@" + string.Join(", @", this.GetMappingInformation().Where(c => !c.IsPrimaryKey).Select(c => c.EntityFieldName).ToArray())  +")";

                        // Parameters are added in the same non-key order, and the names match the
                        // placeholders built above.
                        foreach (FieldMappingInformation info in this.GetMappingInformation().Where(c => !c.IsPrimaryKey))
                        {
                            SqlCeParameter sqlceParam = new SqlCeParameter("@" + info.EntityFieldName, info.DBFieldType);
                            sqlceParam.Value = this.GetValueFromFieldInfo(objectToSave, info);
                            sqlCeCommand.Parameters.Add(sqlceParam);
                        }


                        sqlCeCommand.ExecuteNonQuery();

                        // The same command and connection are reused because @@IDENTITY reports
                        // the last identity value generated on that connection; the insert
                        // parameters stay attached but are not referenced by this text.
                        sqlCeCommand.CommandText = "SELECT @@IDENTITY";

                        object id = sqlCeCommand.ExecuteScalar();

                        if (id != DBNull.Value)
                        {
                            retour = int.Parse(id.ToString());
                            // The object passed in is changed in place, so the caller's instance
                            // carries its new key afterwards.
                            objectToSave.SetPropValue(primaryKeyInformation.EntityFieldName, retour);
                        }

                    }
                }

            }
            catch (Exception)
            {
                throw;

            }
            return retour;
        }


        /// <summary>
        /// Rewrites every non-key column of the row whose key equals the object's key property; no
        /// row changes if that key does not exist.
        /// </summary>
        public void Update(T objectToSave)
        {
            FieldMappingInformation primaryKeyInformation = this.GetMappingInformation().FirstOrDefault(c => c.IsPrimaryKey);
            if (primaryKeyInformation == null)
                throw new Exception("Please specify a primary key in the DAO Object");

            try
            {
                using (SqlCeConnection sqlConnection = IxtedexRepository.Instance.GetSqlConnection())
                {
                    using (SqlCeCommand sqlCeCommand = sqlConnection.CreateCommand())
                    {
                        sqlCeCommand.CommandType = CommandType.Text;



                        sqlCeCommand.CommandText = "UPDATE " + this.GetTableName() + " SET " + string.Join(", ", this.GetMappingInformation().Where(c => !c.IsPrimaryKey).Select(c => "[" + c.DBFieldName + "] = @" + c.EntityFieldName).ToArray())
                                                                                       + " WHERE " + primaryKeyInformation.DBFieldName + " = @" + primaryKeyInformation.EntityFieldName;

                        // Parameters are created for all mappings, including the key, because the
                        // WHERE clause refers to the key's @ placeholder.
                        foreach (FieldMappingInformation info in this.GetMappingInformation())
                        {

                            SqlCeParameter param = new SqlCeParameter("@" + info.EntityFieldName, info.DBFieldType);

                            param.Value = this.GetValueFromFieldInfo(objectToSave, info);
                            sqlCeCommand.Parameters.Add(param);
                        }

                        IxtedexRepository.Instance.ExecuteNonQuery(sqlCeCommand);

                    }
                }
            }
            catch (Exception)
            {                
                throw;

            }
        }


        /// <summary>
        /// Produces the value to store for one mapped property: image properties become PNG bytes,
        /// and everything else is returned as the property holds it.
        /// </summary>
        private object GetValueFromFieldInfo(T objectToSave, FieldMappingInformation fieldInfo)
        {
            if (fieldInfo.DBFieldType == SqlDbType.Image)
            {
                // A property holding DBNull or null is stored as DBNull.Value, so the column
                // receives NULL.
                if (objectToSave.GetPropValue(fieldInfo.EntityFieldName) != DBNull.Value)
                {
                    Image propValue = (Image)objectToSave.GetPropValue(fieldInfo.EntityFieldName);
                    if (propValue != null)
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // Images are always encoded as PNG, whatever format they were loaded
                            // from.
                            propValue.Save(ms, ImageFormat.Png);
                            return ms.ToArray();
                        }
                    }
                }
                return DBNull.Value;
            }
            else
            {
                return objectToSave.GetPropValue(fieldInfo.EntityFieldName);
            }
        }




        /// <summary>
        /// Deletes the rows matching a raw WHERE fragment; a null or empty whereClause deletes
        /// every row in the table.
        /// </summary>
        public void DeleteAll(string whereClause)
        {
            try
            {
                using (SqlCeConnection sqlConnection = IxtedexRepository.Instance.GetSqlConnection())
                {
                    using (SqlCeCommand sqlCeCommand = sqlConnection.CreateCommand())
                    {
                        sqlCeCommand.CommandType = CommandType.Text;
                        sqlCeCommand.CommandText = "DELETE " + this.GetTableName();
                        if (!string.IsNullOrEmpty(whereClause))
                        {
                            sqlCeCommand.CommandText += " WHERE " + whereClause;
                        }

                        IxtedexRepository.Instance.ExecuteNonQuery(sqlCeCommand);
                    }
                }

            }
            catch (Exception)
            {

                throw;

            }
        }

        /// <summary>
        /// Deletes the single row whose key column equals id; an id with no row deletes nothing.
        /// </summary>
        public void Delete(int id)
        {
            try
            {
                using (SqlCeConnection sqlConnection = IxtedexRepository.Instance.GetSqlConnection())
                {
                    FieldMappingInformation primaryKeyInformation = this.GetMappingInformation().FirstOrDefault(c => c.IsPrimaryKey);

                    if(primaryKeyInformation==null)
                        throw new Exception("Please specify a primary key in the DAO Object");


                    using (SqlCeCommand sqlCeCommand = sqlConnection.CreateCommand())
                    {
                        sqlCeCommand.CommandType = CommandType.Text;
                        sqlCeCommand.CommandText = "DELETE FROM " + this.GetTableName() + " WHERE " + primaryKeyInformation.DBFieldName + " = @" + primaryKeyInformation.EntityFieldName;
                        sqlCeCommand.Parameters.Add(new SqlCeParameter("@" + primaryKeyInformation.EntityFieldName, id));

                        IxtedexRepository.Instance.ExecuteNonQuery(sqlCeCommand);
                    }
                }

            }
            catch (Exception)
            {
                throw;

            }
        }


        /// <summary>
        /// Writes all elements through SqlCeBulkCopy, including the key column, since every mapping
        /// becomes a DataTable column.
        /// </summary>
        public void BulkInsert(List<T> elements)
        {
            int i = 0;

            int allToDo = elements.Count;
            DataTable dTable = new DataTable(this.GetTableName());

            foreach(FieldMappingInformation info in this.GetMappingInformation()){
                // The column type is taken from the TypeCode name, e.g. TypeCode.Int32 gives
                // Type.GetType("System.Int32").
                dTable.Columns.Add(new DataColumn(info.DBFieldName, Type.GetType("System." + info.EntityFieldType)));
            }

            int count = 0;

            foreach (T element in elements)
            {
                DataRow row = dTable.NewRow();

                foreach (FieldMappingInformation info in this.GetMappingInformation())
                {
                    row[info.DBFieldName] = this.GetValueFromFieldInfo(element, info);
                }
                dTable.Rows.Add(row);
                count++;
                // Every 500 rows the table is written and emptied, so memory holds at most 500
                // pending rows; e.g. 1,234 elements are written as 500, 500 and then 234.
                if (count == 500)
                {
                    // Each batch opens its own bulk copy from the repository's connection string
                    // rather than a shared connection.
                    using (var sqlBulk = new SqlCeBulkCopy(IxtedexRepository.Instance.GetConnectionString))
                    {
                        sqlBulk.DestinationTableName = this.GetTableName();                        
                        sqlBulk.WriteToServer(dTable); 
                    }
                    // Clearing only the rows keeps the column schema for the next batch.
                    dTable.Rows.Clear();                    
                    count = 0;
                }

                i++;
                // Progress text is updated once per element, counting from 1 up to allToDo.
                IxtedexUITools.SetStatusText("Item : " + i + "/" + allToDo);
            }

            // Writes the final partial batch; nothing more is written when the count was an exact
            // multiple of 500.
            if (dTable.Rows.Count>0)
            {
                using (var sqlBulk = new SqlCeBulkCopy(IxtedexRepository.Instance.GetConnectionString))
                {

                    sqlBulk.DestinationTableName = this.GetTableName();
                    sqlBulk.WriteToServer(dTable);
                }
            }
        }



    }
}
