/*
 * Reads and writes configurations kept as one header row in Configs plus rows in thirteen other
 * tables, all linked by the ConfigID column. Each method builds SQL text with positional ?
 * placeholders and a matching set of OdbcParameter objects in the same order. It then opens a new
 * OdbcConnection from OdbcHelper.ConnStr in a using block and passes the statement to OdbcHelper.
 * Read methods map result columns by ordinal into entity objects, and they replace NULL with a
 * default only where IsDBNull is checked. No state is kept between calls and each call has its own
 * connection, so a delete-then-reinsert sequence is not grouped into one unit here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using PrintControl.Entity;
using PrintControl.Common;
using PrintControl.DAL;

namespace PrintControl.MySqlDAL
{
    /// <summary>
    /// The class has no fields, so any instance behaves the same and each method depends only on
    /// its arguments, OdbcHelper and the shared connection string. The tables that are read as a
    /// single row per ConfigID get a getter, an insert, an update and a delete. The *Item tables
    /// can return many rows per ConfigID; they get a list getter, an insert and a delete-all, with
    /// no per-item update or delete, so changing one item means rebuilding that configuration's
    /// list.
    /// </summary>
    public class ConfigsDAL : IConfigsDAL
    {
        #region 配置信息
        /// <summary>
        /// 获取配置信息列表
        /// </summary>
        /// <returns></returns>
        public List<ConfigsEntity> GetConfigs()
        {
            // The column order in this SELECT fixes the ordinals 0 to 8 used by the constructor
            // call below. Adding or reordering a column means shifting every sdr index after it,
            // and the same list in GetConfigByConfigID must change with it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ConfigID,ConfigName,ConfigType,IsTemplate,TargetID,ConfigDesc,AddBy,AddDttm,AddIP ");
            strSql.Append("FROM Configs ");

            List<ConfigsEntity> configs = new List<ConfigsEntity>();
            // The connection lives only for this block. The reader is drained inside it, so the
            // list is complete before Dispose closes the connection at the closing brace.
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // No WHERE clause and no parameters: every row of Configs is returned, and with no
                // ORDER BY the rows come in whatever order the database yields.
                OdbcDataReader sdr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());

                // When the table is empty the loop body never runs and the caller gets an empty
                // list, never null.
                while (sdr.Read())
                {
                    ConfigsEntity configsEntity = new ConfigsEntity(
                        (int)sdr.GetInt32(0),
                        sdr.IsDBNull(1) ? string.Empty : sdr.GetString(1),
                        sdr.IsDBNull(2) ? string.Empty : sdr.GetString(2),
                        sdr.IsDBNull(3) ? string.Empty : sdr.GetString(3),
                        sdr.IsDBNull(4) ? 0 : Convert.ToDouble(sdr.GetValue(4)),
                        sdr.IsDBNull(5) ? string.Empty : sdr.GetString(5),
                        sdr.IsDBNull(6) ? string.Empty : sdr.GetString(6),
                        sdr.IsDBNull(7) ? new DateTime(1900, 1, 1) : sdr.GetDateTime(7),
                        sdr.IsDBNull(8) ? string.Empty : sdr.GetString(8)
                    );

                    configs.Add(configsEntity);
                }
            }
            return configs;
        }

        /// <summary>
        /// 添加配置信息
        /// </summary>
        /// <param name="configsEntity"></param>
        public void InsertConfig(ConfigsEntity configsEntity)
        {
            // Builds an INSERT with one placeholder per column.
            StringBuilder strSql = new StringBuilder();

            // The column list leaves out ConfigID, so its value comes from the table itself.
            // Because this method returns nothing, the caller does not learn the new ID from it
            // and must read it back another way before writing the child tables.
            strSql.Append("INSERT INTO Configs");
            strSql.Append("(ConfigName,ConfigType,IsTemplate,TargetID,ConfigDesc,AddBy,AddDttm,AddIP) ");
            strSql.Append("VALUES ");
            strSql.Append("(?,?,?,?,?,?,?,?) ");

            // ODBC binds ? placeholders by position; the "?Name" strings only label the
            // parameters. The list order must therefore match the column list above exactly:
            // swapping the ConfigType and IsTemplate entries would store each value in the other
            // column with no error raised.
            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            { 
                new OdbcParameter("?ConfigName",configsEntity.ConfigName),
                new OdbcParameter("?ConfigType",configsEntity.ConfigType),
                new OdbcParameter("?IsTemplate",configsEntity.IsTemplate),
                new OdbcParameter("?TargetID",configsEntity.TargetID),
                new OdbcParameter("?ConfigDesc",configsEntity.ConfigDesc),
                new OdbcParameter("?AddBy",configsEntity.AddBy),
                new OdbcParameter("?AddDttm",configsEntity.AddDttm),
                new OdbcParameter("?AddIP",configsEntity.AddIP),
            };

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The statement runs on its own connection, which the using block closes when the
                // call returns; no result of the execution is passed back to the caller.
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }
        }

        /// <summary>
        /// 更新配置信息
        /// </summary>
        /// <param name="configsEntity"></param>
        public void UpdateConfig(ConfigsEntity configsEntity)
        {
            StringBuilder strSql = new StringBuilder();

            // Every column except ConfigID is overwritten, including AddBy, AddDttm and AddIP. The
            // caller must pass a fully populated entity, since a field left empty in the entity
            // replaces the stored value.
            strSql.Append("UPDATE Configs SET ");
            strSql.Append("ConfigName=?,");
            strSql.Append("ConfigType=?,");
            strSql.Append("IsTemplate=?,");
            strSql.Append("TargetID=?,");
            strSql.Append("ConfigDesc=?,");
            strSql.Append("AddBy=?,");
            strSql.Append("AddDttm=?,");
            strSql.Append("AddIP=? ");
            // The placeholder sits on the left of the comparison, which matches the same rows as
            // ConfigID=?. It is the ninth placeholder in the statement, after the eight in the SET
            // list.
            strSql.Append("WHERE ?=ConfigID ");

            // Nine parameters in SET order, with ConfigID last so it binds to the WHERE
            // placeholder. Putting ConfigID first, as in an insert layout, would write the ID into
            // ConfigName, shift every value one column along and use the AddIP value as the key.
            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            { 
                new OdbcParameter("?ConfigName",configsEntity.ConfigName),
                new OdbcParameter("?ConfigType",configsEntity.ConfigType),
                new OdbcParameter("?IsTemplate",configsEntity.IsTemplate),
                new OdbcParameter("?TargetID",configsEntity.TargetID),
                new OdbcParameter("?ConfigDesc",configsEntity.ConfigDesc),
                new OdbcParameter("?AddBy",configsEntity.AddBy),
                new OdbcParameter("?AddDttm",configsEntity.AddDttm),
                new OdbcParameter("?AddIP",configsEntity.AddIP),
                new OdbcParameter("?ConfigID",configsEntity.ConfigID)
            };

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The result of the update is not examined here, so an update for a ConfigID with
                // no row leaves the table unchanged without this method reporting it.
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }
        }

        /// <summary>
        ///  根据ID删除配置信息
        /// </summary>
        /// <param name="configID"></param>
        public void DeleteConfigByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();

            // Removes only the Configs row. Rows for the same ConfigID in the thirteen related
            // tables are removed by their own Delete methods, and this method calls none of them.
            strSql.Append("DELETE FROM Configs ");
            strSql.Append("WHERE ?=ConfigID ");

            // A single parameter, so it is passed directly to the helper rather than through a
            // list and ToArray.
            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameter);
            }
        }

        /// <summary>
        /// 根据ID获取配置实体
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public ConfigsEntity GetConfigByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();

            // Same nine columns in the same order as GetConfigs, so the mapping below uses
            // identical ordinals; the two queries must be changed together.
            strSql.Append("SELECT ConfigID,ConfigName,ConfigType,IsTemplate,TargetID,ConfigDesc,AddBy,AddDttm,AddIP ");
            strSql.Append("FROM Configs ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);

            // Stays null when no row matches, which is how callers see a missing or deleted
            // configuration.
            ConfigsEntity configsEntity = null;
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sdr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), odbcParameter);

                // Uses if rather than while, so at most the first matching row is read and any
                // further rows are ignored.
                if (sdr.Read())
                {
                    // Same mapping and NULL defaults as GetConfigs: empty string for text, 0 for
                    // TargetID and the fixed DateTime for AddDttm, with ConfigID required to be
                    // non-NULL.
                    configsEntity = new ConfigsEntity(
                        (int)sdr.GetInt32(0),
                        sdr.IsDBNull(1) ? string.Empty : sdr.GetString(1),
                        sdr.IsDBNull(2) ? string.Empty : sdr.GetString(2),
                        sdr.IsDBNull(3) ? string.Empty : sdr.GetString(3),
                        sdr.IsDBNull(4) ? 0 : Convert.ToDouble(sdr.GetValue(4)),
                        sdr.IsDBNull(5) ? string.Empty : sdr.GetString(5),
                        sdr.IsDBNull(6) ? string.Empty : sdr.GetString(6),
                        sdr.IsDBNull(7) ? new DateTime(1900, 1, 1) : sdr.GetDateTime(7),
                        sdr.IsDBNull(8) ? string.Empty : sdr.GetString(8)
                    );
                }
            }
            return configsEntity;
        }
        #endregion

        #region 配置用户信息
        /// <summary>
        /// 根据配置ID获取配置用户实体
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public ConfigUserEntity GetConfigUserByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // Two columns; AllowOrDenyAllUser is carried as a string and is not interpreted by
            // this class.
            strSql.Append("SELECT ConfigID,AllowOrDenyAllUser ");
            strSql.Append("FROM ConfigUser ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);

            // Returned as null when the configuration has no ConfigUser row.
            ConfigUserEntity configUserEntity = null;

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sdr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), odbcParameter);

                if (sdr.Read())
                {
                    // ConfigID must be non-NULL for GetInt32; a NULL flag becomes string.Empty,
                    // which callers receive the same way as a stored empty string.
                    configUserEntity = new ConfigUserEntity(
                        (int)sdr.GetInt32(0),
                        sdr.IsDBNull(1) ? string.Empty : sdr.GetString(1)
                    );
                }
            }
            return configUserEntity;
        }

        /// <summary>
        /// 根据配置ID获取配置用户项实体列表
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public List<ConfigUserItemEntity> GetConfigUserItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // Three columns; all rows for the ConfigID are returned, unordered.
            strSql.Append("SELECT ItemID,ConfigID,UserID ");
            strSql.Append("FROM ConfigUserItem ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);

            List<ConfigUserItemEntity> configUserItemList = new List<ConfigUserItemEntity>();

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sdr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), odbcParameter);

                while (sdr.Read())
                {
                    // All three columns are read with GetInt32 and no NULL checks, so each must
                    // hold an integer for the row to be mapped.
                    ConfigUserItemEntity configUserItemEntity = new ConfigUserItemEntity(
                        (int)sdr.GetInt32(0),
                        (int)sdr.GetInt32(1),
                        (int)sdr.GetInt32(2)
                    );

                    configUserItemList.Add(configUserItemEntity);
                }

            }
            // An empty list, not null, when the configuration has no user items.
            return configUserItemList;
        }

        /// <summary>
        /// 根据配置对象添加配置用户
        /// </summary>
        /// <param name="configUserEntity"></param>
        public void InsertConfigUser(ConfigUserEntity configUserEntity)
        {
            StringBuilder strSql = new StringBuilder();

            // There is no check for an existing row. Whether a second insert for the same ConfigID
            // is accepted depends on the table's keys, and if it is, GetConfigUserByConfigID still
            // reads just the first row.
            strSql.Append("INSERT INTO ConfigUser ");
            strSql.Append("(ConfigID,AllowOrDenyAllUser) ");
            strSql.Append("VALUES ");
            strSql.Append("(?,?) ");

            // ConfigID first and the flag second, matching the column list order.
            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?ConfigID",configUserEntity.ConfigID),
                new OdbcParameter("?AllowOrDenyAllUser",configUserEntity.AllowOrDenyAllUser)
            };

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }

        }

        /// <summary>
        /// 根据配置对象更新配置用户
        /// </summary>
        /// <param name="configUserEntity"></param>
        public void UpdateConfigUser(ConfigUserEntity configUserEntity)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("UPDATE ConfigUser SET ");
            // Only the flag changes; ConfigID is the key and is never rewritten by this update.
            strSql.Append("AllowOrDenyAllUser=? ");
            strSql.Append("WHERE ConfigID=? ");

            // Order is flag then ConfigID, the reverse of the insert, because the SET placeholder
            // comes before the WHERE one. Copying the insert's order would write the ID into the
            // flag column and look the row up by the flag value.
            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?AllowOrDenyAllUser",configUserEntity.AllowOrDenyAllUser),
                new OdbcParameter("?ConfigID",configUserEntity.ConfigID)
            };

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }
        }

        /// <summary>
        /// 根据配置ID删除配置用户
        /// </summary>
        /// <param name="configID"></param>
        public void DeleteConfigUserByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("DELETE FROM ConfigUser ");
            // Removes the ConfigUser row only; user items for the same ConfigID stay until
            // DeleteConfigUserItemsByConfigID is called.
            strSql.Append("WHERE ?=ConfigID ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameter);
            }
        }

        /// <summary>
        /// 根据配置ID删除配置用户项列表
        /// </summary>
        /// <param name="configID"></param>
        public void DeleteConfigUserItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("DELETE FROM ConfigUserItem ");
            // Clears every user item of the configuration in one statement. With no per-item
            // update here, replacing the list means calling this and then InsertConfigUserItem
            // once per entry.
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameter);
            }
        }

        /// <summary>
        /// 根据配置对象添加配置用户项
        /// </summary>
        /// <param name="configUserItemEntity"></param>
        public void InsertConfigUserItem(ConfigUserItemEntity configUserItemEntity)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("INSERT INTO ConfigUserItem ");
            // ItemID is left out, so the table supplies it and any ItemID set on the entity is not
            // used here.
            strSql.Append("(ConfigID,UserID) ");
            strSql.Append("VALUES ");
            strSql.Append("(?,?) ");

            // Bound in the order ConfigID, UserID to match the two placeholders.
            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?ConfigID",configUserItemEntity.ConfigID),
                new OdbcParameter("?UserID",configUserItemEntity.UserID)
            };

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }
        }
        #endregion

        #region 配置计费信息
        /// <summary>
        /// 根据配置ID获取配置计费实体
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public ConfigFeeEntity GetConfigFeeByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // Eight columns whose order sets the ordinals 0 to 7 in the constructor call below.
            strSql.Append("SELECT ConfigID,SimpMode,FeePerPage,AdvMode,DuplexDown,DuplexDownType,GrayDefault,ColorDefault ");
            strSql.Append("FROM ConfigFee ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);

            // Null when the configuration has no ConfigFee row.
            ConfigFeeEntity configFeeEntity = null;

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sdr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), odbcParameter);

                if (sdr.Read())
                {
                    configFeeEntity = new ConfigFeeEntity(
                        sdr.GetInt32(0),
                        sdr.IsDBNull(1) ? string.Empty : sdr.GetString(1),
                        sdr.IsDBNull(2) ? 0 : Convert.ToDouble(sdr.GetValue(2)),
                        sdr.IsDBNull(3) ? string.Empty : sdr.GetString(3),
                        sdr.IsDBNull(4) ? 0 : Convert.ToDouble(sdr.GetValue(4)),
                        sdr.IsDBNull(5) ? string.Empty : sdr.GetString(5),
                        sdr.IsDBNull(6) ? 0 : Convert.ToDouble(sdr.GetValue(6)),
                        sdr.IsDBNull(7) ? 0 : Convert.ToDouble(sdr.GetValue(7))
                    );
                                    
                }
            }
            return configFeeEntity;
        }

        /// <summary>
        /// 根据配置ID获取配置计费项实体列表
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public List<ConfigFeeItemEntity> GetConfigFeeItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // Six columns mapped by ordinal below; all items for the ConfigID are returned,
            // unordered.
            strSql.Append("SELECT ItemID,ConfigID,PaperTypeID,GrayFee,ColorFee,PageFee ");
            strSql.Append("FROM ConfigFeeItem ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);

            List<ConfigFeeItemEntity> configFeeItemEntityList = new List<ConfigFeeItemEntity>();

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sdr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), odbcParameter);

                while (sdr.Read())
                {
                    ConfigFeeItemEntity configFeeItemEntity = new ConfigFeeItemEntity
                    {
                        ItemID = sdr.GetInt32(0),
                        ConfigID = sdr.GetInt32(1),
                        PaperTypeID = sdr.GetInt32(2),
                        GrayFee = Convert.ToDouble(sdr.GetValue(3)),
                        ColorFee = Convert.ToDouble(sdr.GetValue(4)),
                        PageFee = sdr.IsDBNull(5) ? 0 : Convert.ToDouble(sdr.GetValue(5))
                    };

                    configFeeItemEntityList.Add(configFeeItemEntity);
                }
            }
            // Empty list when the configuration has no fee items.
            return configFeeItemEntityList;
        }

        /// <summary>
        /// 根据配置对象添加配置计费
        /// </summary>
        /// <param name="configFeeEntity"></param>
        public void InsertConfigFee(ConfigFeeEntity configFeeEntity)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("INSERT INTO ConfigFee ");
            // Unlike the Configs insert, ConfigID is supplied by the caller here, so the header
            // row's ID must already be known.
            strSql.Append("(ConfigID,SimpMode,FeePerPage,AdvMode,DuplexDown,DuplexDownType,GrayDefault,ColorDefault) ");
            strSql.Append("VALUES ");
            strSql.Append("(?,?,?,?,?,?,?,?) ");

            // Eight parameters in column-list order with ConfigID first; positional binding makes
            // this order the only link to the columns.
            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?ConfigID",configFeeEntity.ConfigID),
                new OdbcParameter("?SimpMode",configFeeEntity.SimpMode),
                new OdbcParameter("?FeePerPage",configFeeEntity.FeePerPage),
                new OdbcParameter("?AdvMode",configFeeEntity.AdvMode),
                new OdbcParameter("?DuplexDown",configFeeEntity.DuplexDown),
                new OdbcParameter("?DuplexDownType",configFeeEntity.DuplexDownType),
                new OdbcParameter("?GrayDefault",configFeeEntity.GrayDefault),
                new OdbcParameter("?ColorDefault",configFeeEntity.ColorDefault)
            };

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }

        }

        /// <summary>
        /// 根据配置对象更新配置计费
        /// </summary>
        /// <param name="configFeeEntity"></param>
        public void UpdateConfigFee(ConfigFeeEntity configFeeEntity)
        {
            StringBuilder strSql = new StringBuilder();

            // ConfigID is not in the SET list, so this update cannot move fee settings to another
            // configuration.
            strSql.Append("UPDATE ConfigFee SET ");
            strSql.Append("SimpMode=?,");
            strSql.Append("FeePerPage=?,");
            strSql.Append("AdvMode=?,");
            strSql.Append("DuplexDown=?,");
            strSql.Append("DuplexDownType=?,");
            strSql.Append("GrayDefault=?,");
            strSql.Append("ColorDefault=? ");
            strSql.Append("WHERE ConfigID=? ");

            // Seven SET values followed by ConfigID for the WHERE placeholder, eight in all; the
            // key sits last here but first in the insert list.
            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?SimpMode",configFeeEntity.SimpMode),
                new OdbcParameter("?FeePerPage",configFeeEntity.FeePerPage),
                new OdbcParameter("?AdvMode",configFeeEntity.AdvMode),
                new OdbcParameter("?DuplexDown",configFeeEntity.DuplexDown),
                new OdbcParameter("?DuplexDownType",configFeeEntity.DuplexDownType),
                new OdbcParameter("?GrayDefault",configFeeEntity.GrayDefault),
                new OdbcParameter("?ColorDefault",configFeeEntity.ColorDefault),
                new OdbcParameter("?ConfigID",configFeeEntity.ConfigID)
            };
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }

        }

        /// <summary>
        /// 根据配置ID删除配置计费
        /// </summary>
        /// <param name="configID"></param>
        public void DeleteConfigFeeByConfigID(int configID)
        {

            StringBuilder strSql = new StringBuilder();

            // Leaves ConfigFeeItem rows in place; those are removed by
            // DeleteConfigFeeItemsByConfigID.
            strSql.Append("DELETE FROM ConfigFee ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameter);
            }

        }

        /// <summary>
        /// 根据配置ID删除配置计费项列表
        /// </summary>
        /// <param name="configID"></param>
        public void DeleteConfigFeeItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();

            // Deletes every fee item of the configuration at once; this class has no per-item
            // delete.
            strSql.Append("DELETE FROM ConfigFeeItem ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameter);
            }

        }

        /// <summary>
        /// 根据配置对象添加配置计费项
        /// </summary>
        /// <param name="configFeeItemEntity"></param>
        public void InsertConfigFeeItem(ConfigFeeItemEntity configFeeItemEntity)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("INSERT INTO ConfigFeeItem ");
            // ItemID is omitted so the table fills it; five columns pair with the five
            // placeholders below.
            strSql.Append("(ConfigID,PaperTypeID,GrayFee,ColorFee,PageFee) ");
            strSql.Append("VALUES ");
            strSql.Append("(?,?,?,?,?) ");

            // Bound by position as ConfigID, PaperTypeID, GrayFee, ColorFee, PageFee; swapping the
            // two fee entries would store gray and color prices in each other's column.
            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?ConfigID",configFeeItemEntity.ConfigID),
                new OdbcParameter("?PaperTypeID",configFeeItemEntity.PaperTypeID),
                new OdbcParameter("?GrayFee",configFeeItemEntity.GrayFee),
                new OdbcParameter("?ColorFee",configFeeItemEntity.ColorFee),
                new OdbcParameter("?PageFee",configFeeItemEntity.PageFee)
            };
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }

        }
        #endregion

        #region 配置文件信息
        /// <summary>
        /// 根据配置ID获取配置文件实体
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public ConfigFileEntity GetConfigFileByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // Six columns read by ordinal below.
            strSql.Append("SELECT ConfigID,AllowOrDenyAllFile,MaxFileSize,MaxPages,MaxCost,DenyKeywords ");
            strSql.Append("FROM ConfigFile ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);

            ConfigFileEntity configFileEntity = null;
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sdr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), odbcParameter);
                if (sdr.Read())
                {
                    // AllowOrDenyAllFile is read with GetString and no NULL check, so it must hold
                    // a value. The three limits default to 0 when NULL, so a limit of 0 and an
                    // unset limit cannot be told apart here. DenyKeywords comes back as one
                    // string, not split into parts.
                    configFileEntity = new ConfigFileEntity
                    {
                        ConfigID = sdr.GetInt32(0),
                        AllowOrDenyAllFile = sdr.GetString(1),
                        MaxFileSize = sdr.IsDBNull(2) ? 0 : Convert.ToDouble(sdr.GetValue(2)),
                        MaxPages = sdr.IsDBNull(3) ? 0 : Convert.ToDouble(sdr.GetValue(3)),
                        MaxCost = sdr.IsDBNull(4) ? 0 : Convert.ToDouble(sdr.GetValue(4)),
                        DenyKeywords = sdr.IsDBNull(5) ? string.Empty : sdr.GetString(5)
                    };
                }
            }
            return configFileEntity;
        }

        /// <summary>
        /// 根据配置ID获取配置文件项实体列表
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public List<ConfigFileItemEntity> GetConfigFileItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // Three columns; all file items for the ConfigID, unordered.
            strSql.Append("SELECT ItemID,ConfigID,FileTypeID ");
            strSql.Append("FROM ConfigFileItem ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);
            List<ConfigFileItemEntity> configFileItemEntityList = new List<ConfigFileItemEntity>();
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sdr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), odbcParameter);

                while (sdr.Read())
                {
                    // All three IDs are read without NULL checks.
                    ConfigFileItemEntity configFileItemEntity = new ConfigFileItemEntity
                    {
                        ItemID = sdr.GetInt32(0),
                        ConfigID = sdr.GetInt32(1),
                        FileTypeID = sdr.GetInt32(2)
                    };
                    configFileItemEntityList.Add(configFileItemEntity);
                }
            }
            return configFileItemEntityList;
        }

        /// <summary>
        /// 根据配置对象添加配置文件
        /// </summary>
        /// <param name="configFileEntity"></param>
        public void InsertConfigFile(ConfigFileEntity configFileEntity)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("INSERT INTO ConfigFile ");
            // Six columns and six placeholders, with ConfigID supplied by the caller.
            strSql.Append("(ConfigID,AllowOrDenyAllFile,MaxFileSize,MaxPages,MaxCost,DenyKeywords) ");
            strSql.Append("VALUES ");
            strSql.Append("(?,?,?,?,?,?) ");

            // Positional order must match the column list above, ConfigID first.
            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?ConfigID",configFileEntity.ConfigID),
                new OdbcParameter("?AllowOrDenyAllFile",configFileEntity.AllowOrDenyAllFile),
                new OdbcParameter("?MaxFileSize",configFileEntity.MaxFileSize),
                new OdbcParameter("?MaxPages",configFileEntity.MaxPages),
                new OdbcParameter("?MaxCost",configFileEntity.MaxCost),
                new OdbcParameter("?DenyKeywords",configFileEntity.DenyKeywords)
            };

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }
        }

        /// <summary>
        /// 根据配置对象更新配置文件
        /// </summary>
        /// <param name="configFileEntity"></param>
        public void UpdateConfigFile(ConfigFileEntity configFileEntity)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("UPDATE ConfigFile SET ");
            // Five SET columns, then the WHERE key.
            strSql.Append("AllowOrDenyAllFile=?,");
            strSql.Append("MaxFileSize=?,");
            strSql.Append("MaxPages=?,");
            strSql.Append("MaxCost=?,");
            strSql.Append("DenyKeywords=? ");
            strSql.Append("WHERE ConfigID=? ");


            // ConfigID is the sixth and last parameter because its placeholder is in the WHERE
            // clause.
            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?AllowOrDenyAllFile",configFileEntity.AllowOrDenyAllFile),
                new OdbcParameter("?MaxFileSize",configFileEntity.MaxFileSize),
                new OdbcParameter("?MaxPages",configFileEntity.MaxPages),
                new OdbcParameter("?MaxCost",configFileEntity.MaxCost),
                new OdbcParameter("?DenyKeywords",configFileEntity.DenyKeywords),
                new OdbcParameter("?ConfigID",configFileEntity.ConfigID)
            };

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }
        }

        /// <summary>
        /// 根据配置ID删除配置文件
        /// </summary>
        /// <param name="configID"></param>
        public void DeleteConfigFileByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();

            // Removes the ConfigFile row only; file items are deleted separately.
            strSql.Append("DELETE FROM ConfigFile ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameter);
            }
        }

        /// <summary>
        /// 根据配置ID删除配置文件项
        /// </summary>
        /// <param name="configID"></param>
        public void DeleteConfigFileItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();

            // Clears all file items of the configuration; rebuilding the list means this call
            // followed by InsertConfigFileItem for each file type.
            strSql.Append("DELETE FROM ConfigFileItem ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameter);
            }
        }

        /// <summary>
        /// 根据配置对象添加配置文件项
        /// </summary>
        /// <param name="configFileItemEntity"></param>
        public void InsertConfigFileItem(ConfigFileItemEntity configFileItemEntity)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("INSERT INTO ConfigFileItem ");
            // ItemID is not supplied; the two placeholders take ConfigID and FileTypeID in that
            // order.
            strSql.Append("(ConfigID,FileTypeID) ");
            strSql.Append("VALUES ");
            strSql.Append("(?,?) ");

            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?ConfigID",configFileItemEntity.ConfigID),
                new OdbcParameter("?FileTypeID",configFileItemEntity.FileTypeID)
            };

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }
        }
        #endregion

        #region 配置有效时段信息
        /// <summary>
        /// 根据配置ID获取配置有效时段实体
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public ConfigTimeEntity GetConfigTimeByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // Two columns; NoPrintFlag is carried as a string and not interpreted here.
            strSql.Append("SELECT ConfigID,NoPrintFlag ");
            strSql.Append("FROM ConfigTime ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);
            ConfigTimeEntity configTimeEntity = null;

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sdr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), odbcParameter);

                if (sdr.Read())
                {
                    // Neither column has a NULL check, so a NULL NoPrintFlag makes GetString throw
                    // instead of yielding a default.
                    configTimeEntity = new ConfigTimeEntity
                    {
                        ConfigID = sdr.GetInt32(0),
                        NoPrintFlag = sdr.GetString(1)
                    };
                }
            }

            return configTimeEntity;
        }

        /// <summary>
        /// 根据配置ID获取配置有效时段项实体列表
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public List<ConfigTimeItemEntity> GetConfigTimeItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // Five columns; WeekDay and ItemTime are plain integers whose meaning is set by the
            // callers, not by this query.
            strSql.Append("SELECT ItemID,ConfigID,WeekDay,ItemTime,IsMonitored ");
            strSql.Append("FROM ConfigTimeItem ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);
            List<ConfigTimeItemEntity> configTimeItemEntityList = new List<ConfigTimeItemEntity>();

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sdr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), odbcParameter);

                while (sdr.Read())
                {
                    // Every column is read without a NULL check; IsMonitored is kept as a string.
                    ConfigTimeItemEntity configTimeItemEntity = new ConfigTimeItemEntity
                    {
                        ItemID = sdr.GetInt32(0),
                        ConfigID = sdr.GetInt32(1),
                        WeekDay = sdr.GetInt32(2),
                        ItemTime = sdr.GetInt32(3),
                        IsMonitored = sdr.GetString(4)
                    };
                    configTimeItemEntityList.Add(configTimeItemEntity);
                }
            }

            // Empty list when the configuration has no time items.
            return configTimeItemEntityList;
        }

        /// <summary>
        /// 根据配置对象添加配置有效时段
        /// </summary>
        /// <param name="configTimeEntity"></param>
        public void InsertConfigTime(ConfigTimeEntity configTimeEntity)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("INSERT INTO ConfigTime ");
            // Two columns and two placeholders.
            strSql.Append("(ConfigID,NoPrintFlag) ");
            strSql.Append("VALUES ");
            strSql.Append("(?,?) ");

            // ConfigID first, then the flag, as in the column list.
            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?ConfigID",configTimeEntity.ConfigID),
                new OdbcParameter("?NoPrintFlag",configTimeEntity.NoPrintFlag)
            };

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }
        }

        /// <summary>
        /// 根据配置对象更新配置有效时段
        /// </summary>
        /// <param name="configTimeEntity"></param>
        public void UpdateConfigTime(ConfigTimeEntity configTimeEntity)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("UPDATE ConfigTime SET ");
            // Only the flag is updated; the row is picked by ConfigID.
            strSql.Append("NoPrintFlag=? ");
            strSql.Append("WHERE ConfigID=? ");

            // Flag then key, because the SET placeholder precedes the WHERE one.
            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?NoPrintFlag",configTimeEntity.NoPrintFlag),
                new OdbcParameter("?ConfigID",configTimeEntity.ConfigID)
            };
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }
        }

        /// <summary>
        /// 根据配置ID删除配置有效时段
        /// </summary>
        /// <param name="configID"></param>
        public void DeleteConfigTimeByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();

            // Removes the ConfigTime row only; ConfigTimeItem rows stay until
            // DeleteConfigTimeItemsByConfigID runs.
            strSql.Append("DELETE FROM ConfigTime ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameter);
            }

        }

        /// <summary>
        /// 根据配置ID删除配置有效时段项列表
        /// </summary>
        /// <param name="configID"></param>
        public void DeleteConfigTimeItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();

            // Deletes every time item of the configuration; with no per-item update, changing a
            // single entry means clearing and reinserting the whole list.
            strSql.Append("DELETE FROM ConfigTimeItem ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameter);
            }
        }

        /// <summary>
        /// 根据配置对象添加配置有效时段项
        /// </summary>
        /// <param name="configTimeItemEntity"></param>
        public void InsertConfigTimeItem(ConfigTimeItemEntity configTimeItemEntity)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("INSERT INTO ConfigTimeItem ");
            // ItemID omitted; four placeholders.
            strSql.Append("(ConfigID,WeekDay,ItemTime,IsMonitored) ");
            strSql.Append("VALUES ");
            strSql.Append("(?,?,?,?) ");

            // Bound in column order ConfigID, WeekDay, ItemTime, IsMonitored; swapping WeekDay and
            // ItemTime would pass silently since both are integers.
            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?ConfigID",configTimeItemEntity.ConfigID),
                new OdbcParameter("?WeekDay",configTimeItemEntity.WeekDay),
                new OdbcParameter("?ItemTime",configTimeItemEntity.ItemTime),
                new OdbcParameter("?IsMonitored",configTimeItemEntity.IsMonitored)
            };

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }
        }
        #endregion

        #region 配置MFP可用功能信息
        /// <summary>
        /// 根据配置ID获取配置MFP功能实体
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public ConfigMFPFunctionEntity GetConfigMFPFunctionByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();

            // Seven columns, the six settings after ConfigID being strings. ConfigFunction further
            // down has the same column set in a different table, and neither getter reads the
            // other's table.
            strSql.Append("SELECT ConfigID,ColorCopy,MonoCopy,ColorPrint,MonoPrint,Scan,Fax ");
            strSql.Append("FROM ConfigMFPFunction ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);
            ConfigMFPFunctionEntity configMFPFunctionEntity = null;
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sdr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), odbcParameter);

                if (sdr.Read())
                {
                    // None of the six settings has a NULL check, so each column must hold a value
                    // for the row to be mapped.
                    configMFPFunctionEntity = new ConfigMFPFunctionEntity
                    {
                        ConfigID = sdr.GetInt32(0),
                        ColorCopy = sdr.GetString(1),
                        MonoCopy = sdr.GetString(2),
                        ColorPrint = sdr.GetString(3),
                        MonoPrint = sdr.GetString(4),
                        Scan = sdr.GetString(5),
                        Fax = sdr.GetString(6)
                    };
                }
            }
            // Null when no row matches the ConfigID.
            return configMFPFunctionEntity;
        }

        /// <summary>
        /// 根据配置对象添加配置MFP功能
        /// </summary>
        /// <param name="configMFPFunctionEntity"></param>
        public void InsertConfigMFPFunction(ConfigMFPFunctionEntity configMFPFunctionEntity)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("INSERT INTO ConfigMFPFunction ");
            // Seven columns with seven placeholders, ConfigID first.
            strSql.Append("(ConfigID,ColorCopy,MonoCopy,ColorPrint,MonoPrint,Scan,Fax) ");
            strSql.Append("VALUES ");
            strSql.Append("(?,?,?,?,?,?,?) ");

            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?ConfigID",configMFPFunctionEntity.ConfigID),
                new OdbcParameter("?ColorCopy",configMFPFunctionEntity.ColorCopy),
                new OdbcParameter("?MonoCopy",configMFPFunctionEntity.MonoCopy),
                new OdbcParameter("?ColorPrint",configMFPFunctionEntity.ColorPrint),
                new OdbcParameter("?MonoPrint",configMFPFunctionEntity.MonoPrint),
                new OdbcParameter("?Scan",configMFPFunctionEntity.Scan),
                new OdbcParameter("?Fax",configMFPFunctionEntity.Fax)
            };

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }
        }

        /// <summary>
        /// 根据配置对象更新配置MFP功能
        /// </summary>
        /// <param name="configMFPFunctionEntity"></param>
        public void UpdateConfigMFPFunction(ConfigMFPFunctionEntity configMFPFunctionEntity)
        {
            StringBuilder strSql = new StringBuilder();

            // Six settings are updated; ConfigID only selects the row.
            strSql.Append("UPDATE ConfigMFPFunction SET ");
            strSql.Append("ColorCopy=?,");
            strSql.Append("MonoCopy=?,");
            strSql.Append("ColorPrint=?,");
            strSql.Append("MonoPrint=?,");
            strSql.Append("Scan=?,");
            strSql.Append("Fax=? ");
            strSql.Append("WHERE ConfigID=? ");

            // Six settings in SET order, then ConfigID seventh for the WHERE placeholder.
            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?ColorCopy",configMFPFunctionEntity.ColorCopy),
                new OdbcParameter("?MonoCopy",configMFPFunctionEntity.MonoCopy),
                new OdbcParameter("?ColorPrint",configMFPFunctionEntity.ColorPrint),
                new OdbcParameter("?MonoPrint",configMFPFunctionEntity.MonoPrint),
                new OdbcParameter("?Scan",configMFPFunctionEntity.Scan),
                new OdbcParameter("?Fax",configMFPFunctionEntity.Fax),
                new OdbcParameter("?ConfigID",configMFPFunctionEntity.ConfigID)
            };
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }
        }

        /// <summary>
        /// 根据配置ID删除配置MFP功能
        /// </summary>
        /// <param name="configID"></param>
        public void DeleteConfigMFPFunctionByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();

            // This class has no item methods for MFP functions, so this single delete removes all
            // of a configuration's MFP settings.
            strSql.Append("DELETE FROM ConfigMFPFunction ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameter);
            }
        }
        #endregion

        #region 配置额度信息  
        /// <summary>
        /// 根据配置ID获取配置额度实体
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public ConfigQuotaEntity GetConfigQuotaByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // Ten columns whose order sets the ordinals 0 to 9 below.
            strSql.Append("SELECT ConfigID,QuotaValue,QuotaType,AllowOver,OverType,MaxOver,ColorPrintValue,MonoPrintValue,ColorCopyValue,MonoCopyValue ");
            strSql.Append("FROM ConfigQuota ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);
            ConfigQuotaEntity configQuotaEntity = null;
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sdr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), odbcParameter);

                if (sdr.Read())
                {
                    configQuotaEntity = new ConfigQuotaEntity
                    {
                        ConfigID = sdr.GetInt32(0),
                        QuotaValue = Convert.ToDouble(sdr.GetValue(1)),
                        QuotaType = sdr.GetString(2),
                        AllowOver = sdr.GetString(3),
                        OverType = sdr.GetString(4),
                        MaxOver = Convert.ToDouble(sdr.GetValue(5)),
                        ColorPrintValue = Convert.ToDouble(sdr.GetValue(6)),
                        MonoPrintValue = Convert.ToDouble(sdr.GetValue(7)),
                        ColorCopyValue = Convert.ToDouble(sdr.GetValue(8)),
                        MonoCopyValue = Convert.ToDouble(sdr.GetValue(9))

                    };
                }
            }
            // Null when no quota row exists for the configuration.
            return configQuotaEntity;
        }

        /// <summary>
        /// 根据配置对象添加额度信息
        /// </summary>
        /// <param name="configQuotaEntity"></param>
        public void InsertConfigQuota(ConfigQuotaEntity configQuotaEntity)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("INSERT INTO ConfigQuota ");
            strSql.Append("(ConfigID,QuotaValue,QuotaType,AllowOver,OverType,MaxOver,ColorPrintValue,MonoPrintValue,ColorCopyValue,MonoCopyValue) ");
            strSql.Append("VALUES ");
            // Ten placeholders for ten columns.
            strSql.Append("(?,?,?,?,?,?,?,?,?,?) ");

            // ConfigID first, then the nine values in column order; this list and the column list
            // must stay aligned entry for entry.
            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?ConfigID",configQuotaEntity.ConfigID),
                new OdbcParameter("?QuotaValue",configQuotaEntity.QuotaValue),
                new OdbcParameter("?QuotaType",configQuotaEntity.QuotaType),
                new OdbcParameter("?AllowOver",configQuotaEntity.AllowOver),
                new OdbcParameter("?OverType",configQuotaEntity.OverType),
                new OdbcParameter("?MaxOver",configQuotaEntity.MaxOver),
                new OdbcParameter("?ColorPrintValue",configQuotaEntity.ColorPrintValue),
                new OdbcParameter("?MonoPrintValue",configQuotaEntity.MonoPrintValue),
                new OdbcParameter("?ColorCopyValue",configQuotaEntity.ColorCopyValue),
                new OdbcParameter("?MonoCopyValue",configQuotaEntity.MonoCopyValue)
            };

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }
        }

        /// <summary>
        ///根据配置对象更新额度信息
        /// </summary>
        /// <param name="configQuotaEntity"></param>
        public void UpdateConfigQuota(ConfigQuotaEntity configQuotaEntity)
        {
            StringBuilder strSql = new StringBuilder();
            // Nine SET columns; ConfigID appears only in the WHERE clause.
            strSql.Append("UPDATE ConfigQuota SET ");
            strSql.Append("QuotaValue=?,");
            strSql.Append("QuotaType=?,");
            strSql.Append("AllowOver=?,");
            strSql.Append("OverType=?,");
            strSql.Append("MaxOver=?,");
            strSql.Append("ColorPrintValue=?,");
            strSql.Append("MonoPrintValue=?,");
            strSql.Append("ColorCopyValue=?,");
            strSql.Append("MonoCopyValue=? ");
            strSql.Append("WHERE ConfigID=? ");

            // Nine values in SET order, then ConfigID tenth for the WHERE placeholder.
            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?QuotaValue",configQuotaEntity.QuotaValue),
                new OdbcParameter("?QuotaType",configQuotaEntity.QuotaType),
                new OdbcParameter("?AllowOver",configQuotaEntity.AllowOver),
                new OdbcParameter("?OverType",configQuotaEntity.OverType),
                new OdbcParameter("?MaxOver",configQuotaEntity.MaxOver),
                new OdbcParameter("?ColorPrintValue",configQuotaEntity.ColorPrintValue),
                new OdbcParameter("?MonoPrintValue",configQuotaEntity.MonoPrintValue),
                new OdbcParameter("?ColorCopyValue",configQuotaEntity.ColorCopyValue),
                new OdbcParameter("?MonoCopyValue",configQuotaEntity.MonoCopyValue),
                new OdbcParameter("?ConfigID",configQuotaEntity.ConfigID)
            };

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }
        }

        /// <summary>
        /// 根据配置ID删除配置额度
        /// </summary>
        /// <param name="configID"></param>
        public void DeleteConfigQuotaByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // Deletes the quota row by key; no other table is touched.
            strSql.Append("DELETE FROM ConfigQuota ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameter);
            }
        }
        #endregion

        #region 配置打印机可用信息
        /// <summary>
        /// 根据配置ID获取配置打印机实体
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public ConfigPrinterEntity GetConfigPrinterByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // Two columns; AllowOrDenyAllPrinter is kept as a string.
            strSql.Append("SELECT ConfigID,AllowOrDenyAllPrinter ");
            strSql.Append("FROM ConfigPrinter ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);

            ConfigPrinterEntity configPrinterEntity = null;
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sdr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), odbcParameter);

                if (sdr.Read())
                {
                    // Neither column has a NULL check.
                    configPrinterEntity = new ConfigPrinterEntity
                    {
                        ConfigID = sdr.GetInt32(0),
                        AllowOrDenyAllPrinter = sdr.GetString(1)
                    };
                }

            }
            return configPrinterEntity;
        }

        /// <summary>
        /// 根据配置ID获取配置打印机项列表
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public List<ConfigPrinterItemEntity> GetConfigPrinterItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // Four columns; each item holds a ServerID and a PrinterID for the configuration.
            strSql.Append("SELECT ItemID,ConfigID,ServerID,PrinterID ");
            strSql.Append("FROM ConfigPrinterItem ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);
            List<ConfigPrinterItemEntity> configPrinterItemEntityList = new List<ConfigPrinterItemEntity>();

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sdr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), odbcParameter);

                while (sdr.Read())
                {
                    // All four integers are read without NULL checks.
                    ConfigPrinterItemEntity configPrinterItemEntity = new ConfigPrinterItemEntity
                    {
                        ItemID = sdr.GetInt32(0),
                        ConfigID = sdr.GetInt32(1),
                        ServerID = sdr.GetInt32(2),
                        PrinterID = sdr.GetInt32(3)
                    };
                    configPrinterItemEntityList.Add(configPrinterItemEntity);
                }
            }

            // Empty list when the configuration has no printer items.
            return configPrinterItemEntityList;
        }

        /// <summary>
        /// 根据配置对象添加打印机信息
        /// </summary>
        /// <param name="configPrinterEntity"></param>
        public void InsertConfigPrinter(ConfigPrinterEntity configPrinterEntity)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("INSERT INTO ConfigPrinter ");
            // Two columns and two placeholders, ConfigID first.
            strSql.Append("(ConfigID,AllowOrDenyAllPrinter) ");
            strSql.Append("VALUES ");
            strSql.Append("(?,?) ");

            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?ConfigID",configPrinterEntity.ConfigID),
                new OdbcParameter("?AllowOrDenyAllPrinter",configPrinterEntity.AllowOrDenyAllPrinter)
            };
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }
        }

        /// <summary>
        /// 根据配置实体更新配置打印机
        /// </summary>
        /// <param name="configPrinterEntity"></param>
        public void UpdateConfigPrinter(ConfigPrinterEntity configPrinterEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE ConfigPrinter SET ");
            // Only the flag is updated, keyed by ConfigID.
            strSql.Append("AllowOrDenyAllPrinter=? ");
            strSql.Append("WHERE ConfigID=? ");

            // Flag then ConfigID, matching SET before WHERE.
            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?AllowOrDenyAllPrinter",configPrinterEntity.AllowOrDenyAllPrinter),
                new OdbcParameter("?ConfigID",configPrinterEntity.ConfigID)
            };
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }
        }

        /// <summary>
        /// 根据配置ID删除配置打印机
        /// </summary>
        /// <param name="configID"></param>
        public void DeleteConfigPrinterByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // Removes the ConfigPrinter row only; ConfigPrinterItem rows are handled by
            // DeleteConfigPrinterItemsByConfigID.
            strSql.Append("DELETE FROM ConfigPrinter ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameter);
            }
        }

        /// <summary>
        /// 根据配置ID删除配置打印机项列表
        /// </summary>
        /// <param name="configID"></param>
        public void DeleteConfigPrinterItemsByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // Targets every printer item of the configuration in one statement.
            strSql.Append("DELETE FROM ConfigPrinterItem ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), odbcParameter);
            }
        }

        /// <summary>
        /// 根据配置对象添加配置打印机项
        /// </summary>
        /// <param name="configPrinterItemEntity"></param>
        public void InsertConfigPrinterItem(ConfigPrinterItemEntity configPrinterItemEntity)
        {
            StringBuilder strSql = new StringBuilder();


            strSql.Append("INSERT INTO ConfigPrinterItem ");
            // ItemID not supplied; three placeholders taking ConfigID, ServerID and PrinterID in
            // that order.
            strSql.Append("(ConfigID,ServerID,PrinterID) ");
            strSql.Append("VALUES ");
            strSql.Append("(?,?,?) ");

            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?ConfigID",configPrinterItemEntity.ConfigID),
                new OdbcParameter("?ServerID",configPrinterItemEntity.ServerID),
                new OdbcParameter("?PrinterID",configPrinterItemEntity.PrinterID)
            };
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }
        }
        #endregion

        #region 配置功能信息
        /// <summary>
        /// 根据配置ID获取配置功能实体
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public ConfigFunctionEntity GetConfigFunctionByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // Same seven columns as the ConfigMFPFunction query, read from the ConfigFunction
            // table; the two tables are kept separately and a write to one does not reach the
            // other.
            strSql.Append("SELECT ");
            strSql.Append("ConfigID,ColorCopy,MonoCopy,ColorPrint,MonoPrint,Scan,Fax ");
            strSql.Append("FROM ");
            strSql.Append("ConfigFunction ");
            strSql.Append("WHERE ");
            strSql.Append("ConfigID=? ");

            // Null if no ConfigFunction row matches.
            ConfigFunctionEntity configFunctionEntity = null;
            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                {
                    OdbcDataReader sdr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), odbcParameter);

                    if (sdr.Read())
                    {
                        // All six settings need non-NULL values; the mapping matches the MFP
                        // getter ordinal for ordinal.
                        configFunctionEntity = new ConfigFunctionEntity
                        {
                            ConfigID = sdr.GetInt32(0),
                            ColorCopy = sdr.GetString(1),
                            MonoCopy = sdr.GetString(2),
                            ColorPrint = sdr.GetString(3),
                            MonoPrint = sdr.GetString(4),
                            Scan = sdr.GetString(5),
                            Fax = sdr.GetString(6)
                        };
                    }
                }
              

            }
            return configFunctionEntity;
        }

        /// <summary>
        /// 根据配置对象添加配置功能
        /// </summary>
        /// <param name="configFunctionEntity"></param>
        public void InsertConfigFunction(ConfigFunctionEntity configFunctionEntity)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ");
            // Seven columns, with ConfigID supplied by the caller.
            strSql.Append("ConfigFunction(ConfigID,ColorCopy,MonoCopy,ColorPrint,MonoPrint,Scan,Fax) ");
            strSql.Append("VALUES ");
            strSql.Append("(?,?,?,?,?,?,?) ");

            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?ConfigID",configFunctionEntity.ConfigID),
                new OdbcParameter("?ColorCopy",configFunctionEntity.ColorCopy),
                new OdbcParameter("?MonoCopy",configFunctionEntity.MonoCopy),
                new OdbcParameter("?ColorPrint",configFunctionEntity.ColorPrint),
                new OdbcParameter("?MonoPrint",configFunctionEntity.MonoPrint),
                new OdbcParameter("?Scan",configFunctionEntity.Scan),
                new OdbcParameter("?Fax",configFunctionEntity.Fax)
            };
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }
        }

        /// <summary>
        /// 根据配置对象更新配置功能
        /// </summary>
        /// <param name="configFunctionEntity"></param>
        public void UpdateConfigFunction(ConfigFunctionEntity configFunctionEntity)
        {
            StringBuilder strSql = new StringBuilder();

            // ConfigID appears only in the WHERE clause, so it cannot be changed here.
            strSql.Append("UPDATE ConfigFunction SET ");
            strSql.Append("ColorCopy=?,");
            strSql.Append("MonoCopy=?,");
            strSql.Append("ColorPrint=?,");
            strSql.Append("MonoPrint=?,");
            strSql.Append("Scan=?,");
            strSql.Append("Fax=? ");
            strSql.Append("WHERE ConfigID=? ");

            // Six settings in SET order, then ConfigID for the WHERE placeholder.
            List<OdbcParameter> odbcParameterList = new List<OdbcParameter>
            {
                new OdbcParameter("?ColorCopy",configFunctionEntity.ColorCopy),
                new OdbcParameter("?MonoCopy",configFunctionEntity.MonoCopy),
                new OdbcParameter("?ColorPrint",configFunctionEntity.ColorPrint),
                new OdbcParameter("?MonoPrint",configFunctionEntity.MonoPrint),
                new OdbcParameter("?Scan",configFunctionEntity.Scan),
                new OdbcParameter("?Fax",configFunctionEntity.Fax),
                new OdbcParameter("?ConfigID",configFunctionEntity.ConfigID)
            };
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameterList.ToArray());
            }
        }

        /// <summary>
        /// 根据配置ID删除配置功能
        /// </summary>
        /// <param name="configID"></param>
        public void DeleteConfigFunctionByConfigID(int configID)
        {
            StringBuilder strSql = new StringBuilder();
            // Deletes the ConfigFunction row only; the ConfigMFPFunction row for the same ID is
            // deleted by its own method.
            strSql.Append("DELETE FROM ConfigFunction ");
            strSql.Append("WHERE ConfigID=? ");

            OdbcParameter odbcParameter = new OdbcParameter("?ConfigID", configID);
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), odbcParameter);
            }
        }
        #endregion
    }
}
