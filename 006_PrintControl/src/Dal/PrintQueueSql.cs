/*
 * Holds the SQL text for the PRINTQUEUE table and turns query results into PrintQueueEntity
 * objects. The protected constructor builds every statement for each derived instance and stores
 * it in public fields. Fields named with MySql use positional ? markers, and the others use named
 * @ parameters. Because the positional forms bind by order, parameters must be added in exactly
 * the column order written here. GetEntityFromDataReader reads by ordinal, so it relies on the
 * column order of Select.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PrintControl.Entity;
using System.Data;
using System.Data.Common;

namespace PrintControl.DAL
{
    /// <summary>
    /// 数据访问抽象基础类
    /// </summary>
    public abstract class PrintQueueSql
    {
        /// <summary>
        /// SQL 查询
        /// </summary>
        public string Select;
        /// <summary>
        /// SQL 更新
        /// </summary>
        public string Update;
        /// <summary>
        /// Positional twin of Update. Its 41 SET markers follow the same column order, and the 42nd
        /// marker, in the WHERE clause, takes QUEUE_ID, so the key is bound last.
        /// </summary>
        public string UpdateMySql;
        /// <summary>
        /// SQL 插入
        /// </summary>
        public string Insert;
        /// <summary>
        /// Positional twin of Insert with 42 markers; QUEUE_ID is the last column and so the last
        /// value bound.
        /// </summary>
        public string InsertMySql;
        /// <summary>
        /// SQL 删除
        /// </summary>
        public string Delete;
        /// <summary>
        /// Takes a single positional value, the QUEUE_ID of the row to remove.
        /// </summary>
        public string DeleteMySql;

        /// <summary>
        /// 构造函数
        /// </summary>
        protected PrintQueueSql()
        {
            // This column order fixes the ordinals used by GetEntityFromDataReader: QUEUE_ID is 0,
            // SUBMIT_TIME 18, AUDIT_DTTM 29, Uda01 to Uda10 are 30 to 39, and PROJECT_NAME is 41.
            // Inserting or moving a column here means renumbering every later read there.
            StringBuilder selectSql = new StringBuilder();
            selectSql.Append("SELECT ");
            selectSql.Append("QUEUE_ID,PRINT_SERVER,JOB_ID,PRINTER_INDEX,PRINTERID,PRINTER_NAME,COMPUTER,USERID,");
            selectSql.Append("USER_NAME,IP,MAC,DOCUMENT_TITLE,TOTAL_PAGES,COPIES,NOTIFY_NAME,PRINT_PROCESSOR,");
            selectSql.Append("DATA_TYPE,DRIVER_NAME,SUBMIT_TIME,ORIENTATION,PAPER_SIZE,COLOR,DUPLEX,QUEUE_STATUS,");
            selectSql.Append("ImgFileName,RawFileName,AUDIT_BY,AUDIT_IP,AUDIT_NOTES,AUDIT_DTTM,");
            selectSql.Append("Uda01,Uda02,Uda03,Uda04,Uda05,Uda06,Uda07,Uda08,Uda09,Uda10,PROJECT_ID,PROJECT_NAME ");
            selectSql.Append("FROM ");
            // The statement ends with a space after the table name, so a WHERE or ORDER BY clause
            // concatenated onto Select stays a separate token.
            selectSql.Append("PRINTQUEUE ");
            Select = selectSql.ToString();

            // Every column except QUEUE_ID is assigned, so a caller must supply all 42 parameters,
            // not just the ones that changed; there is no partial update.
            StringBuilder updateSql = new StringBuilder();
            updateSql.Append("UPDATE PRINTQUEUE SET ");
            updateSql.Append("PRINT_SERVER=@PRINT_SERVER,");
            updateSql.Append("JOB_ID=@JOB_ID,");
            updateSql.Append("PRINTER_INDEX=@PRINTER_INDEX,");
            updateSql.Append("PRINTERID=@PRINTERID,");
            updateSql.Append("PRINTER_NAME=@PRINTER_NAME,");
            updateSql.Append("COMPUTER=@COMPUTER,");
            updateSql.Append("USERID=@USERID,");
            updateSql.Append("USER_NAME=@USER_NAME,");
            updateSql.Append("IP=@IP,");
            updateSql.Append("MAC=@MAC,");
            updateSql.Append("DOCUMENT_TITLE=@DOCUMENT_TITLE,");
            updateSql.Append("TOTAL_PAGES=@TOTAL_PAGES,");
            updateSql.Append("COPIES=@COPIES,");
            updateSql.Append("NOTIFY_NAME=@NOTIFY_NAME,");
            updateSql.Append("PRINT_PROCESSOR=@PRINT_PROCESSOR,");
            updateSql.Append("DATA_TYPE=@DATA_TYPE,");
            updateSql.Append("DRIVER_NAME=@DRIVER_NAME,");
            // SUBMIT_TIME, and AUDIT_DTTM below, are written exactly as given. A value that
            // GetEntityFromDataReader filled with its 1900-01-01 default is stored as that date if
            // passed back unchanged.
            updateSql.Append("SUBMIT_TIME=@SUBMIT_TIME,");
            updateSql.Append("ORIENTATION=@ORIENTATION,");
            updateSql.Append("PAPER_SIZE=@PAPER_SIZE,");
            updateSql.Append("COLOR=@COLOR,");
            updateSql.Append("DUPLEX=@DUPLEX,");
            updateSql.Append("QUEUE_STATUS=@QUEUE_STATUS,");
            updateSql.Append("ImgFileName=@ImgFileName,");
            updateSql.Append("RawFileName=@RawFileName,");
            updateSql.Append("AUDIT_BY=@AUDIT_BY,");
            updateSql.Append("AUDIT_IP=@AUDIT_IP,");
            updateSql.Append("AUDIT_NOTES=@AUDIT_NOTES,");
            updateSql.Append("AUDIT_DTTM=@AUDIT_DTTM,");
            updateSql.Append("Uda01=@Uda01,");
            updateSql.Append("Uda02=@Uda02,");
            updateSql.Append("Uda03=@Uda03,");
            updateSql.Append("Uda04=@Uda04,");
            updateSql.Append("Uda05=@Uda05,");
            updateSql.Append("Uda06=@Uda06,");
            updateSql.Append("Uda07=@Uda07,");
            updateSql.Append("Uda08=@Uda08,");
            updateSql.Append("Uda09=@Uda09,");
            updateSql.Append("Uda10=@Uda10,");
            updateSql.Append("PROJECT_ID=@PROJECT_ID,");
            // PROJECT_NAME has no trailing comma because it is the last SET item before WHERE; a
            // column added after it needs a comma here.
            updateSql.Append("PROJECT_NAME=@PROJECT_NAME ");
            // QUEUE_ID appears only in the WHERE clause, so it selects the row but is never
            // changed by this statement. A key with no matching row updates nothing.
            updateSql.Append("WHERE QUEUE_ID=@QUEUE_ID ");
            Update = updateSql.ToString();


            // Each ? is matched purely by position. For example, the 12th value bound goes to
            // TOTAL_PAGES, and the 42nd goes to QUEUE_ID in the WHERE clause.
            StringBuilder updateSqlMySql = new StringBuilder();
            updateSqlMySql.Append("UPDATE PRINTQUEUE SET ");
            updateSqlMySql.Append("PRINT_SERVER=?,");
            updateSqlMySql.Append("JOB_ID=?,");
            updateSqlMySql.Append("PRINTER_INDEX=?,");
            updateSqlMySql.Append("PRINTERID=?,");
            updateSqlMySql.Append("PRINTER_NAME=?,");
            updateSqlMySql.Append("COMPUTER=?,");
            updateSqlMySql.Append("USERID=?,");
            updateSqlMySql.Append("USER_NAME=?,");
            updateSqlMySql.Append("IP=?,");
            updateSqlMySql.Append("MAC=?,");
            updateSqlMySql.Append("DOCUMENT_TITLE=?,");
            updateSqlMySql.Append("TOTAL_PAGES=?,");
            updateSqlMySql.Append("COPIES=?,");
            updateSqlMySql.Append("NOTIFY_NAME=?,");
            updateSqlMySql.Append("PRINT_PROCESSOR=?,");
            updateSqlMySql.Append("DATA_TYPE=?,");
            updateSqlMySql.Append("DRIVER_NAME=?,");
            updateSqlMySql.Append("SUBMIT_TIME=?,");
            updateSqlMySql.Append("ORIENTATION=?,");
            updateSqlMySql.Append("PAPER_SIZE=?,");
            updateSqlMySql.Append("COLOR=?,");
            updateSqlMySql.Append("DUPLEX=?,");
            updateSqlMySql.Append("QUEUE_STATUS=?,");
            updateSqlMySql.Append("ImgFileName=?,");
            updateSqlMySql.Append("RawFileName=?,");
            updateSqlMySql.Append("AUDIT_BY=?,");
            updateSqlMySql.Append("AUDIT_IP=?,");
            updateSqlMySql.Append("AUDIT_NOTES=?,");
            updateSqlMySql.Append("AUDIT_DTTM=?,");
            updateSqlMySql.Append("Uda01=?,");
            updateSqlMySql.Append("Uda02=?,");
            updateSqlMySql.Append("Uda03=?,");
            updateSqlMySql.Append("Uda04=?,");
            updateSqlMySql.Append("Uda05=?,");
            updateSqlMySql.Append("Uda06=?,");
            updateSqlMySql.Append("Uda07=?,");
            updateSqlMySql.Append("Uda08=?,");
            updateSqlMySql.Append("Uda09=?,");
            updateSqlMySql.Append("Uda10=?,");
            updateSqlMySql.Append("PROJECT_ID=?,");
            updateSqlMySql.Append("PROJECT_NAME=? ");
            updateSqlMySql.Append("WHERE QUEUE_ID=? ");
            // Both forms are built on every instance, whichever provider is in use.
            UpdateMySql = updateSqlMySql.ToString();

            // QUEUE_ID is listed last and its value comes from the caller as @QUEUE_ID rather than
            // being left to the database. The column list and the value list must keep the same
            // length and order.
            StringBuilder insertSql = new StringBuilder();
            insertSql.Append("INSERT INTO ");
            insertSql.Append("PRINTQUEUE ");
            insertSql.Append("( ");
            insertSql.Append("PRINT_SERVER,JOB_ID,PRINTER_INDEX,PRINTERID,PRINTER_NAME,COMPUTER,USERID,");
            insertSql.Append("USER_NAME,IP,MAC,DOCUMENT_TITLE,TOTAL_PAGES,COPIES,NOTIFY_NAME,PRINT_PROCESSOR,");
            insertSql.Append("DATA_TYPE,DRIVER_NAME,SUBMIT_TIME,ORIENTATION,PAPER_SIZE,COLOR,DUPLEX,QUEUE_STATUS,");
            insertSql.Append("ImgFileName,RawFileName,AUDIT_BY,AUDIT_IP,AUDIT_NOTES,AUDIT_DTTM,");
            insertSql.Append("Uda01,Uda02,Uda03,Uda04,Uda05,Uda06,Uda07,Uda08,Uda09,Uda10,PROJECT_ID,PROJECT_NAME,QUEUE_ID ");
            insertSql.Append(") ");
            insertSql.Append("VALUES ");
            insertSql.Append("( ");
            insertSql.Append("@PRINT_SERVER,@JOB_ID,@PRINTER_INDEX,@PRINTERID,@PRINTER_NAME,@COMPUTER,@USERID,");
            insertSql.Append("@USER_NAME,@IP,@MAC,@DOCUMENT_TITLE,@TOTAL_PAGES,@COPIES,@NOTIFY_NAME,@PRINT_PROCESSOR,");
            insertSql.Append("@DATA_TYPE,@DRIVER_NAME,@SUBMIT_TIME,@ORIENTATION,@PAPER_SIZE,@COLOR,@DUPLEX,@QUEUE_STATUS,");
            insertSql.Append("@ImgFileName,@RawFileName,@AUDIT_BY,@AUDIT_IP,@AUDIT_NOTES,@AUDIT_DTTM,");
            insertSql.Append("@Uda01,@Uda02,@Uda03,@Uda04,@Uda05,@Uda06,@Uda07,@Uda08,@Uda09,@Uda10,@PROJECT_ID,@PROJECT_NAME,@QUEUE_ID ");
            insertSql.Append(") ");
            Insert = insertSql.ToString();

            // The five value lines hold 7, 8, 8, 6 and 13 markers, mirroring the five column lines
            // so each count matches its column line: 42 markers in all, with the last going to
            // QUEUE_ID.
            StringBuilder insertSqlMySql = new StringBuilder();
            insertSqlMySql.Append("INSERT INTO ");
            insertSqlMySql.Append("PRINTQUEUE ");
            insertSqlMySql.Append("( ");
            insertSqlMySql.Append("PRINT_SERVER,JOB_ID,PRINTER_INDEX,PRINTERID,PRINTER_NAME,COMPUTER,USERID,");
            insertSqlMySql.Append("USER_NAME,IP,MAC,DOCUMENT_TITLE,TOTAL_PAGES,COPIES,NOTIFY_NAME,PRINT_PROCESSOR,");
            insertSqlMySql.Append("DATA_TYPE,DRIVER_NAME,SUBMIT_TIME,ORIENTATION,PAPER_SIZE,COLOR,DUPLEX,QUEUE_STATUS,");
            insertSqlMySql.Append("ImgFileName,RawFileName,AUDIT_BY,AUDIT_IP,AUDIT_NOTES,AUDIT_DTTM,");
            insertSqlMySql.Append("Uda01,Uda02,Uda03,Uda04,Uda05,Uda06,Uda07,Uda08,Uda09,Uda10,PROJECT_ID,PROJECT_NAME,QUEUE_ID ");
            insertSqlMySql.Append(") ");
            insertSqlMySql.Append("VALUES ");
            insertSqlMySql.Append("( ");
            insertSqlMySql.Append("?,?,?,?,?,?,?,");
            insertSqlMySql.Append("?,?,?,?,?,?,?,?,");
            insertSqlMySql.Append("?,?,?,?,?,?,?,?,");
            insertSqlMySql.Append("?,?,?,?,?,?,");
            // Thirteen markers: Uda01 to Uda10, PROJECT_ID, PROJECT_NAME and QUEUE_ID.
            insertSqlMySql.Append("?,?,?,?,?,?,?,?,?,?,?,?,? ");
            insertSqlMySql.Append(") ");
            InsertMySql = insertSqlMySql.ToString();

            // Removes the rows whose QUEUE_ID equals the parameter; if none match, nothing is
            // deleted.
            StringBuilder deleteSql = new StringBuilder();
            deleteSql.Append("DELETE FROM ");
            deleteSql.Append("PRINTQUEUE ");
            deleteSql.Append("WHERE ");
            deleteSql.Append("QUEUE_ID=@QUEUE_ID ");
            Delete = deleteSql.ToString();

            StringBuilder deleteSqlMySql = new StringBuilder();
            deleteSqlMySql.Append("DELETE FROM ");
            deleteSqlMySql.Append("PRINTQUEUE ");
            deleteSqlMySql.Append("WHERE ");
            // The single ? receives the QUEUE_ID value.
            deleteSqlMySql.Append("QUEUE_ID=? ");
            DeleteMySql = deleteSqlMySql.ToString();
        }

        /// <summary>
        /// 用DataReader获取Entity
        /// </summary>
        /// <param name="dataReader">dataReader</param>
        /// <returns>Entity</returns>
        public List<PrintQueueEntity> GetEntityFromDataReader(DbDataReader dataReader)
        {
            // Calls Read until it returns false, so it consumes every remaining row. A reader with
            // no rows yields an empty list, never null, and closing or disposing the reader stays
            // with the caller.
            List<PrintQueueEntity> list = new List<PrintQueueEntity>();

            while (dataReader.Read())
            {
                // Each column is read by ordinal, so the reader must come from a query with
                // Select's column order. NULLs become defaults: empty string for text, 0 for
                // JOB_ID, PRINTER_INDEX, PRINTERID, USERID, TOTAL_PAGES and COPIES, and 1900-01-01
                // for SUBMIT_TIME and AUDIT_DTTM. As a result an entity cannot tell a NULL from a
                // real empty or zero value. QUEUE_ID alone has no null check, so a NULL key makes
                // GetString throw.
                list.Add(new PrintQueueEntity
                {
                    QUEUE_ID = dataReader.GetString(0),
                    PRINT_SERVER = dataReader.IsDBNull(1) ? string.Empty : dataReader.GetString(1),
                    JOB_ID = dataReader.IsDBNull(2) ? 0 : dataReader.GetInt32(2),
                    PRINTER_INDEX = dataReader.IsDBNull(3) ? 0 : dataReader.GetInt32(3),
                    PRINTERID = dataReader.IsDBNull(4) ? 0 : dataReader.GetInt32(4),
                    PRINTER_NAME = dataReader.IsDBNull(5) ? string.Empty : dataReader.GetString(5),
                    COMPUTER = dataReader.IsDBNull(6) ? string.Empty : dataReader.GetString(6),
                    USERID = dataReader.IsDBNull(7) ? 0 : dataReader.GetInt32(7),
                    USER_NAME = dataReader.IsDBNull(8) ? string.Empty : dataReader.GetString(8),
                    IP = dataReader.IsDBNull(9) ? string.Empty : dataReader.GetString(9),
                    MAC = dataReader.IsDBNull(10) ? string.Empty : dataReader.GetString(10),
                    DOCUMENT_TITLE = dataReader.IsDBNull(11) ? string.Empty : dataReader.GetString(11),
                    TOTAL_PAGES = dataReader.IsDBNull(12) ? 0 : dataReader.GetInt32(12),
                    COPIES = dataReader.IsDBNull(13) ? 0 : dataReader.GetInt32(13),
                    NOTIFY_NAME = dataReader.IsDBNull(14) ? string.Empty : dataReader.GetString(14),
                    PRINT_PROCESSOR = dataReader.IsDBNull(15) ? string.Empty : dataReader.GetString(15),
                    DATA_TYPE = dataReader.IsDBNull(16) ? string.Empty : dataReader.GetString(16),
                    DRIVER_NAME = dataReader.IsDBNull(17) ? string.Empty : dataReader.GetString(17),
                    SUBMIT_TIME = dataReader.IsDBNull(18) ? new DateTime(1900, 1, 1) : dataReader.GetDateTime(18),
                    ORIENTATION = dataReader.IsDBNull(19) ? string.Empty : dataReader.GetString(19),
                    PAPER_SIZE = dataReader.IsDBNull(20) ? string.Empty : dataReader.GetString(20),
                    COLOR = dataReader.IsDBNull(21) ? string.Empty : dataReader.GetString(21),
                    DUPLEX = dataReader.IsDBNull(22) ? string.Empty : dataReader.GetString(22),
                    QUEUE_STATUS = dataReader.IsDBNull(23) ? string.Empty : dataReader.GetString(23),
                    ImgFileName = dataReader.IsDBNull(24) ? string.Empty : dataReader.GetString(24),
                    RawFileName = dataReader.IsDBNull(25) ? string.Empty : dataReader.GetString(25),
                    AUDIT_BY = dataReader.IsDBNull(26) ? string.Empty : dataReader.GetString(26),
                    AUDIT_IP = dataReader.IsDBNull(27) ? string.Empty : dataReader.GetString(27),
                    AUDIT_NOTES = dataReader.IsDBNull(28) ? string.Empty : dataReader.GetString(28),
                    AUDIT_DTTM = dataReader.IsDBNull(29) ? new DateTime(1900, 1, 1) : dataReader.GetDateTime(29),
                    Uda01 = dataReader.IsDBNull(30) ? string.Empty : dataReader.GetString(30),
                    Uda02 = dataReader.IsDBNull(31) ? string.Empty : dataReader.GetString(31),
                    Uda03 = dataReader.IsDBNull(32) ? string.Empty : dataReader.GetString(32),
                    Uda04 = dataReader.IsDBNull(33) ? string.Empty : dataReader.GetString(33),
                    Uda05 = dataReader.IsDBNull(34) ? string.Empty : dataReader.GetString(34),
                    Uda06 = dataReader.IsDBNull(35) ? string.Empty : dataReader.GetString(35),
                    Uda07 = dataReader.IsDBNull(36) ? string.Empty : dataReader.GetString(36),
                    Uda08 = dataReader.IsDBNull(37) ? string.Empty : dataReader.GetString(37),
                    Uda09 = dataReader.IsDBNull(38) ? string.Empty : dataReader.GetString(38),
                    Uda10 = dataReader.IsDBNull(39) ? string.Empty : dataReader.GetString(39),
                    PROJECT_ID = dataReader.IsDBNull(40) ? string.Empty : dataReader.GetString(40),
                    PROJECT_NAME = dataReader.IsDBNull(41) ? string.Empty : dataReader.GetString(41)
                    
                });
            }
            // The list keeps the row order the executed query produced.
            return list;
        }
    }
}
