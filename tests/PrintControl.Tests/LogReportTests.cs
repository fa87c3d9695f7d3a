using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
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
    public class LogReportTests : IClassFixture<BusinessTests.Start>
    {
        private static readonly ICommonDal Dal = new CommonDal();

        private static readonly object DataLock = new object();

        private static Data data;

        /// <summary>
        /// The rows every report reads, made once per run: two groups, three users, and their jobs
        /// of today sent by a device at 127.0.0.1.
        /// </summary>
        private class Data
        {
            public GroupsEntity GroupA;
            public GroupsEntity GroupB;
            public UsersEntity A1;
            public UsersEntity A2;
            public UsersEntity B1;
            public ServersEntity Server;
            public PrintersEntity Device;

            /// <summary>
            /// A printer of the agent's server that holds every job for the administrator (audit on,
            /// content saved), charging 0.1 mono, 0.5 color and 0.05 paper per page.
            /// </summary>
            public PrintersEntity AuditPrinter;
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
                d.A2.IsAudit = "Y";
                UsersBLL.UpdateUser(d.A2);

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
            page = client.PostBackEvent(page, "btnNext");
            Assert.Equal(2, Rows(page, "gvPrintLogs").Count);
            // Page 0 is a mistake the code turns into page 1.
            page = client.PostBack(page, "btnGo", new Dictionary<string, string> { { "txtPageIndex", "0" } });
            Assert.Equal(15, Rows(page, "gvPrintLogs").Count);

            // The export holds every row of the filter, not just the page.
            List<List<string>> file = TableRows(client.PostBack(page, "btnExport").Html);
            Assert.Equal(17, file.Count);
            Assert.Equal(Enumerable.Range(1, 17).Sum(), file.Sum(r => int.Parse(r[7])));
            Assert.All(file, r => Assert.Equal(user.UserName, r[0]));
        }

        [Fact]
        public void PrintLogReportAutologonLogsInAsAdminAfterTheCustomerCodeGate()
        {
            Data d = Shared();
            string code = OptionBLL.GetCustomerCode();
            try
            {
                // No session: the page logs in as admin with the empty password and comes back without
                // the flag.
                var anonymous = new SiteClient();
                SitePage page = anonymous.Get(Query("userID=" + d.A1.UserID) + "&isAutologon=true");
                Assert.DoesNotContain("isAutologon", page.Url.Query);
                Assert.Equal(3, Rows(page, "gvPrintLogs").Count);
                Assert.Equal("/Home/Welcome.aspx", anonymous.Get("Default.aspx").Path);

                // Customer code D (written by ClientService/Service.aspx) stops the log-in with an alert.
                new SiteClient().Get("ClientService/Service.aspx?msg=D");
                page = Admin().Get(Query("userID=" + d.A1.UserID) + "&isAutologon=true");
                Assert.Contains("isAutologon", page.Url.Query);
                Assert.Contains(Text("Common", "Msg_LisenceError"), Alerts(page));
            }
            finally
            {
                OptionBLL.SaveCustomerCode(code);
            }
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
            Assert.Empty(Rows(page, "gvSysLog"));
        }

        [Fact]
        public void AuditAcceptsOneHeldJobAndDeniesAnotherWithANote()
        {
            Data d = Shared();
            JobDetail accepted = HoldJob(d, 2);
            JobDetail denied = HoldJob(d, 0);
            SiteClient client = Admin();

            SitePage page = client.Get("Log/Audit.aspx");
            Assert.Contains(accepted.DocName, page.Html);
            Assert.Contains(denied.DocName, page.Html);
            // Accept with nothing selected is a mistake that changes nothing.
            page = client.PostBack(page, "btnAcceptAll");
            Assert.NotNull(PrintQueueBLL.GetPrintQueueByID(accepted.JobID));

            PrintLogsEntity log = Accept(client, accepted);
            Assert.Equal(new[] { "P", "admin", d.A2.UserName }, new[] { log.Status, log.AuditBy, log.User });
            Assert.Equal(1.55m, log.TotalCost);

            page = client.Get("Log/Audit.aspx");
            page = Select(client, page, denied.DocName);
            page = client.PostBack(page, "btnDeny", new Dictionary<string, string> { { "txtAuditNote", "lr13 not now" } });
            Assert.DoesNotContain(denied.DocName, page.Html);
            Assert.Null(PrintQueueBLL.GetPrintQueueByID(denied.JobID));
            PrintLogsEntity deniedLog = PrintLogsBLL.GetPrintLogs(new List<PrintControl.Common.DataStructure.Param>
            {
                new PrintControl.Common.DataStructure.Param { Name = "Pu_Document", Value = denied.DocName }
            }).Single();
            Assert.Equal("D", deniedLog.Status);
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
            Assert.Contains("PrintImage", page.Html);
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
            Assert.Equal(d.A2.UserName, Text(page, "lblUser"));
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
            UsersEntity user = NewUser(d.GroupA);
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

        private static string Query(string filter, string status = "P,D", string jobType = "P,C,S,F")
        {
            string today = DateTime.Today.ToString("yyyy/MM/dd");
            return "Report/PrintLogReport.aspx?startDate=" + today + "&endDate=" + Uri.EscapeDataString(today + " 23:59:59") + "&status=" + status + "&jobType=" + jobType + "&" + filter;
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
        /// A job the print-server agent reports for user A2 (or the given user) on the audit
        /// printer, checked the way the data server does; it waits in the manual audit queue. With
        /// pages above 0 its content (a TIFF of that many pages) is on the agent.
        /// </summary>
        private static JobDetail HoldJob(Data d, int pages, UsersEntity user = null)
        {
            var job = new JobDetail
            {
                PrintServerName = d.Server.ServerName, PrinterName = d.AuditPrinter.PrinterName, UserName = (user ?? d.A2).UserName,
                HostName = "pc1", DocName = Unique("lr13doc") + ".pdf", JobID = Guid.NewGuid().ToString("N"), JobIDWindows = 7,
                JobType = "P", DataType = "RAW", DriverType = string.Empty, Pages = 5, ColorPages = 2, Copies = 1,
                Duplex = (int)DuplexType.Simplex, PageSize = "A4", SubmitTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
                TotalSize = 1000, AccountSettings = string.Empty
            };
            string serverName, status, desc;
            int portUService, lpdServer, portCService;
            Assert.Equal("NA", CommonBLL.CheckJobDetail(job, out serverName, out portUService, out lpdServer, out portCService, out desc, out status));
            Assert.Equal("A", PrintQueueBLL.GetPrintQueueByID(job.JobID).QUEUE_STATUS);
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
            SitePage page = Select(client, client.Get("Log/Audit.aspx"), job.DocName);
            page = client.PostBack(page, "btnAcceptAll");
            Assert.DoesNotContain(job.DocName, page.Html);
            Assert.Null(PrintQueueBLL.GetPrintQueueByID(job.JobID));
            return PrintLogsBLL.GetPrintLogs(new List<PrintControl.Common.DataStructure.Param>
            {
                new PrintControl.Common.DataStructure.Param { Name = "Pu_Document", Value = job.DocName }
            }).Single();
        }

        /// <summary>
        /// Ticks the row of the Audit grid that shows the text (its check box posts back).
        /// </summary>
        private static SitePage Select(SiteClient client, SitePage page, string text)
        {
            string box = RowControl(page, text, "chkSelect");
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
