using System;
using PrintControl.DAL;

namespace PrintControl.MySqlDAL
{
    public class Conn:IConn
    {
         /// <summary>
         /// Each call builds a new, unopened ODBC connection from the shared static connection
         /// string; it isn't kept here, so the caller must open and dispose it.
         /// </summary>
         public System.Data.Common.DbConnection GetConn()
         {
             System.Data.Odbc.OdbcConnection conn = new System.Data.Odbc.OdbcConnection(OdbcHelper.ConnStr);
             return conn;
         }


         public void OpenConnection()
         {
             throw new NotImplementedException();
         }

         public void CloseConnection()
         {
             throw new NotImplementedException();
         }

        /// <summary>
        /// This changes the static string for every instance, so only connections created later use
        /// it.
        /// </summary>
        public void SetDbConnection(string connStr)
        {
            OdbcHelper.ConnStr = connStr;
        }
    }
}
