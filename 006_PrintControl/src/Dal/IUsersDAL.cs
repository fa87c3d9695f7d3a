/*
 * Declares the data-access contract for user records: listing all users, looking one up by id or
 * name, and inserting, updating or deleting one.
 */
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;
using PrintControl.Entity;
using PrintControl.Common;
namespace PrintControl.DAL
{
    public interface IUsersDAL
    {
        List<UsersEntity> GetUsers();
        UsersEntity GetUserByID(int id);
        UsersEntity GetUserByName(string name);
        /// <summary>
        /// This overload takes a connection from the caller, unlike the one above.
        /// </summary>
        UsersEntity GetUserByName(string name, DbConnection conn);
        int InsertUser(UsersEntity usersEntity);
        int UpdateUser(UsersEntity usersEntity);
        void DeleteUser(int id);
    }
}
