/*
 * Declares user-agent records by agent id, user id or agent user id: single reads, update and
 * insert, several deletes, and joined views returned as UsersEntity or UserAgentsData rows.
 */
using System;
using System.Collections.Generic;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for user agents (users acting for other users); implemented by UserAgentsDal.
    /// </summary>
    public interface IUserAgentsDal
    {
        UserAgentsEntity GetUserAgentsByAgentId(int agentId);
        void UpdateUserAgents(UserAgentsEntity userAgentEntity);
        void InsertUserAgents(UserAgentsEntity userAgentEntity);
        /// <summary>
        /// The four deletes return an int, unlike the void update and insert.
        /// </summary>
        int DeleteAllUserAgents();
        int DeleteUserAgentsByAgentId(int agentId);
        int DeleteAllUserAgentsByAgentUserId(int agentUserId);
        int DeleteAllUserAgentsByUserId(int userId);
        List<UserAgentsEntity> GetUserAgentsByUserId(int userId);
        List<UserAgentsEntity> GetUserAgentsByAgentUserId(int agentUserId);
        /// <summary>
        /// These two return the users themselves rather than UserAgentsEntity links.
        /// </summary>
        List<UsersEntity> GetUsersEntitiesWithAgentsByUserId(int userId);
        List<UsersEntity> GetUsersEntitiesWithAgentsByAgentUserId(int agentUserId);
        /// <summary>
        /// UserAgentsData comes from PrintControl.Common.DataStructure, not the entity namespace.
        /// </summary>
        List<UserAgentsData> GetAllUserAgentsDatas();
        List<UserAgentsData> GetAllUserAgentsDatasByUserId(int UserId);
        List<UserAgentsData> GetAllUserAgentsDatasByAgentUserId(int AgentUserId);
    }
}
