/*
 * Provides static business-layer entry points for user agent records. Every method forwards its
 * arguments to one shared UserAgentsDal instance and returns that result unchanged, with no
 * validation or caching here. DeleteUserAgents is the only method with logic of its own: it loops
 * over a list of ids and deletes each one separately.
 */
using System.Collections.Generic;
using PrintControl.BO;
using PrintControl.Common.DataStructure;
using PrintControl.Dal;
using PrintControl.Entity;

namespace PrintControl.Business
{
    public class UserAgentsBLL : AbstractBLL
    {
        /// <summary>
        /// One DAL instance, created with the class, serves every call.
        /// </summary>
        static readonly IUserAgentsDal UserAgentsDal = new UserAgentsDal();
		static readonly ICommonDal CommonDal = new CommonDal();

        public static UserAgentsEntity GetUserAgentsByAgentId(int agentId)
        {
            return UserAgentsDal.GetUserAgentsByAgentId(agentId);
        }

        public static void UpdateUserAgents(UserAgentsEntity userAgentsEntity)
        {
            UserAgentsDal.UpdateUserAgents(userAgentsEntity);
        }

        public static void InsertUserAgents(UserAgentsEntity userAgentsEntity)
        {
            UserAgentsDal.InsertUserAgents(userAgentsEntity);
        }

        public static void DeleteUserAgentsByAgentId(int agentId)
        {
            UserAgentsDal.DeleteUserAgentsByAgentId(agentId);
        }

        /// <summary>
        /// The returned int comes straight from the DAL, with no further check.
        /// </summary>
        public static int DeleteAllUserAgents()
        {
            return UserAgentsDal.DeleteAllUserAgents();
        }

        public static int DeleteAllUserAgentsByAgentUserId(int agentUserId)
        {
            return UserAgentsDal.DeleteAllUserAgentsByAgentUserId(agentUserId);
        }

        public static int DeleteAllUserAgentsByUserId(int userId)
        {
            return UserAgentsDal.DeleteAllUserAgentsByUserId(userId);
        }

        public static List<UserAgentsEntity> GetUserAgentsByUserId(int userId)
        {
            return UserAgentsDal.GetUserAgentsByUserId(userId);
        }

        public static List<UserAgentsEntity> GetUserAgentsByAgentUserId(int agentUserId)
        {
            return UserAgentsDal.GetUserAgentsByAgentUserId(agentUserId);
        }

        /// <summary>
        /// These return UsersEntity rows rather than agent link records. The DAL decides which
        /// users are included.
        /// </summary>
        public static List<UsersEntity> GetUsersEntitiesWithAgentsByUserId(int userId)
        {
            return UserAgentsDal.GetUsersEntitiesWithAgentsByUserId(userId);
        }

        public static List<UsersEntity> GetUsersEntitiesWithAgentsByAgentUserId(int agentUserId)
        {
            return UserAgentsDal.GetUsersEntitiesWithAgentsByAgentUserId(agentUserId);
        }

        /// <summary>
        /// UserAgentsData rows come back as the DAL builds them; this class adds no filtering or
        /// ordering.
        /// </summary>
        public static List<UserAgentsData> GetAllUserAgentsDatasByUserId(int UserId)
        {
            return UserAgentsDal.GetAllUserAgentsDatasByUserId(UserId);
        }

        public static List<UserAgentsData> GetAllUserAgentsDatasByAgentUserId(int AgentUserId)
        {
            return UserAgentsDal.GetAllUserAgentsDatasByAgentUserId(AgentUserId);
        }

        public static List<UserAgentsData> GetAllUserAgentsDatas()
        {
            return UserAgentsDal.GetAllUserAgentsDatas();
        }

		/// <summary>
		/// Each id becomes a separate DAL delete call, in list order. An empty list makes no calls,
		/// and an exception stops the loop at that id.
		/// </summary>
		public static void DeleteUserAgents(List<int> userAgentsIds)
		{
			userAgentsIds.ForEach(DeleteUserAgentsByAgentId);
		}
    }
}
