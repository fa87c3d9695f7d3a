/*
 * Holds one connection provider, created from DALFactory when the class is first used, and passes
 * every get and set call straight to it.
 */
using System.Data.Common;
using PrintControl.DAL;
using System;

namespace PrintControl.Business
{
    public class ConnBLL
    {
        private static readonly IConn Conn = DALFactory.CreateConn();

        public static DbConnection GetConn()
        {
            return Conn.GetConn();
        }

        public static void SetDbConnection(String connStr)
        {
            Conn.SetDbConnection(connStr);
        }
    }
}
