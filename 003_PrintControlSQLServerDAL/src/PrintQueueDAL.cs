/*
 * Reads, adds, changes and deletes print-queue job rows in SQL Server for the data-access
 * interface this class implements. The SQL text comes from the inherited Select, Insert, Update
 * and Delete strings, and result rows become entities through the inherited
 * GetEntityFromDataReader. Each public method opens its own connection from SqlHelper.ConnStr
 * inside a using block, so the calls share no state and can be made in any order. Insert and
 * update send the full parameter set built by InitParameters, while SetQueueJobStatus runs its own
 * narrower UPDATE that touches only status and audit columns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PrintControl.DAL;
using PrintControl.Entity;
using System.Data.SqlClient;
using System.Data;

namespace PrintControl.SQLServerDAL
{
    /// <summary>
    /// Combines the inherited SQL text with the operations required by IPrintQueueDAL; no fields
    /// are kept between calls.
    /// </summary>
    public class PrintQueueDAL : PrintQueueSql, IPrintQueueDAL
    {
        public List<PrintQueueEntity> GetPrintQueue()
        {
            List<PrintQueueEntity> result;
            StringBuilder strSql = new StringBuilder(Select);
            // Sorting on SUBMIT_TIME descending puts the most recently submitted job first in the
            // returned list.
            strSql.Append("ORDER BY SUBMIT_TIME DESC");

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // The reader is consumed on the next line while the connection is still open;
                // moving that read outside the using block would mean reading after the connection
                // is disposed.
                SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());
                result = GetEntityFromDataReader(reader);
            }
            return result;
        }

        /// <summary>
        /// Returns null rather than throwing when no row has the given id; if several rows share
        /// the id, the ORDER BY makes the newest submission the one returned.
        /// </summary>
        public PrintQueueEntity GetPrintQueueByID(string queueID)
        {
            List<PrintQueueEntity> result;
            StringBuilder strSql = new StringBuilder(Select);
            strSql.Append("WHERE QUEUE_ID=@QUEUE_ID ");
            strSql.Append("ORDER BY SUBMIT_TIME DESC");
            // The id is passed as a parameter, not concatenated into the SQL, so its text cannot
            // change the statement.
            SqlParameter para = new SqlParameter("@QUEUE_ID", queueID);
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), para);
                result = GetEntityFromDataReader(reader);
            }
            if (result.Count == 0)
                return null;

            // Any further matching rows are discarded.
            return result[0];
        }

        public void UpdatePrintQueue(PrintQueueEntity printQueueEntity)
        {
            StringBuilder strSql = new StringBuilder(Update);
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // Update sends the same parameters as insert, including @QUEUE_ID, which the
                // inherited Update text can use to pick the row.
                List<SqlParameter> param = InitParameters(printQueueEntity);
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), param.ToArray());
            }
        }

        public void InsertPrintQueue(PrintQueueEntity printQueueEntity)
        {
            StringBuilder strSql = new StringBuilder(Insert);
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                List<SqlParameter> param = InitParameters(printQueueEntity);
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), param.ToArray());
            }
        }

        /// <summary>
        /// Remove PrintQueue
        /// </summary>
        public void DeletePrintQueueByID(string queueID)
        {
            StringBuilder strSql = new StringBuilder(Delete);
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                
                // A delete whose id matches no row changes nothing.
                SqlParameter para = new SqlParameter("@QUEUE_ID", queueID);
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), para);
            }
        }
        /// <summary>
        /// Changes only QUEUE_STATUS and the four audit columns of one job, leaving every other
        /// column as it was; an unknown queueId matches no row.
        /// </summary>
        public void SetQueueJobStatus(string queueId, string queueStatus, string auditBy, string auditIP, string auditNote)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE PRINTQUEUE SET QUEUE_STATUS=@QUEUE_STATUS,AUDIT_BY=@AUDIT_BY,AUDIT_IP=@AUDIT_IP,AUDIT_NOTES=@AUDIT_NOTES,AUDIT_DTTM=@AUDIT_DTTM");
            strSql.Append(" WHERE QUEUE_ID=@QUEUE_ID");

            // SqlClient binds these by name, so their order in the list does not need to follow
            // the placeholders in the statement.
            List<SqlParameter> param = new List<SqlParameter>
            {
                new SqlParameter("@QUEUE_STATUS",queueStatus),
                new SqlParameter("@AUDIT_BY",auditBy),
                new SqlParameter("@AUDIT_IP",auditIP),
                new SqlParameter("@AUDIT_NOTES",auditNote),
                new SqlParameter("@QUEUE_ID",queueId),
                new SqlParameter("@AUDIT_DTTM",DateTime.Now)
            };
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr)) {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), param.ToArray());
            }
        }
        /// <summary>
        /// Builds one named parameter per entity property, shared by insert and update; each name
        /// must match a placeholder in the inherited SQL text, and adding a column means adding its
        /// parameter here as well.
        /// </summary>
        private List<SqlParameter> InitParameters(PrintQueueEntity printQueueEntity)
        {
            List<SqlParameter> param = new List<SqlParameter> {
                new SqlParameter("@PRINT_SERVER", printQueueEntity.PRINT_SERVER),
                new SqlParameter("@JOB_ID", printQueueEntity.JOB_ID),
                new SqlParameter("@PRINTER_INDEX", printQueueEntity.PRINTER_INDEX),
                new SqlParameter("@PRINTERID", printQueueEntity.PRINTERID),
                new SqlParameter("@PRINTER_NAME", printQueueEntity.PRINTER_NAME),
                new SqlParameter("@COMPUTER", printQueueEntity.COMPUTER),
                new SqlParameter("@USERID", printQueueEntity.USERID),
                new SqlParameter("@USER_NAME", printQueueEntity.USER_NAME),
                new SqlParameter("@IP",printQueueEntity.IP),
                new SqlParameter("@MAC", printQueueEntity.MAC),
                new SqlParameter("@DOCUMENT_TITLE", printQueueEntity.DOCUMENT_TITLE),
                new SqlParameter("@TOTAL_PAGES", printQueueEntity.TOTAL_PAGES),
                new SqlParameter("@COPIES", printQueueEntity.COPIES),
                new SqlParameter("@NOTIFY_NAME", printQueueEntity.NOTIFY_NAME),
                new SqlParameter("@PRINT_PROCESSOR", printQueueEntity.PRINT_PROCESSOR),
                new SqlParameter("@DATA_TYPE", printQueueEntity.DATA_TYPE),
                new SqlParameter("@DRIVER_NAME", printQueueEntity.DRIVER_NAME),
                new SqlParameter("@SUBMIT_TIME", printQueueEntity.SUBMIT_TIME),
                new SqlParameter("@ORIENTATION", printQueueEntity.ORIENTATION),
                new SqlParameter("@PAPER_SIZE", printQueueEntity.PAPER_SIZE),
                new SqlParameter("@COLOR", printQueueEntity.COLOR),
                new SqlParameter("@DUPLEX", printQueueEntity.DUPLEX),
                new SqlParameter("@QUEUE_STATUS", printQueueEntity.QUEUE_STATUS),
                new SqlParameter("@ImgFileName", printQueueEntity.ImgFileName),
                new SqlParameter("@RawFileName", printQueueEntity.RawFileName),
                new SqlParameter("@AUDIT_BY", printQueueEntity.AUDIT_BY),
                new SqlParameter("@AUDIT_IP", printQueueEntity.AUDIT_IP),
                new SqlParameter("@AUDIT_NOTES", printQueueEntity.AUDIT_NOTES),
                new SqlParameter("@AUDIT_DTTM", printQueueEntity.AUDIT_DTTM),
                new SqlParameter("@Uda01", printQueueEntity.Uda01),
                new SqlParameter("@Uda02", printQueueEntity.Uda02),
                new SqlParameter("@Uda03", printQueueEntity.Uda03),
                new SqlParameter("@Uda04", printQueueEntity.Uda04),
                new SqlParameter("@Uda05", printQueueEntity.Uda05),
                new SqlParameter("@Uda06", printQueueEntity.Uda06),
                new SqlParameter("@Uda07", printQueueEntity.Uda07),
                new SqlParameter("@Uda08", printQueueEntity.Uda08),
                new SqlParameter("@Uda09", printQueueEntity.Uda09),
                new SqlParameter("@Uda10", printQueueEntity.Uda10),
                new SqlParameter("@PROJECT_ID", printQueueEntity.PROJECT_ID),
                new SqlParameter("@PROJECT_NAME", printQueueEntity.PROJECT_NAME),
                new SqlParameter("@QUEUE_ID", printQueueEntity.QUEUE_ID)
            };
            return param;
        }
    }
}
