/*
 * Reads and writes option and configuration tables in an OLE DB database: paper types, file types,
 * registration data, notification options, keyed settings rows with columns F0 to F20, roles,
 * rights, role-to-right links, system logs and file-type folders. Every method works alone. It
 * builds its SQL in a StringBuilder, opens a fresh OleDbConnection from OleDbHelper.ConnStr, and
 * hands the text and OleDbParameter objects to OleDbHelper.ExecuteReader or ExecuteNonQuery. Rows
 * are mapped into entity objects by column ordinal. Single-row lookups return null when nothing
 * matches, and list readers return an empty list. The only thing shared between calls is the
 * connection string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PrintControl.Entity;
using System.Data.OleDb;
using System.Data;
using PrintControl.DAL;

namespace PrintControl.AccessDAL
{
    /// <summary>
    /// Implements IOptionDAL with one method per table operation and holds no fields. Each call is
    /// self-contained, so callers need no setup or call order beyond what the data itself requires,
    /// such as knowing an ID before deleting by it.
    /// </summary>
    public class OptionDAL:IOptionDAL
    {
        /// <summary>
        /// Returns every paper type whose IsDeleted flag is 'N', in whatever order the database
        /// yields, since there is no ORDER BY. Rows flagged otherwise are left out, so a
        /// soft-deleted type is invisible here.
        /// </summary>
        public List<PaperTypesEntity> GetPaperTypes()
        {
            StringBuilder strSql = new StringBuilder();
            // The reader below reads by ordinal, so this column order is the contract. Inserting
            // or reordering a column here shifts every index passed to GetInt32, GetString and
            // GetValue in the mapping.
            strSql.Append("SELECT PaperTypeID,PaperTypeCode,PaperTypeName,PaperWidth,PaperHeight,SizeLevel,IsDeleted ");
            strSql.Append("FROM PaperTypes ");
            // IsDeleted is compared as the text 'N', so the flag is stored as a string. A row
            // holding NULL or any other value in that column does not pass this filter.
            strSql.Append("WHERE IsDeleted='N' ");
            List<PaperTypesEntity> paperTypesEntityList = new List<PaperTypesEntity>();
            // The connection is scoped to this block and disposed when it ends. All rows are read
            // inside the block, and only the finished list escapes it.
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dataReader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());
                while (dataReader.Read())
                {
                    PaperTypesEntity paperTypeEntity = new PaperTypesEntity(dataReader.GetInt32(0),
                                                                          dataReader.IsDBNull(1) ? string.Empty : dataReader.GetString(1),
                                                                          dataReader.IsDBNull(2) ? string.Empty : dataReader.GetString(2),
                                                                          dataReader.IsDBNull(3) ? 0 : Convert.ToDouble(dataReader.GetValue(3)),
                                                                          dataReader.IsDBNull(4) ? 0 : Convert.ToDouble(dataReader.GetValue(4)),
                                                                          dataReader.IsDBNull(5) ? string.Empty : dataReader.GetString(5),
                                                                          dataReader.IsDBNull(6) ? string.Empty : dataReader.GetString(6));
                    paperTypesEntityList.Add(paperTypeEntity);

                }
            }
            // When no row passes the filter the loop never runs and an empty list, not null, is
            // returned.
            return paperTypesEntityList;
        }

        /// <summary>
        /// Lists file types with IsDeleted 'N', using the same NULL-to-empty-string rule as the
        /// paper types. Here the entity is built with an object initializer rather than a
        /// constructor, so each property is assigned by name.
        /// </summary>
        public List<PrintControl.Entity.FileTypesEntity> GetFileTypes()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT FileTypeID,FileTypeSuffix,FileTypeName,FileTypeDesc,FileTypeIcon,IsDeleted ");
            strSql.Append("FROM FileTypes ");
            strSql.Append("WHERE IsDeleted='N' ");
            List<PrintControl.Entity.FileTypesEntity> fileTypesEntityList = new List<PrintControl.Entity.FileTypesEntity>();
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dataReader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());
                while (dataReader.Read())
                {
                    // The initializer names each property, so a wrong ordinal here would put data
                    // into the wrong property without any error. Indexes 0 to 5 must track the
                    // SELECT list above.
                    PrintControl.Entity.FileTypesEntity fileTypeEntity = new PrintControl.Entity.FileTypesEntity()
                    {
                        FileTypeID = dataReader.GetInt32(0),
                        FileTypeSuffix = dataReader.IsDBNull(1) ? string.Empty : dataReader.GetString(1),
                        FileTypeName = dataReader.IsDBNull(2) ? string.Empty : dataReader.GetString(2),
                        FileTypeDesc = dataReader.IsDBNull(3) ? string.Empty : dataReader.GetString(3), 
                        FileTypeIcon = dataReader.IsDBNull(4) ? string.Empty : dataReader.GetString(4),
                        IsDeleted = dataReader.IsDBNull(5) ? string.Empty : dataReader.GetString(5)
                    };
                    fileTypesEntityList.Add(fileTypeEntity);

                }
            }
            return fileTypesEntityList;
        }


        /// <summary>
        /// Looks up one paper type by its ID but only among rows with IsDeleted 'N'. A deleted type
        /// therefore gives null here, while GetPaperType further down still returns it.
        /// </summary>
        public PaperTypesEntity GetPaperTypeByID(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT PaperTypeID,PaperTypeCode,PaperTypeName,PaperWidth,PaperHeight,SizeLevel,IsDeleted ");
            strSql.Append("FROM PaperTypes ");
            strSql.Append("WHERE IsDeleted='N' AND PaperTypeID=@PaperTypeID ");
            // The OLE DB provider binds parameters by position, not by name. This single parameter
            // lines up with the one placeholder regardless of the name written in the SQL.
            OleDbParameter paperTypeID=new OleDbParameter("@PaperTypeID",id);

            PaperTypesEntity paperTypeEntity = null;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dataReader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(),paperTypeID);
                // Only the first row is read, because the ID is expected to pick out at most one
                // row. An unmatched ID leaves paperTypeEntity at null.
                if (dataReader.Read())
                {
                    paperTypeEntity = new PaperTypesEntity(dataReader.GetInt32(0),
                                                                          dataReader.IsDBNull(1) ? string.Empty : dataReader.GetString(1),
                                                                          dataReader.IsDBNull(2) ? string.Empty : dataReader.GetString(2),
                                                                          dataReader.IsDBNull(3) ? 0 : Convert.ToDouble(dataReader.GetValue(3)),
                                                                          dataReader.IsDBNull(4) ? 0 : Convert.ToDouble(dataReader.GetValue(4)),
                                                                          dataReader.IsDBNull(5) ? string.Empty : dataReader.GetString(5),
                                                                          dataReader.IsDBNull(6) ? string.Empty : dataReader.GetString(6));
                }
            }
            // Callers must check for null: it is returned both when the ID does not exist and when
            // the row is flagged as deleted.
            return paperTypeEntity;

        }


        /// <summary>
        /// Finds a non-deleted paper type by exact name. With no ORDER BY, if several live rows
        /// share the name, the one returned is simply the first the reader yields. An unmatched
        /// name gives null.
        /// </summary>
        public PaperTypesEntity GetPaperTypeByName(string name)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT PaperTypeID,PaperTypeCode,PaperTypeName,PaperWidth,PaperHeight,SizeLevel,IsDeleted ");
            strSql.Append("FROM PaperTypes ");
            strSql.Append("WHERE IsDeleted='N' AND PaperTypeName=@PaperTypeName ");
            OleDbParameter paperTypeName = new OleDbParameter("@PaperTypeName", name);

            PaperTypesEntity paperTypeEntity = null;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dataReader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), paperTypeName);
                if (dataReader.Read())
                {
                    paperTypeEntity = new PaperTypesEntity(dataReader.GetInt32(0),
                                                                          dataReader.IsDBNull(1) ? string.Empty : dataReader.GetString(1),
                                                                          dataReader.IsDBNull(2) ? string.Empty : dataReader.GetString(2),
                                                                          dataReader.IsDBNull(3) ? 0 : Convert.ToDouble(dataReader.GetValue(3)),
                                                                          dataReader.IsDBNull(4) ? 0 : Convert.ToDouble(dataReader.GetValue(4)),
                                                                          dataReader.IsDBNull(5) ? string.Empty : dataReader.GetString(5),
                                                                          dataReader.IsDBNull(6) ? string.Empty : dataReader.GetString(6));
                }
            }
            return paperTypeEntity;
        }

        /// <summary>
        /// Loads the single registration record. SELECT * is read by ordinal 0 to 11, so the result
        /// depends on the table's physical column order, and the table must have at least twelve
        /// columns. Every column is read as a string, with NULL turned into string.Empty.
        /// </summary>
        public RegInfoEntity GetRegInfo()
        {
            StringBuilder strSql = new StringBuilder();
            // No WHERE clause: if the table held several rows, only the first one the reader
            // returns would be used. An empty table makes the method return null.
            strSql.Append("SELECT * FROM RegInfo");
            RegInfoEntity regInfoEntity = null;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dataReader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(),null);
                if (dataReader.Read())
                {
                    regInfoEntity = new RegInfoEntity(dataReader.IsDBNull(0) ? string.Empty : dataReader.GetString(0),
                                                      dataReader.IsDBNull(1) ? string.Empty : dataReader.GetString(1),
                                                      dataReader.IsDBNull(2) ? string.Empty : dataReader.GetString(2),
                                                      dataReader.IsDBNull(3) ? string.Empty : dataReader.GetString(3),
                                                      dataReader.IsDBNull(4) ? string.Empty : dataReader.GetString(4),
                                                      dataReader.IsDBNull(5) ? string.Empty : dataReader.GetString(5),
                                                      dataReader.IsDBNull(6) ? string.Empty : dataReader.GetString(6),
                                                      dataReader.IsDBNull(7) ? string.Empty : dataReader.GetString(7),
                                                      dataReader.IsDBNull(8) ? string.Empty : dataReader.GetString(8),
                                                      dataReader.IsDBNull(9) ? string.Empty : dataReader.GetString(9),
                                                      dataReader.IsDBNull(10) ? string.Empty : dataReader.GetString(10),
                                                      dataReader.IsDBNull(11) ? string.Empty : dataReader.GetString(11));
                }
            }
            return regInfoEntity;
        }

        /// <summary>
        /// Writes a new registration code. With no WHERE clause the UPDATE sets RegCode on every
        /// row of RegInfo, which in practice is whatever record GetRegInfo reads.
        /// </summary>
        public void UpdateRegCode(string regCode)
        {
            String strSql = "UPDATE RegInfo SET RegCode=@RegCode";
            OleDbParameter RegCode = new OleDbParameter("@RegCode", regCode);
             using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql, RegCode);
            }
        }
        /// <summary>
        /// Adds a file type from the entity's fields. FileTypeID is not in the column list, so the
        /// database fills the key, and the entity's own FileTypeID value is ignored.
        /// </summary>
        public void InsertFileType(PrintControl.Entity.FileTypesEntity fileTypeEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO FileTypes(FileTypeSuffix,FileTypeName,FileTypeDesc,FileTypeIcon,IsDeleted)VALUES");
            strSql.Append("(@FileTypeSuffix,@FileTypeName,@FileTypeDesc,@FileTypeIcon,@IsDeleted)");
            // These five parameters are bound in list order to the five placeholders in VALUES.
            // Reordering either side without the other would store values in the wrong columns.
            List<OleDbParameter> sqlParams = new List<OleDbParameter>()
            {
             new OleDbParameter("@FileTypeSuffix",fileTypeEntity.FileTypeSuffix),
             new OleDbParameter("@FileTypeName",fileTypeEntity.FileTypeName),
             new OleDbParameter("@FileTypeDesc",fileTypeEntity.FileTypeDesc),
             new OleDbParameter("@FileTypeIcon",fileTypeEntity.FileTypeIcon),
             new OleDbParameter("@IsDeleted",fileTypeEntity.IsDeleted),
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
            }  
        }

        /// <summary>
        /// Finds a file type by exact name with no IsDeleted filter, so a row flagged as deleted is
        /// still returned. This differs from GetFileTypes, which hides such rows. It returns null
        /// when no name matches, and the first row read when several match.
        /// </summary>
        public PrintControl.Entity.FileTypesEntity GetFileTypeByName(string fileTypeName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT  FileTypeId,FileTypeSuffix,FileTypeName,FileTypeDesc,FileTypeIcon,IsDeleted ");
            strSql.Append("FROM FileTypes WHERE ");
            strSql.Append("FileTypeName=@FileTypeName");
            List<OleDbParameter> sqlParams = new List<OleDbParameter>()
            {
                new OleDbParameter("@FileTypeName",fileTypeName)
            };
            PrintControl.Entity.FileTypesEntity fileTypeEntity = null;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dataReader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(),sqlParams.ToArray());
                if (dataReader.Read())
                {
                    // Uses the six-argument constructor. Its argument order must match the SELECT
                    // order: ID, suffix, name, description, icon, deleted flag.
                    fileTypeEntity = new PrintControl.Entity.FileTypesEntity(dataReader.GetInt32(0),
                                                                          dataReader.IsDBNull(1) ? string.Empty : dataReader.GetString(1),
                                                                          dataReader.IsDBNull(2) ? string.Empty : dataReader.GetString(2),
                                                                          dataReader.IsDBNull(3) ? string.Empty : dataReader.GetString(3),
                                                                          dataReader.IsDBNull(4) ? string.Empty : dataReader.GetString(4),
                                                                          dataReader.IsDBNull(5) ? string.Empty : dataReader.GetString(5));
                }
            }
            return fileTypeEntity;
        }

        /// <summary>
        /// Fetches one file type by ID regardless of its IsDeleted value. This makes it the read to
        /// use before editing or restoring a soft-deleted type. It returns null for an unknown ID.
        /// </summary>
        public PrintControl.Entity.FileTypesEntity GetFileType(int fileTypeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT  FileTypeId,FileTypeSuffix,FileTypeName,FileTypeDesc,FileTypeIcon,IsDeleted ");
            strSql.Append("FROM FileTypes WHERE ");
            strSql.Append("FileTypeId=@FileTypeId");
            List<OleDbParameter> sqlParams = new List<OleDbParameter>()
            {
                new OleDbParameter("@FileTypeId",fileTypeId)
            };
            PrintControl.Entity.FileTypesEntity fileTypeEntity = null;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dataReader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
                if (dataReader.Read())
                {
                    fileTypeEntity = new PrintControl.Entity.FileTypesEntity(dataReader.GetInt32(0),
                                                                          dataReader.IsDBNull(1) ? string.Empty : dataReader.GetString(1),
                                                                          dataReader.IsDBNull(2) ? string.Empty : dataReader.GetString(2),
                                                                          dataReader.IsDBNull(3) ? string.Empty : dataReader.GetString(3),
                                                                          dataReader.IsDBNull(4) ? string.Empty : dataReader.GetString(4),
                                                                          dataReader.IsDBNull(5) ? string.Empty : dataReader.GetString(5));
                }
            }
            return fileTypeEntity;
        }

        /// <summary>
        /// Overwrites every editable column of one file type, including IsDeleted. Setting that
        /// flag to anything but 'N' hides the row from GetFileTypes without removing it. An ID that
        /// matches no row updates nothing and raises no error here.
        /// </summary>
        public void UpdateFileType(PrintControl.Entity.FileTypesEntity fileTypeEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE FileTypes SET FileTypeSuffix=@FileTypeSuffix,FileTypeName=@FileTypeName,FileTypeDesc=@FileTypeDesc,FileTypeIcon=@FileTypeIcon,IsDeleted=@IsDeleted ");
            strSql.Append("WHERE FileTypeId=@FileTypeId");
            // The OLE DB provider binds positionally, so the five SET values come first and
            // FileTypeID comes sixth, matching the WHERE placeholder at the end of the statement.
            // Moving FileTypeId up the list would shift every value by one column.
            List<OleDbParameter> sqlParams = new List<OleDbParameter>()
            {
                 new OleDbParameter("@FileTypeSuffix",fileTypeEntity.FileTypeSuffix),
                 new OleDbParameter("@FileTypeName",fileTypeEntity.FileTypeName),
                 new OleDbParameter("@FileTypeDesc",fileTypeEntity.FileTypeDesc),
                 new OleDbParameter("@FileTypeIcon",fileTypeEntity.FileTypeIcon),
                 new OleDbParameter("@IsDeleted",fileTypeEntity.IsDeleted),
                 new OleDbParameter("@FileTypeId",fileTypeEntity.FileTypeID)
            };
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
            }  
        }

        /// <summary>
        /// Physically removes the file-type row, unlike the soft delete done by writing IsDeleted
        /// through UpdateFileType. Rows in FileTypeFolder that carry this FileTypeID are not
        /// touched here.
        /// </summary>
        public void DeleteFileType(int fileTypeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM FileTypes ");
            strSql.Append("WHERE FileTypeId=@FileTypeId");
            List<OleDbParameter> sqlParams = new List<OleDbParameter>()
            {
                new OleDbParameter("@FileTypeId",fileTypeId)
            };
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
            }  
        }

        /// <summary>
        /// Reads one paper type by ID with no IsDeleted filter. A type flagged as deleted is still
        /// returned here, while GetPaperTypeByID returns null for it. The column mapping matches
        /// GetPaperTypes, including NULL widths becoming 0.
        /// </summary>
        public PrintControl.Entity.PaperTypesEntity GetPaperType(int paperTypeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT PaperTypeID,PaperTypeCode,PaperTypeName,PaperWidth,PaperHeight,SizeLevel,IsDeleted ");
            strSql.Append("FROM PaperTypes WHERE ");
            strSql.Append("PaperTypeId=@PaperTypeId");
            List<OleDbParameter> sqlParams = new List<OleDbParameter>()
            {
                new OleDbParameter("@PaperTypeId",paperTypeId)
            };
            PrintControl.Entity.PaperTypesEntity paperTypeEntity = null;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dataReader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
                if (dataReader.Read())
                {
                    paperTypeEntity = new PrintControl.Entity.PaperTypesEntity(dataReader.GetInt32(0),
                                                                          dataReader.IsDBNull(1) ? string.Empty : dataReader.GetString(1),
                                                                          dataReader.IsDBNull(2) ? string.Empty : dataReader.GetString(2),
                                                                          dataReader.IsDBNull(3) ? 0 : Convert.ToDouble(dataReader.GetValue(3)),
                                                                          dataReader.IsDBNull(4) ? 0 : Convert.ToDouble(dataReader.GetValue(4)),
                                                                          dataReader.IsDBNull(5) ? string.Empty : dataReader.GetString(5),
                                                                          dataReader.IsDBNull(6) ? string.Empty : dataReader.GetString(6));
                }
            }
            return paperTypeEntity;
        }

        /// <summary>
        /// Rewrites all six editable columns of one paper type, keyed by PaperTypeID. Passing an
        /// IsDeleted value other than 'N' removes the type from GetPaperTypes and GetPaperTypeByID
        /// but keeps the row.
        /// </summary>
        public void UpdatePaperType(PrintControl.Entity.PaperTypesEntity paperTypeEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE PaperTypes SET PaperTypeCode=@PaperTypeCode,PaperTypeName=@PaperTypeName,PaperWidth=@PaperWidth,PaperHeight=@PaperHeight,SizeLevel=@SizeLevel,IsDeleted=@IsDeleted ");
            strSql.Append("WHERE PaperTypeId=@PaperTypeId");
            // Seven positional parameters: six in SET order, then PaperTypeID for the WHERE
            // clause. Width and height are passed as the entity's values, so the provider infers
            // their OLE DB type from those values.
            List<OleDbParameter> sqlParams = new List<OleDbParameter>()
            {
                 new OleDbParameter("@PaperTypeCode",paperTypeEntity.PaperTypeCode),
                 new OleDbParameter("@PaperTypeName",paperTypeEntity.PaperTypeName),
                 new OleDbParameter("@PaperWidth",paperTypeEntity.PaperWidth),
                 new OleDbParameter("@PaperHeight",paperTypeEntity.PaperHeight),
                 new OleDbParameter("@SizeLevel",paperTypeEntity.SizeLevel),
                 new OleDbParameter("@IsDeleted",paperTypeEntity.IsDeleted),
                 new OleDbParameter("@PaperTypeId",paperTypeEntity.PaperTypeID)
            };
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
            }  
        }

        /// <summary>
        /// Adds a paper type. No PaperTypeID is supplied, so the database assigns the key. Nothing
        /// here checks for an existing type with the same name or code, so GetPaperTypeByName could
        /// afterwards see more than one match.
        /// </summary>
        public void InsertPaperType(PrintControl.Entity.PaperTypesEntity paperTypeEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO PaperTypes(PaperTypeCode,PaperTypeName,PaperWidth,PaperHeight,SizeLevel,IsDeleted)");
            strSql.Append("VALUES(@PaperTypeCode,@PaperTypeName,@PaperWidth,@PaperHeight,@SizeLevel,@IsDeleted)");
            List<OleDbParameter> sqlParams = new List<OleDbParameter>()
            {
                 new OleDbParameter("@PaperTypeCode",paperTypeEntity.PaperTypeCode),
                 new OleDbParameter("@PaperTypeName",paperTypeEntity.PaperTypeName),
                 new OleDbParameter("@PaperWidth",paperTypeEntity.PaperWidth),
                 new OleDbParameter("@PaperHeight",paperTypeEntity.PaperHeight),
                 new OleDbParameter("@SizeLevel",paperTypeEntity.SizeLevel),
                 new OleDbParameter("@IsDeleted",paperTypeEntity.IsDeleted),
            };
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
            }  
        }

        /// <summary>
        /// Removes the paper-type row outright rather than flagging it. An ID that matches nothing
        /// simply affects no rows.
        /// </summary>
        public void DeletePaperType(int paperTypeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM PaperTypes WHERE ");
            strSql.Append("PaperTypeId=@PaperTypeId");
            List<OleDbParameter> sqlParams = new List<OleDbParameter>()
            {
                new OleDbParameter("@PaperTypeId",paperTypeId)
            };
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
            }  
        }

        /// <summary>
        /// Returns every notification option row, unfiltered and unordered. SELECT * is read by
        /// ordinal 0 to 5, so the table's column order must match the OptionNotifyEntity
        /// constructor's argument order.
        /// </summary>
        public List<OptionNotifyEntity> GetOptionNotifies()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM OptionNotify");
            List<OptionNotifyEntity> optionNotifyEntityList = new List<OptionNotifyEntity>();
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dataReader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());
                while (dataReader.Read())
                {
                    // All six columns are read as strings, and NULL becomes string.Empty. A column
                    // stored with a non-text type would make GetString fail rather than be
                    // converted.
                    OptionNotifyEntity optionNotifyEntity = new OptionNotifyEntity(dataReader.IsDBNull(0) ? string.Empty : dataReader.GetString(0),
                                                                                   dataReader.IsDBNull(1) ? string.Empty : dataReader.GetString(1),
                                                                                   dataReader.IsDBNull(2) ? string.Empty : dataReader.GetString(2),
                                                                                   dataReader.IsDBNull(3) ? string.Empty : dataReader.GetString(3),
                                                                                   dataReader.IsDBNull(4) ? string.Empty : dataReader.GetString(4),
                                                                                   dataReader.IsDBNull(5) ? string.Empty : dataReader.GetString(5));
                    optionNotifyEntityList.Add(optionNotifyEntity);
                }
 
            }
            return optionNotifyEntityList;
        }

        /// <summary>
        /// Loads the settings row whose F0 key is the literal 'NOTIFY' and returns null if it does
        /// not exist. SELECT * is read by ordinals 0 to 20, so the table must expose at least 21
        /// columns in F0 to F20 order.
        /// </summary>
        public SettingsEntity GetNotifySetting()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM Settings WHERE F0='NOTIFY'");
            SettingsEntity settingEntity = null;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dataReader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(),null);
                if (dataReader.Read())
                {
                    // Twenty-one string reads, with NULL turned into string.Empty. Index 0 is the
                    // F0 key itself, so a returned entity always carries 'NOTIFY' there.
                    settingEntity = new SettingsEntity(dataReader.IsDBNull(0) ? string.Empty : dataReader.GetString(0),
                                                      dataReader.IsDBNull(1) ? string.Empty : dataReader.GetString(1),
                                                      dataReader.IsDBNull(2) ? string.Empty : dataReader.GetString(2),
                                                      dataReader.IsDBNull(3) ? string.Empty : dataReader.GetString(3),
                                                      dataReader.IsDBNull(4) ? string.Empty : dataReader.GetString(4),
                                                      dataReader.IsDBNull(5) ? string.Empty : dataReader.GetString(5),
                                                      dataReader.IsDBNull(6) ? string.Empty : dataReader.GetString(6),
                                                      dataReader.IsDBNull(7) ? string.Empty : dataReader.GetString(7),
                                                      dataReader.IsDBNull(8) ? string.Empty : dataReader.GetString(8),
                                                      dataReader.IsDBNull(9) ? string.Empty : dataReader.GetString(9),
                                                      dataReader.IsDBNull(10) ? string.Empty : dataReader.GetString(10),
                                                      dataReader.IsDBNull(11) ? string.Empty : dataReader.GetString(11),
                                                      dataReader.IsDBNull(12) ? string.Empty : dataReader.GetString(12),
                                                      dataReader.IsDBNull(13) ? string.Empty : dataReader.GetString(13),
                                                      dataReader.IsDBNull(14) ? string.Empty : dataReader.GetString(14),
                                                      dataReader.IsDBNull(15) ? string.Empty : dataReader.GetString(15),
                                                      dataReader.IsDBNull(16) ? string.Empty : dataReader.GetString(16),
                                                      dataReader.IsDBNull(17) ? string.Empty : dataReader.GetString(17),
                                                      dataReader.IsDBNull(18) ? string.Empty : dataReader.GetString(18),
                                                      dataReader.IsDBNull(19) ? string.Empty : dataReader.GetString(19),
                                                      dataReader.IsDBNull(20) ? string.Empty : dataReader.GetString(20));
                    
                }
            }
            return settingEntity;
        }



        /// <summary>
        /// Updates one notification option, matched by its NotifyAt value. The column written as
        /// NofityText is used exactly as the table names it. If no row has that NotifyAt value,
        /// nothing changes.
        /// </summary>
        public void UpdateOptionNotify(OptionNotifyEntity optionNotifyEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE OptionNotify SET UsePopup=@UsePopup,UseEmail=@UseEmail,NofityText=@NofityText,InUse=@InUse ");
            strSql.Append("WHERE NotifyAt=@NotifyAt");
            // Positional binding: four SET values in statement order, then NotifyAt last for the
            // WHERE clause. The list must keep this order if columns are added to the SET.
            List<OleDbParameter> sqlParams=new List<OleDbParameter>()
            {
                new OleDbParameter("@UsePopup",optionNotifyEntity.UsePopup),
                new OleDbParameter("@UseEmail",optionNotifyEntity.UseEmail),
                new OleDbParameter("@NofityText",optionNotifyEntity.NofityText),
                new OleDbParameter("@InUse",optionNotifyEntity.InUse),
                new OleDbParameter("@NotifyAt",optionNotifyEntity.NotifyAt)
            };
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
            }  
        }

        /// <summary>
        /// Writes only F1 to F7 of the 'NOTIFY' settings row. F8 to F20 keep their stored values,
        /// so this is a partial update, unlike UpdateSetting, which writes all twenty columns.
        /// </summary>
        public void UpdateNotifySetting(SettingsEntity settingEntity)
        {
            StringBuilder strSql=new StringBuilder();
           strSql.Append("UPDATE Settings SET ");
           strSql.Append("F1=@F1,");
           strSql.Append("F2=@F2,");
           strSql.Append("F3=@F3,"); 
           strSql.Append("F4=@F4,");
           strSql.Append("F5=@F5,");
           strSql.Append("F6=@F6,");
           strSql.Append("F7=@F7 ");
           // The key is fixed in the SQL text rather than passed in, which is why there are
           // exactly seven parameters and the entity's F0 is ignored. If no 'NOTIFY' row exists,
           // zero rows change, and InsertNotifySetting is needed to create it.
           strSql.Append("WHERE F0='NOTIFY'");
           List<OleDbParameter> sqlParams = new List<OleDbParameter>()
           {
              new OleDbParameter("@F1",settingEntity.F1),
              new OleDbParameter("@F2",settingEntity.F2),
              new OleDbParameter("@F3",settingEntity.F3),
              new OleDbParameter("@F4",settingEntity.F4),
              new OleDbParameter("@F5",settingEntity.F5),
              new OleDbParameter("@F6",settingEntity.F6),
              new OleDbParameter("@F7",settingEntity.F7)

           };
           using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
           {
               OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
           }  
        }
        /// <summary>
        /// Creates a settings row from F0 to F7 only. The caller sets F0, normally 'NOTIFY' for
        /// GetNotifySetting and UpdateNotifySetting to find it. F8 to F20 are not listed, so the
        /// database stores its column defaults for them.
        /// </summary>
        public void InsertNotifySetting(SettingsEntity settingEntity)
        {

            StringBuilder strSql=new StringBuilder();
            strSql.Append("INSERT INTO Settings( ");
           strSql.Append("F0,");
           strSql.Append("F1,");
           strSql.Append("F2,");
           strSql.Append("F3,");
           strSql.Append("F4,");
           strSql.Append("F5,");
           strSql.Append("F6,");
           strSql.Append("F7)");
           strSql.Append("VALUES("); 
           strSql.Append("@F0,");
           strSql.Append("@F1,");
           strSql.Append("@F2,");
           strSql.Append("@F3,");
           strSql.Append("@F4,");
           strSql.Append("@F5,");
           strSql.Append("@F6,");
           strSql.Append("@F7)");
           // Eight parameters bound positionally to @F0 through @F7 in VALUES order. Leaving one
           // out would shift every later value into the preceding column.
           List<OleDbParameter> sqlParams=new List<OleDbParameter>()
           {
              new OleDbParameter("@F0",settingEntity.F0),
              new OleDbParameter("@F1",settingEntity.F1),
              new OleDbParameter("@F2",settingEntity.F2),
              new OleDbParameter("@F3",settingEntity.F3),
              new OleDbParameter("@F4",settingEntity.F4),
              new OleDbParameter("@F5",settingEntity.F5),
              new OleDbParameter("@F6",settingEntity.F6),
              new OleDbParameter("@F7",settingEntity.F7)
              
           };
           using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
           {
               OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
           }  
        }

        /// <summary>
        /// Generic keyed read of a settings row. Unlike GetNotifySetting, it names F0 to F20
        /// explicitly, so the ordinals 0 to 20 stay correct even if the table's physical column
        /// order differs. It returns null when no row has the given key.
        /// </summary>
        public SettingsEntity GetSettingByF0(string f0)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT F0,F1,F2,F3,F4,F5,F6,F7,F8,F9,F10,F11,F12,F13,F14,F15,F16,F17,F18,F19,F20 ");
            strSql.Append("FROM Settings ");
            strSql.Append("WHERE F0=@F0 ");
            // The parameter object is held in a variable called paperTypeID but carries the f0 key
            // string. It is the only parameter, bound to the single placeholder.
            OleDbParameter paperTypeID = new OleDbParameter("@F0",f0);
            
            SettingsEntity settingEntity = null;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dataReader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), paperTypeID);
                if (dataReader.Read())
                {
                    settingEntity = new SettingsEntity(dataReader.IsDBNull(0) ? string.Empty : dataReader.GetString(0),
                                                                          dataReader.IsDBNull(1) ? string.Empty : dataReader.GetString(1),
                                                                          dataReader.IsDBNull(2) ? string.Empty : dataReader.GetString(2),
                                                                          dataReader.IsDBNull(3) ? string.Empty : dataReader.GetString(3),
                                                                          dataReader.IsDBNull(4) ? string.Empty : dataReader.GetString(4),
                                                                          dataReader.IsDBNull(5) ? string.Empty : dataReader.GetString(5),
                                                                          dataReader.IsDBNull(6) ? string.Empty : dataReader.GetString(6),
                                                                          dataReader.IsDBNull(7) ? string.Empty : dataReader.GetString(7),
                                                                          dataReader.IsDBNull(8) ? string.Empty : dataReader.GetString(8),
                                                                          dataReader.IsDBNull(9) ? string.Empty : dataReader.GetString(9),
                                                                          dataReader.IsDBNull(10) ? string.Empty : dataReader.GetString(10),
                                                                          dataReader.IsDBNull(11) ? string.Empty : dataReader.GetString(11),
                                                                          dataReader.IsDBNull(12) ? string.Empty : dataReader.GetString(12),
                                                                          dataReader.IsDBNull(13) ? string.Empty : dataReader.GetString(13),
                                                                          dataReader.IsDBNull(14) ? string.Empty : dataReader.GetString(14),
                                                                          dataReader.IsDBNull(15) ? string.Empty : dataReader.GetString(15),
                                                                          dataReader.IsDBNull(16) ? string.Empty : dataReader.GetString(16),
                                                                          dataReader.IsDBNull(17) ? string.Empty : dataReader.GetString(17),
                                                                          dataReader.IsDBNull(18) ? string.Empty : dataReader.GetString(18),
                                                                          dataReader.IsDBNull(19) ? string.Empty : dataReader.GetString(19),
                                                                          dataReader.IsDBNull(20) ? string.Empty : dataReader.GetString(20));
                }
            }
            return settingEntity;
        }

        /// <summary>
        /// Overwrites F1 to F20 of the row whose F0 matches the entity's F0. The key itself is
        /// never changed. If no row has that key, zero rows are affected, so a new key must go
        /// through InsertSetting first.
        /// </summary>
        public void UpdateSetting(SettingsEntity settingsEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE Settings SET ");
            strSql.Append("F1=@F1,");
            strSql.Append("F2=@F2,");
            strSql.Append("F3=@F3,");
            strSql.Append("F4=@F4,");
            strSql.Append("F5=@F5,");
            strSql.Append("F6=@F6,");
            strSql.Append("F7=@F7, ");
            strSql.Append("F8=@F8, ");
            strSql.Append("F9=@F9, ");
            strSql.Append("F10=@F10, ");
            strSql.Append("F11=@F11, ");
            strSql.Append("F12=@F12, ");
            strSql.Append("F13=@F13, ");
            strSql.Append("F14=@F14, ");
            strSql.Append("F15=@F15, ");
            strSql.Append("F16=@F16, ");
            strSql.Append("F17=@F17, ");
            strSql.Append("F18=@F18, ");
            strSql.Append("F19=@F19, ");
            strSql.Append("F20=@F20 ");
            strSql.Append("WHERE F0=@F0");
            // Twenty-one parameters in strict positional order: F1 through F20 for the SET list,
            // then F0 last to match the WHERE placeholder. For example, putting @F0 first would
            // write the key into F1 and shift each value one column to the left.
            List<OleDbParameter> sqlParams = new List<OleDbParameter>()
           {
              new OleDbParameter("@F1",settingsEntity.F1),
              new OleDbParameter("@F2",settingsEntity.F2),
              new OleDbParameter("@F3",settingsEntity.F3),
              new OleDbParameter("@F4",settingsEntity.F4),
              new OleDbParameter("@F5",settingsEntity.F5),
              new OleDbParameter("@F6",settingsEntity.F6),
              new OleDbParameter("@F7",settingsEntity.F7),
              new OleDbParameter("@F8",settingsEntity.F8),
              new OleDbParameter("@F9",settingsEntity.F9),
              new OleDbParameter("@F10",settingsEntity.F10),
              new OleDbParameter("@F11",settingsEntity.F11),
              new OleDbParameter("@F12",settingsEntity.F12),
              new OleDbParameter("@F13",settingsEntity.F13),
              new OleDbParameter("@F14",settingsEntity.F14),
              new OleDbParameter("@F15",settingsEntity.F15),
              new OleDbParameter("@F16",settingsEntity.F16),
              new OleDbParameter("@F17",settingsEntity.F17),
              new OleDbParameter("@F18",settingsEntity.F18),
              new OleDbParameter("@F19",settingsEntity.F19),
              new OleDbParameter("@F20",settingsEntity.F20),
              new OleDbParameter("@F0",settingsEntity.F0)

           };
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
            }  
        }
        

        /// <summary>
        /// Creates a full settings row with all 21 columns supplied from the entity. Nothing here
        /// checks whether the F0 key already exists. GetSettingByF0 returns only the first match,
        /// so any later duplicate row would be unreachable through it.
        /// </summary>
        public void InsertSetting(SettingsEntity settingsEntity)
        {

            StringBuilder strSql=new StringBuilder();
            strSql.Append("INSERT INTO Settings ");
            strSql.Append("(F0,F1,F2,F3,F4,F5,F6,F7,F8,F9,F10,F11,F12,F13,F14,F15,F16,F17,F18,F19,F20) ");
            strSql.Append("VALUES ");
            strSql.Append("(@F0,@F1,@F2,@F3,@F4,@F5,@F6,@F7,@F8,@F9,@F10,@F11,@F12,@F13,@F14,@F15,@F16,@F17,@F18,@F19,@F20) ");
           List<OleDbParameter> sqlParams=new List<OleDbParameter>()
           {
              new OleDbParameter("@F0",settingsEntity.F0),
              new OleDbParameter("@F1",settingsEntity.F1),
              new OleDbParameter("@F2",settingsEntity.F2),
              new OleDbParameter("@F3",settingsEntity.F3),
              new OleDbParameter("@F4",settingsEntity.F4),
              new OleDbParameter("@F5",settingsEntity.F5),
              new OleDbParameter("@F6",settingsEntity.F6),
              new OleDbParameter("@F7",settingsEntity.F7),
              new OleDbParameter("@F8",settingsEntity.F8),
              new OleDbParameter("@F9",settingsEntity.F9),
              new OleDbParameter("@F10",settingsEntity.F10),
              new OleDbParameter("@F11",settingsEntity.F11),
              new OleDbParameter("@F12",settingsEntity.F12),
              new OleDbParameter("@F13",settingsEntity.F13),
              new OleDbParameter("@F14",settingsEntity.F14),
              new OleDbParameter("@F15",settingsEntity.F15),
              new OleDbParameter("@F16",settingsEntity.F16),
              new OleDbParameter("@F17",settingsEntity.F17),
              new OleDbParameter("@F18",settingsEntity.F18),
              new OleDbParameter("@F19",settingsEntity.F19),
              new OleDbParameter("@F20",settingsEntity.F20)
              
           };
           using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
           {
               OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
           }  
        }


        /// <summary>
        /// Lists all roles, with no filter or ordering. An empty table gives an empty list.
        /// </summary>
        public List<RoleInfoEntity> GetRoleInfo()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT RoleID,RoleName,RoleDescr ");
            strSql.Append("FROM RoleInfo ");
            List<RoleInfoEntity> roleInfoList = new List<RoleInfoEntity>();
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dataReader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), null);
                while (dataReader.Read())
                {
                    // RoleName and RoleDescr are read with GetString and no DBNull check, so every
                    // role row is expected to hold non-null text in both columns. A NULL would
                    // raise an exception during the read.
                    roleInfoList.Add(new RoleInfoEntity()
                                            {
                                                RoleID = dataReader.GetInt32(0),
                                                RoleName = dataReader.GetString(1),
                                                RoleDescr = dataReader.GetString(2),
                                            });
                }
            }
            return roleInfoList;
        }

        /// <summary>
        /// Reads one role by ID with the same three-column mapping as GetRoleInfo, returning null
        /// when the ID is unknown.
        /// </summary>
        public RoleInfoEntity GetRoleInfoByRoleID(int roleID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT RoleID,RoleName,RoleDescr ");
            strSql.Append("FROM RoleInfo ");
            strSql.Append("WHERE RoleID=@RoleID ");
            OleDbParameter roleId = new OleDbParameter("@RoleID",roleID);

            RoleInfoEntity roleInfoEntity = null;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dataReader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), roleId);
                if (dataReader.Read())
                {
                    roleInfoEntity = new RoleInfoEntity()
                    {
                        RoleID = dataReader.GetInt32(0),
                        RoleName = dataReader.GetString(1),
                        RoleDescr = dataReader.GetString(2),
                    };
                }
            }
            return roleInfoEntity;
        }

        /// <summary>
        /// Deletes the role row only. Any RoleRights rows that still reference this RoleID are left
        /// in place; DeleteRoleRightsByRoleID is the separate call that removes them.
        /// </summary>
        public void DeleteRoleInfoByRoleID(int roleID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM RoleInfo ");
            strSql.Append("WHERE RoleID=@RoleID ");
            OleDbParameter roleId = new OleDbParameter("@RoleID", roleID);
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), roleId);
            }
        }

        public void UpdateRoleInfo(RoleInfoEntity roleInfoEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE RoleInfo SET ");
            strSql.Append("RoleName=@RoleName,");
            strSql.Append("RoleDescr=@RoleDescr ");
            strSql.Append("WHERE RoleID=@RoleID ");
            List<OleDbParameter> sqlParams = new List<OleDbParameter>()
            {
                new OleDbParameter("@RoleName",roleInfoEntity.RoleName),
                new OleDbParameter("@RoleDescr",roleInfoEntity.RoleDescr),
                new OleDbParameter("@RoleID",roleInfoEntity.RoleID)

            };
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
            } 
        }

        /// <summary>
        /// Adds a role. RoleID is not supplied, so the database assigns it. The caller must read
        /// the roles back, for example through GetRoleInfo, to learn the new ID before linking
        /// rights to it.
        /// </summary>
        public void InsertRoleInfo(RoleInfoEntity roleInfoEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO RoleInfo ");
            strSql.Append("(RoleName,RoleDescr) ");
            strSql.Append("VALUES ");
            strSql.Append("(@RoleName,@RoleDescr) ");
            List<OleDbParameter> sqlParams = new List<OleDbParameter>()
            {
                new OleDbParameter("@RoleName",roleInfoEntity.RoleName),
                new OleDbParameter("@RoleDescr",roleInfoEntity.RoleDescr),
            };
           using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
           {
               OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
           }  
        }


        /// <summary>
        /// Lists every right. IDs and codes go through Convert.ToInt64 on the raw value, so the
        /// columns can be any integer-compatible numeric type and are widened to long. Name, module
        /// code and operate type are read as non-null strings.
        /// </summary>
        public List<RightsInfoEntity> GetRightsInfo()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT RightsID,RightsName,RightsCode,ParentRightsCode,ModuleCode,OperateType ");
            strSql.Append("FROM RightsInfo ");
            List<RightsInfoEntity> rightsInfoList = new List<RightsInfoEntity>();
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dataReader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), null);
                while (dataReader.Read())
                {
                    // The six ordinals match the SELECT list. A NULL in any column would make
                    // Convert.ToInt64 return 0 for the numeric ones but make GetString throw for
                    // the text ones.
                    rightsInfoList.Add(new RightsInfoEntity()
                    {
                        RightsID = Convert.ToInt64(dataReader.GetValue(0)),
                        RightsName = dataReader.GetString(1),
                        RightsCode = Convert.ToInt64(dataReader.GetValue(2)),
                        ParentRightsCode = Convert.ToInt64(dataReader.GetValue(3)),
                        ModuleCode = dataReader.GetString(4),
                        OperateType = dataReader.GetString(5)
                    });
                }
            }
            return rightsInfoList;

        }

        /// <summary>
        /// Finds a right by exact name and returns the first match, or null if none. This lookup
        /// yields the RightsID needed by DeleteRoleRightsByRightsID.
        /// </summary>
        public RightsInfoEntity GetRightsInfoByRightsName(string rightsName)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("SELECT RightsID,RightsName,RightsCode,ParentRightsCode,ModuleCode,OperateType ");
            strSql.Append("FROM RightsInfo ");
            strSql.Append("WHERE RightsName=@RightsName ");
            OleDbParameter rightsName1 = new OleDbParameter("@RightsName",rightsName);

             RightsInfoEntity rightsInfoEntity=null;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dataReader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), rightsName1);
                if (dataReader.Read())
                {
                    rightsInfoEntity = new RightsInfoEntity()
                    {
                        RightsID = Convert.ToInt64(dataReader.GetValue(0)),
                        RightsName = dataReader.GetString(1),
                        RightsCode = Convert.ToInt64(dataReader.GetValue(2)),
                        ParentRightsCode = Convert.ToInt64(dataReader.GetValue(3)),
                        ModuleCode = dataReader.GetString(4),
                        OperateType = dataReader.GetString(5)
                    };
                }
            }
            return rightsInfoEntity;
        }

        /// <summary>
        /// Adds a right with caller-supplied code and parent code. RightsID is left for the
        /// database to assign. Parameters are bound by position in the same order as the column
        /// list.
        /// </summary>
        public void InsertRightsInfo(RightsInfoEntity rightsInfoEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO RightsInfo ");
            strSql.Append("(RightsName,RightsCode,ParentRightsCode,ModuleCode,OperateType) ");
            strSql.Append("VALUES ");
            strSql.Append("(@RightsName,@RightsCode,@ParentRightsCode,@ModuleCode,@OperateType) ");
            List<OleDbParameter> sqlParams = new List<OleDbParameter>()
            {
                new OleDbParameter("@RightsName",rightsInfoEntity.RightsName),
                new OleDbParameter("@RightsCode",rightsInfoEntity.RightsCode),
                new OleDbParameter("@ParentRightsCode",rightsInfoEntity.ParentRightsCode),
                new OleDbParameter("@ModuleCode",rightsInfoEntity.ModuleCode),
                new OleDbParameter("@OperateType",rightsInfoEntity.OperateType),

            };
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
            }  
        }

        /// <summary>
        /// Removes rights rows by name, which removes every row sharing that name. RoleRights links
        /// are keyed by RightsID, so the ID must be fetched through GetRightsInfoByRightsName
        /// before this runs, because afterwards it can no longer be looked up by name.
        /// </summary>
        public void DeleteRightsInfoByRightsName(string rightsName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM RightsInfo ");
            strSql.Append("WHERE RightsName=@RightsName ");
            OleDbParameter rightsName1 = new OleDbParameter("@RightsName",rightsName);
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), rightsName1);
            }
        }


        /// <summary>
        /// Returns every right linked to one role as RoleRights rows. The list is empty when the
        /// role has no links or does not exist. All three columns are read with GetInt32.
        /// </summary>
        public List<RoleRightsEntity> GetRoleRightsByRoleID(int roleID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT RoleRightsID,RoleID,RightsID ");
            strSql.Append("FROM RoleRights ");
            strSql.Append("WHERE RoleID=@RoleID ");
            OleDbParameter roleId = new OleDbParameter("@RoleID", roleID);
            List<RoleRightsEntity> roleRightsList = new List<RoleRightsEntity>();
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dataReader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), roleId);
                while (dataReader.Read())
                {
                    roleRightsList.Add(new RoleRightsEntity()
                    {
                        RoleRightsID = dataReader.GetInt32(0),
                        RoleID = dataReader.GetInt32(1),
                        RightsID = dataReader.GetInt32(2),
                    });
                }
            }
            return roleRightsList;
        }

        /// <summary>
        /// Removes all links for a role. Following it with one InsertRoleRights call per right
        /// replaces the role's whole set of rights.
        /// </summary>
        public void DeleteRoleRightsByRoleID(int roleID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM RoleRights ");
            strSql.Append("WHERE RoleID=@RoleID ");
            OleDbParameter roleId = new OleDbParameter("@RoleID", roleID);
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), roleId);
            }
        }

        /// <summary>
        /// Removes every role's link to one right. The key is a long to match the Int64 RightsID
        /// produced by the rights readers.
        /// </summary>
        public void DeleteRoleRightsByRightsID(long rightsID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM RoleRights ");
            strSql.Append("WHERE RightsID=@RightsID ");
            OleDbParameter rightsId = new OleDbParameter("@RightsID", rightsID);
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), rightsId);
            }
        }

        /// <summary>
        /// Adds one role-right link. Nothing here checks for an existing identical pair, so calling
        /// it twice for the same role and right stores two rows, and GetRoleRightsByRoleID would
        /// return both.
        /// </summary>
        public void InsertRoleRights(RoleRightsEntity roleRightsEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO RoleRights ");
            strSql.Append("(RoleID,RightsID) ");
            strSql.Append("VALUES ");
            strSql.Append("(@RoleID,@RightsID) ");
            List<OleDbParameter> sqlParams = new List<OleDbParameter>()
            {
                new OleDbParameter("@RoleID",roleRightsEntity.RoleID),
                new OleDbParameter("@RightsID",roleRightsEntity.RightsID),

            };
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
            }
        }

        /// <summary>
        /// Returns all log entries with no ORDER BY, so the order is whatever the database yields.
        /// LogDate goes through Convert.ToDateTime on the raw value, and ActionDesc is read without
        /// a DBNull check.
        /// </summary>
        public List<SysLogsEntity> GetSysLogs()
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("SELECT SysLogID,LogDate,ActionDesc FROM SysLogs");
            List<SysLogsEntity> sysLogsList = new List<SysLogsEntity>();
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dataReader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());
                while (dataReader.Read())
                {
                    sysLogsList.Add(new SysLogsEntity()
                            {
                                SysLogID = dataReader.GetInt32(0),
                                LogDate = Convert.ToDateTime(dataReader.GetValue(1)),
                                ActionDesc = dataReader.GetString(2),

                            });
                }
            }
            return sysLogsList;
        }

        /// <summary>
        /// Appends one log entry. SysLogID is omitted and left to the database, so the entity's
        /// SysLogID is ignored.
        /// </summary>
        public void SaveSysLog(SysLogsEntity sysLogsEntity)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("INSERT INTO SysLogs(LogDate,ActionDesc) VALUES(@LogDate,@ActionDesc)");
            List<OleDbParameter> sqlParams=new List<OleDbParameter>()
            {
                new OleDbParameter("@LogDate",sysLogsEntity.LogDate){OleDbType=OleDbType.Date},
                new OleDbParameter("@ActionDesc",sysLogsEntity.ActionDesc){OleDbType=OleDbType.VarChar}
            };
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
            }
        }


        /// <summary>
        /// Lists all file-type folder mappings, unfiltered. Each row pairs a folder name with a
        /// FileTypeID, and nothing here confirms that the referenced file type still exists.
        /// </summary>
        public List<FileTypeFolderEntity> GetFileTypeFolders()
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("SELECT FileTypeFolderID,FolderName,FileTypeID FROM FileTypeFolder");
            List<FileTypeFolderEntity> fileTypeFolderList=new List<FileTypeFolderEntity>();
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dataReader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());
                while (dataReader.Read())
                {
                    // FileTypeFolderID is read with GetString, so this table's key is text rather
                    // than a number. FileTypeID is an Int32, matching the file-type readers.
                    fileTypeFolderList.Add(new FileTypeFolderEntity()
                    {
                        FileTypeFolderID = dataReader.GetString(0),
                        FolderName = dataReader.GetString(1),
                        FileTypeID = dataReader.GetInt32(2)
                    });
                }
            }
            return fileTypeFolderList;
        }

        /// <summary>
        /// Inserts a folder mapping with all three columns, including its text key, supplied by the
        /// caller. Unlike the other inserts in this class, the key here is not left for the
        /// database to assign.
        /// </summary>
        public void InsertFileTypeFolders(FileTypeFolderEntity fileTypeFolderEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO FileTypeFolder(FileTypeFolderID,FolderName,FileTypeID) VALUES(@FileTypeFolderID,@FolderName,@FileTypeID)");
            List<OleDbParameter> sqlParams = new List<OleDbParameter>()
            {
                new OleDbParameter("@FileTypeFolderID",fileTypeFolderEntity.FileTypeFolderID),
                new OleDbParameter("@FolderName",fileTypeFolderEntity.FolderName),
                new OleDbParameter("@FileTypeID",fileTypeFolderEntity.FileTypeID),
            };
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
            }  
        }

        /// <summary>
        /// Deletes a folder mapping by its text key. A key that matches no row affects nothing.
        /// </summary>
        public void DeleteFileTypeFolderByID(string fileTypeFolderId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM FileTypeFolder WHERE FileTypeFolderID=@FileTypeFolderID ");
            List<OleDbParameter> sqlParams = new List<OleDbParameter>()
            {
                new OleDbParameter("@FileTypeFolderID",fileTypeFolderId)
            };
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParams.ToArray());
            }  

        }
    }
}
