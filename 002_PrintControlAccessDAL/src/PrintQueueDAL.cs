/*
 * Provides the OleDb data access for print-queue rows: this class supplies connections and
 * parameters, while the SQL text and the mapping from reader to entity come from the PrintQueueSql
 * base class. Both reads return entities ordered by SUBMIT_TIME, newest first. Insert and update
 * share one parameter list whose order has to match the placeholders of the inherited statements.
 * Every method creates a fresh connection from OleDbHelper.ConnStr inside a using block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Data;
using PrintControl.Entity;
using PrintControl.DAL;

namespace PrintControl.AccessDAL
{
    /// <summary>
    /// Inherits the Select, Update, Insert and Delete strings and GetEntityFromDataReader, and
    /// holds no fields of its own.
    /// </summary>
    public class PrintQueueDAL : PrintControl.DAL.PrintQueueSql, PrintControl.DAL.IPrintQueueDAL
    {
        /// <summary>
        /// 获取全部队列
        /// </summary>
        public List<PrintQueueEntity> GetPrintQueue()
        {
            // ORDER BY is appended straight after Select with no space added, so the inherited
            // text has to end in whitespace. No filter is applied, so every queued job is
            // returned.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(Select);
            strSql.Append("ORDER BY SUBMIT_TIME DESC");
            List<PrintQueueEntity> list;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());
                list = GetEntityFromDataReader(dr);
            }
            return list;
        }

        /// <summary>
        /// 按QueueID获取队列
        /// </summary>
        public PrintQueueEntity GetPrintQueueByID(string queueID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(Select);
            // The appended WHERE forms valid SQL only if Select ends without a WHERE clause of its
            // own.
            strSql.Append("WHERE QUEUE_ID=@QUEUE_ID ");
            strSql.Append("ORDER BY SUBMIT_TIME DESC");

            OleDbParameter parameter = new OleDbParameter("@QUEUE_ID", queueID);

            List<PrintQueueEntity> list;
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbDataReader dr = OleDbHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), parameter);
                list = GetEntityFromDataReader(dr);
            }

            // The list is cut down to its first entry, which is the most recent by SUBMIT_TIME if
            // several rows share the ID. No match yields null rather than an exception.
            if (list.Count != 0)
            {
                return list[0];
            }
            else
            {
                return null;
            }
        }

        public void UpdatePrintQueue(PrintQueueEntity printQueueEntity)
        {
            // Rewrites every column bound by InitParameters from the entity, so a partially filled
            // entity overwrites stored values. SetQueueJobStatus is the narrower path for changing
            // only status and audit fields.
            StringBuilder strSql = new StringBuilder(Update);
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                List<OleDbParameter> parameterList = InitParameters(printQueueEntity);
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parameterList.ToArray());
            }
        }

        public void InsertPrintQueue(PrintQueueEntity printQueueEntity)
        {
            // Shares InitParameters with the update, so the inherited Insert text must list its
            // placeholders in that same order, with QUEUE_ID last. The queue ID comes from the
            // caller rather than being generated here.
            StringBuilder strSql = new StringBuilder(Insert);
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                List<OleDbParameter> parameterList = InitParameters(printQueueEntity);
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parameterList.ToArray());
            }
        }

        public void DeletePrintQueueByID(string queueID)
        {
            StringBuilder strSql = new StringBuilder(Delete);
            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                // Delete is bound with this one parameter alone, so its only placeholder must be
                // the queue ID.
                OleDbParameter parameter = new OleDbParameter("@QUEUE_ID", queueID);
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parameter);
            }
        }

        /// <summary>
        /// 设置部分审核状态
        /// </summary>
        public void SetQueueJobStatus(string queueId, string queueStatus, string auditBy, string auditIP, string auditNote)
        {
            // Changes only the status and the four audit columns and leaves the job details
            // untouched. AUDIT_DTTM is stamped with the local clock of the machine running this
            // code at call time, not taken from a caller value.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE PRINTQUEUE SET QUEUE_STATUS=@QUEUE_STATUS,AUDIT_BY=@AUDIT_BY,AUDIT_IP=@AUDIT_IP,AUDIT_NOTES=@AUDIT_NOTES,AUDIT_DTTM=@AUDIT_DTTM");
            strSql.Append(" WHERE QUEUE_ID=@QUEUE_ID");

            // The order follows the SET list and then the WHERE clause, which is how OleDb binds
            // them, so QUEUE_ID must stay last.
            List<OleDbParameter> parameterList = new List<OleDbParameter>()
            {
                new OleDbParameter("@QUEUE_STATUS", queueStatus),
                new OleDbParameter("@AUDIT_BY", auditBy),
                new OleDbParameter("@AUDIT_IP", auditIP),
                new OleDbParameter("@AUDIT_NOTES", auditNote),
                new OleDbParameter("@AUDIT_DTTM", OleDbType.Date) { Value = System.DateTime.Now },
                new OleDbParameter("@QUEUE_ID",queueId)
            };

            using (OleDbConnection conn = new OleDbConnection(OleDbHelper.ConnStr))
            {
                OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parameterList.ToArray());
            }
        }

        /// <summary>
        /// 初始化参数
        /// </summary>
        private List<OleDbParameter> InitParameters(PrintQueueEntity printQueueEntity)
        {
            // Only SUBMIT_TIME and AUDIT_DTTM get an explicit Date type; every other parameter
            // takes its OleDb type from the runtime type of its value. QUEUE_ID is placed last so
            // it can bind to a trailing WHERE QUEUE_ID placeholder in the update. A null property
            // leaves its parameter with no value.
            List<OleDbParameter> parameterList = new List<OleDbParameter>()
            {
                new OleDbParameter("@PRINT_SERVER",printQueueEntity.PRINT_SERVER),
                new OleDbParameter("@JOB_ID",printQueueEntity.JOB_ID),
                new OleDbParameter("@PRINTER_INDEX",printQueueEntity.PRINTER_INDEX),
                new OleDbParameter("@PRINTERID", printQueueEntity.PRINTERID),
                new OleDbParameter("@PRINTER_NAME", printQueueEntity.PRINTER_NAME),
                new OleDbParameter("@COMPUTER", printQueueEntity.COMPUTER),
                new OleDbParameter("@USERID", printQueueEntity.USERID),
                new OleDbParameter("@USER_NAME", printQueueEntity.USER_NAME),
                new OleDbParameter("@IP", printQueueEntity.IP),
                new OleDbParameter("@MAC", printQueueEntity.MAC),
                new OleDbParameter("@DOCUMENT_TITLE", printQueueEntity.DOCUMENT_TITLE),
                new OleDbParameter("@TOTAL_PAGES", printQueueEntity.TOTAL_PAGES),
                new OleDbParameter("@COPIES", printQueueEntity.COPIES),
                new OleDbParameter("@NOTIFY_NAME", printQueueEntity.NOTIFY_NAME),
                new OleDbParameter("@PRINT_PROCESSOR", printQueueEntity.PRINT_PROCESSOR),
                new OleDbParameter("@DATA_TYPE", printQueueEntity.DATA_TYPE),
                new OleDbParameter("@DRIVER_NAME", printQueueEntity.DRIVER_NAME),
                new OleDbParameter("@SUBMIT_TIME", printQueueEntity.SUBMIT_TIME) { OleDbType = OleDbType.Date },
                new OleDbParameter("@ORIENTATION", printQueueEntity.ORIENTATION),
                new OleDbParameter("@PAPER_SIZE", printQueueEntity.PAPER_SIZE),
                new OleDbParameter("@COLOR", printQueueEntity.COLOR),
                new OleDbParameter("@DUPLEX", printQueueEntity.DUPLEX),
                new OleDbParameter("@QUEUE_STATUS", printQueueEntity.QUEUE_STATUS),
                new OleDbParameter("@ImgFileName",printQueueEntity.ImgFileName),
                new OleDbParameter("@RawFileName",printQueueEntity.RawFileName),
                new OleDbParameter("@AUDIT_BY", printQueueEntity.AUDIT_BY),
                new OleDbParameter("@AUDIT_IP",printQueueEntity.AUDIT_IP),
                new OleDbParameter("@AUDIT_NOTES",printQueueEntity.AUDIT_NOTES),
                new OleDbParameter("@AUDIT_DTTM",printQueueEntity.AUDIT_DTTM) { OleDbType = OleDbType.Date },

                new OleDbParameter("@Uda01",printQueueEntity.Uda01),
                new OleDbParameter("@Uda02",printQueueEntity.Uda02),
                new OleDbParameter("@Uda03",printQueueEntity.Uda03),
                new OleDbParameter("@Uda04",printQueueEntity.Uda04),
                new OleDbParameter("@Uda05",printQueueEntity.Uda05),
                new OleDbParameter("@Uda06",printQueueEntity.Uda06),
                new OleDbParameter("@Uda07",printQueueEntity.Uda07),
                new OleDbParameter("@Uda08",printQueueEntity.Uda08),
                new OleDbParameter("@Uda09",printQueueEntity.Uda09),
                new OleDbParameter("@Uda10",printQueueEntity.Uda10),

                 new OleDbParameter("@PROJECT_ID",printQueueEntity.PROJECT_ID),
                new OleDbParameter("@PROJECT_NAME", printQueueEntity.PROJECT_NAME),

                new OleDbParameter("@QUEUE_ID",printQueueEntity.QUEUE_ID)
            };
            // A new list is built on each call, so the same parameter objects are never attached
            // to two commands.
            return parameterList;
        }
    }
}
