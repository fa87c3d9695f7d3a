/*
 * Holds the SQL for the ProjectInfo and ProjectUsers tables and maps query results to
 * ProjectInfoEntity and ProjectUsersEntity lists. The statements are plain field initializers.
 * Each statement that takes parameters comes in a named @ form and a positional ? form for the
 * MySql fields. The positional variants must be bound in the exact column order written. The two
 * reader methods read by ordinal, so each assumes a reader produced from Select or
 * SelectProjectUserSql respectively.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using PrintControl.Entity;
using PrintControl.Common;
namespace PrintControl.DAL
{
    /// <summary>
    /// 数据访问抽象基础类
    /// </summary>
    public abstract class ProjectSql
    {
        /// <summary>
        /// SQL 查询
        /// </summary>
        public string Select = "SELECT ProjectID,ProjectName,ProjectDesc,Status,IsDeleted,UsersCount,TotalJobs,TotalPages,TotalCost,SiteID,UpdateBy,UpdateIP,UpdateDttm FROM ProjectInfo ";
        /// <summary>
        /// SQL 插入
        /// </summary>
        public string Insert = "INSERT INTO ProjectInfo (ProjectName,ProjectDesc,Status,IsDeleted,UsersCount,TotalJobs,TotalPages,TotalCost,SiteID,UpdateBy,UpdateIP,UpdateDttm,ProjectID) VALUES (@ProjectName,@ProjectDesc,@Status,@IsDeleted,@UsersCount,@TotalJobs,@TotalPages,@TotalCost,@SiteID,@UpdateBy,@UpdateIP,@UpdateDttm,@ProjectID)";
        /// <summary>
        /// Thirteen markers bound in column order. ProjectID is the last column, so it is the 13th
        /// value, the same position it has at the end of UpdateMySql.
        /// </summary>
        public string InsertMySql = "INSERT INTO ProjectInfo (ProjectName,ProjectDesc,Status,IsDeleted,UsersCount,TotalJobs,TotalPages,TotalCost,SiteID,UpdateBy,UpdateIP,UpdateDttm,ProjectID) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?)";
        /// <summary>
        /// SQL 更新
        /// </summary>
        public string Update = "UPDATE ProjectInfo SET ProjectName=@ProjectName,ProjectDesc=@ProjectDesc,Status=@Status,IsDeleted=@IsDeleted,UsersCount=@UsersCount,TotalJobs=@TotalJobs,TotalPages=@TotalPages,TotalCost=@TotalCost,SiteID=@SiteID,UpdateBy=@UpdateBy,UpdateIP=@UpdateIP,UpdateDttm=@UpdateDttm WHERE ProjectID=@ProjectID";
        /// <summary>
        /// The 12 SET markers come first and the 13th, in WHERE, takes ProjectID; the key itself is
        /// never changed by an update.
        /// </summary>
        public string UpdateMySql = "UPDATE ProjectInfo SET ProjectName=?,ProjectDesc=?,Status=?,IsDeleted=?,UsersCount=?,TotalJobs=?,TotalPages=?,TotalCost=?,SiteID=?,UpdateBy=?,UpdateIP=?,UpdateDttm=? WHERE ProjectID=?";
        /// <summary>
        /// SQL 删除
        /// </summary>
        public string Delete = "DELETE FROM ProjectInfo WHERE ProjectID=@ProjectID";
        public string DeleteMySql = "DELETE FROM ProjectInfo WHERE ProjectID=?";

        /// <summary>
        /// 用DataReader获取Entity
        /// </summary>
        /// <param name="dataReader">dataReader</param>
        /// <returns>Entity</returns>
        public List<ProjectInfoEntity> GetProjectFromDataReader(DbDataReader dataReader)
        {
          
            // Column ordinals follow Select, from ProjectID at 0 through UpdateDttm at 12. NULLs
            // become empty strings, 0, or 1900-01-01 for UpdateDttm. ProjectID has no null check,
            // so a NULL key makes GetString throw. An empty result gives an empty list.
            List<ProjectInfoEntity> list = new List<ProjectInfoEntity>();

            while (dataReader.Read())
            {
                list.Add(new ProjectInfoEntity
                {
                    ProjectID = dataReader.GetString(0),
                    ProjectName = dataReader.IsDBNull(1) ? string.Empty : dataReader.GetString(1),
                    ProjectDesc = dataReader.IsDBNull(2) ? string.Empty : dataReader.GetString(2),
                    Status = dataReader.IsDBNull(3) ? string.Empty : dataReader.GetString(3),
                    IsDeleted = dataReader.IsDBNull(4) ? string.Empty : dataReader.GetString(4),
                    UsersCount = dataReader.IsDBNull(5) ? 0 : dataReader.GetInt32(5),
                    TotalJobs = dataReader.IsDBNull(6) ? 0 : Convert.ToDouble(dataReader.GetValue(6)),
                    TotalPages = dataReader.IsDBNull(7) ? 0 : Convert.ToDouble(dataReader.GetValue(7)),
                    TotalCost = dataReader.IsDBNull(8) ? 0 : Convert.ToDouble(dataReader.GetValue(8)),
                    SiteID = dataReader.IsDBNull(9) ? string.Empty : dataReader.GetString(9),
                    UpdateBy = dataReader.IsDBNull(10) ? string.Empty : dataReader.GetString(10),
                    UpdateIP = dataReader.IsDBNull(11) ? string.Empty : dataReader.GetString(11),
                    UpdateDttm = dataReader.IsDBNull(12) ? new DateTime(1900, 1, 1) : dataReader.GetDateTime(12),
                });
            }
            return list;
        }

        public List<ProjectUsersEntity> GetProjectUserFromDataReader(DbDataReader dataReader)
        {

            // Ordinals follow SelectProjectUserSql: ProjectUserID is 0, ProjectID 1, UserID 2, up
            // to UpdateDttm at 6. ProjectUserID is read without a null check, while other NULLs
            // fall back to an empty string, 0, or 1900-01-01.
            List<ProjectUsersEntity> list = new List<ProjectUsersEntity>();

            while (dataReader.Read())
            {
                list.Add(new ProjectUsersEntity
                {
                    ProjectUserID = dataReader.GetString(0),
                    ProjectID = dataReader.IsDBNull(1) ? string.Empty : dataReader.GetString(1),
                    UserID = dataReader.IsDBNull(2) ? 0 : dataReader.GetInt32(2),
                    SiteID = dataReader.IsDBNull(3) ? string.Empty : dataReader.GetString(3),
                    UpdateBy = dataReader.IsDBNull(4) ? string.Empty : dataReader.GetString(4),
                    UpdateIP = dataReader.IsDBNull(5) ? string.Empty : dataReader.GetString(5),
                    UpdateDttm = dataReader.IsDBNull(6) ? new DateTime(1900, 1, 1) : dataReader.GetDateTime(6),
                });
            }
            return list;
        }
        public string SelectProjectUserSql = "SELECT ProjectUserID,ProjectID,UserID,SiteID,UpdateBy,UpdateIP,UpdateDttm FROM ProjectUsers ";
        /// <summary>
        /// Unlike ProjectInfo, the key ProjectUserID is the first column here, so in
        /// InsertProjectUserMySql it is the first value bound, not the last.
        /// </summary>
        public string InsertProjectUserSql = "INSERT INTO ProjectUsers(ProjectUserID,ProjectID,UserID,SiteID,UpdateBy,UpdateIP,UpdateDttm) VALUES (@ProjectUserID,@ProjectID,@UserID,@SiteID,@UpdateBy,@UpdateIP,@UpdateDttm)";
        public string InsertProjectUserMySql = "INSERT INTO ProjectUsers(ProjectUserID,ProjectID,UserID,SiteID,UpdateBy,UpdateIP,UpdateDttm) VALUES (?,?,?,?,?,?,?)";
        public string DeleteProjectUserSql = "DELETE FROM ProjectUsers WHERE ProjectUserID=@ProjectUserID";
        public string DeleteProjectUserMySql = "DELETE FROM ProjectUsers WHERE ProjectUserID=?";
    }
}
