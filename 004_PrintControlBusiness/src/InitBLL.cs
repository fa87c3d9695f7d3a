/*
 * Reads the Database section of the system config INI file and sets DALFactory.DALPath to the
 * data-access assembly chosen by the DBType code. It returns a connection string rebuilt for that
 * provider. A missing file or an unknown code returns an empty string and leaves DALPath
 * unchanged.
 */
using System;
using PrintControl.Common;
using PrintControl.DAL;

namespace PrintControl.Business
{
    public class InitBLL
    {
        public static String InitDalFactory()
        {
            String tmpCon;

            String configFolder;
            String filePath = Utility.GetSysConfigPath(out configFolder);
            IniHelper helper = new IniHelper(filePath);
            // 判断文件是否存在
            if (helper.ExistINIFile())
            {
                // 读取数据库类型
                String dbtype = helper.IniReadValue("Database", "DBType");
                String conStr = helper.IniReadValue("Database", "ConnectString");

                switch (dbtype)
                {
                    case "1000":
                        DALFactory.DALPath = "PrintControl.AccessDAL";
                        tmpCon = conStr;
                        break;
                    case "2000":
                        DALFactory.DALPath = "PrintControl.SQLServerDAL";
                        // The first 20 characters of the stored string are dropped and the rest is
                        // used as is. A stored value shorter than 20 characters throws
                        // ArgumentOutOfRangeException, which is not caught here.
                        tmpCon = conStr.Remove(0, 20);
                        break;
                    case "4000":
                        DALFactory.DALPath = "PrintControl.MySqlDAL";
                        // Each part is trimmed and matched by a case-sensitive prefix. The Remove
                        // counts equal the key length plus "=", for example "Server=" is 7. For
                        // "Server=db1; Uid=app; Database=pc", server is "db1" and database is
                        // "pc", and the missing Pwd stays empty. A repeated key keeps its last
                        // value.
                        String[] conns = conStr.Split(';');
                        String server = String.Empty;
                        String userid = String.Empty;
                        String passwd = String.Empty;
                        String database = String.Empty;
                        foreach (String c in conns)
                        {
                            if (c.Trim().StartsWith("Server"))
                            {
                                server = c.Trim().Remove(0, 7);
                            }
                            else if (c.Trim().StartsWith("Uid"))
                            {
                                userid = c.Trim().Remove(0, 4);
                            }
                            else if (c.Trim().StartsWith("Pwd"))
                            {
                                passwd = c.Trim().Remove(0, 4);
                            }
                            else if (c.Trim().StartsWith("Database"))
                            {
                                database = c.Trim().Remove(0, 9);
                            }
                        }
                        // The parsed values are inserted unchanged into Data Source / User ID form
                        // with a utf8 charset.
                        tmpCon = String.Format(
                            "Data Source={0};User ID={1};Password={2};persist security info=False;initial catalog={3};CharSet=utf8",
                            server, userid, passwd, database);
                        break;
                    default:
                        tmpCon = String.Empty;
                        break;
                }
            }
            else
            {
                tmpCon = String.Empty;
            }

            return tmpCon;
        }
    }
}
