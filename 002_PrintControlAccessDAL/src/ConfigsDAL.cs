/*
 * Reads and writes print-control configuration records through OLE DB. The records are a main
 * Configs row plus sections keyed by the same ConfigID: single-row tables for users, fees, files,
 * times, MFP functions, quotas, printers and functions, and, for users, fees, files, times and
 * printers, an extra multi-row item table. Each method builds its SQL text, wraps its values in
 * OleDbParameter objects, creates a fresh connection from OleDbHelper.ConnStr and passes
 * everything to OleDbHelper to run. Methods share no state and no transaction, so saving or
 * deleting a whole configuration is a series of independent statements whose order is left to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using PrintControl.DAL;
using PrintControl.Entity;

namespace PrintControl.AccessDAL
{
    /// <summary>
    /// Has no fields, so each call depends only on its arguments and the database contents. Every
    /// write method returns nothing and every statement is sent as CommandType.Text.
    /// </summary>
    public class ConfigsDAL : IConfigsDAL
    {
        /// <summary>
        /// Returns every Configs row in whatever order the database yields, since the query has no
        /// ORDER BY. An empty table gives an empty list, never null.
        /// </summary>
        public List<ConfigsEntity> GetConfigs()
        {
            StringBuilder strSql = new StringBuilder();
            // The constructor call below reads columns by position 0 to 8, so this column order
            // must stay in step with it; inserting a column in the middle shifts every later
            // index.
            strSql.Append("SELECT ConfigID,ConfigName,ConfigType,IsTemplate,TargetID,ConfigDesc,AddBy,AddDttm,AddIP ");
            strSql.Append("FROM Configs ");

            List<ConfigsEntity> configsEntityList = new List<ConfigsEntity>();

            // Disposing the connection at the end of the block closes it, and an open reader needs
            // that connection, so all rows are read into the list inside the block and only the
            // list is returned afterwards.
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());
                while (dr.Read())
                {
                    ConfigsEntity item = new ConfigsEntity((int)dr[0], dr.IsDBNull(1) ? string.Empty : (string)dr[1], dr.IsDBNull(2) ? string.Empty : (string)dr[2], dr.IsDBNull(3) ? string.Empty : (string)dr[3], dr.IsDBNull(4) ? 0d : Convert.ToDouble(dr.GetValue(4)), dr.IsDBNull(5) ? string.Empty : (string)dr[5], dr.IsDBNull(6) ? string.Empty : (string)dr[6], dr.IsDBNull(7) ? new DateTime(1900, 1, 1) : (DateTime)dr[7], dr.IsDBNull(8) ? string.Empty : (string)dr[8]);
                    configsEntityList.Add(item);
                }
            }

            return configsEntityList;
        }

        /// <summary>
        /// Writes eight columns and leaves ConfigID out of the column list, so its value comes from
        /// the database. Nothing is returned, so the new row's ConfigID is not reported to the
        /// caller.
        /// </summary>
        public void InsertConfig(ConfigsEntity configsEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO Configs");
            strSql.Append("(ConfigName,ConfigType,IsTemplate,TargetID,ConfigDesc,AddBy,AddDttm,AddIP) ");
            strSql.Append("VALUES ");
            strSql.Append("(@ConfigName,@ConfigType,@IsTemplate,@TargetID,@ConfigDesc,@AddBy,@AddDttm,@AddIP) ");

            // OLE DB binds parameters by position, not by name, so this list must follow the order
            // in which the placeholders appear in the VALUES clause; the names only help the
            // reader.
            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@ConfigName", configsEntity.ConfigName),
                new OleDbParameter("@ConfigType", configsEntity.ConfigType),
                new OleDbParameter("@IsTemplate", configsEntity.IsTemplate),
                new OleDbParameter("@TargetID", configsEntity.TargetID),
                new OleDbParameter("@ConfigDesc", configsEntity.ConfigDesc),
                new OleDbParameter("@AddBy", configsEntity.AddBy),
                new OleDbParameter("@AddDttm", configsEntity.AddDttm),
                new OleDbParameter("@AddIP", configsEntity.AddIP)
            };

            // Types are set by list index after construction, so these indexes must be kept in
            // line with the list above: index 3 is @TargetID, sent as Numeric, and index 6 is
            // @AddDttm, sent as Date. Reordering the list without updating these lines would give
            // a value the wrong type.
            paramList[0].OleDbType = OleDbType.VarWChar;
            paramList[1].OleDbType = OleDbType.VarWChar;
            paramList[2].OleDbType = OleDbType.VarWChar;
            paramList[3].OleDbType = OleDbType.Numeric;
            paramList[4].OleDbType = OleDbType.VarWChar;
            paramList[5].OleDbType = OleDbType.VarWChar;
            paramList[6].OleDbType = OleDbType.Date;
            paramList[7].OleDbType = OleDbType.VarWChar;

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Rewrites all eight data columns, including AddBy, AddDttm and AddIP, from the entity, so
        /// it should be fully loaded (for example from GetConfigByConfigID); any blank property
        /// overwrites the stored value. If no row has the given ConfigID, zero rows change and no
        /// error is raised here.
        /// </summary>
        public void UpdateConfig(ConfigsEntity configsEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE Configs SET ");
            strSql.Append("ConfigName=@ConfigName,");
            strSql.Append("ConfigType=@ConfigType,");
            strSql.Append("IsTemplate=@IsTemplate,");
            strSql.Append("TargetID=@TargetID,");
            strSql.Append("ConfigDesc=@ConfigDesc,");
            strSql.Append("AddBy=@AddBy,");
            strSql.Append("AddDttm=@AddDttm,");
            strSql.Append("AddIP=@AddIP ");
            // The comparison is written with the placeholder first, which matches the same rows as
            // ConfigID=@ConfigID; what matters for binding is that it is the last placeholder in
            // the text.
            strSql.Append("WHERE @ConfigID=ConfigID ");

            // @ConfigID sits last because its placeholder comes after all the SET placeholders;
            // with positional binding, moving it earlier would shift every value into the wrong
            // column.
            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@ConfigName", configsEntity.ConfigName){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@ConfigType", configsEntity.ConfigType){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@IsTemplate", configsEntity.IsTemplate){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@TargetID", configsEntity.TargetID){OleDbType=OleDbType.Numeric},
                new OleDbParameter("@ConfigDesc", configsEntity.ConfigDesc){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@AddBy", configsEntity.AddBy){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@AddDttm", configsEntity.AddDttm){OleDbType=OleDbType.Date},
                new OleDbParameter("@AddIP", configsEntity.AddIP){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@ConfigID", configsEntity.ConfigID){OleDbType=OleDbType.Numeric}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// The statement names only the Configs table; the section rows that share this ConfigID
        /// each have their own delete method below. An ID with no row deletes nothing.
        /// </summary>
        public void DeleteConfigByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM Configs ");
            strSql.Append("WHERE @ConfigID=ConfigID ");

            // Sent as Numeric like the other ID parameters; the int value 42, for example, is
            // passed as a numeric 42 for the single placeholder.
            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramID);
            }
        }

        /// <summary>
        /// Returns null when no row matches, which callers must handle. Uses the same column order
        /// and NULL defaults as GetConfigs.
        /// </summary>
        public ConfigsEntity GetConfigByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ConfigID,ConfigName,ConfigType,IsTemplate,TargetID,ConfigDesc,AddBy,AddDttm,AddIP ");
            strSql.Append("FROM Configs ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            // No OleDbType is set here, so the provider infers the type from the int value rather
            // than using Numeric as most other ID parameters do.
            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID); ;

            ConfigsEntity configsEntity = null;

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), paramID);
                // Only the first row is read; if several rows shared one ConfigID, the rest would
                // be ignored.
                if (dr.Read())
                {
                    configsEntity = new ConfigsEntity((int)dr[0], dr.IsDBNull(1) ? string.Empty : (string)dr[1], dr.IsDBNull(2) ? string.Empty : (string)dr[2], dr.IsDBNull(3) ? string.Empty : (string)dr[3], dr.IsDBNull(4) ? 0d : Convert.ToDouble(dr.GetValue(4)), dr.IsDBNull(5) ? string.Empty : (string)dr[5], dr.IsDBNull(6) ? string.Empty : (string)dr[6], dr.IsDBNull(7) ? new DateTime(1900, 1, 1) : (DateTime)dr[7], dr.IsDBNull(8) ? string.Empty : (string)dr[8]);
                }
            }

            return configsEntity;
        }

        /// <summary>
        /// Returns the single ConfigUser row for the config, or null when there is none. A NULL
        /// AllowOrDenyAllUser is turned into string.Empty.
        /// </summary>
        public ConfigUserEntity GetConfigUserByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ConfigID,AllowOrDenyAllUser ");
            strSql.Append("FROM ConfigUser ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            ConfigUserEntity configUserEntity = null;

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), paramID);
                if (dr.Read())
                {
                    // ConfigID is unboxed with (int), so that column must be a non-null 32-bit
                    // integer.
                    configUserEntity = new ConfigUserEntity((int)dr[0], dr.IsDBNull(1) ? string.Empty : (string)dr[1]);
                }
            }

            return configUserEntity;
        }

        /// <summary>
        /// Returns every user item for the config, or an empty list when there are none; no ORDER
        /// BY, so order is whatever the database yields.
        /// </summary>
        public List<ConfigUserItemEntity> GetConfigUserItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ItemID,ConfigID,UserID ");
            strSql.Append("FROM ConfigUserItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            List<ConfigUserItemEntity> configUserItemEntityList = new List<ConfigUserItemEntity>();

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), paramID);
                while (dr.Read())
                {
                    // All three columns are unboxed with (int) and none is checked for NULL, so
                    // each must hold a 32-bit integer; a NULL would make the cast throw.
                    ConfigUserItemEntity item = new ConfigUserItemEntity((int)dr[0], (int)dr[1], (int)dr[2]);
                    configUserItemEntityList.Add(item);
                }
            }

            return configUserItemEntityList;
        }

        /// <summary>
        /// The caller supplies ConfigID, which ties this row to a Configs row; this method makes no
        /// check that such a row exists or that a ConfigUser row for it is not already present.
        /// </summary>
        public void InsertConfigUser(ConfigUserEntity configUserEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigUser ");
            strSql.Append("(ConfigID,AllowOrDenyAllUser) ");
            strSql.Append("VALUES ");
            strSql.Append("(@ConfigID,@AllowOrDenyAllUser) ");

            // Order matches the placeholders, ConfigID then AllowOrDenyAllUser, as positional
            // binding requires.
            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@ConfigID",configUserEntity.ConfigID){OleDbType=OleDbType.Numeric},
                new OleDbParameter("@AllowOrDenyAllUser",configUserEntity.AllowOrDenyAllUser){OleDbType=OleDbType.VarWChar}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Changes only AllowOrDenyAllUser for the given ConfigID; zero matching rows means nothing
        /// changes and no error is raised here.
        /// </summary>
        public void UpdateConfigUser(ConfigUserEntity configUserEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE ConfigUser SET ");
            strSql.Append("AllowOrDenyAllUser=@AllowOrDenyAllUser ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            // The SET value comes first and @ConfigID second, mirroring the order of the
            // placeholders in the SQL text.
            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@AllowOrDenyAllUser",configUserEntity.AllowOrDenyAllUser){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@ConfigID",configUserEntity.ConfigID){OleDbType=OleDbType.Numeric}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Removes only the ConfigUser row; the user item rows for the same config stay until
        /// DeleteConfigUserItemsByConfigID is called.
        /// </summary>
        public void DeleteConfigUserByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM ConfigUser ");
            strSql.Append("WHERE @ConfigID=ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramID);
            }
        }

        /// <summary>
        /// Deletes every user item of the config at once. No method here updates a single user
        /// item, so an item set is changed by deleting it with this call and inserting the new rows
        /// one by one.
        /// </summary>
        public void DeleteConfigUserItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM ConfigUserItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramID);
            }
        }

        /// <summary>
        /// Inserts one item per call and opens a new connection each time, so saving n items opens
        /// n connections. ItemID is left to the database, and no check stops the same UserID being
        /// added twice for one config.
        /// </summary>
        public void InsertConfigUserItem(ConfigUserItemEntity configUserItemEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigUserItem ");
            strSql.Append("(ConfigID,UserID) ");
            strSql.Append("VALUES ");
            strSql.Append("(@ConfigID,@UserID) ");

            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@ConfigID",configUserItemEntity.ConfigID){OleDbType=OleDbType.Numeric},
                new OleDbParameter("@UserID",configUserItemEntity.UserID){OleDbType=OleDbType.Numeric}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        public ConfigFeeEntity GetConfigFeeByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ConfigID,SimpMode,FeePerPage,AdvMode,DuplexDown,DuplexDownType,GrayDefault,ColorDefault ");
            strSql.Append("FROM ConfigFee ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            ConfigFeeEntity configFeeEntity = null;

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), paramID);
                if (dr.Read())
                {
                    // Indexes 1, 3 and 5 are text and 2, 4, 6 and 7 are numbers; this must follow
                    // the SELECT column order and the ConfigFeeEntity constructor's parameter
                    // order.
                    configFeeEntity = new ConfigFeeEntity((int)dr[0], dr.IsDBNull(1) ? string.Empty : (string)dr[1], dr.IsDBNull(2) ? 0d : Convert.ToDouble(dr.GetValue(2)), dr.IsDBNull(3) ? string.Empty : (string)dr[3], dr.IsDBNull(4) ? 0d : Convert.ToDouble(dr.GetValue(4)), dr.IsDBNull(5) ? string.Empty : (string)dr[5], dr.IsDBNull(6) ? 0d : Convert.ToDouble(dr.GetValue(6)), dr.IsDBNull(7) ? 0d : Convert.ToDouble(dr.GetValue(7)));
                }
            }

            return configFeeEntity;
        }

        /// <summary>
        /// Returns all fee items of the config, one per row, or an empty list.
        /// </summary>
        public List<ConfigFeeItemEntity> GetConfigFeeItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ItemID,ConfigID,PaperTypeID,GrayFee,ColorFee,PageFee ");
            strSql.Append("FROM ConfigFeeItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            List<ConfigFeeItemEntity> ConfigFeeItemEntityList = new List<ConfigFeeItemEntity>();

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), paramID);
                while (dr.Read())
                {
                    ConfigFeeItemEntity item = new ConfigFeeItemEntity() { ItemID = (int)dr[0], ConfigID = (int)dr[1], PaperTypeID = (int)dr[2], GrayFee = Convert.ToDouble(dr.GetValue(3)), ColorFee = Convert.ToDouble(dr.GetValue(4)), PageFee = dr.IsDBNull(5) ? 0d : Convert.ToDouble(dr.GetValue(5)) };
                    ConfigFeeItemEntityList.Add(item);
                }
            }

            return ConfigFeeItemEntityList;
        }

        /// <summary>
        /// Sends money and count fields as Double and mode fields as VarWChar; the list order
        /// follows the VALUES placeholders, with ConfigID first.
        /// </summary>
        public void InsertConfigFee(ConfigFeeEntity configFeeEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigFee ");
            strSql.Append("(ConfigID,SimpMode,FeePerPage,AdvMode,DuplexDown,DuplexDownType,GrayDefault,ColorDefault) ");
            strSql.Append("VALUES ");
            strSql.Append("(@ConfigID,@SimpMode,@FeePerPage,@AdvMode,@DuplexDown,@DuplexDownType,@GrayDefault,@ColorDefault) ");

            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@ConfigID",configFeeEntity.ConfigID){OleDbType=OleDbType.Numeric},
                new OleDbParameter("@SimpMode",configFeeEntity.SimpMode){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@FeePerPage",configFeeEntity.FeePerPage){OleDbType=OleDbType.Double},
                new OleDbParameter("@AdvMode",configFeeEntity.AdvMode){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@DuplexDown",configFeeEntity.DuplexDown){OleDbType=OleDbType.Double},
                new OleDbParameter("@DuplexDownType",configFeeEntity.DuplexDownType){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@GrayDefault",configFeeEntity.GrayDefault){OleDbType=OleDbType.Double},
                new OleDbParameter("@ColorDefault",configFeeEntity.ColorDefault){OleDbType=OleDbType.Double}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Rewrites all seven fee columns for the ConfigID; the entity must carry every value,
        /// since any default in it replaces what is stored.
        /// </summary>
        public void UpdateConfigFee(ConfigFeeEntity configFeeEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE ConfigFee SET ");
            strSql.Append("SimpMode=@SimpMode,");
            strSql.Append("FeePerPage=@FeePerPage,");
            strSql.Append("AdvMode=@AdvMode,");
            strSql.Append("DuplexDown=@DuplexDown,");
            strSql.Append("DuplexDownType=@DuplexDownType,");
            strSql.Append("GrayDefault=@GrayDefault,");
            strSql.Append("ColorDefault=@ColorDefault ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            // @ConfigID is last to match the WHERE placeholder that follows the seven SET
            // placeholders.
            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@SimpMode",configFeeEntity.SimpMode){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@FeePerPage",configFeeEntity.FeePerPage){OleDbType=OleDbType.Double},
                new OleDbParameter("@AdvMode",configFeeEntity.AdvMode){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@DuplexDown",configFeeEntity.DuplexDown){OleDbType=OleDbType.Double},
                new OleDbParameter("@DuplexDownType",configFeeEntity.DuplexDownType){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@GrayDefault",configFeeEntity.GrayDefault){OleDbType=OleDbType.Double},
                new OleDbParameter("@ColorDefault",configFeeEntity.ColorDefault){OleDbType=OleDbType.Double},
                new OleDbParameter("@ConfigID",configFeeEntity.ConfigID){OleDbType=OleDbType.Numeric}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Removes only the ConfigFee row; fee items are removed by DeleteConfigFeeItemsByConfigID.
        /// </summary>
        public void DeleteConfigFeeByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM ConfigFee ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramID);
            }
        }

        /// <summary>
        /// Deletes every fee item of the config; with no item update method, changing fee items
        /// means deleting them here and inserting again.
        /// </summary>
        public void DeleteConfigFeeItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM ConfigFeeItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramID);
            }
        }

        /// <summary>
        /// Inserts one fee item; ItemID is not in the column list, so the database supplies it.
        /// PaperTypeID goes as Numeric and the three fees as Double.
        /// </summary>
        public void InsertConfigFeeItem(ConfigFeeItemEntity configFeeItemEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigFeeItem ");
            strSql.Append("(ConfigID,PaperTypeID,GrayFee,ColorFee,PageFee) ");
            strSql.Append("VALUES ");
            strSql.Append("(@ConfigID,@PaperTypeID,@GrayFee,@ColorFee,@PageFee) ");

            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@ConfigID",configFeeItemEntity.ConfigID){OleDbType=OleDbType.Numeric},
                new OleDbParameter("@PaperTypeID",configFeeItemEntity.PaperTypeID){OleDbType=OleDbType.Numeric},
                new OleDbParameter("@GrayFee",configFeeItemEntity.GrayFee){OleDbType=OleDbType.Double},
                new OleDbParameter("@ColorFee",configFeeItemEntity.ColorFee){OleDbType=OleDbType.Double},
                new OleDbParameter("@PageFee",configFeeItemEntity.PageFee){OleDbType=OleDbType.Double}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Returns the single file-rule row or null when the config has none.
        /// </summary>
        public ConfigFileEntity GetConfigFileByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ConfigID,AllowOrDenyAllFile,MaxFileSize,MaxPages,MaxCost,DenyKeywords ");
            strSql.Append("FROM ConfigFile ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            ConfigFileEntity configFileEntity = null;

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), paramID);
                if (dr.Read())
                {
                    // AllowOrDenyAllFile is cast to string without a NULL check, so a NULL there
                    // throws; MaxFileSize, MaxPages and MaxCost fall back to 0.0 and DenyKeywords
                    // to string.Empty.
                    configFileEntity = new ConfigFileEntity() { ConfigID = (int)dr[0], AllowOrDenyAllFile = (string)dr[1], MaxFileSize = dr.IsDBNull(2) ? 0d : Convert.ToDouble(dr.GetValue(2)), MaxPages = dr.IsDBNull(3) ? 0d : Convert.ToDouble(dr.GetValue(3)), MaxCost = dr.IsDBNull(4) ? 0d : Convert.ToDouble(dr.GetValue(4)), DenyKeywords = dr.IsDBNull(5) ? string.Empty : (string)dr[5] };
                }
            }

            return configFileEntity;
        }

        /// <summary>
        /// Returns every file-type item of the config, or an empty list.
        /// </summary>
        public List<ConfigFileItemEntity> GetConfigFileItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ItemID,ConfigID,FileTypeID ");
            strSql.Append("FROM ConfigFileItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            List<ConfigFileItemEntity> ConfigFileItemEntityList = new List<ConfigFileItemEntity>();

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), paramID);
                while (dr.Read())
                {
                    // All three columns are unboxed with (int), so each must be a non-null 32-bit
                    // integer.
                    ConfigFileItemEntity item = new ConfigFileItemEntity() { ItemID = (int)dr[0], ConfigID = (int)dr[1], FileTypeID = (int)dr[2] };
                    ConfigFileItemEntityList.Add(item);
                }
            }

            return ConfigFileItemEntityList;
        }

        /// <summary>
        /// The six parameters follow the VALUES order; the three limits are sent as Double, e.g. a
        /// MaxPages of 50 is sent as 50.0.
        /// </summary>
        public void InsertConfigFile(ConfigFileEntity configFileEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigFile ");
            strSql.Append("(ConfigID,AllowOrDenyAllFile,MaxFileSize,MaxPages,MaxCost,DenyKeywords) ");
            strSql.Append("VALUES ");
            strSql.Append("(@ConfigID,@AllowOrDenyAllFile,@MaxFileSize,@MaxPages,@MaxCost,@DenyKeywords) ");

            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@ConfigID",configFileEntity.ConfigID){OleDbType=OleDbType.Numeric},
                new OleDbParameter("@AllowOrDenyAllFile",configFileEntity.AllowOrDenyAllFile){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@MaxFileSize",configFileEntity.MaxFileSize){OleDbType=OleDbType.Double},
                new OleDbParameter("@MaxPages",configFileEntity.MaxPages){OleDbType=OleDbType.Double},
                new OleDbParameter("@MaxCost",configFileEntity.MaxCost){OleDbType=OleDbType.Double},
                new OleDbParameter("@DenyKeywords",configFileEntity.DenyKeywords){OleDbType=OleDbType.VarWChar}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Rewrites the five file-rule columns for the ConfigID; zero matching rows changes
        /// nothing.
        /// </summary>
        public void UpdateConfigFile(ConfigFileEntity configFileEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE ConfigFile SET ");
            strSql.Append("AllowOrDenyAllFile=@AllowOrDenyAllFile,");
            strSql.Append("MaxFileSize=@MaxFileSize,");
            strSql.Append("MaxPages=@MaxPages,");
            strSql.Append("MaxCost=@MaxCost,");
            strSql.Append("DenyKeywords=@DenyKeywords ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            // @ConfigID is last to match the placeholder order, where the WHERE clause comes after
            // the five SET values.
            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@AllowOrDenyAllFile",configFileEntity.AllowOrDenyAllFile){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@MaxFileSize",configFileEntity.MaxFileSize){OleDbType=OleDbType.Double},
                new OleDbParameter("@MaxPages",configFileEntity.MaxPages){OleDbType=OleDbType.Double},
                new OleDbParameter("@MaxCost",configFileEntity.MaxCost){OleDbType=OleDbType.Double},
                new OleDbParameter("@DenyKeywords",configFileEntity.DenyKeywords){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@ConfigID",configFileEntity.ConfigID){OleDbType=OleDbType.Numeric}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Removes only the ConfigFile row; file items are removed by
        /// DeleteConfigFileItemsByConfigID.
        /// </summary>
        public void DeleteConfigFileByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM ConfigFile ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramID);
            }
        }

        /// <summary>
        /// Deletes every file-type item of the config; items are replaced by deleting here and
        /// inserting again, as no item update method exists.
        /// </summary>
        public void DeleteConfigFileItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM ConfigFileItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramID);
            }
        }

        /// <summary>
        /// Inserts one file-type item; ItemID is left to the database and no check prevents a
        /// FileTypeID being listed twice for one config.
        /// </summary>
        public void InsertConfigFileItem(ConfigFileItemEntity configFileItemEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigFileItem ");
            strSql.Append("(ConfigID,FileTypeID) ");
            strSql.Append("VALUES ");
            strSql.Append("(@ConfigID,@FileTypeID) ");

            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@ConfigID",configFileItemEntity.ConfigID){OleDbType=OleDbType.Numeric},
                new OleDbParameter("@FileTypeID",configFileItemEntity.FileTypeID){OleDbType=OleDbType.Numeric}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Returns the single time-rule row or null.
        /// </summary>
        public ConfigTimeEntity GetConfigTimeByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ConfigID,NoPrintFlag ");
            strSql.Append("FROM ConfigTime ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            ConfigTimeEntity configTimeEntity = null;

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), paramID);
                if (dr.Read())
                {
                    // NoPrintFlag is cast to string without a NULL check, so a NULL in that column
                    // throws instead of becoming string.Empty.
                    configTimeEntity = new ConfigTimeEntity() { ConfigID = (int)dr[0], NoPrintFlag = (string)dr[1] };
                }
            }

            return configTimeEntity;
        }

        /// <summary>
        /// Returns every time item of the config, or an empty list; no ORDER BY, so rows are not
        /// sorted by WeekDay or ItemTime here.
        /// </summary>
        public List<ConfigTimeItemEntity> GetConfigTimeItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ItemID,ConfigID,WeekDay,ItemTime,IsMonitored ");
            strSql.Append("FROM ConfigTimeItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            List<ConfigTimeItemEntity> ConfigTimeItemEntityList = new List<ConfigTimeItemEntity>();

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), paramID);
                while (dr.Read())
                {
                    // WeekDay and ItemTime are unboxed with (int) and IsMonitored is cast to
                    // string, all without NULL checks, so every column of the row must hold a
                    // value.
                    ConfigTimeItemEntity item = new ConfigTimeItemEntity() { ItemID = (int)dr[0], ConfigID = (int)dr[1], WeekDay = (int)dr[2], ItemTime = (int)dr[3], IsMonitored = (string)dr[4] };
                    ConfigTimeItemEntityList.Add(item);
                }
            }

            return ConfigTimeItemEntityList;
        }

        /// <summary>
        /// Adds the time-rule header row; ConfigID is given by the caller and no check is made here
        /// for an existing row.
        /// </summary>
        public void InsertConfigTime(ConfigTimeEntity configTimeEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigTime ");
            strSql.Append("(ConfigID,NoPrintFlag) ");
            strSql.Append("VALUES ");
            strSql.Append("(@ConfigID,@NoPrintFlag) ");

            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@ConfigID",configTimeEntity.ConfigID){OleDbType=OleDbType.Numeric},
                new OleDbParameter("@NoPrintFlag",configTimeEntity.NoPrintFlag){OleDbType=OleDbType.VarWChar}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Changes only NoPrintFlag for the ConfigID; the placeholder order, flag first and ID
        /// second, matches the parameter list.
        /// </summary>
        public void UpdateConfigTime(ConfigTimeEntity configTimeEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE ConfigTime SET ");
            strSql.Append("NoPrintFlag=@NoPrintFlag ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@NoPrintFlag",configTimeEntity.NoPrintFlag){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@ConfigID",configTimeEntity.ConfigID){OleDbType=OleDbType.Numeric}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Removes only the ConfigTime row; its items are removed by
        /// DeleteConfigTimeItemsByConfigID.
        /// </summary>
        public void DeleteConfigTimeByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM ConfigTime ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramID);
            }
        }

        /// <summary>
        /// Deletes every time item of the config in one statement; with no item update method, a
        /// schedule is changed by deleting and inserting again.
        /// </summary>
        public void DeleteConfigTimeItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM ConfigTimeItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramID);
            }
        }

        /// <summary>
        /// Inserts one time item; WeekDay and ItemTime are sent as Numeric and IsMonitored as
        /// VarWChar, in the VALUES order.
        /// </summary>
        public void InsertConfigTimeItem(ConfigTimeItemEntity configTimeItemEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigTimeItem ");
            strSql.Append("(ConfigID,WeekDay,ItemTime,IsMonitored) ");
            strSql.Append("VALUES ");
            strSql.Append("(@ConfigID,@WeekDay,@ItemTime,@IsMonitored) ");

            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@ConfigID",configTimeItemEntity.ConfigID){OleDbType=OleDbType.Numeric},
                new OleDbParameter("@WeekDay",configTimeItemEntity.WeekDay){OleDbType=OleDbType.Numeric},
                new OleDbParameter("@ItemTime",configTimeItemEntity.ItemTime){OleDbType=OleDbType.Numeric},
                new OleDbParameter("@IsMonitored",configTimeItemEntity.IsMonitored){OleDbType=OleDbType.VarWChar}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Returns the single MFP-function row or null when none exists.
        /// </summary>
        public ConfigMFPFunctionEntity GetConfigMFPFunctionByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ConfigID,ColorCopy,MonoCopy,ColorPrint,MonoPrint,Scan,Fax ");
            strSql.Append("FROM ConfigMFPFunction ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            ConfigMFPFunctionEntity configMFPFunctionEntity = null;

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), paramID);
                if (dr.Read())
                {
                    // All six text columns are cast to string without NULL checks, so each must
                    // hold a value or the cast throws.
                    configMFPFunctionEntity = new ConfigMFPFunctionEntity() { ConfigID = (int)dr[0], ColorCopy = (string)dr[1], MonoCopy = (string)dr[2], ColorPrint = (string)dr[3], MonoPrint = (string)dr[4], Scan = (string)dr[5], Fax = (string)dr[6] };
                }
            }

            return configMFPFunctionEntity;
        }

        /// <summary>
        /// The seven parameters follow the VALUES order, with ConfigID first and the six text flags
        /// after it.
        /// </summary>
        public void InsertConfigMFPFunction(ConfigMFPFunctionEntity configMFPFunctionEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigMFPFunction ");
            strSql.Append("(ConfigID,ColorCopy,MonoCopy,ColorPrint,MonoPrint,Scan,Fax) ");
            strSql.Append("VALUES ");
            strSql.Append("(@ConfigID,@ColorCopy,@MonoCopy,@ColorPrint,@MonoPrint,@Scan,@Fax) ");

            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@ConfigID",configMFPFunctionEntity.ConfigID){OleDbType=OleDbType.Numeric},
                new OleDbParameter("@ColorCopy",configMFPFunctionEntity.ColorCopy){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@MonoCopy",configMFPFunctionEntity.MonoCopy){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@ColorPrint",configMFPFunctionEntity.ColorPrint){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@MonoPrint",configMFPFunctionEntity.MonoPrint){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@Scan",configMFPFunctionEntity.Scan){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@Fax",configMFPFunctionEntity.Fax){OleDbType=OleDbType.VarWChar}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Rewrites all six function columns for the ConfigID, so the entity must carry every flag.
        /// </summary>
        public void UpdateConfigMFPFunction(ConfigMFPFunctionEntity configMFPFunctionEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE ConfigMFPFunction SET ");
            strSql.Append("ColorCopy=@ColorCopy,");
            strSql.Append("MonoCopy=@MonoCopy,");
            strSql.Append("ColorPrint=@ColorPrint,");
            strSql.Append("MonoPrint=@MonoPrint,");
            strSql.Append("Scan=@Scan,");
            strSql.Append("Fax=@Fax ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            // @ConfigID is last because its placeholder follows the six SET placeholders.
            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@ColorCopy",configMFPFunctionEntity.ColorCopy){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@MonoCopy",configMFPFunctionEntity.MonoCopy){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@ColorPrint",configMFPFunctionEntity.ColorPrint){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@MonoPrint",configMFPFunctionEntity.MonoPrint){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@Scan",configMFPFunctionEntity.Scan){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@Fax",configMFPFunctionEntity.Fax){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@ConfigID",configMFPFunctionEntity.ConfigID){OleDbType=OleDbType.Numeric}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Removes the MFP-function row for the ConfigID; a missing row deletes nothing.
        /// </summary>
        public void DeleteConfigMFPFunctionByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM ConfigMFPFunction ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramID);
            }
        }

        /// <summary>
        /// Returns the single quota row or null when none exists.
        /// </summary>
        public ConfigQuotaEntity GetConfigQuotaByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ConfigID,QuotaValue,QuotaType,AllowOver,OverType,MaxOver,ColorPrintValue,MonoPrintValue,ColorCopyValue,MonoCopyValue ");
            strSql.Append("FROM ConfigQuota ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            ConfigQuotaEntity configQuotaEntity = null;

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), paramID);
                if (dr.Read())
                {
                    configQuotaEntity = new ConfigQuotaEntity() { ConfigID = (int)dr[0], QuotaValue = Convert.ToDouble(dr.GetValue(1)), QuotaType = (string)dr[2], AllowOver = (string)dr[3], OverType = (string)dr[4], MaxOver = Convert.ToDouble(dr.GetValue(5)), ColorPrintValue = Convert.ToDouble(dr.GetValue(6)), MonoPrintValue = Convert.ToDouble(dr.GetValue(7)), ColorCopyValue = Convert.ToDouble(dr.GetValue(8)), MonoCopyValue = Convert.ToDouble(dr.GetValue(9)) };
                }
            }

            return configQuotaEntity;
        }

        /// <summary>
        /// Sends the ten quota columns in VALUES order; the six amounts go as Double and the three
        /// mode fields as VarWChar.
        /// </summary>
        public void InsertConfigQuota(ConfigQuotaEntity configQuotaEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigQuota ");
            strSql.Append("(ConfigID,QuotaValue,QuotaType,AllowOver,OverType,MaxOver,ColorPrintValue,MonoPrintValue,ColorCopyValue,MonoCopyValue) ");
            strSql.Append("VALUES ");
            strSql.Append("(@ConfigID,@QuotaValue,@QuotaType,@AllowOver,@OverType,@MaxOver,@ColorPrintValue,@MonoPrintValue,@ColorCopyValue,@MonoCopyValue) ");

            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@ConfigID",configQuotaEntity.ConfigID){OleDbType=OleDbType.Numeric},
                new OleDbParameter("@QuotaValue",configQuotaEntity.QuotaValue){OleDbType=OleDbType.Double},
                new OleDbParameter("@QuotaType",configQuotaEntity.QuotaType){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@AllowOver",configQuotaEntity.AllowOver){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@OverType",configQuotaEntity.OverType){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@MaxOver",configQuotaEntity.MaxOver){OleDbType=OleDbType.Double},
                new OleDbParameter("@ColorPrintValue",configQuotaEntity.ColorPrintValue){OleDbType=OleDbType.Double},
                new OleDbParameter("@MonoPrintValue",configQuotaEntity.MonoPrintValue){OleDbType=OleDbType.Double},
                new OleDbParameter("@ColorCopyValue",configQuotaEntity.ColorCopyValue){OleDbType=OleDbType.Double},
                new OleDbParameter("@MonoCopyValue",configQuotaEntity.MonoCopyValue){OleDbType=OleDbType.Double}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Rewrites all nine quota columns for the ConfigID; any default left in the entity
        /// replaces the stored value.
        /// </summary>
        public void UpdateConfigQuota(ConfigQuotaEntity configQuotaEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE ConfigQuota SET ");
            strSql.Append("QuotaValue=@QuotaValue,");
            strSql.Append("QuotaType=@QuotaType,");
            strSql.Append("AllowOver=@AllowOver,");
            strSql.Append("OverType=@OverType,");
            strSql.Append("MaxOver=@MaxOver,");
            strSql.Append("ColorPrintValue=@ColorPrintValue,");
            strSql.Append("MonoPrintValue=@MonoPrintValue,");
            strSql.Append("ColorCopyValue=@ColorCopyValue,");
            strSql.Append("MonoCopyValue=@MonoCopyValue ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            // @ConfigID is last to match the WHERE placeholder after the nine SET values.
            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@QuotaValue",configQuotaEntity.QuotaValue){OleDbType=OleDbType.Double},
                new OleDbParameter("@QuotaType",configQuotaEntity.QuotaType){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@AllowOver",configQuotaEntity.AllowOver){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@OverType",configQuotaEntity.OverType){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@MaxOver",configQuotaEntity.MaxOver){OleDbType=OleDbType.Double},
                new OleDbParameter("@ColorPrintValue",configQuotaEntity.ColorPrintValue){OleDbType=OleDbType.Double},
                new OleDbParameter("@MonoPrintValue",configQuotaEntity.MonoPrintValue){OleDbType=OleDbType.Double},
                new OleDbParameter("@ColorCopyValue",configQuotaEntity.ColorCopyValue){OleDbType=OleDbType.Double},
                new OleDbParameter("@MonoCopyValue",configQuotaEntity.MonoCopyValue){OleDbType=OleDbType.Double},
                new OleDbParameter("@ConfigID",configQuotaEntity.ConfigID){OleDbType=OleDbType.Numeric}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Removes the quota row for the ConfigID; a missing row deletes nothing.
        /// </summary>
        public void DeleteConfigQuotaByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM ConfigQuota ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramID);
            }
        }

        /// <summary>
        /// Returns the single printer-rule row or null when the config has none.
        /// </summary>
        public ConfigPrinterEntity GetConfigPrinterByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ConfigID,AllowOrDenyAllPrinter ");
            strSql.Append("FROM ConfigPrinter ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            ConfigPrinterEntity configPrinterEntity = null;

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), paramID);
                if (dr.Read())
                {
                    // AllowOrDenyAllPrinter is cast to string without a NULL check, so that column
                    // must hold a value.
                    configPrinterEntity = new ConfigPrinterEntity() { ConfigID = (int)dr[0], AllowOrDenyAllPrinter = (string)dr[1] };
                }
            }

            return configPrinterEntity;
        }

        /// <summary>
        /// Returns every printer item of the config, or an empty list.
        /// </summary>
        public List<ConfigPrinterItemEntity> GetConfigPrinterItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ItemID,ConfigID,ServerID,PrinterID ");
            strSql.Append("FROM ConfigPrinterItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            List<ConfigPrinterItemEntity> ConfigPrinterItemEntityList = new List<ConfigPrinterItemEntity>();

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), paramID);
                while (dr.Read())
                {
                    // All four columns are unboxed with (int), so each must be a non-null 32-bit
                    // integer.
                    ConfigPrinterItemEntity item = new ConfigPrinterItemEntity() { ItemID = (int)dr[0], ConfigID = (int)dr[1], ServerID = (int)dr[2], PrinterID = (int)dr[3] };
                    ConfigPrinterItemEntityList.Add(item);
                }
            }

            return ConfigPrinterItemEntityList;
        }

        /// <summary>
        /// Adds the printer-rule header row with a caller-supplied ConfigID; the parameter order
        /// follows the VALUES placeholders.
        /// </summary>
        public void InsertConfigPrinter(ConfigPrinterEntity configPrinterEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigPrinter ");
            strSql.Append("(ConfigID,AllowOrDenyAllPrinter) ");
            strSql.Append("VALUES ");
            strSql.Append("(@ConfigID,@AllowOrDenyAllPrinter) ");

            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@ConfigID",configPrinterEntity.ConfigID){OleDbType=OleDbType.Numeric},
                new OleDbParameter("@AllowOrDenyAllPrinter",configPrinterEntity.AllowOrDenyAllPrinter){OleDbType=OleDbType.VarWChar}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Changes only AllowOrDenyAllPrinter for the ConfigID; the flag parameter comes first and
        /// the ID second, as in the SQL text.
        /// </summary>
        public void UpdateConfigPrinter(ConfigPrinterEntity configPrinterEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE ConfigPrinter SET ");
            strSql.Append("AllowOrDenyAllPrinter=@AllowOrDenyAllPrinter ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@AllowOrDenyAllPrinter",configPrinterEntity.AllowOrDenyAllPrinter){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@ConfigID",configPrinterEntity.ConfigID){OleDbType=OleDbType.Numeric}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Removes only the ConfigPrinter row; printer items are removed by
        /// DeleteConfigPrinterItemsByConfigID.
        /// </summary>
        public void DeleteConfigPrinterByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM ConfigPrinter ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramID);
            }
        }

        /// <summary>
        /// Deletes every printer item of the config in one statement, which is how an item set is
        /// cleared before inserting it again.
        /// </summary>
        public void DeleteConfigPrinterItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM ConfigPrinterItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID = new OleDbParameter("@ConfigID", configID) { OleDbType = OleDbType.Numeric };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), paramID);
            }
        }

        /// <summary>
        /// Inserts one printer item; ItemID is left to the database, and ServerID and PrinterID are
        /// sent as Numeric after ConfigID.
        /// </summary>
        public void InsertConfigPrinterItem(ConfigPrinterItemEntity configPrinterItemEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigPrinterItem ");
            strSql.Append("(ConfigID,ServerID,PrinterID) ");
            strSql.Append("VALUES ");
            strSql.Append("(@ConfigID,@ServerID,@PrinterID) ");

            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@ConfigID",configPrinterItemEntity.ConfigID){OleDbType=OleDbType.Numeric},
                new OleDbParameter("@ServerID",configPrinterItemEntity.ServerID){OleDbType=OleDbType.Numeric},
                new OleDbParameter("@PrinterID",configPrinterItemEntity.PrinterID){OleDbType=OleDbType.Numeric}
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Reads the same column set as GetConfigMFPFunctionByConfigID but from the ConfigFunction
        /// table; returns null when no row matches.
        /// </summary>
        public ConfigFunctionEntity GetConfigFunctionByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ");
            strSql.Append("ConfigID,ColorCopy,MonoCopy,ColorPrint,MonoPrint,Scan,Fax ");
            strSql.Append("FROM ");
            strSql.Append("ConfigFunction ");
            strSql.Append("WHERE ");
            strSql.Append("ConfigID=@ConfigID ");

            ConfigFunctionEntity configFunctionEntity = null;

            // No OleDbType is set, so the provider infers the type from the int value.
            OleDbParameter paramID=new OleDbParameter("@ConfigID",configID);

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(),paramID);
                if (dr.Read())
                {
                    // All six text columns are cast to string without NULL checks, so each must
                    // hold a value or the cast throws.
                    configFunctionEntity = new ConfigFunctionEntity() { ConfigID = (int)dr[0], ColorCopy = (string)dr[1], MonoCopy = (string)dr[2], ColorPrint = (string)dr[3], MonoPrint = (string)dr[4], Scan = (string)dr[5], Fax = (string)dr[6] };
                }
            }

            return configFunctionEntity;
        }

        /// <summary>
        /// Inserts into ConfigFunction with the same columns as the MFP-function insert.
        /// </summary>
        public void InsertConfigFunction(ConfigFunctionEntity configFunctionEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ");
            strSql.Append("ConfigFunction(ConfigID,ColorCopy,MonoCopy,ColorPrint,MonoPrint,Scan,Fax) ");
            strSql.Append("VALUES ");
            strSql.Append("(@ConfigID,@ColorCopy,@MonoCopy,@ColorPrint,@MonoPrint,@Scan,@Fax) ");

            // No OleDbType is set on any of these parameters, so each type is inferred from the
            // .NET value: int for ConfigID and string for the six flags. The list still has to
            // follow the VALUES order.
            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@ConfigID",configFunctionEntity.ConfigID),
                new OleDbParameter("@ColorCopy",configFunctionEntity.ColorCopy),
                new OleDbParameter("@MonoCopy",configFunctionEntity.MonoCopy),
                new OleDbParameter("@ColorPrint",configFunctionEntity.ColorPrint),
                new OleDbParameter("@MonoPrint",configFunctionEntity.MonoPrint),
                new OleDbParameter("@Scan",configFunctionEntity.Scan),
                new OleDbParameter("@Fax",configFunctionEntity.Fax)
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Rewrites all six function columns for the ConfigID; zero matching rows changes nothing
        /// and raises no error here.
        /// </summary>
        public void UpdateConfigFunction(ConfigFunctionEntity configFunctionEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE ConfigFunction SET ");
            strSql.Append("ColorCopy=@ColorCopy,");
            strSql.Append("MonoCopy=@MonoCopy,");
            strSql.Append("ColorPrint=@ColorPrint,");
            strSql.Append("MonoPrint=@MonoPrint,");
            strSql.Append("Scan=@Scan,");
            strSql.Append("Fax=@Fax ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            // As in the other updates, @ConfigID is last to match its placeholder in the WHERE
            // clause, and the types are left to inference.
            List<OleDbParameter> paramList = new List<OleDbParameter>()
            {
                new OleDbParameter("@ColorCopy",configFunctionEntity.ColorCopy),
                new OleDbParameter("@MonoCopy",configFunctionEntity.MonoCopy),
                new OleDbParameter("@ColorPrint",configFunctionEntity.ColorPrint),
                new OleDbParameter("@MonoPrint",configFunctionEntity.MonoPrint),
                new OleDbParameter("@Scan",configFunctionEntity.Scan),
                new OleDbParameter("@Fax",configFunctionEntity.Fax),
                new OleDbParameter("@ConfigID",configFunctionEntity.ConfigID)
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
        }

        /// <summary>
        /// Removes the ConfigFunction row for the ConfigID; a missing row deletes nothing, and the
        /// ConfigMFPFunction row for the same ID is left alone.
        /// </summary>
        public void DeleteConfigFunctionByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM ConfigFunction ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            OleDbParameter paramID=new OleDbParameter("@ConfigID",configID);

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(),paramID);
            }
        }
    }
}
