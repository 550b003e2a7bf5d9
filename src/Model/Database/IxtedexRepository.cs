/*
 * Keeps one SQL Server Compact connection for the app behind a singleton created on first access.
 * Construction asks a builder to create the database if it does not exist and keeps the connection
 * string it returns. It then hands an opened connection to the builder to update the database.
 * GetSqlConnection returns that shared connection, rebuilding it when it has been disposed or
 * reports no database, and opening it when closed; a Disposed handler clears the cached field.
 */
using System;
using System.Data;

using System.Data.SqlServerCe;

namespace Ixtedex.Mobile.App.Model.Database
{
    /// <summary>
    /// Manages the Database and its connection
    /// </summary>
    public class IxtedexRepository
    {
        private static IxtedexRepository _instance;
        private readonly object _sync = new object();
        // Database connection
        private SqlCeConnection m_SqlCnx = null;

        /// <summary>
        /// Database connection string
        /// </summary>
        private string ConnexionString { get; set; }

        public static IxtedexRepository Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new IxtedexRepository();
                }
                return _instance;
            }
        }

        private IxtedexRepository()
        {
            var builder = new IxtedexRepositoryBuilder();
            // The connection string must be stored before the next line, because GetSqlConnection
            // builds the connection from it.
            this.ConnexionString = builder.CreateIfNotExists();
            builder.UpdateDatabase(this.GetSqlConnection());
        }

        /// <summary>
        /// Returns the open database connection
        /// </summary>
        public SqlCeConnection GetSqlConnection()
        {
            try
            {
                // Creation, rebuild and opening run under one lock so concurrent callers do not
                // each create or open their own connection.
                lock (_sync)
                {
                    if (m_SqlCnx == null)
                    {
                        m_SqlCnx = new SqlCeConnection(this.ConnexionString);
                        m_SqlCnx.Disposed += new EventHandler(m_SqlCnx_Disposed);
                    }
                    
                    // A connection that reports no database is disposed and replaced rather than
                    // reused.
                    if (m_SqlCnx.Database == null)
                    {
                        m_SqlCnx.Dispose();
                        m_SqlCnx = new SqlCeConnection(this.ConnexionString);
                        m_SqlCnx.Disposed += new EventHandler(m_SqlCnx_Disposed);

                    }   
                    
                    if (m_SqlCnx.State != ConnectionState.Open)
                    {
                        m_SqlCnx.ConnectionString = this.ConnexionString;
                        m_SqlCnx.Open();
                    }
                }

                return m_SqlCnx;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// return The connection's ConnectionString
        /// </summary>
        public string GetConnectionString
        {
            get { return this.ConnexionString; }
        }



        void m_SqlCnx_Disposed(object sender, EventArgs e)
        {
            // Clearing the field makes the next GetSqlConnection build a fresh connection instead
            // of handing out the disposed one.
            m_SqlCnx = null;

            // Forces a collection and waits for finalizers, then collects again so objects
            // released by those finalizers are reclaimed too.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            
        }

        /// <summary>
        /// Execute a sql delete, insert or update statement
        /// </summary>
        /// <param name="cmd">SqlCommand</param>
        /// <returns>an int value that contains the number of rows updated</returns>
        public int ExecuteNonQuery(SqlCeCommand cmd)
        {
            // The command runs on whatever connection it already carries; none is attached here.
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Execute a sql "select" statement.
        /// </summary>
        /// <param name="cmd">SqlCommand</param>
        /// <returns>A SqlCeDataReader</returns>
        public SqlCeDataReader ExecuteReader(SqlCeCommand cmd)
        {
            return cmd.ExecuteReader();
        }
    }
}
