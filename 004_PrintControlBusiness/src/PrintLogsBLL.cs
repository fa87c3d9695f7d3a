/*
 * Handles print-log records: it reads them through the print-log data layer and the generic entity
 * layer, and turns job reports from several sources into PrintLogsEntity rows. Those sources are
 * an XML job report identified by printer IP, workstation job details, queued jobs, plug-in job
 * details and plain log objects. Most writing paths resolve printer, server, user and group first,
 * then pass to a private SavePrintLog or SavePrintLogForKM that prices the job, inserts the row
 * and, for status P, calls UpdateSummary. UpdateSummary adds jobs, pages and cost to the printer,
 * server, user and group totals under one static lock, and RecalculateCount rebuilds those totals
 * from every P log. A report for a job that already has a log is matched by a 15-character
 * function GUID and handled by a private UpdatePrintLog overload instead of a second insert.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PrintControl.BO;
using PrintControl.Common;
using PrintControl.Common.DataStructure;
using PrintControl.Dal;
using PrintControl.Entity;
using PrintControl.ResStrings;

namespace PrintControl.Business
{
    /// <summary>
    /// Description: 打印记录表_业务逻辑接口.
    /// CreateDate : 2014-3-25 5:38:51
    /// ModifyDate : 2014-3-25 13:38:51
    /// </summary>
    public class PrintLogsBLL : AbstractBLL
    {
        /// <summary>
        /// 打印日志Dal层
        /// </summary>
        private static readonly IPrintLogsDal PrintLogsDal = new PrintLogsDal();

        /// <summary>
        /// 公共Dal层
        /// </summary>
        private static readonly ICommonDal CommonDal = new CommonDal();
        /// <summary>
        /// 用于记录输出日志
        /// </summary>
        private static readonly log4net.ILog log =
               log4net.LogManager.GetLogger("DataServerLog");

        /// <summary>
        /// PONo object
        /// </summary>
        private static object objPONo = new object();

        /// <summary>
        /// 获得统计数据
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="strflag"></param>
        /// <returns></returns>
        public static List<WelcomSummary> GetWelcomSummary(DateTime start, DateTime end, string strflag)
        {
            // The date range and flag go to the data layer unchanged, and this method does not
            // check that start comes before end. The result is whatever summary rows the data
            // layer builds for that range.
            return PrintLogsDal.GetWelcomSummary(start, end, strflag);
        }

        /// <summary>
        /// 获得全部打印记录
        /// </summary>
        /// <returns>returns all PrintLog</returns>
        public static List<PrintLogsEntity> GetPrintLogs()
        {
            // Loads every print log through the generic entity layer with no filter.
            // RecalculateCount builds all totals from this full list, so the cost of that method
            // grows with the table.
            return CommonDal.GetEntityList<PrintLogsEntity>();
        }

        /// <summary>
        /// 获得制定时间内的打印记录
        /// </summary>
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <returns>指定时间内的打印记录</returns>
        public static List<PrintLogsEntity> GetPrintLogs(DateTime start,DateTime end)
        {
            // The username/group search overload and both date-range delete methods build on this
            // query. A change to how the range is bounded therefore also changes which rows those
            // methods delete or clear.
            return PrintLogsDal.GetPrintLogs(start, end);
        }

        /// <summary>
        /// 获得制定时间内的打印记录
        /// </summary>
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <param name="strflag">strflag</param>
        /// <returns>指定时间内的打印记录</returns>
        public static List<PrintLogsEntity> GetPrintLogs(DateTime start, DateTime end,string strflag)
        {
            // Same date-range query with an extra flag. The flag goes to the data layer unchanged.
            return PrintLogsDal.GetPrintLogs(start, end, strflag);
        }

        /// <summary>
        /// 获取分页打印日志
        /// </summary>
        /// <param name="pageSize">每页记录数量</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="filters">过滤条件</param>
        /// <param name="sortColumn">排序列</param>
        /// <param name="sortDirection">排序方式</param>
        /// <returns>分页打印日志</returns>
        public static List<PrintLogsEntity> GetPrintLogs(int pageSize, int pageIndex, 
            List<Param> filters, string sortColumn, string sortDirection)
        {
            // Paging, filtering and sorting all happen in the data layer. The sort column and
            // direction strings go through unchanged.
            return PrintLogsDal.GetPrintLogs(pageSize, pageIndex, filters,
                sortColumn, sortDirection);
        }

        /// <summary>
        /// 获取分页打印日志
        /// </summary>
        /// <param name="filters">过滤条件</param>
        /// <returns>分页打印日志</returns>
        public static List<PrintLogsEntity> GetPrintLogs(List<Param> filters)
        {
            // Filter-only variant with no paging. Every row matching the filter list comes back.
            return PrintLogsDal.GetPrintLogs(filters);
        }
        /// <summary>
        /// 获取分页打印日志
        /// </summary>
        /// <param name="filters">过滤条件</param>
        /// <param name="groupByLst">groupByLst</param>
        /// <returns>分页打印日志</returns>
        public static List<PrintLogsEntity> GetPrintLogs(List<Param> filters, List<string> groupByLst)
        {
            // string1 holds an extra SQL fragment that the data layer appends to its query. It
            // stays empty unless the marker filter below is present.
            string string1 = string.Empty;
            // A Param named Pu_ProjectID with an empty Value acts as a marker. Contains and Remove
            // match it through Param's own equality, so whether it is found depends on how Param
            // compares instances. When found, the project-only condition is added and the marker
            // is taken out, so the data layer does not also treat it as an ordinary filter.
            if (filters.Contains(new Param { Name = "Pu_ProjectID", Value = string.Empty }))
            {
                string1 += GetFilterByChargeOnOnlyProject();
                // Remove changes the caller's own list, so a caller that reuses filters after this
                // call no longer sees the marker.
                filters.Remove(new Param { Name = "Pu_ProjectID", Value = string.Empty });
            }
            // groupByLst and the extra fragment go to the data layer together with what remains of
            // the filters.
            return PrintLogsDal.GetPrintLogs(filters, groupByLst, string1);
        }

        /// <summary>
        /// 获取仅按项目计费时的过滤条件
        /// </summary>
        /// <returns>过滤条件</returns>
        protected static string GetFilterByChargeOnOnlyProject()
        {
            // When project-only charging is off, the fragment is empty, so the marker filter
            // disappears without narrowing the result.
            if (!OptionBLL.EnableChargeOnlyOnProject())
            {
                return string.Empty;
            }
            // The fragment starts with AND and keeps only rows whose Pu_ProjectID is empty or
            // NULL. It is the same text that GetFilterByProject appends for group and user sums.
            return " AND (Pu_ProjectID='' or Pu_ProjectID is null) ";
        }

        /// <summary>
        /// 获取分页打印日志
        /// </summary>
        /// <param name="filters">过滤条件</param>
        /// <param name="maxJobID">JOB ID</param>
        /// <returns>分页打印日志</returns>
        public static List<PrintLogsEntity> GetPrintLogs(List<Param> filters,ref int maxJobID)
        {
            // maxJobID is passed by ref, so the data layer can write a new value back into the
            // caller's variable.
            return PrintLogsDal.GetPrintLogs(filters,ref maxJobID);
        }

        /// <summary>
        /// 获取JOB ID大于参数JOB ID的打印日志
        /// </summary>
        /// <param name="jobID">JOB ID</param>
        /// <returns>JOB ID大于参数JOB ID的打印日志</returns>
        public static List<PrintLogsEntity> GetPrintLogsByMinJobID(int jobID)
        {
            // The job ID is passed to the data layer as the lower bound. A caller can pass the
            // highest ID it has already seen to fetch only later rows.
            return PrintLogsDal.GetPrintLogsByMinJobID(jobID);
        }

        /// <summary>
        /// 通过FunctionGUID获取打印日志
        /// </summary>
        /// <param name="functionGUID">FunctionGUID</param>
        /// <returns>打印日志</returns>
        public static PrintLogsEntity GetPrintLogByFunctionGUID(string functionGUID)
        {
            // Several callers cut a job identifier to its first 15 characters before calling this.
            // The returned log is the row that UpdatePrintLogResult and both private
            // UpdatePrintLog overloads change in place; null means no row has that GUID.
            return PrintLogsDal.GetPrintLogByFunctonGuid(functionGUID);
        }

        /// <summary>
        /// 通过DocumentName获取打印日志
        /// </summary>
        /// <param name="documentname">DocumentName</param>
        /// <returns>打印日志</returns>
        public static PrintLogsEntity GetPrintLogByDocumentName(string documentname)
        {
            // Looks up a single log by its document name in the data layer.
            return PrintLogsDal.GetPrintLogByDocumentName(documentname);
        }

        /// <summary>
        /// 通过FunctionGUID获取打印日志(新)
        /// </summary>
        /// <param name="functionGUID">FunctionGUID</param>
        /// <returns>打印日志</returns>
        public static PrintLogsEntity GetPrintLogByFunctionGUIDPurely(string functionGUID)
        {
            // A separate data-layer query keyed on the same function GUID.
            return PrintLogsDal.GetPrintLogByFunctonGuidPurely(functionGUID);
        }

        /// <summary>
        /// 获取打印日志
        /// </summary>
        /// <param name="printerId">PrinterId</param>
        /// <param name="functionGuid">FunctionGUID</param>
        /// <param name="userName">userName</param>
        /// <param name="submitTime">submitTime</param>
        /// <returns>打印日志</returns>
        public static PrintLogsEntity GetPrintLogForKonicaMinoltaContent(string printerId, string functionGuid, string userName, DateTime submitTime)
        {
            // The data layer matches the log on printer, function GUID, user name and submit time
            // together.
            return PrintLogsDal.GetPrintLogForKonicaMinoltaContent(printerId, functionGuid, userName, submitTime);
        }

        /// <summary>
        /// 获取打印日志
        /// </summary>
        /// <param name="jobID">JOB ID</param>
        /// <param name="submitTime">submitTime</param>
        /// <param name="printerName">printerName</param>
        /// <returns>true or false</returns>

        public static bool CheckKMDuplexJob(string jobID, string submitTime, string printerName)
        {
            // Starts as false, so an empty submitTime, a time that cannot be converted and a
            // failed lookup all report that no matching job exists.
            bool result = false;
            if (!string.IsNullOrEmpty(submitTime))
            {
                try
                {
                    // Convert.ToDateTime parses with the current culture. A string in another
                    // format throws, and the empty catch below then leaves the result false.
                    DateTime dt = Convert.ToDateTime(submitTime);
                    // A log found for this job ID, time and printer name makes the method return
                    // true. A null result leaves it false.
                    PrintLogsEntity printLogsEntity = PrintLogsDal.GetPrintLogByFunctonJobID(jobID, dt, printerName);
                    if (printLogsEntity != null)
                    {
                        result = true;
                    }
                }
                catch (Exception)
                {

                } 
            }

            return result;
        }

        /// <summary>
        /// 获取打印日志
        /// </summary>
        /// <param name="jobID">JOB ID</param>
        /// <returns>打印日志</returns>
        public static PrintLogsEntity GetPrintLogByJobID(int jobID)
        {
            // Reads a single log by its entity key through the generic layer, not through the
            // function-GUID lookups.
            return CommonDal.GetEntityByKey<PrintLogsEntity>(jobID);
        }

        /// <summary>
        /// 获取year年的打印日志
        /// </summary>
        /// <param name="curYear">year</param>
        /// <param name="status">状态</param>
        /// <returns>year年的打印日志</returns>
        public static List<PrintLogsEntity> GetCurYearPrintLogs(int curYear,string status = "P")
        {
            // The year and the status, which is "P" when the caller omits it, are both applied in
            // the data layer.
            return PrintLogsDal.GetCurYearPrintLogs(curYear,status);
        }

        /// <summary>
        /// 获取指定打印日志列表
        /// </summary>
        /// <param name="username">USRE</param>
        /// <param name="groupname">GROUP</param>
        /// <param name="printername">PRINTER</param>
        /// <param name="servername">SERVER</param>
        /// <param name="ipaddress">IP</param>
        /// <param name="computer">computer</param>
        /// <param name="docname">Document</param>
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <returns>指定的打印日志</returns>
        public static List<PrintLogsEntity> GetPrintLogs(string username, string groupname,
            string printername, string servername, string ipaddress,
            string computer, string docname, DateTime start, DateTime end)
        {
            // Loads the whole date range, then filters in memory with case-insensitive substring
            // matches on seven fields. An empty search string matches every row, because every
            // string contains the empty string. Example: username "ad" matches both Admin and
            // LEAD. A null argument, or a null User, GroupName, PrinterName, PrinterServer,
            // Computer, IP or Document on any loaded row, throws NullReferenceException from
            // ToUpper.
            return GetPrintLogs(start, end).Where(q => q.User.ToUpper().Contains(username.ToUpper()))
                .Where(q => q.GroupName.ToUpper().Contains(groupname.ToUpper()))
                .Where(q => q.PrinterName.ToUpper().Contains(printername.ToUpper()))
                .Where(q => q.PrinterServer.ToUpper().Contains(servername.ToUpper()))
                .Where(q => q.Computer.ToUpper().Contains(computer.ToUpper()))
                .Where(q => q.IP.ToUpper().Contains(ipaddress.ToUpper()))
                .Where(q => q.Document.ToUpper().Contains(docname.ToUpper())).ToList();
        }

        /// <summary>
        /// 获取分页的最大纪录数
        /// </summary>
        /// <param name="pageSize">每页记录数量</param>
        /// <param name="filters">过滤条件</param>
        /// <param name="count">记录总数</param>
        /// <returns>分页的最大纪录数</returns>
        public static int GetPrintLogsMaxPage(int pageSize, 
               List<Param> filters, out int count)
        {
            // The row count goes back through the out parameter, so callers get both the total and
            // the page count from one count query.
            count = PrintLogsDal.GetPrintLogsCount(filters);
            // The page count is count divided by pageSize, rounded up, with a pageSize of 0
            // treated as 1. Example: 45 rows at 20 per page gives ceil(2.25) = 3; 0 rows give 0
            // pages.
            return Convert.ToInt32(Math.Ceiling((double)count / (pageSize == 0 ? 1 : pageSize)));
        }

        /// <summary>
        /// 取得打印页数
        /// </summary>
        /// <param name="userId">userId</param>
        /// <param name="logtype">logType</param>
        /// <param name="color">颜色</param>
        /// <returns>页数</returns>
        public static decimal GetTotalPages(int userId, string logtype,string color = null)
        {
            // color is optional and passed as null when omitted. The data layer computes the page
            // total for the user and log type.
            return PrintLogsDal.GetTotalPages(userId, logtype,color);
        }

        /// <summary>
        /// 插入打印日志
        /// </summary>
        /// <param name="printLogsEntity">printLogsEntity</param>
        public static void InsertPrintLog(PrintLogsEntity printLogsEntity)
        {
            // Saves through SaveEntity, the same call that UpdatePrintLog uses. The XML report
            // path calls it with a log it loaded earlier, after resetting that log's JobID to 0.
            CommonDal.SaveEntity(printLogsEntity);
        }

        /// <summary>
        /// 指定时间内删除打印日志
        /// </summary>
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        public static void DeletePrintLogByDate(DateTime start, DateTime end)
        {
            // All logs in the range are loaded first and then deleted one call at a time. An
            // exception midway leaves the rows already processed deleted.
            List<PrintLogsEntity> printlist = GetPrintLogs(start, end);
            foreach (PrintLogsEntity log in printlist)
            {
                // Deleting a log does not reduce any printer, server, user or group totals.
                // RecalculateCount rebuilds those totals from the logs that remain.
                CommonDal.DeleteEntity(log);
            }
        }

        /// <summary>
        /// 指定时间内删除打印内容
        /// </summary>
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        public static void DeletePrintContentByDate(DateTime start, DateTime end)
        {
            // Uses the same range query as the delete above, but keeps the rows.
            List<PrintLogsEntity> printlist = GetPrintLogs(start, end);
            foreach (PrintLogsEntity log in printlist)
            {
                // Only the ImgFileName reference is blanked. The log row, its counts and its costs
                // stay, and no file on disk is touched by this method.
                log.ImgFileName = string.Empty;

                // Each changed log is saved on its own, so an exception partway leaves earlier
                // rows already cleared.
                CommonDal.SaveEntity(log);
            }
        }

        /// <summary>
        /// 更新打印日志
        /// </summary>
        /// <param name="printLogsEntity">打印日志</param>
        public static void UpdatePrintLog(PrintLogsEntity printLogsEntity)
        {
            // Saves the whole entity as it is. Callers set every field they want changed before
            // calling.
            CommonDal.SaveEntity(printLogsEntity);
        }

        /// <summary>
        /// 更新打印结果.
        /// </summary>
        /// <param name="printResult">打印结果.</param>
        public static void UpdatePrintLogResult(PrintResult printResult)
        {
            // Only a result of "N" is acted on. Any other result leaves the log unchanged.
            if (printResult.Result == "N")
            {
                // The log is found by the first 15 characters of JobId. A JobId shorter than 15
                // characters throws ArgumentOutOfRangeException from Substring, and a JobId with
                // no matching log returns quietly.
                PrintLogsEntity printLog = GetPrintLogByFunctionGUID(printResult.JobId.Substring(0,15));
                if (printLog == null)
                {
                    return;
                }

                // The log is moved to status D with an ERROR code and a send-failure description
                // before any totals are touched.
                printLog.Status = "D";
                printLog.ResultCode = "ERROR";
                printLog.ResultDesc = "Send to printer failed.";
					
                UpdatePrintLog(printLog);

                // Negative pages and cost and a job count of -1 reverse the summary. Example: a
                // 10-page job costing 2.50 takes 10 pages, 2.50 and one job off the printer,
                // server, user and group totals. Because UpdateSummary subtracts cost from
                // CurrentQuota, the 2.50 is added back to the user's quota.
                UpdateSummary(printLog.PrinterID, printLog.ServerID, printLog.UserID, printLog.GroupID,
                    -printLog.TotalPages, -printLog.TotalCost, -1, false);
            }
        }

        /// <summary>
        /// 重新统计打印记录，用于修正由于工作站异常导致的统计数据错误
        /// </summary>
        public static void RecalculateCount()
        {
            // Totals are rebuilt from the logs in status P, using PagesPrinted. Project
            // totals are not rebuilt here.
            List<PrintLogsEntity> printLogs = GetPrintLogs().Where(printLog => printLog.Status == "P").ToList();
            // Each server's totals are overwritten, not added to, so counts left wrong by missed
            // or doubled updates are replaced. A server with no matching logs ends with 0 pages, 0
            // jobs and 0 cost.
            List<ServersEntity> servers = ServersBLL.GetServers();
            foreach (ServersEntity serversEntity in servers)
            {
                // printLogs1 is a deferred query, so each Sum and Count runs it again over the
                // in-memory list, giving three passes per server.
                IEnumerable<PrintLogsEntity> printLogs1 = printLogs.Where(printLog => printLog.ServerID == serversEntity.ServerID);
                // Totals are built from PagesPrinted, while UpdateSummary adds TotalPages. Every
                // write in this class sets those two fields to the same value.
                serversEntity.TotalPages = printLogs1.Sum(printLog => printLog.PagesPrinted);
                serversEntity.TotalJobs = printLogs1.Count();
                serversEntity.TotalCost = printLogs1.Sum(printLog => printLog.TotalCost);
                ServersBLL.UpdateServer(serversEntity);
            }

            // Printers are rebuilt the same way and saved through UpdatePrinter with both extra
            // arguments null, as UpdateSummary also does.
            List<PrintersEntity> printers = PrintersBLL.GetPrinters();
            foreach (PrintersEntity printersEntity in printers)
            {
                IEnumerable<PrintLogsEntity> printLogs1 = printLogs.Where(printLog => printLog.PrinterID == printersEntity.PrinterID);
                printersEntity.TotalPages = printLogs1.Sum(printLog => printLog.PagesPrinted);
                printersEntity.TotalJobs = printLogs1.Count();
                printersEntity.TotalCost = printLogs1.Sum(printLog => printLog.TotalCost);
                PrintersBLL.UpdatePrinter(printersEntity, null, null);
            }

            // Groups are rebuilt from the same P logs. Here every group receives its totals,
            // whereas UpdateSummary skips the group when charging is on projects only.
            List<GroupsEntity> groups = GroupsBLL.GetGroups();
            foreach (GroupsEntity groupsEntity in groups)
            {
                // The lambda filters on this local copy of the group ID.
                int copy = groupsEntity.GroupID;
                IEnumerable<PrintLogsEntity> printLogs1 = printLogs.Where(printLog => printLog.GroupID == copy);
                groupsEntity.TotalPages = printLogs1.Sum(printLog => printLog.PagesPrinted);
                groupsEntity.TotalJobs = printLogs1.Count();
                groupsEntity.TotalCost = printLogs1.Sum(printLog => printLog.TotalCost);
                // Groups are saved with SaveGroup here, while UpdateSummary saves them with
                // UpdateGroup.
                GroupsBLL.SaveGroup(groupsEntity);
            }


            // Users are rebuilt last. Only TotalPages, TotalJobs and TotalCost are reset;
            // CurrentQuota, which UpdateSummary lowers by each cost, is left as it is.
            List<UsersEntity> users = UsersBLL.GetUsers();
            foreach (UsersEntity usersEntity in users)
            {
                int id = usersEntity.UserID;
                IEnumerable<PrintLogsEntity> printLogs1 = printLogs.Where(printLog => printLog.UserID == id);
                usersEntity.TotalPages = printLogs1.Sum(printLog => printLog.PagesPrinted);
                usersEntity.TotalJobs = printLogs1.Count();
                usersEntity.TotalCost = printLogs1.Sum(printLog => printLog.TotalCost);
                // Saved with UpdateUser, while UpdateSummary uses UpdateUserWithOnlyRoleBase.
                UsersBLL.UpdateUser(usersEntity);
            }
        }

        /// <summary>
        /// PrinCtrlSvr计数打印
        /// </summary>
        /// <param name="strJobReport">打印结果，用XML表示</param>
        /// <param name="printerIP">打印机IP地址</param>
        /// <returns> 0:OK，其他：NG</returns> 
        public static string SavePrintLog(string strJobReport, string printerIP)
        {
            // The method returns a numeric string code. "0" means every job in the report was
            // handled; any other code stops at the first job that fails. Jobs before the failing
            // one have already been written and are not rolled back.
            JobReport jobReport;

            try
            {
                jobReport = Utility.DeSerializerFromXml<JobReport>(strJobReport);
            }
            catch
            {
                return "1"; // XML Parse Error.
            }

            // The reporting device is identified only by its IP. An unknown IP returns "13" before
            // any job is checked.
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterIP(printerIP);
            if (printer == null)
            {
                return "13";
            }
            // Later code reads server.ServerID and server.ServerName, so a server has to exist for
            // the printer's ServerID.
            ServersEntity server = ServersBLL.GetServerByServerID(printer.ServerID);

            // 逐次插入打印日志
            foreach (Job job in jobReport.Jobs)
            {
                // 检查格式
                if (string.IsNullOrEmpty(job.JobIdId))
                {
                    return "2"; // Job Info Error
                }
                    
                // Checks run in a fixed order and stop at the first failure. A job with both an
                // empty QueueId and an unparsable PrintTime therefore returns "3", never "5".
                if (string.IsNullOrEmpty(job.QueueId))
                {
                    return "3"; // No Queue ID
                }
                    
                DateTime dt;
                // Only whether PrintTime parses matters. The logs written below use DateTime.Now
                // as their submit time.
                if (!DateTime.TryParse(job.PrintTime, out dt))
                {
                    return "5"; // Invalid Print Time.
                }
                    
                // JobType must be one of the six exact upper-case values. The match is
                // case-sensitive, so "Print" returns "6".
                if (new List<string> { "COPY", "PRINT", "SCAN", "FAX_SEND", "FAX_RECEIVE", "UNKNOWN" }.IndexOf(job.JobType) == -1)
                {
                    return "6"; // Invalid Job Type.
                }

                int sets;
                    
                // Sets must parse as an int. A value of 0 passes here and is raised to 1 before
                // any division further down.
                if (!int.TryParse(job.Sets, out sets))
                {
                    return "7"; // Invalid Sets.
                }

                // Status must be exactly COMPLETE, ABORT or CANCEL.
                if (new List<string> { "COMPLETE", "ABORT", "CANCEL" }.IndexOf(job.Status) == -1)
                {
                    return "8"; // Invalid Status.
                }
                    
                // At least one page entry is required. A null Page list throws instead of
                // returning "9".
                if (job.Page.Count == 0)
                {
                    return "9";
                }

                // EcoPrint and Duplex must each be exactly "0" or "1", checked in that order.
                if (new List<string> { "0", "1" }.IndexOf(job.EcoPrint) == -1)
                {
                    return "10"; // Invalid EcoPrint Flag
                }

                if (new List<string> { "0", "1" }.IndexOf(job.Duplex) == -1)
                {
                    return "11";
                }

                // A cancelled job counts as one set, whatever Sets was reported.
                if (job.Status == "CANCEL")
                {
                    sets = 1;
                }

                // ABORT becomes log status D, while COMPLETE and CANCEL both become P, so
                // cancelled jobs still reach the summary totals.
                string logStatus = job.Status == "ABORT" ? "D" : "P";
                // Duplex "0" maps to S and "1" to D.
                string duplex = job.Duplex == "0" ? "S" : "D";

                // The log type is the first letter of the job type: COPY gives C, PRINT gives P,
                // SCAN gives S, FAX_SEND gives F and UNKNOWN gives U. FAX_RECEIVE is mapped to R
                // instead of F.
                string logType = job.JobType == "FAX_RECEIVE" ? "R" : job.JobType.Substring(0, 1);

                // A ProjectId of "-1" is stored as no project.
                string projectID = job.ProjectId == "-1" ? string.Empty : job.ProjectId;
                string projectName = string.Empty;
                // The project is looked up only when projects are enabled, and an ID that does not
                // resolve is cleared together with its name. With projects disabled, a non-empty
                // ID is kept with an empty name.
                if (!string.IsNullOrEmpty(projectID) && OptionBLL.EnableProject())
                {
                    ProjectInfoEntity projectInfo = ProjectBLL.GetProjectByID(projectID);
                    if (projectInfo != null)
                    {
                        projectName = projectInfo.ProjectName;
                    }
                    else
                    {
                        projectID = string.Empty;
                        projectName = string.Empty;
                    }
                }

                // Becomes true once the first paper-size group has updated an existing log. Each
                // later group of the same job is then written as an extra row copied from that
                // log.
                bool needInsertDummyLog = false;

                // For P jobs the numeric UserId is looked up and an unknown ID becomes -1. For
                // other types iUserId stays 0 here. int.Parse throws on a non-numeric UserId for P
                // jobs, and nothing in this method catches it.
                int iUserId = 0;
                UsersEntity user = new UsersEntity();
                GroupsEntity group = new GroupsEntity();
                if (logType == "P")
                {
                    iUserId = int.Parse(job.UserId);
                    user = UsersBLL.GetUserByID(int.Parse(job.UserId));
                    iUserId = user == null ? -1 : user.UserID;
                }

                // Non-P jobs: a received fax with no UserId is charged to the FAX_RECEIVER user
                // and its group, and iUserId stays 0. Otherwise UserId must parse as an int or "4"
                // is returned. A UserId of "0" leaves user and group as fresh empty entities.
                if (iUserId == 0)
                {
                    if (string.IsNullOrEmpty(job.UserId) && logType == "R")//job.UserId is null when receive fax.
                    {
                        user = UsersBLL.GetUserByName("FAX_RECEIVER");
                        if (user == null)
                        {
                            return "4"; // User does not exist.
                        }

                        group = GroupsBLL.GetGroupByID(user.GroupID);
                    }
                    else if (!int.TryParse(job.UserId, out iUserId))
                    {
                        return "4"; // User does not exist.
                    }
                }

                // An ID of -1, from an unknown user on a P job or a UserId of "-1", gets a
                // placeholder user and group with ID -1 built in memory. UpdateSummary skips every
                // total for user ID -1.
                if (iUserId == -1)
                {
                    user = new UsersEntity() { UserID = -1, UserName = "KyoceraAdmin", UserFullName = "KyoceraAdmin" };
                    group = new GroupsEntity() { GroupID = -1, GroupName = "KyoceraAdmin" };
                }

                // Any other ID is loaded again from the database. An ID with no user leaves user
                // null, and reading user.GroupID then throws.
                if (iUserId != 0 && iUserId != -1)
                {
                    user = UsersBLL.GetUserByID(iUserId);
                    group = GroupsBLL.GetGroupByID(user.GroupID);
                }

                // 计算按页数统计的内容
                var paperGroups = from q in job.Page
                                  group q by q.Size into g
                                  select new
                                  {
                                      // Pages are grouped by paper size. Within a group, the field
                                      // named monoPages sums entries whose Color is COLOR and
                                      // colorPages sums every other entry. The query is deferred,
                                      // so a non-numeric Pages value only throws when the loop
                                      // below enumerates it.
                                      paperSize = g.Key,
                                      monoPages = g.Where(x => x.Color == "COLOR").Sum(x => int.Parse(x.Pages)),
                                      colorPages = g.Where(x => x.Color != "COLOR").Sum(x => int.Parse(x.Pages))
                                  };

                string functionGUID = string.Empty;
                try
                {
                    // The first 15 characters of JobName form the function GUID used to find an
                    // earlier log of the same job. A null JobName or one shorter than 15
                    // characters throws here and returns "2".
                    functionGUID = job.JobName.Substring(0, 15);
                }
                catch (Exception)
                {
                    return "2"; // Job Info Error
                }

                foreach (var paperGroup in paperGroups)
                {
                    // The group fields are assigned crosswise, so colorPage holds the COLOR pages.
                    // Example: A4 entries {COLOR, 3} and {MONO, 5} give colorPage 3 and monoPage
                    // 5.
                    int colorPage = paperGroup.monoPages;
                    int monoPage = paperGroup.colorPages;
                    string paperSize = paperGroup.paperSize;

                    // After the Substring above succeeds the GUID has exactly 15 characters, so
                    // every paper group enters this branch. The generic insert further down runs
                    // only when no existing log matched.
                    if (functionGUID.Length == 15)
                    {
                        // The first group tries to update the matching log in place with its own
                        // counts. If that succeeds, the group is done.
                        if (!needInsertDummyLog)
                        {
                            string resultDesc = job.Status == "CANCEL" ? "CANCEL": string.Empty;

                            // copies is passed as 1 for cancelled jobs and as 0 otherwise.
                            // UpdatePrintLog treats 0 as "keep the log's stored Copies".
                            if (UpdatePrintLog(functionGUID, logStatus, duplex, colorPage, monoPage,
                                job.Status == "CANCEL" ? 1 :0 , paperSize, printer, server, resultDesc))
                            {
                                needInsertDummyLog = true;
                                continue;
                            }
                        }
                        else
                        {
                            // Later groups re-read the log just updated, whose counts now hold the
                            // first group's values, and save it again as an extra row with this
                            // group's paper size and counts. When no log is found the group falls
                            // through to the generic insert.
                            PrintLogsEntity printLog = GetPrintLogByFunctionGUID(functionGUID);

                            if (printLog != null)
                            {
                                // A cancelled job is priced as one copy; otherwise the log's
                                // stored copy count is used.
                                decimal iCopies = job.Status == "CANCEL" ? 1 : printLog.Copies;

                                printLog.PaperSize = paperSize;

                                // Mono and color pages are stored per copy. Example: 10 mono pages
                                // with Copies 2 store 5, and the int cast truncates, so 7 pages
                                // over 2 copies store 3. Copies 0 counts as 1. TotalPages and
                                // PagesPrinted keep the full counts.
                                printLog.MonoPages = (int)(monoPage / (iCopies == 0 ? 1 : iCopies));
                                printLog.ColorPages = (int)(colorPage / (iCopies == 0 ? 1 : iCopies));
                                printLog.TotalPages = monoPage + colorPage;
                                printLog.PagesPrinted = monoPage + colorPage;

                                decimal fMonoCost = 0;
                                decimal fColorCost = 0;
                                decimal fPaperCost = 0;

                                // Costs are computed from per-copy page counts with the copy count
                                // passed separately. The same inputs are used for the total below,
                                // so the split and the total agree.
                                CostBLL.GetMonoColorPaperCost(printer, server, paperSize, colorPage / (iCopies == 0 ? 1 : iCopies),
                                monoPage / (iCopies == 0 ? 1 : iCopies), iCopies,
                                duplex, out fMonoCost, out fColorCost, out fPaperCost, logType,1);

                                printLog.MonoCost = fMonoCost;
                                printLog.ColorCost = fColorCost;
                                printLog.PaperCost = fPaperCost;

                                decimal totalCost = CostBLL.GetTotalCost(printer, server, paperSize, colorPage / (iCopies == 0 ? 1 : iCopies),
                                    monoPage / (iCopies == 0 ? 1 : iCopies), iCopies, duplex, logType, 1);

                                printLog.TotalCost = totalCost;
                                // Unit cost is total cost per page, with 0 pages treated as 1.
                                // Example: 2.40 over 12 pages gives 0.20.
                                printLog.UnitCost = totalCost / ((monoPage + colorPage) == 0 ? 1 : (monoPage + colorPage));
                                // JobID is set to 0 before the entity goes to InsertPrintLog,
                                // which saves through SaveEntity.
                                printLog.JobID = 0;
                                // C means this group has at least one color page; otherwise M.
                                printLog.Color = colorPage > 0 ? "C" : "M";
                                printLog.Status = logStatus;
                                printLog.ResultDesc = logStatus == "D" ? "ERROR" : (job.Status == "CANCEL" ? "CANCEL" : "SUCCESS");
                                printLog.LogType = logType;

                                // The row keeps the copied log's user, document, function GUID and
                                // other fields. Only the fields set above change.
                                InsertPrintLog(printLog);

                                // Update Summary Data.
                                if (logStatus == "P")
                                {
                                    // Totals are raised only for status P, by this group's full
                                    // pages and cost and one job. The user and group are the ones
                                    // resolved from the report, not the IDs on the copied log.
                                    UpdateSummary(printer.PrinterID, server.ServerID, user.UserID, group.GroupID, monoPage + colorPage, totalCost, 1, false);
                                }

                                continue;
                            }
                        }
                    }

                    // Reached when no existing log matched. Sets of 0 is raised to 1 so the
                    // divisions below cannot divide by zero.
                    sets = sets == 0 ? 1 : sets;
                    // Copy, Scan, FAXSend, FAXReceived
                    if (logType == "C")
                    {
                        // For copy jobs, page counts become per-set values by integer division.
                        // Example: 10 mono pages over 3 sets gives 3.
                        monoPage /= sets;
                        colorPage /= sets;

                        // The device's content file is expected at the content path under IMG,
                        // named after JobName with a .pdf extension.
                        string fileDirName = Utility.GetContentPath() + "/IMG/";
                        string fileName = fileDirName + job.JobName + ".pdf";
                        string newFileName = string.Empty;
                        try
                        {
                            // A JobName that resolves outside the IMG folder, for example one
                            // containing "..", fails the path check, as does a missing file. In
                            // both cases the job goes to the generic insert below with marker @
                            // instead of &.
                            if (IsPathUnderDirectory(fileDirName, fileName) && File.Exists(fileName))
                            {
                                Guid guid = Guid.NewGuid();

                                string id = guid.ToString("N");  //233f02a4cb6348d59ebf991ecf280ebe
                                // The first two hex characters of the new GUID name a subfolder,
                                // spreading files over at most 256 folders. The example ID above
                                // would go to IMG/23.
                                string sub = id.Substring(0, 2);

                                if (!Directory.Exists(fileDirName + sub))
                                {
                                    Directory.CreateDirectory(fileDirName + sub);
                                }

                                // The file name is the GUID with & before the extension, and
                                // ChangeExtension turns it into .tiff. The log's ImgFileName is
                                // built from the same ID and the & marker, so it names the moved
                                // file.
                                newFileName = fileDirName + sub +"/" + id + "&.pdf";

                                string tifname = Path.ChangeExtension(newFileName, ".tiff");

                                // File.Move throws if the target already exists or the source
                                // cannot be moved. Any exception in this block, including one from
                                // the log insert, returns "14".
                                File.Move(fileName, tifname);

                                // The GUID becomes the log's job ID and function GUID. The submit
                                // time is the server clock, not the reported PrintTime.
                                SavePrintLog(printer, server, user, group, logType, logStatus, duplex, colorPage,
                                                     monoPage, sets, paperSize, job.Status, id,
                                                     DateTime.Now,
                                                     job.JobName, string.Empty, string.Empty, string.Empty,
                                                     projectID, projectName, string.Empty, "&");
                                continue;
                            }
                        }
                        catch (Exception)
                        {
                            return "14"; // Can't move original pdf file.
                        }
                        
                    }
                    else if (logType == "S")
                    {
                        // Scans always count as one set, and unlike copies their page counts are
                        // not divided.
                        sets = 1;
                        // Scan content is moved the same way as copy content, but any failure in
                        // this block returns "15" instead of "14".
                        string fileDirName = Utility.GetContentPath() + "/IMG/";
                        string fileName = fileDirName + job.JobName + ".pdf";
                        string newFileName = string.Empty;
                        try
                        {
                            if (IsPathUnderDirectory(fileDirName, fileName) && File.Exists(fileName))
                            {
                                Guid guid = Guid.NewGuid();

                                string id = guid.ToString("N");  //233f02a4cb6348d59ebf991ecf280ebe

                                string sub = id.Substring(0, 2);
                                if (!Directory.Exists(fileDirName + sub))
                                {
                                    Directory.CreateDirectory(fileDirName + sub);
                                }

                                newFileName = fileDirName + sub + "/" + id + "&.pdf";
                                string tifname = Path.ChangeExtension(newFileName, ".tiff");

                                File.Move(fileName, tifname);

                                SavePrintLog(printer, server, user, group, logType, logStatus, duplex, colorPage,
                                                     monoPage, sets, paperSize, job.Status, id,
                                                     DateTime.Now,
                                                     job.JobName, string.Empty, string.Empty, string.Empty,
                                                     projectID, projectName, string.Empty, "&");

                                continue;
                            }
                        }
                        catch (Exception)
                        {
                            return "15"; // Can't move original pdf file.
                        }
                        
                    }

                    // Generic insert for print, fax and unknown jobs, and for copies or scans
                    // without a content file. It uses an empty job ID, so ImgFileName, RawFileName
                    // and FunctionGuid stay empty, and marker @.
                    SavePrintLog(printer, server, user, group, logType, logStatus, duplex, colorPage, monoPage,
                        sets, paperSize, job.Status, string.Empty, DateTime.Now, job.JobName, string.Empty,
                        string.Empty, string.Empty, projectID, projectName, string.Empty, "@");
                }
            }
            
            // Reached only when every job in the report passed validation and was written.
            return "0";
        }

        /// <summary>
        /// 判断文件路径是否位于指定目录之下
        /// </summary>
        /// <param name="baseDir">目录</param>
        /// <param name="path">文件路径</param>
        /// <returns>true or false</returns>
        private static bool IsPathUnderDirectory(string baseDir, string path)
        {
            try
            {
                // The base folder is normalised to end in exactly one separator. A sibling folder
                // that shares the prefix, such as IMG2 next to IMG, therefore does not count as
                // inside it.
                string fullBase = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                    + Path.DirectorySeparatorChar;
                // GetFullPath resolves "." and ".." segments, so IMG/../x.pdf resolves to a path
                // outside the base.
                string fullPath = Path.GetFullPath(path);
                // The prefix comparison ignores case.
                return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Invalid path characters or any other GetFullPath error make the path count as
                // outside the folder.
                return false;
            }
        }

        /// <summary>
        /// 接收工作站传来的PrintJob,执行计数.
        /// </summary>
        /// <param name="printer">Printer对象</param>
        /// <param name="server">Server对象</param>
        /// <param name="user">用户名</param>
        /// <param name="group">群组</param>
        /// <param name="totalCost">总费用</param>
        /// <param name="checkResult">检查结果（COUNT, DEL, WHITE_OUT）</param>
        /// <param name="resultDesc">打印结果描述</param>
        /// <param name="jobDetail">打印任务描述</param>
        public static void SavePrintLog(PrintersEntity printer, ServersEntity server, UsersEntity user,
            GroupsEntity group, decimal totalCost, string checkResult, string resultDesc,
            JobDetail jobDetail)
        {
            // Truncated Host name.
            string hostName = Utility.IsIpAddress(jobDetail.HostName) ? Utility.GetHostNameByIp(jobDetail.HostName) 
                : jobDetail.HostName;

            // 工作站计数没有获取到IP时补取IP
            string ip = string.Empty;
            // ClientIP is filled in only when the workstation sent none. It is tried first from
            // the user records by host name and then by resolving the host name, and the result is
            // written back onto jobDetail.
            if (string.IsNullOrEmpty(jobDetail.ClientIP))
            {
                // 通过hostname 获取IP
                if (!string.IsNullOrEmpty(jobDetail.HostName))
                {
                    jobDetail.ClientIP = UsersBLL.GetClientIPByHostname(jobDetail.HostName);
                }

                // 通过hostname IP comname 获取IP
                if (string.IsNullOrEmpty(jobDetail.ClientIP) && !string.IsNullOrEmpty(jobDetail.HostName))
                {
                    jobDetail.ClientIP = Utility.GetIPbyHostName(jobDetail.HostName);
                }
            }

            // ip may still be empty when neither lookup found anything.
            ip = jobDetail.ClientIP;


            // Pages are multiplied by copies. Example: 4 pages, 1 of them color, and 3 copies give
            // monoPage 12 and colorPage 3, and the mono count passed on is 12 - 3 = 9.
            int monoPage = jobDetail.Pages*jobDetail.Copies;
            int colorPage = jobDetail.ColorPages*jobDetail.Copies; 
            int copies = jobDetail.Copies;

            // WHITEOUT
            checkResult = printer.Uda03 == "S" ? "WP" : checkResult;

            // checkResult becomes WP when the printer's Uda03 is S. Only DEL changes the status,
            // to D, so WP still logs as P.
            DateTime submitTime;
            if (!DateTime.TryParse(jobDetail.SubmitTime, out submitTime))
            {
                // A SubmitTime that cannot be parsed falls back to the current time.
                submitTime = DateTime.Now;
            }
            // @ for XPS drivers and $ otherwise. It is passed as the image-file marker, while
            // jobDetail.DataType goes into the dataType slot.
            string dataType = jobDetail.DriverType == "XPS" ? "@" : "$";
            // The private overload works out cost again from the printer's prices and these page
            // counts, and the resultDesc given here is stored as both result code and description.
            SavePrintLog(printer, server, user, group, jobDetail.JobType, 
                checkResult == "DEL" ? "D" : "P", 
                jobDetail.Duplex == 1 ? "D" : "S", 
                colorPage, (monoPage-colorPage), copies, 
                jobDetail.PageSize, resultDesc, jobDetail.JobID, submitTime, jobDetail.DocName, hostName, ip,
                jobDetail.DriverType, string.Empty, string.Empty, jobDetail.DataType, dataType);
        }

        /// <summary>
        /// 保存打印计数日志.
        /// </summary>
        /// <param name="printQueue">计算对象.</param>
        /// <param name="status">状态.</param>
        /// <param name="auditUser">审计人员.</param>
        /// <param name="auditIp">审计人员IP.</param>
        /// <param name="xpsBannerConfPrinterID">xpsBannerConfPrinterID.</param>
        /// <returns>无返回值。</returns>
        public static void SavePrintLog(PrintQueueEntity printQueue,string status, 
            string auditUser = null, string auditIp = null, int xpsBannerConfPrinterID = 0)
        {
            // The server comes from the queue's server name and the printer from its ID, and
            // neither is null-checked. A missing user ends the call without writing anything.
            ServersEntity serversEntity = ServersBLL.GetServerByServerName(printQueue.PRINT_SERVER);
            PrintersEntity printersEntity = PrintersBLL.GetPrinterByPrinterID(printQueue.PRINTERID);

            UsersEntity usersEntity = UsersBLL.GetUserByID(printQueue.USERID);
            if (usersEntity == null)
            {
                return;
            }
            GroupsEntity groupsEntity = GroupsBLL.GetGroupByID(usersEntity.GroupID);
            int totalPages = printQueue.TOTAL_PAGES;
            int copies = printQueue.COPIES;
            // Uda06 holds the color page count. Empty means 0, and a non-numeric value throws.
            int colorPages = string.IsNullOrEmpty(printQueue.Uda06) ? 0 : int.Parse(printQueue.Uda06);
            if (copies == 0)//文件打印机CltCount在插入PrintQueue时，不会加入全局PrintCost,复印份数默认为1
            {
                // With COPIES 0 the log records no pages and one copy. Example: COPIES 0 with
                // TOTAL_PAGES 8 and an empty Uda06 logs 0 pages.
                totalPages = 0;
                copies = 1;
            }
            // TOTAL_PAGES includes the color pages, so mono is the remainder. Example: 10 total
            // with 3 color gives 7 mono.
            int monoPages = totalPages - colorPages;
            DateTime submitTime = printQueue.SUBMIT_TIME;
            // A successful job with no audit notes gets SUCCESS. The private overload turns that
            // into WAITMFP on printers with an MFPSN.
            if (status == "P" && string.IsNullOrEmpty(printQueue.AUDIT_NOTES))
            {
                printQueue.AUDIT_NOTES = "SUCCESS";
            }

            // @ when Uda10 contains XPS, $ otherwise. The value becomes the image-file marker on
            // the log.
            string strDataType = "$";
            if (!string.IsNullOrEmpty(printQueue.Uda10))
            {
                if (printQueue.Uda10.Contains("XPS"))//XPS驱动
                {
                    strDataType = "@";
                }
            }

            // Uda07 is passed as the log type, DUPLEX as given and QUEUE_ID as the job ID. The
            // audit user, audit IP and xpsBannerConfPrinterID are stored on the new log.
            SavePrintLog(printersEntity, serversEntity, usersEntity, groupsEntity, printQueue.Uda07,
                 status, printQueue.DUPLEX, colorPages, monoPages, copies, printQueue.PAPER_SIZE,
                 printQueue.AUDIT_NOTES, printQueue.QUEUE_ID, submitTime, printQueue.DOCUMENT_TITLE,
                 printQueue.COMPUTER, printQueue.CLIENT_IP, printQueue.Uda10, printQueue.PROJECT_ID,
                 printQueue.PROJECT_NAME, string.Empty, strDataType, false, auditUser, auditIp, xpsBannerConfPrinterID);
        }

        /// <summary>
        /// 保存打印计数日志.
        /// </summary>
        /// <param name="jobDetailPlugIn">spool对象..</param>
        /// <param name="scanFileType">文件类型。</param>
        /// <returns>无返回值。</returns>
        public static void SavePrintLog(JobDetailPlugIn jobDetailPlugIn, string scanFileType)
        {
            // The printer is found by IP, and an unknown printer drops the job silently.
            PrintersEntity printersEntity = PrintersBLL.GetPrinterByPrinterIP(jobDetailPlugIn.PrinterIp);

            // 忽略打印机在系统不存在的情况
            if (printersEntity == null)
            {
                return;
            }

            ServersEntity serversEntity = ServersBLL.GetServerByServerID(printersEntity.ServerID);
            UsersEntity usersEntity = null;
            if (jobDetailPlugIn.LogType == "P")
            {
                if (string.IsNullOrEmpty(jobDetailPlugIn.UserName))
                {
                    // For P logs with no user name, the user is found from the first 15 characters
                    // of the function GUID, and only when exactly one user matches. Zero or
                    // several matches drop the job, and a FunctionGuid shorter than 15 characters
                    // throws.
                    List<UsersEntity> usersEntityLst = UsersBLL.GetUserByFunctioGuid(jobDetailPlugIn.FunctionGuid.Substring(0, 15));
                    if (usersEntityLst.Count == 1)
                    {
                        usersEntity = usersEntityLst.First();
                    }
                }
                else
                {
                    usersEntity = UsersBLL.GetUserByName(jobDetailPlugIn.UserName);
                }

                if (usersEntity == null)
                {
                    return;
                }
            }
            else
            {
                // Non-P logs need a user name that already exists; otherwise the job is dropped.
                usersEntity = UsersBLL.GetUserByName(jobDetailPlugIn.UserName);
                if (usersEntity == null)
                {
                    return;
                }
            }
            GroupsEntity groupsEntity = GroupsBLL.GetGroupByID(usersEntity.GroupID);

            // Update printlog if already existed. 
            if (jobDetailPlugIn.LogType == "P" && !string.IsNullOrEmpty(jobDetailPlugIn.FunctionGuid))
            {
                // Warning:FunctionGUID length is 15,but dnp is 16.
                if (jobDetailPlugIn.FunctionGuid.Length >= 15)
                {
                    // The cut-down GUID is written back onto jobDetailPlugIn, so the caller's
                    // object changes too.
                    jobDetailPlugIn.FunctionGuid = jobDetailPlugIn.FunctionGuid.Substring(0, 15);
                }

                // If a log with this GUID exists it is updated in place and nothing new is
                // inserted. The null resultDesc gives %SUCCESS% or ERROR in that update.
                if (UpdatePrintLog(jobDetailPlugIn.FunctionGuid, jobDetailPlugIn.Status,
                                   jobDetailPlugIn.Duplex, jobDetailPlugIn.ColorPages,
                                   jobDetailPlugIn.MonoPages, jobDetailPlugIn.Copies,
                                   jobDetailPlugIn.PaperSize, printersEntity, serversEntity,null))
                {
                    return;
                }
            }

            // New log: isPluginNew true skips the MFPSN rule in the private overload. Document,
            // computer, IP, driver, project and data type fields are all stored empty.
            SavePrintLog(printersEntity, serversEntity, usersEntity, groupsEntity, jobDetailPlugIn.LogType,
                jobDetailPlugIn.Status, jobDetailPlugIn.Duplex, jobDetailPlugIn.ColorPages,
                jobDetailPlugIn.MonoPages, jobDetailPlugIn.Copies, jobDetailPlugIn.PaperSize,
                jobDetailPlugIn.Status == "P" ? "SUCCESS" : "ERROR",
                jobDetailPlugIn.JobID, jobDetailPlugIn.SubmitTime, string.Empty, string.Empty,
                string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, scanFileType, true);
        }

        /// <summary>
        /// 保存打印计数日志.
        /// </summary>
        /// <param name="printLog">printLog对象..</param>
        /// <returns>无返回值。</returns>
        public static void SavePrintLog(PrintLog printLog)
        {
            PrintersEntity printersEntity = new PrintersEntity();
            ServersEntity serversEntity = new ServersEntity();

            // PrinterName also serves as the printer's IP. A known IP loads the real printer and
            // its server; anything else gets a placeholder printer and server with ID -1, named
            // from the log. Placeholders are priced at 0 because their PrinterID is not above 0,
            // and UpdateSummary saves no printer or server whose ID is -1.
            if (Utility.IsIpAddress(printLog.PrinterName))
            {
                printersEntity = PrintersBLL.GetPrinterByPrinterIP(printLog.PrinterName);
                if (printersEntity == null)
                {
                    printersEntity = new PrintersEntity()
                    {
                        PrinterID = -1,
                        PrinterName = printLog.PrinterName,
                        PrinterIP = printLog.PrinterName,
                    };

                    serversEntity = new ServersEntity()
                    {
                        ServerID = -1,
                        ServerName = printLog.Computer
                    };
                }
                else
                {
                    serversEntity = ServersBLL.GetServerByServerID(printersEntity.ServerID);
                }
            }
            else
            {
                printersEntity = new PrintersEntity()
                {
                    PrinterID = -1,
                    PrinterName = printLog.PrinterName,
                    PrinterIP = printLog.PrinterName,
                };

                serversEntity = new ServersEntity()
                {
                    ServerID = -1,
                    ServerName = printLog.Computer
                };
            }

            // Unknown users are created on the spot. GetGroupByID then reads the GroupID of the
            // user returned, so SaveUser has to return a user.
            UsersEntity usersEntity = UsersBLL.GetUserByName(printLog.User) ?? UsersBLL.SaveUser(printLog.User);

            GroupsEntity groupsEntity = GroupsBLL.GetGroupByID(usersEntity.GroupID);
            // All pages go to one side, chosen by Color, as per-copy counts. M puts PagesPrinted /
            // Copies into mono and anything else puts it into color. Example: 12 pages, 3 copies
            // and color M give 0 color and 4 mono pages, and Copies 0 counts as 1. Log type and
            // status are fixed to P, a new GUID becomes the job ID, and DateTime.Parse throws on
            // an unparsable SubmitTime.
            SavePrintLog(printersEntity, serversEntity, usersEntity, groupsEntity, "P", "P",
                printLog.Duplex, printLog.Color == "M" ? 0 : printLog.PagesPrinted/(printLog.Copies == 0 ? 1 : printLog.Copies),
                printLog.Color == "M" ? printLog.PagesPrinted/(printLog.Copies == 0 ? 1 : printLog.Copies) : 0,
                (int)printLog.Copies,
                printLog.PaperSize, "SUCCESS", System.Guid.NewGuid().ToString("N"), DateTime.Parse(printLog.SubmitTime),
                printLog.Document, printLog.Computer, printLog.ComputerIP, string.Empty, string.Empty,
                string.Empty,string.Empty,"$");
        }

        /// <summary>
        /// 保存打印计数日志.
        /// </summary>
        /// <param name="jobDetail">打印任务描述.</param>
        /// <returns>无返回值。</returns>
        public static void SavePrintLog(JobDetail jobDetail)
        {
            // The server is found by name. A missing server ends the call with nothing written.
            ServersEntity serversEntity = ServersBLL.GetServerByServerName(jobDetail.PrintServerName);
            if (serversEntity == null)
            {
                return;
            }

            // With a queue name the printer is found by that name alone; without one, by server ID
            // and printer name. A missing printer also ends the call.
            PrintersEntity printersEntity =
                string.IsNullOrEmpty(jobDetail.QueueName)
                    ? PrintersBLL.GetPrinterByServerIdAndName(serversEntity.ServerID,
                        jobDetail.PrinterName)
                    : PrintersBLL.GetPrinterByQueueName(jobDetail.QueueName);
            if (printersEntity == null)
            {
                return;
            }

            string strUserName;
            // In COMP authentication mode the host name stands in for the user name. Either way an
            // unknown name is created as a new user.
            if (OptionBLL.GetAuthMode() == "COMP")
            {
                strUserName = jobDetail.HostName;
            }
            else
            {
                strUserName = jobDetail.UserName;
            }

            UsersEntity usersEntity = UsersBLL.GetUserByName(strUserName);
            if (usersEntity == null)
            {
                usersEntity = UsersBLL.SaveUser(strUserName);
            }

            GroupsEntity groupsEntity = GroupsBLL.GetGroupByID(usersEntity.GroupID);

            DateTime submitTime;
            // A SubmitTime that cannot be parsed falls back to the current time.
            if (!DateTime.TryParse(jobDetail.SubmitTime, out submitTime))
            {
                submitTime = DateTime.Now;
            }

            // Costs come from the printer's pricing only for printers with an ID above 0.
            // Otherwise every cost stays 0.
            decimal monoCost = 0, colorCost = 0, paperCost = 0;
            // separate total cost.
            if(printersEntity.PrinterID > 0)
            {
                CostBLL.GetMonoColorPaperCost(printersEntity, serversEntity, jobDetail.PageSize, System.Convert.ToDecimal(jobDetail.ColorPages * jobDetail.Copies), System.Convert.ToDecimal((jobDetail.Pages - jobDetail.ColorPages) * jobDetail.Copies),
                    System.Convert.ToDecimal(jobDetail.Copies), jobDetail.Duplex == 0 ? "S" : "D", out monoCost, out colorCost, out paperCost, jobDetail.JobType,1);
            }
            decimal totalcost = printersEntity.PrinterID > 0 ? CostBLL.GetTotalCost(printersEntity, serversEntity, jobDetail.PageSize, System.Convert.ToDecimal(jobDetail.ColorPages),
                System.Convert.ToDecimal(jobDetail.Pages - jobDetail.ColorPages),
                System.Convert.ToDecimal(jobDetail.Copies), jobDetail.Duplex == 0 ? "S" : "D", jobDetail.JobType,1) : 0;

            // Pages are multiplied by copies. Example: 5 pages and 2 copies give 10, so unit cost
            // is total cost divided by 10; with 0 pages unit cost is 0.
            decimal totalPages = jobDetail.Pages*jobDetail.Copies;
            decimal unitCost = 0;
            unitCost = totalPages != 0 ? totalcost/(totalPages == 0 ? 1 : totalPages) : 0;

            // Always false here, so the image marker below depends only on whether the driver type
            // is XPS.
            bool isPluginNew = false;

            // The row is written with status D and with PrintLog_NetWorkAnomaly as both result
            // code and description, and no project. UpdateSummary is not called, so this path adds
            // nothing to any totals.
            PrintLogsEntity printLog = new PrintLogsEntity
            {
                PrinterIndex = 0,
                PrinterName = printersEntity.PrinterName,
                PrinterServer = serversEntity.ServerName,
                Computer = jobDetail.HostName,
                User = usersEntity.UserName,
                GroupName = groupsEntity.GroupName,
                IP = jobDetail.HostIPAddress,
                MAC = string.Empty,
                Document = jobDetail.DocName,
                TotalPages = totalPages,
                PagesPrinted = totalPages,
                MonoPages = (jobDetail.Pages - jobDetail.ColorPages) * jobDetail.Copies,
                ColorPages = jobDetail.ColorPages * jobDetail.Copies,
                PapersPrinted = jobDetail.Pages * jobDetail.Copies,
                Copies = jobDetail.Copies,
                DataType = jobDetail.DataType,
                SubmitTime = submitTime,
                PaperSize = jobDetail.PageSize,
                Color = jobDetail.ColorPages == 0 ? "M" : "C",
                Duplex = jobDetail.Duplex == 0 ? "S" : "D",
                Status = "D",
                UnitCost = unitCost,
                MonoCost = monoCost,
                ColorCost = colorCost,
                PaperCost = paperCost,
                TotalCost = totalcost,
                ResultCode = "PrintLog_NetWorkAnomaly",
                ResultDesc = "PrintLog_NetWorkAnomaly",
                FileType = string.IsNullOrEmpty(Utility.GetFileType(jobDetail.DocName))
                    ? "UNKNOWN"
                    : Utility.GetFileType(jobDetail.DocName),
                LogYear = submitTime.Year,
                LogQuarter = Utility.Quarter(submitTime.Month),
                LogMonth = submitTime.Month,
                LogDay = submitTime.Day,
                LogHour = submitTime.Hour,
                LogMinute = submitTime.Minute,
                LogSecond = submitTime.Second,
                WeekOfYear = Utility.WeekOfYear(submitTime),
                WeekDay = Utility.WeekDay(submitTime.DayOfWeek),
                ServerID = serversEntity.ServerID,
                PrinterID = printersEntity.PrinterID,
                GroupID = groupsEntity.GroupID,
                UserID = usersEntity.UserID,
                ImgFileName = string.IsNullOrEmpty(jobDetail.JobID) ? string.Empty : string.Format("{0}{1}.tiff", jobDetail.JobID, isPluginNew ? "@" : (jobDetail.DriverType == "XPS" ? "@" : "$")),
                RawFileName = string.IsNullOrEmpty(jobDetail.JobID) ? string.Empty : string.Format("{0}$.prn", jobDetail.JobID),
                UserFullName = usersEntity.UserFullName,
                SiteCode = string.Empty,
                TransFlag = string.Empty,
                LogType = jobDetail.JobType,
                FunctionGuid = string.IsNullOrEmpty(jobDetail.JobID) ? string.Empty : jobDetail.JobID,
                TransDttm = DateTime.Now,
                AuditBy = string.Empty,
                AuditIP = string.Empty,
                AuditTime = DateTime.Now,
                ProjectID = "",
                ProjectName = "",
                AppType = string.Empty,
                Uda01 = jobDetail.DriverType ?? string.Empty
            };
            // Inserted as a new row through InsertEntity.
            CommonDal.InsertEntity(printLog);
        }

        /// <summary>
        /// 保存打印计数日志.
        /// </summary>
        /// <param name="printQueue">printQueue对象.</param>
        /// <param name="status">status.</param>
        /// <param name="resultCode">resultCode.</param>
        /// <param name="auditUser">auditUser.</param>
        /// <param name="auditIp">auditIp.</param>
        /// <returns>无返回值。</returns>
        public static void SavePrintLogByManualDelete(PrintQueueEntity printQueue,string status,
            string resultCode, string auditUser = null, string auditIp = null)
        {
            // Any exception in the whole flow is written to the DataServerLog logger and not
            // rethrown, so the caller is not told about it.
            try
            {
                ServersEntity serversEntity = ServersBLL.GetServerByServerName(printQueue.PRINT_SERVER);
                PrintersEntity printersEntity = PrintersBLL.GetPrinterByPrinterID(printQueue.PRINTERID);

                UsersEntity usersEntity = UsersBLL.GetUserByID(printQueue.USERID);
                if (usersEntity == null)
                {
                    return;
                }
                GroupsEntity groupsEntity = GroupsBLL.GetGroupByID(usersEntity.GroupID);
                int totalPages = printQueue.TOTAL_PAGES;
                int copies = printQueue.COPIES;
                // Uda06 holds the color page count. An empty value means 0, as in SavePrintLog.
                int colorPages = string.IsNullOrEmpty(printQueue.Uda06) ? 0 : int.Parse(printQueue.Uda06);
                int monoPages = totalPages - colorPages;
                DateTime submitTime = printQueue.SUBMIT_TIME;

                // For P jobs with a project, the project totals are raised here, because the
                // private overload below does not touch projects. They are saved before the log is
                // inserted, so a later failure leaves them raised. A project ID that no longer
                // resolves throws inside the catch scope.
                if (status == "P" && !string.IsNullOrEmpty(printQueue.PROJECT_ID))
                {
                    ProjectInfoEntity projectInfoEntity = ProjectBLL.GetProjectByID(printQueue.PROJECT_ID);

                    // This cost always uses log type "P", while the log itself takes Uda07 as its
                    // type.
                    decimal totalCost = CostBLL.GetTotalCost(printersEntity, serversEntity, printQueue.PAPER_SIZE,
                        colorPages, monoPages, copies, printQueue.DUPLEX, "P",1);

                    projectInfoEntity.TotalJobs++;
                    projectInfoEntity.TotalPages += totalPages;
                    projectInfoEntity.TotalCost += totalCost;

                    ProjectBLL.SaveProject(projectInfoEntity);
                }

                // @ when Uda10 contains XPS and $ otherwise, passed as the image-file marker.
                string strDataType = "$";
                if (!string.IsNullOrEmpty(printQueue.Uda10))
                {
                    if (printQueue.Uda10.Contains("XPS"))//XPS驱动
                    {
                        strDataType = "@";
                    }
                }
                // resultCode and AUDIT_NOTES go to ResultCode and ResultDesc separately. The
                // private SavePrintLog instead copies one value into both.
                SavePrintLogByManualDelete(printersEntity, serversEntity, usersEntity, groupsEntity, printQueue.Uda07,
                     status, printQueue.DUPLEX, colorPages, monoPages, copies, printQueue.PAPER_SIZE,resultCode,
                     printQueue.AUDIT_NOTES, printQueue.QUEUE_ID, submitTime, printQueue.DOCUMENT_TITLE,
                     printQueue.COMPUTER, printQueue.CLIENT_IP, strDataType, null, false, auditUser, auditIp);
            }
            catch (Exception ex)
            {
                log.Error("SavePrintLogByManualDelete error! ", ex);
            }
        }

        /// <summary>
        /// 保存打印计数日志.
        /// </summary>
        /// <param name="printer">printer对象.</param>
        /// <param name="server">server对象.</param>
        /// <param name="user">user对象.</param>
        /// <param name="group">group对象.</param>
        /// <param name="logType">logType.</param>
        /// <param name="status">status.</param>
        /// <param name="duplex">duplex.</param>
        /// <param name="colorPages">colorPages.</param>
        /// <param name="monoPages">monoPages.</param>
        /// <param name="copies">copies.</param>
        /// <param name="paperSize">paperSize.</param>
        /// <param name="resultCode">resultCode.</param>
        /// <param name="resultDesc">resultDesc.</param>
        /// <param name="jobId">jobId.</param>
        /// <param name="submitTime">submitTime.</param>
        /// <param name="documentTitle">documentTitle.</param>
        /// <param name="computer">computer.</param>
        /// <param name="ip">ip.</param>
        /// <param name="scanFileType">scanFileType.</param>
        /// <param name="driverType">driverType.</param>
        /// <param name="isPluginNew">isPluginNew.</param>
        /// <param name="auditUser">auditUser.</param>
        /// <param name="auditIp">auditIp.</param>
        /// <returns>无返回值。</returns>
        private static void SavePrintLogByManualDelete(PrintersEntity printer, ServersEntity server, UsersEntity user, 
            GroupsEntity group, string logType, string status, string duplex, decimal colorPages, decimal monoPages, 
            int copies, string paperSize, string resultCode, string resultDesc, string jobId, DateTime submitTime, 
            string documentTitle, string computer, string ip, string scanFileType, string driverType = null, 
            bool isPluginNew = false, string auditUser = null, string auditIp = null)
        {
            // Cost is computed only for printers with an ID above 0. There is no mono/color/paper
            // split and no MFPSN rule, so the status is stored exactly as given and the per-kind
            // costs and UnitCost keep their defaults.
            decimal totalCost = printer.PrinterID > 0 ? CostBLL.GetTotalCost(printer, server, paperSize,
                colorPages, monoPages, copies, duplex, logType, 1) : 0;

            // Total pages is color plus mono. Both arrive as counts that already include copies.
            decimal totalPages = colorPages + monoPages;
            
            // MAC is looked up from the IP. ImgFileName is the job ID plus the marker with .tiff,
            // and RawFileName is the job ID with $.prn; both are empty when there is no job ID.
            // DataType, ProjectID and ProjectName stay at their defaults.
            PrintLogsEntity printLog = new PrintLogsEntity
            {
                PrinterIndex = 0,
                PrinterName = printer.PrinterName,
                PrinterServer = server.ServerName,
                Computer = computer,
                User = user.UserName,
                GroupName = group.GroupName,
                IP = ip,
                MAC = Utility.GetMacByIp(ip),
                Document = documentTitle,
                TotalPages = totalPages,
                PagesPrinted = totalPages,
                MonoPages = Convert.ToInt32(monoPages),
                ColorPages = Convert.ToInt32(colorPages),
                PapersPrinted = Convert.ToInt32(monoPages + colorPages),
                Copies = copies,
                SubmitTime = submitTime,
                PaperSize = paperSize,
                Color = colorPages == 0 ? "M" : "C",
                Duplex = duplex,
                Status = status,
                ResultCode = resultCode,
                ResultDesc = resultDesc,
                FileType = string.IsNullOrEmpty(Utility.GetFileType(documentTitle))
                    ? "UNKNOWN"
                    : Utility.GetFileType(documentTitle),
                LogYear = submitTime.Year,
                LogQuarter = Utility.Quarter(submitTime.Month),
                LogMonth = submitTime.Month,
                LogDay = submitTime.Day,
                LogHour = submitTime.Hour,
                LogMinute = submitTime.Minute,
                LogSecond = submitTime.Second,
                WeekOfYear = Utility.WeekOfYear(submitTime),
                WeekDay = Utility.WeekDay(submitTime.DayOfWeek),
                ServerID = server.ServerID,
                PrinterID = printer.PrinterID,
                GroupID = group.GroupID,
                UserID = user.UserID,
                ImgFileName =
                    string.IsNullOrEmpty(jobId)
                        ? string.Empty
                        : string.Format("{0}{1}.tiff", jobId, scanFileType),
                RawFileName =
                    string.IsNullOrEmpty(jobId) ? string.Empty : string.Format("{0}$.prn", jobId),
                UserFullName = user.UserFullName,
                SiteCode = string.Empty,
                TransFlag = string.Empty,
                LogType = logType,
                FunctionGuid = string.IsNullOrEmpty(jobId) ? string.Empty : jobId,
                TransDttm = DateTime.Now,
                AuditBy = string.IsNullOrEmpty(auditUser) ? string.Empty : auditUser,
                AuditIP = string.IsNullOrEmpty(auditIp) ? string.Empty : auditIp,
                AuditTime = DateTime.Now,
                AppType = string.Empty,
                Uda01 = driverType ?? string.Empty
            };

            // The row is inserted before any totals change, so a failure in the summary leaves the
            // row without its totals.
            CommonDal.InsertEntity(printLog);

            // Update Summary Data.
            if (status == "P")
            {
                // Only status P raises the totals, always including the group, since
                // chargeOnlyOnProject is false here.
                UpdateSummary(printer.PrinterID, server.ServerID, user.UserID, group.GroupID, totalPages,
                    totalCost, 1, false);
            }

        }

        /// <summary>
        /// 保存打印计数日志.
        /// </summary>
        /// <param name="printer">printer对象.</param>
        /// <param name="server">server对象.</param>
        /// <param name="user">user对象.</param>
        /// <param name="group">group对象.</param>
        /// <param name="logType">logType.</param>
        /// <param name="status">status.</param>
        /// <param name="duplex">duplex.</param>
        /// <param name="colorPages">colorPages.</param>
        /// <param name="monoPages">monoPages.</param>
        /// <param name="copies">copies.</param>
        /// <param name="paperSize">paperSize.</param>
        /// <param name="resultDesc">resultDesc.</param>
        /// <param name="jobId">jobId.</param>
        /// <param name="submitTime">submitTime.</param>
        /// <param name="documentTitle">documentTitle.</param>
        /// <param name="computer">computer.</param>
        /// <param name="ip">ip.</param>
        /// <param name="driverType">driverType.</param>
        /// <param name="projectID">projectID.</param>
        /// <param name="projectName">projectName.</param>
        /// <param name="dataType">dataType.</param>
        /// <param name="scanFileType">scanFileType.</param>
        /// <param name="isPluginNew">isPluginNew.</param>
        /// <param name="auditUser">auditUser.</param>
        /// <param name="auditIp">auditIp.</param>
        /// <param name="xpsBannerConfPrinterID">xpsBannerConfPrinterID.</param>
        /// <returns>无返回值。</returns>
        private static void SavePrintLog(PrintersEntity printer, ServersEntity server, UsersEntity user, GroupsEntity group, string logType, string status, string duplex,
            decimal colorPages, decimal monoPages, int copies, string paperSize, string resultDesc, 
            string jobId, DateTime submitTime, string documentTitle, string computer, string ip, string driverType,
            string projectID, string projectName,string dataType,string scanFileType, bool isPluginNew = false,
            string auditUser = null, string auditIp = null, int xpsBannerConfPrinterID = 0)
        {
            // 以检查状态为MFP的，设置为检查中。
            if (!string.IsNullOrEmpty(printer.MFPSN) && logType == "P" && !isPluginNew)
            {
                 // Print logs on printers with an MFPSN are held at status D, and a SUCCESS result
                 // becomes WAITMFP. Callers that pass isPluginNew true skip this.
                 status = "D";
                 resultDesc = resultDesc == "SUCCESS" ? "WAITMFP" : resultDesc;
            }
            // 计算打印记录
            decimal monoCost = 0, colorCost = 0, paperCost = 0;
            // The mono, color and paper cost split is computed only for printers with an ID above
            // 0. Placeholder printers with ID -1 are priced at 0.
            if(printer.PrinterID > 0)
            {
                CostBLL.GetMonoColorPaperCost(printer, server, paperSize,
                    colorPages, monoPages, copies, duplex, out monoCost,
                    out colorCost, out paperCost, logType,1);
            }
            decimal totalcost = printer.PrinterID > 0 ? CostBLL.GetTotalCost(
                printer, server, paperSize, colorPages, monoPages, copies,
                duplex, logType,1) : 0;

            // D rows carry zero cost unless they are WAITMFP. WAITMFP rows keep their computed
            // cost but, being D, are not added to any totals.
            if (status == "D" && resultDesc != "WAITMFP")
            {
                totalcost = paperCost = monoCost = colorCost = 0;
            }

            decimal totalPages = colorPages + monoPages;

            decimal unitCost = 0;
            // Example: 3.00 over 15 pages gives 0.20; 0 pages give a unit cost of 0.
            unitCost = totalPages != 0 ? totalcost / (totalPages == 0 ? 1 : totalPages) : 0;

            // Image-file example: job ID abc with marker $ gives abc$.tiff. RawFileName always
            // ends in $.prn, and both names are empty without a job ID.
            PrintLogsEntity printLog = new PrintLogsEntity
                                           {
                PrinterIndex = 0,
                PrinterName = printer.PrinterName,
                PrinterServer = server.ServerName,
                Computer = computer,
                User = user.UserName,
                GroupName = group.GroupName,
                IP = ip,
                MAC = string.Empty,
                Document = documentTitle,
                TotalPages = totalPages,
                PagesPrinted = totalPages,
                MonoPages = Convert.ToInt32(monoPages),
                ColorPages = Convert.ToInt32(colorPages),
                PapersPrinted = Convert.ToInt32(monoPages + colorPages),
                Copies = copies,
                DataType = dataType,
				SubmitTime = submitTime,
                PaperSize = paperSize,
                Color = colorPages == 0 ? "M" : "C",
                Duplex = duplex,
                Status = status,
                UnitCost = unitCost,
                MonoCost = monoCost,
                ColorCost = colorCost,
                PaperCost = paperCost,
                TotalCost = totalcost,
                ResultCode = resultDesc,
                ResultDesc = resultDesc,
				FileType = string.IsNullOrEmpty(Utility.GetFileType(documentTitle))
                    ? "UNKNOWN"
                    : Utility.GetFileType(documentTitle),
                LogYear = submitTime.Year,
                LogQuarter = Utility.Quarter(submitTime.Month),
                LogMonth = submitTime.Month,
                LogDay = submitTime.Day,
                LogHour = submitTime.Hour,
                LogMinute = submitTime.Minute,
                LogSecond = submitTime.Second,
                WeekOfYear = Utility.WeekOfYear(submitTime),
                WeekDay = Utility.WeekDay(submitTime.DayOfWeek),
                ServerID = server.ServerID,
                PrinterID = printer.PrinterID,
                GroupID = group.GroupID,
                UserID = user.UserID,
                ImgFileName =
                    string.IsNullOrEmpty(jobId)
                        ? string.Empty
                        : string.Format("{0}{1}.tiff", jobId, scanFileType),
                RawFileName =
                    string.IsNullOrEmpty(jobId) ? string.Empty : string.Format("{0}$.prn", jobId),
                UserFullName = user.UserFullName,
                SiteCode = string.Empty,
                TransFlag = string.Empty,
                LogType = logType,
                FunctionGuid = string.IsNullOrEmpty(jobId) ? string.Empty : jobId,
                TransDttm = DateTime.Now,
                AuditBy = string.IsNullOrEmpty(auditUser) ? string.Empty : auditUser,
                AuditIP = string.IsNullOrEmpty(auditIp) ? string.Empty : auditIp,
                AuditTime = DateTime.Now,
                ProjectID = projectID,
                ProjectName = projectName,
                AppType = string.Empty,
                Uda01 = driverType ?? string.Empty,
                XpsBannerConfPrinterID = xpsBannerConfPrinterID
            };

            // The row is inserted before the totals. A failure in UpdateSummary or in the project
            // update leaves the row saved.
            CommonDal.InsertEntity(printLog);

            // Update Summary Data.
            if (status == "P")
            {
                // With project-only charging on and a project set, UpdateSummary leaves the group
                // totals alone. Printer, server and user totals still grow.
                bool chargeOnlyOnProject = !string.IsNullOrEmpty(projectID) && OptionBLL.EnableChargeOnlyOnProject();
                try
                {
                    UpdateSummary(printer.PrinterID, server.ServerID, user.UserID, group.GroupID,
                              totalPages, totalcost, 1, chargeOnlyOnProject);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

            if (status == "P" && !string.IsNullOrEmpty(projectID))
            {
                // Project totals grow by one job, the full page count and the cost. A project ID
                // that no longer resolves throws after the log and totals are already saved.
                ProjectInfoEntity projectInfoEntity = ProjectBLL.GetProjectByID(projectID);

                projectInfoEntity.TotalJobs++;
                projectInfoEntity.TotalPages += totalPages;
                projectInfoEntity.TotalCost += totalcost;

                ProjectBLL.SaveProject(projectInfoEntity);
            }
        }
        /// <summary>
        /// 更新打印记录
        /// </summary>
        /// <param name="functionGuid">functionGuid.</param>
        /// <param name="status">status.</param>
        /// <param name="duplex">duplex.</param>
        /// <param name="colorPages">colorPages.</param>
        /// <param name="monoPages">monoPages.</param>
        /// <param name="copies">copies.</param>
        /// <param name="paperSize">paperSize.</param>
        /// <param name="printer">printer.</param>
        /// <param name="server">server.</param>
        /// <param name="resultDesc">resultDesc.</param>
        /// <returns>true or false</returns>
        private static bool UpdatePrintLog(string functionGuid, string status, string duplex,
            decimal colorPages, decimal monoPages, decimal copies, string paperSize, PrintersEntity printer, ServersEntity server, string resultDesc = null)
        {
            // Returns false only when no log has this GUID, and the caller then inserts a new row.
            // Otherwise count and cost fields are overwritten and, for P, totals are raised.
            // Unlike the overload that takes costs, this one does not skip logs that are already
            // P.
            PrintLogsEntity printLog = GetPrintLogByFunctionGUID(functionGuid);
            if (printLog != null)
            {
                // copies 0 keeps the copy count already stored on the log.
                if (copies == 0)
                {
                    copies = printLog.Copies;
                }
                decimal monoCost = 0, colorCost = 0, paperCost = 0;
                // The cost split is priced with the log's stored type, not the type of the
                // incoming report.
                if(printer.PrinterID > 0)
                {
                    CostBLL.GetMonoColorPaperCost(printer, server, paperSize, 
                    colorPages, monoPages, copies, duplex, out monoCost, 
                    out colorCost, out paperCost, printLog.LogType,1);
                }

                decimal totalCost = CostBLL.GetTotalCost(printer, server, 
                    paperSize, colorPages, monoPages, copies, duplex, printLog.LogType,1);

                decimal totalPages = monoPages + colorPages;

                printLog.Status = status;
                printLog.ResultCode = status == "P" ? "SUCCESS" : "ERROR";
                if (string.IsNullOrEmpty(resultDesc))
                {
                    // The default description is %SUCCESS%, with percent signs, unlike the plain
                    // SUCCESS used when inserting.
                    printLog.ResultDesc = status == "P" ? "%SUCCESS%" : "ERROR";
                }
                else
                {
                    printLog.ResultDesc = resultDesc;
                }
                printLog.Duplex = duplex;
                // TotalPages and PagesPrinted are both set to mono plus color, keeping them equal
                // as RecalculateCount expects.
                printLog.PagesPrinted = printLog.TotalPages = totalPages;
                printLog.MonoPages = Convert.ToInt32(monoPages);
                printLog.ColorPages = Convert.ToInt32(colorPages);
                // Unit cost per page, with 0 pages treated as 1.
                printLog.UnitCost = totalCost/(totalPages == 0 ? 1 : totalPages);
                printLog.PaperSize = paperSize;
                printLog.Color = colorPages > 0 ? "C" : "M";
                printLog.Copies = copies;
                printLog.MonoCost = monoCost;
                printLog.ColorCost = colorCost;
                printLog.PaperCost = paperCost;
                printLog.TotalCost = totalCost;
                // SubmitTime is reset to the server's current time on every update.
                printLog.SubmitTime = DateTime.Now;

                UpdatePrintLog(printLog);

                if (status == "P")
                {
                    // Totals use the printer and server passed in, but the user and group stored
                    // on the log. A user or group that no longer exists throws.
                    UsersEntity user = UsersBLL.GetUserByID(printLog.UserID);
                    GroupsEntity group = GroupsBLL.GetGroupByID(printLog.GroupID);
                    // 按项目统计
                    bool chargeOnlyOnProject = !string.IsNullOrEmpty(printLog.ProjectID) &&
                                               OptionBLL.EnableChargeOnlyOnProject();

                    UpdateSummary(printer.PrinterID, server.ServerID, user.UserID, group.GroupID,
                        totalPages, totalCost, 1, chargeOnlyOnProject);
                }

                // Project totals are raised whenever the updated log is P and has a project,
                // independent of the project-only charging option.
                if (status == "P" && !string.IsNullOrEmpty(printLog.ProjectID))
                {
                    ProjectInfoEntity projectInfoEntity = ProjectBLL.GetProjectByID(printLog.ProjectID);

                    projectInfoEntity.TotalJobs++;
                    projectInfoEntity.TotalPages += totalPages;
                    projectInfoEntity.TotalCost += totalCost;

                    ProjectBLL.SaveProject(projectInfoEntity);
                }

                // true tells callers the report was handled by this update, so they insert
                // nothing.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 更新打印统计
        /// </summary>
        /// <param name="printerID">printerID.</param>
        /// <param name="serverID">serverID.</param>
        /// <param name="userID">userID.</param>
        /// <param name="groupID">groupID.</param>
        /// <param name="totalPages">totalPages.</param>
        /// <param name="totalCost">totalCost.</param>
        /// <param name="totalJobs">totalJobs.</param>
        /// <param name="chargeOnlyOnProject">chargeOnlyOnProject.</param>
        private static void UpdateSummary(int printerID, int serverID, int userID, int groupID, decimal totalPages,
            decimal totalCost, int totalJobs, bool chargeOnlyOnProject = false)
        {
            // A single static lock serializes every load-add-save of totals in this process, so
            // two jobs finishing together do not lose an increment. It has no effect on other
            // processes writing the same tables.
            lock (objPONo)
            {
                // A user ID of -1 skips every total, including printer and server.
                if (userID != -1)
                {
                    // Each entity is loaded fresh inside the lock before the amounts are added.
                    // Negative amounts, as passed by UpdatePrintLogResult, subtract.
                    PrintersEntity printersEntity = PrintersBLL.GetPrinterByPrinterID(printerID);
                    printersEntity.TotalJobs += totalJobs;
                    printersEntity.TotalPages += totalPages;
                    printersEntity.TotalCost += totalCost;
                    // Entities with ID -1 are changed in memory but not saved.
                    if (printersEntity.PrinterID != -1)
                    {
                        PrintersBLL.UpdatePrinter(printersEntity, null, null);
                    }

                    ServersEntity serversEntity = ServersBLL.GetServerByServerID(serverID);
                    serversEntity.TotalJobs += totalJobs;
                    serversEntity.TotalPages += totalPages;
                    serversEntity.TotalCost += totalCost;
                    if (serversEntity.ServerID != -1)
                    {
                        ServersBLL.UpdateServer(serversEntity);
                    }

                    UsersEntity usersEntity = UsersBLL.GetUserByID(userID);
                    usersEntity.TotalJobs += totalJobs;
                    usersEntity.TotalPages += totalPages;
                    usersEntity.TotalCost += totalCost;
                    // The cost comes off the user's CurrentQuota. Example: quota 50.00 and cost
                    // 2.40 leave 47.60, and a negative cost raises the quota again.
                    usersEntity.CurrentQuota -= totalCost;
                    if (usersEntity.UserID != -1)
                    {
                        UsersBLL.UpdateUserWithOnlyRoleBase(usersEntity);
                    }

                    // 按项目计数时，用户也按项目统计，用户组不统计。
                    if (!chargeOnlyOnProject)
                    {
                        // Group totals are updated only when the job is not charged to a project
                        // alone.
                        GroupsEntity groupsEntity = GroupsBLL.GetGroupByID(groupID);
                        groupsEntity.TotalJobs += totalJobs;
                        groupsEntity.TotalPages += totalPages;
                        groupsEntity.TotalCost += totalCost;
                        if (groupsEntity.GroupID != -1)
                        {
                            GroupsBLL.UpdateGroup(groupsEntity);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clean Print Content by ServerID.
        /// </summary>
        /// <param name="serverId">serverId.</param>
        /// <returns>无返回值。</returns>
        public static void CleanPrintContent(int serverId)
        {
            // Clearing the content for one server is done entirely in the data layer.
            PrintLogsDal.CleanPrintContent(serverId);
        }

        #region KyoceraAdmin

        /// <summary>
        /// 接收来自PlugIn服务器的打印任务，并向PlugIn服务器返回打印金额.KyoceraAdmin专用.
        /// </summary>
        /// <param name="jobDetailPlugIn">打印任务描述.</param>
        /// <param name="totalCost">打印金额.</param>
        /// <param name="monoCost">monoCost.</param>
        /// <param name="colorCost">colorCost.</param>
        /// <param name="paperCost">paperCost.</param>
        /// <returns>无返回值。</returns>
        public static void SavePrintLog(JobDetailPlugIn jobDetailPlugIn, decimal totalCost, decimal monoCost, decimal colorCost, decimal paperCost)
        {
            // The costs come from the caller and are stored as given; nothing is priced here. An
            // unknown printer IP drops the job silently.
            PrintersEntity printersEntity = PrintersBLL.GetPrinterByPrinterIP(jobDetailPlugIn.PrinterIp);

            // 忽略打印机在系统不存在的情况
            if (printersEntity == null)
            {
                return;
            }

            ServersEntity serversEntity = ServersBLL.GetServerByServerID(printersEntity.ServerID);

            UsersEntity usersEntity = null;
            GroupsEntity groupsEntity = null;

            // For print jobs, unless the option to take user names from the device is on, the
            // existing log for the function GUID decides which user is charged.
            if (jobDetailPlugIn.LogType == "P" && !OptionBLL.UserNameBaseOnMFP())
            {
                // The GUID is looked up before it is cut to 15 characters. An empty GUID forces
                // the path where no log exists.
                PrintLogsEntity printLog = GetPrintLogByFunctionGUID(jobDetailPlugIn.FunctionGuid);
                if (string.IsNullOrEmpty(jobDetailPlugIn.FunctionGuid))
                {
                    printLog = null;
                }
                if (printLog == null)//Kyocera专用，如果不存在，则写入新记录 
                {
                    // Without an existing log a user name is required. An unknown name is created
                    // as a user, and a new log is inserted with marker &.
                    if (string.IsNullOrEmpty(jobDetailPlugIn.UserName))
                    {
                        return;
                    }

                    usersEntity = UsersBLL.GetUserByName(jobDetailPlugIn.UserName);
                    if (usersEntity == null)
                    {
                        usersEntity = UsersBLL.SaveUser(jobDetailPlugIn.UserName);
                    }

                    groupsEntity = GroupsBLL.GetGroupByID(usersEntity.GroupID);

                    SavePrintLog(printersEntity, serversEntity, usersEntity, groupsEntity, jobDetailPlugIn.LogType,
                    jobDetailPlugIn.Status, jobDetailPlugIn.Duplex, jobDetailPlugIn.ColorPages,
                    jobDetailPlugIn.MonoPages, jobDetailPlugIn.Copies, totalCost, monoCost, colorCost, paperCost, jobDetailPlugIn.PaperSize,
                    jobDetailPlugIn.Status == "P" ? "SUCCESS" : "ERROR",
                    jobDetailPlugIn.JobID, jobDetailPlugIn.SubmitTime, string.Empty, string.Empty,
                    string.Empty, "&", string.Empty, true);
                    return;
                }
                else
                {
                    // With an existing log, the user comes from the log's UserID. If that user is
                    // gone, one is created from the job's user name.
                    int iUserId = printLog.UserID;
                    usersEntity = UsersBLL.GetUserByID(iUserId);
                    if (usersEntity == null)
                    {
                        usersEntity = UsersBLL.SaveUser(jobDetailPlugIn.UserName);
                    }
                    groupsEntity = GroupsBLL.GetGroupByID(usersEntity.GroupID);
                    if (jobDetailPlugIn.LogType == "P" && !string.IsNullOrEmpty(jobDetailPlugIn.FunctionGuid))
                    {
                        // Warning:FunctionGUID length is 15,but dnp is 16.
                        if (jobDetailPlugIn.FunctionGuid.Length >= 15)
                        {
                            jobDetailPlugIn.FunctionGuid = jobDetailPlugIn.FunctionGuid.Substring(0, 15);
                        }

                        // A true result also comes back when the log is already P, in which case
                        // nothing changes. false, from a missing log or an exception, leads to the
                        // same update being tried once more below before a new row is inserted.
                        if (UpdatePrintLog(jobDetailPlugIn.FunctionGuid, jobDetailPlugIn.Status,
                                           jobDetailPlugIn.Duplex, jobDetailPlugIn.ColorPages,
                                           jobDetailPlugIn.MonoPages, jobDetailPlugIn.Copies, totalCost, monoCost, colorCost,
                                           jobDetailPlugIn.PaperSize, printersEntity, serversEntity, jobDetailPlugIn.SubmitTime))
                        {
                            return;
                            
                        }
                    }
                }
            }
            else
            {
                // Other cases need an existing user and group; otherwise the job is dropped.
                usersEntity = UsersBLL.GetUserByName(jobDetailPlugIn.UserName);
                if (usersEntity == null)
                {
                    return;
                }

                /*
                 * 在写入打印日志的时候，如果用户名在数据库中不存在写入任务将失败
                 * 用户已经由用户同步完成，这里作为最后一道防线，采用直接丢弃写入任务，以免工作站无法获知计数失败发生内存溢出
                */
                groupsEntity = GroupsBLL.GetGroupByID(usersEntity.GroupID);
                if (groupsEntity == null)
                {
                    return;
                }
            }

            // Update printlog if already existed. 
            if (jobDetailPlugIn.LogType == "P" && !string.IsNullOrEmpty(jobDetailPlugIn.FunctionGuid))
            {
                // Warning:FunctionGUID length is 15,but dnp is 16.
                if (jobDetailPlugIn.FunctionGuid.Length >= 15)
                {
                    // The cut-down GUID is written back onto the caller's jobDetailPlugIn.
                    jobDetailPlugIn.FunctionGuid = jobDetailPlugIn.FunctionGuid.Substring(0, 15);
                }

                if (UpdatePrintLog(jobDetailPlugIn.FunctionGuid, jobDetailPlugIn.Status,
                                   jobDetailPlugIn.Duplex, jobDetailPlugIn.ColorPages,
                                   jobDetailPlugIn.MonoPages, jobDetailPlugIn.Copies, totalCost, monoCost, colorCost,
                                   jobDetailPlugIn.PaperSize, printersEntity, serversEntity, jobDetailPlugIn.SubmitTime))
                {
                    return;
                }
            }
            
            // isPluginNew true skips the MFPSN rule. Document, computer and IP are stored empty,
            // and the driver type is empty.
            SavePrintLog(printersEntity, serversEntity, usersEntity, groupsEntity, jobDetailPlugIn.LogType,
                         jobDetailPlugIn.Status, jobDetailPlugIn.Duplex, jobDetailPlugIn.ColorPages,
                         jobDetailPlugIn.MonoPages, jobDetailPlugIn.Copies, totalCost, monoCost, colorCost, paperCost, jobDetailPlugIn.PaperSize,
                         jobDetailPlugIn.Status == "P" ? "SUCCESS" : "ERROR",
                         jobDetailPlugIn.JobID, jobDetailPlugIn.SubmitTime, string.Empty, string.Empty,
                         string.Empty, "&", string.Empty, true);
        }

        /// <summary>
        /// 保存打印计数日志.
        /// </summary>
        /// <param name="printer">printer对象.</param>
        /// <param name="server">server对象.</param>
        /// <param name="user">user对象.</param>
        /// <param name="group">group对象.</param>
        /// <param name="logType">logType.</param>
        /// <param name="status">status.</param>
        /// <param name="duplex">duplex.</param>
        /// <param name="colorPages">colorPages.</param>
        /// <param name="monoPages">monoPages.</param>
        /// <param name="copies">copies.</param>
        /// <param name="totalCost">totalCost.</param>
        /// <param name="monoCost">monoCost.</param>
        /// <param name="colorCost">colorCost.</param>
        /// <param name="paperCost">paperCost.</param>
        /// <param name="paperSize">paperSize.</param>
        /// <param name="resultDesc">resultDesc.</param>
        /// <param name="jobId">jobId.</param>
        /// <param name="submitTime">submitTime.</param>
        /// <param name="documentTitle">documentTitle.</param>
        /// <param name="computer">computer.</param>
        /// <param name="ip">ip.</param>
        /// <param name="scanFileType">scanFileType.</param>
        /// <param name="driverType">driverType.</param>
        /// <param name="isPluginNew">isPluginNew.</param>
        /// <returns>无返回值。</returns>
        private static void SavePrintLog(PrintersEntity printer, ServersEntity server, UsersEntity user, GroupsEntity group, string logType, string status, string duplex,
           decimal colorPages, decimal monoPages, int copies, decimal totalCost, decimal monoCost, decimal colorCost, decimal paperCost,
           string paperSize, string resultDesc, string jobId, DateTime submitTime, string documentTitle,
           string computer, string ip, string scanFileType, string driverType = null, bool isPluginNew = false)
        {
            // 以检查状态为MFP的，设置为检查中。
            if (!string.IsNullOrEmpty(printer.MFPSN) && logType == "P" && !isPluginNew)
            {
                // Same MFPSN rule as the other private overload, but D rows keep the caller's
                // costs. Nothing is zeroed here.
                status = "D";
                resultDesc = resultDesc == "SUCCESS" ? "WAITMFP" : resultDesc;
            }

            // Total pages is color plus mono.
            decimal totalPages = colorPages + monoPages;

            decimal unitCost = 0;
            // Example: caller cost 1.80 over 9 pages gives a unit cost of 0.20; 0 pages give 0.
            unitCost = totalPages != 0 ? totalCost / (totalPages == 0 ? 1 : totalPages) : 0;

            // The cost fields are the caller's values. MAC is looked up from the IP, and no
            // project or data type is set on this row.
            PrintLogsEntity printLog = new PrintLogsEntity
            {
                PrinterIndex = 0,
                PrinterName = printer.PrinterName,
                PrinterServer = server.ServerName,
                Computer = computer,
                User = user.UserName,
                GroupName = group.GroupName,
                IP = ip,
                MAC = Utility.GetMacByIp(ip),
                Document = documentTitle,
                TotalPages = totalPages,
                PagesPrinted = totalPages,
                MonoPages = Convert.ToInt32(monoPages),
                ColorPages = Convert.ToInt32(colorPages),
                PapersPrinted = Convert.ToInt32(monoPages + colorPages),
                Copies = copies,
                SubmitTime = submitTime,
                PaperSize = paperSize,
                Color = colorPages == 0 ? "M" : "C",
                Duplex = duplex,
                Status = status,
                UnitCost = unitCost,
                MonoCost = monoCost,
                ColorCost = colorCost,
                PaperCost = paperCost,
                TotalCost = totalCost,
                ResultCode = resultDesc,
                ResultDesc = resultDesc,
                FileType = string.IsNullOrEmpty(Utility.GetFileType(documentTitle))
                    ? "UNKNOWN"
                    : Utility.GetFileType(documentTitle),
                LogYear = submitTime.Year,
                LogQuarter = Utility.Quarter(submitTime.Month),
                LogMonth = submitTime.Month,
                LogDay = submitTime.Day,
                LogHour = submitTime.Hour,
                LogMinute = submitTime.Minute,
                LogSecond = submitTime.Second,
                WeekOfYear = Utility.WeekOfYear(submitTime),
                WeekDay = Utility.WeekDay(submitTime.DayOfWeek),
                ServerID = server.ServerID,
                PrinterID = printer.PrinterID,
                GroupID = group.GroupID,
                UserID = user.UserID,
                ImgFileName =
                    string.IsNullOrEmpty(jobId)
                        ? string.Empty
                        : string.Format("{0}{1}.tiff", jobId, scanFileType),
                RawFileName =
                    string.IsNullOrEmpty(jobId) ? string.Empty : string.Format("{0}$.prn", jobId),
                UserFullName = user.UserFullName,
                SiteCode = string.Empty,
                TransFlag = string.Empty,
                LogType = logType,
                FunctionGuid = string.IsNullOrEmpty(jobId) ? string.Empty : jobId,
                TransDttm = DateTime.Now,
                AuditBy = string.Empty,
                AuditIP = string.Empty,
                AuditTime = DateTime.Now,
                AppType = string.Empty,
                Uda01 = driverType ?? string.Empty
            };

            // The row is inserted before totals, so a summary failure leaves it saved.
            CommonDal.InsertEntity(printLog);

            // Update Summary Data.
            if (status == "P")
            {
                // Totals are raised only for P, always including the group.
                UpdateSummary(printer.PrinterID, server.ServerID, user.UserID, group.GroupID, totalPages,
                    totalCost, 1, false);
            }
        }

        /// <summary>
        /// 更新打印记录
        /// </summary>
        /// <param name="functionGuid">functionGuid.</param>
        /// <param name="status">status.</param>
        /// <param name="duplex">duplex.</param>
        /// <param name="colorPages">colorPages.</param>
        /// <param name="monoPages">monoPages.</param>
        /// <param name="copies">copies.</param>
        /// <param name="totalCost">totalCost.</param>
        /// <param name="monoCost">monoCost.</param>
        /// <param name="colorCost">colorCost.</param>
        /// <param name="paperSize">paperSize.</param>
        /// <param name="printer">printer.</param>
        /// <param name="server">server.</param>
        /// <param name="submitTime">submitTime.</param>
        /// <param name="resultDesc">resultDesc.</param>
        /// <returns>true or false</returns>
        private static bool UpdatePrintLog(string functionGuid, string status, string duplex,
            decimal colorPages, decimal monoPages, decimal copies, decimal totalCost, decimal monoCost, decimal colorCost,
            string paperSize, PrintersEntity printer, ServersEntity server, DateTime submitTime, string resultDesc = null)
        {
            PrintLogsEntity printLog;
            // Matches the GUID exactly as passed. Callers cut it to 15 characters first.
            printLog = GetPrintLogByFunctionGUID(functionGuid);
            if (printLog == null)
            {
                return false;
            }

            // 成功的记录不需要更新了
            if (printLog.Status == "P")
            {
                // A log already at P is left untouched and reported as handled. Repeated reports
                // of the same finished job are therefore counted only once.
                return true;
            }
               

            try
            {
                // copies 0 keeps the copy count stored on the log.
                if (copies == 0)
                {
                    copies = printLog.Copies;
                }

                decimal totalPages = monoPages + colorPages;

                printLog.Status = status;
                printLog.ResultCode = status == "P" ? "SUCCESS" : "ERROR";
                if (string.IsNullOrEmpty(resultDesc))
                {
                    printLog.ResultDesc = status == "P" ? "%SUCCESS%" : "ERROR";
                }
                else
                {
                    printLog.ResultDesc = resultDesc;
                }
                printLog.Duplex = duplex;
                printLog.PagesPrinted = printLog.TotalPages = totalPages;
                printLog.MonoPages = Convert.ToInt32(monoPages);
                printLog.ColorPages = Convert.ToInt32(colorPages);
                printLog.PaperSize = paperSize;
                printLog.Color = colorPages > 0 ? "C" : "M";
                printLog.Copies = copies;
                printLog.MonoCost = monoCost;
                printLog.ColorCost = colorCost;
                // Only mono, color and total cost are replaced. PaperCost and UnitCost keep their
                // stored values.
                printLog.TotalCost = totalCost;
                // The submit time comes from the report, not from the server clock.
                printLog.SubmitTime = submitTime;

                UpdatePrintLog(printLog);

                if (status == "P")
                {
                    UsersEntity user = UsersBLL.GetUserByID(printLog.UserID);
                    GroupsEntity group = GroupsBLL.GetGroupByID(printLog.GroupID);

                    // Totals use the printer and server passed in, but the user and group stored
                    // on the log, and always include the group.
                    UpdateSummary(printer.PrinterID, server.ServerID, user.UserID, group.GroupID,
                        totalPages, totalCost, 1, false);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from UpdateSummary after the row was saved, is
                // logged at Info level and reported as false. Callers then try again or insert a
                // new row.
                log.Info("UpdatePrintLog error:", ex);
                return false;
            }
        }

        /// <summary>
        /// KyoceraAdmin 存储费用数据的打印计数.
        /// </summary>
        /// <param name="jobDetailPlugIn">jobDetailPlugIn对象.</param>
        /// <param name="totalCost">totalCost.</param>
        /// <param name="monoCost">monoCost.</param>
        /// <param name="colorCost">colorCost.</param>
        /// <param name="paperCost">paperCost.</param>
        /// <returns>无返回值。</returns>
        public static void SavePrintLogForKM(JobDetailPlugIn jobDetailPlugIn, decimal totalCost, decimal monoCost, decimal colorCost, decimal paperCost)
        {
            // Same flow as the SavePrintLog overload that takes costs, but it writes through
            // SavePrintLogForKM and logs each step.
            PrintersEntity printersEntity = PrintersBLL.GetPrinterByPrinterIP(jobDetailPlugIn.PrinterIp);

            // 忽略打印机在系统不存在的情况
            if (printersEntity == null)
            {
                return;
            }

            ServersEntity serversEntity = ServersBLL.GetServerByServerID(printersEntity.ServerID);

            UsersEntity usersEntity = null;
            GroupsEntity groupsEntity = null;

            {
                // Unlike that overload, the option for user names from the device is not checked
                // here. Every print job goes through the function-GUID lookup.
                if (jobDetailPlugIn.LogType == "P")
                {
                    // Looked up before the GUID is cut to 15 characters. An empty GUID is treated
                    // as not found just below.
                    PrintLogsEntity printLog = GetPrintLogByFunctionGUID(jobDetailPlugIn.FunctionGuid);
                    if (string.IsNullOrEmpty(jobDetailPlugIn.FunctionGuid))
                    {
                        log.Info("SavePrintLogForKM\tFunctionGuid:" + jobDetailPlugIn.FunctionGuid + " can not be found");
                        printLog = null;
                    }
                    if (printLog == null)//Kyocera专用，如果不存在，则写入新记录 
                    {
                        if (string.IsNullOrEmpty(jobDetailPlugIn.UserName))
                        {
                            return;
                        }

                        // Without an existing log, unknown user names are created as users and a
                        // new row is inserted with marker &.
                        usersEntity = UsersBLL.GetUserByName(jobDetailPlugIn.UserName);
                        if (usersEntity == null)
                        {
                            usersEntity = UsersBLL.SaveUser(jobDetailPlugIn.UserName);
                        }

                        groupsEntity = GroupsBLL.GetGroupByID(usersEntity.GroupID);

                        SavePrintLogForKM(printersEntity, serversEntity, usersEntity, groupsEntity, jobDetailPlugIn.LogType,
                        jobDetailPlugIn.Status, jobDetailPlugIn.Duplex, jobDetailPlugIn.ColorPages,
                        jobDetailPlugIn.MonoPages, jobDetailPlugIn.Copies, totalCost, monoCost, colorCost, paperCost, jobDetailPlugIn.PaperSize,
                        jobDetailPlugIn.Status == "P" ? "SUCCESS" : "ERROR",
                        jobDetailPlugIn.JobID, jobDetailPlugIn.SubmitTime, string.Empty, string.Empty,
                        string.Empty, "&", string.Empty, true);
                        return;
                    }
                    else
                    {
                        log.Info("SavePrintLogForKM\tFunctionGuid:" + jobDetailPlugIn.FunctionGuid + " is found");
                        int iUserId = printLog.UserID;
                        // With an existing log, the user comes from the log's UserID. A deleted
                        // user is created again from the job's user name.
                        usersEntity = UsersBLL.GetUserByID(iUserId);
                        if (usersEntity == null)
                        {
                            usersEntity = UsersBLL.SaveUser(jobDetailPlugIn.UserName);
                        }
                        groupsEntity = GroupsBLL.GetGroupByID(usersEntity.GroupID);
                        if (jobDetailPlugIn.LogType == "P" && !string.IsNullOrEmpty(jobDetailPlugIn.FunctionGuid))
                        {
                            // Warning:FunctionGUID length is 15,but dnp is 16.
                            if (jobDetailPlugIn.FunctionGuid.Length >= 15)
                            {
                                jobDetailPlugIn.FunctionGuid = jobDetailPlugIn.FunctionGuid.Substring(0, 15);
                            }

                            // A false result is only logged here. The check below tries the same
                            // update a second time before a new row is written.
                            bool updatePrintResult = UpdatePrintLog(jobDetailPlugIn.FunctionGuid, jobDetailPlugIn.Status,
                                               jobDetailPlugIn.Duplex, jobDetailPlugIn.ColorPages,
                                               jobDetailPlugIn.MonoPages, jobDetailPlugIn.Copies, totalCost, monoCost, colorCost,
                                               jobDetailPlugIn.PaperSize, printersEntity, serversEntity, jobDetailPlugIn.SubmitTime);

                            if (updatePrintResult)
                            {
                                log.Info("SavePrintLogForKM\tFunctionGuid:" + jobDetailPlugIn.FunctionGuid + " print log update success");
                                return;
                            }

                            log.Info("SavePrintLogForKM\tFunctionGuid:" + jobDetailPlugIn.FunctionGuid + " print log update failed");

                        }
                    }
                }
                else
                {
                    // Non-print jobs need an existing user and group; otherwise the job is
                    // dropped.
                    usersEntity = UsersBLL.GetUserByName(jobDetailPlugIn.UserName);
                    if (usersEntity == null)
                    {
                        return;
                    }

                    /*
                     * 在写入打印日志的时候，如果用户名在数据库中不存在写入任务将失败
                     * 用户已经由用户同步完成，这里作为最后一道防线，采用直接丢弃写入任务，以免工作站无法获知计数失败发生内存溢出
                    */
                    groupsEntity = GroupsBLL.GetGroupByID(usersEntity.GroupID);
                    if (groupsEntity == null)
                    {
                        return;
                    }
                }

                if (jobDetailPlugIn.LogType == "P" && !string.IsNullOrEmpty(jobDetailPlugIn.FunctionGuid))
                {
                    // Warning:FunctionGUID length is 15,but dnp is 16.
                    if (jobDetailPlugIn.FunctionGuid.Length >= 15)
                    {
                        jobDetailPlugIn.FunctionGuid = jobDetailPlugIn.FunctionGuid.Substring(0, 15);
                    }

                    if (UpdatePrintLog(jobDetailPlugIn.FunctionGuid, jobDetailPlugIn.Status,
                                       jobDetailPlugIn.Duplex, jobDetailPlugIn.ColorPages,
                                       jobDetailPlugIn.MonoPages, jobDetailPlugIn.Copies, totalCost, monoCost, colorCost,
                                       jobDetailPlugIn.PaperSize, printersEntity, serversEntity, jobDetailPlugIn.SubmitTime))
                    {
                        return;
                    }
                }

                // Reached when both update attempts returned false or the job is not a print. A
                // new row follows.
                log.Info("SavePrintLogForKM\tsave print log for KM again");
            }

            // Costs are stored exactly as the caller sent them. Document, computer and IP are
            // stored empty.
            SavePrintLogForKM(printersEntity, serversEntity, usersEntity, groupsEntity, jobDetailPlugIn.LogType,
                         jobDetailPlugIn.Status, jobDetailPlugIn.Duplex, jobDetailPlugIn.ColorPages,
                         jobDetailPlugIn.MonoPages, jobDetailPlugIn.Copies, totalCost, monoCost, colorCost, paperCost, jobDetailPlugIn.PaperSize,
                         jobDetailPlugIn.Status == "P" ? "SUCCESS" : "ERROR",
                         jobDetailPlugIn.JobID, jobDetailPlugIn.SubmitTime, string.Empty, string.Empty,
                         string.Empty, "&", string.Empty, true);
        }

        /// <summary>
        /// KyoceraAdmin 存储费用数据的打印计数.
        /// </summary>
        /// <param name="printer">printer对象.</param>
        /// <param name="server">server对象.</param>
        /// <param name="user">user对象.</param>
        /// <param name="group">group对象.</param>
        /// <param name="logType">logType.</param>
        /// <param name="status">status.</param>
        /// <param name="duplex">duplex.</param>
        /// <param name="colorPages">colorPages.</param>
        /// <param name="monoPages">monoPages.</param>
        /// <param name="copies">copies.</param>
        /// <param name="totalCost">totalCost.</param>
        /// <param name="monoCost">monoCost.</param>
        /// <param name="colorCost">colorCost.</param>
        /// <param name="paperCost">paperCost.</param>
        /// <param name="paperSize">paperSize.</param>
        /// <param name="resultDesc">resultDesc.</param>
        /// <param name="jobId">jobId.</param>
        /// <param name="submitTime">submitTime.</param>
        /// <param name="documentTitle">documentTitle.</param>
        /// <param name="computer">computer.</param>
        /// <param name="ip">ip.</param>
        /// <param name="scanFileType">scanFileType.</param>
        /// <param name="driverType">driverType.</param>
        /// <param name="isPluginNew">isPluginNew.</param>
        /// <returns>无返回值。</returns>
        private static void SavePrintLogForKM(PrintersEntity printer, ServersEntity server, UsersEntity user, 
            GroupsEntity group, string logType, string status, string duplex,
           decimal colorPages, decimal monoPages, int copies, decimal totalCost, decimal monoCost, decimal colorCost, decimal paperCost,
           string paperSize, string resultDesc, string jobId, DateTime submitTime, string documentTitle,
           string computer, string ip, string scanFileType, string driverType = null, bool isPluginNew = false)
        {
            // 以检查状态为MFP的，设置为检查中。
            if (!string.IsNullOrEmpty(printer.MFPSN) && logType == "P" && !isPluginNew)
            {
                // Same MFPSN rule as the other private overloads. isPluginNew true from the public
                // caller skips it.
                status = "D";
                resultDesc = resultDesc == "SUCCESS" ? "WAITMFP" : resultDesc;
            }

            decimal totalPages = colorPages + monoPages;

            decimal unitCost = 0;
            // Example: 2.00 over 8 pages gives 0.25; 0 pages give 0.
            unitCost = totalPages != 0 ? totalCost / (totalPages == 0 ? 1 : totalPages) : 0;

            // Matches the other cost-taking overload field for field, except that FunctionJobId is
            // also set to the job ID.
            PrintLogsEntity printLog = new PrintLogsEntity
            {
                PrinterIndex = 0,
                PrinterName = printer.PrinterName,
                PrinterServer = server.ServerName,
                Computer = computer,
                User = user.UserName,
                GroupName = group.GroupName,
                IP = ip,
                MAC = Utility.GetMacByIp(ip),
                Document = documentTitle,
                TotalPages = totalPages,
                PagesPrinted = totalPages,
                MonoPages = Convert.ToInt32(monoPages),
                ColorPages = Convert.ToInt32(colorPages),
                PapersPrinted = Convert.ToInt32(monoPages + colorPages),
                Copies = copies,
                SubmitTime = submitTime,
                PaperSize = paperSize,
                Color = colorPages == 0 ? "M" : "C",
                Duplex = duplex,
                Status = status,
                UnitCost = unitCost,
                MonoCost = monoCost,
                ColorCost = colorCost,
                PaperCost = paperCost,
                TotalCost = totalCost,
                ResultCode = resultDesc,
                ResultDesc = resultDesc,
                FileType = string.IsNullOrEmpty(Utility.GetFileType(documentTitle))
                    ? "UNKNOWN"
                    : Utility.GetFileType(documentTitle),
                LogYear = submitTime.Year,
                LogQuarter = Utility.Quarter(submitTime.Month),
                LogMonth = submitTime.Month,
                LogDay = submitTime.Day,
                LogHour = submitTime.Hour,
                LogMinute = submitTime.Minute,
                LogSecond = submitTime.Second,
                WeekOfYear = Utility.WeekOfYear(submitTime),
                WeekDay = Utility.WeekDay(submitTime.DayOfWeek),
                ServerID = server.ServerID,
                PrinterID = printer.PrinterID,
                GroupID = group.GroupID,
                UserID = user.UserID,
                ImgFileName =
                    string.IsNullOrEmpty(jobId)
                        ? string.Empty
                        : string.Format("{0}{1}.tiff", jobId, scanFileType),
                RawFileName =
                    string.IsNullOrEmpty(jobId) ? string.Empty : string.Format("{0}$.prn", jobId),
                UserFullName = user.UserFullName,
                SiteCode = string.Empty,
                TransFlag = string.Empty,
                LogType = logType,
                FunctionGuid = string.IsNullOrEmpty(jobId) ? string.Empty : jobId,
                FunctionJobId = string.IsNullOrEmpty(jobId) ? string.Empty : jobId,
                TransDttm = DateTime.Now,
                AuditBy = string.Empty,
                AuditIP = string.Empty,
                AuditTime = DateTime.Now,
                AppType = string.Empty,
                Uda01 = driverType ?? string.Empty
            };

            // The row is inserted before the totals are raised.
            CommonDal.InsertEntity(printLog);

            // Update Summary Data.
            if (status == "P")
            {
                // Only status P raises totals, always including the group.
                UpdateSummary(printer.PrinterID, server.ServerID, user.UserID, group.GroupID, totalPages,
                    totalCost, 1, false);
            }
        }
        #endregion

        /// <summary>
        /// Appends an SQL condition that depends on the chart type. Project charts keep only rows
        /// with a project, and group and user charts drop project rows when project-only charging
        /// is on. Any other type leaves filter unchanged, and because filter is ref the caller's
        /// string is extended in place.
        /// </summary>
        public static void GetFilterByProject(string charType, ref string filter)
        {
            if (charType == "ProjectSum" || charType == "ProjectGroupSum")
            {
                // In SQL a NULL Pu_ProjectID does not satisfy <> '', so project sums see only rows
                // with a non-empty project ID.
                filter = filter + " and pu_projectID <>'' ";
            }
            else if (charType == "GroupSum" && OptionBLL.EnableChargeOnlyOnProject())
            {
                // The same condition that GetFilterByChargeOnOnlyProject returns, keeping rows
                // with an empty or NULL project.
                filter = filter + " AND (Pu_ProjectID='' or Pu_ProjectID is null) ";
            }
            else if (charType == "UserSum" && OptionBLL.EnableChargeOnlyOnProject())
            {
                filter = filter + " AND (Pu_ProjectID='' or Pu_ProjectID is null) ";
            }
        }

    }
}
