/*
 * Stores and retrieves print-control configurations in SQL Server. A configuration is one row in
 * the Configs table, plus rows in per-ConfigID tables: user, fee, file, time, MFP function, quota,
 * printer and function. Some of those tables also have item tables. Each method builds fixed SQL
 * text with named parameters. It opens its own SqlConnection from SqlHelper.ConnStr inside a using
 * block and runs the text through SqlHelper. Reads map result columns to entities by ordinal
 * position, and some columns have their NULLs replaced with empty strings, 0 or a fixed date. The
 * methods share only the connection string and do not span a transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PrintControl.Entity;
using PrintControl.DAL;

namespace PrintControl.SQLServerDAL
{
    /// <summary>
    /// 数据操作类ConfigsDAL
    /// </summary>
    public class ConfigsDAL : IConfigsDAL
    {
        #region IConfigsDAL成员

        /// <summary>
        /// 获取所有配置
        /// </summary>
        /// <returns>所有配置列表</returns>
        public List<ConfigsEntity> GetConfigs()
        {
            // Reads every row of Configs with no WHERE and no ORDER BY, so the list holds all
            // configurations in whatever order the server returns them.
            StringBuilder strSql = new StringBuilder();
            // The order of this column list is the contract for the ordinal reads below: ConfigID
            // is ordinal 0, TargetID is 4 and AddDttm is 7. Reordering or inserting a column here
            // shifts what every dr.Get call receives.
            strSql.Append("SELECT ConfigID,ConfigName,ConfigType,IsTemplate,TargetID,ConfigDesc,AddBy,AddDttm,AddIP ");
            strSql.Append("FROM Configs ");

            // Starts empty and is returned as is when the table has no rows, so callers receive an
            // empty list rather than null.
            List<ConfigsEntity> configsEntitys = new List<ConfigsEntity>();
            // Each call gets its own connection, which is closed when the block disposes it. That
            // is why every dr.Read and dr.Get call has to happen inside this block.
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // The query has no parameters, so the reader sees the whole table.
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());
                // Each successful Read advances to one row and produces one entity. The loop ends
                // when Read returns false after the last row.
                while (dr.Read())
                {
                    ConfigsEntity configsEntity = new ConfigsEntity(dr.GetInt32(0),
                        dr.IsDBNull(1) ? string.Empty : dr.GetString(1),
                        dr.IsDBNull(2) ? string.Empty : dr.GetString(2),
                        dr.IsDBNull(3) ? string.Empty : dr.GetString(3),
                        dr.IsDBNull(4) ? 0 : Convert.ToDouble(dr.GetValue(4)),
                        dr.IsDBNull(5) ? string.Empty : dr.GetString(5),
                        dr.IsDBNull(6) ? string.Empty : dr.GetString(6),
                        dr.IsDBNull(7) ? new DateTime(1900,1,1) : dr.GetDateTime(7),
                        dr.IsDBNull(8) ? string.Empty : dr.GetString(8));
                    // Rows are appended in the order the reader returns them.
                    configsEntitys.Add(configsEntity);
                }
            }
            return configsEntitys;
        }

        /// <summary>
        /// 添加配置
        /// </summary>
        /// <param name="configsEntity">配置</param>
        public void InsertConfig(ConfigsEntity configsEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // The two literals join to "INSERT INTO Configs", and the column list follows
            // directly. SQL needs no space before the opening parenthesis.
            strSql.Append("INSERT INTO " + "Configs");
            // ConfigID is not among the inserted columns, so its value comes from the table's own
            // definition. The method returns nothing, so a caller that needs the new ID must read
            // it back, for example through GetConfigs.
            strSql.Append("(ConfigName,ConfigType,IsTemplate,TargetID,ConfigDesc,AddBy,AddDttm,AddIP) ");
            strSql.Append("VALUES ");
            // Each placeholder is matched by name to a SqlParameter below, not by position. A
            // renamed placeholder therefore needs the same rename in the list.
            strSql.Append("(@ConfigName,@ConfigType,@IsTemplate,@TargetID,@ConfigDesc,@AddBy,@AddDttm,@AddIP) ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigName",configsEntity.ConfigName),
                new SqlParameter("@ConfigType",configsEntity.ConfigType),
                new SqlParameter("@IsTemplate",configsEntity.IsTemplate),
                new SqlParameter("@TargetID",configsEntity.TargetID),
                new SqlParameter("@ConfigDesc",configsEntity.ConfigDesc),
                new SqlParameter("@AddBy",configsEntity.AddBy),
                new SqlParameter("@AddDttm",configsEntity.AddDttm),
                new SqlParameter("@AddIP",configsEntity.AddIP)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // The parameter list is turned into an array for SqlHelper. No row count is
                // returned to the caller, and there is no catch here, so any exception from
                // SqlHelper reaches the caller.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 更新配置
        /// </summary>
        /// <param name="configsEntity">配置</param>
        public void UpdateConfig(ConfigsEntity configsEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Every non-key column is overwritten, including AddBy, AddDttm and AddIP. The entity
            // must therefore carry the stored values for any column that is meant to stay
            // unchanged. Otherwise the entity's current values, defaults included, are written
            // over it.
            strSql.Append("UPDATE Configs SET ");
            strSql.Append("ConfigName=@ConfigName,");
            strSql.Append("ConfigType=@ConfigType,");
            strSql.Append("IsTemplate=@IsTemplate,");
            strSql.Append("TargetID=@TargetID,");
            strSql.Append("ConfigDesc=@ConfigDesc,");
            strSql.Append("AddBy=@AddBy,");
            strSql.Append("AddDttm=@AddDttm,");
            strSql.Append("AddIP=@AddIP ");
            // The operands are in the reverse of the usual order, but equality is symmetric, so
            // the same single row matches as with ConfigID=@ConfigID.
            strSql.Append("WHERE @ConfigID=ConfigID ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configsEntity.ConfigID),
                new SqlParameter("@ConfigName",configsEntity.ConfigName),
                new SqlParameter("@ConfigType",configsEntity.ConfigType),
                new SqlParameter("@IsTemplate",configsEntity.IsTemplate),
                new SqlParameter("@TargetID",configsEntity.TargetID),
                new SqlParameter("@ConfigDesc",configsEntity.ConfigDesc),
                new SqlParameter("@AddBy",configsEntity.AddBy),
                new SqlParameter("@AddDttm",configsEntity.AddDttm),
                new SqlParameter("@AddIP",configsEntity.AddIP)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // If no row has this ConfigID, the statement changes nothing. The call still
                // completes quietly, because no row count is checked here.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 根据ConfigID删除配置
        /// </summary>
        /// <param name="configID">ConfigID</param>
        public void DeleteConfigByConfigID(int configID)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Removes only the Configs row. Rows keyed by the same ConfigID in the other tables
            // are removed only by their own Delete methods, so removing a whole configuration
            // depends on the caller also invoking those.
            strSql.Append("DELETE FROM Configs ");
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Deleting an ID that does not exist affects no rows and raises nothing from this
                // code.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameter);
            }
        }

        /// <summary>
        /// 根据ConfigID获取配置
        /// </summary>
        /// <param name="configID">ConfigID</param>
        /// <returns>配置</returns>
        public ConfigsEntity GetConfigByConfigID(int configID)
        {
            // Uses the same column list and order as GetConfigs, and the mapping below repeats
            // that method's mapping. A schema change must be made in both places, or the two reads
            // will disagree.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ConfigID,ConfigName,ConfigType,IsTemplate,TargetID,ConfigDesc,AddBy,AddDttm,AddIP ");
            strSql.Append("FROM Configs ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            // The value goes in as a parameter, so the SQL text stays fixed for any configID.
            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);

            // Stays null when no row matches, and that null is what the caller receives for an
            // unknown ID.
            ConfigsEntity configsEntity = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParameter);
                // Uses if rather than while, so only the first matching row is turned into an
                // entity. If ConfigID were ever duplicated, the row chosen is unspecified because
                // there is no ORDER BY.
                if (dr.Read())
                {
                    // Has the same NULL rules as GetConfigs: empty string for text, 0 for TargetID
                    // and 1900-01-01 for AddDttm. ConfigID is read without a NULL check.
                    configsEntity = new ConfigsEntity(dr.GetInt32(0),
                        dr.IsDBNull(1) ? string.Empty : dr.GetString(1),
                        dr.IsDBNull(2) ? string.Empty : dr.GetString(2),
                        dr.IsDBNull(3) ? string.Empty : dr.GetString(3),
                        dr.IsDBNull(4) ? 0 : Convert.ToDouble(dr.GetValue(4)),
                        dr.IsDBNull(5) ? string.Empty : dr.GetString(5),
                        dr.IsDBNull(6) ? string.Empty : dr.GetString(6),
                        dr.IsDBNull(7) ? new DateTime(1900,1,1) : dr.GetDateTime(7),
                        dr.IsDBNull(8) ? string.Empty : dr.GetString(8));
                }
            }
            // Null here means no Configs row had the given ID.
            return configsEntity;
        }

        /// <summary>
        /// 根据ConfigID获取配置用户
        /// </summary>
        /// <param name="configID">ConfigID</param>
        /// <returns>配置用户</returns>
        public ConfigUserEntity GetConfigUserByConfigID(int configID)
        {
            // ConfigUser holds one header row per configuration, with a single AllowOrDenyAllUser
            // value. The per-user entries live separately in ConfigUserItem.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ConfigID,AllowOrDenyAllUser ");
            strSql.Append("FROM ConfigUser ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);

            // Returned as null when the configuration has no ConfigUser row.
            ConfigUserEntity configUserEntity = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParameter);
                if (dr.Read())
                {
                    // Only the first matching row is used. A NULL AllowOrDenyAllUser becomes
                    // string.Empty, while ConfigID must be a non-NULL int.
                    configUserEntity = new ConfigUserEntity(dr.GetInt32(0),
                        dr.IsDBNull(1) ? string.Empty : dr.GetString(1));
                }
            }
            return configUserEntity;
        }

        /// <summary>
        /// 根据ConfigID获取配置用户项
        /// </summary>
        /// <param name="configID">ConfigID</param>
        /// <returns>配置用户项列表</returns>
        public List<ConfigUserItemEntity> GetConfigUserItemsByConfigID(int configID)
        {
            // Returns every ConfigUserItem row for the configuration, in server order because
            // there is no ORDER BY.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ItemID,ConfigID,UserID ");
            strSql.Append("FROM ConfigUserItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);

            // An empty list, never null, comes back when the configuration has no user items.
            List<ConfigUserItemEntity> configUserItemEntitys = new List<ConfigUserItemEntity>();
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParameter);
                while (dr.Read())
                {
                    // All three columns are read with GetInt32 and no NULL check. ItemID, ConfigID
                    // and UserID must therefore be non-NULL int columns, or the reader raises an
                    // exception for that row.
                    ConfigUserItemEntity configUserItemEntity = new ConfigUserItemEntity(dr.GetInt32(0),
                        dr.GetInt32(1),
                        dr.GetInt32(2));
                    configUserItemEntitys.Add(configUserItemEntity);
                }
            }
            return configUserItemEntitys;
        }

        /// <summary>
        /// 添加配置用户
        /// </summary>
        /// <param name="configUserEntity">配置用户</param>
        public void InsertConfigUser(ConfigUserEntity configUserEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // ConfigID is supplied by the caller here, unlike in InsertConfig, so the Configs
            // row's ID must already be known. This code does not check that such a Configs row
            // exists.
            strSql.Append("INSERT INTO ConfigUser ");
            strSql.Append("(ConfigID,AllowOrDenyAllUser) ");
            strSql.Append("VALUES ");
            // Both placeholders are bound by name to the two parameters in the list below.
            strSql.Append("(@ConfigID,@AllowOrDenyAllUser) ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configUserEntity.ConfigID),
                new SqlParameter("@AllowOrDenyAllUser",configUserEntity.AllowOrDenyAllUser)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Adds one header row. Calling this twice for the same ConfigID is not prevented
                // by this code.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 更新配置用户
        /// </summary>
        /// <param name="configUserEntity">配置用户</param>
        public void UpdateConfigUser(ConfigUserEntity configUserEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Changes only AllowOrDenyAllUser, with ConfigID serving purely as the key. If no
            // ConfigUser row exists yet for that ID, nothing changes, so a new configuration needs
            // InsertConfigUser first.
            strSql.Append("UPDATE ConfigUser SET ");
            strSql.Append("AllowOrDenyAllUser=@AllowOrDenyAllUser ");
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configUserEntity.ConfigID),
                new SqlParameter("@AllowOrDenyAllUser",configUserEntity.AllowOrDenyAllUser)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // The outcome is not reported: updating a missing header and updating an existing
                // one look the same to the caller.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 根据ConfigID删除配置用户
        /// </summary>
        /// <param name="configID">ConfigID</param>
        public void DeleteConfigUserByConfigID(int configID)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Removes the header row only. The ConfigUserItem rows for the same ConfigID stay
            // until DeleteConfigUserItemsByConfigID runs.
            strSql.Append("DELETE FROM ConfigUser ");
            // The reversed operand order matches the same rows as ConfigID=@ConfigID.
            strSql.Append("WHERE @ConfigID=ConfigID ");
            // 参数
            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameter);
            }
        }

        /// <summary>
        /// 根据ConfigID删除配置用户项
        /// </summary>
        /// <param name="configID">ConfigID</param>
        public void DeleteConfigUserItemsByConfigID(int configID)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Removes every user item of the configuration in one statement. There is no update
            // method for items, so changing the set means deleting here and then calling
            // InsertConfigUserItem once per user.
            strSql.Append("DELETE FROM ConfigUserItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Affects zero rows when the configuration has no items, which is not treated as
                // an error.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameter);
            }
        }

        /// <summary>
        /// 添加配置用户项
        /// </summary>
        /// <param name="configUserItemEntity">配置用户项</param>
        public void InsertConfigUserItem(ConfigUserItemEntity configUserItemEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigUserItem ");
            // ItemID is not inserted, so its value comes from the table definition. This code does
            // not stop the same UserID from being added twice for one ConfigID.
            strSql.Append("(ConfigID,UserID) ");
            strSql.Append("VALUES ");
            strSql.Append("(@ConfigID,@UserID) ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configUserItemEntity.ConfigID),
                new SqlParameter("@UserID",configUserItemEntity.UserID)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Inserts exactly one item row per call.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 根据ConfigID获取配置费用
        /// </summary>
        /// <param name="configID">ConfigID</param>
        /// <returns>配置费用</returns>
        public ConfigFeeEntity GetConfigFeeByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // ConfigFee holds one row of fee settings per configuration. Column order here drives
            // the ordinals 0 to 7 used in the constructor call below.
            strSql.Append("SELECT ConfigID,SimpMode,FeePerPage,AdvMode,DuplexDown,DuplexDownType,GrayDefault,ColorDefault ");
            strSql.Append("FROM ConfigFee ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);

            // Stays null when no fee row exists for the configuration.
            ConfigFeeEntity configFeeEntity = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParameter);
                if (dr.Read())
                {
                    configFeeEntity = new ConfigFeeEntity(dr.GetInt32(0),
                        dr.IsDBNull(1) ? string.Empty : dr.GetString(1),
                        dr.IsDBNull(2) ? 0 : Convert.ToDouble(dr.GetValue(2)),
                        dr.IsDBNull(3) ? string.Empty : dr.GetString(3),
                        dr.IsDBNull(4) ? 0 : Convert.ToDouble(dr.GetValue(4)),
                        dr.IsDBNull(5) ? string.Empty : dr.GetString(5),
                        dr.IsDBNull(6) ? 0 : Convert.ToDouble(dr.GetValue(6)),
                        dr.IsDBNull(7) ? 0 : Convert.ToDouble(dr.GetValue(7)));
                }
            }
            // Null means the configuration has no ConfigFee row.
            return configFeeEntity;
        }

        /// <summary>
        /// 根据ConfigID获取配置费用项
        /// </summary>
        /// <param name="configID">ConfigID</param>
        /// <returns>配置费用项列表</returns>
        public List<ConfigFeeItemEntity> GetConfigFeeItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // ConfigFeeItem holds per-paper-type fee rows for a configuration, keyed by
            // PaperTypeID.
            strSql.Append("SELECT ItemID,ConfigID,PaperTypeID,GrayFee,ColorFee,PageFee ");
            strSql.Append("FROM ConfigFeeItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);

            // Returned empty, not null, when the configuration has no fee items.
            List<ConfigFeeItemEntity> configFeeItemEntitys = new List<ConfigFeeItemEntity>();
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParameter);
                while (dr.Read())
                {
                    ConfigFeeItemEntity configFeeItemEntity = new ConfigFeeItemEntity()
                    {
                        ItemID = dr.GetInt32(0),
                        ConfigID = dr.GetInt32(1),
                        PaperTypeID = dr.GetInt32(2),
                        GrayFee = Convert.ToDouble(dr.GetValue(3)),
                        ColorFee = Convert.ToDouble(dr.GetValue(4)),
                        PageFee = dr.IsDBNull(5) ? 0 : Convert.ToDouble(dr.GetValue(5))
                    };
                    configFeeItemEntitys.Add(configFeeItemEntity);
                }
            }
            // Items come back in server order, because there is no ORDER BY.
            return configFeeItemEntitys;
        }

        /// <summary>
        /// 添加配置费用
        /// </summary>
        /// <param name="configFeeEntity">配置费用</param>
        public void InsertConfigFee(ConfigFeeEntity configFeeEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigFee ");
            // ConfigID is written explicitly, linking this row to an existing configuration. The
            // other seven values are copied from the entity as they are.
            strSql.Append("(ConfigID,SimpMode,FeePerPage,AdvMode,DuplexDown,DuplexDownType,GrayDefault,ColorDefault) ");
            strSql.Append("VALUES ");
            // Each placeholder must have a same-named SqlParameter below. A missing one makes the
            // server reject the statement.
            strSql.Append("(@ConfigID,@SimpMode,@FeePerPage,@AdvMode,@DuplexDown,@DuplexDownType,@GrayDefault,@ColorDefault) ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configFeeEntity.ConfigID),
                new SqlParameter("@SimpMode",configFeeEntity.SimpMode),
                new SqlParameter("@FeePerPage",configFeeEntity.FeePerPage),
                new SqlParameter("@AdvMode",configFeeEntity.AdvMode),
                new SqlParameter("@DuplexDown",configFeeEntity.DuplexDown),
                new SqlParameter("@DuplexDownType",configFeeEntity.DuplexDownType),
                new SqlParameter("@GrayDefault",configFeeEntity.GrayDefault),
                new SqlParameter("@ColorDefault",configFeeEntity.ColorDefault)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // One fee row is added per call. This code does not check whether one already
                // exists for that ConfigID.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 更新配置费用
        /// </summary>
        /// <param name="configFeeEntity">配置费用</param>
        public void UpdateConfigFee(ConfigFeeEntity configFeeEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Overwrites all seven fee columns at once, so the entity should hold the complete fee
            // settings rather than only the changed ones.
            strSql.Append("UPDATE ConfigFee SET ");
            strSql.Append("SimpMode=@SimpMode,");
            strSql.Append("FeePerPage=@FeePerPage,");
            strSql.Append("AdvMode=@AdvMode,");
            strSql.Append("DuplexDown=@DuplexDown,");
            strSql.Append("DuplexDownType=@DuplexDownType,");
            strSql.Append("GrayDefault=@GrayDefault,");
            strSql.Append("ColorDefault=@ColorDefault ");
            // The ConfigID parameter is used only for matching. A ConfigID with no fee row leaves
            // the table unchanged.
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configFeeEntity.ConfigID),
                new SqlParameter("@SimpMode",configFeeEntity.SimpMode),
                new SqlParameter("@FeePerPage",configFeeEntity.FeePerPage),
                new SqlParameter("@AdvMode",configFeeEntity.AdvMode),
                new SqlParameter("@DuplexDown",configFeeEntity.DuplexDown),
                new SqlParameter("@DuplexDownType",configFeeEntity.DuplexDownType),
                new SqlParameter("@GrayDefault",configFeeEntity.GrayDefault),
                new SqlParameter("@ColorDefault",configFeeEntity.ColorDefault)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // No row count is checked, so an update that matched nothing looks the same as one
                // that succeeded.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 根据ConfigID删除配置费用
        /// </summary>
        /// <param name="configID">ConfigID</param>
        public void DeleteConfigFeeByConfigID(int configID)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Removes only the ConfigFee row. Per-paper-type rows are removed by
            // DeleteConfigFeeItemsByConfigID.
            strSql.Append("DELETE FROM ConfigFee ");
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameter);
            }
        }

        /// <summary>
        /// 根据ConfigID删除配置费用项
        /// </summary>
        /// <param name="configID">ConfigID</param>
        public void DeleteConfigFeeItemsByConfigID(int configID)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Removes every fee item of the configuration. Paired with InsertConfigFeeItem, this
            // is the only way these methods change the item set.
            strSql.Append("DELETE FROM ConfigFeeItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Zero matching rows is not an error.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameter);
            }
        }

        /// <summary>
        /// 添加配置费用项
        /// </summary>
        /// <param name="configFeeItemEntity">配置费用项</param>
        public void InsertConfigFeeItem(ConfigFeeItemEntity configFeeItemEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigFeeItem ");
            // ItemID is left to the table definition. This code does not check whether a row for
            // the same ConfigID and PaperTypeID already exists.
            strSql.Append("(ConfigID,PaperTypeID,GrayFee,ColorFee,PageFee) ");
            strSql.Append("VALUES ");
            strSql.Append("(@ConfigID,@PaperTypeID,@GrayFee,@ColorFee,@PageFee) ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configFeeItemEntity.ConfigID),
                new SqlParameter("@PaperTypeID",configFeeItemEntity.PaperTypeID),
                new SqlParameter("@GrayFee",configFeeItemEntity.GrayFee),
                new SqlParameter("@ColorFee",configFeeItemEntity.ColorFee),
                new SqlParameter("@PageFee",configFeeItemEntity.PageFee)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Inserts exactly one fee item per call.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 根据ConfigID获取配置文件
        /// </summary>
        /// <param name="configID">ConfigID</param>
        /// <returns>配置文件</returns>
        public ConfigFileEntity GetConfigFileByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // ConfigFile holds one row of file limits per configuration. The six columns map to
            // ordinals 0 to 5 in the initializer below.
            strSql.Append("SELECT ConfigID,AllowOrDenyAllFile,MaxFileSize,MaxPages,MaxCost,DenyKeywords ");
            strSql.Append("FROM ConfigFile ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);

            // Stays null when the configuration has no ConfigFile row.
            ConfigFileEntity configFileEntity = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParameter);
                if (dr.Read())
                {
                    // AllowOrDenyAllFile is read with GetString and no NULL check, so it must hold
                    // a value. MaxFileSize, MaxPages and MaxCost become double, with NULL mapped
                    // to 0, and a NULL DenyKeywords becomes string.Empty. For example, an int
                    // MaxPages of 50 arrives as 50.0.
                    configFileEntity = new ConfigFileEntity()
                    {
                        ConfigID = dr.GetInt32(0),
                        AllowOrDenyAllFile = dr.GetString(1),
                        MaxFileSize = dr.IsDBNull(2) ? 0 : Convert.ToDouble(dr.GetValue(2)),
                        MaxPages = dr.IsDBNull(3) ? 0 : Convert.ToDouble(dr.GetValue(3)),
                        MaxCost = dr.IsDBNull(4) ? 0 : Convert.ToDouble(dr.GetValue(4)),
                        DenyKeywords = dr.IsDBNull(5) ? string.Empty : dr.GetString(5)
                    };
                }
            }
            // Null means no file settings exist for the configuration.
            return configFileEntity;
        }

        /// <summary>
        /// 根据ConfigID获取配置文件项
        /// </summary>
        /// <param name="configID">ConfigID</param>
        /// <returns>配置文件项列表</returns>
        public List<ConfigFileItemEntity> GetConfigFileItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // ConfigFileItem lists file types for a configuration, one FileTypeID per row.
            strSql.Append("SELECT ItemID,ConfigID,FileTypeID ");
            strSql.Append("FROM ConfigFileItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);

            // An empty list, not null, comes back when there are no file items.
            List<ConfigFileItemEntity> configFileItemEntitys = new List<ConfigFileItemEntity>();
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParameter);
                while (dr.Read())
                {
                    // All three columns use GetInt32 with no NULL check, so each must be a
                    // non-NULL int column.
                    configFileItemEntitys.Add(new ConfigFileItemEntity()
                    {
                        ItemID = dr.GetInt32(0),
                        ConfigID = dr.GetInt32(1),
                        FileTypeID = dr.GetInt32(2)
                    });                        
                }
            }
            // Items come back in server order.
            return configFileItemEntitys;
        }

        /// <summary>
        /// 添加配置文件
        /// </summary>
        /// <param name="configFileEntity">配置文件</param>
        public void InsertConfigFile(ConfigFileEntity configFileEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigFile ");
            // ConfigID comes from the caller. It links this row to a configuration already stored
            // in Configs.
            strSql.Append("(ConfigID,AllowOrDenyAllFile,MaxFileSize,MaxPages,MaxCost,DenyKeywords) ");
            strSql.Append("VALUES ");
            // The placeholders are matched by name to the six parameters that follow.
            strSql.Append("(@ConfigID,@AllowOrDenyAllFile,@MaxFileSize,@MaxPages,@MaxCost,@DenyKeywords) ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configFileEntity.ConfigID),
                new SqlParameter("@AllowOrDenyAllFile",configFileEntity.AllowOrDenyAllFile),
                new SqlParameter("@MaxFileSize",configFileEntity.MaxFileSize),
                new SqlParameter("@MaxPages",configFileEntity.MaxPages),
                new SqlParameter("@MaxCost",configFileEntity.MaxCost),
                new SqlParameter("@DenyKeywords",configFileEntity.DenyKeywords)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // One ConfigFile row is added per call. This code does not check for an existing
                // row for that ConfigID.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 更新配置文件
        /// </summary>
        /// <param name="configFileEntity">配置文件</param>
        public void UpdateConfigFile(ConfigFileEntity configFileEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Rewrites all five non-key columns, so the limits not being changed must still be set
            // on the entity.
            strSql.Append("UPDATE ConfigFile SET ");
            strSql.Append("AllowOrDenyAllFile=@AllowOrDenyAllFile,");
            strSql.Append("MaxFileSize=@MaxFileSize,");
            strSql.Append("MaxPages=@MaxPages,");
            strSql.Append("MaxCost=@MaxCost,");
            strSql.Append("DenyKeywords=@DenyKeywords ");
            // If no ConfigFile row exists for this ConfigID, no row changes.
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configFileEntity.ConfigID),
                new SqlParameter("@AllowOrDenyAllFile",configFileEntity.AllowOrDenyAllFile),
                new SqlParameter("@MaxFileSize",configFileEntity.MaxFileSize),
                new SqlParameter("@MaxPages",configFileEntity.MaxPages),
                new SqlParameter("@MaxCost",configFileEntity.MaxCost),
                new SqlParameter("@DenyKeywords",configFileEntity.DenyKeywords)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // The row count is not checked, so a missing row goes unnoticed by the caller.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 根据ConfigID删除配置文件
        /// </summary>
        /// <param name="configID">ConfigID</param>
        public void DeleteConfigFileByConfigID(int configID)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Removes only the ConfigFile row. File items are removed by
            // DeleteConfigFileItemsByConfigID.
            strSql.Append("DELETE FROM ConfigFile ");
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameter);
            }
        }

        /// <summary>
        /// 根据ConfigID删除配置文件项
        /// </summary>
        /// <param name="configID">ConfigID</param>
        public void DeleteConfigFileItemsByConfigID(int configID)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Removes every file-type item of the configuration in one statement.
            strSql.Append("DELETE FROM ConfigFileItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Deleting when no items exist affects zero rows and is not an error.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameter);
            }
        }

        /// <summary>
        /// 添加配置文件项
        /// </summary>
        /// <param name="configFileItemEntity">配置文件项</param>
        public void InsertConfigFileItem(ConfigFileItemEntity configFileItemEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigFileItem ");
            // ItemID is not inserted. This code does not check for a repeated FileTypeID within
            // one configuration.
            strSql.Append("(ConfigID,FileTypeID) ");
            strSql.Append("VALUES ");
            strSql.Append("(@ConfigID,@FileTypeID) ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configFileItemEntity.ConfigID),
                new SqlParameter("@FileTypeID",configFileItemEntity.FileTypeID)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Inserts exactly one file item per call.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 根据ConfigID获取配置时间
        /// </summary>
        /// <param name="configID">ConfigID</param>
        /// <returns>配置时间</returns>
        public ConfigTimeEntity GetConfigTimeByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // ConfigTime holds one NoPrintFlag value per configuration. The time slots themselves
            // are in ConfigTimeItem.
            strSql.Append("SELECT ConfigID,NoPrintFlag ");
            strSql.Append("FROM ConfigTime ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);

            // Stays null when no ConfigTime row matches.
            ConfigTimeEntity configTimeEntity = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParameter);
                if (dr.Read())
                {
                    // NoPrintFlag is read with GetString and no NULL check, so that column must
                    // hold a value for any matching row.
                    configTimeEntity = new ConfigTimeEntity()
                    {
                        ConfigID = dr.GetInt32(0),
                        NoPrintFlag = dr.GetString(1)
                    };
                }
            }
            // Null means the configuration has no ConfigTime row.
            return configTimeEntity;
        }

        /// <summary>
        /// 根据ConfigID获取配置时间项
        /// </summary>
        /// <param name="configID">ConfigID</param>
        /// <returns>配置时间项列表</returns>
        public List<ConfigTimeItemEntity> GetConfigTimeItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // Each ConfigTimeItem row pairs a WeekDay with an ItemTime and an IsMonitored value
            // for the configuration.
            strSql.Append("SELECT ItemID,ConfigID,WeekDay,ItemTime,IsMonitored ");
            strSql.Append("FROM ConfigTimeItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);

            // Returned empty, not null, when the configuration has no time items.
            List<ConfigTimeItemEntity> configTimeItemEntitys = new List<ConfigTimeItemEntity>();
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParameter);
                while (dr.Read())
                {
                    // WeekDay and ItemTime are read with GetInt32, which does no type conversion,
                    // so they must be non-NULL int columns. IsMonitored is read with GetString and
                    // must not be NULL either.
                    configTimeItemEntitys.Add(new ConfigTimeItemEntity()
                    {
                        ItemID = dr.GetInt32(0),
                        ConfigID = dr.GetInt32(1),
                        WeekDay = dr.GetInt32(2),
                        ItemTime = dr.GetInt32(3),
                        IsMonitored = dr.GetString(4)
                    });                        
                }
            }
            // Items come back in server order, not sorted by WeekDay or ItemTime.
            return configTimeItemEntitys;
        }

        /// <summary>
        /// 添加配置时间
        /// </summary>
        /// <param name="configTimeEntity">配置时间</param>
        public void InsertConfigTime(ConfigTimeEntity configTimeEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigTime ");
            // ConfigID comes from the caller and ties this row to an existing configuration.
            strSql.Append("(ConfigID,NoPrintFlag) ");
            strSql.Append("VALUES ");
            strSql.Append("(@ConfigID,@NoPrintFlag) ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configTimeEntity.ConfigID),
                new SqlParameter("@NoPrintFlag",configTimeEntity.NoPrintFlag)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // One ConfigTime row is added per call. This code does not stop a second row for
                // the same ConfigID.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 更新配置时间
        /// </summary>
        /// <param name="configTimeEntity">配置时间</param>
        public void UpdateConfigTime(ConfigTimeEntity configTimeEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Updates only NoPrintFlag. A ConfigID without a ConfigTime row is left unchanged and
            // no error surfaces.
            strSql.Append("UPDATE ConfigTime SET ");
            strSql.Append("NoPrintFlag=@NoPrintFlag ");
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configTimeEntity.ConfigID),
                new SqlParameter("@NoPrintFlag",configTimeEntity.NoPrintFlag)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // The row count is not checked here.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 根据ConfigID删除配置时间
        /// </summary>
        /// <param name="configID">ConfigID</param>
        public void DeleteConfigTimeByConfigID(int configID)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Removes only the ConfigTime row. Time items are removed by
            // DeleteConfigTimeItemsByConfigID.
            strSql.Append("DELETE FROM ConfigTime ");
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameter);
            }
        }

        /// <summary>
        /// 根据ConfigID删除配置时间项
        /// </summary>
        /// <param name="configID">ConfigID</param>
        public void DeleteConfigTimeItemsByConfigID(int configID)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Removes every time item of the configuration at once. Adding them back goes through
            // InsertConfigTimeItem, one call per slot.
            strSql.Append("DELETE FROM ConfigTimeItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Zero matching rows is not an error.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameter);
            }
        }

        /// <summary>
        /// 添加配置时间项
        /// </summary>
        /// <param name="configTimeItemEntity">配置时间项</param>
        public void InsertConfigTimeItem(ConfigTimeItemEntity configTimeItemEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigTimeItem ");
            // ItemID is left to the table definition. The WeekDay and ItemTime values are stored
            // exactly as the entity holds them.
            strSql.Append("(ConfigID,WeekDay,ItemTime,IsMonitored) ");
            strSql.Append("VALUES ");
            strSql.Append("(@ConfigID,@WeekDay,@ItemTime,@IsMonitored) ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configTimeItemEntity.ConfigID),
                new SqlParameter("@WeekDay",configTimeItemEntity.WeekDay),
                new SqlParameter("@ItemTime",configTimeItemEntity.ItemTime),
                new SqlParameter("@IsMonitored",configTimeItemEntity.IsMonitored)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Inserts exactly one time item per call.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 根据ConfigID获取配置复印机功能
        /// </summary>
        /// <param name="configID">ConfigID</param>
        /// <returns>复印机功能</returns>
        public ConfigMFPFunctionEntity GetConfigMFPFunctionByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // ConfigMFPFunction holds one row of six function settings per configuration. Ordinals
            // 0 to 6 follow this list.
            strSql.Append("SELECT ConfigID,ColorCopy,MonoCopy,ColorPrint,MonoPrint,Scan,Fax ");
            strSql.Append("FROM ConfigMFPFunction ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);

            // Stays null when the configuration has no ConfigMFPFunction row.
            ConfigMFPFunctionEntity configMFPFunctionEntity = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParameter);
                if (dr.Read())
                {
                    // All six settings are read with GetString and no NULL checks, so each column
                    // must hold a value. ConfigFunction has the same column set but is a separate
                    // table with its own methods.
                    configMFPFunctionEntity = new ConfigMFPFunctionEntity()
                    {
                        ConfigID = dr.GetInt32(0),
                        ColorCopy = dr.GetString(1),
                        MonoCopy = dr.GetString(2),
                        ColorPrint = dr.GetString(3),
                        MonoPrint = dr.GetString(4),
                        Scan = dr.GetString(5),
                        Fax = dr.GetString(6)
                    };
                }
            }
            // Null means no MFP function settings exist for the configuration.
            return configMFPFunctionEntity;
        }

        /// <summary>
        /// 添加配置复印机功能
        /// </summary>
        /// <param name="configMFPFunctionEntity">配置复印机功能</param>
        public void InsertConfigMFPFunction(ConfigMFPFunctionEntity configMFPFunctionEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigMFPFunction ");
            // Writes ConfigID and all six settings. A row in ConfigFunction for the same
            // configuration is unaffected.
            strSql.Append("(ConfigID,ColorCopy,MonoCopy,ColorPrint,MonoPrint,Scan,Fax) ");
            strSql.Append("VALUES ");
            // Each placeholder pairs by name with the SqlParameter of the same name below.
            strSql.Append("(@ConfigID,@ColorCopy,@MonoCopy,@ColorPrint,@MonoPrint,@Scan,@Fax) ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configMFPFunctionEntity.ConfigID),
                new SqlParameter("@ColorCopy",configMFPFunctionEntity.ColorCopy),
                new SqlParameter("@MonoCopy",configMFPFunctionEntity.MonoCopy),
                new SqlParameter("@ColorPrint",configMFPFunctionEntity.ColorPrint),
                new SqlParameter("@MonoPrint",configMFPFunctionEntity.MonoPrint),
                new SqlParameter("@Scan",configMFPFunctionEntity.Scan),
                new SqlParameter("@Fax",configMFPFunctionEntity.Fax)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // One row is added per call. This code does not check for an existing row for that
                // ConfigID.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 更新配置复印机功能
        /// </summary>
        /// <param name="configMFPFunctionEntity">配置复印机功能</param>
        public void UpdateConfigMFPFunction(ConfigMFPFunctionEntity configMFPFunctionEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Rewrites all six settings together, so the entity must carry every value, including
            // those not being changed.
            strSql.Append("UPDATE ConfigMFPFunction SET ");
            strSql.Append("ColorCopy=@ColorCopy,");
            strSql.Append("MonoCopy=@MonoCopy,");
            strSql.Append("ColorPrint=@ColorPrint,");
            strSql.Append("MonoPrint=@MonoPrint,");
            strSql.Append("Scan=@Scan,");
            strSql.Append("Fax=@Fax ");
            // A ConfigID with no row leaves the table unchanged.
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configMFPFunctionEntity.ConfigID),
                new SqlParameter("@ColorCopy",configMFPFunctionEntity.ColorCopy),
                new SqlParameter("@MonoCopy",configMFPFunctionEntity.MonoCopy),
                new SqlParameter("@ColorPrint",configMFPFunctionEntity.ColorPrint),
                new SqlParameter("@MonoPrint",configMFPFunctionEntity.MonoPrint),
                new SqlParameter("@Scan",configMFPFunctionEntity.Scan),
                new SqlParameter("@Fax",configMFPFunctionEntity.Fax)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // The row count is not checked, so an unmatched update passes without notice.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 根据ConfigID删除配置复印机功能
        /// </summary>
        /// <param name="configID">ConfigID</param>
        public void DeleteConfigMFPFunctionByConfigID(int configID)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Removes the ConfigMFPFunction row for the configuration and touches no other table.
            strSql.Append("DELETE FROM ConfigMFPFunction ");
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Zero matching rows is not an error.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameter);
            }
        }

        /// <summary>
        /// 根据ConfigID获取配置额度
        /// </summary>
        /// <param name="configID">ConfigID</param>
        /// <returns>配置额度</returns>
        public ConfigQuotaEntity GetConfigQuotaByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // ConfigQuota holds one row of ten quota columns per configuration. The ordinals 0 to
            // 9 in the initializer depend on this order.
            strSql.Append("SELECT ConfigID,QuotaValue,QuotaType,AllowOver,OverType,MaxOver,ColorPrintValue,MonoPrintValue,ColorCopyValue,MonoCopyValue ");
            strSql.Append("FROM ConfigQuota ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);

            // Stays null when the configuration has no quota row.
            ConfigQuotaEntity configQuotaEntity = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParameter);
                if (dr.Read())
                {
                    configQuotaEntity = new ConfigQuotaEntity()
                    {
                        ConfigID = dr.GetInt32(0),
                        QuotaValue = Convert.ToDouble(dr.GetValue(1)),
                        QuotaType = dr.GetString(2),
                        AllowOver = dr.GetString(3),
                        OverType = dr.GetString(4),
                        MaxOver = Convert.ToDouble(dr.GetValue(5)),
                        ColorPrintValue = Convert.ToDouble(dr.GetValue(6)),
                        MonoPrintValue = Convert.ToDouble(dr.GetValue(7)),
                        ColorCopyValue = Convert.ToDouble(dr.GetValue(8)),
                        MonoCopyValue = Convert.ToDouble(dr.GetValue(9))
                    };
                }
            }
            // Null means the configuration has no ConfigQuota row.
            return configQuotaEntity;
        }

        /// <summary>
        /// 添加配置额度
        /// </summary>
        /// <param name="configQuotaEntity">配置额度</param>
        public void InsertConfigQuota(ConfigQuotaEntity configQuotaEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigQuota ");
            // Writes ConfigID plus nine quota values. The doubles from the entity become float
            // parameters through SqlParameter's type inference.
            strSql.Append("(ConfigID,QuotaValue,QuotaType,AllowOver,OverType,MaxOver,ColorPrintValue,MonoPrintValue,ColorCopyValue,MonoCopyValue) ");
            strSql.Append("VALUES ");
            // The ten placeholders match the ten parameters below by name.
            strSql.Append("(@ConfigID,@QuotaValue,@QuotaType,@AllowOver,@OverType,@MaxOver,@ColorPrintValue,@MonoPrintValue,@ColorCopyValue,@MonoCopyValue) ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configQuotaEntity.ConfigID),
                new SqlParameter("@QuotaValue",configQuotaEntity.QuotaValue),
                new SqlParameter("@QuotaType",configQuotaEntity.QuotaType),
                new SqlParameter("@AllowOver",configQuotaEntity.AllowOver),
                new SqlParameter("@OverType",configQuotaEntity.OverType),
                new SqlParameter("@MaxOver",configQuotaEntity.MaxOver),
                new SqlParameter("@ColorPrintValue",configQuotaEntity.ColorPrintValue),
                new SqlParameter("@MonoPrintValue",configQuotaEntity.MonoPrintValue),
                new SqlParameter("@ColorCopyValue",configQuotaEntity.ColorCopyValue),
                new SqlParameter("@MonoCopyValue",configQuotaEntity.MonoCopyValue)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // One quota row is added per call. This code does not check for an existing row.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 更新配置额度
        /// </summary>
        /// <param name="configQuotaEntity">配置额度</param>
        public void UpdateConfigQuota(ConfigQuotaEntity configQuotaEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Overwrites all nine non-key quota columns at once, so the entity must carry the full
            // quota settings.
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
            // If no ConfigQuota row exists for the ConfigID, nothing is updated.
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configQuotaEntity.ConfigID),
                new SqlParameter("@QuotaValue",configQuotaEntity.QuotaValue),
                new SqlParameter("@QuotaType",configQuotaEntity.QuotaType),
                new SqlParameter("@AllowOver",configQuotaEntity.AllowOver),
                new SqlParameter("@OverType",configQuotaEntity.OverType),
                new SqlParameter("@MaxOver",configQuotaEntity.MaxOver),
                new SqlParameter("@ColorPrintValue",configQuotaEntity.ColorPrintValue),
                new SqlParameter("@MonoPrintValue",configQuotaEntity.MonoPrintValue),
                new SqlParameter("@ColorCopyValue",configQuotaEntity.ColorCopyValue),
                new SqlParameter("@MonoCopyValue",configQuotaEntity.MonoCopyValue)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // The row count is not checked.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 根据ConfigID删除配置额度
        /// </summary>
        /// <param name="configID">ConfigID</param>
        public void DeleteConfigQuotaByConfigID(int configID)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Removes the quota row for the configuration and touches no other table.
            strSql.Append("DELETE FROM ConfigQuota ");
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Zero matching rows is not an error.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameter);
            }
        }

        /// <summary>
        /// 根据ConfigID获取配置打印机
        /// </summary>
        /// <param name="configID">ConfigID</param>
        /// <returns>配置打印机</returns>
        public ConfigPrinterEntity GetConfigPrinterByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // ConfigPrinter holds one AllowOrDenyAllPrinter value per configuration. Individual
            // printers are in ConfigPrinterItem.
            strSql.Append("SELECT ConfigID,AllowOrDenyAllPrinter ");
            strSql.Append("FROM ConfigPrinter ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);

            // Stays null when no ConfigPrinter row matches.
            ConfigPrinterEntity configPrinterEntity = null;
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParameter);
                if (dr.Read())
                {
                    // AllowOrDenyAllPrinter is read with GetString and no NULL check, so it must
                    // hold a value.
                    configPrinterEntity = new ConfigPrinterEntity()
                    {
                        ConfigID = dr.GetInt32(0),
                        AllowOrDenyAllPrinter = dr.GetString(1)
                    };
                }
            }
            // Null means the configuration has no ConfigPrinter row.
            return configPrinterEntity;
        }

        /// <summary>
        /// 根据ConfigID获取配置打印机项
        /// </summary>
        /// <param name="configID">ConfigID</param>
        /// <returns>配置打印机项列表</returns>
        public List<ConfigPrinterItemEntity> GetConfigPrinterItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // Each ConfigPrinterItem row identifies a printer by the pair ServerID and PrinterID.
            strSql.Append("SELECT ItemID,ConfigID,ServerID,PrinterID ");
            strSql.Append("FROM ConfigPrinterItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");

            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);

            // An empty list, not null, is returned when there are no printer items.
            List<ConfigPrinterItemEntity> configPrinterItemEntitys = new List<ConfigPrinterItemEntity>();
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParameter);
                while (dr.Read())
                {
                    // All four columns are read with GetInt32 and no NULL checks, so each must be
                    // a non-NULL int column.
                    configPrinterItemEntitys.Add(new ConfigPrinterItemEntity()
                    {
                        ItemID = dr.GetInt32(0),
                        ConfigID = dr.GetInt32(1),
                        ServerID = dr.GetInt32(2),
                        PrinterID = dr.GetInt32(3)
                    });
                }
            }
            // Items come back in server order.
            return configPrinterItemEntitys;
        }

        /// <summary>
        /// 添加配置打印机
        /// </summary>
        /// <param name="configPrinterEntity">配置打印机</param>
        public void InsertConfigPrinter(ConfigPrinterEntity configPrinterEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigPrinter ");
            // ConfigID comes from the caller and links the row to an existing configuration.
            strSql.Append("(ConfigID,AllowOrDenyAllPrinter) ");
            strSql.Append("VALUES ");
            // Both placeholders bind by name to the two parameters below.
            strSql.Append("(@ConfigID,@AllowOrDenyAllPrinter) ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configPrinterEntity.ConfigID),
                new SqlParameter("@AllowOrDenyAllPrinter",configPrinterEntity.AllowOrDenyAllPrinter)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 更新配置打印机
        /// </summary>
        /// <param name="configPrinterEntity">配置打印机</param>
        public void UpdateConfigPrinter(ConfigPrinterEntity configPrinterEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE ConfigPrinter SET ");
            // Changes only AllowOrDenyAllPrinter, with ConfigID as the key.
            strSql.Append("AllowOrDenyAllPrinter=@AllowOrDenyAllPrinter ");
            // A ConfigID with no ConfigPrinter row leaves the table unchanged.
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configPrinterEntity.ConfigID),
                new SqlParameter("@AllowOrDenyAllPrinter",configPrinterEntity.AllowOrDenyAllPrinter)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }

        /// <summary>
        /// 根据ConfigID删除配置打印机
        /// </summary>
        /// <param name="configID">ConfigID</param>
        public void DeleteConfigPrinterByConfigID(int configID)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Removes only the ConfigPrinter row. Printer items are removed by
            // DeleteConfigPrinterItemsByConfigID.
            strSql.Append("DELETE FROM ConfigPrinter ");
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameter);
            }
        }

        /// <summary>
        /// 根据ConfigID删除配置打印机项
        /// </summary>
        /// <param name="configID">ConfigID</param>
        public void DeleteConfigPrinterItemsByConfigID(int configID)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Removes every printer item of the configuration in one statement.
            strSql.Append("DELETE FROM ConfigPrinterItem ");
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParameter);
            }
        }

        /// <summary>
        /// 添加配置打印机项
        /// </summary>
        /// <param name="configPrinterItemEntity">配置打印机项</param>
        public void InsertConfigPrinterItem(ConfigPrinterItemEntity configPrinterItemEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ConfigPrinterItem ");
            // ItemID is not inserted. This code does not check for a repeated ServerID and
            // PrinterID pair within one configuration.
            strSql.Append("(ConfigID,ServerID,PrinterID) ");
            strSql.Append("VALUES ");
            // Placeholders pair by name with the three parameters below.
            strSql.Append("(@ConfigID,@ServerID,@PrinterID) ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configPrinterItemEntity.ConfigID),
                new SqlParameter("@ServerID",configPrinterItemEntity.ServerID),
                new SqlParameter("@PrinterID",configPrinterItemEntity.PrinterID)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }
        /// <summary>
        /// 根据ConfigID获取配置功能
        /// </summary>
        /// <param name="configID">ConfigID</param>
        /// <returns>配置功能</returns>
        public ConfigFunctionEntity GetConfigFunctionByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // The fragments join into "SELECT
            // ConfigID,ColorCopy,MonoCopy,ColorPrint,MonoPrint,Scan,Fax FROM ConfigFunction WHERE
            // ConfigID=@ConfigID ". The trailing space in each fragment keeps the keywords apart,
            // and dropping one would run two words together.
            strSql.Append("SELECT ");
            // The column set is the same as ConfigMFPFunction's, but the rows come from the
            // separate ConfigFunction table.
            strSql.Append("ConfigID,ColorCopy,MonoCopy,ColorPrint,MonoPrint,Scan,Fax ");
            strSql.Append("FROM ");
            strSql.Append("ConfigFunction ");
            strSql.Append("WHERE ");
            strSql.Append("ConfigID=@ConfigID ");

            // Declared before the parameter, but the order has no effect. It stays null when no
            // row matches.
            ConfigFunctionEntity configFunctionEntity = null;

            // This is the only value bound into the query.
            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Only the first matching row is used, through the if below.
                SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), sqlParameter);
                if (dr.Read())
                {
                    // All six settings use GetString with no NULL checks, so each column must hold
                    // a value for a matching row.
                    configFunctionEntity = new ConfigFunctionEntity()
                    {
                        ConfigID = dr.GetInt32(0),
                        ColorCopy = dr.GetString(1),
                        MonoCopy = dr.GetString(2),
                        ColorPrint = dr.GetString(3),
                        MonoPrint = dr.GetString(4),
                        Scan = dr.GetString(5),
                        Fax = dr.GetString(6)
                    };
                }
            }
            // Null means the configuration has no ConfigFunction row.
            return configFunctionEntity;
        }
        /// <summary>
        /// 添加配置功能
        /// </summary>
        /// <param name="configFunctionEntity">配置功能</param>
        public void InsertConfigFunction(ConfigFunctionEntity configFunctionEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ");
            // The table name and column list share one fragment. ConfigID is supplied by the
            // caller rather than generated.
            strSql.Append("ConfigFunction(ConfigID,ColorCopy,MonoCopy,ColorPrint,MonoPrint,Scan,Fax) ");
            strSql.Append("VALUES ");
            // Each placeholder must match a SqlParameter name below.
            strSql.Append("(@ConfigID,@ColorCopy,@MonoCopy,@ColorPrint,@MonoPrint,@Scan,@Fax) ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configFunctionEntity.ConfigID),
                new SqlParameter("@ColorCopy",configFunctionEntity.ColorCopy),
                new SqlParameter("@MonoCopy",configFunctionEntity.MonoCopy),
                new SqlParameter("@ColorPrint",configFunctionEntity.ColorPrint),
                new SqlParameter("@MonoPrint",configFunctionEntity.MonoPrint),
                new SqlParameter("@Scan",configFunctionEntity.Scan),
                new SqlParameter("@Fax",configFunctionEntity.Fax)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // One row is added per call. This code does not check for an existing
                // ConfigFunction row for the ID.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }
        /// <summary>
        /// 更新配置功能
        /// </summary>
        /// <param name="configFunctionEntity">配置功能</param>
        public void UpdateConfigFunction(ConfigFunctionEntity configFunctionEntity)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Rewrites all six settings together, so the entity must hold every setting, not only
            // the changed ones.
            strSql.Append("UPDATE ConfigFunction SET ");
            strSql.Append("ColorCopy=@ColorCopy,");
            strSql.Append("MonoCopy=@MonoCopy,");
            strSql.Append("ColorPrint=@ColorPrint,");
            strSql.Append("MonoPrint=@MonoPrint,");
            strSql.Append("Scan=@Scan,");
            strSql.Append("Fax=@Fax ");
            // A ConfigID without a row leaves ConfigFunction unchanged.
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@ConfigID",configFunctionEntity.ConfigID),
                new SqlParameter("@ColorCopy",configFunctionEntity.ColorCopy),
                new SqlParameter("@MonoCopy",configFunctionEntity.MonoCopy),
                new SqlParameter("@ColorPrint",configFunctionEntity.ColorPrint),
                new SqlParameter("@MonoPrint",configFunctionEntity.MonoPrint),
                new SqlParameter("@Scan",configFunctionEntity.Scan),
                new SqlParameter("@Fax",configFunctionEntity.Fax)
            };
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // The row count is not checked, so an update that matched nothing is not reported.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameters.ToArray());
            }
        }
        /// <summary>
        /// 根据ConfigID删除配置功能
        /// </summary>
        /// <param name="configID">ConfigID</param>
        public void DeleteConfigFunctionByConfigID(int configID)
        {
            // SQL语句
            StringBuilder strSql = new StringBuilder();
            // Removes the ConfigFunction row only. The ConfigMFPFunction row for the same
            // configuration has its own delete method.
            strSql.Append("DELETE FROM ConfigFunction ");
            strSql.Append("WHERE ConfigID=@ConfigID ");
            // 参数
            SqlParameter sqlParameter = new SqlParameter("@ConfigID", configID);
            // 执行
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Zero matching rows is not an error.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), sqlParameter);
            }
        }
        #endregion
    }
}
