/*
 * Holds the SQL text for the Printers table and turns query results into entity lists. The
 * constructor builds each statement once, in two forms: one with named @ parameters and one with
 * positional ? markers, whose values must be bound in column order. Select lists 40 columns in a
 * fixed order, and GetEntityFromDataReader reads them back by that same position. The column list
 * and the reader mapping must therefore change together. The insert statements leave out
 * PrinterID, while the update and delete statements filter on it.
 */
namespace PrintControl.DAL
{
    using PrintControl.DAL;
    using PrintControl.Entity;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Text;

    /// <summary>
    /// Abstract with a protected constructor, so the statement strings exist only on a derived
    /// instance. They are public mutable fields, filled once during construction.
    /// </summary>
    public abstract class PrintersSql
    {
        /// <summary>
        /// Unfiltered column list that ends in a trailing space, so any clause appended to it stays
        /// separated. Position 0 is PrinterID and position 39 is Uda10.
        /// </summary>
        public string Select;
        /// <summary>
        /// Named-parameter update of every column except the key, which appears only in the WHERE
        /// clause.
        /// </summary>
        public string Update;
        /// <summary>
        /// The same update with 40 unnamed ? markers: the 39 SET values in listed order, then
        /// PrinterID last.
        /// </summary>
        public string UpdateMySql;
        /// <summary>
        /// Named-parameter insert of 39 columns; PrinterID is not in the list.
        /// </summary>
        public string Insert;
        /// <summary>
        /// Positional insert with 39 ? markers in the same order as its column list, so values must
        /// be bound in exactly that order.
        /// </summary>
        public string InsertMySql;
        public string Delete;
        /// <summary>
        /// Positional form of Delete; its single ? takes PrinterID.
        /// </summary>
        public string DeleteMySql;

        /// <summary>
        /// Builds all seven statements. Each block starts from a fresh StringBuilder, so no text
        /// carries over from the previous statement.
        /// </summary>
        protected PrintersSql()
        {
            // Every fragment ends in a space or comma because the pieces are joined with no
            // separator. Dropping one would fuse words such as Printers and WHERE into one token.
            StringBuilder builder = new StringBuilder();
            builder.Append("SELECT ");
            builder.Append("PrinterID,ServerID,PrinterName,PrinterModel,PrinterDesc,AddDate,UpdateDate,BeginDate, ");
            builder.Append("TotalJobs,TotalPages,TotalCost,Color,IsMonitored,IsDeleted,ConfigID,IsSaveImg,IsSaveRaw, ");
            builder.Append("DPI,IsManualAudit,MFPSN,IsCopyConfigFee,PrinterType,PrinterIP,CardReaderURI,CardReaderType, ");
            builder.Append("IsClientAudit,IsCardAudit,IsCardLogin,IsFollowMe,IsAudit, ");
            builder.Append("Uda01,Uda02,Uda03,Uda04,Uda05,Uda06,Uda07,Uda08,Uda09,Uda10 ");
            builder.Append("FROM ");
            builder.Append("Printers ");
            this.Select = builder.ToString();
            builder = new StringBuilder();
            builder.Append("UPDATE Printers SET ");
            builder.Append("ServerID=@ServerID,");
            builder.Append("PrinterName=@PrinterName,");
            builder.Append("PrinterModel=@PrinterModel,");
            builder.Append("PrinterDesc=@PrinterDesc,");
            builder.Append("AddDate=@AddDate,");
            builder.Append("UpdateDate=@UpdateDate,");
            builder.Append("BeginDate=@BeginDate,");
            builder.Append("TotalJobs=@TotalJobs,");
            builder.Append("TotalPages=@TotalPages,");
            builder.Append("TotalCost=@TotalCost,");
            builder.Append("Color=@Color,");
            builder.Append("IsMonitored=@IsMonitored,");
            builder.Append("IsDeleted=@IsDeleted,");
            builder.Append("ConfigID=@ConfigID,");
            builder.Append("IsSaveImg=@IsSaveImg,");
            builder.Append("IsSaveRaw=@IsSaveRaw,");
            builder.Append("DPI=@DPI,");
            builder.Append("IsManualAudit=@IsManualAudit,");
            builder.Append("MFPSN=@MFPSN,");
            builder.Append("IsCopyConfigFee=@IsCopyConfigFee,");
            builder.Append("PrinterType=@PrinterType,");
            builder.Append("PrinterIP=@PrinterIP,");
            builder.Append("CardReaderURI=@CardReaderURI,");
            builder.Append("CardReaderType=@CardReaderType,");
            builder.Append("IsClientAudit=@IsClientAudit,");
            builder.Append("IsCardAudit=@IsCardAudit,");
            builder.Append("IsCardLogin=@IsCardLogin,");
            builder.Append("IsFollowMe=@IsFollowMe,");
            builder.Append("IsAudit=@IsAudit,");
            builder.Append("Uda01=@Uda01,");
            builder.Append("Uda02=@Uda02,");
            builder.Append("Uda03=@Uda03,");
            builder.Append("Uda04=@Uda04,");
            builder.Append("Uda05=@Uda05,");
            builder.Append("Uda06=@Uda06,");
            builder.Append("Uda07=@Uda07,");
            builder.Append("Uda08=@Uda08,");
            builder.Append("Uda09=@Uda09,");
            // The last SET item has no trailing comma, so the list closes before WHERE.
            builder.Append("Uda10=@Uda10 ");
            // PrinterID is the only filter; without this clause every row in Printers would be
            // updated.
            builder.Append("WHERE PrinterID=@PrinterID ");
            this.Update = builder.ToString();
            builder = new StringBuilder();
            builder.Append("UPDATE Printers SET ");
            // The ? markers follow the same column order as the named list above.
            builder.Append("ServerID=?,");
            builder.Append("PrinterName=?,");
            builder.Append("PrinterModel=?,");
            builder.Append("PrinterDesc=?,");
            builder.Append("AddDate=?,");
            builder.Append("UpdateDate=?,");
            builder.Append("BeginDate=?,");
            builder.Append("TotalJobs=?,");
            builder.Append("TotalPages=?,");
            builder.Append("TotalCost=?,");
            builder.Append("Color=?,");
            builder.Append("IsMonitored=?,");
            builder.Append("IsDeleted=?,");
            builder.Append("ConfigID=?,");
            builder.Append("IsSaveImg=?,");
            builder.Append("IsSaveRaw=?,");
            builder.Append("DPI=?,");
            builder.Append("IsManualAudit=?,");
            builder.Append("MFPSN=?,");
            builder.Append("IsCopyConfigFee=?,");
            builder.Append("PrinterType=?,");
            builder.Append("PrinterIP=?,");
            builder.Append("CardReaderURI=?,");
            builder.Append("CardReaderType=?,");
            builder.Append("IsClientAudit=?,");
            builder.Append("IsCardAudit=?,");
            builder.Append("IsCardLogin=?,");
            builder.Append("IsFollowMe=?,");
            builder.Append("IsAudit=?,");
            builder.Append("Uda01=?,");
            builder.Append("Uda02=?,");
            builder.Append("Uda03=?,");
            builder.Append("Uda04=?,");
            builder.Append("Uda05=?,");
            builder.Append("Uda06=?,");
            builder.Append("Uda07=?,");
            builder.Append("Uda08=?,");
            builder.Append("Uda09=?,");
            builder.Append("Uda10=? ");
            // The key marker comes last, so PrinterID is the 40th value bound.
            builder.Append("WHERE PrinterID=? ");
            this.UpdateMySql = builder.ToString();
            builder = new StringBuilder();
            builder.Append("INSERT INTO ");
            builder.Append("Printers ");
            builder.Append("( ");
            builder.Append("ServerID,PrinterName,PrinterModel,PrinterDesc,AddDate,UpdateDate,BeginDate, ");
            builder.Append("TotalJobs,TotalPages,TotalCost,Color,IsMonitored,IsDeleted,ConfigID,IsSaveImg,IsSaveRaw, ");
            builder.Append("DPI,IsManualAudit,MFPSN,IsCopyConfigFee,PrinterType,PrinterIP,CardReaderURI,CardReaderType, ");
            builder.Append("IsClientAudit,IsCardAudit,IsCardLogin,IsFollowMe,IsAudit, ");
            builder.Append("Uda01,Uda02,Uda03,Uda04,Uda05,Uda06,Uda07,Uda08,Uda09,Uda10 ");
            builder.Append(") ");
            builder.Append("VALUES ");
            builder.Append("( ");
            // The @ names match the column names one for one, in the same order.
            builder.Append("@ServerID,@PrinterName,@PrinterModel,@PrinterDesc,@AddDate,@UpdateDate,@BeginDate, ");
            builder.Append("@TotalJobs,@TotalPages,@TotalCost,@Color,@IsMonitored,@IsDeleted,@ConfigID,@IsSaveImg,@IsSaveRaw, ");
            builder.Append("@DPI,@IsManualAudit,@MFPSN,@IsCopyConfigFee,@PrinterType,@PrinterIP,@CardReaderURI,@CardReaderType, ");
            builder.Append("@IsClientAudit,@IsCardAudit,@IsCardLogin,@IsFollowMe,@IsAudit, ");
            builder.Append("@Uda01,@Uda02,@Uda03,@Uda04,@Uda05,@Uda06,@Uda07,@Uda08,@Uda09,@Uda10 ");
            builder.Append(") ");
            this.Insert = builder.ToString();
            builder = new StringBuilder();
            builder.Append("INSERT INTO ");
            builder.Append("Printers ");
            builder.Append("( ");
            builder.Append("ServerID,PrinterName,PrinterModel,PrinterDesc,AddDate,UpdateDate,BeginDate, ");
            builder.Append("TotalJobs,TotalPages,TotalCost,Color,IsMonitored,IsDeleted,ConfigID,IsSaveImg,IsSaveRaw, ");
            builder.Append("DPI,IsManualAudit,MFPSN,IsCopyConfigFee,PrinterType,PrinterIP,CardReaderURI,CardReaderType, ");
            builder.Append("IsClientAudit,IsCardAudit,IsCardLogin,IsFollowMe,IsAudit, ");
            builder.Append("Uda01,Uda02,Uda03,Uda04,Uda05,Uda06,Uda07,Uda08,Uda09,Uda10 ");
            builder.Append(") ");
            builder.Append("VALUES ");
            builder.Append("( ");
            // Placeholders are grouped 7, 9, 8, 5 and 10 to mirror the five column lines above,
            // giving 39 in all.
            builder.Append("?,?,?,?,?,?,?,");
            builder.Append("?,?,?,?,?,?,?,?,?,");
            builder.Append("?,?,?,?,?,?,?,?,");
            builder.Append("?,?,?,?,?,");
            builder.Append("?,?,?,?,?,?,?,?,?,? ");
            builder.Append(") ");
            this.InsertMySql = builder.ToString();
            builder = new StringBuilder();
            // The statement has no condition besides the key, so it removes only the rows with
            // that PrinterID.
            builder.Append("DELETE FROM ");
            builder.Append("Printers ");
            builder.Append("WHERE ");
            builder.Append("PrinterID=@PrinterID ");
            this.Delete = builder.ToString();
            builder = new StringBuilder();
            builder.Append("DELETE FROM ");
            builder.Append("Printers ");
            builder.Append("WHERE ");
            builder.Append("PrinterID=? ");
            this.DeleteMySql = builder.ToString();
        }

        /// <summary>
        /// Reads every remaining row of the reader into a list; an empty result gives an empty
        /// list, not null. Columns are read by position, so the reader must return them in the
        /// Select order.
        /// </summary>
        public List<PrintersEntity> GetEntityFromDataReader(DbDataReader dataReader)
        {
            List<PrintersEntity> list = new List<PrintersEntity>();
            // Read advances one row per pass and returns false after the last row, which ends the
            // loop.
            while (dataReader.Read())
            {
                PrintersEntity item = new PrintersEntity {
                    PrinterID = dataReader.GetInt32(0),
                    ServerID = dataReader.IsDBNull(1) ? 0 : dataReader.GetInt32(1),
                    PrinterName = dataReader.IsDBNull(2) ? string.Empty : dataReader.GetString(2),
                    PrinterModel = dataReader.IsDBNull(3) ? string.Empty : dataReader.GetString(3),
                    PrinterDesc = dataReader.IsDBNull(4) ? string.Empty : dataReader.GetString(4),
                    AddDate = dataReader.IsDBNull(5) ? new DateTime(0x76c, 1, 1) : dataReader.GetDateTime(5),
                    UpdateDate = dataReader.IsDBNull(6) ? new DateTime(0x76c, 1, 1) : dataReader.GetDateTime(6),
                    BeginDate = dataReader.IsDBNull(7) ? new DateTime(0x76c, 1, 1) : dataReader.GetDateTime(7),
                    TotalJobs = dataReader.IsDBNull(8) ? 0.0 : Convert.ToDouble(dataReader.GetValue(8)),
                    TotalPages = dataReader.IsDBNull(9) ? 0.0 : Convert.ToDouble(dataReader.GetValue(9)),
                    TotalCost = dataReader.IsDBNull(10) ? 0.0 : Convert.ToDouble(dataReader.GetValue(10)),
                    Color = dataReader.IsDBNull(11) ? string.Empty : dataReader.GetString(11),
                    IsMonitored = dataReader.IsDBNull(12) ? string.Empty : dataReader.GetString(12),
                    IsDeleted = dataReader.IsDBNull(13) ? string.Empty : dataReader.GetString(13),
                    ConfigID = dataReader.IsDBNull(14) ? 0 : dataReader.GetInt32(14),
                    IsSaveImg = dataReader.IsDBNull(15) ? string.Empty : dataReader.GetString(15),
                    IsSaveRaw = dataReader.IsDBNull(0x10) ? string.Empty : dataReader.GetString(0x10),
                    DPI = dataReader.IsDBNull(0x11) ? 0 : dataReader.GetInt32(0x11),
                    IsManualAudit = dataReader.IsDBNull(0x12) ? string.Empty : dataReader.GetString(0x12),
                    MFPSN = dataReader.IsDBNull(0x13) ? string.Empty : dataReader.GetString(0x13),
                    IsCopyConfigFee = dataReader.IsDBNull(20) ? string.Empty : dataReader.GetString(20),
                    PrinterType = dataReader.IsDBNull(0x15) ? string.Empty : dataReader.GetString(0x15),
                    PrinterIP = dataReader.IsDBNull(0x16) ? string.Empty : dataReader.GetString(0x16),
                    CardReaderURI = dataReader.IsDBNull(0x17) ? string.Empty : dataReader.GetString(0x17),
                    CardReaderType = dataReader.IsDBNull(0x18) ? string.Empty : dataReader.GetString(0x18),
                    IsClientAudit = dataReader.IsDBNull(0x19) ? string.Empty : dataReader.GetString(0x19),
                    IsCardAudit = dataReader.IsDBNull(0x1a) ? string.Empty : dataReader.GetString(0x1a),
                    IsCardLogin = dataReader.IsDBNull(0x1b) ? string.Empty : dataReader.GetString(0x1b),
                    IsFollowMe = dataReader.IsDBNull(0x1c) ? string.Empty : dataReader.GetString(0x1c),
                    IsAudit = dataReader.IsDBNull(0x1d) ? string.Empty : dataReader.GetString(0x1d),
                    Uda01 = dataReader.IsDBNull(30) ? string.Empty : dataReader.GetString(30),
                    Uda02 = dataReader.IsDBNull(0x1f) ? string.Empty : dataReader.GetString(0x1f),
                    Uda03 = dataReader.IsDBNull(0x20) ? string.Empty : dataReader.GetString(0x20),
                    Uda04 = dataReader.IsDBNull(0x21) ? string.Empty : dataReader.GetString(0x21),
                    Uda05 = dataReader.IsDBNull(0x22) ? string.Empty : dataReader.GetString(0x22),
                    Uda06 = dataReader.IsDBNull(0x23) ? string.Empty : dataReader.GetString(0x23),
                    Uda07 = dataReader.IsDBNull(0x24) ? string.Empty : dataReader.GetString(0x24),
                    Uda08 = dataReader.IsDBNull(0x25) ? string.Empty : dataReader.GetString(0x25),
                    Uda09 = dataReader.IsDBNull(0x26) ? string.Empty : dataReader.GetString(0x26),
                    Uda10 = dataReader.IsDBNull(0x27) ? string.Empty : dataReader.GetString(0x27)
                };
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Maps rows into printer groups by position: PrinterGroupID, PrinterGroupName, PrinterType
        /// and IsDeleted at positions 0 to 3. None of the statements built in this class selects
        /// those columns, so the reader has to come from a query that returns them in this order.
        /// </summary>
        public List<PrinterGroupsEntity> GetPrinterGroupEntityFromDataReader(DbDataReader dataReader)
        {
            List<PrinterGroupsEntity> list = new List<PrinterGroupsEntity>();
            while (dataReader.Read())
            {
                // NULL text columns become string.Empty; PrinterGroupID is read without a null
                // check.
                PrinterGroupsEntity item = new PrinterGroupsEntity {
                    PrinterGroupID = dataReader.GetInt32(0),
                    PrinterGroupName = dataReader.IsDBNull(1) ? string.Empty : dataReader.GetString(1),
                    PrinterType = dataReader.IsDBNull(2) ? string.Empty : dataReader.GetString(2),
                    IsDeleted = dataReader.IsDBNull(3) ? string.Empty : dataReader.GetString(3)
                };
                list.Add(item);
            }
            // Returns an empty list when the reader has no rows.
            return list;
        }
    }
}
