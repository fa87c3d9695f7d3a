/*
 * Reads and writes the program's option tables over ODBC: paper types, file types, registration
 * data, notification options, generic Settings rows keyed by F0, roles and rights, system logs and
 * file-type folders. Every method follows one pattern: it builds the SQL text, opens a new
 * connection from OdbcHelper.ConnStr inside a using block, and runs one statement through
 * OdbcHelper.ExecuteReader or OdbcHelper.ExecuteNonQuery. Read methods map each row to an entity
 * by column ordinal. Values are bound to "?" placeholders strictly in the order the parameters are
 * listed. No state is shared between calls, so steps that span tables, such as removing a role and
 * its RoleRights rows, are separate calls on separate connections that the caller must sequence.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Text;
using PrintControl.DAL;
using PrintControl.Entity;

#endregion

namespace PrintControl.MySqlDAL
{
    /// <summary>
    /// Implements IOptionDAL and keeps no fields, so each method depends only on its arguments,
    /// OdbcHelper.ConnStr and what is in the database at the time of the call.
    /// </summary>
    public class OptionDAL : IOptionDAL
    {
        /// <summary>
        /// Returns every paper type whose IsDeleted flag is 'N', one entity per row. The list is
        /// empty, not null, when no row matches. With no ORDER BY, the order is whatever the
        /// database returns.
        /// </summary>
        public List<PaperTypesEntity> GetPaperTypes()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT PaperTypeID,PaperTypeCode,PaperTypeName,PaperWidth,PaperHeight,SizeLevel,IsDeleted ");
            sql.Append("FROM PaperTypes ");
            // Rows with any other flag value are excluded, and so are rows whose flag is NULL,
            // because NULL='N' is not true in SQL.
            sql.Append("WHERE IsDeleted='N' ");

            List<PaperTypesEntity> outList = new List<PaperTypesEntity>();

            // The connection lives only for this block and is disposed at its end, so all reading
            // from rdr has to finish inside it; the finished list is returned after the block
            // closes.
            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader rdr = OdbcHelper.ExecuteReader(cn, CommandType.Text, sql.ToString());

                while (rdr.Read())
                {
                    PaperTypesEntity item = new PaperTypesEntity(rdr.GetInt32(0),
                                                                 rdr.IsDBNull(1)?string.Empty:rdr.GetString(1),
                                                                 rdr.IsDBNull(2) ? string.Empty : rdr.GetString(2),
                                                                 rdr.IsDBNull(3) ? 0 : Convert.ToDouble(rdr.GetValue(3)),
                                                                 rdr.IsDBNull(4) ? 0 : Convert.ToDouble(rdr.GetValue(4)),
                                                                 rdr.IsDBNull(5) ? string.Empty : rdr.GetString(5),
                                                                 rdr.IsDBNull(6) ? string.Empty : rdr.GetString(6));

                    outList.Add(item);
                }
            }

            return outList;
        }

        /// <summary>
        /// Same read pattern as GetPaperTypes, for FileTypes rows whose IsDeleted flag is 'N'. It
        /// returns an empty list when there are none.
        /// </summary>
        public List<FileTypesEntity> GetFileTypes()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT FileTypeID,FileTypeSuffix,FileTypeName,FileTypeDesc,FileTypeIcon,IsDeleted ");
            sql.Append("FROM FileTypes ");
            sql.Append("WHERE IsDeleted='N' ");

            List<FileTypesEntity> ft = new List<FileTypesEntity>();

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader rdr = OdbcHelper.ExecuteReader(cn, CommandType.Text, sql.ToString());

                while (rdr.Read())
                {
                    // The object initializer assigns by property name, but each ordinal must still
                    // match its place in the SELECT list: 0 is the ID, then suffix, name,
                    // description, icon and IsDeleted.
                    ft.Add(new FileTypesEntity()
                               {
                                   FileTypeID = rdr.GetInt32(0),
                                   FileTypeSuffix = rdr.IsDBNull(1)?string.Empty:rdr.GetString(1),
                                   FileTypeName = rdr.IsDBNull(2) ? string.Empty : rdr.GetString(2),
                                   FileTypeDesc = rdr.IsDBNull(3) ? string.Empty : rdr.GetString(3),
                                   FileTypeIcon = rdr.IsDBNull(4) ? string.Empty : rdr.GetString(4),
                                   IsDeleted = rdr.IsDBNull(5) ? string.Empty : rdr.GetString(5)
                               });

                }
            }


            return ft;
        }

        /// <summary>
        /// Looks up a paper type by ID but hides rows marked deleted. It returns null both when the
        /// ID is missing and when the row's IsDeleted is not 'N'. GetPaperType below applies no
        /// flag filter.
        /// </summary>
        public PaperTypesEntity GetPaperTypeByID(int id)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT PaperTypeID,PaperTypeCode,PaperTypeName,PaperWidth,PaperHeight,SizeLevel,IsDeleted ");
            sql.Append("FROM PaperTypes ");
            sql.Append("WHERE IsDeleted='N' AND PaperTypeID=? ");

            // ODBC binds "?" placeholders by position, so the "?PaperTypeID" name is only a label;
            // what matters is that this is the first and only parameter.
            OdbcParameter paraID = new OdbcParameter("?PaperTypeID", id);

            PaperTypesEntity item = null;

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader rdr = OdbcHelper.ExecuteReader(cn, CommandType.Text, sql.ToString(),paraID);

                // Only the first row is read. If several rows matched, the rest are ignored and
                // null is returned when none did.
                if (rdr.Read())
                {
                    item = new PaperTypesEntity(rdr.GetInt32(0),
                                                 rdr.IsDBNull(1) ? string.Empty : rdr.GetString(1),
                                                 rdr.IsDBNull(2) ? string.Empty : rdr.GetString(2),
                                                 rdr.IsDBNull(3) ? 0 : Convert.ToDouble(rdr.GetValue(3)),
                                                 rdr.IsDBNull(4) ? 0 : Convert.ToDouble(rdr.GetValue(4)),
                                                 rdr.IsDBNull(5) ? string.Empty : rdr.GetString(5),
                                                 rdr.IsDBNull(6) ? string.Empty : rdr.GetString(6));
                }
            }

            return item;
        }

        /// <summary>
        /// Exact-match lookup by name among rows not marked deleted. Case and trailing-space
        /// handling follow the database column's collation, not C# string rules.
        /// </summary>
        public PaperTypesEntity GetPaperTypeByName(string name)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT PaperTypeID,PaperTypeCode,PaperTypeName,PaperWidth,PaperHeight,SizeLevel,IsDeleted ");
            sql.Append("FROM PaperTypes ");
            sql.Append("WHERE IsDeleted='N' AND PaperTypeName=? ");

            // Bound positionally to the single "?" in the WHERE clause.
            OdbcParameter paraName = new OdbcParameter("?PaperTypeName", name);

            
            PaperTypesEntity item = null;

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader rdr = OdbcHelper.ExecuteReader(cn, CommandType.Text, sql.ToString(), paraName);

                // Only the first matching row is turned into an entity. Without ORDER BY, which
                // row comes first among duplicate names is up to the database.
                if (rdr.Read())
                {
                    item = new PaperTypesEntity(rdr.GetInt32(0),
                                                 rdr.IsDBNull(1) ? string.Empty : rdr.GetString(1),
                                                 rdr.IsDBNull(2) ? string.Empty : rdr.GetString(2),
                                                 rdr.IsDBNull(3) ? 0 : Convert.ToDouble(rdr.GetValue(3)),
                                                 rdr.IsDBNull(4) ? 0 : Convert.ToDouble(rdr.GetValue(4)),
                                                 rdr.IsDBNull(5) ? string.Empty : rdr.GetString(5),
                                                 rdr.IsDBNull(6) ? string.Empty : rdr.GetString(6));
                }
            }

            return item;
        }



        
        #region . 忙鲁篓氓聠聦莽聽?/ 忙鲁篓氓聠聦盲驴隆忙聛炉 忙聨楼氓聫拢.

        /// <summary>
        /// Returns the first row of RegInfo, or null when the table is empty. Because the query is
        /// SELECT *, the twelve ordinals read below depend on the physical column order of the
        /// table. A table with fewer than twelve columns makes the ordinal reads fail, and any
        /// extra columns are ignored.
        /// </summary>
        public RegInfoEntity GetRegInfo()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM RegInfo");

            RegInfoEntity item = null;

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader rdr = OdbcHelper.ExecuteReader(cn, CommandType.Text, sql.ToString(), null);

                if (rdr.Read())
                {
                    // All twelve columns are read as strings, so each must hold text data. NULL
                    // columns become empty strings, so callers never see null fields.
                    item = new RegInfoEntity(rdr.IsDBNull(0) ? string.Empty : rdr.GetString(0),
                                                 rdr.IsDBNull(1) ? string.Empty : rdr.GetString(1),
                                                 rdr.IsDBNull(2) ? string.Empty : rdr.GetString(2),
                                                 rdr.IsDBNull(3) ? string.Empty : rdr.GetString(3),
                                                 rdr.IsDBNull(4) ? string.Empty : rdr.GetString(4),
                                                 rdr.IsDBNull(5) ? string.Empty : rdr.GetString(5),
                                                 rdr.IsDBNull(6) ? string.Empty : rdr.GetString(6),
                                                 rdr.IsDBNull(7) ? string.Empty : rdr.GetString(7),
                                                 rdr.IsDBNull(8) ? string.Empty : rdr.GetString(8),
                                                 rdr.IsDBNull(9) ? string.Empty : rdr.GetString(9),
                                                 rdr.IsDBNull(10) ? string.Empty : rdr.GetString(10),
                                                 rdr.IsDBNull(11) ? string.Empty : rdr.GetString(11));
                }
            }

            return item;
        }

        /// <summary>
        /// The UPDATE has no WHERE clause, so every RegInfo row gets the new code. GetRegInfo reads
        /// only the first row, so in effect the table holds a single record. On an empty table
        /// nothing is written and no row is created.
        /// </summary>
        public void UpdateRegCode(string regCode)
        {
            string sql = "UPDATE RegInfo SET RegCode=?";

            OdbcParameter para = new OdbcParameter("?RegCode", regCode);

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // sql is already a string here; ToString returns the same text.
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(), para);
            }
        }
        #endregion

        #region . 莽卤禄氓聻聥猫庐戮莽陆庐忙聨楼氓聫拢

        /// <summary>
        /// Inserts a file type, leaving FileTypeID out of the column list so the database supplies
        /// it; the entity's own FileTypeID is ignored. Nothing here checks for an existing row with
        /// the same name or suffix, so duplicates are stopped only by whatever constraints the
        /// table has.
        /// </summary>
        public void InsertFileType(FileTypesEntity fileTypeEntity)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO FileTypes(FileTypeSuffix,FileTypeName,FileTypeDesc,FileTypeIcon,IsDeleted)VALUES");
            sql.Append("(?,?,?,?,?)");

            // The list order must match the five placeholders and the column list above: suffix,
            // name, description, icon, IsDeleted. Swapping two entries would silently write values
            // into the wrong columns.
            List<OdbcParameter> paraList = new List<OdbcParameter>()
                                               {
                                                   new OdbcParameter("?FileTypeSuffix", fileTypeEntity.FileTypeSuffix),
                                                   new OdbcParameter("?FileTypeName", fileTypeEntity.FileTypeName),
                                                   new OdbcParameter("?FileTypeDesc", fileTypeEntity.FileTypeDesc),
                                                   new OdbcParameter("?FileTypeIcon", fileTypeEntity.FileTypeIcon),
                                                   new OdbcParameter("?IsDeleted", fileTypeEntity.IsDeleted)
                                               };

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(),paraList.ToArray());
            }
        }

        /// <summary>
        /// Looks up a file type by exact name with no IsDeleted filter, so rows marked deleted are
        /// returned too; the returned IsDeleted field lets the caller tell them apart. It returns
        /// null when nothing matches and only the first row when several do.
        /// </summary>
        public FileTypesEntity GetFileTypeByName(string fileTypeName)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT  FileTypeId,FileTypeSuffix,FileTypeName,FileTypeDesc,FileTypeIcon,IsDeleted ");
            sql.Append("FROM FileTypes WHERE ");
            sql.Append("FileTypeName=?");

            List<OdbcParameter> paraList = new List<OdbcParameter>()
                                               {
                                                   new OdbcParameter("?FileTypeName", fileTypeName)
                                               };

            FileTypesEntity info = null;
            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader rdr = OdbcHelper.ExecuteReader(cn, CommandType.Text, sql.ToString(),paraList.ToArray());

                if (rdr.Read())
                {
                    // Positional constructor arguments in SELECT order, with NULL text mapped to
                    // empty strings.
                    info = new FileTypesEntity(rdr.GetInt32(0),
                                               rdr.IsDBNull(1) ? string.Empty : rdr.GetString(1),
                                               rdr.IsDBNull(2) ? string.Empty : rdr.GetString(2),
                                               rdr.IsDBNull(3) ? string.Empty : rdr.GetString(3),
                                               rdr.IsDBNull(4) ? string.Empty : rdr.GetString(4),
                                               rdr.IsDBNull(5) ? string.Empty : rdr.GetString(5));
                }
            }

            return info;
        }

        /// <summary>
        /// Fetches a file type by ID regardless of its IsDeleted flag. This differs from
        /// GetFileTypes, which lists only rows flagged 'N'. It returns null for an unknown ID.
        /// </summary>
        public FileTypesEntity GetFileType(int fileTypeId)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT  FileTypeId,FileTypeSuffix,FileTypeName,FileTypeDesc,FileTypeIcon,IsDeleted ");
            sql.Append("FROM FileTypes WHERE ");
            sql.Append("FileTypeId=?");

            List<OdbcParameter> paraList = new List<OdbcParameter>()
                                               {
                                                   new OdbcParameter("?FileTypeId", fileTypeId)
                                               };

            FileTypesEntity info = null;
            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader rdr = OdbcHelper.ExecuteReader(cn, CommandType.Text, sql.ToString(),paraList.ToArray());

                if (rdr.Read())
                {
                    info = new FileTypesEntity(rdr.GetInt32(0),
                                               rdr.IsDBNull(1) ? string.Empty : rdr.GetString(1),
                                               rdr.IsDBNull(2) ? string.Empty : rdr.GetString(2),
                                               rdr.IsDBNull(3) ? string.Empty : rdr.GetString(3),
                                               rdr.IsDBNull(4) ? string.Empty : rdr.GetString(4),
                                               rdr.IsDBNull(5) ? string.Empty : rdr.GetString(5));
                }
            }

            return info;
        }

        /// <summary>
        /// Overwrites all five data columns of the row with the entity's FileTypeID. Setting
        /// IsDeleted on the entity before calling this is how a row is marked deleted for the list
        /// readers. An ID that matches no row changes nothing, and the affected-row count is not
        /// passed back.
        /// </summary>
        public void UpdateFileType(FileTypesEntity fileTypeEntity)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(
                "UPDATE FileTypes SET FileTypeSuffix=?,FileTypeName=?,FileTypeDesc=?,FileTypeIcon=?,IsDeleted=? ");
            sql.Append("WHERE FileTypeId=?");

            // FileTypeId is last because its placeholder is the last one in the statement, in the
            // WHERE clause; the SET values come first in column order.
            List<OdbcParameter> paraList = new List<OdbcParameter>()
                                               {
                                                   new OdbcParameter("?FileTypeSuffix", fileTypeEntity.FileTypeSuffix),
                                                   new OdbcParameter("?FileTypeName", fileTypeEntity.FileTypeName),
                                                   new OdbcParameter("?FileTypeDesc", fileTypeEntity.FileTypeDesc),
                                                   new OdbcParameter("?FileTypeIcon", fileTypeEntity.FileTypeIcon),
                                                   new OdbcParameter("?IsDeleted", fileTypeEntity.IsDeleted),
                                                   new OdbcParameter("?FileTypeId", fileTypeEntity.FileTypeID)
                                               };

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(), paraList.ToArray());
            }
        }


        /// <summary>
        /// Removes the row physically rather than setting IsDeleted, so even GetFileType and
        /// GetFileTypeByName will no longer find it. FileTypeFolder rows that point at this
        /// FileTypeID are not touched.
        /// </summary>
        public void DeleteFileType(int fileTypeId)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("DELETE FROM FileTypes ");
            sql.Append("WHERE FileTypeId=?");

            List<OdbcParameter> paraList = new List<OdbcParameter>()
                                               {
                                                   new OdbcParameter("?FileTypeId", fileTypeId)
                                               };

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(), paraList.ToArray());
            }
        }

        #endregion

        #region . 莽潞赂氓录聽猫庐戮莽陆庐忙聨楼氓聫拢

        /// <summary>
        /// Fetches a paper type by ID including rows marked deleted, unlike GetPaperTypeByID. It
        /// returns null when the ID is not present.
        /// </summary>
        public PaperTypesEntity GetPaperType(int paperTypeId)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT PaperTypeID,PaperTypeCode,PaperTypeName,PaperWidth,PaperHeight,SizeLevel,IsDeleted ");
            sql.Append("FROM PaperTypes WHERE ");
            sql.Append("PaperTypeId=?");

            List<OdbcParameter> paraList = new List<OdbcParameter>()
                                               {
                                                   new OdbcParameter("?PaperTypeId", paperTypeId)
                                               };

            PaperTypesEntity info = null;
            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader rdr = OdbcHelper.ExecuteReader(cn, CommandType.Text, sql.ToString(),paraList.ToArray());

                if (rdr.Read())
                {
                    info = new PaperTypesEntity(rdr.GetInt32(0),
                                                rdr.IsDBNull(1) ? string.Empty : rdr.GetString(1),
                                                rdr.IsDBNull(2) ? string.Empty : rdr.GetString(2),
                                                rdr.IsDBNull(3) ? 0 : Convert.ToDouble(rdr.GetValue(3)),
                                                rdr.IsDBNull(4) ? 0 : Convert.ToDouble(rdr.GetValue(4)),
                                                rdr.IsDBNull(5) ? string.Empty : rdr.GetString(5),
                                                rdr.IsDBNull(6) ? string.Empty : rdr.GetString(6));
                }
            }

            return info;
        }

        /// <summary>
        /// Rewrites code, name, size, SizeLevel and IsDeleted for the row with the entity's
        /// PaperTypeID. Width and height are bound with whatever .NET type the entity properties
        /// carry. An unmatched ID updates nothing and reports nothing.
        /// </summary>
        public void UpdatePaperType(PaperTypesEntity paperTypeEntity)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(
                "UPDATE PaperTypes SET PaperTypeCode=?,PaperTypeName=?,PaperWidth=?,PaperHeight=?,SizeLevel=?,IsDeleted=? ");
            sql.Append("WHERE PaperTypeId=?");

            // Seven parameters for seven placeholders. PaperTypeId goes last to match the WHERE
            // clause.
            List<OdbcParameter> paraList = new List<OdbcParameter>()
                                               {
                                                   new OdbcParameter("?PaperTypeCode",paperTypeEntity.PaperTypeCode),
                                                   new OdbcParameter("?PaperTypeName", paperTypeEntity.PaperTypeName),
                                                   new OdbcParameter("?PaperWidth", paperTypeEntity.PaperWidth),
                                                   new OdbcParameter("?PaperHeight", paperTypeEntity.PaperHeight),
                                                   new OdbcParameter("?SizeLevel", paperTypeEntity.SizeLevel),
                                                   new OdbcParameter("?IsDeleted", paperTypeEntity.IsDeleted),
                                                   new OdbcParameter("?PaperTypeId", paperTypeEntity.PaperTypeID)
                                               };

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(),paraList.ToArray());
            }
        }

        /// <summary>
        /// Inserts a paper type, leaving PaperTypeID to the database. The new ID is not returned; a
        /// caller needing it must read the row back, for example with GetPaperTypeByName.
        /// </summary>
        public void InsertPaperType(PaperTypesEntity paperTypeEntity)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO PaperTypes(PaperTypeCode,PaperTypeName,PaperWidth,PaperHeight,SizeLevel,IsDeleted)");
            sql.Append("VALUES(?,?,?,?,?,?)");

            // The order matches the six-column list and the VALUES placeholders one to one.
            List<OdbcParameter> paraList = new List<OdbcParameter>()
                                               {
                                                   new OdbcParameter("?PaperTypeCode", paperTypeEntity.PaperTypeCode),
                                                   new OdbcParameter("?PaperTypeName", paperTypeEntity.PaperTypeName),
                                                   new OdbcParameter("?PaperWidth", paperTypeEntity.PaperWidth),
                                                   new OdbcParameter("?PaperHeight", paperTypeEntity.PaperHeight),
                                                   new OdbcParameter("?SizeLevel", paperTypeEntity.SizeLevel),
                                                   new OdbcParameter("?IsDeleted", paperTypeEntity.IsDeleted)
                                               };

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(),paraList.ToArray());
            }
        }

        /// <summary>
        /// Physically deletes the paper-type row, so none of the paper-type readers, with or
        /// without the flag filter, will return it afterwards.
        /// </summary>
        public void DeletePaperType(int paperTypeId)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("DELETE FROM PaperTypes WHERE ");
            sql.Append("PaperTypeId=?");

            List<OdbcParameter> paraList = new List<OdbcParameter>()
                                               {
                                                   new OdbcParameter("?PaperTypeId", paperTypeId)
                                               };

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(), paraList.ToArray());
            }
        }

        #endregion

        #region . 忙聫聬莽陇潞猫庐戮莽陆庐

        /// <summary>
        /// Returns every OptionNotify row with no filter, or an empty list. The SELECT * reads six
        /// ordinals, so the mapping follows the table's physical column order.
        /// </summary>
        public List<OptionNotifyEntity> GetOptionNotifies()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * FROM OptionNotify");

            List<OptionNotifyEntity> items = new List<OptionNotifyEntity>();

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader rdr = OdbcHelper.ExecuteReader(cn, CommandType.Text, sql.ToString());

                while (rdr.Read())
                {
                    // Each of the six columns, flags included, is read as text. NULL becomes an
                    // empty string, so a flag stored as NULL reaches the caller as "".
                    OptionNotifyEntity item = new OptionNotifyEntity(rdr.IsDBNull(0) ? string.Empty : rdr.GetString(0),
                                                                     rdr.IsDBNull(1) ? string.Empty : rdr.GetString(1),
                                                                     rdr.IsDBNull(2) ? string.Empty : rdr.GetString(2),
                                                                     rdr.IsDBNull(3) ? string.Empty : rdr.GetString(3),
                                                                     rdr.IsDBNull(4) ? string.Empty : rdr.GetString(4),
                                                                     rdr.IsDBNull(5) ? string.Empty : rdr.GetString(5));
                    items.Add(item);
                }
            }

            return items;
        }


        /// <summary>
        /// Returns the Settings row whose F0 is 'NOTIFY', or null if there is none. It reads 21
        /// ordinals from SELECT *, so it depends on the table's physical column order.
        /// GetSettingByF0("NOTIFY") names F0 through F20 explicitly and does not have that
        /// dependency.
        /// </summary>
        public SettingsEntity GetNotifySetting()
        {
            StringBuilder sql = new StringBuilder();
            // The key is written into the SQL as a literal, so no parameter is needed.
            sql.Append("SELECT * FROM Settings WHERE F0='NOTIFY'");

            SettingsEntity item = null;

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader rdr = OdbcHelper.ExecuteReader(cn, CommandType.Text, sql.ToString(), null);

                if (rdr.Read())
                {
                    // All 21 fields are read as strings, with NULL mapped to an empty string, in
                    // the same order as GetSettingByF0.
                    item = new SettingsEntity(rdr.IsDBNull(0) ? string.Empty : rdr.GetString(0),
                                              rdr.IsDBNull(1) ? string.Empty : rdr.GetString(1),
                                              rdr.IsDBNull(2) ? string.Empty : rdr.GetString(2),
                                              rdr.IsDBNull(3) ? string.Empty : rdr.GetString(3),
                                              rdr.IsDBNull(4) ? string.Empty : rdr.GetString(4),
                                              rdr.IsDBNull(5) ? string.Empty : rdr.GetString(5),
                                              rdr.IsDBNull(6) ? string.Empty : rdr.GetString(6),
                                              rdr.IsDBNull(7) ? string.Empty : rdr.GetString(7),
                                              rdr.IsDBNull(8) ? string.Empty : rdr.GetString(8),
                                              rdr.IsDBNull(9) ? string.Empty : rdr.GetString(9),
                                              rdr.IsDBNull(10) ? string.Empty : rdr.GetString(10),
                                              rdr.IsDBNull(11) ? string.Empty : rdr.GetString(11),
                                              rdr.IsDBNull(12) ? string.Empty : rdr.GetString(12),
                                              rdr.IsDBNull(13) ? string.Empty : rdr.GetString(13),
                                              rdr.IsDBNull(14) ? string.Empty : rdr.GetString(14),
                                              rdr.IsDBNull(15) ? string.Empty : rdr.GetString(15),
                                              rdr.IsDBNull(16) ? string.Empty : rdr.GetString(16),
                                              rdr.IsDBNull(17) ? string.Empty : rdr.GetString(17),
                                              rdr.IsDBNull(18) ? string.Empty : rdr.GetString(18),
                                              rdr.IsDBNull(19) ? string.Empty : rdr.GetString(19),
                                              rdr.IsDBNull(20) ? string.Empty : rdr.GetString(20));
                }
            }

            return item;
        }

        /// <summary>
        /// Updates the popup, email, text and in-use values of every OptionNotify row whose
        /// NotifyAt equals the entity's. NotifyAt is the match key and is never changed. A value
        /// matching no row changes nothing.
        /// </summary>
        public void UpdateOptionNotify(OptionNotifyEntity optionNotifyEntity)
        {
            StringBuilder sql = new StringBuilder();
            // The column name NofityText must match the table exactly; renaming it on one side
            // only would make the statement fail.
            sql.Append("UPDATE OptionNotify SET UsePopup=?,UseEmail=?,NofityText=?,InUse=? ");
            sql.Append("WHERE NotifyAt=?");

            // Parameter order follows the SET list and ends with NotifyAt for the WHERE
            // placeholder.
            List<OdbcParameter> paraList = new List<OdbcParameter>()
                                               {
                                                   new OdbcParameter("?UsePopup", optionNotifyEntity.UsePopup),
                                                   new OdbcParameter("?UseEmail", optionNotifyEntity.UseEmail),
                                                   new OdbcParameter("?NofityText", optionNotifyEntity.NofityText),
                                                   new OdbcParameter("?InUse", optionNotifyEntity.InUse),
                                                   new OdbcParameter("?NotifyAt", optionNotifyEntity.NotifyAt)
                                               };

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(),paraList.ToArray());
            }
        }

        /// <summary>
        /// Writes only F1 through F7 of the 'NOTIFY' row(s); F8 through F20 keep their stored
        /// values. The key is fixed in the SQL, so the entity's F0 is ignored. If no such row
        /// exists, nothing is written, and InsertNotifySetting is the call that creates it.
        /// </summary>
        public void UpdateNotifySetting(SettingsEntity settingEntity)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("UPDATE Settings SET ");
            sql.Append("F1=?,");
            sql.Append("F2=?,");
            sql.Append("F3=?,");
            sql.Append("F4=?,");
            sql.Append("F5=?,");
            sql.Append("F6=?,");
            sql.Append("F7=? ");
            sql.Append("WHERE F0='NOTIFY'");

            // Seven parameters for F1 to F7 in SET order. The WHERE clause uses a literal, so no
            // eighth parameter is needed.
            List<OdbcParameter> paraList = new List<OdbcParameter>()
                                               {
                                                   new OdbcParameter("?F1", settingEntity.F1),
                                                   new OdbcParameter("?F2", settingEntity.F2),
                                                   new OdbcParameter("?F3", settingEntity.F3),
                                                   new OdbcParameter("?F4", settingEntity.F4),
                                                   new OdbcParameter("?F5", settingEntity.F5),
                                                   new OdbcParameter("?F6", settingEntity.F6),
                                                   new OdbcParameter("?F7", settingEntity.F7)
                                               };

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(), paraList.ToArray());
            }
        }

        /// <summary>
        /// Inserts a Settings row with F0 through F7 from the entity, leaving F8 through F20 to the
        /// table's defaults. F0 is taken from the entity, not forced to 'NOTIFY', so
        /// GetNotifySetting and UpdateNotifySetting find the row only if the caller set F0 to
        /// "NOTIFY". A second insert with the same F0 is stopped only by table constraints, and
        /// readers would then see only the first row.
        /// </summary>
        public void InsertNotifySetting(SettingsEntity settingEntity)
        {
            StringBuilder sql = new StringBuilder();
            // The statement is built piece by piece: eight column names, then eight placeholders.
            // Adding a field means adding one column here, one placeholder below and one parameter
            // in the list, all in the same position.
            sql.Append("INSERT INTO Settings( ");
            sql.Append("F0,");
            sql.Append("F1,");
            sql.Append("F2,");
            sql.Append("F3,");
            sql.Append("F4,");
            sql.Append("F5,");
            sql.Append("F6,");
            sql.Append("F7)");
            sql.Append("VALUES(");
            sql.Append("?,");
            sql.Append("?,");
            sql.Append("?,");
            sql.Append("?,");
            sql.Append("?,");
            sql.Append("?,");
            sql.Append("?,");
            sql.Append("?)");

            // F0 comes first here because, in an INSERT, it is the first column. In the UPDATE
            // methods the key goes last instead.
            List<OdbcParameter> paraList = new List<OdbcParameter>()
                                               {
                                                   new OdbcParameter("?F0", settingEntity.F0),
                                                   new OdbcParameter("?F1", settingEntity.F1),
                                                   new OdbcParameter("?F2", settingEntity.F2),
                                                   new OdbcParameter("?F3", settingEntity.F3),
                                                   new OdbcParameter("?F4", settingEntity.F4),
                                                   new OdbcParameter("?F5", settingEntity.F5),
                                                   new OdbcParameter("?F6", settingEntity.F6),
                                                   new OdbcParameter("?F7", settingEntity.F7)
                                               };

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(), paraList.ToArray());
            }
        }
        #endregion

        #region . 莽鲁禄莽禄聼猫庐戮莽陆庐忙聨楼氓聫拢

        /// <summary>
        /// Returns the Settings row whose F0 equals the argument, or null when none does. Because
        /// F0 through F20 are named explicitly, the result does not depend on physical column
        /// order. For example, passing "NOTIFY" reads the same row GetNotifySetting does.
        /// </summary>
        public SettingsEntity GetSettingByF0(string f0)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT F0,F1,F2,F3,F4,F5,F6,F7,F8,F9,F10,F11,F12,F13,F14,F15,F16,F17,F18,F19,F20 ");
            sql.Append("FROM Settings ");
            sql.Append("WHERE F0=? ");

            // The only parameter, bound to the single placeholder in the WHERE clause.
            OdbcParameter parF0 = new OdbcParameter("?F0", f0);

            SettingsEntity item = null;

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader rdr = OdbcHelper.ExecuteReader(cn, CommandType.Text, sql.ToString(),parF0);

                if (rdr.Read())
                {
                    // All 21 columns are read as strings, with NULL mapped to an empty string, in
                    // constructor order F0 to F20.
                    item = new SettingsEntity(rdr.IsDBNull(0) ? string.Empty : rdr.GetString(0),
                                              rdr.IsDBNull(1) ? string.Empty : rdr.GetString(1),
                                              rdr.IsDBNull(2) ? string.Empty : rdr.GetString(2),
                                              rdr.IsDBNull(3) ? string.Empty : rdr.GetString(3),
                                              rdr.IsDBNull(4) ? string.Empty : rdr.GetString(4),
                                              rdr.IsDBNull(5) ? string.Empty : rdr.GetString(5),
                                              rdr.IsDBNull(6) ? string.Empty : rdr.GetString(6),
                                              rdr.IsDBNull(7) ? string.Empty : rdr.GetString(7),
                                              rdr.IsDBNull(8) ? string.Empty : rdr.GetString(8),
                                              rdr.IsDBNull(9) ? string.Empty : rdr.GetString(9),
                                              rdr.IsDBNull(10) ? string.Empty : rdr.GetString(10),
                                              rdr.IsDBNull(11) ? string.Empty : rdr.GetString(11),
                                              rdr.IsDBNull(12) ? string.Empty : rdr.GetString(12),
                                              rdr.IsDBNull(13) ? string.Empty : rdr.GetString(13),
                                              rdr.IsDBNull(14) ? string.Empty : rdr.GetString(14),
                                              rdr.IsDBNull(15) ? string.Empty : rdr.GetString(15),
                                              rdr.IsDBNull(16) ? string.Empty : rdr.GetString(16),
                                              rdr.IsDBNull(17) ? string.Empty : rdr.GetString(17),
                                              rdr.IsDBNull(18) ? string.Empty : rdr.GetString(18),
                                              rdr.IsDBNull(19) ? string.Empty : rdr.GetString(19),
                                              rdr.IsDBNull(20) ? string.Empty : rdr.GetString(20));
                }
            }

            return item;
        }


        /// <summary>
        /// Overwrites F1 through F20 of every row whose F0 equals the entity's F0. Unlike
        /// UpdateNotifySetting, which stops at F7, this writes all twenty fields, so any field left
        /// empty on the entity replaces what was stored. An F0 with no row changes nothing.
        /// </summary>
        public void UpdateSetting(SettingsEntity settingsEntity)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("UPDATE Settings SET ");
            sql.Append("F1=?,");
            sql.Append("F2=?,");
            sql.Append("F3=?,");
            sql.Append("F4=?,");
            sql.Append("F5=?,");
            sql.Append("F6=?,");
            sql.Append("F7=?, ");
            sql.Append("F8=?, ");
            sql.Append("F9=?, ");
            sql.Append("F10=?, ");
            sql.Append("F11=?, ");
            sql.Append("F12=?, ");
            sql.Append("F13=?, ");
            sql.Append("F14=?, ");
            sql.Append("F15=?, ");
            sql.Append("F16=?, ");
            sql.Append("F17=?, ");
            sql.Append("F18=?, ");
            sql.Append("F19=?, ");
            sql.Append("F20=? ");
            sql.Append("WHERE F0=?");



            // Twenty SET values in F1 to F20 order, then F0 last for the WHERE placeholder, making
            // 21 parameters for 21 placeholders.
            List<OdbcParameter> paraList = new List<OdbcParameter>()
                                               {
                                                   new OdbcParameter("?F1", settingsEntity.F1),
                                                   new OdbcParameter("?F2", settingsEntity.F2),
                                                   new OdbcParameter("?F3", settingsEntity.F3),
                                                   new OdbcParameter("?F4", settingsEntity.F4),
                                                   new OdbcParameter("?F5", settingsEntity.F5),
                                                   new OdbcParameter("?F6", settingsEntity.F6),
                                                   new OdbcParameter("?F7", settingsEntity.F7),
                                                   new OdbcParameter("?F8", settingsEntity.F8),
                                                   new OdbcParameter("?F9", settingsEntity.F9),
                                                   new OdbcParameter("?F10", settingsEntity.F10),
                                                   new OdbcParameter("?F11", settingsEntity.F11),
                                                   new OdbcParameter("?F12", settingsEntity.F12),
                                                   new OdbcParameter("?F13", settingsEntity.F13),
                                                   new OdbcParameter("?F14", settingsEntity.F14),
                                                   new OdbcParameter("?F15", settingsEntity.F15),
                                                   new OdbcParameter("?F16", settingsEntity.F16),
                                                   new OdbcParameter("?F17", settingsEntity.F17),
                                                   new OdbcParameter("?F18", settingsEntity.F18),
                                                   new OdbcParameter("?F19", settingsEntity.F19),
                                                   new OdbcParameter("?F20", settingsEntity.F20),
                                                   new OdbcParameter("?F0", settingsEntity.F0)
                                               };

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(),paraList.ToArray());
            }
        }

        /// <summary>
        /// Inserts a full Settings row, F0 through F20, taking every value from the entity.
        /// </summary>
        public void InsertSetting(SettingsEntity settingsEntity)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO Settings ");
            sql.Append("(F0,F1,F2,F3,F4,F5,F6,F7,F8,F9,F10,F11,F12,F13,F14,F15,F16,F17,F18,F19,F20) ");
            sql.Append("VALUES ");
            sql.Append("(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?) ");

            // Parameters run from F0 to F20 to match the column list and the 21 placeholders.
            List<OdbcParameter> paraList = new List<OdbcParameter>()
                                               {
                                                   new OdbcParameter("?F0", settingsEntity.F0),
                                                   new OdbcParameter("?F1", settingsEntity.F1),
                                                   new OdbcParameter("?F2", settingsEntity.F2),
                                                   new OdbcParameter("?F3", settingsEntity.F3),
                                                   new OdbcParameter("?F4", settingsEntity.F4),
                                                   new OdbcParameter("?F5", settingsEntity.F5),
                                                   new OdbcParameter("?F6", settingsEntity.F6),
                                                   new OdbcParameter("?F7", settingsEntity.F7),
                                                   new OdbcParameter("?F8", settingsEntity.F8),
                                                   new OdbcParameter("?F9", settingsEntity.F9),
                                                   new OdbcParameter("?F10", settingsEntity.F10),
                                                   new OdbcParameter("?F11", settingsEntity.F11),
                                                   new OdbcParameter("?F12", settingsEntity.F12),
                                                   new OdbcParameter("?F13", settingsEntity.F13),
                                                   new OdbcParameter("?F14", settingsEntity.F14),
                                                   new OdbcParameter("?F15", settingsEntity.F15),
                                                   new OdbcParameter("?F16", settingsEntity.F16),
                                                   new OdbcParameter("?F17", settingsEntity.F17),
                                                   new OdbcParameter("?F18", settingsEntity.F18),
                                                   new OdbcParameter("?F19", settingsEntity.F19),
                                                   new OdbcParameter("?F20", settingsEntity.F20)
                                               };

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(),paraList.ToArray());
            }
        }
        #endregion

        #region . 忙聺聝茅聶聬猫庐戮莽陆庐忙聨楼氓聫拢

        /// <summary>
        /// Returns every role with no filter, or an empty list. RoleName and RoleDescr are read
        /// with GetString and no IsDBNull guard, so both columns must hold non-null text for the
        /// rows to load.
        /// </summary>
        public List<RoleInfoEntity> GetRoleInfo()
        {
            StringBuilder sql=new StringBuilder();
            sql.Append("SELECT RoleID,RoleName,RoleDescr ");
            sql.Append("FROM RoleInfo ");

            List<RoleInfoEntity> output=new List<RoleInfoEntity>();

            using(OdbcConnection cn=new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader rdr = OdbcHelper.ExecuteReader(cn, CommandType.Text, sql.ToString(), null);

                while (rdr.Read())
                {
                    // Ordinals follow the SELECT list: 0 is RoleID, 1 is RoleName and 2 is
                    // RoleDescr.
                    output.Add(new RoleInfoEntity()
                                   {
                                       RoleID = rdr.GetInt32(0),
                                       RoleName = rdr.GetString(1),
                                       RoleDescr =  rdr.GetString(2)
                                   });
                }
            }

            return output;
        }

        /// <summary>
        /// Looks up one role by ID and returns null when none matches. The same non-null
        /// expectation applies to name and description as in GetRoleInfo.
        /// </summary>
        public RoleInfoEntity GetRoleInfoByRoleID(int roleID)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT RoleID,RoleName,RoleDescr ");
            sql.Append("FROM RoleInfo ");
            sql.Append("WHERE RoleID=? ");

            OdbcParameter parRoleID=new OdbcParameter("?RoleID",roleID);

            RoleInfoEntity item = null;

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader rdr = OdbcHelper.ExecuteReader(cn, CommandType.Text, sql.ToString(), parRoleID);

                if (rdr.Read())
                {
                    item = new RoleInfoEntity()
                               {
                                   RoleID = rdr.GetInt32(0),
                                   RoleName = rdr.GetString(1),
                                   RoleDescr = rdr.GetString(2)
                               };
                }
            }

            return item;
        }

        /// <summary>
        /// Removes the role row only. Links in RoleRights that carry this RoleID are left alone;
        /// DeleteRoleRightsByRoleID clears them in a separate call on its own connection.
        /// </summary>
        public void DeleteRoleInfoByRoleID(int roleID)
        {
            StringBuilder sql=new StringBuilder();
            sql.Append("DELETE FROM RoleInfo ");
            sql.Append("WHERE RoleID=? ");

            OdbcParameter parRoleID = new OdbcParameter("?RoleID", roleID);

            using(OdbcConnection cn=new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(),parRoleID);
            }
        }

        /// <summary>
        /// Rewrites name and description for the given RoleID. RoleID is bound last to match the
        /// WHERE placeholder.
        /// </summary>
        public void UpdateRoleInfo(RoleInfoEntity roleInfoEntity)
        {
            StringBuilder sql=new StringBuilder();
            sql.Append("UPDATE RoleInfo SET ");
            sql.Append("RoleName=?,");
            sql.Append("RoleDescr=? ");
            sql.Append("WHERE RoleID=? ");

            List<OdbcParameter> paraList=new List<OdbcParameter>()
                                             {
                                                 new OdbcParameter("?RoleName",roleInfoEntity.RoleName),
                                                 new OdbcParameter("?RoleDescr",roleInfoEntity.RoleDescr),
                                                 new OdbcParameter("?RoleID",roleInfoEntity.RoleID)
                                             };

            using(OdbcConnection cn=new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(),paraList.ToArray());
            }
        }

        /// <summary>
        /// Inserts a role with only its name and description, leaving RoleID to the database. The
        /// method returns nothing, so the new RoleID is not reported.
        /// </summary>
        public void InsertRoleInfo(RoleInfoEntity roleInfoEntity)
        {
            StringBuilder sql=new StringBuilder();
            sql.Append("INSERT INTO RoleInfo ");
            sql.Append("(RoleName,RoleDescr) ");
            sql.Append("VALUES ");
            sql.Append("(?,?) ");

            List<OdbcParameter> paraList=new List<OdbcParameter>()
                                             {
                                                 new OdbcParameter("?RoleName",roleInfoEntity.RoleName),
                                                 new OdbcParameter("?RoleDescr",roleInfoEntity.RoleDescr)
                                             };

            using(OdbcConnection cn=new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(),paraList.ToArray());
            }
        }

        /// <summary>
        /// Returns all rights rows, or an empty list. RightsID, RightsCode and ParentRightsCode are
        /// read as 64-bit integers, while the three text columns are read without null guards, so
        /// they must be non-null.
        /// </summary>
        public List<RightsInfoEntity> GetRightsInfo()
        {
            StringBuilder sql=new StringBuilder();
            sql.Append("SELECT RightsID,RightsName,RightsCode,ParentRightsCode,ModuleCode,OperateType ");
            sql.Append("FROM RightsInfo ");

            List<RightsInfoEntity> output=new List<RightsInfoEntity>();

            using(OdbcConnection cn=new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader rdr = OdbcHelper.ExecuteReader(cn, CommandType.Text, sql.ToString(),null);

                while (rdr.Read())
                {
                    // The ordinals follow the SELECT list exactly. ParentRightsCode holds a code
                    // value, not a RightsID, as the column names show.
                    output.Add(new RightsInfoEntity()
                                   {
                                       RightsID = rdr.GetInt64(0),
                                       RightsName = rdr.GetString(1),
                                       RightsCode = rdr.GetInt64(2),
                                       ParentRightsCode = rdr.GetInt64(3),
                                       ModuleCode = rdr.GetString(4),
                                       OperateType = rdr.GetString(5)
                                   });
                }
            }


            return output;
        }

        /// <summary>
        /// Looks up a right by exact name, taking only the first matching row, or returns null.
        /// This is the way to learn a right's RightsID from its name.
        /// </summary>
        public RightsInfoEntity GetRightsInfoByRightsName(string rightsName)
        {
            StringBuilder sql=new StringBuilder();
            sql.Append("SELECT RightsID,RightsName,RightsCode,ParentRightsCode,ModuleCode,OperateType ");
            sql.Append("FROM RightsInfo ");
            sql.Append("WHERE RightsName=? ");

            OdbcParameter parRightsNmae=new OdbcParameter("?RightsName",rightsName);

            RightsInfoEntity item = null;

            using(OdbcConnection cn=new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The single name parameter fills the one placeholder in the WHERE clause.
                OdbcDataReader rdr = OdbcHelper.ExecuteReader(cn, CommandType.Text, sql.ToString(), parRightsNmae);

                if (rdr.Read())
                {
                    item = new RightsInfoEntity()
                               {
                                   RightsID = rdr.GetInt64(0),
                                   RightsName = rdr.GetString(1),
                                   RightsCode = rdr.GetInt64(2),
                                   ParentRightsCode = rdr.GetInt64(3),
                                   ModuleCode = rdr.GetString(4),
                                   OperateType = rdr.GetString(5)
                               };
                }

            }

            return item;
        }

        /// <summary>
        /// Inserts a right, leaving RightsID to the database. The entity's RightsID is not used.
        /// </summary>
        public void InsertRightsInfo(RightsInfoEntity rightsInfoEntity)
        {
            StringBuilder sql=new StringBuilder();
            sql.Append("INSERT INTO RightsInfo ");
            sql.Append("(RightsName,RightsCode,ParentRightsCode,ModuleCode,OperateType) ");
            sql.Append("VALUES ");
            sql.Append("(?,?,?,?,?) ");

            // The order must match the five-column list: name, code, parent code, module code and
            // operate type.
            List<OdbcParameter> paraList=new List<OdbcParameter>()
                                             {
                                                 new OdbcParameter("?RightsName",rightsInfoEntity.RightsName),
                                                 new OdbcParameter("?RightsCode",rightsInfoEntity.RightsCode),
                                                 new OdbcParameter("?ParentRightsCode",rightsInfoEntity.ParentRightsCode),
                                                 new OdbcParameter("?ModuleCode",rightsInfoEntity.ModuleCode),
                                                 new OdbcParameter("?OperateType",rightsInfoEntity.OperateType)
                                             };

            using(OdbcConnection cn=new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(),paraList.ToArray());
            }
        }

        /// <summary>
        /// Deletes every RightsInfo row with this name. RoleRights links use RightsID, and
        /// DeleteRoleRightsByRightsID needs that ID. The ID has to be fetched with
        /// GetRightsInfoByRightsName before this call, because afterwards the name no longer
        /// resolves.
        /// </summary>
        public void DeleteRightsInfoByRightsName(string rightsName)
        {
            StringBuilder sql=new StringBuilder();
            sql.Append("DELETE FROM RightsInfo ");
            sql.Append("WHERE RightsName=? ");

            OdbcParameter parRightsName=new OdbcParameter("?RightsName",rightsName);

            using(OdbcConnection cn=new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(),parRightsName);
            }
        }

        /// <summary>
        /// Returns all RoleRights links for a role, or an empty list when it has none. All three
        /// IDs are read here as 32-bit integers.
        /// </summary>
        public List<RoleRightsEntity> GetRoleRightsByRoleID(int roleID)
        {
            StringBuilder sql=new StringBuilder();
            sql.Append("SELECT RoleRightsID,RoleID,RightsID ");
            sql.Append("FROM RoleRights ");
            sql.Append("WHERE RoleID=? ");

            OdbcParameter parRoleID=new OdbcParameter("?RoleID",roleID);

            List<RoleRightsEntity> output=new List<RoleRightsEntity>();

            using(OdbcConnection cn=new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader rdr = OdbcHelper.ExecuteReader(cn, CommandType.Text, sql.ToString(),parRoleID);

                while (rdr.Read())
                {
                    output.Add(new RoleRightsEntity()
                                   {
                                       RoleRightsID = rdr.GetInt32(0),
                                       RoleID = rdr.GetInt32(1),
                                       RightsID = rdr.GetInt32(2)
                                   });
                }
            }

            return output;
        }

        /// <summary>
        /// Removes every link for the role. Since no method here deletes a single link by role and
        /// right, changing a role's rights means clearing them all here and then calling
        /// InsertRoleRights once for each right to keep.
        /// </summary>
        public void DeleteRoleRightsByRoleID(int roleID)
        {
            StringBuilder sql=new StringBuilder();
            sql.Append("DELETE FROM RoleRights ");
            sql.Append("WHERE RoleID=? ");

            OdbcParameter parRoleID=new OdbcParameter("?RoleID",roleID);

            using(OdbcConnection cn=new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(),parRoleID);
            }
        }

        /// <summary>
        /// Removes every link to the given right across all roles. The ID is a long, matching the
        /// 64-bit RightsID that GetRightsInfo reads.
        /// </summary>
        public void DeleteRoleRightsByRightsID(long rightsID)
        {
            StringBuilder sql=new StringBuilder();
            sql.Append("DELETE FROM RoleRights ");
            sql.Append("WHERE RightsID=? ");

            OdbcParameter parRightsID=new OdbcParameter("?RightsID",rightsID);

            using(OdbcConnection cn=new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(),parRightsID);
            }
        }

        /// <summary>
        /// Adds one link between a role and a right, leaving RoleRightsID to the database. Nothing
        /// here checks whether the same pair already exists.
        /// </summary>
        public void InsertRoleRights(RoleRightsEntity roleRightsEntity)
        {
            StringBuilder sql=new StringBuilder();
            sql.Append("INSERT INTO RoleRights ");
            sql.Append("(RoleID,RightsID) ");
            sql.Append("VALUES ");
            sql.Append("(?,?) ");

            List<OdbcParameter> paraList=new List<OdbcParameter>()
                                             {
                                                 new OdbcParameter("?RoleID",roleRightsEntity.RoleID),
                                                 new OdbcParameter("?RightsID",roleRightsEntity.RightsID)
                                             };

            using(OdbcConnection cn=new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(),paraList.ToArray());
            }
        }

        #endregion


        #region . 氓路楼盲陆聹忙聴楼忙聹聼 / 莽赂陆莽聥聜盲陆聵忙聤聥 / Sys Logs

        /// <summary>
        /// Loads every SysLogs row into memory with no filter, ordering or limit. The cost grows
        /// with the size of the table.
        /// </summary>
        public List<SysLogsEntity> GetSysLogs()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT SysLogID,LogDate,ActionDesc FROM SysLogs");

            List<SysLogsEntity> items = new List<SysLogsEntity>();

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // Same connection-scoped reader pattern as the other list methods. The loop runs
                // until the reader has no more rows.
                OdbcDataReader rdr = OdbcHelper.ExecuteReader(cn, CommandType.Text, sql.ToString());
                while (rdr.Read())
                {
                    // Convert.ToDateTime accepts either a DateTime value or a parsable string from
                    // the driver. ActionDesc uses GetString without a null guard, so it must hold
                    // text.
                    items.Add(new SysLogsEntity
                                  {
                                      SysLogID = rdr.GetInt32(0),
                                      LogDate = Convert.ToDateTime(rdr.GetValue(1)),
                                      ActionDesc = rdr.GetString(2)
                                  });
                }
            }


            return items;
        }

        /// <summary>
        /// Appends one log entry with its date and description, leaving SysLogID to the database.
        /// </summary>
        public void SaveSysLog(SysLogsEntity sysLogsEntity)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO SysLogs(LogDate,ActionDesc) VALUES(?,?)");
            // DbType is set explicitly on both parameters, so LogDate is sent as a date-time and
            // ActionDesc as a string, rather than leaving the type to be inferred from the value.
            List<OdbcParameter> paraList = new List<OdbcParameter>()
                                               {
                                                   new OdbcParameter("?LogDate",sysLogsEntity.LogDate){ DbType = DbType.DateTime},
                                                   new OdbcParameter("?ActionDesc",sysLogsEntity.ActionDesc){ DbType =  DbType.String}
                                               };

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(), paraList.ToArray());
            }
        }


        #endregion

        #region . 猫庐戮

        /// <summary>
        /// Returns every file-type folder link with no join to FileTypes. Each entry carries a
        /// string FileTypeFolderID, a folder name and the numeric FileTypeID it belongs to.
        /// </summary>
        public List<FileTypeFolderEntity> GetFileTypeFolders()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT FileTypeFolderID,FolderName,FileTypeID FROM FileTypeFolder");

            List<FileTypeFolderEntity> items = new List<FileTypeFolderEntity>();

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader rdr = OdbcHelper.ExecuteReader(cn, CommandType.Text, sql.ToString());

                while (rdr.Read())
                {
                    // Column 0 is read as a string, not a number, matching the string key used by
                    // the insert and delete methods below.
                    items.Add(new FileTypeFolderEntity
                                  {
                                      FileTypeFolderID = rdr.GetString(0),
                                      FolderName = rdr.GetString(1),
                                      FileTypeID = rdr.GetInt32(2)
                                  });
                }
            }
            return items;
        }

        /// <summary>
        /// Inserts a folder link. Unlike the other inserts, the caller supplies the key
        /// FileTypeFolderID, so keeping it unique is up to the caller or the table's constraints.
        /// </summary>
        public void InsertFileTypeFolders(FileTypeFolderEntity fileTypeFolderEntity)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO FileTypeFolder(FileTypeFolderID,FolderName,FileTypeID) VALUES(?,?,?)");

            // These parameters carry "@" names instead of "?" ones, which makes no difference
            // because ODBC binds by position. The order must still match the three placeholders.
            List<OdbcParameter> paras = new List<OdbcParameter>()
                                            {
                                                new OdbcParameter("@FileTypeFolderID",
                                                                  fileTypeFolderEntity.FileTypeFolderID),
                                                new OdbcParameter("@FolderName", fileTypeFolderEntity.FolderName),
                                                new OdbcParameter("@FileTypeID", fileTypeFolderEntity.FileTypeID),
                                            };

            using (OdbcConnection cn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(), paras.ToArray());
            }
        }

        /// <summary>
        /// Deletes the folder link with the given string key. An unknown key removes nothing, and
        /// the affected-row count is not passed back.
        /// </summary>
        public void DeleteFileTypeFolderByID(string fileTypeFolderId)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("DELETE FROM FileTypeFolder WHERE FileTypeFolderID=? ");

            List<OdbcParameter> paras = new List<OdbcParameter>()
                                            {
                                                new OdbcParameter("@FileTypeFolderID", fileTypeFolderId)
                                            };

            // Like every other method, this one opens its own connection for the single statement
            // and disposes it when the block ends.
            using (OdbcConnection cn=new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(cn, CommandType.Text, sql.ToString(), paras.ToArray());
            }
        }

        #endregion
    }
}
