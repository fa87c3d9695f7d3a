/*
 * Reads and writes two lookup tables in SQL Server, one mapping user names to cost centers and one
 * mapping printer names to cost centers. Each method builds its SQL text in a StringBuilder, opens
 * a new SqlConnection from SqlHelper.ConnStr inside a using block and runs it through SqlHelper,
 * so calls share no state beyond the connection string. The two Create methods build the tables
 * only when they are absent, so they can be called before the get, insert and update methods
 * without risk of a second CREATE. Lookups return null or an empty list when nothing matches, and
 * updates give callers no row count.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PrintControl.DAL;
using PrintControl.Entity;

namespace PrintControl.SQLServerDAL
{
    /// <summary>
    /// Implements IAgentDAL with a get-all, get-by-name, insert and update method for each of the
    /// two tables, plus one create-table method for each.
    /// </summary>
    public  class AgentDAL:IAgentDAL
    {
        /// <summary>
        /// Get all of the user cost center.
        /// </summary>
        /// <returns></returns>
        public List<UserCostCenterEntity> GetUserCostCenter()
        {
            // The SELECT list order matters: the reader below maps ordinal 0 to UserName and
            // ordinal 1 to CostCenter, so reordering these columns would swap the values.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ");
            strSql.Append("UserName,CostCenter ");
            strSql.Append("FROM ");
            strSql.Append("UserCostCenter ");

            List<UserCostCenterEntity> entities = new List<UserCostCenterEntity>();

            // The connection lives only for this call; the using block disposes it once every row
            // has been copied into the list.
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dataReader = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());

                // Each Read advances one row, so a table holding (u1, CC1) and (u2, CC2) yields a
                // list of two entities in the order the server returns them.
                while (dataReader.Read())
                {
                    entities.Add(new UserCostCenterEntity
                    {
                        UserName=dataReader.GetString(0),
                        CostCenter=dataReader.GetString(1)
                    });
                }
            }
            // With no rows the loop never runs and an empty list, not null, is returned.
            return entities;
        }

        /// <summary>
        /// Get user cost center by user's name.
        /// </summary>
        /// <param name="userName">user name.</param>
        /// <returns></returns>
        public UserCostCenterEntity GetUserCostCenter(string userName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ");
            strSql.Append("UserName,CostCenter ");
            strSql.Append("FROM ");
            strSql.Append("UserCostCenter ");
            strSql.Append("WHERE ");
            // The name is bound through @UserName rather than pasted into the text, so its
            // characters never change the SQL itself.
            strSql.Append("UserName=@UserName ");

            SqlParameter parameter1 = new SqlParameter("@UserName", userName);

            // Stays null when no row matches, which is how callers see that the user has no cost
            // center.
            UserCostCenterEntity entity = null;

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dataReader = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(),parameter1);

                // Only the first row is read; the created table has no key on UserName, so if
                // duplicates exist the row returned is whichever the server yields first.
                if (dataReader.Read())
                {
                    entity = new UserCostCenterEntity
                    {
                        UserName = dataReader.GetString(0),
                        CostCenter = dataReader.GetString(1)
                    };
                }
            }
            return entity;
        }

        /// <summary>
        /// Insert user cost center.
        /// </summary>
        /// <param name="userCostCenterEntity">cost center entity.</param>
        public void InsertUserCostCenter(UserCostCenterEntity userCostCenterEntity)
        {
            // Inserts without checking for an existing row, so calling this for a user who already
            // has one adds a second row with the same UserName.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ");
            strSql.Append("UserCostCenter(UserName,CostCenter) ");
            strSql.Append("VALUES ");
            strSql.Append("(@UserName,@CostCenter) ");

            // Parameter names must match the placeholders in the VALUES clause; both properties go
            // in as given.
            List<SqlParameter> parameters = new List<SqlParameter>()
            {
                new SqlParameter("@UserName",userCostCenterEntity.UserName),
                new SqlParameter("@CostCenter",userCostCenterEntity.CostCenter)
            };

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(),parameters.ToArray());
            }
        }

        /// <summary>
        /// Update user cost center.
        /// </summary>
        /// <param name="userCostCenterEntity">user cost center.</param>
        public void UpdateUserCostCenter(UserCostCenterEntity userCostCenterEntity)
        {
            // Changes CostCenter for every row whose UserName matches; if none matches nothing is
            // changed and no row is inserted.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE ");
            strSql.Append("UserCostCenter ");
            strSql.Append("SET ");
            strSql.Append("CostCenter=@CostCenter ");
            strSql.Append("WHERE ");
            strSql.Append("UserName=@UserName ");

            List<SqlParameter> parameters = new List<SqlParameter>()
            {
                new SqlParameter("@UserName",userCostCenterEntity.UserName),
                new SqlParameter("@CostCenter",userCostCenterEntity.CostCenter)
            };

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // The result of ExecuteNonQuery is not used, so the caller cannot tell whether any
                // row was updated; callers that need an upsert must check with GetUserCostCenter
                // first and then insert or update.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(),parameters.ToArray());
            }
        }

        /// <summary>
        /// Create a table for the user cost center
        /// </summary>
        public void CreateUserCostCenterTable()
        {
            StringBuilder strSql = new StringBuilder();
            // OBJECT_ID returns null only when the table is absent, so repeat calls are no-ops and
            // an existing table keeps its current schema.
            strSql.Append("if OBJECT_ID('[dbo].[UserCostCenter]') is null ");
            strSql.Append("CREATE TABLE [dbo].[UserCostCenter](");
            strSql.Append("[UserName] [nvarchar](50) NOT NULL,");
            strSql.Append("[CostCenter] [nvarchar](50) NOT NULL");
            // Both columns are nvarchar(50) NOT NULL, and no primary key or unique constraint is
            // declared.
            strSql.Append(") ON [PRIMARY];");

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString());
            }
        }

        /// <summary>
        /// Create a table for the printer cost center
        /// </summary>
        public void CreatePrinterCostCenterTable()
        {
            // Same guarded pattern as the user table, keyed by PrinterName instead of UserName.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("if OBJECT_ID('[dbo].[PrinterCostCenter]') is null ");
            strSql.Append("CREATE TABLE [dbo].[PrinterCostCenter](");
            strSql.Append("[PrinterName] [nvarchar](50) NOT NULL,");
            strSql.Append("[CostCenter] [nvarchar](50) NOT NULL");
            strSql.Append(") ON [PRIMARY];");

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString());
            }
        }

        /// <summary>
        /// Get all of the printer cost center.
        /// </summary>
        /// <returns></returns>
        public List<PrinterCostCenterEntity> GetPrinterCostCenter()
        {
            // Column order again fixes the reader mapping: ordinal 0 is PrinterName and ordinal 1
            // is CostCenter.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ");
            strSql.Append("PrinterName,CostCenter ");
            strSql.Append("FROM ");
            strSql.Append("PrinterCostCenter ");

            List<PrinterCostCenterEntity> entities = new List<PrinterCostCenterEntity>();

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dataReader = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString());

                while (dataReader.Read())
                {
                    entities.Add(new PrinterCostCenterEntity
                    {
                        PrinterName = dataReader.GetString(0),
                        CostCenter = dataReader.GetString(1)
                    });
                }
            }
            // Empty table gives an empty list rather than null.
            return entities;
        }

        /// <summary>
        /// Get printer cost center by Printer's name.
        /// </summary>
        /// <param name="printerName">Printer name.</param>
        /// <returns></returns>
        public PrinterCostCenterEntity GetPrinterCostCenter(string printerName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ");
            strSql.Append("PrinterName,CostCenter ");
            strSql.Append("FROM ");
            strSql.Append("PrinterCostCenter ");
            strSql.Append("WHERE ");
            strSql.Append("PrinterName=@PrinterName ");

            // The printer name is sent as a parameter, matching the @PrinterName placeholder in
            // the WHERE clause.
            SqlParameter parameter1 = new SqlParameter("@PrinterName", printerName);

            PrinterCostCenterEntity entity = null;

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader dataReader = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql.ToString(), parameter1);

                // Reads at most one row; with duplicate printer names the first returned row wins
                // and the rest are ignored.
                if (dataReader.Read())
                {
                    entity = new PrinterCostCenterEntity
                    {
                        PrinterName = dataReader.GetString(0),
                        CostCenter = dataReader.GetString(1)
                    };
                }
            }
            // Null here means no mapping exists for that printer.
            return entity;
        }

        /// <summary>
        /// Insert Printer cost center.
        /// </summary>
        /// <param name="printerCostCenterEntity">cost center entity.</param>
        public void InsertPrinterCostCenter(PrinterCostCenterEntity printerCostCenterEntity)
        {
            // No existence check is made, so a second insert for the same printer adds another
            // row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ");
            strSql.Append("PrinterCostCenter(PrinterName,CostCenter) ");
            strSql.Append("VALUES ");
            strSql.Append("(@PrinterName,@CostCenter) ");

            List<SqlParameter> parameters = new List<SqlParameter>()
            {
                new SqlParameter("@PrinterName",printerCostCenterEntity.PrinterName),
                new SqlParameter("@CostCenter",printerCostCenterEntity.CostCenter)
            };
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parameters.ToArray());
            }
        }

        /// <summary>
        /// Update Printer cost center.
        /// </summary>
        /// <param name="printerCostCenterEntity">Printer cost center.</param>
        public void UpdatePrinterCostCenter(PrinterCostCenterEntity printerCostCenterEntity)
        {
            // Updates every row with the given PrinterName; a name that is not present changes
            // nothing.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE ");
            strSql.Append("PrinterCostCenter ");
            strSql.Append("SET ");
            strSql.Append("CostCenter=@CostCenter ");
            strSql.Append("WHERE ");
            strSql.Append("PrinterName=@PrinterName ");

            List<SqlParameter> parameters = new List<SqlParameter>()
            {
                new SqlParameter("@PrinterName",printerCostCenterEntity.PrinterName),
                new SqlParameter("@CostCenter",printerCostCenterEntity.CostCenter)
            };
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // The affected-row count from ExecuteNonQuery is discarded, so a missing printer
                // is not reported.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString(), parameters.ToArray());
            }
        }
    }
}
