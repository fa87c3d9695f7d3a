/*
 * Declares data access for groups: list, lookup by ID or name, insert, update and delete.
 */
namespace PrintControl.DAL
{
    using PrintControl.Entity;
    using System.Collections.Generic;
    using System.Data.Common;

    public interface IGroupsDAL
    {
        List<GroupsEntity> GetGroups();
        GroupsEntity GetGroupByID(int id);
        /// <summary>
        /// Overload that runs the lookup on a connection the caller supplies.
        /// </summary>
        GroupsEntity GetGroupByID(int id, DbConnection conn);
        GroupsEntity GetGroupByName(string name);
        int InsertGroup(GroupsEntity groupsEntity);
        int UpdateGroup(GroupsEntity groupsEntity);
        void DeleteGroup(int id);
    }
}
