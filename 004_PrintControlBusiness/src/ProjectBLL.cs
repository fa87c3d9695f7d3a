/*
 * Manages projects and the links between projects and users through one shared generic data-access
 * object. Every lookup except GetProjectByID loads the whole entity list and filters it in memory,
 * so a query by name or by user reads the full table each time. Saving a project's users first
 * deletes its existing links and then inserts one new row per ID, so the saved list replaces the
 * old set.
 */
using System;
using System.Collections.Generic;
using PrintControl.Entity;
using System.Linq;
using PrintControl.Dal;

namespace PrintControl.Business
{
    public class ProjectBLL
    {
        private static readonly ICommonDal CommonDal = new CommonDal();

        #region project

        public static List<ProjectInfoEntity> GetProjects()
        {
            return CommonDal.GetEntityList<ProjectInfoEntity>();
        }

        public static ProjectInfoEntity GetProjectByID(string id)
        {
            return CommonDal.GetEntityByKey<ProjectInfoEntity>(id);
        }

        public static ProjectInfoEntity GetProjectByName(string name)
        {
            // Compares names case-insensitively by upper-casing both sides and returns null when
            // nothing matches; a null name, or a stored null ProjectName, throws once a comparison
            // runs.
            return (from q in GetProjects() where q.ProjectName.ToUpper() == name.ToUpper() select q).FirstOrDefault();
        }

        public static void DeleteProjectByID(string projectID)
        {
            // Looks the project up first so the data layer gets the entity; for an unknown ID,
            // whatever GetProjectByID returns is passed on.
            CommonDal.DeleteEntity<ProjectInfoEntity>(GetProjectByID(projectID));
        }

        public static void DeleteProjectUsersByID(string projectID)
        {
            // Removes link rows one at a time and leaves the project row itself in place.
            GetProjectUsersByProjectID(projectID).ForEach(delegate(ProjectUsersEntity q)
                         {
                             CommonDal.DeleteEntity(q);
                         });
        }

        public static void DeleteProjectUsersByUserID(int userID)
        {
            GetProjectUsersByUserID(userID).ForEach(delegate(ProjectUsersEntity q)
            {
                CommonDal.DeleteEntity(q);
            });
        }

        public static void SaveProject(ProjectInfoEntity projectInfoEntity)
        {
            CommonDal.SaveEntity(projectInfoEntity);
        }

        /// <summary>
        /// The project's users are replaced by the selected ones; each row records who saved it,
        /// from where and when.
        /// </summary>
        public static void SaveProjectUser(string projectID, List<int> userIds, string updateBy, string updateIP)
        {
            // Because nothing is deduplicated, an ID that appears twice in userIds gets two rows,
            // each keyed by a fresh 32-character upper-case GUID.
            DeleteProjectUsersByID(projectID);
            foreach (int userId in userIds)
            {
                CommonDal.InsertEntity(new ProjectUsersEntity
                {
                    ProjectUserID = Guid.NewGuid().ToString("N").ToUpper(),
                    ProjectID = projectID,
                    UserID = userId,
                    SiteID = string.Empty,
                    UpdateBy = updateBy,
                    UpdateIP = updateIP,
                    UpdateDttm = DateTime.Now
                });
            }
        }

        #endregion

        public static List<ProjectUsersEntity> GetProjectUsersByProjectID(string projectID)
        {
            return (from q in CommonDal.GetEntityList<ProjectUsersEntity>() where q.ProjectID == projectID select q).ToList<ProjectUsersEntity>();
        }

        public static List<ProjectUsersEntity> GetProjectUsersByUserID(int userID)
        {
            return (from q in CommonDal.GetEntityList<ProjectUsersEntity>() where q.UserID == userID select q).ToList<ProjectUsersEntity>();
        }

        public static List<UsersEntity> GetUserByProjectID(string projectID)
        {
            // Resolves each link through UsersBLL.GetUserByID, so a user linked twice appears
            // twice here, unlike GetUserIdsByProjectID, which applies Distinct.
            var users = new List<UsersEntity>();
            (from q in CommonDal.GetEntityList<ProjectUsersEntity>() where q.ProjectID == projectID select q).ToList<ProjectUsersEntity>().ForEach(q => users.Add(UsersBLL.GetUserByID(q.UserID)));
            return users;
        }

        public static List<int> GetUserIdsByProjectID(string projectID)
        {
            return (from q in CommonDal.GetEntityList<ProjectUsersEntity>() where q.ProjectID == projectID select q.UserID).Distinct().ToList();           
        }

        public static List<string> GetProjectNamesByUserId(int userId)
        {
            // Distinct project IDs are resolved one by one; if GetProjectByID returns null for a
            // link to a removed project, reading ProjectName throws.
            return (from q in
                        (from q in CommonDal.GetEntityList<ProjectUsersEntity>() where q.UserID == userId select q.ProjectID)
                        .Distinct()
                    select GetProjectByID(q).ProjectName).ToList();
        }

        public static List<ProjectInfoEntity> GetProjectByUserId(int userId)
        {
            // Same lookup as GetProjectNamesByUserId, but it returns the entities, so a null from
            // GetProjectByID lands in the list instead of throwing.
            return (from q in
                        (from q in CommonDal.GetEntityList<ProjectUsersEntity>() where q.UserID == userId select q.ProjectID)
                        .Distinct()
                    select GetProjectByID(q)).ToList();
        }
    }
}
