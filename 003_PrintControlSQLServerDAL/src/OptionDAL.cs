/*
 * Reads and writes the program's option tables in SQL Server: paper sizes, file types,
 * registration info, notification items, the generic F0–F20 Settings rows, roles, rights,
 * role-to-right links, system logs and file-type-to-folder mappings. Every method opens a fresh
 * SqlConnection from SqlHelper.ConnStr inside a using block, sends plain SQL text with inputs
 * bound as SqlParameter values, and passes the work to SqlHelper.ExecuteReader or
 * SqlHelper.ExecuteNonQuery. Reads map each row by column ordinal into an entity. Where a column
 * is checked with IsDBNull, a NULL becomes an empty string or 0. Single-row lookups return null
 * when nothing matches, and list reads return an empty list. No state is held between calls, so
 * methods can run in any order, but rows that belong together across tables, such as a role and
 * its RoleRights links, stay consistent only if callers pair the matching calls.
 */
using PrintControl.Common;
using PrintControl.DAL;
using PrintControl.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace PrintControl.SQLServerDAL
{
    /// <summary>
    /// Has no fields, so an instance carries nothing from one call to the next and each method
    /// stands alone with its own connection and command.
    /// </summary>
    public class OptionDAL : IOptionDAL
    {

        /// <summary>
        /// 获取纸张尺寸列表
        /// </summary>
        /// <returns></returns>
        public List<PaperTypesEntity> GetPaperTypes()
        {
            // Only rows whose IsDeleted is exactly 'N' are returned. Any other value, including
            // NULL, hides the row, so paper sizes flagged through UpdatePaperType drop out of this
            // list.
            System.Text.StringBuilder sqlCommand = new System.Text.StringBuilder();
            sqlCommand.Append("SELECT PaperTypeID,PaperTypeCode,PaperTypeName,PaperWidth,PaperHeight,SizeLevel,IsDeleted ");
            sqlCommand.Append("FROM PaperTypes ");
            sqlCommand.Append("WHERE IsDeleted='N' ");

            List<PaperTypesEntity> paperTypes = new List<PaperTypesEntity>();
            // The connection lives only for this using block, so the reader has to be drained
            // inside it. The list is filled completely before the block ends and the connection is
            // disposed.
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, System.Data.CommandType.Text, sqlCommand.ToString());
                // Each row becomes one entity. The query has no ORDER BY, so the list order is
                // whatever SQL Server returns, not the ID or the size.
                while (dr.Read())
                {
                    PaperTypesEntity pte = new PaperTypesEntity(dr.GetInt32(0), (dr.IsDBNull(1) ? string.Empty : dr.GetString(1)),
                        (dr.IsDBNull(2) ? string.Empty : dr.GetString(2)), (dr.IsDBNull(3) ? 0 : Convert.ToDouble(dr.GetValue(3))),
                        (dr.IsDBNull(4) ? 0 : Convert.ToDouble(dr.GetValue(4))), (dr.IsDBNull(5) ? string.Empty : dr.GetString(5)),
                        (dr.IsDBNull(6) ? string.Empty : dr.GetString(6)));
                    paperTypes.Add(pte);
                }
            }
            // Empty, never null, when the table has no undeleted rows.
            return paperTypes;
        }

        /// <summary>
        /// 获取文件类型列表
        /// </summary>
        /// <returns></returns>
        public List<FileTypesEntity> GetFileTypes()
        {
            // Applies the same 'N' filter as GetPaperTypes, so soft-deleted file types are left
            // out of this list but are still reachable through GetFileType and GetFileTypeByName.
            System.Text.StringBuilder sqlCommand = new System.Text.StringBuilder();
            sqlCommand.Append("SELECT FileTypeID,FileTypeSuffix,FileTypeName,FileTypeDesc,FileTypeIcon,IsDeleted ");
            sqlCommand.Append("FROM FileTypes ");
            sqlCommand.Append("WHERE IsDeleted='N' ");

            List<FileTypesEntity> fileTypes = new List<FileTypesEntity>();
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // The query text is fixed and takes no parameters.
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, System.Data.CommandType.Text, sqlCommand.ToString());
                while (dr.Read())
                {
                    // Ordinals match the SELECT list. The ID must be a non-null int, and every
                    // text column maps NULL to an empty string, so callers can compare suffixes or
                    // names without null checks.
                    FileTypesEntity fte = new FileTypesEntity()
                    {
                        FileTypeID = dr.GetInt32(0),
                        FileTypeSuffix = (dr.IsDBNull(1) ? string.Empty : dr.GetString(1)),
                        FileTypeName = (dr.IsDBNull(2) ? string.Empty : dr.GetString(2)),
                        FileTypeDesc = (dr.IsDBNull(3) ? string.Empty : dr.GetString(3)),
                        FileTypeIcon = (dr.IsDBNull(4) ? string.Empty : dr.GetString(4)),
                        IsDeleted = (dr.IsDBNull(5) ? string.Empty : dr.GetString(5))
                    };
                    fileTypes.Add(fte);
                }
            }
            // Empty when no undeleted file type exists.
            return fileTypes;
        }

        /// <summary>
        /// 通过ID获得纸张尺寸
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public PaperTypesEntity GetPaperTypeByID(int id)
        {
            // This lookup requires IsDeleted='N'. GetPaperType further down fetches by the same
            // key without that filter, so a soft-deleted ID returns null here but a row there.
            System.Text.StringBuilder sqlCommand = new System.Text.StringBuilder();
            sqlCommand.Append("SELECT PaperTypeID,PaperTypeCode,PaperTypeName,PaperWidth,PaperHeight,SizeLevel,IsDeleted ");
            sqlCommand.Append("FROM PaperTypes ");
            sqlCommand.Append("WHERE IsDeleted='N' AND PaperTypeID=@PaperTypeID ");

            // The id is bound as a parameter value, not spliced into the SQL text.
            SqlParameter parm = new SqlParameter("@PaperTypeID",id);
            PaperTypesEntity pte = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, System.Data.CommandType.Text, sqlCommand.ToString(),parm);
                // Uses if rather than while, so only the first row is mapped. Because the filter
                // is on PaperTypeID, at most one row is expected.
                if (dr.Read())
                {
                    // Same ordinal and NULL mapping as GetPaperTypes: NULL width or height becomes
                    // 0, and NULL text becomes an empty string.
                    pte = new PaperTypesEntity(dr.GetInt32(0), (dr.IsDBNull(1) ? string.Empty : dr.GetString(1)),
                        (dr.IsDBNull(2) ? string.Empty : dr.GetString(2)), (dr.IsDBNull(3) ? 0 : Convert.ToDouble(dr.GetValue(3))),
                        (dr.IsDBNull(4) ? 0 : Convert.ToDouble(dr.GetValue(4))), (dr.IsDBNull(5) ? string.Empty : dr.GetString(5)),
                        (dr.IsDBNull(6) ? string.Empty : dr.GetString(6)));
                }
            }
            // Null when the ID is unknown or the row is soft-deleted.
            return pte;
        }

        /// <summary>
        /// 通过名称获得纸张尺寸
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public PaperTypesEntity GetPaperTypeByName(string name)
        {
            // The name match uses SQL equality, so case sensitivity and trailing spaces follow the
            // column's collation. Soft-deleted rows are excluded.
            System.Text.StringBuilder sqlCommand = new System.Text.StringBuilder();
            sqlCommand.Append("SELECT PaperTypeID,PaperTypeCode,PaperTypeName,PaperWidth,PaperHeight,SizeLevel,IsDeleted ");
            sqlCommand.Append("FROM PaperTypes ");
            sqlCommand.Append("WHERE IsDeleted='N' AND PaperTypeName=@PaperTypeName ");

            // If name is null, the parameter's Value is null. SqlClient then sends no value and
            // SQL Server reports the parameter as not supplied, instead of matching NULL names.
            SqlParameter parm = new SqlParameter("@PaperTypeName",name);
            PaperTypesEntity pte = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, System.Data.CommandType.Text, sqlCommand.ToString(),parm);
                // If several undeleted rows share the name, only the first one returned is used.
                // There is no ORDER BY, so which one that is can vary.
                if (dr.Read())
                {
                    pte = new PaperTypesEntity(dr.GetInt32(0), (dr.IsDBNull(1) ? string.Empty : dr.GetString(1)),
                        (dr.IsDBNull(2) ? string.Empty : dr.GetString(2)), (dr.IsDBNull(3) ? 0 : Convert.ToDouble(dr.GetValue(3))),
                        (dr.IsDBNull(4) ? 0 : Convert.ToDouble(dr.GetValue(4))), (dr.IsDBNull(5) ? string.Empty : dr.GetString(5)),
                        (dr.IsDBNull(6) ? string.Empty : dr.GetString(6)));
                }
            }
            // Null when no undeleted row has that name.
            return pte;
        }

        #region REGINFO

        /// <summary>
        /// 获取并返回当前的注册信息
        /// </summary>
        /// <returns></returns>
        public RegInfoEntity GetRegInfo()
        {
            // SELECT * reads every RegInfo column, so the ordinals below depend on the table's
            // column order. Adding or reordering columns shifts every field.
            StringBuilder sqlCommand = new StringBuilder();
            sqlCommand.Append(@"SELECT * FROM RegInfo");

            RegInfoEntity rie = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, sqlCommand.ToString(), null);
                // Only the first row is read, treating RegInfo as a single registration record. An
                // empty table makes the method return null.
                if (dr.Read())
                {
                    // All twelve columns are read with GetString, so each must be a character type
                    // for GetString to succeed. That includes ordinals 10 and 11, which the
                    // trailing notes name RegUserDate and DeadLine; they arrive as text, not
                    // dates. NULLs become empty strings.
                    rie = new RegInfoEntity((dr.IsDBNull(0) ? string.Empty : dr.GetString(0)),   //RegCode
                        (dr.IsDBNull(1) ? string.Empty : dr.GetString(1)),  //ComName
                        (dr.IsDBNull(2) ? string.Empty : dr.GetString(2)),  //CPU
                        (dr.IsDBNull(3) ? string.Empty : dr.GetString(3)),  //MainBoard
                        (dr.IsDBNull(4) ? string.Empty : dr.GetString(4)),  //HardDisk
                        (dr.IsDBNull(5) ? string.Empty : dr.GetString(5)),  //Mac
                        (dr.IsDBNull(6) ? string.Empty : dr.GetString(6)),  //OS
                        (dr.IsDBNull(7) ? string.Empty : dr.GetString(7)),  //RegUserAccount
                        (dr.IsDBNull(8) ? string.Empty : dr.GetString(8)),  //RegUserName
                        (dr.IsDBNull(9) ? string.Empty : dr.GetString(9)),  //RegUserOrg
                        (dr.IsDBNull(10) ? string.Empty : dr.GetString(10)),    //RegUserDate
                        (dr.IsDBNull(11) ? string.Empty : dr.GetString(11)));   //DeadLine
                }
            }
            // Null when RegInfo has no rows.
            return rie;
        }

        /// <summary>
        /// 更新注册编码
        /// </summary>
        /// <param name="regCode"></param>
        public void UpdateRegCode(string regCode)
        {
            // There is no WHERE clause, so every row in RegInfo gets the new RegCode. This matches
            // GetRegInfo treating the table as one record.
            string command = @"UPDATE RegInfo SET RegCode=@RegCode";
            SqlParameter[] sqlParameters = new SqlParameter[]
            {
                new SqlParameter("@RegCode", regCode)
            };

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // The method is void and ignores whatever ExecuteNonQuery returns. With an empty
                // RegInfo table the call finishes without storing anything and without an error.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, command, sqlParameters);
            }
        }

        #endregion REGINFO

        #region OPTION-FILERTYPE

        /// <summary>
        /// 增加文档类型
        /// </summary>
        /// <param name="fileTypeEntity"></param>
        public void InsertFileType(FileTypesEntity fileTypeEntity)
        {
            // FileTypeID is not in the column list, so its value comes from the table's own
            // definition. It is not read back; a caller that needs the new ID has to look it up
            // afterward, for example with GetFileTypeByName.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("INSERT INTO FileTypes(FileTypeSuffix,FileTypeName,FileTypeDesc,FileTypeIcon,IsDeleted)VALUES");
            cmd.Append("(@FileTypeSuffix,@FileTypeName,@FileTypeDesc,@FileTypeIcon,@IsDeleted)");
            // There is one parameter per placeholder, and each name must match its placeholder
            // exactly. A null property leaves its parameter without a value, which SQL Server
            // rejects as not supplied.
            List<SqlParameter> sqlParaerterList = new List<SqlParameter>();
            sqlParaerterList.Add(new SqlParameter("@FileTypeSuffix", fileTypeEntity.FileTypeSuffix));
            sqlParaerterList.Add(new SqlParameter("@FileTypeName", fileTypeEntity.FileTypeName));
            sqlParaerterList.Add(new SqlParameter("@FileTypeDesc", fileTypeEntity.FileTypeDesc));
            sqlParaerterList.Add(new SqlParameter("@FileTypeIcon", fileTypeEntity.FileTypeIcon));
            // IsDeleted is written exactly as the caller set it. A type inserted with anything
            // other than 'N' is stored but never appears in GetFileTypes.
            sqlParaerterList.Add(new SqlParameter("@IsDeleted", fileTypeEntity.IsDeleted));
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Runs as a single INSERT on its own connection.
                SqlHelper.ExecuteNonQuery(conn, System.Data.CommandType.Text, cmd.ToString(), sqlParaerterList.ToArray());
            }
        }

        /// <summary>
        /// 通过文件类型名称获取文件类型
        /// </summary>
        /// <param name="fileTypeName"></param>
        /// <returns></returns>
        public FileTypesEntity GetFileTypeByName(string fileTypeName)
        {
            // This query has no IsDeleted filter, unlike GetFileTypes, so a soft-deleted type is
            // still found by name. Callers that care must check the returned IsDeleted.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT  FileTypeId,FileTypeSuffix,FileTypeName,FileTypeDesc,FileTypeIcon,IsDeleted ");
            cmd.Append("FROM FileTypes WHERE ");
            cmd.Append("FileTypeName=@FileTypeName");
            List<SqlParameter> sqlParaerterList = new List<SqlParameter>();
            // The name is bound as a parameter. A null name fails as a missing parameter rather
            // than matching NULL.
            sqlParaerterList.Add(new SqlParameter("@FileTypeName", fileTypeName));
            FileTypesEntity fileTypesEntity = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader rd = SqlHelper.ExecuteReader(conn, System.Data.CommandType.Text, cmd.ToString(), sqlParaerterList.ToArray());
                // Only the first row is used. With duplicate names the pick depends on row order,
                // since there is no ORDER BY.
                if (rd.Read())
                {
                    // Same ordinal and NULL-to-empty mapping as GetFileTypes.
                    fileTypesEntity = new FileTypesEntity()
                    {
                        FileTypeID = rd.GetInt32(0),
                        FileTypeSuffix = (rd.IsDBNull(1) ? string.Empty : rd.GetString(1)),
                        FileTypeName = (rd.IsDBNull(2) ? string.Empty : rd.GetString(2)),
                        FileTypeDesc = (rd.IsDBNull(3) ? string.Empty : rd.GetString(3)),
                        FileTypeIcon = (rd.IsDBNull(4) ? string.Empty : rd.GetString(4)),
                        IsDeleted = (rd.IsDBNull(5) ? string.Empty : rd.GetString(5))
                    };
                }
            }
            // Null when no row, deleted or not, has that name.
            return fileTypesEntity;
     
        }

        /// <summary>
        /// 获取文档类型
        /// </summary>
        /// <param name="fileTypeId"></param>
        /// <returns></returns>
        public FileTypesEntity GetFileType(int fileTypeId)
        {
            // Also has no IsDeleted filter, so this can load a soft-deleted type, for example
            // before UpdateFileType sets its flag back to 'N'.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT  FileTypeId,FileTypeSuffix,FileTypeName,FileTypeDesc,FileTypeIcon,IsDeleted ");
            cmd.Append("FROM FileTypes WHERE ");
            cmd.Append("FileTypeId=@FileTypeId");
            List<SqlParameter> sqlParaerterList = new List<SqlParameter>();
            sqlParaerterList.Add(new SqlParameter("@FileTypeId", fileTypeId));
            FileTypesEntity fileTypesEntity = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // At most one row is expected because the filter is on the ID; only the first is
                // mapped.
                SqlDataReader rd = SqlHelper.ExecuteReader(conn, System.Data.CommandType.Text, cmd.ToString(), sqlParaerterList.ToArray());
                if (rd.Read())
                {
                    fileTypesEntity = new FileTypesEntity()
                    {
                        FileTypeID = rd.GetInt32(0),
                        FileTypeSuffix = (rd.IsDBNull(1) ? string.Empty : rd.GetString(1)),
                        FileTypeName = (rd.IsDBNull(2) ? string.Empty : rd.GetString(2)),
                        FileTypeDesc = (rd.IsDBNull(3) ? string.Empty : rd.GetString(3)),
                        FileTypeIcon = (rd.IsDBNull(4) ? string.Empty : rd.GetString(4)),
                        IsDeleted = (rd.IsDBNull(5) ? string.Empty : rd.GetString(5))
                    };
                }
            }
            // Null when the ID does not exist.
            return fileTypesEntity;
        }

        /// <summary>
        /// 修改文档类型
        /// </summary>
        /// <param name="fileTypeEntity"></param>
        public void UpdateFileType(FileTypesEntity fileTypeEntity)
        {
            // Overwrites all five data columns from the entity. A caller changing one field must
            // first load the full row, for example with GetFileType, or the other columns take
            // whatever the entity holds. IsDeleted is one of them, which is how a type is
            // soft-deleted or restored.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("UPDATE FileTypes SET FileTypeSuffix=@FileTypeSuffix,FileTypeName=@FileTypeName,FileTypeDesc=@FileTypeDesc,FileTypeIcon=@FileTypeIcon,IsDeleted=@IsDeleted ");
            cmd.Append("WHERE FileTypeId=@FileTypeId");
            List<SqlParameter> sqlParaerterList = new List<SqlParameter>();
            // SqlClient binds these parameters by name, so @FileTypeId can come first in the list
            // even though it is last in the SQL text.
            sqlParaerterList.Add(new SqlParameter("@FileTypeId", fileTypeEntity.FileTypeID));
            sqlParaerterList.Add(new SqlParameter("@FileTypeSuffix", fileTypeEntity.FileTypeSuffix));
            sqlParaerterList.Add(new SqlParameter("@FileTypeName", fileTypeEntity.FileTypeName));
            sqlParaerterList.Add(new SqlParameter("@FileTypeDesc", fileTypeEntity.FileTypeDesc));
            sqlParaerterList.Add(new SqlParameter("@FileTypeIcon", fileTypeEntity.FileTypeIcon));
            sqlParaerterList.Add(new SqlParameter("@IsDeleted", fileTypeEntity.IsDeleted));

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // If no row has that ID, nothing changes and no error is raised.
                SqlHelper.ExecuteNonQuery(conn, System.Data.CommandType.Text, cmd.ToString(),sqlParaerterList.ToArray());
            }
         
        }

        /// <summary>
        /// 根据ID删除文档类型
        /// </summary>
        /// <param name="fileTypeId"></param>
        public void DeleteFileType(int fileTypeId)
        {
            // This physically removes the row, unlike setting the IsDeleted flag through
            // UpdateFileType. It does not remove FileTypeFolder rows that carry this FileTypeID;
            // those go through DeleteFileTypeFolderByID.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("DELETE FROM FileTypes ");
            cmd.Append("WHERE FileTypeId=@FileTypeId");
            List<SqlParameter> sqlParaerterList = new List<SqlParameter>();
            sqlParaerterList.Add(new SqlParameter("@FileTypeId", fileTypeId));
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Deleting an ID that does not exist affects no rows and returns normally.
                SqlHelper.ExecuteNonQuery(conn, System.Data.CommandType.Text, cmd.ToString(), sqlParaerterList.ToArray());
            }
        }

        #endregion OPTION-FILERTYPE

        #region OPTION-PAgERTYPE

        /// <summary>
        /// 根据ID获取纸张尺寸
        /// </summary>
        /// <param name="paperTypeId"></param>
        /// <returns></returns>
        public PaperTypesEntity GetPaperType(int paperTypeId)
        {
            // Returns the row whatever its IsDeleted value, unlike GetPaperTypeByID. This is the
            // lookup that can load a soft-deleted size, for example before UpdatePaperType sets
            // IsDeleted back to 'N'.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT PaperTypeID,PaperTypeCode,PaperTypeName,PaperWidth,PaperHeight,SizeLevel,IsDeleted ");
            cmd.Append("FROM PaperTypes WHERE ");
            cmd.Append("PaperTypeId=@PaperTypeId");
            List<SqlParameter> sqlParaerterList = new List<SqlParameter>();
            sqlParaerterList.Add(new SqlParameter("@PaperTypeId", paperTypeId));
            PaperTypesEntity paperTypesEntity = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader rd = SqlHelper.ExecuteReader(conn, System.Data.CommandType.Text, cmd.ToString(), sqlParaerterList.ToArray());
                if (rd.Read())
                {
                    // Uses the same mapping as GetPaperTypes: a NULL width or height becomes 0.0
                    // and a NULL text column becomes an empty string.
                    paperTypesEntity = new PaperTypesEntity(rd.GetInt32(0), (rd.IsDBNull(1) ? string.Empty : rd.GetString(1)),
                        (rd.IsDBNull(2) ? string.Empty : rd.GetString(2)), (rd.IsDBNull(3) ? 0 : Convert.ToDouble(rd.GetValue(3))),
                        (rd.IsDBNull(4) ? 0 : Convert.ToDouble(rd.GetValue(4))), (rd.IsDBNull(5) ? string.Empty : rd.GetString(5)),
                        (rd.IsDBNull(6) ? string.Empty : rd.GetString(6)));
                }
            }
            // Null only when the ID does not exist.
            return paperTypesEntity;

        }

        /// <summary>
        /// 修改纸张类型
        /// </summary>
        /// <param name="paperTypeEntity"></param>
        public void UpdatePaperType(PaperTypesEntity paperTypeEntity)
        {
            // Rewrites all six data columns of the row keyed by PaperTypeID. Width and height are
            // sent as the entity holds them, so the column types decide any rounding when they are
            // stored.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("UPDATE PaperTypes SET PaperTypeCode=@PaperTypeCode,PaperTypeName=@PaperTypeName,PaperWidth=@PaperWidth,PaperHeight=@PaperHeight,SizeLevel=@SizeLevel,IsDeleted=@IsDeleted ");
            cmd.Append("WHERE PaperTypeId=@PaperTypeId");
            List<SqlParameter> sqlParaerterList = new List<SqlParameter>();
            sqlParaerterList.Add(new SqlParameter("@PaperTypeCode", paperTypeEntity.PaperTypeCode));
            sqlParaerterList.Add(new SqlParameter("@PaperTypeName", paperTypeEntity.PaperTypeName));
            sqlParaerterList.Add(new SqlParameter("@PaperWidth", paperTypeEntity.PaperWidth));
            sqlParaerterList.Add(new SqlParameter("@PaperHeight", paperTypeEntity.PaperHeight));
            sqlParaerterList.Add(new SqlParameter("@SizeLevel", paperTypeEntity.SizeLevel));
            sqlParaerterList.Add(new SqlParameter("@IsDeleted", paperTypeEntity.IsDeleted));
            // The key parameter is added last. Binding is by name, so its position in the list
            // does not matter.
            sqlParaerterList.Add(new SqlParameter("@PaperTypeId", paperTypeEntity.PaperTypeID));
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // An unknown ID changes nothing and raises no error.
                SqlHelper.ExecuteNonQuery(conn, System.Data.CommandType.Text, cmd.ToString(), sqlParaerterList.ToArray());
            }

        }

        /// <summary>
        /// 增加纸张类型
        /// </summary>
        /// <param name="paperTypeEntity"></param>
        public void InsertPaperType(PaperTypesEntity paperTypeEntity)
        {
            // PaperTypeID is left to the table's definition, and the new ID is not returned to the
            // caller.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("INSERT INTO PaperTypes(PaperTypeCode,PaperTypeName,PaperWidth,PaperHeight,SizeLevel,IsDeleted)");
            cmd.Append("VALUES(@PaperTypeCode,@PaperTypeName,@PaperWidth,@PaperHeight,@SizeLevel,@IsDeleted)");
            List<SqlParameter> sqlParaerterList = new List<SqlParameter>();
            sqlParaerterList.Add(new SqlParameter("@PaperTypeCode", paperTypeEntity.PaperTypeCode));
            sqlParaerterList.Add(new SqlParameter("@PaperTypeName", paperTypeEntity.PaperTypeName));
           
            sqlParaerterList.Add(new SqlParameter("@PaperWidth", paperTypeEntity.PaperWidth));
            sqlParaerterList.Add(new SqlParameter("@PaperHeight", paperTypeEntity.PaperHeight));
            sqlParaerterList.Add(new SqlParameter("@SizeLevel", paperTypeEntity.SizeLevel));
            // IsDeleted is stored as given. An entity with anything other than 'N' is inserted but
            // stays hidden from GetPaperTypes, GetPaperTypeByID and GetPaperTypeByName.
            sqlParaerterList.Add(new SqlParameter("@IsDeleted", paperTypeEntity.IsDeleted));

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Runs as a single INSERT on its own connection.
                SqlHelper.ExecuteNonQuery(conn, System.Data.CommandType.Text, cmd.ToString(), sqlParaerterList.ToArray());
            }
        }

        /// <summary>
        /// 根据ID删除纸张类型
        /// </summary>
        /// <param name="paperTypeId"></param>
        public void DeletePaperType(int paperTypeId)
        {
            // Removes the row outright instead of flagging it, so afterwards it is also gone from
            // GetPaperType.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("DELETE FROM PaperTypes WHERE ");
            cmd.Append("PaperTypeId=@PaperTypeId");
            List<SqlParameter> sqlParaerterList = new List<SqlParameter>();
            sqlParaerterList.Add(new SqlParameter("@PaperTypeId", paperTypeId));
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // An unknown ID deletes nothing.
                SqlHelper.ExecuteNonQuery(conn, System.Data.CommandType.Text, cmd.ToString(), sqlParaerterList.ToArray());
            }
        }

        #endregion OPTION-PAgERTYPE

        #region NOTIFY

        /// <summary>
        /// 获取Notify项目设置
        /// </summary>
        /// <returns></returns>
        public List<OptionNotifyEntity> GetOptionNotifies()
        {
            // SELECT * ties the six ordinals below to the OptionNotify column order. A column
            // added before Remark would shift the mapping.
            StringBuilder sqlCommand = new StringBuilder();
            sqlCommand.Append(@"SELECT * FROM OptionNotify");

            List<OptionNotifyEntity> notifySetting = new List<OptionNotifyEntity>();
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, sqlCommand.ToString());
                // Every row is returned, including rows whose InUse value marks them off.
                // Filtering on InUse is left to the caller.
                while (dr.Read())
                {
                    // All six columns are read with GetString, including the flag-like UsePopup,
                    // UseEmail and InUse, so they travel as text. NULLs become empty strings.
                    OptionNotifyEntity notify = new OptionNotifyEntity((dr.IsDBNull(0) ? string.Empty : dr.GetString(0)),    //NotifyAt
                        (dr.IsDBNull(1) ? string.Empty : dr.GetString(1)),  //UsePopup
                        (dr.IsDBNull(2) ? string.Empty : dr.GetString(2)),  //UseEmail
                        (dr.IsDBNull(3) ? string.Empty : dr.GetString(3)),  //NofityText
                        (dr.IsDBNull(4) ? string.Empty : dr.GetString(4)),//InUse
                        (dr.IsDBNull(5) ? string.Empty : dr.GetString(5))//Remark
                        );
                    notifySetting.Add(notify);
                }
            }
            // Empty when OptionNotify has no rows.
            return notifySetting;
        }

        /// <summary>
        /// 获取弹出通知参数设置参数
        /// </summary>
        /// <returns></returns>
        public SettingsEntity GetNotifySetting()
        {
            // The 'NOTIFY' key is a literal in the SQL text, so this reads the same row as
            // GetSettingByF0("NOTIFY"). Because it uses SELECT *, it relies on the table's columns
            // being ordered F0 to F20.
            StringBuilder sqlCommand = new StringBuilder();
            sqlCommand.Append(@"SELECT * FROM Settings WHERE F0='NOTIFY'");

            SettingsEntity setting = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, sqlCommand.ToString(), null);
                // Null when no NOTIFY row exists yet. InsertNotifySetting is the counterpart that
                // creates it.
                if (dr.Read())
                {
                    // Twenty-one ordinals, 0 through 20, map in order to F0 through F20. Every
                    // column must be character data for GetString, and NULLs become empty strings.
                    setting = new SettingsEntity((dr.IsDBNull(0) ? string.Empty : dr.GetString(0)), //F0
                        (dr.IsDBNull(1) ? string.Empty : dr.GetString(1)),    //F1
                        (dr.IsDBNull(2) ? string.Empty : dr.GetString(2)),    //f2
                        (dr.IsDBNull(3) ? string.Empty : dr.GetString(3)),    //f3
                        (dr.IsDBNull(4) ? string.Empty : dr.GetString(4)),    //f4
                        (dr.IsDBNull(5) ? string.Empty : dr.GetString(5)),    //f5
                        (dr.IsDBNull(6) ? string.Empty : dr.GetString(6)),    //f6
                        (dr.IsDBNull(7) ? string.Empty : dr.GetString(7)),    //f7
                        (dr.IsDBNull(8) ? string.Empty : dr.GetString(8)),    //f8
                        (dr.IsDBNull(9) ? string.Empty : dr.GetString(9)),    //f9
                        (dr.IsDBNull(10) ? string.Empty : dr.GetString(10)),    //f10
                        (dr.IsDBNull(11) ? string.Empty : dr.GetString(11)),    //f11
                        (dr.IsDBNull(12) ? string.Empty : dr.GetString(12)),
                        (dr.IsDBNull(13) ? string.Empty : dr.GetString(13)),
                        (dr.IsDBNull(14) ? string.Empty : dr.GetString(14)),
                        (dr.IsDBNull(15) ? string.Empty : dr.GetString(15)),
                        (dr.IsDBNull(16) ? string.Empty : dr.GetString(16)),
                        (dr.IsDBNull(17) ? string.Empty : dr.GetString(17)),
                        (dr.IsDBNull(18) ? string.Empty : dr.GetString(18)),
                        (dr.IsDBNull(19) ? string.Empty : dr.GetString(19)),
                        (dr.IsDBNull(20) ? string.Empty : dr.GetString(20)));
                }
            }
             // Null when the NOTIFY row is absent.
             return setting;
        }

        /// <summary>
        /// 根据项目修改
        /// </summary>
        /// <param name="optionNotifyEntity"></param>
        public void UpdateOptionNotify(OptionNotifyEntity optionNotifyEntity)
        {
            // The update is keyed on NotifyAt, which is itself never changed. Remark is not in the
            // SET list, so it keeps its stored value whatever the entity holds.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("UPDATE OptionNotify SET UsePopup=@UsePopup,UseEmail=@UseEmail,NofityText=@NofityText,InUse=@InUse ");
            cmd.Append("WHERE NotifyAt=@NotifyAt");

            // Each parameter name has to match its placeholder in the SET and WHERE clauses
            // exactly, spelling included. An unmatched name would leave a placeholder unbound.
            List<SqlParameter> parm = new List<SqlParameter>()
            {
                new SqlParameter("@UsePopup",optionNotifyEntity.UsePopup),
                new SqlParameter("@UseEmail",optionNotifyEntity.UseEmail),
                new SqlParameter("@NofityText",optionNotifyEntity.NofityText),
                new SqlParameter("@InUse",optionNotifyEntity.InUse),
                new SqlParameter("@NotifyAt",optionNotifyEntity.NotifyAt)
            };

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // If no row has that NotifyAt, nothing is changed; this method never inserts a
                // missing item.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmd.ToString(),parm.ToArray());
            }
        }

        /// <summary>
        /// 更新弹出通知参数
        /// </summary>
        /// <param name="settingEntity"></param>
        public void UpdateNotifySetting(SettingsEntity settingEntity)
        {
            // Writes only F1 through F7. F8 to F20 of the NOTIFY row keep their stored values, so
            // this method and UpdateSetting reach different columns even on the same row.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("UPDATE Settings SET ");
            cmd.Append("F1=@F1,");
            cmd.Append("F2=@F2,");
            cmd.Append("F3=@F3,");
            cmd.Append("F4=@F4,");
            cmd.Append("F5=@F5,");
            cmd.Append("F6=@F6,");
            cmd.Append("F7=@F7 ");
            // The key is fixed to 'NOTIFY' in the text, so the entity's F0 is ignored. An entity
            // loaded for a different key would still overwrite the NOTIFY row.
            cmd.Append("WHERE F0='NOTIFY'");

            List<SqlParameter> parm = new List<SqlParameter>()
            {
                new SqlParameter("@F1",settingEntity.F1),
                new SqlParameter("@F2",settingEntity.F2),
                new SqlParameter("@F3",settingEntity.F3),
                new SqlParameter("@F4",settingEntity.F4),
                new SqlParameter("@F5",settingEntity.F5),
                new SqlParameter("@F6",settingEntity.F6),
                new SqlParameter("@F7",settingEntity.F7)
            };

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // If the NOTIFY row is missing, this changes nothing and raises no error. The row
                // has to be created first with InsertNotifySetting.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmd.ToString(), parm.ToArray());
            }
        }

        /// <summary>
        /// 插入弹出通知的参数
        /// </summary>
        /// <param name="settingEntity"></param>
        public void InsertNotifySetting(SettingsEntity settingEntity)
        {
            // Inserts F0 through F7 and takes F0 from the entity, not from the 'NOTIFY' literal.
            // GetNotifySetting finds the new row only when the entity's F0 is exactly 'NOTIFY'. F8
            // to F20 are not supplied and get whatever the table assigns to omitted columns.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("INSERT INTO Settings( ");
            cmd.Append("F0,");
            cmd.Append("F1,");
            cmd.Append("F2,");
            cmd.Append("F3,");
            cmd.Append("F4,");
            cmd.Append("F5,");
            cmd.Append("F6,");
            cmd.Append("F7)");
            cmd.Append("VALUES(");
            cmd.Append("@F0,");
            cmd.Append("@F1,");
            cmd.Append("@F2,");
            cmd.Append("@F3,");
            cmd.Append("@F4,");
            cmd.Append("@F5,");
            cmd.Append("@F6,");
            cmd.Append("@F7)");

            // Each value goes in as the entity holds it. A null property leaves its SqlParameter
            // without a value, which SQL Server reports as a missing parameter, so blank fields
            // should be empty strings, as the read methods produce.
            List<SqlParameter> parm = new List<SqlParameter>(){
                new SqlParameter("@F0",settingEntity.F0),
                new SqlParameter("@F1",settingEntity.F1),
                new SqlParameter("@F2",settingEntity.F2),
                new SqlParameter("@F3",settingEntity.F3),
                new SqlParameter("@F4",settingEntity.F4),
                new SqlParameter("@F5",settingEntity.F5),
                new SqlParameter("@F6",settingEntity.F6),
                new SqlParameter("@F7",settingEntity.F7)
            };
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Whether a second row with the same F0 is rejected depends on the table's
                // constraints; this method does not check first.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmd.ToString(),parm.ToArray());
            }
        }
        #endregion NOTIFY

        #region Settings

        /// <summary>
        /// 根据F0获取参数设置
        /// </summary>
        /// <param name="f0"></param>
        /// <returns></returns>
        public SettingsEntity GetSettingByF0(string f0)
        {
            // Lists F0 to F20 by name, so the ordinals below are fixed by this text rather than by
            // the table's column order.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT F0,F1,F2,F3,F4,F5,F6,F7,F8,F9,F10,F11,F12,F13,F14,F15,F16,F17,F18,F19,F20 ");
            cmd.Append("FROM Settings ");
            cmd.Append("WHERE F0=@F0 ");

            // F0 is the lookup key and is bound as a parameter.
            SqlParameter parm = new SqlParameter("@F0", f0);

            SettingsEntity setting = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, cmd.ToString(), parm);
                // Only the first row is read; if several rows share the key, which one is returned
                // can vary. Null when the key is absent, which lets a caller choose between
                // UpdateSetting and InsertSetting.
                if (dr.Read())
                {
                    // Ordinal n maps to Fn for n from 0 to 20. Every column must be character
                    // data, and NULLs become empty strings, so a freshly read entity has no null
                    // fields.
                    setting = new SettingsEntity((dr.IsDBNull(0) ? string.Empty : dr.GetString(0)), //F0
                        (dr.IsDBNull(1) ? string.Empty : dr.GetString(1)),    //F1
                        (dr.IsDBNull(2) ? string.Empty : dr.GetString(2)),    //f2
                        (dr.IsDBNull(3) ? string.Empty : dr.GetString(3)),    //f3
                        (dr.IsDBNull(4) ? string.Empty : dr.GetString(4)),    //f4
                        (dr.IsDBNull(5) ? string.Empty : dr.GetString(5)),    //f5
                        (dr.IsDBNull(6) ? string.Empty : dr.GetString(6)),    //f6
                        (dr.IsDBNull(7) ? string.Empty : dr.GetString(7)),    //f7
                        (dr.IsDBNull(8) ? string.Empty : dr.GetString(8)),    //f8
                        (dr.IsDBNull(9) ? string.Empty : dr.GetString(9)),    //f9
                        (dr.IsDBNull(10) ? string.Empty : dr.GetString(10)),    //f10
                        (dr.IsDBNull(11) ? string.Empty : dr.GetString(11)),    //f11
                        (dr.IsDBNull(12) ? string.Empty : dr.GetString(12)),
                        (dr.IsDBNull(13) ? string.Empty : dr.GetString(13)),
                        (dr.IsDBNull(14) ? string.Empty : dr.GetString(14)),
                        (dr.IsDBNull(15) ? string.Empty : dr.GetString(15)),
                        (dr.IsDBNull(16) ? string.Empty : dr.GetString(16)),
                        (dr.IsDBNull(17) ? string.Empty : dr.GetString(17)),
                        (dr.IsDBNull(18) ? string.Empty : dr.GetString(18)),
                        (dr.IsDBNull(19) ? string.Empty : dr.GetString(19)),
                        (dr.IsDBNull(20) ? string.Empty : dr.GetString(20)));
                }
            }
            // Null when no row has that F0.
            return setting;
        }

        /// <summary>
        /// 根据F0修改
        /// </summary>
        /// <param name="settingsEntity"></param>
        public void UpdateSetting(SettingsEntity settingsEntity)
        {
            // Writes all twenty value columns, F1 to F20, of the row whose F0 matches. F0 is the
            // key and is never changed, so renaming a setting key means inserting a new row.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("UPDATE Settings SET ");
            cmd.Append("F1=@F1,");
            cmd.Append("F2=@F2,");
            cmd.Append("F3=@F3,");
            cmd.Append("F4=@F4,");
            cmd.Append("F5=@F5,");
            cmd.Append("F6=@F6,");
            cmd.Append("F7=@F7, ");
            cmd.Append("F8=@F8, ");
            cmd.Append("F9=@F9, ");
            cmd.Append("F10=@F10, ");
            cmd.Append("F11=@F11, ");
            cmd.Append("F12=@F12, ");
            cmd.Append("F13=@F13, ");
            cmd.Append("F14=@F14, ");
            cmd.Append("F15=@F15, ");
            cmd.Append("F16=@F16, ");
            cmd.Append("F17=@F17, ");
            cmd.Append("F18=@F18, ");
            cmd.Append("F19=@F19, ");
            cmd.Append("F20=@F20 ");
            cmd.Append("WHERE F0=@F0");

            // There are twenty-one parameters, one per placeholder including the @F0 key. A null
            // property fails as a missing parameter, just as in the inserts.
            List<SqlParameter> parm = new List<SqlParameter>(){
                new SqlParameter("@F0",settingsEntity.F0),
                new SqlParameter("@F1",settingsEntity.F1),
                new SqlParameter("@F2",settingsEntity.F2),
                new SqlParameter("@F3",settingsEntity.F3),
                new SqlParameter("@F4",settingsEntity.F4),
                new SqlParameter("@F5",settingsEntity.F5),
                new SqlParameter("@F6",settingsEntity.F6),
                new SqlParameter("@F7",settingsEntity.F7),
                new SqlParameter("@F8",settingsEntity.F8),
                new SqlParameter("@F9",settingsEntity.F9),
                new SqlParameter("@F10",settingsEntity.F10),
                new SqlParameter("@F11",settingsEntity.F11),
                new SqlParameter("@F12",settingsEntity.F12),
                new SqlParameter("@F13",settingsEntity.F13),
                new SqlParameter("@F14",settingsEntity.F14),
                new SqlParameter("@F15",settingsEntity.F15),
                new SqlParameter("@F16",settingsEntity.F16),
                new SqlParameter("@F17",settingsEntity.F17),
                new SqlParameter("@F18",settingsEntity.F18),
                new SqlParameter("@F19",settingsEntity.F19),
                new SqlParameter("@F20",settingsEntity.F20)
            };
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Updates nothing when the key is absent; it does not fall back to InsertSetting.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmd.ToString(), parm.ToArray());
            }
        }

        /// <summary>
        /// 插入新配置
        /// </summary>
        /// <param name="settingsEntity"></param>
        public void InsertSetting(SettingsEntity settingsEntity)
        {
            // Writes the complete row, F0 to F20, in a single statement. Whether a duplicate F0 is
            // rejected depends on the table's constraints, and nothing here checks first.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("INSERT INTO Settings ");
            cmd.Append("(F0,F1,F2,F3,F4,F5,F6,F7,F8,F9,F10,F11,F12,F13,F14,F15,F16,F17,F18,F19,F20) ");
            cmd.Append("VALUES ");
            cmd.Append("(@F0,@F1,@F2,@F3,@F4,@F5,@F6,@F7,@F8,@F9,@F10,@F11,@F12,@F13,@F14,@F15,@F16,@F17,@F18,@F19,@F20) ");

            List<SqlParameter> parm = new List<SqlParameter>(){
                new SqlParameter("@F0",settingsEntity.F0),
                new SqlParameter("@F1",settingsEntity.F1),
                new SqlParameter("@F2",settingsEntity.F2),
                new SqlParameter("@F3",settingsEntity.F3),
                new SqlParameter("@F4",settingsEntity.F4),
                new SqlParameter("@F5",settingsEntity.F5),
                new SqlParameter("@F6",settingsEntity.F6),
                new SqlParameter("@F7",settingsEntity.F7),
                new SqlParameter("@F8",settingsEntity.F8),
                new SqlParameter("@F9",settingsEntity.F9),
                new SqlParameter("@F10",settingsEntity.F10),
                new SqlParameter("@F11",settingsEntity.F11),
                new SqlParameter("@F12",settingsEntity.F12),
                new SqlParameter("@F13",settingsEntity.F13),
                new SqlParameter("@F14",settingsEntity.F14),
                new SqlParameter("@F15",settingsEntity.F15),
                new SqlParameter("@F16",settingsEntity.F16),
                new SqlParameter("@F17",settingsEntity.F17),
                new SqlParameter("@F18",settingsEntity.F18),
                new SqlParameter("@F19",settingsEntity.F19),
                new SqlParameter("@F20",settingsEntity.F20)
            };
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Runs as a single INSERT on its own connection.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmd.ToString(), parm.ToArray());
            }
        }

        #endregion Settings

        #region 角色

        /// <summary>
        /// 获取所有角色的信息 
        /// </summary>
        /// <returns></returns>
        public List<RoleInfoEntity> GetRoleInfo()
        {
            // Returns every role, with no filter and no ordering.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT RoleID,RoleName,RoleDescr ");
            cmd.Append("FROM RoleInfo ");
            List<RoleInfoEntity> rights = new List<RoleInfoEntity>();
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, cmd.ToString(), null);
                while (dr.Read())
                {
                    // Columns are read without IsDBNull checks, so a NULL RoleName or RoleDescr
                    // makes GetString throw and ends the whole read. RoleID must be a non-null
                    // int.
                    RoleInfoEntity rie = new RoleInfoEntity()
                    {
                        RoleID = dr.GetInt32(0),
                        RoleName = dr.GetString(1),
                        RoleDescr = dr.GetString(2)
                    };
                    rights.Add(rie);
                }
            }
            // Empty when RoleInfo has no rows.
            return rights;
        }

        /// <summary>
        /// 按角色ID获取角色信息
        /// </summary>
        /// <param name="roleID"></param>
        /// <returns></returns>
        public RoleInfoEntity GetRoleInfoByRoleID(int roleID)
        {
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT RoleID,RoleName,RoleDescr ");
            cmd.Append("FROM RoleInfo ");
            cmd.Append("WHERE RoleID=@RoleID ");

            SqlParameter parm = new SqlParameter("@RoleID", roleID);

            RoleInfoEntity rie = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, cmd.ToString(), parm);
                // Null when no role has that ID.
                if (dr.Read())
                {
                    // The same rule as GetRoleInfo applies: a NULL name or description throws
                    // instead of becoming an empty string.
                    rie = new RoleInfoEntity()
                    {
                        RoleID = dr.GetInt32(0),
                        RoleName = dr.GetString(1),
                        RoleDescr = dr.GetString(2)
                    };
                }
            }
            return rie;
        }

        /// <summary>
        /// 按照ID删除角色信息
        /// </summary>
        /// <param name="roleID"></param>
        public void DeleteRoleInfoByRoleID(int roleID)
        {
            // Removes only the RoleInfo row. The role's RoleRights links stay unless
            // DeleteRoleRightsByRoleID is also called, and this method does not make that call.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("DELETE FROM RoleInfo ");
            cmd.Append("WHERE RoleID=@RoleID ");
            SqlParameter parm = new SqlParameter("@RoleID", roleID);
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // An unknown RoleID deletes nothing.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmd.ToString(), parm);
            }
        }

        /// <summary>
        /// 更新角色信息
        /// </summary>
        /// <param name="roleInfoEntity"></param>
        public void UpdateRoleInfo(RoleInfoEntity roleInfoEntity)
        {
            // Rewrites the name and description for the given RoleID. The ID is the key and is not
            // changed.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("UPDATE RoleInfo SET ");
            cmd.Append("RoleName=@RoleName,");
            cmd.Append("RoleDescr=@RoleDescr ");
            cmd.Append("WHERE RoleID=@RoleID ");
            List<SqlParameter> parm = new List<SqlParameter>(){
                new SqlParameter("@RoleID",roleInfoEntity.RoleID),
                new SqlParameter("@RoleName",roleInfoEntity.RoleName),
                new SqlParameter("@RoleDescr",roleInfoEntity.RoleDescr)
            };

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // An unknown RoleID updates no row and raises no error.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmd.ToString(), parm.ToArray());
            }
        }

        /// <summary>
        /// 插入角色
        /// </summary>
        /// <param name="roleInfoEntity"></param>
        public void InsertRoleInfo(RoleInfoEntity roleInfoEntity)
        {
            // RoleID is neither supplied nor returned. A caller that needs it, for example to
            // insert RoleRights, has to read the role back, such as through GetRoleInfo.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("INSERT INTO RoleInfo ");
            cmd.Append("(RoleName,RoleDescr) ");
            cmd.Append("VALUES ");
            cmd.Append("(@RoleName,@RoleDescr) ");
            List<SqlParameter> parm = new List<SqlParameter>() {
                new SqlParameter("@RoleName",roleInfoEntity.RoleName),
                new SqlParameter("@RoleDescr",roleInfoEntity.RoleDescr)
            };

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Runs as a single INSERT on its own connection.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmd.ToString(), parm.ToArray());
            }
        }
        #endregion 角色

        #region 权限

        /// <summary>
        /// 获取全部权限
        /// </summary>
        /// <returns></returns>
        public List<RightsInfoEntity> GetRightsInfo()
        {
            // Reads every right in one pass with no ordering. A caller that links rows through
            // ParentRightsCode cannot assume that a row's parent comes before it.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT RightsID,RightsName,RightsCode,ParentRightsCode,ModuleCode,OperateType ");
            cmd.Append("FROM RightsInfo ");
            List<RightsInfoEntity> rights = new List<RightsInfoEntity>();
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, cmd.ToString(), null);
                while (dr.Read())
                {
                    // RightsID, RightsCode and ParentRightsCode are read with GetInt64, so those
                    // columns must be non-null bigint. The text columns have no NULL checks
                    // either, so a NULL anywhere in a row throws.
                    RightsInfoEntity rie = new RightsInfoEntity()
                    {
                        RightsID = dr.GetInt64(0),
                        RightsName = dr.GetString(1),
                        RightsCode = dr.GetInt64(2),
                        ParentRightsCode = dr.GetInt64(3),
                        ModuleCode = dr.GetString(4),
                        OperateType = dr.GetString(5)
                    };
                    rights.Add(rie);
                }
            }
            // Empty when RightsInfo has no rows.
            return rights;
        }

        /// <summary>
        /// 通过权限名称获取权限信息
        /// </summary>
        /// <param name="rightsName"></param>
        /// <returns></returns>
        public RightsInfoEntity GetRightsInfoByRightsName(string rightsName)
        {
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT RightsID,RightsName,RightsCode,ParentRightsCode,ModuleCode,OperateType ");
            cmd.Append("FROM RightsInfo ");
            cmd.Append("WHERE RightsName=@RightsName ");

            // The name is bound as a parameter; a null name fails as a missing parameter.
            SqlParameter parm = new SqlParameter("@RightsName", rightsName);

            RightsInfoEntity rie = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, cmd.ToString(), parm);
                // Only the first row is used. Nothing here enforces unique names, so with a
                // duplicate name the result depends on row order.
                if (dr.Read())
                {
                    // Same typed reads as GetRightsInfo: the three numeric columns must be
                    // non-null bigint and the text columns non-null.
                    rie = new RightsInfoEntity()
                    {
                        RightsID = dr.GetInt64(0),
                        RightsName = dr.GetString(1),
                        RightsCode = dr.GetInt64(2),
                        ParentRightsCode = dr.GetInt64(3),
                        ModuleCode = dr.GetString(4),
                        OperateType = dr.GetString(5)
                    };
                }
            }
            // Null when no right has that name.
            return rie;
        }

        /// <summary>
        /// 插入权限
        /// </summary>
        /// <param name="rightsInfoEntity"></param>
        public void InsertRightsInfo(RightsInfoEntity rightsInfoEntity)
        {
            // RightsID is not supplied. RightsCode and ParentRightsCode come from the caller, and
            // nothing here checks that a code is unique or that the parent code exists.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("INSERT INTO RightsInfo ");
            cmd.Append("(RightsName,RightsCode,ParentRightsCode,ModuleCode,OperateType) ");
            cmd.Append("VALUES ");
            cmd.Append("(@RightsName,@RightsCode,@ParentRightsCode,@ModuleCode,@OperateType) ");
            List<SqlParameter> parm = new List<SqlParameter>() {
                new SqlParameter("@RightsName",rightsInfoEntity.RightsName),
                new SqlParameter("@RightsCode",rightsInfoEntity.RightsCode),
                new SqlParameter("@ParentRightsCode",rightsInfoEntity.ParentRightsCode),
                new SqlParameter("@ModuleCode",rightsInfoEntity.ModuleCode),
                new SqlParameter("@OperateType",rightsInfoEntity.OperateType)
            };

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Runs as a single INSERT on its own connection.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmd.ToString(), parm.ToArray());
            }
        }

        /// <summary>
        /// 按照权限名称删除权限
        /// </summary>
        /// <param name="rightsName"></param>
        public void DeleteRightsInfoByRightsName(string rightsName)
        {
            // Deletes by name, so every row with that name is removed. RoleRights rows are keyed
            // by RightsID and are not touched here. To clear them, read the ID with
            // GetRightsInfoByRightsName and call DeleteRoleRightsByRightsID before this delete,
            // while the name still resolves.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("DELETE FROM RightsInfo ");
            cmd.Append("WHERE RightsName=@RightsName ");
            SqlParameter parm = new SqlParameter("@RightsName", rightsName);
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // An unknown name deletes nothing.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmd.ToString(), parm);
            }
        }
        #endregion 权限

        #region 角色权限

        /// <summary>
        /// 通过角色ID获取权限
        /// </summary>
        /// <param name="roleID"></param>
        /// <returns></returns>
        public List<RoleRightsEntity> GetRoleRightsByRoleID(int roleID)
        {
            // Returns only link rows, not the rights themselves. An unknown RoleID yields an empty
            // list, not null.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT RoleRightsID,RoleID,RightsID ");
            cmd.Append("FROM RoleRights ");
            cmd.Append("WHERE RoleID=@RoleID ");
            SqlParameter parm = new SqlParameter("@RoleID", roleID);
            List<RoleRightsEntity> rightsList = new List<RoleRightsEntity>();
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, cmd.ToString(), parm);
                while (dr.Read())
                {
                    // All three columns are read with GetInt32, so they must be non-null int
                    // columns. Names and codes for these IDs have to be looked up separately, for
                    // example through GetRightsInfo.
                    RoleRightsEntity roleRightsEntity = new RoleRightsEntity()
                    {
                        RoleRightsID = dr.GetInt32(0),
                        RoleID = dr.GetInt32(1),
                        RightsID = dr.GetInt32(2)
                    };
                    rightsList.Add(roleRightsEntity);
                }
            }
            // Empty when the role has no links.
            return rightsList;
        }

        /// <summary>
        /// 按照角色删除权限
        /// </summary>
        /// <param name="roleID"></param>
        public void DeleteRoleRightsByRoleID(int roleID)
        {
            // Removes every link row for the role in one statement. A role with no links is a
            // no-op.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("DELETE FROM RoleRights ");
            cmd.Append("WHERE RoleID=@RoleID ");
            SqlParameter parm = new SqlParameter("@RoleID", roleID);
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Runs on its own connection, separate from any later InsertRoleRights calls.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmd.ToString(), parm);
            }
        }

        /// <summary>
        /// 按照权限ID删除角色权限
        /// </summary>
        /// <param name="rightsID"></param>
        public void DeleteRoleRightsByRightsID(long rightsID)
        {
            // Takes a long, matching the 64-bit RightsID read by GetRightsInfo. Removes that right
            // from every role at once.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("DELETE FROM RoleRights ");
            cmd.Append("WHERE RightsID=@RightsID ");
            SqlParameter parm = new SqlParameter("@RightsID", rightsID);
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmd.ToString(), parm);
            }
        }

        /// <summary>
        /// 插入角色权限
        /// </summary>
        /// <param name="roleRightsEntity"></param>
        public void InsertRoleRights(RoleRightsEntity roleRightsEntity)
        {
            // RoleRightsID is left to the table. Nothing here stops the same RoleID and RightsID
            // pair from being inserted twice unless the schema does.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("INSERT INTO RoleRights ");
            cmd.Append("(RoleID,RightsID) ");
            cmd.Append("VALUES ");
            cmd.Append("(@RoleID,@RightsID) ");
            List<SqlParameter> parm = new List<SqlParameter>() {
                new SqlParameter("@RoleID",roleRightsEntity.RoleID),
                new SqlParameter("@RightsID",roleRightsEntity.RightsID)
            };

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Runs as a single INSERT on its own connection.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmd.ToString(), parm.ToArray());
            }
        }

        #endregion 角色权限

        #region 日志

        /// <summary>
        /// 获取全部日志
        /// </summary>
        /// <returns></returns>
        public List<SysLogsEntity> GetSysLogs()
        {
            // Loads the whole SysLogs table with no filter, paging or ordering, so the returned
            // list grows with the log.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT SysLogID,LogDate,ActionDesc FROM SysLogs");
            
            List<SysLogsEntity> messageList = new List<SysLogsEntity>();
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, cmd.ToString());
                while (dr.Read())
                {
                    // LogDate goes through Convert.ToDateTime on the raw value, which passes a
                    // datetime column through unchanged. A NULL date or NULL ActionDesc throws,
                    // since neither is checked.
                    SysLogsEntity message = new SysLogsEntity()
                    {
                        SysLogID = dr.GetInt32(0),
                        LogDate = Convert.ToDateTime(dr.GetValue(1)),
                        ActionDesc = dr.GetString(2)
                    };
                    messageList.Add(message);
                }
            }
            // Empty when SysLogs has no rows.
            return messageList;
        }

        /// <summary>
        /// 保存日志
        /// </summary>
        /// <param name="sysLogsEntity"></param>
        public void SaveSysLog(SysLogsEntity sysLogsEntity)
        {
            // SysLogID is not supplied. LogDate comes from the entity, so the stored timestamp is
            // whatever the caller set, not the server's clock.
            const string cmd = "INSERT INTO SysLogs(LogDate,ActionDesc) VALUES(@LogDate,@ActionDesc)";
            // DbType is set explicitly on both parameters, fixing the types sent rather than
            // inferring them from the values. DbType.String sends ActionDesc as Unicode text.
            var parm = new List<SqlParameter>() {
                new SqlParameter("@LogDate", sysLogsEntity.LogDate){ DbType = DbType.DateTime},
                new SqlParameter("@ActionDesc", sysLogsEntity.ActionDesc){ DbType = DbType.String}
            };

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Runs as a single INSERT on its own connection.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmd, parm.ToArray());
            }
        }

        #endregion 日志

        #region 文档类型文件夹对应

        /// <summary>
        /// 获取全部文档类型文件夹对应
        /// </summary>
        /// <returns></returns>
        public List<FileTypeFolderEntity> GetFileTypeFolders()
        {
            // Returns every mapping with no ordering. FileTypeFolderID is read as a string, so
            // that key is text, while FileTypeID is an int that pairs with FileTypes.
            StringBuilder cmd = new StringBuilder();
            cmd.Append("SELECT FileTypeFolderID,FolderName,FileTypeID FROM FileTypeFolder");

            List<FileTypeFolderEntity> fileTypeFolderList = new List<FileTypeFolderEntity>();
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, cmd.ToString());
                while (dr.Read())
                {
                    // There are no NULL checks: all three columns must be filled, or GetString or
                    // GetInt32 throws.
                    FileTypeFolderEntity fileTypeFolderEntity = new FileTypeFolderEntity()
                    {
                        FileTypeFolderID = dr.GetString(0),
                        FolderName = dr.GetString(1),
                        FileTypeID = dr.GetInt32(2)
                    };
                    fileTypeFolderList.Add(fileTypeFolderEntity);
                }
            }
            // Empty when FileTypeFolder has no rows.
            return fileTypeFolderList;
        }

        /// <summary>
        /// 保存文档类型文件夹对应
        /// </summary>
        /// <param name="fileTypeFolderEntity"></param>
        public void InsertFileTypeFolders(FileTypeFolderEntity fileTypeFolderEntity)
        {
            // The caller supplies FileTypeFolderID, so producing a unique key is up to it.
            // FileTypeID is stored as given and is not checked against FileTypes here.
            const string cmd = "INSERT INTO FileTypeFolder(FileTypeFolderID,FolderName,FileTypeID) VALUES(@FileTypeFolderID,@FolderName,@FileTypeID)";
            var parm = new List<SqlParameter>() {
                new SqlParameter("@FileTypeFolderID", fileTypeFolderEntity.FileTypeFolderID),
                new SqlParameter("@FolderName", fileTypeFolderEntity.FolderName),
                new SqlParameter("@FileTypeID", fileTypeFolderEntity.FileTypeID)
            };

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmd, parm.ToArray());
            }
        }

        /// <summary>
        /// 删除文档类型文件夹对应
        /// </summary>
        /// <param name="fileTypeFolderId"></param>
        public void DeleteFileTypeFolderByID(string fileTypeFolderId)
        {
            // Removes the mapping whose text key matches exactly. An unknown key deletes nothing.
            const string cmd = "DELETE FROM FileTypeFolder WHERE FileTypeFolderID=@FileTypeFolderID ";
            var parm = new List<SqlParameter>() {
                new SqlParameter("@FileTypeFolderID",fileTypeFolderId)
            };
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Runs as a single DELETE on its own connection.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmd, parm.ToArray());
            }
        }

        #endregion 文档类型文件夹对应
    }
}
