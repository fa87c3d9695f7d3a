/*
 * Builds OLE DB connections from the connection string shared through OleDbHelper.ConnStr, which
 * SetDbConnection replaces; this class does not support opening or closing connections itself.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using PrintControl.DAL;

namespace PrintControl.AccessDAL
{
    public class Conn : IConn
    {
        public DbConnection GetConn()
        {
            // The new connection starts closed, so the caller must open and dispose it.
            OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr);
            return conn;
        }

        public void OpenConnection()
        {
            throw new NotSupportedException();
        }

        public void CloseConnection()
        {
            throw new NotSupportedException();
        }

        public void SetDbConnection(string connStr)
        {
            // Every later GetConn call uses this string.
            OleDbHelper.ConnStr = connStr;
        }
    }
}
