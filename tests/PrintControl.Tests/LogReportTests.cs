using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using PrintControl.BO;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Dal;
using PrintControl.Entity;
using Xunit;

namespace PrintControl.Tests
{
    /// <summary>
    /// The log, audit and report pages (Log/*, Report/*), over HTTP against the site ./start.sh
    /// started. The print logs they read come in through the program's own intake: devices post
    /// job reports to Service/Service.asmx SendJobReport and copies to LexmarkSDK/Service.aspx,
    /// the print-server agent's jobs are checked by CommonBLL.CheckJobDetail (what the data server
    /// calls) and held jobs are released on the Audit page. The users, groups and printers are made
    /// through 004 after the site's start-up code, with unique names.
    /// </summary>
    [Collection("MultipleGroup setting")]
    public class LogReportTests : IClassFixture<BusinessTests.Start>
    {
        private static readonly ICommonDal Dal = new CommonDal();

        private static readonly object DataLock = new object();

        private static Data data;

        /// <summary>
        /// The rows every report reads, made once per run: two groups, three users and their jobs of
        /// today sent by a device at 127.0.0.1, and the printer and user whose jobs are held.
        /// </summary>
        private class Data
        {
            public GroupsEntity GroupA;
            public GroupsEntity GroupB;
            public UsersEntity A1;
            public UsersEntity A2;
            public UsersEntity B1;

            /// <summary>
            /// A user of a group of its own whose jobs are held for the administrator's audit.
            /// </summary>
            public UsersEntity H;
            public ServersEntity Server;
            public PrintersEntity Device;

            /// <summary>
            /// A printer of the agent's server that holds every job for the administrator (audit on,
            /// content saved), charging 0.1 mono, 0.5 color and 0.05 paper per page.
            /// </summary>
            public PrintersEntity AuditPrinter;

            /// <summary>
            /// The time span in which the jobs above were sent.
            /// </summary>
            public DateTime Start;
            public DateTime End;
        }

        private static Data Shared()
        {
            lock (DataLock)
            {
                if (data != null)
                {
                    return data;
                }
                var d = new Data();
                d.Server = ServersBLL.GetServerByServerName("127.0.0.1") ?? NewServer();
                d.Device = PrintersBLL.GetPrinterByPrinterIP("127.0.0.1") ?? NewPrinter(d.Server, "127.0.0.1");
                d.GroupA = NewGroup();
                d.GroupB = NewGroup();
                d.A1 = NewUser(d.GroupA);
                d.A2 = NewUser(d.GroupA);
                d.B1 = NewUser(d.GroupB);
                d.AuditPrinter = NewPrinter(d.Server, null);
                d.AuditPrinter.IsAudit = "Y";
                d.AuditPrinter.ConfigID = NewFeeConfig();
                PrintersBLL.SavePrinterOnlyInDB(d.AuditPrinter);
                d.H = NewUser(NewGroup());
                d.H.IsAudit = "Y";
                UsersBLL.UpdateUser(d.H);
                // The window starts on a whole second of its own, as the report pages' time boxes read it,
                // so logs made before it stay out.
                Thread.Sleep(1001 - DateTime.Now.Millisecond);
                d.Start = new DateTime(DateTime.Now.Ticks / TimeSpan.TicksPerSecond * TimeSpan.TicksPerSecond);

                // Print A4 mono 3, print A3 color 2, copy A4 mono 4 / scan A4 color 1, fax Letter mono 2 /
                // print A4 mono 6, an aborted print A4 mono 1, a copy A3 color 2 from the Lexmark app.
                Assert.Equal("0", SendJobReport(
                    Job(d.A1, "PRINT", "A4", "MONO", 3),
                    Job(d.A1, "PRINT", "A3", "COLOR", 2),
                    Job(d.A1, "COPY", "A4", "MONO", 4),
                    Job(d.A2, "SCAN", "A4", "COLOR", 1),
                    Job(d.A2, "FAX_SEND", "Letter", "MONO", 2),
                    Job(d.B1, "PRINT", "A4", "MONO", 6),
                    Job(d.B1, "PRINT", "A4", "MONO", 1, "ABORT")));
                LexmarkInsert(d.B1, 2, "A3", "C");
                d.End = DateTime.Now.AddSeconds(1);
                data = d;
                return d;
            }
        }

        [Fact]
        public void ReportIndexLinksEveryReportPage()
        {
            SitePage page = Admin().Get("Report/index.aspx");

            Assert.Equal(200, page.Status);
            List<string> links = Regex.Matches(page.Html, @"<a id=""ctl00_ContentPlaceHolder_HyperLink\d+"" href=""([^""]+)""").Cast<Match>()
                .Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToList();
            Assert.Equal(23, links.Count);
            Assert.Contains("Rank.aspx?Type=Pu_ServerID", links);
            Assert.Contains("TimeAnalysis.aspx?Type=Pu_WeekDay", links);
            // Every report page of the folder is linked.
            Assert.Equal(15, links.Select(l => l.Split('?')[0]).Distinct().Count());
        }

        [Fact]
        public void PrintLogReportFiltersByTheQueryString()
        {
            Data d = Shared();
            SiteClient client = Admin();

            SitePage page = client.Get(Query("userID=" + d.A1.UserID));
            List<List<string>> rows = Rows(page, "gvPrintLogs");
            Assert.Equal(3, rows.Count);
            Assert.All(rows, r => Assert.Equal(d.A1.UserName, r[0]));
            // Rank's group links send isCheckAdvGroup=False: the group filter still applies.
            Assert.DoesNotContain(Rows(client.Get(Query("groupID=" + d.GroupB.GroupID + "&isCheckAdvGroup=False")), "gvPrintLogs"), r => r[0] == d.A1.UserName);

            // Color and paper size reach the SQL as their own filters: A1's one color A3 print.
            rows = Rows(client.Get(Query("userID=" + d.A1.UserID + "&color=Color&paperSize=A3")), "gvPrintLogs");
            Assert.Single(rows);
            Assert.Equal(new[] { "A3", "Color", "Print" }, new[] { rows[0][10], rows[0][11], rows[0][14] });

            // Job type and status: group B's copy only; the aborted print is status D.
            rows = Rows(client.Get(Query("groupID=" + d.GroupB.GroupID, "P", "C")), "gvPrintLogs");
            Assert.Single(rows);
            Assert.Equal("2", rows[0][8]);
            rows = Rows(client.Get(Query("groupID=" + d.GroupB.GroupID, "D", "P")), "gvPrintLogs");
            Assert.Single(rows);
            Assert.Equal("1", rows[0][8]);
        }

        [Fact]
        public void PrintLogReportPagesFifteenRowsAndExportsThemAll()
        {
            UsersEntity user = NewUser(NewGroup());
            Assert.Equal("0", SendJobReport(Enumerable.Range(1, 17).Select(i => Job(user, "PRINT", "A4", "MONO", i)).ToArray()));
            SiteClient client = Admin();

            SitePage page = client.Get(Query("userID=" + user.UserID));
            Assert.Equal(15, Rows(page, "gvPrintLogs").Count);
            Assert.Contains(">2</span>", page.Html);
            // Sorting by pages (ascending first) starts the page with the 1-page job.
            Assert.Equal("1", Rows(client.PostBackEvent(page, "gvPrintLogs", null, "Sort$Pu_PagesPrinted"), "gvPrintLogs")[0][8]);
            page = client.PostBackEvent(page, "btnNext");
            Assert.Equal(2, Rows(page, "gvPrintLogs").Count);
            // Page 0 is a mistake the code turns into page 1.
            page = client.PostBack(page, "btnGo", new Dictionary<string, string> { { "txtPageIndex", "0" } });
            Assert.Equal(15, Rows(page, "gvPrintLogs").Count);

            // The export holds every row of the filter, not just the page.
            List<List<string>> file = TableRows(client.PostBack(page, "btnExport").Html).Skip(1).ToList();
            Assert.Equal(17, file.Count);
            Assert.Equal(Enumerable.Range(1, 17).Sum(), file.Sum(r => int.Parse(r[7])));
            Assert.All(file, r => Assert.Equal(user.UserName, r[0]));
        }

        [Fact]
        public void RoleAdminSeesOnlyTheRightsGroupsUntilAutologonMakesItAdmin()
        {
            Data d = Shared();
            SiteClient client = RoleAdmin(d);

            // The role's group and printer rights reach the SQL: group A's users only.
            List<string> users = Rows(client.Get("Report/RankOld.aspx?Type=Pu_UserID"), "gvData").Select(r => r[0]).ToList();
            Assert.Contains(d.A1.UserName, users);
            Assert.Contains(d.A2.UserName, users);
            Assert.DoesNotContain(d.B1.UserName, users);
            Assert.All(users.Where(u => u != Text("Report", "Sum_Sum")), u => Assert.StartsWith("lr13", u));
            Assert.Equal(3, Rows(client.Get(Query("groupID=" + d.GroupA.GroupID)), "gvPrintLogs").Count(r => r[0] == d.A1.UserName));
            Assert.DoesNotContain(d.B1.UserName, client.Get(Query("groupID=" + d.GroupB.GroupID)).Html);

            string code = OptionBLL.GetCustomerCode();
            try
            {
                // Customer code D (written by ClientService/Service.aspx) stops the automatic log-in.
                new SiteClient().Get("ClientService/Service.aspx?msg=D");
                SitePage page = client.Get(Query("groupID=" + d.GroupB.GroupID) + "&isAutologon=true");
                Assert.Contains(Text("Common", "Msg_LisenceError"), Alerts(page));
                Assert.DoesNotContain(d.B1.UserName, page.Html);
            }
            finally
            {
                OptionBLL.SaveCustomerCode(code);
            }

            // isAutologon logs a new session (a link from another server) in as admin (empty password) and comes back without it.
            SiteClient fresh = new SiteClient();
            SitePage admin = fresh.Get(Query("groupID=" + d.GroupB.GroupID) + "&isAutologon=true");
            Assert.DoesNotContain("isAutologon", admin.Url.Query);
            Assert.Equal(3, Rows(admin, "gvPrintLogs").Count(r => r[0] == d.B1.UserName));
            Assert.Contains(d.B1.UserName, fresh.PostBack(fresh.Get("Report/RankOld.aspx?Type=Pu_UserID"), "btnSubmit", Window(d)).Html);
        }

        [Fact]
        public void SysLogSearchesByKeywordAndExportsTheRows()
        {
            Data d = Shared();
            new SiteClient().LogIn(d.B1.UserName, string.Empty);
            SiteClient client = Admin();

            SitePage page = client.PostBack(client.Get("Log/SysLog.aspx"), "btnSearch", new Dictionary<string, string> { { "txtKeyWord", d.B1.UserName } });
            List<List<string>> rows = Rows(page, "gvSysLog");
            Assert.Single(rows);
            Assert.Contains(d.B1.UserName, rows[0][1]);

            string[] lines = client.PostBack(page, "btnExport").Html.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, lines.Length);
            Assert.Contains(d.B1.UserName, lines[1]);

            // A keyword nothing matches gives an empty list.
            page = client.PostBack(page, "btnSearch", new Dictionary<string, string> { { "txtKeyWord", Unique("lr13none") } });
            Assert.DoesNotContain("Login: " + d.B1.UserName, page.Html);
        }

        [Fact]
        public void AuditAcceptsOneHeldJobAndDeniesAnotherWithANote()
        {
            Data d = Shared();
            JobDetail accepted = HoldJob(d, 2);
            JobDetail denied = HoldJob(d, 0);
            SiteClient client = Admin();

            SitePage page = client.PostBack(client.Get("Log/Audit.aspx"), "btnSearch", new Dictionary<string, string> { { "txtUser", d.H.UserName } });
            Assert.Contains(accepted.DocName, page.Html);
            Assert.Contains(denied.DocName, page.Html);
            // Accept with nothing selected is a mistake that changes nothing.
            page = client.PostBack(page, "btnAcceptAll");
            Assert.NotNull(PrintQueueBLL.GetPrintQueueByID(accepted.JobID));

            PrintLogsEntity log = Accept(client, accepted);
            Assert.Equal(new[] { "P", "admin", d.H.UserName }, new[] { log.Status, log.AuditBy, log.User });
            Assert.Equal(1.55m, log.TotalCost);

            page = client.PostBack(Select(client, denied), "btnDeny", new Dictionary<string, string> { { "txtAuditNote", "lr13 not now" } });
            Assert.DoesNotContain(denied.DocName, page.Html);
            Assert.Null(PrintQueueBLL.GetPrintQueueByID(denied.JobID));
            PrintLogsEntity deniedLog = PrintLogsBLL.GetPrintLogs(new List<PrintControl.Common.DataStructure.Param>
            {
                new PrintControl.Common.DataStructure.Param { Name = "Pu_Document", Value = denied.DocName }
            }).Single();
            Assert.Equal("D", deniedLog.Status);
        }

        [Fact]
        public void AuditListsTheFollowMeQueueWhereJobsCanOnlyBeDenied()
        {
            Data d = Shared();
            PrintersEntity printer = NewPrinter(d.Server, null);
            printer.IsFollowMe = "Y";
            PrintersBLL.SavePrinterOnlyInDB(printer);
            UsersEntity user = NewUser(NewGroup());
            user.IsFollowMe = "Y";
            UsersBLL.UpdateUser(user);
            JobDetail job = HoldJob(d, 0, user, printer, "F");
            SiteClient client = Admin();

            SitePage page = client.PostBack(client.Get("Log/Audit.aspx"), "btnSearch", new Dictionary<string, string> { { "txtUser", user.UserName } });
            Assert.DoesNotContain(job.DocName, page.Html);
            page = client.PostBack(page, "btnSearch", new Dictionary<string, string> { { "rbtListQueueType", "FollowMe" } });
            Assert.Contains(job.DocName, page.Html);
            Assert.Matches(@"disabled=""disabled""[^>]*btnAcceptAll|btnAcceptAll[^>]*disabled=""disabled""", page.Html);

            string box = RowControl(page, job.DocName, "chkSelect");
            page = client.PostBackEvent(page, box, new Dictionary<string, string> { { box, "on" } });
            page = client.PostBack(page, "btnDeny", new Dictionary<string, string> { { "txtAuditNote", "lr13 follow-me" } });
            Assert.DoesNotContain(job.DocName, page.Html);
            Assert.Null(PrintQueueBLL.GetPrintQueueByID(job.JobID));
        }

        [Fact]
        public void ViewContentShowsTheJobsPagesAndDownloadsThem()
        {
            Data d = Shared();
            JobDetail held = HoldJob(d, 3);
            SiteClient client = Admin();

            // A held job's content, then the same job's log after it is released.
            SitePage page = client.Get("Log/ViewContent.aspx?QueueId=" + held.JobID);
            Assert.Equal(held.DocName, Text(page, "lbtnDownload"));
            Assert.Equal("3", Text(page, "lblTotalPage"));

            PrintLogsEntity log = Accept(client, held);
            page = client.Get("Log/ViewContent.aspx?jobID=" + log.JobID);
            Assert.Equal(new[] { "1", "3" }, new[] { Text(page, "lblCurrentPage"), Text(page, "lblTotalPage") });
            // The viewer's image: the first page converted to JPEG under the install path and served at its URL.
            string src = Regex.Match(page.Html, "id=\"[^\"]*imgContent\"[^>]*src=\"([^\"]*)\"|src=\"([^\"]*)\"[^>]*id=\"[^\"]*imgContent\"").Groups.Cast<Group>().Skip(1).First(g => g.Success).Value;
            SitePage image = client.Get(WebUtility.HtmlDecode(src).Replace('\\', '/').TrimStart('/'));
            Assert.Equal(200, image.Status);
            Assert.Contains("JFIF", image.Html);
            page = client.PostBackEvent(page, "btnNext");
            Assert.Equal("2", Text(page, "lblCurrentPage"));
            Assert.StartsWith("II*", client.PostBackEvent(page, "lbtnDownload").Html);

            // A job ID with no log shows the message instead of the viewer.
            page = client.Get("Log/ViewContent.aspx?jobID=999999999");
            Assert.Contains(Text("Common", "Msg_PrintlogNotFound"), page.Html);
            Assert.DoesNotContain("lblTotalPage", page.Html);
        }

        [Fact]
        public void PrintLogDetailShowsTheLogAndDownloadsItsFiles()
        {
            Data d = Shared();
            JobDetail held = HoldJob(d, 1);
            File.WriteAllText(Path.Combine(AgentFiles("Spl"), held.JobID + "$"), "lr13 spool");
            SiteClient client = Admin();
            PrintLogsEntity log = Accept(client, held);

            SitePage page = client.Get("Log/PrintLogDetail.aspx?jobID=" + log.JobID);
            Assert.Equal(log.JobID.ToString(), Text(page, "lblJobID"));
            Assert.Equal(d.H.UserName, Text(page, "lblUser"));
            Assert.Equal(d.AuditPrinter.PrinterName, Text(page, "lblPrinter"));
            Assert.Equal(held.DocName, Text(page, "lblDocument"));
            Assert.Equal(log.ImgFileName, Text(page, "lbtnContent"));
            Assert.Equal("admin", Text(page, "lblAuditBy"));

            Assert.StartsWith("II*", client.PostBackEvent(page, "lbtnContent").Html);
            Assert.Equal("lr13 spool", client.PostBackEvent(page, "lbtnDownloadSpl").Html);
            // No shadow file on the print server: the page says the content was not found.
            Assert.Contains(Text("Common", "Msg_ContentNotFound"), Alerts(client.PostBackEvent(page, "lbtnDownloadShd")));
        }

        [Fact]
        public void ContentExportZipsTheContentOfTheListedLogs()
        {
            Data d = Shared();
            UsersEntity user = NewUser(NewGroup());
            user.IsAudit = "Y";
            UsersBLL.UpdateUser(user);
            SiteClient client = Admin();
            PrintLogsEntity first = Accept(client, HoldJob(d, 1, user));
            PrintLogsEntity second = Accept(client, HoldJob(d, 2, user));

            // The print-log list of the user is what the export takes.
            Assert.Equal(2, Rows(client.Get(Query("userID=" + user.UserID)), "gvPrintLogs").Count);
            SitePage zip = client.PostBack(client.Get("Log/ContentExport.aspx"), "btnExportContent", new Dictionary<string, string> { { "chkConvertSameFolder", "on" } });
            Assert.StartsWith("PK", zip.Html);
            Assert.Contains(first.ImgFileName, zip.Html);
            Assert.Contains(second.ImgFileName, zip.Html);
        }

        [Fact]
        public void RankOldRanksUsersWithChartFooterAndExport()
        {
            Data d = Shared();
            SiteClient client = Admin();
            SingleGroupMode();

            SitePage page = client.PostBack(client.Get("Report/RankOld.aspx?Type=Pu_UserID"), "btnSubmit", Window(d));
            List<List<string>> rows = Rows(page, "gvData");
            List<string> sum = rows.Last();
            rows.RemoveAt(rows.Count - 1);
            // Pages, cost, jobs; the aborted print is left out (status "allow" only).
            Assert.Equal(new[] { "9", "3" }, Row(rows, d.A1.UserName, 1, 3).Where((c, i) => i != 1));
            Assert.Equal(new[] { "8", "2" }, Row(rows, d.B1.UserName, 1, 3).Where((c, i) => i != 1));
            Assert.Equal(Text("Report", "Sum_Sum"), sum[0]);
            Assert.Equal(rows.Sum(r => int.Parse(r[1])).ToString(), sum[1]);
            Assert.Equal(rows.Sum(r => int.Parse(r[3])).ToString(), sum[3]);
            Assert.Contains(d.A1.UserName + "</td><td>9</td>", Chart(page, "TotalPages"));
            Assert.Contains("userID=" + d.A1.UserID, page.Html);

            // Rank.aspx ranks by group, server and printer (index's links) through RankOld in single-group mode.
            page = client.PostBack(client.Get("Report/Rank.aspx?Type=Pu_GroupID"), "btnSubmit", Window(d));
            Assert.Equal(new[] { "12" }, Row(Rows(page, "gvData"), d.GroupA.GroupName, 1, 1));
            Assert.Equal(new[] { "8" }, Row(Rows(page, "gvData"), d.GroupB.GroupName, 1, 1));
            List<List<string>> file = TableRows(client.PostBack(page, "btnExport").Html);
            Assert.Equal(new[] { "12" }, Row(file, d.GroupA.GroupName, 1, 1));

            List<PrintLogsEntity> made = PrintLogsBLL.GetPrintLogs(d.Start, d.End).Where(l => l.Status == "P" && "PCSF".Contains(l.LogType)).ToList();
            page = client.PostBack(client.Get("Report/Rank.aspx?Type=Pu_ServerID"), "btnSubmit", Window(d));
            Assert.Equal(new[] { made.Where(l => l.ServerID == d.Server.ServerID).Sum(l => (int)l.TotalPages).ToString() }, Row(Rows(page, "gvData"), d.Server.ServerName, 1, 1));
            page = client.PostBack(client.Get("Report/Rank.aspx?Type=Pu_PrinterID"), "btnSubmit", Window(d));
            Assert.Equal(new[] { made.Where(l => l.PrinterID == d.Device.PrinterID).Sum(l => (int)l.TotalPages).ToString() }, Row(Rows(page, "gvData"), d.Device.PrinterName, 1, 1));
        }

        [Fact]
        public void RankInMultipleGroupModeRanksTheCheckedGroupsAndLinksToRankInGroup()
        {
            Data d = Shared();
            SiteClient client = Admin();
            try
            {
                OptionBLL.SaveMultipleGroup(true);
                SitePage page = client.Get("Report/Rank.aspx?Type=Pu_GroupID");
                Assert.Equal("/Report/Rank.aspx", page.Path);
                // No group checked is a mistake the page answers with an alert.
                Assert.Contains(Text("Common", "Msg_Delete_AtLeastOneGroup"), Alerts(client.PostBack(page, "btnSubmit")));

                page = client.PostBack(page, "btnSubmit", Window(d, Node(page, d.GroupA.GroupName), "on", Node(page, d.GroupB.GroupName), "on"));
                List<List<string>> rows = Rows(page, "gvData");
                Assert.Equal(new[] { "12" }, Row(rows, d.GroupA.GroupName, 1, 1));
                Assert.Equal(new[] { "8" }, Row(rows, d.GroupB.GroupName, 1, 1));
                Assert.Contains("RankInGroup.aspx?startDate=", page.Html);
                Assert.Contains("groupID=" + d.GroupA.GroupID, page.Html);
                Assert.Equal(new[] { "12" }, Row(TableRows(client.PostBack(page, "btnExport").Html), d.GroupA.GroupName, 1, 1));
            }
            finally
            {
                SingleGroupMode();
            }
        }

        [Fact]
        public void RankInGroupRanksTheGroupsUsersAndExports()
        {
            Data d = Shared();
            SiteClient client = Admin();
            string today = DateTime.Today.ToString("yyyy/MM/dd");

            SitePage page = client.Get("Report/RankInGroup.aspx?groupID=" + d.GroupA.GroupID + "&startDate=" + today + "&endDate=" + today + "&status=P&jobType=P,C,S,F");
            Assert.StartsWith(d.GroupA.GroupName, Text(page, "lblRankInGroupTitle"));
            List<List<string>> rows = Rows(page, "gvData");
            Assert.Equal(3, rows.Count);
            Assert.Equal(new[] { "9", "3" }, Row(rows, d.A1.UserName, 1, 3).Where((c, i) => i != 1));
            Assert.Equal(new[] { "3", "2" }, Row(rows, d.A2.UserName, 1, 3).Where((c, i) => i != 1));
            Assert.Equal(new[] { "12", "5" }, new[] { rows[2][1], rows[2][3] });
            Assert.Contains("PrintLogReport.aspx?userID=" + d.A1.UserID, page.Html);

            List<List<string>> file = TableRows(client.PostBack(page, "btnExport").Html);
            Assert.Equal(new[] { "9" }, Row(file, d.A1.UserName, 1, 1));

            // isAutologon turns a role administrator's session into admin's (empty password).
            SiteClient roleAdmin = RoleAdmin(d);
            page = roleAdmin.Get("Report/RankInGroup.aspx?groupID=" + d.GroupA.GroupID + "&startDate=" + today + "&endDate=" + today + "&status=P&jobType=P,C,S,F&isAutologon=1");
            Assert.DoesNotContain("isAutologon", page.Url.Query);
            Assert.Equal("admin", Text(page, "lblLoginUser"));
            Assert.Equal(new[] { "9" }, Row(Rows(page, "gvData"), d.A1.UserName, 1, 1));
        }

        [Fact]
        public void TimeAnalysisSumsByHourAndLinksWeekdaysToTheirLogs()
        {
            Data d = Shared();
            SiteClient client = Admin();
            PrintLogsEntity log = Logs(d.A1).First();

            SitePage page = client.PostBack(client.Get("Report/TimeAnalysis.aspx?Type=Pu_LogHour"), "btnSubmit", Window(d));
            List<List<string>> rows = Rows(page, "gvData");
            List<string> sum = rows.Last();
            rows.RemoveAt(rows.Count - 1);
            // Every job of the hour that is printed (status P), as the database holds them.
            int hourPages = PrintLogsBLL.GetPrintLogs(d.Start, d.End).Where(l => l.Status == "P" && "PCSF".Contains(l.LogType) && l.LogHour == log.LogHour).Sum(l => (int)l.TotalPages);
            Assert.True(hourPages >= 20);
            Assert.Equal(new[] { hourPages.ToString() }, Row(rows, log.LogHour.ToString(), 1, 1));
            Assert.Equal(rows.Sum(r => int.Parse(r[1])).ToString(), sum[1]);
            Assert.Contains("hour=" + log.LogHour, page.Html);

            // A weekday row links to the logs of that weekday.
            page = client.PostBack(page, "btnSubmit", Window(d, "ddlSumType", "Pu_WeekDay"));
            string link = WebUtility.HtmlDecode(Regex.Match(page.Html, @"href=""(PrintLogReport.aspx[^""]*weekday=" + log.WeekDay + @")""").Groups[1].Value);
            Assert.NotEmpty(link);
            Assert.Equal(3, Rows(client.Get(Query("userID=" + d.A1.UserID + "&weekday=" + log.WeekDay, "P")), "gvPrintLogs").Count);

            List<List<string>> file = TableRows(client.PostBack(page, "btnExport").Html);
            Assert.Equal(rows.Sum(r => int.Parse(r[1])), file.Where(r => r.Count == 4).Sum(r => int.Parse(r[1])));

            // By quarter every log of the window, the Lexmark copy too, is in the current quarter.
            page = client.PostBack(page, "btnSubmit", Window(d, "ddlSumType", "Pu_LogQuarter"));
            rows = Rows(page, "gvData");
            int pages = PrintLogsBLL.GetPrintLogs(d.Start, d.End).Where(l => l.Status == "P" && "PCSF".Contains(l.LogType)).Sum(l => (int)l.TotalPages);
            Assert.Equal(new[] { Utility.Quarter(d.Start.Month) + "=" + pages }, rows.Take(rows.Count - 1).Select(r => r[0] + "=" + r[1]));
        }

        [Fact]
        public void MasterDetailReportGroupsUsersUnderTheirGroupAndExports()
        {
            Data d = Shared();
            SiteClient client = Admin();

            SitePage page = client.PostBack(client.Get("Report/MasterDetailReport.aspx"), "btnSubmit", Window(d));
            List<List<string>> rows = Rows(page, "gvData");
            int master = rows.FindIndex(r => r[0] == d.GroupA.GroupName);
            Assert.Equal(new[] { "12", "5" }, new[] { rows[master][1], rows[master][3] });
            List<string> details = rows.Skip(master + 1).Take(2).Select(r => r[0] + "=" + r[1]).ToList();
            Assert.Contains(d.A1.UserName + "=9", details);
            Assert.Contains(d.A2.UserName + "=3", details);

            // Server as master, paper size as detail.
            page = client.PostBack(page, "btnSubmit", Window(d, "ddlMaster", "User", "ddlDetail", "Paper"));
            rows = Rows(page, "gvData");
            master = rows.FindIndex(r => r[0] == d.A1.UserName);
            Assert.Equal(new[] { "A3=2", "A4=7" }, rows.Skip(master + 1).Take(2).Select(r => r[0] + "=" + r[1]).OrderBy(x => x).ToArray());

            string file = client.PostBack(page, "btnExport").Html;
            Assert.Contains("MIME-Version: 1.0", file);
            Assert.Equal(new[] { "9" }, Row(TableRows(file), d.A1.UserName, 1, 1));
        }

        [Fact]
        public void CrossTabReportOldSpreadsUsersOverMonthsAndStopsAtTheDaySql()
        {
            Data d = Shared();
            SiteClient client = Admin();
            SingleGroupMode();

            SitePage page = client.PostBack(client.Get("Report/CrossTabReportOld.aspx"), "btnSubmit", Window(d));
            List<List<string>> rows = Rows(page, "gvData");
            // User, this month, sum; the total row last.
            Assert.Equal(new[] { "9", "9" }, Row(rows, d.A1.UserName, 1, 2));
            Assert.Equal(Text("Report", "Cross_Total"), rows.Last()[0]);
            Assert.Equal(rows.Take(rows.Count - 1).Sum(r => double.Parse(r[2])).ToString(), rows.Last()[2]);

            page = client.PostBack(page, "btnSubmit", Window(d, "ddlCriteria", "Jobs"));
            Assert.Equal(new[] { "3" }, Row(Rows(page, "gvData"), d.A1.UserName, 2, 1));
            Assert.Equal(new[] { "3" }, Row(TableRows(client.PostBack(page, "btnExport").Html), d.A1.UserName, 2, 1));

            // By quarter B1's Lexmark copy (2) counts with its print (6).
            page = client.PostBack(page, "btnSubmit", Window(d, "ddlCriteria", "Pages", "ddlSelType", "Quarter"));
            Assert.Equal(new[] { "8", "8" }, Row(Rows(page, "gvData"), d.B1.UserName, 1, 2));

            // By day the report runs SQL Server's convert(char(10), ..., 120), which MariaDB refuses
            // (it reads CONVERT(expression, type)).
            SitePage day = client.PostBack(page, "btnSubmit", Window(d, "ddlSelType", "Day"));
            Assert.Equal(500, day.Status);
            Assert.Contains("Unknown data type", day.Html);
        }

        [Fact]
        public void CrossTabReportInMultipleGroupModeSpreadsTheCheckedGroups()
        {
            Data d = Shared();
            SiteClient client = Admin();
            try
            {
                OptionBLL.SaveMultipleGroup(true);
                SitePage page = client.Get("Report/CrossTabReport.aspx");
                Assert.Equal("/Report/CrossTabReport.aspx", page.Path);
                page = client.PostBack(page, "btnSubmit", Window(d));
                Assert.Equal(new[] { "9", "9" }, Row(Rows(page, "gvData"), d.A1.UserName, 1, 2));

                page = client.PostBackEvent(page, "ddlStyle", new Dictionary<string, string> { { "ddlStyle", "TD" } });
                Assert.Contains(Text("Common", "Msg_Delete_AtLeastOneGroup"), Alerts(client.PostBack(page, "btnSubmit")));
                page = client.PostBack(page, "btnSubmit", Window(d, Node(page, d.GroupA.GroupName), "on"));
                Assert.Equal(new[] { "12", "12" }, Row(Rows(page, "gvData"), d.GroupA.GroupName, 1, 2));
                Assert.Equal(new[] { "12" }, Row(TableRows(client.PostBack(page, "btnExport").Html), d.GroupA.GroupName, 1, 1));
            }
            finally
            {
                SingleGroupMode();
            }
        }

        [Fact]
        public void UserSumOldAddsUpPagesPerTypeColorAndPaperSize()
        {
            Data d = Shared();
            SiteClient client = Admin();
            SingleGroupMode();

            SitePage page = client.PostBack(client.Get("Report/UserSumOld.aspx"), "btnSubmit", Window(d));
            List<List<string>> file = TableRows(client.PostBack(page, "btnExport").Html);
            // The export is of the last query, whatever data type the box shows since.
            Assert.Equal(file, TableRows(client.PostBack(page, "btnExport", new Dictionary<string, string> { { "ddlDataType", "summary" } }).Html));
            List<string> a1 = file.Single(r => r.Contains(d.A1.UserName));
            // Print: mono A3, A4, other, color A3, A4, other; then copy; the total last.
            Assert.Equal(new[] { "0", "3", "0", "2", "0", "0" }, a1.Skip(2).Take(6).Select(Whole).ToArray());
            Assert.Equal(new[] { "0", "4", "0", "0", "0", "0" }, a1.Skip(8).Take(6).Select(Whole).ToArray());
            Assert.Equal("9", Whole(a1.Last()));
            List<string> b1 = file.Single(r => r.Contains(d.B1.UserName));
            Assert.Equal(new[] { "0", "6", "0", "0", "0", "0", "0", "0", "0", "2", "0", "0" }, b1.Skip(2).Take(12).Select(Whole).ToArray());
            // The grid's footer is the sum of every row's total.
            Assert.Equal(Whole(Rows(page, "gvLogData").Last().Last()), file.Where(r => r.Count > 2).Sum(r => decimal.Parse(r.Last())).ToString("0"));

            // Pages and cost together: per color A3, A4, other, money and pages summed over the paper
            // sizes, an A3 sheet counting as two (the large-paper option).
            page = client.PostBack(page, "btnSubmit", Window(d, "ddlDataType", "summary"));
            List<string> row = Rows(page, "gvLogData2").Single(r => r.Contains(d.A1.UserName));
            string[] print = row.Skip(row.IndexOf(d.A1.UserName) + 1).Take(10).Select(Whole).ToArray();
            Assert.Equal(new[] { "0", "3", "0", "3", "2", "0", "0", "4" }, print.Where((c, i) => i != 3 && i != 8));
            Assert.Contains(d.A1.UserName, client.PostBack(page, "btnExport").Html);

            // And back to pages.
            page = client.PostBack(page, "btnSubmit", Window(d, "ddlDataType", "page"));
            Assert.Equal(200, page.Status);
            Assert.Equal("9", Whole(Rows(page, "gvLogData").Single(r => r.Contains(d.A1.UserName)).Last()));
        }

        [Fact]
        public void DepartSummarySumsTheCheckedGroupsInMultipleGroupMode()
        {
            Data d = Shared();
            SiteClient client = Admin();
            try
            {
                OptionBLL.SaveMultipleGroup(true);
                SitePage page = client.Get("Report/DepartSummary.aspx");
                Assert.Equal("/Report/DepartSummary.aspx", page.Path);
                page = client.PostBack(page, "btnSubmit", Window(d));
                string users = client.PostBack(page, "btnExport").Html;
                Assert.Equal(TableRows(users), TableRows(client.PostBack(page, "btnExport", new Dictionary<string, string> { { "ddlDataType", "summary" } }).Html));
                decimal a1 = decimal.Parse(TableRows(users).Single(r => r.Contains(d.A1.UserName)).Last());
                decimal a2 = decimal.Parse(TableRows(users).Single(r => r.Contains(d.A2.UserName)).Last());

                // Summary, then back to pages.
                page = client.PostBack(page, "btnSubmit", Window(d, "ddlDataType", "summary"));
                page = client.PostBack(page, "btnSubmit", Window(d, "ddlDataType", "page"));
                Assert.Equal(200, page.Status);
                Assert.Equal(a1.ToString("0"), Whole(Rows(page, "gvLogData").Single(r => r.Contains(d.A1.UserName)).Last()));

                page = client.PostBackEvent(page, "ddlCharType", new Dictionary<string, string> { { "ddlCharType", "GroupSum" } });
                Assert.Contains(Text("Common", "Msg_Delete_AtLeastOneGroup"), Alerts(client.PostBack(page, "btnSubmit")));
                page = client.PostBack(page, "btnSubmit", Window(d, Node(page, d.GroupA.GroupName), "on"));
                List<string> group = Rows(page, "gvLogData").Single(r => r.Contains(d.GroupA.GroupName));
                Assert.Equal((a1 + a2).ToString("0"), Whole(group.Last()));
                Assert.Contains(d.GroupA.GroupName + "</td><td>" + (a1 + a2).ToString("0"), Chart(page, "Total"));
            }
            finally
            {
                SingleGroupMode();
            }
        }

        [Fact]
        public void AgentReportsSumTheCountedLogsPerPrinterCostCenterAndUser()
        {
            Data d = Shared();
            // The monthly counting of the logs (AgentBLL.CountPrintLogs) and the users' cost centers.
            AgentBLL.CountPrintLogs(null);
            string center = Unique("lr13cc");
            CostCenterBLL.SaveUserCostCenter(d.A1.UserName, center);
            CostCenterBLL.SaveUserCostCenter(d.A2.UserName, center);
            SiteClient client = Admin();

            // Per printer: print, copy, fax, scan and their total; the footer adds the rows up.
            SitePage page = client.Get("Report/AgentPrinterSum.aspx");
            List<List<string>> rows = Rows(page, "gvData");
            List<string> device = rows.Single(r => r[0] == d.Device.PrinterName);
            Assert.Equal(Whole(device[5]), device.Skip(1).Take(4).Sum(decimal.Parse).ToString("0"));
            Assert.Equal(rows.Take(rows.Count - 1).Sum(r => decimal.Parse(r[5])).ToString("0"), Whole(rows.Last()[5]));
            Assert.Contains(d.Device.PrinterName, client.PostBack(page, "btnExport").Html);

            // Per cost center: A1's print 5 and copy 4, A2's fax 2 and scan 1.
            page = client.Get("Report/AgentUserSum.aspx");
            Assert.Equal(new[] { "5", "4", "2", "1", "12" }, Row(Rows(page, "gvData"), center, 1, 5).Select(Whole).ToArray());
            Assert.Equal(new[] { "12" }, Row(TableRows(client.PostBack(page, "btnExport").Html), center, 5, 1).Select(Whole).ToArray());

            // Per user and job type within the center: mono, color, total.
            page = client.Get("Report/AgentUserDetail.aspx");
            page = client.PostBack(page, "btnSubmit", new Dictionary<string, string> { { "ddlCostCenter", center } });
            rows = Rows(page, "gvData");
            Assert.Equal(5, rows.Count);
            Assert.Equal(new[] { "3", "2", "5" }, rows.Single(r => r[0] == d.A1.UserName && r[4] == Text("Common", "LogType_P")).Skip(5).Select(Whole).ToArray());
            Assert.Equal(new[] { "9", "3", "12" }, rows.Last().Skip(rows.Last().Count - 3).Select(Whole).ToArray());
            Assert.Equal(4, TableRows(client.PostBack(page, "btnExport").Html).Count(r => r.Contains(center)));
        }

        [Fact]
        public void ReportSummarySettingsAreSavedAndTheServerPageShowsTheCollectedSummaries()
        {
            SettingsEntity original = OptionBLL.GetSettingByF0("ReportSummary");
            SiteClient client = Admin();
            try
            {
                SitePage page = client.Get("Report/ReportSummaryPu.aspx");
                // FTP without a user name is a mistake the page refuses.
                SitePage refused = client.PostBack(page, "btnSave", new Dictionary<string, string>
                {
                    { "rblServerMode", "FTP" }, { "txtFtpServerIP", "127.0.0.1" }, { "txtUserName", string.Empty }
                });
                Assert.Contains(Text("Report", "Report_Sum_WarningUserMsg"), Alerts(refused));

                // As the summary server collecting over the LAN, monthly: saved, and the server's page opens.
                page = client.PostBack(page, "btnSave", new Dictionary<string, string>
                {
                    { "ddlClientMode", "Server Client" }, { "rblServerMode", "LAN" }, { "rblCycle", "M" }, { "txtServerclientIP", "127.0.0.1" }
                });
                Assert.Equal("/Report/ReportSummarySr.aspx", page.Path);
                SettingsEntity saved = OptionBLL.GetSettingByF0("ReportSummary");
                Assert.Equal(new[] { "Server Client", "127.0.0.1", "M", "LAN", DateTime.Today.AddMonths(1).ToString("yyyy-MM-01") + " 00:00:00" },
                    new[] { saved.F1, saved.F2, saved.F3, saved.F10, saved.F5 });

                // The summary a PU client delivered for last month, in <install>/ReportSummary/<period start>.
                string user = Unique("lr13pu");
                string folder = Path.Combine(Utility.GetInstallPath(), "ReportSummary", DateTime.Today.AddMonths(-1).ToString("yyyy-MM-01"));
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, user + ".xml"), "<Summary><User><ID>7</ID><Name>" + user + "</Name><FullName>" + user
                    + "</FullName><TotalPages>17</TotalPages><TotalCost>2.5</TotalCost><TotalJobs>3</TotalJobs><ServerIP>127.0.0.1</ServerIP></User></Summary>");
                page = client.Get("Report/ReportSummarySr.aspx");
                Assert.Equal(new[] { "17", "2.500", "3" }, Row(Rows(page, "gvData"), user, 1, 3));
                Assert.Contains("Report/PrintLogReport.aspx?startDate=", page.Html);
                Assert.Contains("userID=7&amp;isAutologon=true", page.Html);
                Assert.Equal(new[] { "17" }, Row(TableRows(client.PostBack(page, "btnExport").Html), user, 1, 1));
            }
            finally
            {
                if (original != null)
                {
                    OptionBLL.SaveSetting(original);
                }
            }
        }

        /// <summary>
        /// The print-log list of today (the end date is a day's start, so tomorrow) for the filter.
        /// </summary>
        private static string Query(string filter, string status = "P,D", string jobType = "P,C,S,F")
        {
            return "Report/PrintLogReport.aspx?startDate=" + DateTime.Today.ToString("yyyy/MM/dd") + "&endDate=" + DateTime.Today.AddDays(1).ToString("yyyy/MM/dd")
                + "&status=" + status + "&jobType=" + jobType + "&" + filter;
        }

        /// <summary>
        /// Posts a job report as a device at 127.0.0.1 does; returns the service's result code.
        /// </summary>
        private static string SendJobReport(params string[] jobs)
        {
            using (var web = new WebClient())
            {
                byte[] reply = web.UploadValues(new Uri(SiteClient.BaseUrl, "Service/Service.asmx/SendJobReport"),
                    new NameValueCollection { { "jobReport", "<JobReport>" + string.Concat(jobs) + "</JobReport>" } });
                return Regex.Match(Encoding.UTF8.GetString(reply), @"<string[^>]*>([^<]*)</string>").Groups[1].Value;
            }
        }

        private static string Job(UsersEntity user, string type, string size, string color, int pages, string status = "COMPLETE")
        {
            return "<Job><JobId>1</JobId><QueueId>1</QueueId><JobName>" + Unique("lr13") + ".doc</JobName><UserId>" + user.UserID
                + "</UserId><PrintTime>" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "</PrintTime><JobType>" + type
                + "</JobType><Sets>1</Sets><Status>" + status + "</Status><Page><PageSize><Size>" + size + "</Size><Color>" + color
                + "</Color><Pages>" + pages + "</Pages></PageSize></Page><EcoPrint>0</EcoPrint><Duplex>0</Duplex><ProjectId>-1</ProjectId></Job>";
        }

        /// <summary>
        /// A copy as the Lexmark app on the device at 127.0.0.1 reports it (every field base64).
        /// </summary>
        private static void LexmarkInsert(UsersEntity user, int pages, string paperSize, string color)
        {
            Func<string, string> b64 = s => Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
            using (var web = new WebClient())
            {
                web.UploadValues(new Uri(SiteClient.BaseUrl, "LexmarkSDK/Service.aspx"), new NameValueCollection
                {
                    { "action", "insert" }, { "userName", b64(user.UserName) }, { "pages", b64(pages.ToString()) }, { "copies", b64("1") },
                    { "duplex", b64("S") }, { "orientation", b64("P") }, { "paperSize", b64(paperSize) }, { "color", b64(color) }
                });
            }
        }

        /// <summary>
        /// The data rows of a grid: the text of each cell, tags and entities stripped.
        /// </summary>
        private static List<List<string>> Rows(SitePage page, string gridId)
        {
            Match table = Regex.Match(page.Html, @"<table[^>]*id=""[^""]*" + gridId + @"""[^>]*>(.*?)</table>", RegexOptions.Singleline);
            Assert.True(table.Success, "no grid " + gridId + " in " + page.Url);
            return Regex.Matches(table.Groups[1].Value, @"<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
                .Where(r => !r.Value.Contains("<th"))
                .Select(r => Regex.Matches(r.Groups[1].Value, @"<td[^>]*>(.*?)</td>", RegexOptions.Singleline).Cast<Match>()
                    .Select(c => WebUtility.HtmlDecode(Regex.Replace(c.Groups[1].Value, "<[^>]+>", string.Empty)).Trim()).ToList())
                .ToList();
        }

        /// <summary>
        /// The report form's date and time boxes set to the span of the shared jobs (so only they
        /// are counted), plus further field/value pairs.
        /// </summary>
        private static Dictionary<string, string> Window(Data d, params string[] more)
        {
            var fields = new Dictionary<string, string>
            {
                { "txtStart", d.Start.ToString("M/d/yyyy", CultureInfo.InvariantCulture) }, { "txtStartTime", d.Start.ToString("HH:mm:ss") },
                { "txtEnd", d.End.ToString("M/d/yyyy", CultureInfo.InvariantCulture) }, { "txtEndtime", d.End.ToString("HH:mm:ss") }
            };
            for (int i = 0; i + 1 < more.Length; i += 2)
            {
                fields[more[i]] = more[i + 1];
            }
            return fields;
        }

        /// <summary>
        /// The cells from..from+count-1 of the row whose first cell is the name.
        /// </summary>
        private static string[] Row(List<List<string>> rows, string name, int from, int count)
        {
            List<string> row = rows.FirstOrDefault(r => r.Count > 0 && r[0] == name);
            Assert.True(row != null, "no row " + name);
            return row.Skip(from).Take(count).ToArray();
        }

        /// <summary>
        /// A number cell as a whole number ("9.000" and "9" both give "9").
        /// </summary>
        private static string Whole(string cell)
        {
            return decimal.Parse(cell).ToString("0");
        }

        /// <summary>
        /// The HTML of one series of a chart (the Chart stand-in writes each as a table).
        /// </summary>
        private static string Chart(SitePage page, string series)
        {
            Match m = Regex.Match(page.Html, @"<table data-series=""" + series + @""".*?</table>", RegexOptions.Singleline);
            Assert.True(m.Success, "no series " + series);
            return Regex.Replace(Regex.Replace(m.Value, @"\s+<", "<"), @">\s+", ">");
        }

        /// <summary>
        /// The form name of the check box of the group's node in the report's group tree.
        /// </summary>
        private static string Node(SitePage page, string groupName)
        {
            Match m = Regex.Match(page.Html, @"name=""([^""]+_cs_\d+)"" type=""checkbox"" /><a [^>]*>" + Regex.Escape(groupName) + "</a>");
            Assert.True(m.Success, "no tree node " + groupName);
            return m.Groups[1].Value;
        }

        /// <summary>
        /// The user's print logs, oldest first.
        /// </summary>
        private static List<PrintLogsEntity> Logs(UsersEntity user)
        {
            return PrintLogsBLL.GetPrintLogs(new List<PrintControl.Common.DataStructure.Param>
            {
                new PrintControl.Common.DataStructure.Param { Name = "Pu_UserID", Value = user.UserID }
            }).OrderBy(l => l.JobID).ToList();
        }

        private static void SingleGroupMode()
        {
            OptionBLL.SaveMultipleGroup(false);
        }

        /// <summary>
        /// A role administrator of group A (user with Uda03 "A", password lr13pw) who may view the
        /// group, the device's printer and the reports, logged in.
        /// </summary>
        private static SiteClient RoleAdmin(Data d)
        {
            UsersEntity admin = UsersBLL.GetUserByID(UsersBLL.SaveUser(d.GroupA, Unique("lr13adm"), string.Empty, string.Empty));
            admin.Uda03 = "A";
            admin.UserPassword = "lr13pw";
            UsersBLL.UpdateUser(admin);
            var role = new RoleInfoEntity { RoleName = Unique("lr13role"), RoleDescr = string.Empty, RoleLevel = 1 };
            Dal.SaveEntity(role);
            Dal.SaveEntity(new AdminsRoleEntity { AdminName = admin.UserName, RoleID = role.RoleID });
            Func<string, int, string, RoleRightsEntity> right = (type, id, detail) => new RoleRightsEntity
            {
                RoleRightsid = Guid.NewGuid().ToString("N").ToUpper(), Roleid = role.RoleID, RightsType = type, Rightsid = id, RightsParentid = 0, RightsDetail = detail
            };
            OptionBLL.UpdateRoleRights(new List<RoleRightsEntity>
            {
                right("G", d.GroupA.GroupID, "V"), right("P", d.Device.PrinterID, "V"), right("S", d.Server.ServerID, "V"), right("R", 0, "V")
            }, role.RoleID);
            var client = new SiteClient();
            Assert.Equal("/Home/Welcome.aspx", client.LogIn(admin.UserName, "lr13pw").Path);
            return client;
        }

        /// <summary>
        /// A job the print-server agent reports for user H (or the given user) on the audit printer
        /// (or the given one), checked the way the data server does; it waits in the manual audit
        /// queue (or the given one). With pages above 0 its content (a TIFF of that many pages) is
        /// on the agent.
        /// </summary>
        private static JobDetail HoldJob(Data d, int pages, UsersEntity user = null, PrintersEntity printer = null, string queue = "A")
        {
            var job = new JobDetail
            {
                PrintServerName = d.Server.ServerName, PrinterName = (printer ?? d.AuditPrinter).PrinterName, UserName = (user ?? d.H).UserName,
                HostName = "pc1", DocName = Unique("lr13doc") + ".pdf", JobID = Guid.NewGuid().ToString("N"), JobIDWindows = 7,
                JobType = "P", DataType = "RAW", DriverType = string.Empty, Pages = 5, ColorPages = 2, Copies = 1,
                Duplex = (int)DuplexType.Simplex, PageSize = "A4", SubmitTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
                TotalSize = 1000, AccountSettings = string.Empty
            };
            string serverName, status, desc;
            int portUService, lpdServer, portCService;
            Assert.Equal("NA", CommonBLL.CheckJobDetail(job, out serverName, out portUService, out lpdServer, out portCService, out desc, out status));
            Assert.Equal(queue, PrintQueueBLL.GetPrintQueueByID(job.JobID).QUEUE_STATUS);
            if (pages > 0)
            {
                File.WriteAllBytes(Path.Combine(AgentFiles("Content"), job.JobID + "$.tiff"), Tiff(pages));
            }
            return job;
        }

        /// <summary>
        /// Selects the held job on the Audit page and accepts it; returns its print log.
        /// </summary>
        private static PrintLogsEntity Accept(SiteClient client, JobDetail job)
        {
            SitePage page = client.PostBack(Select(client, job), "btnAcceptAll");
            Assert.DoesNotContain(job.DocName, page.Html);
            Assert.Null(PrintQueueBLL.GetPrintQueueByID(job.JobID));
            return PrintLogsBLL.GetPrintLogs(new List<PrintControl.Common.DataStructure.Param>
            {
                new PrintControl.Common.DataStructure.Param { Name = "Pu_Document", Value = job.DocName }
            }).Single();
        }

        /// <summary>
        /// Lists the held jobs of the job's user on the Audit page and ticks the job's row (its
        /// check box posts back).
        /// </summary>
        private static SitePage Select(SiteClient client, JobDetail job)
        {
            SitePage page = client.PostBack(client.Get("Log/Audit.aspx"), "btnSearch", new Dictionary<string, string> { { "txtUser", job.UserName } });
            string box = RowControl(page, job.DocName, "chkSelect");
            return client.PostBackEvent(page, box, new Dictionary<string, string> { { box, "on" } });
        }

        /// <summary>
        /// The name (from the grid on) of the control in the grid row that contains the text.
        /// </summary>
        private static string RowControl(SitePage page, string text, string controlId)
        {
            Match row = Regex.Matches(page.Html, @"<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>().First(r => r.Value.Contains(text));
            Match name = Regex.Match(row.Value, @"name=""[^""]*\$(\w+\$ctl\d+\$" + controlId + @")""");
            Assert.True(name.Success, "no " + controlId + " in the row of " + text);
            return name.Groups[1].Value;
        }

        /// <summary>
        /// A folder of the print-server agent stand-in (run/agent-files/...), where the print
        /// server keeps a job's content and spool files.
        /// </summary>
        private static string AgentFiles(string type)
        {
            string dir = Path.Combine(Utility.GetInstallPath(), "agent-files", type);
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// An uncompressed RGB TIFF of 8 x 8 pixels per page, each page a directory of its own.
        /// </summary>
        private static byte[] Tiff(int pages)
        {
            var stream = new MemoryStream();
            var w = new BinaryWriter(stream);
            w.Write(new byte[] { 0x49, 0x49, 42, 0 });
            w.Write(8);
            for (int page = 0; page < pages; page++)
            {
                int bits = (int)stream.Position + 2 + 9 * 12 + 4;
                int pixels = bits + 6;
                w.Write((short)9);
                foreach (int[] tag in new[]
                {
                    new[] { 256, 3, 1, 8 }, new[] { 257, 3, 1, 8 }, new[] { 258, 3, 3, bits }, new[] { 259, 3, 1, 1 }, new[] { 262, 3, 1, 2 },
                    new[] { 273, 4, 1, pixels }, new[] { 277, 3, 1, 3 }, new[] { 278, 3, 1, 8 }, new[] { 279, 4, 1, 192 }
                })
                {
                    w.Write((short)tag[0]);
                    w.Write((short)tag[1]);
                    w.Write(tag[2]);
                    w.Write(tag[3]);
                }
                w.Write(page == pages - 1 ? 0 : pixels + 192);
                w.Write(new short[] { 8, 8, 8 }.SelectMany(BitConverter.GetBytes).ToArray());
                w.Write(Enumerable.Repeat((byte)(page * 60), 192).ToArray());
            }
            return stream.ToArray();
        }

        /// <summary>
        /// The text of the control with this server ID.
        /// </summary>
        private static string Text(SitePage page, string id)
        {
            Match m = Regex.Match(page.Html, @"<(\w+)[^>]*id=""(?:[^""]*_)?" + id + @"""[^>]*>(.*?)</\1>", RegexOptions.Singleline);
            Assert.True(m.Success, "no " + id + " in " + page.Url);
            return WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "<[^>]+>", string.Empty)).Trim();
        }

        /// <summary>
        /// A page text from App_GlobalResources, as the site shows it.
        /// </summary>
        private static string Text(string resource, string key)
        {
            string resx = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../008_PrintControlWeb/src/App_GlobalResources", resource + ".resx"));
            return WebUtility.HtmlDecode(Regex.Match(resx, @"<data name=""" + key + @"""[^>]*>\s*<value>(.*?)</value>", RegexOptions.Singleline).Groups[1].Value);
        }

        private static List<string> Alerts(SitePage page)
        {
            return Regex.Matches(page.Html, @"alert\('(.*?)'\)").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        /// <summary>
        /// Every row of cells (td) in an HTML text, as an exported file holds them.
        /// </summary>
        private static List<List<string>> TableRows(string html)
        {
            return Regex.Matches(html, @"<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline | RegexOptions.IgnoreCase).Cast<Match>()
                .Select(r => Regex.Matches(r.Groups[1].Value, @"<td[^>]*>(.*?)</td>", RegexOptions.Singleline | RegexOptions.IgnoreCase).Cast<Match>()
                    .Select(c => WebUtility.HtmlDecode(Regex.Replace(c.Groups[1].Value, "<[^>]+>", string.Empty)).Trim()).ToList())
                .Where(r => r.Count > 0)
                .ToList();
        }

        /// <summary>
        /// A printer config charging 0.1 mono, 0.5 color and 0.05 paper per page.
        /// </summary>
        private static int NewFeeConfig()
        {
            int configID = ConfigsBLL.InsertConfig(new ConfigsEntity
            {
                ConfigName = Unique("lr13cfg"), ConfigType = "P", IsTemplate = "N", ConfigDesc = string.Empty,
                AddBy = string.Empty, AddDttm = DateTime.Now, AddIP = string.Empty
            });
            Dal.InsertEntity(new ConfigFeeEntity
            {
                ConfigID = configID, SimpMode = "Y", AdvMode = "N", FeePerPage = 0.05m, PrintGrayDefault = 0.1m,
                PrintColorDefault = 0.5m, DuplexDown = 0, DuplexDownType = "%"
            });
            return configID;
        }

        private static SiteClient Admin()
        {
            var client = new SiteClient();
            Assert.Equal("/Home/Welcome.aspx", client.LogIn("admin", string.Empty).Path);
            return client;
        }

        private static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 11);
        }

        /// <summary>
        /// The print server "127.0.0.1" the agent stand-in answers for (job port 8082, content 8100).
        /// </summary>
        private static ServersEntity NewServer()
        {
            var server = new ServersEntity
            {
                ServerName = "127.0.0.1", ServerIP = "127.0.0.1", IsMonitored = "Y", IsDeleted = "N", ConfigID = 1,
                AddDate = DateTime.Now, UpdateDate = DateTime.Now, Uda02 = "8082", Uda03 = "8081", Uda04 = "8100", Uda07 = "8083"
            };
            Dal.SaveEntity(server);
            return server;
        }

        private static PrintersEntity NewPrinter(ServersEntity server, string ip)
        {
            var printer = new PrintersEntity
            {
                ServerID = server.ServerID, PrinterName = Unique("lr13prn"), PrinterIP = ip, IsMonitored = "Y", IsDeleted = "N", ConfigID = 0,
                Color = "C", Uda03 = "N", IsVirtualPrinter = "N", IsAudit = "N", IsCardAudit = "N", IsFollowMe = "N", IsSaveImg = "Y", IsSaveRaw = "N",
                IsClientAudit = "N", AddDate = DateTime.Now, UpdateDate = DateTime.Now, BeginDate = DateTime.Now
            };
            Dal.SaveEntity(printer);
            return printer;
        }

        private static GroupsEntity NewGroup()
        {
            string name = Unique("lr13g");
            var group = new GroupsEntity
            {
                GroupName = name, GroupType = "USER", GroupDesc = string.Empty, IsDeleted = "N", ConfigID = 2, Uda01 = "0", Uda02 = name,
                IsAudit = "N", IsCardAudit = "N", IsFollowMe = "N", IsClientAudit = "N", AddDate = DateTime.Now, UpdateDate = DateTime.Now
            };
            Dal.SaveEntity(group);
            return group;
        }

        private static UsersEntity NewUser(GroupsEntity group)
        {
            UsersEntity user = UsersBLL.GetUserByID(UsersBLL.SaveUser(group, Unique("lr13u"), string.Empty, string.Empty));
            user.IsSaveImg = "Y";
            UsersBLL.UpdateUser(user);
            return user;
        }
    }
}
