/*
 * Serves a device-side Lexmark client over HTTP POST: it logs in users by password or card, lists
 * and releases or denies their held print jobs, reports account totals, and records finished jobs
 * with their cost. Page_Load reads the "action" form field, sends the request to one private
 * handler, and Base64-encodes the shared result string at the end. Each handler decodes its Base64
 * UTF-8 form fields, looks up the user, printer or group, and writes its reply into result.
 * Handlers that act on a device find the printer by the caller's address from GetRemoteIP, so that
 * lookup must succeed before any queue work is done.
 */
namespace PrintControl.Web.LexmarkSDK
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using PrintControl.Common;
    using PrintControl.Business;
    using PrintControl.Entity;
    using PrintControl.Web.Common;

    /// <summary>
    /// Page that answers the device client; each request goes through one handler, and the outcome
    /// is left in result.
    /// </summary>
    public class Service : BasePage
    {
        /// <summary>
        /// Reply text for the current request. A handler sets it as plain text, and Page_Load
        /// replaces it with its Base64 form. It stays empty when a handler returns early.
        /// </summary>
        protected string result = string.Empty;

        /// <summary>
        /// Entry point for every request. The handler named by "action" runs first; logging and
        /// encoding happen only after it returns.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            log.Info("Lexmark Request Info: Url=" + Request.Url);

            //sample URL :http://localhost:1765/LexmarkSDK/Service.aspx
            string serviceType = Request.Form["action"];
            // With no action, result stays empty and is never encoded.
            if (string.IsNullOrEmpty(serviceType))
            {
                log.Info("Lexmark Request Info: NO Action");
                return;
            }
            // An unknown action value matches no case, so an empty result is logged and encoded.
            switch (serviceType)
            {
                case "validate":
                    ValidateUser();
                    break;
                case "validateCard":
                    ValidateCard();
                    break;
                case "insert":
                    InsertPrintLog();
                    break;
                case "printQueue":
                    GetPrintQueue();
                    break;
                case "printDocs":
                    PrintRequestQueue();
                    break;
                case "denyDocs":
                    DeletePrintQueue();
                    break;
                case "getUserInfo":
                    GetUserInfo();
                    break;
            }
            log.Info(string.Format("Result:{0}", result));
            // Encoding happens last, after the plain result has been logged, so the log shows
            // readable text, e.g. "true" is logged but sent as "dHJ1ZQ==".
            result = Convert.ToBase64String(Encoding.UTF8.GetBytes(result));
        }

        /// <summary>
        /// Returns "true" or "false". The user must already exist locally, even when the password
        /// is checked against the domain.
        /// </summary>
        private void ValidateUser()
        {
            // Both fields arrive Base64-encoded; a missing field makes Convert.FromBase64String
            // throw, since it receives null.
            string userName = Encoding.UTF8.GetString(Convert.FromBase64String(Request.Form["userName"]));
            string password = Encoding.UTF8.GetString(Convert.FromBase64String(Request.Form["password"]));
            log.Info("Lexmark Request Info: ValidateUser UserName=" + userName);
            UsersEntity user = UsersBLL.GetUserByName(userName);
            if (user == null)
            {
                result = "false";
                return;
            }
            // The system option decides between the domain check and the local password check; the
            // other check is never tried as a fallback.
            if (OptionBLL.IsDomainAuth())
            {
                if (UsersBLL.ValidateUserByDomain(userName, password))
                    result = "true";
                else
                    result = "false";
            }
            else
            {
                if (UsersBLL.Validate(userName, password))
                    result = "true";
                else
                    result = "false";
            }
        }

        /// <summary>
        /// Returns the owning user's name for a card number, or the literal "N" when no user holds
        /// that card.
        /// </summary>
        private void ValidateCard()
        {
            string cardNumber = Encoding.UTF8.GetString(Convert.FromBase64String(Request.Form["cardNumber"]));
            log.Info("Lexmark Request Info: ValidateCard cardNumber=" + cardNumber);
            UsersEntity user = UsersBLL.GetUserByCardId(cardNumber);
            result = user == null ? "N" : user.UserName;

        }

        /// <summary>
        /// Lists the held jobs the calling device may release for one user. The printer is found
        /// from the caller's address, not from a form field.
        /// </summary>
        private void GetPrintQueue()
        {
            string ipAddress = GetRemoteIP();
            string userName = Encoding.UTF8.GetString(Convert.FromBase64String(Request.Form["userName"]));
            log.Info(string.Format("Lexmark Request Info: ipAddress={0}, userName={1}", ipAddress, userName));

            List<PrintQueueEntity> printQueueEntities;
            // If the address matches no printer, or the user is unknown, result stays empty.
            PrintersEntity printerEntity = PrintersBLL.GetPrinterByPrinterIP(ipAddress);
            if (printerEntity == null)
            {
                log.Error(string.Format("Can not found the printer with IPAddress:{0}", ipAddress));
                return;
            }

            UsersEntity userEntity = UsersBLL.GetUserByName(userName);
            if (userEntity == null)
            {
                log.Error(string.Format("Can not found the user with username:{0}", userName));
                return;
            }

            GroupsEntity groupEntity = GroupsBLL.GetGroupByID(userEntity.GroupID);
            // A "Y" flag on the printer, the user or the user's group turns a mode on. Card audit
            // is checked first, so it wins when both modes apply.
            if (printerEntity.IsCardAudit == "Y" || userEntity.IsCardAudit == "Y" || groupEntity.IsCardAudit == "Y")
            {
                // The card-release queue is narrowed both to this printer and to this user.
                printQueueEntities = PrintQueueBLL.GetCardReleaseQueue().Where(printQueue => printQueue.PRINTERID == printerEntity.PrinterID).Where(printQueue => printQueue.USER_NAME == userName).ToList();
            }
            else if (printerEntity.IsFollowMe == "Y" || userEntity.IsFollowMe == "Y" || groupEntity.IsFollowMe == "Y")
            {
                // The follow-me queue is fetched by user name only, so it is not narrowed to this
                // printer.
                printQueueEntities = PrintQueueBLL.GetFollowMeQueue(userName);
            }
            else
            {
                // With neither mode on, the user gets an empty list.
                return;
            }

            // Each job becomes "KEY:value" pairs joined by commas and ended by "^", e.g.
            // "QUEUE_ID:7,DOCUMENT_TITLE:Report,...,DUPLEX:N^".
            StringBuilder strB = new StringBuilder();
            foreach (PrintQueueEntity o in printQueueEntities)
            {
                strB.Append(string.Format("QUEUE_ID:{0},", o.QUEUE_ID));
                // Spaces, carets and commas are removed from the title so it cannot break the
                // comma and caret delimiters; "Q1, Plan^2" becomes "Q1Plan2".
                strB.Append(string.Format("DOCUMENT_TITLE:{0},", o.DOCUMENT_TITLE.Replace(" ","").Replace("^","").Replace(",","")));
                strB.Append(string.Format("COLOR:{0},", o.COLOR));
                strB.Append(string.Format("COPIES:{0},", o.COPIES));
                strB.Append(string.Format("PAPER_SIZE:{0},", o.PAPER_SIZE));
                strB.Append(string.Format("TOTAL_PAGES:{0},", o.TOTAL_PAGES));
                strB.Append(string.Format("SUBMIT_TIME:{0},", o.SUBMIT_TIME));
                strB.Append(string.Format("DUPLEX:{0}", o.DUPLEX));
                strB.Append("^");
            }
            result = strB.ToString();
        }



        /// <summary>
        /// 获取用户信息
        /// </summary>
        private void GetUserInfo()
        {
            string userName = Encoding.UTF8.GetString(Convert.FromBase64String(Request.Form["userName"]));
            log.Info(string.Format("Lexmark Request Info: userName={0}", userName));
            UsersEntity user = UsersBLL.GetUserByName(userName);
            StringBuilder strB = new StringBuilder();
            // An unknown user gives an empty string. The padded key names are sent as written,
            // spaces included.
            if (user != null)
            {
                strB.Append(string.Format("UserFullName:{0},", user.UserFullName));
                strB.Append(string.Format("CurrentQuota:{0},", user.CurrentQuota));
                strB.Append(string.Format("TotalPages  :{0},", user.TotalPages));
                strB.Append(string.Format("TotalCost   :{0},", user.TotalCost));
                strB.Append(string.Format("TotalJobs   :{0}", user.TotalJobs));
            }
            result = strB.ToString();
        }

        /// <summary>
        /// Releases the listed jobs. Mode selection uses the same flags and card-audit-first rule
        /// as GetPrintQueue. Nothing is written to result.
        /// </summary>
        private void PrintRequestQueue()
        {
            string printerIP = GetRemoteIP();
            string userName = Encoding.UTF8.GetString(Convert.FromBase64String(Request.Form["userName"]));
            // JOBIDS is read as plain comma-separated text, not Base64 like the other fields.
            string fromJOBIDS = Request.Form["JOBIDS"];
            log.Info(string.Format("Lexmark Request Info: ipAddress={0}, userName={1}, JOBIDS={2}", printerIP, userName, fromJOBIDS));

            PrintersEntity printerEntity = PrintersBLL.GetPrinterByPrinterIP(printerIP);
            if (printerEntity == null)
            {
                log.Error(string.Format("Lexmark Request Info: Can not found the printer with IP Address {0}", printerIP));
                return;
            }

            UsersEntity userEntity = UsersBLL.GetUserByName(userName);
            if (userEntity == null)
            {
                log.Error(string.Format("Can not found the user with username:{0}", userName));
                return;
            }
            GroupsEntity groupEntity = GroupsBLL.GetGroupByID(userEntity.GroupID);

            // Empty entries are dropped, so "12,,15," gives ["12", "15"].
            string[] strs = fromJOBIDS.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (printerEntity.IsCardAudit == "Y" || userEntity.IsCardAudit == "Y" || groupEntity.IsCardAudit == "Y")
            {
                // Only IDs found in this user's card-release queue are passed on. If the user owns
                // only 12, a request for "12,15" releases 12 alone. This list is not narrowed to
                // the calling printer.
                List<string> ownIds = PrintQueueBLL.GetCardReleaseQueue().Where(q => q.USER_NAME == userName).Select(q => q.QUEUE_ID.ToString()).ToList();
                PrintQueueBLL.ReleaseCardAuditJob(strs.Where(id => ownIds.Contains(id)).ToList());
            }
            else if (printerEntity.IsFollowMe == "Y" || userEntity.IsFollowMe == "Y" || groupEntity.IsFollowMe == "Y")
            {
                List<string> ownIds = PrintQueueBLL.GetFollowMeQueue(userName).Select(q => q.QUEUE_ID.ToString()).ToList();
                // Follow-me jobs are released one at a time, each sent to the calling printer's
                // address.
                strs.Where(id => ownIds.Contains(id)).ToList().ForEach(q => PrintQueueBLL.ReleaseFollowMeJob(q, printerIP));
            }
        }

        /// <summary>
        /// Denies the listed jobs. The calling printer must be known, but the user's mode flags are
        /// not checked. Result stays empty.
        /// </summary>
        private void DeletePrintQueue()
        {
            string ipAddress = GetRemoteIP();
            string userName = Encoding.UTF8.GetString(Convert.FromBase64String(Request.Form["userName"]));
            string JOBIDS = Request.Form["JOBIDS"];
            log.Info(string.Format("Lexmark Request Info: ipAddress={0}, userName={1}, JOBIDS={2}", ipAddress, userName, JOBIDS));
            string[] strs = JOBIDS.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // The IDs are split before the printer check, but nothing is denied unless the printer
            // lookup succeeds.
            if (PrintersBLL.GetPrinterByPrinterIP(ipAddress) == null)
            {
                log.Error(string.Format("Lexmark Request Info: Can not found the printer with IP Address {0}", ipAddress));
                return;
            }
            // Allowed IDs are the union of the user's card-release and follow-me jobs, so one
            // request can deny jobs from either queue.
            List<string> ownIds = PrintQueueBLL.GetCardReleaseQueue().Where(q => q.USER_NAME == userName).Select(q => q.QUEUE_ID.ToString())
                .Union(PrintQueueBLL.GetFollowMeQueue(userName).Select(q => q.QUEUE_ID.ToString())).ToList();
            // Every denied job gets the fixed reason "Manual Deny"; IDs the user does not own are
            // silently skipped.
            PrintQueueBLL.DenyPrintQueues(strs.Where(id => ownIds.Contains(id)).ToList(), "Manual Deny");
        }

        /// <summary>
        /// Records a job finished at the device, charges its cost, and adds it to the running
        /// totals of the user, group, printer and server. Result is "true" only once every save has
        /// run.
        /// </summary>
        private void InsertPrintLog()
        {
            string ipAddress = GetRemoteIP();
            string userName = Encoding.UTF8.GetString(Convert.FromBase64String(Request.Form["userName"]));
            // pages and copies must hold numbers, since they are later parsed with decimal.Parse
            // and Convert.ToInt32.
            string pages = Encoding.UTF8.GetString(Convert.FromBase64String(Request.Form["pages"]));
            string copies = Encoding.UTF8.GetString(Convert.FromBase64String(Request.Form["copies"]));
            string duplex = Encoding.UTF8.GetString(Convert.FromBase64String(Request.Form["duplex"]));
            string orientation = Encoding.UTF8.GetString(Convert.FromBase64String(Request.Form["orientation"]));
            string paperSize = Encoding.UTF8.GetString(Convert.FromBase64String(Request.Form["paperSize"]));
            string color = Encoding.UTF8.GetString(Convert.FromBase64String(Request.Form["color"]));

            log.Info(string.Format("Lexmark Request Info: InsertPrintLog IPAddress={0},UserName={1},Pages={2},Copies={3},Duplex={4},Orientation={5},PaperSize={6},Color={7}",
                ipAddress, userName, pages, copies, duplex, orientation, paperSize, color));

            UsersEntity user = UsersBLL.GetUserByName(userName);
            if (user == null)
            {
                log.Info(string.Format("Lexmark Request Info: Can not found this user name={0}.", userName));
                return;
            }
            GroupsEntity group = GroupsBLL.GetGroupByID(user.GroupID);
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterIP(ipAddress);
            if (printer == null)
            {
                log.Info(string.Format("Lexmark Request Info: Can not found this printer IP={0}.", ipAddress));
                return;
            }
            ServersEntity server = ServersBLL.GetServerByServerID(printer.ServerID);

            // Only the exact value "C" counts as colour; any other value is charged and counted as
            // mono.
            ColorMode colorMode = color == "C" ? ColorMode.Color : ColorMode.Mono;
            decimal priceColor, priceMono;
            decimal paperUnitCost, scanUnitCost, faxRUnitCost, faxSUnitCost, printGrayUnitCost, printColorUnitCost, copyGrayUnitCost, copyColorUnitCost, scanGrayUnitCost, scanColorUnitCost, duplexDown;
            bool isPercent = false;
            // Unit costs come from the printer, its server and the paper size; only the colour and
            // mono prices are used below.
            CostBLL.GetUnitCost(printer, server, paperSize,
                                     out priceColor, out priceMono, out paperUnitCost,
                                     out scanUnitCost, out faxRUnitCost, out faxSUnitCost,
                                     out printGrayUnitCost, out printColorUnitCost, out copyGrayUnitCost,
                                     out copyColorUnitCost, out scanGrayUnitCost, out scanColorUnitCost, out duplexDown,
                                     out isPercent);

            // The chosen per-page price is multiplied by the total page count, e.g. 0.10 times 12
            // pages gives TotalCost 1.20.
            decimal unitCost = colorMode == ColorMode.Color ? priceColor : priceMono;

            // Pages per copy are counted with integer division, and zero copies is treated as one.
            // For example, 10 pages and 3 copies give 3 mono pages, while 10 pages and 0 copies
            // give 10.
            PrintLogsEntity printLog = new PrintLogsEntity
            {
                PrinterIndex = 0,
                PrinterName = printer.PrinterName,
                PrinterPort = string.Empty,
                PrinterServer = server.ServerName,
                PrinterShare = string.Empty,
                Computer = string.Empty,
                User = user.UserName,
                GroupName = group.GroupName,
                IP = printer.PrinterIP,
                MAC = string.Empty,
                Document = string.Empty,
                TotalBytes = 0,
                TotalPages = decimal.Parse(pages),
                BytesPrinted = 0,
                PagesPrinted = decimal.Parse(pages),
                MonoPages = color == "C" ? 0 : Convert.ToInt32(pages) / (Convert.ToInt32(copies) == 0 ? 1 : Convert.ToInt32(copies)),
                ColorPages = color == "C" ? Convert.ToInt32(pages) / (Convert.ToInt32(copies) == 0 ? 1 : Convert.ToInt32(copies)) : 0,
                Copies = decimal.Parse(copies),
                NotifyName = user.UserName,
                DataType = string.Empty,
                PrintProcessor = string.Empty,
                Parameters = string.Empty,
                DriverName = string.Empty,
                Priority = 0,
                Position = 0,
                StartTime = 0,
                UntilTime = 0,
                SubmitTime = DateTime.Now,
                Orientation = string.Empty,
                PaperSize = paperSize,
                Color = color,
                Duplex = duplex,
                Status = "P",
                UnitCost = unitCost,
                TotalCost = unitCost * decimal.Parse(pages),
                ResultCode = "SUCCESS",
                ResultDesc = "%SUCCESS%",
                FileType = "UNKNOWN",
                AppType = string.Empty,
                LogYear = DateTime.Now.Year,
                LogQuarter = Utility.Quarter(DateTime.Now.Month),
                LogMonth = DateTime.Now.Month,
                LogDay = DateTime.Now.Day,
                LogHour = DateTime.Now.Hour,
                LogMinute = DateTime.Now.Minute,
                LogSecond = DateTime.Now.Second,
                WeekOfYear = Utility.WeekOfYear(DateTime.Now),
                DayOfYear = DateTime.Now.DayOfYear,
                WeekDay = Utility.WeekDay(DateTime.Now.DayOfWeek),
                ServerID = server.ServerID,
                PrinterID = printer.PrinterID,
                GroupID = group.GroupID,
                UserID = user.UserID,
                ImgFileName = string.Empty,
                RawFileName = string.Empty,
                UserFullName = user.UserFullName,
                SiteCode = "0",
                TransFlag = string.Empty,
                TransDttm = new DateTime(1899, 12, 30),
                AuditBy = string.Empty,
                AuditIP = string.Empty,
                AuditTime = new DateTime(1899, 12, 30),
                ProjectID = "0",
                ProjectName = string.Empty,
                VirtualGroupID = string.Empty,
                VirtualGroupName = string.Empty,
                LogType = "C",
                FunctionJobId = string.Empty,
                FunctionGuid = string.Empty
            };
            // The log row is saved before any totals change, so the totals below are based on the
            // saved TotalCost and TotalPages.
            PrintLogsBLL.InsertPrintLog(printLog);

            //换算用户成本
            user.CurrentQuota -= printLog.TotalCost;
            user.TotalCost += printLog.TotalCost;
            // The charge comes off the user's quota and is added to the user's lifetime totals;
            // each job adds exactly one to TotalJobs.
            user.TotalJobs++;
            user.TotalPages += printLog.TotalPages;
            UsersBLL.UpdateUser(user);

            //换算部门成本
            group.TotalCost += printLog.TotalCost;
            // The same cost, job and page totals are added to the user's group and saved.
            group.TotalJobs++;
            group.TotalPages += printLog.TotalPages;
            GroupsBLL.SaveGroup(group);

            // The printer's totals are updated the same way; the two null arguments are passed
            // through to UpdatePrinter unchanged.
            printer.TotalCost += printLog.TotalCost;
            printer.TotalJobs++;
            printer.TotalPages += printLog.TotalPages;
            PrintersBLL.UpdatePrinter(printer, null, null);

            // Last, the server that hosts the printer gets the same additions.
            server.TotalCost += printLog.TotalCost;
            server.TotalJobs++;
            server.TotalPages += printLog.TotalPages;
            ServersBLL.UpdateServer(server);
            // Any early return above leaves result empty instead of "true".
            result = "true";

        }

        /// <summary>
        /// Finds the caller's address. It tries the X-Forwarded-For header first, then REMOTE_ADDR,
        /// then UserHostAddress, and moves on whenever a value is null or empty.
        /// </summary>
        public string GetRemoteIP()
        {
            string RealIP = "";
            try
            {
                // The header value is returned unchanged and is not split into separate addresses.
                RealIP = System.Web.HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
                if (RealIP == null || RealIP == string.Empty)
                {
                    RealIP = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
                }
                if (RealIP == null || RealIP == string.Empty)
                {
                    RealIP = System.Web.HttpContext.Current.Request.UserHostAddress;
                }
            }
            catch
            {
            }

            // Any exception is swallowed, and the value read so far is returned; this is "" if the
            // first read threw.
            return RealIP;
        }
    }
}
