/*
 * Reads and writes printers and printer groups in an Access database through OLE DB. Printer
 * statements start from the Select, Insert, Update and Delete texts inherited from PrintersSql,
 * while printer group statements are built inline here. Each method opens its own OleDbConnection
 * from OleDbHelper.ConnStr and runs one command through OleDbHelper. Rows are mapped to entities
 * while that connection is still open. Reads keep only rows whose IsDeleted is 'N'. Parameters
 * bind by position, so every parameter list follows the order of its placeholders.
 */
using System.Data;
using System.Data.Common;
using System.Text;
using PrintControl.DAL;
using PrintControl.Entity;
using System.Collections.Generic;
using System.Data.OleDb;

namespace PrintControl.AccessDAL
{
    /// <summary>
    /// 打印机信息数据访问类
    /// </summary>
    public class PrintersDAL : PrintersSql, IPrintersDAL
    {
        /// <summary>
        /// 获取所有未删除的打印机
        /// </summary>
        public List<PrintersEntity> GetPrinters()
        {
            // The WHERE clause is appended directly to the inherited Select text, so that text
            // must end where a WHERE can follow.
            StringBuilder strSql = new StringBuilder(Select);
            // Only rows whose IsDeleted is exactly 'N' are returned. Any other value, including
            // NULL, leaves the row out.
            strSql.Append("WHERE IsDeleted='N' ");
            List<PrintersEntity> printerList;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());
                // GetEntityFromDataReader maps the rows inside the using block, before the
                // connection is disposed.
                printerList = GetEntityFromDataReader(reader);
            }
            return printerList;
        }

        /// <summary>
        ///  获取所有打印机组
        /// </summary>
        public List<PrinterGroupsEntity> GetPrinterGroups()
        {
            // This uses the same soft-delete filter as printers. The reader ordinals are 0
            // PrinterGroupID, 1 PrinterGroupName, 2 PrinterType, 3 IsDeleted.
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT PrinterGroupID,PrinterGroupName,PrinterType,IsDeleted ");
            sb.Append("FROM PrinterGroup ");
            sb.Append("WHERE IsDeleted='N' ");

            List<PrinterGroupsEntity> printerGroupList = new List<PrinterGroupsEntity>();
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, sb.ToString());
                while (reader.Read())
                {
                    // PrinterGroupID must be non-null, because GetInt32 throws on DBNull. The
                    // three text columns turn NULL into string.Empty, so callers never see null in
                    // them.
                    PrinterGroupsEntity printerGroupsEntity = new PrinterGroupsEntity()
                    {
                        PrinterGroupID = reader.GetInt32(0),
                        PrinterGroupName = reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                        PrinterType = reader.IsDBNull(2) ? string.Empty : reader.GetString(2),
                        IsDeleted = reader.IsDBNull(3) ? string.Empty : reader.GetString(3)
                    };
                    printerGroupList.Add(printerGroupsEntity);
                }
            }
            return printerGroupList;
        }

        /// <summary>
        /// 根据指定的id获取实体
        /// </summary>
        public PrintersEntity GetPrinterByID(int id)
        {
            // The soft-delete filter is combined with the ID. A printer whose IsDeleted is not 'N'
            // is reported as not found even though its row still exists.
            StringBuilder strSql = new StringBuilder(Select);
            strSql.Append("WHERE IsDeleted='N' AND PrinterID=@PrinterID ");

            OleDbParameter parm = new OleDbParameter("@PrinterID", id);

            List<PrintersEntity> printerList;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), parm);
                printerList = GetEntityFromDataReader(reader);
            }

            // Only the first match is returned, and an empty list becomes null. For example, if ID
            // 7 exists with IsDeleted 'Y', the query returns no rows and the method returns null.
            if (printerList.Count != 0)
            {
                return printerList[0];
            }
            return null;
        }

        /// <summary>
        /// 根据指定的id获取打印机组实体
        /// </summary>
        public PrinterGroupsEntity GetPrinterGroupByID(int printergroupid)
        {
            // The column list is built once and then copied into strSql, where the filter is
            // added. It selects the same columns as GetPrinterGroups.
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append("PrinterGroupID,PrinterGroupName,PrinterType,IsDeleted ");
            sb.Append("FROM ");
            sb.Append("PrinterGroup ");
            StringBuilder strSql = new StringBuilder(sb.ToString());
            strSql.Append("WHERE IsDeleted='N' AND PrinterGroupID=@PrinterGroupID ");
            OleDbParameter parm = new OleDbParameter("@PrinterGroupID", printergroupid);

            List<PrinterGroupsEntity> printerGroupList;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), parm);
                // GetPrinterGroupEntityFromDataReader maps the rows here, instead of the inline
                // loop used by GetPrinterGroups.
                printerGroupList = GetPrinterGroupEntityFromDataReader(reader);
            }
            if (printerGroupList.Count != 0)
            {
                return printerGroupList[0];
            }
            return null;
        }

        /// <summary>
        /// 根据指定的 PrinterGroupName 获取打印机组实体
        /// </summary>
        public PrinterGroupsEntity GetPrinterGroupByPrinterGroupName(string printergroupname)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append("PrinterGroupID,PrinterGroupName,PrinterType,IsDeleted ");
            sb.Append("FROM ");
            sb.Append("PrinterGroup ");
            StringBuilder strSql = new StringBuilder(sb.ToString());
            // The name must match as the database compares text. If two live groups share a name,
            // the first row returned wins.
            strSql.Append("WHERE IsDeleted='N' AND PrinterGroupName=@PrinterGroupName ");
            OleDbParameter parm = new OleDbParameter("@PrinterGroupName", printergroupname);

            List<PrinterGroupsEntity> printerGroupList;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), parm);
                printerGroupList = GetPrinterGroupEntityFromDataReader(reader);
            }
            if (printerGroupList.Count != 0)
            {
                return printerGroupList[0];
            }
            return null;
        }

        /// <summary>
        /// 根据指定的打印机IP获取实体
        /// </summary>
        public PrintersEntity GetPrinterByPrinterIP(string printerIP)
        {
            StringBuilder strSql = new StringBuilder(Select);
            // The IP is compared as a stored string, so a value written differently does not
            // match. The first match is returned, or null if there is none.
            strSql.Append("WHERE IsDeleted='N' AND PrinterIP=@PrinterIP ");

            OleDbParameter parm = new OleDbParameter("@PrinterIP", printerIP);

            List<PrintersEntity> printerList;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader reader = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), parm);
                printerList = GetEntityFromDataReader(reader);
            }

            if (printerList.Count != 0)
            {
                return printerList[0];
            }
            return null;
        }

        /// <summary>
        /// 新增打印机对象
        /// </summary>
        public void InsertPrinter(PrintersEntity printersEntity)
        {
            // The inherited Insert text is paired with the list from InitParameters, whose order
            // must follow that text's placeholders.
            StringBuilder strSql = new StringBuilder(Insert);
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                List<OleDbParameter> parameters = InitParameters(printersEntity);
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parameters.ToArray());
            }
        }

        /// <summary>
        /// 新增打印机组对象
        /// </summary>
        public void InsertPrinterGroup(PrinterGroupsEntity printerGroupsEntity)
        {
            // PrinterGroupID is not in the column list, so the entity's PrinterGroupID is not
            // written here.
            StringBuilder sb = new StringBuilder();
            sb.Append("INSERT INTO ");
            sb.Append("PrinterGroup ");
            sb.Append("( ");
            sb.Append("PrinterGroupName,PrinterType,IsDeleted");
            sb.Append(") ");
            sb.Append("VALUES ");
            sb.Append("( ");
            sb.Append("@PrinterGroupName,@PrinterType,@IsDeleted");
            sb.Append(") ");
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // Binding is by position, so the first three entries of InitPrinterGroupParameters
                // fill the three VALUES placeholders in order: name, type, IsDeleted. The caller
                // sets IsDeleted. A group inserted with a value other than 'N' will not appear in
                // any read in this class.
                List<OleDbParameter> parameters = InitPrinterGroupParameters(printerGroupsEntity);
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, sb.ToString(), parameters.ToArray());
            }
        }

        /// <summary>
        /// 更新打印机对象
        /// </summary>
        public void UpdatePrinter(PrintersEntity printersEntity)
        {
            // Update reuses the same parameter list as InsertPrinter. Both inherited texts must
            // therefore place their placeholders in the order InitParameters builds them.
            StringBuilder strSql = new StringBuilder(Update);
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                List<OleDbParameter> parameters = InitParameters(printersEntity);
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parameters.ToArray());
            }
        }

        /// <summary>
        /// 更新打印机组对象
        /// </summary>
        public void UpdatePrinterGroup(PrinterGroupsEntity printerGroupsEntity)
        {
            // All three columns are rewritten, including IsDeleted. Setting it to anything other
            // than 'N' here hides the group from every read in this class.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE PrinterGroup SET ");
            strSql.Append("PrinterGroupName=@PrinterGroupName,");
            strSql.Append("PrinterType=@PrinterType,");
            strSql.Append("IsDeleted=@IsDeleted ");
            strSql.Append("WHERE PrinterGroupID=@PrinterGroupID");
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // The four parameters bind in order: name, type and IsDeleted fill the SET
                // placeholders, and PrinterGroupID fills the WHERE placeholder last.
                List<OleDbParameter> parameters = InitPrinterGroupParameters(printerGroupsEntity);
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parameters.ToArray());
            }
        }

        /// <summary>
        /// 根据打印机ID删除打印机
        /// </summary>
        /// <param name="printerID">打印机ID</param>
        public void DeletePrinter(int printerID)
        {
            StringBuilder strSql = new StringBuilder(Delete);

            // The single parameter binds to the first placeholder of the inherited Delete text,
            // whatever that placeholder is named.
            OleDbParameter parm = new OleDbParameter("@PrinterID", printerID);

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parm);
            }
        }

        /// <summary>
        /// 根据指定的打印机组ID删除打印机组
        /// </summary>
        public void DeletePrinterGroup(int printerGroupID)
        {
            // This issues a real DELETE instead of setting IsDeleted, so the row is removed rather
            // than hidden.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM ");
            strSql.Append("PrinterGroup ");
            strSql.Append("WHERE ");
            // The ? marks a positional placeholder, so the parameter's name, @PrinterID below,
            // does not need to match anything.
            strSql.Append("PrinterGroupID=? ");
            // The statement text is kept in the inherited DeleteMySql member before it runs.
            // strsql refers to the same builder, so the command runs exactly this text.
            DeleteMySql = strSql.ToString();
            StringBuilder strsql = strSql;
            OleDbParameter parm = new OleDbParameter("@PrinterID", printerGroupID);
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strsql.ToString(), parm);
            }
        }

        #region private method

        /// <summary>
        /// 初始化打印机组参数
        /// </summary>
        /// <param name="printerGroupsEntity">PrinterGroupsEntity</param>
        /// <returns>OleDbParameter List</returns>
        private List<OleDbParameter> InitPrinterGroupParameters(PrinterGroupsEntity printerGroupsEntity)
        {
            // The order fits UpdatePrinterGroup: the three SET values come first and the key last.
            // A new list is built on each call, so no parameter object is shared between commands.
            List<OleDbParameter> parameters = new List<OleDbParameter>(){
                new OleDbParameter("@PrinterGroupName",printerGroupsEntity.PrinterGroupName){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@PrinterType",printerGroupsEntity.PrinterType){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@IsDeleted",printerGroupsEntity.IsDeleted){OleDbType=OleDbType.VarWChar},
                new OleDbParameter("@PrinterGroupID",printerGroupsEntity.PrinterGroupID){OleDbType=OleDbType.VarWChar},
            };

            return parameters;
        }

        /// <summary>
        /// 初始化参数
        /// </summary>
        /// <param name="printersEntity">PrintersEntity</param>
        /// <returns>OleDbParameter List</returns>
        private List<OleDbParameter> InitParameters(PrintersEntity printersEntity)
        {

            // The list holds 40 parameters: 39 column values followed by PrinterID. Each value's
            // position in the list, not its name, decides which column receives it. Adding a field
            // therefore means placing it at the matching position in both the Insert and Update
            // texts. Counts and totals are sent as Double, dates as Date, IDs, DPI and ConfigID as
            // Numeric, and flags and text as VarWChar.
            List<OleDbParameter> parameters = new List<OleDbParameter>(){
new OleDbParameter("@ServerID",printersEntity.ServerID){OleDbType=OleDbType.Numeric},
new OleDbParameter("@PrinterName",printersEntity.PrinterName){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@PrinterModel",printersEntity.PrinterModel){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@PrinterDesc",printersEntity.PrinterDesc){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@AddDate",printersEntity.AddDate){OleDbType=OleDbType.Date},
new OleDbParameter("@UpdateDate",printersEntity.UpdateDate){OleDbType=OleDbType.Date},
new OleDbParameter("@BeginDate",printersEntity.BeginDate){OleDbType=OleDbType.Date},
new OleDbParameter("@TotalJobs",printersEntity.TotalJobs){OleDbType=OleDbType.Double},
new OleDbParameter("@TotalPages",printersEntity.TotalPages){OleDbType=OleDbType.Double},
new OleDbParameter("@TotalCost",printersEntity.TotalCost){OleDbType=OleDbType.Double},
new OleDbParameter("@Color",printersEntity.Color){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@IsMonitored",printersEntity.IsMonitored){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@IsDeleted",printersEntity.IsDeleted){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@ConfigID",printersEntity.ConfigID){OleDbType=OleDbType.Numeric},
new OleDbParameter("@IsSaveImg",printersEntity.IsSaveImg){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@IsSaveRaw",printersEntity.IsSaveRaw){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@DPI",printersEntity.DPI){OleDbType=OleDbType.Numeric},
new OleDbParameter("@IsManualAudit",printersEntity.IsManualAudit){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@MFPSN",printersEntity.MFPSN){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@IsCopyConfigFee",printersEntity.IsCopyConfigFee){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@PrinterType",printersEntity.PrinterType){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@PrinterIP",printersEntity.PrinterIP){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@CardReaderURI",printersEntity.CardReaderURI){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@CardReaderType",printersEntity.CardReaderType){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@IsClientAudit",printersEntity.IsClientAudit){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@IsCardAudit",printersEntity.IsCardAudit){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@IsCardLogin",printersEntity.IsCardLogin){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@IsFollowMe",printersEntity.IsFollowMe){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@IsAudit",printersEntity.IsAudit){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@Uda01",printersEntity.Uda01){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@Uda02",printersEntity.Uda02){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@Uda03",printersEntity.Uda03){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@Uda04",printersEntity.Uda04){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@Uda05",printersEntity.Uda05){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@Uda06",printersEntity.Uda06){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@Uda07",printersEntity.Uda07){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@Uda08",printersEntity.Uda08){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@Uda09",printersEntity.Uda09){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@Uda10",printersEntity.Uda10){OleDbType=OleDbType.VarWChar},
new OleDbParameter("@PrinterID",printersEntity.PrinterID){OleDbType=OleDbType.Numeric}
        };

            // The caller owns the returned list and passes it to ExecuteNonQuery as an array.
            return parameters;
        }
        #endregion
    }
}
