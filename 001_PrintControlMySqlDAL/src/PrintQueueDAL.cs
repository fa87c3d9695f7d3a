/*
 * Reads and writes print queue rows through ODBC, opening a new connection for each call and
 * keeping no state between calls. Each method takes inherited SQL text, appends any WHERE or ORDER
 * BY clause, and hands the text and an OdbcParameter array to OdbcHelper. Reads are turned into
 * entities by the inherited GetEntityFromDataReader while the connection is still open. Inserts
 * and updates share one parameter builder, so both statements must take their placeholders in the
 * order it adds them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Odbc;
using PrintControl.DAL;
using PrintControl.Entity;

namespace PrintControl.MySqlDAL
{
    /// <summary>
    /// Implements IPrintQueueDAL on top of PrintQueueSql, whose Select, InsertMySql, UpdateMySql,
    /// DeleteMySql and GetEntityFromDataReader members it uses unqualified.
    /// </summary>
    public class PrintQueueDAL : PrintQueueSql, IPrintQueueDAL
    {
        #region Public Methods

        /// <summary>
        /// Returns every queue row with no filter, newest SUBMIT_TIME first.
        /// </summary>
        public List<PrintQueueEntity> GetPrintQueue()
        {
            StringBuilder strSqlBud = new StringBuilder(Select);

            // Appended straight onto Select with no separator, so the inherited Select text has to
            // end in whitespace for the ORDER BY to parse.
            strSqlBud.Append("ORDER BY SUBMIT_TIME DESC");

            List<PrintQueueEntity> list;

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                // The reader is mapped inside the using block because disposing the connection at
                // its end also closes the reader, so the rows must be read before then.
                OdbcDataReader dr = OdbcHelper.ExecuteReader(conn, CommandType.Text, strSqlBud.ToString());
                list = GetEntityFromDataReader(dr);
            }

            return list;
        }

        public PrintQueueEntity GetPrintQueueByID(string queueID)
        {
            StringBuilder strSqlBud = new StringBuilder(Select);

            // The trailing space keeps the WHERE clause apart from the ORDER BY appended next.
            strSqlBud.Append("WHERE QUEUE_ID=?QUEUE_ID ");
            strSqlBud.Append("ORDER BY SUBMIT_TIME DESC");


            // The ODBC provider binds parameters by position, not by the name given here, so this
            // one value fills the single placeholder in the statement.
            OdbcParameter param = new OdbcParameter("?QUEUE_ID", queueID);

            List<PrintQueueEntity> list;
            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcDataReader dr =
                    OdbcHelper.ExecuteReader(conn, CommandType.Text, strSqlBud.ToString(), new OdbcParameter[] { param });
                list = GetEntityFromDataReader(dr);
            }

            // Returns the first mapped row, or null when nothing matches; because rows come newest
            // first, a duplicated QUEUE_ID yields the latest submission.
            if (list.Count != 0)
            {
                return list[0];
            }

            return null;
        }

        /// <summary>
        /// Writes every field of the entity through UpdateMySql; the target row is picked by
        /// QUEUE_ID, which InitParameters adds last so that it meets a trailing WHERE placeholder.
        /// </summary>
        public void UpdatePrintQueue(PrintQueueEntity printQueueEntity)
        {

            StringBuilder strSqlBud = new StringBuilder(UpdateMySql);

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                List<OdbcParameter> param = InitParameters(printQueueEntity);
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSqlBud.ToString(), param.ToArray());
            }
        }

        /// <summary>
        /// Uses the same parameter list as the update, so InsertMySql must take the placeholders in
        /// the identical order, QUEUE_ID included as the last value.
        /// </summary>
        public void InsertPrintQueue(PrintQueueEntity printQueueEntity)
        {
            StringBuilder strSqlBud = new StringBuilder(InsertMySql);

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                List<OdbcParameter> param = InitParameters(printQueueEntity);
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSqlBud.ToString(), param.ToArray());
            }
        }

        /// <summary>
        /// Passes queueID as the only positional value for the inherited DeleteMySql text.
        /// </summary>
        public void DeletePrintQueueByID(string queueID)
        {
            StringBuilder strSqlBud = new StringBuilder(DeleteMySql);

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {

                OdbcParameter param = new OdbcParameter("?QUEUE_ID", queueID);
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSqlBud.ToString(), new OdbcParameter[] { param });
            }

        }

        /// <summary>
        /// Changes only the status and audit columns of one row and leaves the other job fields as
        /// stored.
        /// </summary>
        public void SetQueueJobStatus(string queueId, string queueStatus, string auditBy, string auditIP, string auditNote)
        {
            StringBuilder strSqlBud = new StringBuilder();
            strSqlBud.Append("UPDATE PRINTQUEUE SET QUEUE_STATUS=?QUEUE_STATUS,AUDIT_BY=?AUDIT_BY,AUDIT_IP=?AUDIT_IP,AUDIT_NOTES=?AUDIT_NOTES,AUDIT_DTTM=?AUDIT_DTTM");
            strSqlBud.Append(" WHERE QUEUE_ID=?QUEUE_ID");


            // Added in the same order as the placeholders in the statement above, ending with
            // QUEUE_ID for the WHERE clause; reordering either side would bind values to the wrong
            // columns.
            List<OdbcParameter> parameters = new List<OdbcParameter>();
            parameters.Add(new OdbcParameter("?QUEUE_STATUS", queueStatus));
            parameters.Add(new OdbcParameter("?AUDIT_BY", auditBy));
            parameters.Add(new OdbcParameter("?AUDIT_IP", auditIP));
            parameters.Add(new OdbcParameter("?AUDIT_NOTES", auditNote));
            // The audit time comes from the calling machine's local clock, not from the database
            // server.
            parameters.Add(new OdbcParameter("?AUDIT_DTTM", DateTime.Now));
            parameters.Add(new OdbcParameter("?QUEUE_ID", queueId));

            using (OdbcConnection conn = new OdbcConnection(OdbcHelper.ConnStr))
            {
                OdbcHelper.ExecuteNonQuery(conn, CommandType.Text, strSqlBud.ToString(), parameters.ToArray());
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds one parameter per entity field in a fixed sequence that both InsertMySql and
        /// UpdateMySql depend on, since ODBC matches values to placeholders by position. Adding or
        /// moving a field means changing both SQL texts to match. For example, QUEUE_STATUS is the
        /// 23rd value added, so it must meet the 23rd placeholder in each statement.
        /// </summary>
        private List<OdbcParameter> InitParameters(PrintQueueEntity printQueueEntity)
        {
            List<OdbcParameter> list = new List<OdbcParameter>();

            list.Add(new OdbcParameter("?PRINT_SERVER", printQueueEntity.PRINT_SERVER));
            list.Add(new OdbcParameter("?JOB_ID", printQueueEntity.JOB_ID));
            list.Add(new OdbcParameter("?PRINTER_INDEX", printQueueEntity.PRINTER_INDEX));
            list.Add(new OdbcParameter("?PRINTERID", printQueueEntity.PRINTERID));
            list.Add(new OdbcParameter("?PRINTER_NAME", printQueueEntity.PRINTER_NAME));
            list.Add(new OdbcParameter("?COMPUTER", printQueueEntity.COMPUTER));
            list.Add(new OdbcParameter("?USERID", printQueueEntity.USERID));
            list.Add(new OdbcParameter("?USER_NAME", printQueueEntity.USER_NAME));
            list.Add(new OdbcParameter("?IP", printQueueEntity.IP));
            list.Add(new OdbcParameter("?MAC", printQueueEntity.MAC));
            list.Add(new OdbcParameter("?DOCUMENT_TITLE", printQueueEntity.DOCUMENT_TITLE));
            list.Add(new OdbcParameter("?TOTAL_PAGES", printQueueEntity.TOTAL_PAGES));
            list.Add(new OdbcParameter("?COPIES", printQueueEntity.COPIES));
            list.Add(new OdbcParameter("?NOTIFY_NAME", printQueueEntity.NOTIFY_NAME));
            list.Add(new OdbcParameter("?PRINT_PROCESSOR", printQueueEntity.PRINT_PROCESSOR));
            list.Add(new OdbcParameter("?DATA_TYPE", printQueueEntity.DATA_TYPE));
            list.Add(new OdbcParameter("?DRIVER_NAME", printQueueEntity.DRIVER_NAME));
            list.Add(new OdbcParameter("?SUBMIT_TIME", printQueueEntity.SUBMIT_TIME));
            list.Add(new OdbcParameter("?ORIENTATION", printQueueEntity.ORIENTATION));
            list.Add(new OdbcParameter("?PAPER_SIZE", printQueueEntity.PAPER_SIZE));
            list.Add(new OdbcParameter("?COLOR", printQueueEntity.COLOR));
            list.Add(new OdbcParameter("?DUPLEX", printQueueEntity.DUPLEX));
            list.Add(new OdbcParameter("?QUEUE_STATUS", printQueueEntity.QUEUE_STATUS));
            list.Add(new OdbcParameter("?ImgFileName", printQueueEntity.ImgFileName));
            list.Add(new OdbcParameter("?RawFileName", printQueueEntity.RawFileName));
            list.Add(new OdbcParameter("?AUDIT_BY", printQueueEntity.AUDIT_BY));
            list.Add(new OdbcParameter("?AUDIT_IP", printQueueEntity.AUDIT_IP));
            list.Add(new OdbcParameter("?AUDIT_NOTES", printQueueEntity.AUDIT_NOTES));
            list.Add(new OdbcParameter("?AUDIT_DTTM", printQueueEntity.AUDIT_DTTM));
            list.Add(new OdbcParameter("?Uda01", printQueueEntity.Uda01));
            list.Add(new OdbcParameter("?Uda02", printQueueEntity.Uda02));
            list.Add(new OdbcParameter("?Uda03", printQueueEntity.Uda03));
            list.Add(new OdbcParameter("?Uda04", printQueueEntity.Uda04));
            list.Add(new OdbcParameter("?Uda05", printQueueEntity.Uda05));
            list.Add(new OdbcParameter("?Uda06", printQueueEntity.Uda06));
            list.Add(new OdbcParameter("?Uda07", printQueueEntity.Uda07));
            list.Add(new OdbcParameter("?Uda08", printQueueEntity.Uda08));
            list.Add(new OdbcParameter("?Uda09", printQueueEntity.Uda09));
            list.Add(new OdbcParameter("?Uda10", printQueueEntity.Uda10));
            list.Add(new OdbcParameter("?PROJECT_ID", printQueueEntity.PROJECT_ID));
            list.Add(new OdbcParameter("?PROJECT_NAME", printQueueEntity.PROJECT_NAME));
            // QUEUE_ID goes last, as the 42nd value, to line up with the WHERE placeholder at the
            // end of an update statement.
            list.Add(new OdbcParameter("?QUEUE_ID", printQueueEntity.QUEUE_ID));

            return list;
        }

        #endregion
    }
}
