/*
 * Reads and writes project rows and project-to-user links through ODBC, opening a new connection
 * for each call. SQL text and row mappers come from inherited ProjectSql members. Lookups append a
 * WHERE clause with one positional placeholder and return the first mapped row or null. Writes
 * pass a parameter array built in a fixed field order, and project inserts and updates share
 * InitParameters, so both statements must take their placeholders in that order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Odbc;
using PrintControl.DAL;
using PrintControl.Entity;
namespace PrintControl.MySqlDAL
{
    /// <summary>
    /// Implements IProjectDAL using the SQL texts and the two reader mappers inherited from
    /// ProjectSql.
    /// </summary>
    public class ProjectDAL : ProjectSql, IProjectDAL
    {
        #region Public Methods

        /// <summary>
        /// Returns all project rows with no filter and no ORDER BY, so the row order is whatever
        /// the database yields.
        /// </summary>
        public List<ProjectInfoEntity> GetProject()
        {
            StringBuilder strSqlBud = new StringBuilder(Select);


            List<ProjectInfoEntity> list;

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // Mapping happens before the using block ends, because closing the connection also
                // closes the reader.
                OdbcDataReader dr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSqlBud.ToString());
                list = GetProjectFromDataReader(dr);
            }

            return list;
        }

         public ProjectInfoEntity GetProjectByID(string projectID)
        {
            StringBuilder strSqlBud = new StringBuilder(Select);

            // Bare placeholder: the provider binds by position, so the parameter name below is
            // never matched against the SQL. The inherited Select text must end in whitespace for
            // this clause to attach.
            strSqlBud.Append("WHERE ProjectID=? ");

            OdbcParameter param =
                    new OdbcParameter("?ProjectID", projectID);


            List<ProjectInfoEntity> list;
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader dr =
                    OdbcHelper.ExecuteReader(conn, CommandType.Text, strSqlBud.ToString(), new OdbcParameter[] {param});
                list = GetProjectFromDataReader(dr);
            }
            
            // Returns the first row or null; with no ORDER BY, which row wins when several share
            // the ID is not fixed.
            if (list.Count != 0)
            {
                return list[0];
            }

            return null;
        }

        /// <summary>
        /// Same lookup as by ID but on ProjectName; duplicate names return an unspecified one of
        /// the matches, and no match gives null.
        /// </summary>
        public ProjectInfoEntity GetProjectByName(string peojectName)
        {
            StringBuilder strSqlBud = new StringBuilder(Select);

            strSqlBud.Append("WHERE ProjectName=? ");

            OdbcParameter param =
                    new OdbcParameter("?ProjectName", peojectName);


            List<ProjectInfoEntity> list;
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader dr =
                    OdbcHelper.ExecuteReader(conn, CommandType.Text, strSqlBud.ToString(), new OdbcParameter[] {param});
                list = GetProjectFromDataReader(dr);
            }
            
            if (list.Count != 0)
            {
                return list[0];
            }

            return null;
        }

        /// <summary>
        /// Uses the same parameter list as the update, so InsertMySql must accept all thirteen
        /// values in InitParameters order, with ProjectID last.
        /// </summary>
        public void InsertProject(ProjectInfoEntity projectInfoEntity)
        {
            StringBuilder strSqlBud = new StringBuilder(InsertMySql);

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSqlBud.ToString(), InitParameters(projectInfoEntity).ToArray());
            }
            
        }

        /// <summary>
        /// The row to change is picked by ProjectID, passed last to meet a trailing WHERE
        /// placeholder.
        /// </summary>
        public void UpdateProject(ProjectInfoEntity projectInfoEntity)
        {
            StringBuilder strSqlBud = new StringBuilder(UpdateMySql);

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSqlBud.ToString(), InitParameters(projectInfoEntity).ToArray());
            }        
        }

        /// <summary>
        /// Passes projectId as the single positional value for the inherited DeleteMySql text.
        /// </summary>
        public void DeleteProject(string projectId)
        {
            StringBuilder strSqlBud = new StringBuilder(DeleteMySql);
            OdbcParameter param = new OdbcParameter("?ProjectID", projectId);

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSqlBud.ToString(), new OdbcParameter[] { param });
            }
        }

        /// <summary>
        /// Loads all project-user links through SelectProjectUserSql and the separate user mapper.
        /// </summary>
        public List<ProjectUsersEntity> GetProjectUser()
        {
            StringBuilder strSqlBud = new StringBuilder(SelectProjectUserSql);

            List<ProjectUsersEntity> list;
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader dr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSqlBud.ToString());
                list = GetProjectUserFromDataReader(dr);
            }

            return list;
        }

        /// <summary>
        /// Values are bound in InitParametersForProjectUser order, ProjectUserID first, and
        /// InsertProjectUserMySql must follow that order.
        /// </summary>
        public void InsertProjectUser(ProjectUsersEntity projectUsersEntity)
        {
            StringBuilder strSqlBud = new StringBuilder(InsertProjectUserMySql);

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSqlBud.ToString(), InitParametersForProjectUser(projectUsersEntity).ToArray());
            }         
        }

        /// <summary>
        /// Takes the link's own ProjectUserID, not a project or user ID.
        /// </summary>
        public void DeleteProjectUser(string projectUserID)
        {
            StringBuilder strSqlBud = new StringBuilder(DeleteProjectUserMySql);
            OdbcParameter param = new OdbcParameter("?ProjectUserID", projectUserID);

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSqlBud.ToString(), new OdbcParameter[] { param });
            }         
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds thirteen values in a fixed order shared by insert and update; ProjectID is the
        /// 13th so that an update can use it in its WHERE clause. Changing the order here requires
        /// the same change in both SQL texts, or values land in the wrong columns.
        /// </summary>
        private List<OdbcParameter> InitParameters(ProjectInfoEntity projectInfoEntity)
        {
            List<OdbcParameter> list = new List<OdbcParameter>();

            list.Add(new OdbcParameter("?ProjectName", projectInfoEntity.ProjectName));
            list.Add(new OdbcParameter("?ProjectDesc", projectInfoEntity.ProjectDesc));
            list.Add(new OdbcParameter("?Status", projectInfoEntity.Status));
            list.Add(new OdbcParameter("?IsDeleted", projectInfoEntity.IsDeleted));
            list.Add(new OdbcParameter("?UsersCount", projectInfoEntity.UsersCount));
            list.Add(new OdbcParameter("?TotalJobs", projectInfoEntity.TotalJobs));
            list.Add(new OdbcParameter("?TotalPages", projectInfoEntity.TotalPages));
            list.Add(new OdbcParameter("?TotalCost", projectInfoEntity.TotalCost));
            list.Add(new OdbcParameter("?SiteID", projectInfoEntity.SiteID));
            list.Add(new OdbcParameter("?UpdateBy", projectInfoEntity.UpdateBy));
            list.Add(new OdbcParameter("?UpdateIP", projectInfoEntity.UpdateIP));
            list.Add(new OdbcParameter("?UpdateDttm", projectInfoEntity.UpdateDttm));
            list.Add(new OdbcParameter("?ProjectID", projectInfoEntity.ProjectID));          


            return list;
        }

        /// <summary>
        /// Builds seven values with ProjectUserID first, so the caller supplies the link's ID
        /// rather than this method generating it.
        /// </summary>
        private List<OdbcParameter> InitParametersForProjectUser(ProjectUsersEntity projectUsersEntity)
        {
            List<OdbcParameter> list = new List<OdbcParameter>();

            list.Add(new OdbcParameter("?ProjectUserID", projectUsersEntity.ProjectUserID));
            list.Add(new OdbcParameter("?ProjectID", projectUsersEntity.ProjectID));
            list.Add(new OdbcParameter("?UserID", projectUsersEntity.UserID));
            list.Add(new OdbcParameter("?SiteID", projectUsersEntity.SiteID));
            list.Add(new OdbcParameter("?UpdateBy", projectUsersEntity.UpdateBy));
            list.Add(new OdbcParameter("?UpdateIP", projectUsersEntity.UpdateIP));
            list.Add(new OdbcParameter("?UpdateDttm", projectUsersEntity.UpdateDttm));

            return list;
        }



        #endregion
    }
}
