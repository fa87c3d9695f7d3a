/*
 * Reads and writes printer and printer-group rows through ODBC, and each public method opens its
 * own connection from OdbcHelper.ConnStr and disposes it when its statement finishes. Printer
 * methods reuse the inherited Select, InsertMySql, Update and Delete statement texts and the
 * inherited row mappers, while printer-group SQL is built inline here. Every read filters on
 * IsDeleted='N', and the single-row lookups return the first mapped row or null. Writes bind
 * values by position, so InitParameters and InitPrinterGroupParameters fix one parameter order
 * that each write method trims or reorders to match its own SQL.
 */
using System.Data.Odbc;
using System.Collections.Generic;
using System.Text;
using PrintControl.Common;
using PrintControl.DAL;
using PrintControl.Entity;
using System.Data;

namespace PrintControl.MySqlDAL
{
    /// <summary>
    /// 增删查改类
    /// 继承于PrintersSql
    /// 实现了IPrintersDAL接口
    /// </summary>
    public class PrintersDAL : PrintersSql, IPrintersDAL
    {
        /// <summary>
        /// 得到DataBase的自有实体类类型
        /// </summary>
        public List<PrintersEntity> GetPrinters()
        {
            // Starts from the inherited Select text and appends the WHERE clause directly, so that
            // text must end in a form that lets "WHERE" follow it as a separate word.
            StringBuilder strSql = new StringBuilder(Select);
            // Only rows whose IsDeleted is exactly 'N' come back; rows flagged with any other
            // value, or with NULL, fail the comparison and stay hidden from every read in this
            // class.
            strSql.Append("WHERE IsDeleted='N' ");
            List<PrintersEntity> EntityList = new List<PrintersEntity>();
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The reader is mapped inside the using block because it needs the connection
                // open; once the block ends the connection is disposed, and the list has already
                // been filled.
                OdbcDataReader sqlDR = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());
                EntityList = GetEntityFromDataReader(sqlDR);
            }
            return EntityList;
        }

        /// <summary>
        /// 获取所有打印机分组信息
        /// </summary>
        public List<PrinterGroupsEntity> GetPrinterGroups()
        {
            StringBuilder strSql = new StringBuilder();
            // The column order here fixes the ordinals 0 to 3 read in the loop below, so
            // reordering or extending the SELECT list means changing those GetInt32 and GetString
            // indexes to match.
            strSql.Append("SELECT PrinterGroupID,PrinterGroupName,PrinterType,IsDeleted ");
            strSql.Append("FROM PrinterGroup ");
            strSql.Append("WHERE IsDeleted='N' ");

            List<PrinterGroupsEntity> PrinterGroupList = new List<PrinterGroupsEntity>();

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sqlDR = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());

                // Each row becomes one PrinterGroupsEntity; when no rows match, the loop never
                // runs and the list stays empty.
                while (sqlDR.Read())
                {
                    PrinterGroupsEntity pge = new PrinterGroupsEntity();
                    // PrinterGroupID is read without a DBNull check, so a NULL id would make
                    // GetInt32 throw, while the three text columns fall back to string.Empty
                    // instead.
                    pge.PrinterGroupID = sqlDR.GetInt32(0);
                    pge.PrinterGroupName = sqlDR.IsDBNull(1) ? string.Empty : sqlDR.GetString(1);
                    pge.PrinterType = sqlDR.IsDBNull(2) ? string.Empty : sqlDR.GetString(2);
                    pge.IsDeleted = sqlDR.IsDBNull(3) ? string.Empty : sqlDR.GetString(3);

                    PrinterGroupList.Add(pge);
                }
            }
            // The list is created in this method, so an empty list rather than null comes back
            // when no live group exists.
            return PrinterGroupList;
        }

        /// <summary>
        /// 根据打印机ID得到打印机
        /// </summary>
        public PrintersEntity GetPrinterByID(int id)
        {
            // The same base query as GetPrinters, narrowed to one printer by a single positional
            // marker that the parameter below fills.
            StringBuilder strSql = new StringBuilder(Select);
            strSql.Append("WHERE IsDeleted='N' AND PrinterID=? ");
            // ODBC uses positional markers, so the value fills the '?' by position. The parameter
            // name itself is not used for binding.
            OdbcParameter p = new OdbcParameter("@PrinterID", id);

            List<PrintersEntity> EntityList = new List<PrintersEntity>();
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sqlDR = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), p);
                EntityList = GetEntityFromDataReader(sqlDR);
            }
            // A missing or soft-deleted printer yields null rather than an exception, so callers
            // must check; if several rows matched, only the first mapped one is returned.
            if (EntityList.Count == 0)
            {
                return null;
            }
            else
            {
                return EntityList[0];
            }
        }

        /// <summary>
        /// 根据打印机分组ID获取打印机分组的信息
        /// </summary>
        public PrinterGroupsEntity GetPrinterGroupByID(int printergroupid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ");
            strSql.Append("PrinterGroupID,PrinterGroupName,PrinterType,IsDeleted ");
            strSql.Append("FROM ");
            strSql.Append("PrinterGroup ");
            // The base SELECT is turned into a string and copied into a second builder before the
            // filter is added; the final text is the same as appending the WHERE clause to the
            // first builder.
            string strSql1 = strSql.ToString();

            StringBuilder strSql2 = new StringBuilder(strSql1);
            strSql2.Append("WHERE IsDeleted='N' AND PrinterGroupID=? ");

            OdbcParameter p = new OdbcParameter("@PrinterGroupID", printergroupid);

            List<PrinterGroupsEntity> EntityList = new List<PrinterGroupsEntity>();
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sqlDR = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql2.ToString(), p);
                // Mapping goes through the inherited GetPrinterGroupEntityFromDataReader rather
                // than the inline loop in GetPrinterGroups, so a change to the group column list
                // has to be kept in step with both.
                EntityList = GetPrinterGroupEntityFromDataReader(sqlDR);
            }

            // Null when the id does not exist or the group's IsDeleted is not 'N'.
            if (EntityList.Count == 0)
            {
                return null;
            }
            else
            {
                return EntityList[0];
            }
        }

        /// <summary>
        /// 根据打印机分组名称获取打印机分组的信息
        /// </summary>
        public PrinterGroupsEntity GetPrinterGroupByPrinterGroupName(string printergroupname)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ");
            strSql.Append("PrinterGroupID,PrinterGroupName,PrinterType,IsDeleted ");
            strSql.Append("FROM ");
            strSql.Append("PrinterGroup ");
            string strSql1 = strSql.ToString();

            StringBuilder strSql2 = new StringBuilder(strSql1);
            // The name is matched by equality; if several live groups share it, only the first row
            // read is returned below.
            strSql2.Append("WHERE IsDeleted='N' AND PrinterGroupName=? ");
            OdbcParameter p = new OdbcParameter("@PrinterGroupName", printergroupname);

            List<PrinterGroupsEntity> EntityList = new List<PrinterGroupsEntity>();
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sqlDR = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql2.ToString(), p);
                EntityList = GetPrinterGroupEntityFromDataReader(sqlDR);
            }

            // Null when no live group has this name.
            if (EntityList.Count == 0)
            {
                return null;
            }
            else
            {
                return EntityList[0];
            }
        }


        /// <summary>
        /// 根据IP得到打印机
        /// </summary>
        public PrintersEntity GetPrinterByPrinterIP(string printerIP)
        {
            StringBuilder strSql = new StringBuilder(Select);
            // If more than one live printer has this IP, the query has no ORDER BY, so which row
            // is read first and returned is not fixed.
            strSql.Append("WHERE IsDeleted='N' AND PrinterIP=? ");
            OdbcParameter p = new OdbcParameter("@PrinterIP", printerIP);

            List<PrintersEntity> EntityList = new List<PrintersEntity>();

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader sqlDR = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), p);
                EntityList = GetEntityFromDataReader(sqlDR);
            }

            // Null when no live printer has this IP.
            if (EntityList.Count == 0)
            {
                return null;
            }
            else
            {
                return EntityList[0];
            }
        }

        /// <summary>
        /// 增加一个新打印机
        /// </summary>
        public void InsertPrinter(PrintersEntity printersEntity)
        {
            // The column order in the inherited InsertMySql text must match the parameter list
            // built by InitParameters.
            StringBuilder strSql = new StringBuilder(InsertMySql);

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // InitParameters ends with PrinterID, which the INSERT does not use, so it is
                // dropped before binding the values by position.
                List<OdbcParameter> p = InitParameters(printersEntity);
                // Worked count: InitParameters builds 40 parameters, ServerID through Uda10 and
                // then PrinterID; removing the last one leaves 39, which must equal the number of
                // markers in InsertMySql.
                p.RemoveAt(p.Count - 1);
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), p.ToArray());
            }
        }

        /// <summary>
        /// 添加打印机分组信息
        /// </summary>
        /// <param name="printerGroupsEntity"></param>
        public void InsertPrinterGroup(PrinterGroupsEntity printerGroupsEntity)
        {
            StringBuilder strSql = new StringBuilder();
            // Inserts three columns and never supplies PrinterGroupID, so the new row's id comes
            // from the table's own definition and is not returned to the caller.
            strSql.Append("INSERT INTO ");
            strSql.Append("PrinterGroup ");
            strSql.Append("( ");
            strSql.Append("PrinterGroupName,PrinterType,IsDeleted");
            strSql.Append(") ");
            strSql.Append("VALUES ");
            strSql.Append("( ");
            strSql.Append("?,?,?");
            strSql.Append(") ");

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The parameter list starts with PrinterGroupID, which the INSERT does not use,
                // so it is dropped before binding the three values by position.
                List<OdbcParameter> p = InitPrinterGroupParameters(printerGroupsEntity);
                p.RemoveAt(0);
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), p.ToArray());
            }
        }

        /// <summary>
        /// 更新打印机
        /// </summary>
        public void UpdatePrinter(PrintersEntity printersEntity)
        {
            // All 40 values from InitParameters are bound by position, so the markers in the
            // inherited Update text must follow that order, with the marker for PrinterID last.
            StringBuilder strSql = new StringBuilder(Update);

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // Unlike InsertPrinter, nothing is removed from the list, so PrinterID is bound as
                // the fortieth value.
                List<OdbcParameter> p = InitParameters(printersEntity);
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), p.ToArray());
            }
        }

        /// <summary>
        /// 更新打印机分组信息
        /// </summary>
        /// <param name="printerGroupsEntity"></param>
        public void UpdatePrinterGroup(PrinterGroupsEntity printerGroupsEntity)
        {
            StringBuilder strSql = new StringBuilder();
            // All three non-key columns are written, so the entity must carry the current name and
            // type as well as any change; IsDeleted also comes from the entity, and any value
            // other than 'N' hides the group from the reads above.
            strSql.Append("UPDATE PrinterGroup SET ");
            strSql.Append("PrinterGroupName=?,");
            strSql.Append("PrinterType=?,");
            strSql.Append("IsDeleted=? ");
            // PrinterGroupID appears last in the SQL but first in the parameter list, so it is
            // moved to the end before positional binding.
            strSql.Append("WHERE PrinterGroupID=?");

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                List<OdbcParameter> p = InitPrinterGroupParameters(printerGroupsEntity);
                // Trace: [ID, Name, Type, IsDeleted] becomes [ID, Name, Type, IsDeleted, ID] after
                // Add and [Name, Type, IsDeleted, ID] after RemoveAt(0). Adding first matters,
                // because removing first would leave Name at index 0 and append Name instead of
                // the id.
                p.Add(p[0]);
                p.RemoveAt(0);
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), p.ToArray());
            }
        }

        /// <summary>
        /// 根据ID删除打印机
        /// </summary>
        public void DeletePrinter(int printerID)
        {
            // Binds a single value, so the inherited Delete text is expected to hold exactly one
            // marker, filled with printerID.
            StringBuilder strSql = new StringBuilder(Delete);
            OdbcParameter p = new OdbcParameter("@PrinterID", printerID);
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), p);
            }
        }


        /// <summary>
        /// 删除打印机分组信息
        /// </summary>
        /// <param name="printerGroupID"></param>
        public void DeletePrinterGroup(int printerGroupID)
        {
            StringBuilder strSql = new StringBuilder();
            // This is a physical DELETE that removes the group row, unlike an update that sets
            // IsDeleted and leaves the row in place.
            strSql.Append("DELETE FROM ");
            strSql.Append("PrinterGroup ");
            strSql.Append("WHERE ");
            strSql.Append("PrinterGroupID=? ");
            // Also stores this text in the inherited DeleteMySql member, so after a call that
            // member holds the PrinterGroup delete statement.
            DeleteMySql = strSql.ToString();

            OdbcParameter p = new OdbcParameter("@PrinterID", printerGroupID);
        

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The statement executed is the local builder's text, so DeleteMySql is not read
                // here.
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), p);
            }
        }

        /// <summary>
        /// Builds the group parameters in the order ID, Name, Type, IsDeleted; InsertPrinterGroup
        /// drops the first and UpdatePrinterGroup moves it to the end, so changing this order
        /// breaks both.
        /// </summary>
        private List<OdbcParameter> InitPrinterGroupParameters(PrinterGroupsEntity printerGroupsEntity)
        {
            List<OdbcParameter> parameters = new List<OdbcParameter>();
            parameters.Add(new OdbcParameter("@PrinterGroupID", printerGroupsEntity.PrinterGroupID));
            parameters.Add(new OdbcParameter("@PrinterGroupName", printerGroupsEntity.PrinterGroupName));
            parameters.Add(new OdbcParameter("@PrinterType", printerGroupsEntity.PrinterType));
            parameters.Add(new OdbcParameter("@IsDeleted", printerGroupsEntity.IsDeleted));

            return parameters;
        }

        /// <summary>
        /// 私有初始化SqlParameter的参数类数组
        /// </summary>
        private List<OdbcParameter> InitParameters(PrintersEntity printersEntity)
        {
            // The order of these adds is the positional contract for InsertMySql and Update;
            // adding, removing or moving a parameter requires matching changes in both statement
            // texts and in the RemoveAt call in InsertPrinter.
            List<OdbcParameter> parameters = new List<OdbcParameter>();
            parameters.Add(new OdbcParameter("@ServerID", printersEntity.ServerID));
            parameters.Add(new OdbcParameter("@PrinterName", printersEntity.PrinterName));
            parameters.Add(new OdbcParameter("@PrinterModel", printersEntity.PrinterModel));
            parameters.Add(new OdbcParameter("@PrinterDesc", printersEntity.PrinterDesc));
            parameters.Add(new OdbcParameter("@AddDate", printersEntity.AddDate));
            parameters.Add(new OdbcParameter("@UpdateDate", printersEntity.UpdateDate));
            parameters.Add(new OdbcParameter("@BeginDate", printersEntity.BeginDate));
            parameters.Add(new OdbcParameter("@TotalJobs", printersEntity.TotalJobs));
            parameters.Add(new OdbcParameter("@TotalPages", printersEntity.TotalPages));
            parameters.Add(new OdbcParameter("@TotalCost", printersEntity.TotalCost));
            parameters.Add(new OdbcParameter("@Color", printersEntity.Color));
            parameters.Add(new OdbcParameter("@IsMonitored", printersEntity.IsMonitored));
            parameters.Add(new OdbcParameter("@IsDeleted", printersEntity.IsDeleted));
            parameters.Add(new OdbcParameter("@ConfigID", printersEntity.ConfigID));
            parameters.Add(new OdbcParameter("@IsSaveImg", printersEntity.IsSaveImg));
            parameters.Add(new OdbcParameter("@IsSaveRaw", printersEntity.IsSaveRaw));
            parameters.Add(new OdbcParameter("@DPI", printersEntity.DPI));
            parameters.Add(new OdbcParameter("@IsManualAudit", printersEntity.IsManualAudit));
            parameters.Add(new OdbcParameter("@MFPSN", printersEntity.MFPSN));
            parameters.Add(new OdbcParameter("@IsCopyConfigFee", printersEntity.IsCopyConfigFee));
            parameters.Add(new OdbcParameter("@PrinterType", printersEntity.PrinterType));
            parameters.Add(new OdbcParameter("@PrinterIP", printersEntity.PrinterIP));
            parameters.Add(new OdbcParameter("@CardReaderURI", printersEntity.CardReaderURI));
            parameters.Add(new OdbcParameter("@CardReaderType", printersEntity.CardReaderType));
            parameters.Add(new OdbcParameter("@IsClientAudit", printersEntity.IsClientAudit));
            parameters.Add(new OdbcParameter("@IsCardAudit", printersEntity.IsCardAudit));
            parameters.Add(new OdbcParameter("@IsCardLogin", printersEntity.IsCardLogin));
            parameters.Add(new OdbcParameter("@IsFollowMe", printersEntity.IsFollowMe));
            parameters.Add(new OdbcParameter("@IsAudit", printersEntity.IsAudit));
            parameters.Add(new OdbcParameter("@Uda01", printersEntity.Uda01));
            parameters.Add(new OdbcParameter("@Uda02", printersEntity.Uda02));
            parameters.Add(new OdbcParameter("@Uda03", printersEntity.Uda03));
            parameters.Add(new OdbcParameter("@Uda04", printersEntity.Uda04));
            parameters.Add(new OdbcParameter("@Uda05", printersEntity.Uda05));
            parameters.Add(new OdbcParameter("@Uda06", printersEntity.Uda06));
            parameters.Add(new OdbcParameter("@Uda07", printersEntity.Uda07));
            parameters.Add(new OdbcParameter("@Uda08", printersEntity.Uda08));
            parameters.Add(new OdbcParameter("@Uda09", printersEntity.Uda09));
            parameters.Add(new OdbcParameter("@Uda10", printersEntity.Uda10));
            // PrinterID must stay last, because InsertPrinter removes the final entry on the
            // assumption that it is this one.
            parameters.Add(new OdbcParameter("@PrinterID", printersEntity.PrinterID));
              
            return parameters;
        }
    }
}
