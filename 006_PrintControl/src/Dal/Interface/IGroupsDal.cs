/*
 * Declares group queries only: full lists, one sorted by group name, a count, and single groups by
 * id or name. It also gives lists by config id, by parent group id (passed as a string), or by a
 * Param filter list with a topNum.
 */
using System;
using System.Collections.Generic;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for user groups; implemented by GroupsDal.
    /// </summary>
    public interface IGroupsDal
    {
        List<GroupsEntity> GetGroups();
        List<GroupsEntity> GetGroupsOrderByGroupName();
        int GetGroupsCount();
        GroupsEntity GetGroupsByGroupId(int groupid);
        List<GroupsEntity> GetGroupsByConfigId(int configId);
        List<GroupsEntity> GetGroupsByParentGroupId(string parentGroupId);
        GroupsEntity GetGroupByName(string name);
        List<GroupsEntity> GetGroupsByFilter(List<Param> filters, int topNum);
    }
}
