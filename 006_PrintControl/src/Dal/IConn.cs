/*
 * Declares how a DbConnection is obtained, set from a connection string, opened and closed.
 */
namespace PrintControl.DAL
{
    using System.Data.Common;

    public interface IConn
    {
        DbConnection GetConn();
        void OpenConnection();
        void CloseConnection();
        void SetDbConnection(string connStr);
    }
}
