/*
 * Reads and writes printer and printer-group rows in SQL Server through ADO.NET. Printer queries
 * reuse SQL text and row mappers inherited from PrintersSql (Select, Insert, Update, Delete,
 * GetEntityFromDataReader, GetPrinterGroupEntityFromDataReader). Printer-group SQL is built inline
 * here. Every method opens its own connection from SqlHelper.ConnStr inside a using block and runs
 * one statement through SqlHelper. Reads map their rows before that block disposes the connection.
 * Reads add IsDeleted='N', so only rows with that flag come back, and single-record lookups return
 * the first mapped row or null. Inserts and updates of one entity type share one parameter
 * builder.
 */
using System.Collections.Generic;
using System.Text;
using PrintControl.Entity;
using PrintControl.DAL;
using System.Data.SqlClient;
using System.Data;

namespace PrintControl.SQLServerDAL
{
    /// <summary>
    /// Takes its SQL strings and mappers from PrintersSql and implements IPrintersDAL. It declares
    /// no fields of its own; DeletePrinterGroup writes the inherited DeleteMySql member.
    /// </summary>
    public class PrintersDAL : PrintersSql, IPrintersDAL
    {
       
        #region 获取所有打印机与打印机组数据
        /// <summary>
        /// 获取所有打印机数据
        /// </summary>
        /// <returns></returns>
        public List<PrintersEntity> GetPrinters()
        {
            // WHERE is appended with no leading space, so the inherited Select text must end with
            // whitespace for the combined statement to parse.
            StringBuilder builder = new StringBuilder(this.Select);
            builder.Append("WHERE IsDeleted='N' ");

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, builder.ToString());

                // Mapping runs inside the using block so the reader is consumed while the
                // connection is still open. Returning from inside the block still disposes the
                // connection once the list has been built.
                return GetEntityFromDataReader(reader);
            }
        }

        /// <summary>
        /// 获取打印机组信息
        /// </summary>
        /// <returns></returns>
        public List<PrinterGroupsEntity> GetPrinterGroups()
        {
            // The column order here fixes the ordinals read below: 0 PrinterGroupID, 1
            // PrinterGroupName, 2 PrinterType, 3 IsDeleted. Reordering the SELECT means changing
            // every GetXxx index.
            StringBuilder builder = new StringBuilder();
            builder.Append("SELECT PrinterGroupID,PrinterGroupName,PrinterType,IsDeleted ");
            builder.Append("FROM PrinterGroup ");
            builder.Append("WHERE IsDeleted='N' ");

            // The list is created before the query, so a table with no live groups yields an empty
            // list, not null.
            List<PrinterGroupsEntity> printerGroupsEntities = new List<PrinterGroupsEntity>();
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, builder.ToString());

                while (reader.Read())
                {
                    // Only PrinterGroupID is read without an IsDBNull check. A NULL name, type or
                    // flag becomes string.Empty, so callers see "" rather than null for those
                    // fields.
                    PrinterGroupsEntity printerGroupsEntity = new PrinterGroupsEntity()
                    {
                        PrinterGroupID = reader.GetInt32(0),
                        PrinterGroupName =  reader.IsDBNull(1)?string.Empty: reader.GetString(1),
                        PrinterType = reader.IsDBNull(2)?string.Empty: reader.GetString(2),
                        IsDeleted =  reader.IsDBNull(3)?string.Empty:reader.GetString(3),
                    };

                    printerGroupsEntities.Add(printerGroupsEntity);
                }
            }

            return printerGroupsEntities;
        }
        #endregion

        #region 根据打印机、打印机组ID获取记录
        /// <summary>
        /// 根据打印机ID获取记录
        /// </summary>
        /// <param name="id">打印机ID</param>
        /// <returns></returns>
        public PrintersEntity GetPrinterByID(int id)
        {
            // The ID is bound as @PrinterID rather than concatenated into the text, and
            // soft-deleted rows are excluded by the same filter.
            StringBuilder builder = new StringBuilder(this.Select);
            builder.Append("WHERE IsDeleted='N' AND PrinterID=@PrinterID ");

            SqlParameter param = new SqlParameter("@PrinterID", id);
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, builder.ToString(), param);

                // The inherited mapper turns every returned row into an entity. This method then
                // keeps at most one of them.
                List<PrintersEntity> printersEntity = base.GetEntityFromDataReader(reader);

                // If more than one live row shares the ID, only the first one the reader returned
                // is kept.
                if (printersEntity.Count != 0)
                {
                    return printersEntity[0];
                }
            }

            // Reached when no row with IsDeleted='N' has this ID, including when the only matching
            // row is flagged deleted.
            return null;
        }

        /// <summary>
        /// 根据打印机组ID获取记录
        /// </summary>
        /// <param name="printergroupid">打印机组ID</param>
        /// <returns></returns>
        public PrinterGroupsEntity GetPrinterGroupByID(int printergroupid)
        {
            // This is the same column list as GetPrinterGroups, assembled in a separate builder.
            // The WHERE clause is added to a second builder seeded with it.
            StringBuilder selectBuilder = new StringBuilder();
            selectBuilder.Append("SELECT ");
            selectBuilder.Append("PrinterGroupID,PrinterGroupName,PrinterType,IsDeleted ");
            selectBuilder.Append("FROM ");
            selectBuilder.Append("PrinterGroup ");

            StringBuilder builder = new StringBuilder(selectBuilder.ToString());
            builder.Append("WHERE IsDeleted='N' AND PrinterGroupID=@PrinterGroupID ");

            SqlParameter param = new SqlParameter("@PrinterGroupID", printergroupid);

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, builder.ToString(), param);

                // Unlike GetPrinterGroups, which maps inline, this uses the group mapper inherited
                // from PrintersSql, so both mappings need to agree on the column order above.
                List<PrinterGroupsEntity> printersGroupEntity = base.GetPrinterGroupEntityFromDataReader(reader);

                if (printersGroupEntity.Count != 0)
                {
                    return printersGroupEntity[0];
                }
            }

            return null;
        }

        /// <summary>
        /// 根据打印机组名称获取记录
        /// </summary>
        /// <param name="printergroupname">打印机组名称</param>
        /// <returns></returns>
        public PrinterGroupsEntity GetPrinterGroupByPrinterGroupName(string printergroupname)
        {
            StringBuilder selectBuilder = new StringBuilder();
            selectBuilder.Append("SELECT ");
            selectBuilder.Append("PrinterGroupID,PrinterGroupName,PrinterType,IsDeleted ");
            selectBuilder.Append("FROM ");
            selectBuilder.Append("PrinterGroup ");

            StringBuilder builder = new StringBuilder(selectBuilder.ToString());
            builder.Append("WHERE IsDeleted='N' AND PrinterGroupName=@PrinterGroupName ");

            // Casting to object selects the SqlParameter(string, object) constructor, so the
            // string is bound as the parameter's value.
            SqlParameter param = new SqlParameter("@PrinterGroupName", (object)printergroupname);

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, builder.ToString(), param);

                List<PrinterGroupsEntity> printersGroupEntity = base.GetPrinterGroupEntityFromDataReader(reader);

                // Nothing here enforces unique group names; with duplicates, whichever live row
                // the reader returns first wins.
                if (printersGroupEntity.Count != 0)
                {
                    return printersGroupEntity[0];
                }
            }

            return null;
        }

        /// <summary>
        /// 根据打印机IP获取记录
        /// </summary>
        /// <param name="printerIP">打印机IP</param>
        /// <returns></returns>
        public PrintersEntity GetPrinterByPrinterIP(string printerIP)
        {
            // The same pattern as GetPrinterByID, but it filters on PrinterIP, so the inherited
            // Select text must include a table that has that column.
            StringBuilder builder = new StringBuilder(this.Select);
            builder.Append("WHERE IsDeleted='N' AND PrinterIP=@PrinterIP ");

            SqlParameter param = new SqlParameter("@PrinterIP", (object)printerIP);
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, builder.ToString(), param);

                List<PrintersEntity> printersEntity = base.GetEntityFromDataReader(reader);

                // If several live printers share an IP, only the first row read is returned.
                if (printersEntity.Count != 0)
                {
                    return printersEntity[0];
                }
            }

            return null;
        }

        #endregion

        #region 打印机、打印机组的增、删、修改
        /// <summary>
        /// 插入打印机记录
        /// </summary>
        /// <param name="printersEntity">打印机实体</param>
        public void InsertPrinter(PrintersEntity printersEntity)
        {
            // The statement text is inherited. InitParameters supplies every placeholder it can
            // reference, including @PrinterID.
            StringBuilder builder = new StringBuilder(this.Insert);
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                List<SqlParameter> parameters = InitParameters(printersEntity);

                // Nothing is returned to the caller: neither the affected-row count nor any
                // generated ID is read back here.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, builder.ToString(), parameters.ToArray());
            }
        }

        /// <summary>
        /// 插入打印机组记录
        /// </summary>
        /// <param name="printerGroupsEntity">打印机组实体</param>
        public void InsertPrinterGroup(PrinterGroupsEntity printerGroupsEntity)
        {
            // The insert names only three columns, so the entity's PrinterGroupID is never written
            // by this statement.
            StringBuilder builder = new StringBuilder();
            builder.Append("INSERT INTO ");
            builder.Append("PrinterGroup ");
            builder.Append("( ");
            builder.Append("PrinterGroupName,PrinterType,IsDeleted" );
            builder.Append(") ");
            builder.Append("VALUES ");
            builder.Append("( ");
            builder.Append("@PrinterGroupName,@PrinterType,@IsDeleted");
            builder.Append(") ");


            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                // The shared parameter list also carries @PrinterGroupID, which this insert text
                // does not reference.
                List<SqlParameter> parameters = InitPrinterGroupParameters(printerGroupsEntity);

                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, builder.ToString(), parameters.ToArray());
            }
        }
        /// <summary>
        /// 更新打印机记录
        /// </summary>
        /// <param name="printersEntity">打印机实体</param>
        public void UpdatePrinter(PrintersEntity printersEntity)
        {
            // UpdatePrinter reuses InitParameters exactly as InsertPrinter does, so both inherited
            // statements draw from one set of parameter names.
            StringBuilder builder = new StringBuilder(this.Update);
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                List<SqlParameter> parameters = InitParameters(printersEntity);

                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, builder.ToString(), parameters.ToArray());
            }
        }

        /// <summary>
        /// 更新打印机组记录
        /// </summary>
        /// <param name="printerGroupsEntity">打印机组实体</param>
        public void UpdatePrinterGroup(PrinterGroupsEntity printerGroupsEntity)
        {
            // All three data columns are overwritten, including IsDeleted. Passing an entity whose
            // IsDeleted is 'Y' therefore hides the group from every read above. Rows are matched
            // by PrinterGroupID.
            StringBuilder builder = new StringBuilder();
            builder.Append("UPDATE PrinterGroup SET ");
            builder.Append("PrinterGroupName=@PrinterGroupName,");
            builder.Append("PrinterType=@PrinterType,");
            builder.Append("IsDeleted=@IsDeleted ");
            builder.Append("WHERE PrinterGroupID=@PrinterGroupID");

            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {
                List<SqlParameter> parameters = InitPrinterGroupParameters(printerGroupsEntity);

                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, builder.ToString(), parameters.ToArray());
            }
        }

        /// <summary>
        /// 删除打印机记录
        /// </summary>
        /// <param name="printerID">打印机ID</param>
        public void DeletePrinter(int printerID)
        {
            // The inherited Delete text decides whether the printer row is removed or flagged.
            // Only @PrinterID is bound, so that text may reference no other parameter.
            StringBuilder builder = new StringBuilder(this.Delete);

            SqlParameter param = new SqlParameter("@PrinterID", printerID);
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {

                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, builder.ToString(), param);
            }
        }

        /// <summary>
        /// 删除打印机组记录
        /// </summary>
        /// <param name="printerGroupID">打印机组ID</param>
        public void DeletePrinterGroup(int printerGroupID)
        {
            // This is a DELETE FROM with no IsDeleted condition, so the group row is physically
            // removed whether or not it was already flagged.
            StringBuilder builder = new StringBuilder();
            builder.Append("DELETE FROM ");
            builder.Append("PrinterGroup ");
            builder.Append("WHERE ");
            // The placeholder is named @PrinterID even though it carries a group ID. The
            // SqlParameter below uses the same name, and the two must change together.
            builder.Append("PrinterGroupID=@PrinterID ");

            // The built text is stored in the inherited DeleteMySql member before it runs, so that
            // member holds the most recent group-delete statement.
            DeleteMySql = builder.ToString();

            SqlParameter param = new SqlParameter("@PrinterID", printerGroupID);
            using (SqlConnection conn = new SqlConnection(SqlHelper.ConnStr))
            {

                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, builder.ToString(), param);
            }
        }
        #endregion

        #region 初始化实体参数
        /// <summary>
        /// Parameters are bound by name, so their order in this list does not matter. Each entity
        /// property goes straight through without a null check.
        /// </summary>
        private List<SqlParameter> InitPrinterGroupParameters(PrinterGroupsEntity printerGroupsEntity)
        {

            List<SqlParameter> sqlParameters = new List<SqlParameter>(){
                  new SqlParameter("@PrinterGroupID",printerGroupsEntity.PrinterGroupID)
                 ,new SqlParameter("@PrinterGroupName",printerGroupsEntity.PrinterGroupName)
                 ,new SqlParameter("@PrinterType",printerGroupsEntity.PrinterType)
                 ,new SqlParameter("@IsDeleted",printerGroupsEntity.IsDeleted)
                };

            return sqlParameters;
        }

        /// <summary>
        /// Builds one named parameter per printer property, 40 in all, for both the inherited
        /// Insert and Update text. Adding a printer column means adding its parameter here and its
        /// placeholder in that text.
        /// </summary>
        private List<SqlParameter> InitParameters(PrintersEntity printersEntity)
        {
            List<SqlParameter> sqlParameters = new List<SqlParameter>(){
                new SqlParameter("@ServerID",printersEntity.ServerID)
				  ,new SqlParameter("@PrinterName",printersEntity.PrinterName)
				  ,new SqlParameter("@PrinterModel",printersEntity.PrinterModel)
				  ,new SqlParameter("@PrinterDesc",printersEntity.PrinterDesc)
				  ,new SqlParameter("@AddDate",printersEntity.AddDate)
				  ,new SqlParameter("@UpdateDate",printersEntity.UpdateDate)
				  ,new SqlParameter("@BeginDate",printersEntity.BeginDate)
				  ,new SqlParameter("@TotalJobs",printersEntity.TotalJobs)
				  ,new SqlParameter("@TotalPages",printersEntity.TotalPages)
				  ,new SqlParameter("@TotalCost",printersEntity.TotalCost)
				  ,new SqlParameter("@Color",printersEntity.Color)
				  ,new SqlParameter("@IsMonitored",printersEntity.IsMonitored)
				  ,new SqlParameter("@IsDeleted",printersEntity.IsDeleted)
				  ,new SqlParameter("@ConfigID",printersEntity.ConfigID)
				  ,new SqlParameter("@IsSaveImg",printersEntity.IsSaveImg)
				  ,new SqlParameter("@IsSaveRaw",printersEntity.IsSaveRaw)
				  ,new SqlParameter("@DPI",printersEntity.DPI)
				  ,new SqlParameter("@IsManualAudit",printersEntity.IsManualAudit)
				  ,new SqlParameter("@MFPSN",printersEntity.MFPSN)
				  ,new SqlParameter("@IsCopyConfigFee",printersEntity.IsCopyConfigFee)
				  ,new SqlParameter("@PrinterType",printersEntity.PrinterType)
				  ,new SqlParameter("@PrinterIP",printersEntity.PrinterIP)
				  ,new SqlParameter("@CardReaderURI",printersEntity.CardReaderURI)
				  ,new SqlParameter("@CardReaderType",printersEntity.CardReaderType)
				  ,new SqlParameter("@IsClientAudit",printersEntity.IsClientAudit)
				  ,new SqlParameter("@IsCardAudit",printersEntity.IsCardAudit)
				  ,new SqlParameter("@IsCardLogin",printersEntity.IsCardLogin)
				  ,new SqlParameter("@IsFollowMe",printersEntity.IsFollowMe)
				  ,new SqlParameter("@IsAudit",printersEntity.IsAudit)
				  ,new SqlParameter("@Uda01",printersEntity.Uda01)
				  ,new SqlParameter("@Uda02",printersEntity.Uda02)
				  ,new SqlParameter("@Uda03",printersEntity.Uda03)
				  ,new SqlParameter("@Uda04",printersEntity.Uda04)
				  ,new SqlParameter("@Uda05",printersEntity.Uda05)
				  ,new SqlParameter("@Uda06",printersEntity.Uda06)
				  ,new SqlParameter("@Uda07",printersEntity.Uda07)
				  ,new SqlParameter("@Uda08",printersEntity.Uda08)
				  ,new SqlParameter("@Uda09",printersEntity.Uda09)
				  ,new SqlParameter("@Uda10",printersEntity.Uda10)
                  ,new SqlParameter("@PrinterID",printersEntity.PrinterID)
            };
            
            return sqlParameters;

        }
        #endregion

    }
}
