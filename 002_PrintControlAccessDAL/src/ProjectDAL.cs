/*
 * Reads and writes project rows and project-user link rows through OLE DB, using SQL texts
 * inherited from ProjectSql. Each public method opens its own connection from OleDbHelper.ConnStr
 * in a using block, runs one command through OleDbHelper, and lets the connection close when the
 * block ends. Queries turn the reader into entities with GetProjectFromDataReader or
 * GetProjectUserFromDataReader. Writes build their parameters with InitParameters or
 * InitParametersForProjectUser, whose order has to follow the placeholder order in the SQL.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;
using PrintControl.Common.AppLib;
using PrintControl.DAL;
using PrintControl.Entity;

namespace PrintControl.AccessDAL
{
    /// <summary>
    /// Implements IProjectDAL over OLE DB, taking the Select, Insert, Update and Delete texts and
    /// the project-user texts from the ProjectSql base class.
    /// </summary>
    public class ProjectDAL : ProjectSql, IProjectDAL
    {
        /// <summary>
        /// Returns the rows of the unfiltered Select text, mapped to entities.
        /// </summary>
        public List<ProjectInfoEntity> GetProject()
        {
            var sb = new StringBuilder(Select);

            List<ProjectInfoEntity> entites;
            using (var conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                var dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, sb.ToString());
                // The reader is mapped while still inside the using block because it needs the
                // open connection; only the finished list is kept once the connection is disposed.
                entites = GetProjectFromDataReader(dr);
            }
            return entites;
        }

        public ProjectInfoEntity GetProjectByID(string projectID)
        {
            var sb = new StringBuilder(Select);
            // The WHERE clause is joined directly to the Select text with no separator added here;
            // its trailing space leaves room for further clauses.
            sb.Append("WHERE ProjectID=@ProjectID ");
            var parm = new OleDbParameter("@ProjectID", projectID);
            List<ProjectInfoEntity> entites;
            using (var conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                var dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, sb.ToString(), parm);
                entites = GetProjectFromDataReader(dr);
            }
            // Only the first mapped row is returned; no match yields null, and any further rows
            // with the same ID are ignored.
            return entites.Count != 0 ? entites[0] : null;
        }

        public ProjectInfoEntity GetProjectByName(string peojectName)
        {
            var sb = new StringBuilder(Select);
            // Same lookup as GetProjectByID but on ProjectName, which may match several rows; the
            // caller gets the first row the reader returned, or null.
            sb.Append("WHERE ProjectName=@ProjectName ");
            var parm = new OleDbParameter("@ProjectName", peojectName);
            List<ProjectInfoEntity> entites;
            using (var conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                var dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, sb.ToString(), parm);
                entites = GetProjectFromDataReader(dr);
            }
            return entites.Count != 0 ? entites[0] : null;
        }

        public void InsertProject(ProjectInfoEntity projectInfoEntity)
        {
            var sb = new StringBuilder(Insert);

            using (var conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // Insert reuses the full parameter list built for updates, so the Insert text must
                // take its placeholders in that same order, with ProjectID last.
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, sb.ToString(), InitParameters(projectInfoEntity).ToArray());
            }
        }

        public void UpdateProject(ProjectInfoEntity projectInfoEntity)
        {
            var sb = new StringBuilder(Update);

            using (var conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // OLE DB binds parameters by position, not by name, so the Update text must use
                // InitParameters' order, with the ProjectID placeholder last.
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, sb.ToString(), InitParameters(projectInfoEntity).ToArray());
            }
        }

        public void DeleteProject(string projectId)
        {
            var sb = new StringBuilder(Delete);
            // Only the project ID is bound; project-user link rows are not touched here and are
            // removed through DeleteProjectUser.
            var parm = new OleDbParameter("@ProjectID", projectId);
            using (var conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, sb.ToString(), parm);
            }
        }

        public List<ProjectUsersEntity> GetProjectUser()
        {
            var sb = new StringBuilder(SelectProjectUserSql);
            List<ProjectUsersEntity> entites;
            using (var conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                var dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, sb.ToString());
                // Maps the unfiltered project-user query while the connection is still open, as in
                // GetProject.
                entites = GetProjectUserFromDataReader(dr);
            }
            return entites;
        }

        public void InsertProjectUser(ProjectUsersEntity projectUsersEntity)
        {
            var sb = new StringBuilder(InsertProjectUserSql);

            using (var conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, sb.ToString(), InitParametersForProjectUser(projectUsersEntity).ToArray());
            }
        }

        public void DeleteProjectUser(string projectUserID)
        {
            var sb = new StringBuilder(DeleteProjectUserSql);
            // The ID is bound without an explicit OleDbType, so its type is inferred from the
            // string value.
            var parm = new OleDbParameter("@ProjectUserID", projectUserID);
            using (var conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, sb.ToString(), parm);
            }
        }

        /// <summary>
        /// Builds the 13 parameters shared by Insert and Update: text fields as VarWChar, counts
        /// and cost as Numeric, and the timestamp as Date. ProjectID comes last so that a trailing
        /// WHERE placeholder lines up by position.
        /// </summary>
        private List<OleDbParameter> InitParameters(ProjectInfoEntity projectInfoEntity)
        {
            return new List<OleDbParameter> {
               new OleDbParameter("@ProjectName",projectInfoEntity.ProjectName){  OleDbType= OleDbType.VarWChar},
               new OleDbParameter("@ProjectDesc",projectInfoEntity.ProjectDesc){  OleDbType= OleDbType.VarWChar},
               new OleDbParameter("@Status",projectInfoEntity.Status){  OleDbType= OleDbType.VarWChar},
               new OleDbParameter("@IsDeleted",projectInfoEntity.IsDeleted){  OleDbType= OleDbType.VarWChar},
               new OleDbParameter("@UsersCount",projectInfoEntity.UsersCount){  OleDbType= OleDbType.Numeric},
               new OleDbParameter("@TotalJobs",projectInfoEntity.TotalJobs){  OleDbType= OleDbType.Numeric},
               new OleDbParameter("@TotalPages",projectInfoEntity.TotalPages){  OleDbType= OleDbType.Numeric},
               new OleDbParameter("@TotalCost",projectInfoEntity.TotalCost){  OleDbType= OleDbType.Numeric},
               new OleDbParameter("@SiteID",projectInfoEntity.SiteID){  OleDbType= OleDbType.VarWChar},
               new OleDbParameter("@UpdateBy",projectInfoEntity.UpdateBy){  OleDbType= OleDbType.VarWChar},
               new OleDbParameter("@UpdateIP",projectInfoEntity.UpdateIP){  OleDbType= OleDbType.VarWChar},
               new OleDbParameter("@UpdateDttm",projectInfoEntity.UpdateDttm){  OleDbType= OleDbType.Date},
               new OleDbParameter("@ProjectID",projectInfoEntity.ProjectID){  OleDbType= OleDbType.VarWChar}
            };
        }

        /// <summary>
        /// Builds the seven project-user parameters in the order InsertProjectUserSql expects.
        /// UserID is sent as Numeric, while the link ID and project ID are sent as text.
        /// </summary>
        private List<OleDbParameter> InitParametersForProjectUser(ProjectUsersEntity projectUsersEntity)
        {
            return new List<OleDbParameter> {
               new OleDbParameter("@ProjectUserID",projectUsersEntity.ProjectUserID){  OleDbType= OleDbType.VarWChar},
               new OleDbParameter("@ProjectID",projectUsersEntity.ProjectID){  OleDbType= OleDbType.VarWChar},
               new OleDbParameter("@UserID",projectUsersEntity.UserID){  OleDbType= OleDbType.Numeric},
               new OleDbParameter("@SiteID",projectUsersEntity.SiteID){  OleDbType= OleDbType.VarWChar},
               new OleDbParameter("@UpdateBy",projectUsersEntity.UpdateBy){  OleDbType= OleDbType.VarWChar},
               new OleDbParameter("@UpdateIP",projectUsersEntity.UpdateIP){  OleDbType= OleDbType.VarWChar},
                new OleDbParameter("@UpdateDttm",projectUsersEntity.UpdateDttm){  OleDbType= OleDbType.Date}
            };
        }
    }
}
