/*
 * Reads and writes projects and the links between projects and users in SQL Server. The SQL text
 * and the reader-to-entity mapping come from the ProjectSql base class; each method here copies
 * one of those strings, may append a WHERE clause, binds parameters and runs it through SqlHelper
 * on a new connection that the using block disposes. Single-project lookups reuse the list mapper
 * and then take the first element or null. Insert and update share one parameter builder, so the
 * base SQL strings must use its placeholder names.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Data.Common;
using PrintControl.DAL;
using PrintControl.Entity;

namespace PrintControl.SQLServerDAL
{
    /// <summary>
    /// Inherits the SQL strings Select, Insert, Update, Delete, SelectProjectUserSql,
    /// InsertProjectUserSql and DeleteProjectUserSql and the two mapping methods from ProjectSql,
    /// and implements IProjectDAL.
    /// </summary>
    public class ProjectDAL : ProjectSql, IProjectDAL
    {
        /// <summary>
        /// Get all of the projects
        /// </summary>
        /// <returns></returns>
        public List<ProjectInfoEntity> GetProject()
        {
            StringBuilder strSql = new StringBuilder(Select);

            List<ProjectInfoEntity> projectsEntity;

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dataReader = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());
                // The mapping runs inside the using block because the reader needs the connection
                // still open while rows are read.
                projectsEntity = base.GetProjectFromDataReader(dataReader);
            }

            return projectsEntity;
        }

        /// <summary>
        /// GetProjectByID
        /// </summary>
        /// <param name="projectID"></param>
        /// <returns></returns>
        public ProjectInfoEntity GetProjectByID(string projectID)
        {
            StringBuilder strSql = new StringBuilder(Select);
            // The appended text starts with WHERE and no leading space, so Select must end with
            // whitespace for the combined SQL to parse.
            strSql.Append("WHERE ProjectID=@ProjectID ");

            SqlParameter parameter1 = new SqlParameter("@ProjectID", projectID);

            List<ProjectInfoEntity> projectsEntity;

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dataReader = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), parameter1);
                projectsEntity = base.GetProjectFromDataReader(dataReader);
            }
            // The mapper returns a list; an empty one means no project had that ID, so null is
            // returned instead of throwing on index 0.
            if (projectsEntity.Count != 0)
            {
                return projectsEntity[0];
            }
            return null;
        }

        /// <summary>
        /// GetProjectByName
        /// </summary>
        /// <param name="peojectName"></param>
        /// <returns></returns>
        public ProjectInfoEntity GetProjectByName(string peojectName)
        {
            StringBuilder strSql = new StringBuilder(Select);
            // Looks up by ProjectName; the name parameter is spelled peojectName but is bound as
            // @ProjectName.
            strSql.Append("WHERE ProjectName=@ProjectName ");

            SqlParameter parameter1 = new SqlParameter("@ProjectName", peojectName);

            List<ProjectInfoEntity> projectsEntity;

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dataReader = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), parameter1);
                projectsEntity = base.GetProjectFromDataReader(dataReader);
            }
            // If several projects share the name, only the first one mapped is returned.
            if (projectsEntity.Count != 0)
            {
                return projectsEntity[0];
            }
            return null;
        }

        /// <summary>
        /// InsertProject
        /// </summary>
        /// <param name="projectInfoEntity"></param>
        public void InsertProject(ProjectInfoEntity projectInfoEntity)
        {
            StringBuilder strSql = new StringBuilder(Insert);

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // InitParameters builds 13 parameters; the Insert text must use these exact names,
                // and any it does not use are still sent.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), InitParameters(projectInfoEntity).ToArray());
            }
        }

        /// <summary>
        /// UpdateProject
        /// </summary>
        /// <param name="projectInfoEntity"></param>
        public void UpdateProject(ProjectInfoEntity projectInfoEntity)
        {
            StringBuilder strSql = new StringBuilder(Update);
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Uses the same 13 parameters as InsertProject, including @ProjectID, so the
                // Update text must take its row key from that parameter.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), InitParameters(projectInfoEntity).ToArray());
            }
        }

        /// <summary>
        /// DeleteProject
        /// </summary>
        /// <param name="projectId"></param>
        public void DeleteProject(string projectId)
        {
            StringBuilder strSql = new StringBuilder(Delete);

            // Only @ProjectID is bound, so the Delete text must reference no other parameter.
            SqlParameter parameter1 = new SqlParameter("@ProjectID", projectId);

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parameter1);
            }
        }

        /// <summary>
        /// Get all the project users
        /// </summary>
        /// <returns></returns>
        public List<ProjectUsersEntity> GetProjectUser()
        {
            StringBuilder strSql = new StringBuilder(SelectProjectUserSql);

            List<ProjectUsersEntity> projectUsersEntity;

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dataReader = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());
                // Rows are turned into entities by the base class mapper, which must match the
                // column order of SelectProjectUserSql.
                projectUsersEntity = base.GetProjectUserFromDataReader(dataReader);
            }

            return projectUsersEntity;
        }


        /// <summary>
        /// InsertProjectUser
        /// </summary>
        /// <param name="projectUsersEntity"></param>
        public void InsertProjectUser(ProjectUsersEntity projectUsersEntity)
        {
            StringBuilder strSql = new StringBuilder(InsertProjectUserSql);

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Sends the 7 parameters from InitParametersForProjectUser, so
                // InsertProjectUserSql must use these names.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), InitParametersForProjectUser(projectUsersEntity).ToArray());
            }
        }

        /// <summary>
        /// DeleteProjectUser
        /// </summary>
        /// <param name="projectUserID"></param>
        public void DeleteProjectUser(string projectUserID)
        {
            StringBuilder strSql = new StringBuilder(DeleteProjectUserSql);

            // Deletes by @ProjectUserID only; an ID that matches no row changes nothing and is not
            // reported.
            SqlParameter parameter1 = new SqlParameter("@ProjectUserID", projectUserID);

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parameter1);
            }
        }

        /// <summary>
        /// Shared by InsertProject and UpdateProject so both send the same parameter set; adding a
        /// column means adding its parameter here and its placeholder in both SQL strings.
        /// </summary>
        private List<SqlParameter> InitParameters(ProjectInfoEntity projectInfoEntity)
        {
            List<SqlParameter> parameters = new List<SqlParameter>()
            {
                new SqlParameter("@ProjectName",projectInfoEntity.ProjectName),
                new SqlParameter("@ProjectDesc",projectInfoEntity.ProjectDesc),
                new SqlParameter("@Status",projectInfoEntity.Status),
                new SqlParameter("@IsDeleted",projectInfoEntity.IsDeleted),
                new SqlParameter("@UsersCount",projectInfoEntity.UsersCount),
                new SqlParameter("@TotalJobs",projectInfoEntity.TotalJobs),
                new SqlParameter("@TotalPages",projectInfoEntity.TotalPages),
                new SqlParameter("@TotalCost",projectInfoEntity.TotalCost),
                new SqlParameter("@SiteID",projectInfoEntity.SiteID),
                new SqlParameter("@UpdateBy",projectInfoEntity.UpdateBy),
                new SqlParameter("@UpdateIP",projectInfoEntity.UpdateIP),
                new SqlParameter("@UpdateDttm",projectInfoEntity.UpdateDttm),
                new SqlParameter("@ProjectID",projectInfoEntity.ProjectID)
            };
            return parameters;
        }
        private List<SqlParameter> InitParametersForProjectUser(ProjectUsersEntity projectUsersEntity)
        {
            List<SqlParameter> parameters = new List<SqlParameter>()
            {
                 new SqlParameter("@ProjectUserID",projectUsersEntity.ProjectUserID),
                new SqlParameter("@ProjectID",projectUsersEntity.ProjectID),
                new SqlParameter("@UserID",projectUsersEntity.UserID),
                new SqlParameter("@SiteID",projectUsersEntity.SiteID),
                new SqlParameter("@UpdateBy",projectUsersEntity.UpdateBy),
                new SqlParameter("@UpdateIP",projectUsersEntity.UpdateIP),
                new SqlParameter("@UpdateDttm",projectUsersEntity.UpdateDttm)
            };
            return parameters;
        }
    }
}
