/*
 * Drives the end-user portal pages over HTTP as a logged-in plain user and checks what they render
 * against the database and files the site writes. Each test opens a Portal, in which the admin
 * creates a group and two users and the first user logs in. Data is seeded either as device job
 * reports through Report or as held queue rows through Rows. The HTML is then read with regular
 * expressions (QueueType, QueueIds, Text) and forms are posted back. Name and Job build unique
 * document names and job report elements, and the reprint test restores the option it changes in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;
using Xunit;

namespace PrintControl.Tests
{
    /// <summary>
    /// The end-user portal (UserEntrance) over HTTP against the site ./start.sh started, logged in
    /// through Default.aspx as a plain user added on the admin's User/UserAdd page. Printed jobs come
    /// from the devices' job reports (Service/Service.asmx SendJobReport), held jobs from the job check
    /// the print-server agent calls (CommonBLL.CheckJobDetail).
    /// </summary>
    public class UserPortalTests : IClassFixture<BusinessTests.Start>
    {
        /// <summary>
        /// Every user created here gets this password; the ChangePwd test compares the stored value
        /// with it before a successful change.
        /// </summary>
        private const string Password = "u16pw";

        [Fact]
        public void PrintedJobListsTheUsersOwnJobsOfTheCheckedTypes()
        {
            Portal p = Portal.Open();
            string print = Name("u16p"), copy = Name("u16c"), others = Name("u16o");
            // Ann reports one print and one copy job and Ben reports one print job, so the list
            // must show exactly Ann's two.
            Report(p.Ann, Job(print, "PRINT"), Job(copy, "COPY"));
            Report(p.Ben, Job(others, "PRINT"));

            SitePage page = p.Client.Get("UserEntrance/PrintedJob.aspx");
            Assert.Contains(print, page.Html);
            Assert.Contains(copy, page.Html);
            Assert.DoesNotContain(others, page.Html);

            // After this post with chkJobType$0 set to null, the print job disappears while the
            // copy job stays, so the first checkbox filters PRINT jobs.
            page = p.Client.PostBack(page, "btnSearch", new Dictionary<string, string> { { "chkJobType$0", null } });
            Assert.DoesNotContain(print, page.Html);
            Assert.Contains(copy, page.Html);
        }

        [Fact]
        public void RePrintSendsTheJobToThePrintServerAgent()
        {
            Portal p = Portal.Open();
            string scanned = Name("u16r");
            // A file named after the job is uploaded before the copy job is reported.
            Calls.Upload("Service/GetPdfFile.aspx", scanned + ".pdf", Encoding.ASCII.GetBytes("%PDF-1.4 u16"));
            Report(p.Ann, Job(scanned, "COPY"));
            // The log row is read here so its ImgFileName and PrinterName can be matched against
            // what the agent later receives.
            PrintLogsEntity log = PrintLogsBLL.GetPrintLogByDocumentName(scanned);
            bool enabled = OptionBLL.EnableRePrint();
            // The current setting is kept in enabled and written back in finally, so a failing
            // postback still leaves the option as it was.
            OptionBLL.SaveRePrint(true);
            try
            {
                SitePage page = p.Client.Get("UserEntrance/PrintedJob.aspx");
                p.Client.PostBack(page, "ImageButton1");
            }
            finally
            {
                OptionBLL.SaveRePrint(enabled);
            }

            // Contains needs the exact key order and quoting of the message, ImgFileName then
            // MsgType then PrinterName.
            Assert.Contains("\"ImgFileName\":\"" + log.ImgFileName + "\",\"MsgType\":\"Reprint\",\"PrinterName\":\"" + log.PrinterName + "\"", AgentLog());
        }

        [Fact]
        public void PrintingJobListsTheUsersHeldJobsAndDeniesTheCheckedOnes()
        {
            Portal p = Portal.Open();
            // The third flag turns on follow-me for both users, which the page then reports as the
            // FollowMe queue type.
            Rows.Flags(p.Ann, "N", "N", "Y");
            Rows.Flags(p.Ben, "N", "N", "Y");
            PrintersEntity printer = Rows.NewPrinter("u16_fm", isFollowMe: "Y");
            // Two held jobs for Ann and one for Ben, so the list can be checked for holding only
            // Ann's rows.
            string first = Rows.Hold(printer, p.Ann, "u16 first held"), second = Rows.Hold(printer, p.Ann, "u16 second held");
            Rows.Hold(printer, p.Ben, "u16 not anns");

            SitePage page = p.Client.Get("UserEntrance/PrintingJob.aspx");
            Assert.Equal("FollowMe", QueueType(page));
            // Both sides are sorted because the page's row order is not asserted.
            Assert.Equal(new[] { first, second }.OrderBy(q => q), QueueIds(page).OrderBy(q => q));
            Assert.DoesNotContain("u16 not anns", page.Html);

            // Nothing checked: nothing denied.
            page = p.Client.PostBack(page, "btnDenyAll");
            Assert.Equal(2, QueueIds(page).Count);

            // The test expects the posted chkSelect value to mark the first row, the one whose id
            // is kept in denied.
            string denied = QueueIds(page)[0];
            page = p.Client.PostBack(page, "btnDenyAll", new Dictionary<string, string> { { "chkSelect", "on" } });
            // The denied job's queue row must be gone from the database, not just hidden from the
            // page.
            Assert.Null(PrintQueueBLL.GetPrintQueueByID(denied));
            // Filtering the fixed pair leaves the one id that was not denied, which must be the
            // only row still listed.
            Assert.Equal(new[] { first, second }.Where(q => q != denied), QueueIds(page));
        }

        [Fact]
        public void PrintingJobDownloadsTheHeldJobsContentFromThePrintServerAgent()
        {
            Portal p = Portal.Open();
            // Only the first flag is set, and the page reports the Manual queue type for it.
            Rows.Flags(p.Ann, "Y", "N", "N");
            PrintersEntity printer = Rows.NewPrinter("u16_au", isAudit: "Y");
            string held = Rows.Hold(printer, p.Ann, "u16 with content");
            // The content file is named after the queue id with "$.tiff" appended, inside
            // agent-files/Content under the install path.
            string folder = Utility.GetInstallPath() + "/agent-files/Content/";
            Directory.CreateDirectory(folder);
            File.WriteAllText(folder + held + "$.tiff", "II*u16 content");

            SitePage page = p.Client.Get("UserEntrance/PrintingJob.aspx");
            Assert.Equal("Manual", QueueType(page));
            // The postback returns the file's bytes as the response body, so Html holds the raw
            // content.
            SitePage content = p.Client.PostBack(page, "anchorContent");
            Assert.Equal("II*u16 content", content.Html);

            File.Delete(folder + held + "$.tiff");
            // The same original page is posted again after the file is deleted, and this time the
            // response is an alert.
            page = p.Client.PostBack(page, "anchorContent");
            Assert.Contains("alert('The content was not found.');", page.Html);
        }

        [Fact]
        public void QueueTypeIsTheUsersOwnSettingElseTheGroups()
        {
            SiteClient admin = Rows.Admin();
            // Each call builds a fresh group and user with the given flags, logs that user in and
            // returns the checked queue type on PrintingJob.aspx.
            Func<string[], string[], string> typeOf = (userFlags, groupFlags) =>
            {
                GroupsEntity group = Rows.NewGroup(admin, "u16_g", groupFlags[0], groupFlags[1], groupFlags[2], groupFlags[3]);
                UsersEntity user = Rows.Flags(Rows.NewUser(admin, group, "u16_q", Password), userFlags[0], userFlags[1], userFlags[2], userFlags[3]);
                var client = new SiteClient();
                client.LogIn(user.UserName, Password);
                return QueueType(client.Get("UserEntrance/PrintingJob.aspx"));
            };
            // Flags in the order audit, card audit, follow me, client audit; A takes the group's.
            string[] inherit = { "A", "A", "A", "A" }, none = { "N", "N", "N", "N" };

            // The user's own follow-me Y wins even though the group has every flag off.
            Assert.Equal("FollowMe", typeOf(new[] { "N", "N", "Y", "N" }, none));
            // With every flag inherited and all of them on, FollowMe is chosen ahead of the other
            // types.
            Assert.Equal("FollowMe", typeOf(inherit, new[] { "Y", "Y", "Y", "Y" }));
            // With follow-me off but both audits and client audit on, Client is chosen.
            Assert.Equal("Client", typeOf(inherit, new[] { "Y", "Y", "N", "Y" }));
            // The user's own N for follow-me overrides the group's Y, and the group's audit flag
            // then gives Manual.
            Assert.Equal("Manual", typeOf(new[] { "A", "A", "N", "A" }, new[] { "Y", "N", "Y", "N" }));
            // Card audit alone gives Card.
            Assert.Equal("Card", typeOf(inherit, new[] { "N", "Y", "N", "N" }));
            // With no flag set anywhere the type still comes out as Manual.
            Assert.Equal("Manual", typeOf(none, none));
        }

        [Fact]
        public void PrintLogsShowsTheUsersTotalsAndOwnRecords()
        {
            Portal p = Portal.Open();
            string print = Name("u16l"), others = Name("u16o");
            Report(p.Ann, Job(print, "PRINT", 3));
            Report(p.Ben, Job(others, "PRINT"));

            SitePage page = p.Client.Get("UserEntrance/PrintLogs.aspx");
            Assert.Equal(p.Ann.UserName, Text(page, "lblUserName"));
            // One job of three pages renders as "1.0000" and "3.0000", so the totals are shown
            // with four decimals.
            Assert.Equal("1.0000", Text(page, "lblTotalJobs"));
            Assert.Equal("3.0000", Text(page, "lblTotalPages"));

            // The list runs from the start date's to the end date's midnight: today's records show up to tomorrow.
            string tomorrow = DateTime.Today.AddDays(1).ToString("d", CultureInfo.GetCultureInfo("en-US"));
            // The end date is posted in en-US short form, for example 3/7/2025 style
            // month/day/year.
            page = p.Client.PostBack(page, "btnSearch", new Dictionary<string, string> { { "txtEnd", tomorrow } });
            Assert.Contains(print, page.Html);
            Assert.DoesNotContain(others, page.Html);
        }

        [Fact]
        public void PrintLogDetailShowsTheJob()
        {
            Portal p = Portal.Open();
            string print = Name("u16d");
            Report(p.Ann, Job(print, "PRINT", 5));
            PrintLogsEntity log = PrintLogsBLL.GetPrintLogByDocumentName(print);

            SitePage page = p.Client.Get("UserEntrance/PrintLogDetail.aspx?jobID=" + log.JobID);

            // The five-page COMPLETE MONO job shows as "5", "Printed" and "Mono".
            Assert.Equal(new[] { log.JobID.ToString(), p.Ann.UserName, print, log.PrinterName, "5", "Printed", "Mono" },
                new[] { "lblJobID", "lblUser", "lblDocument", "lblPrinter", "lblPages", "lblStatus", "lblColor" }.Select(id => Text(page, id)));
            // No content stored: the downloads are disabled (rendered without a link).
            Assert.Matches("<a id=\"[^\"]*lbtnDownloadSpl\" class=\"aspNetDisabled\">", page.Html);
        }

        [Fact]
        public void AgentsAddsAnAgentThatThenSeesTheUserAndRemovesIt()
        {
            Portal p = Portal.Open();
            SitePage page = p.Client.Get("UserEntrance/Agents.aspx");

            // An unknown name gives an error message and adds no agent row for Ann.
            page = p.Client.PostBack(page, "btnSubmit", new Dictionary<string, string> { { "txtAgent", Name("u16_nobody") } });
            Assert.Contains("The user does not exist.", page.Html);
            Assert.Empty(UserAgentsBLL.GetAllUserAgentsDatasByUserId(p.Ann.UserID));

            page = p.Client.PostBack(page, "btnSubmit", new Dictionary<string, string> { { "txtAgent", p.Ben.UserName } });
            // Adding Ben leaves exactly one agent row for Ann, holding Ben's user id.
            Assert.Equal(new[] { p.Ben.UserID }, UserAgentsBLL.GetAllUserAgentsDatasByUserId(p.Ann.UserID).Select(a => a.AgentUserId));
            Assert.Contains(p.Ben.UserName, page.Html);

            var ben = new SiteClient();
            ben.LogIn(p.Ben.UserName, Password);
            // The agent relation is visible from the other side: Ben's page lists Ann.
            Assert.Contains(p.Ann.UserName, ben.Get("UserEntrance/Agents.aspx").Html);

            // Raises the grid's DeleteAgent command for row 0, the only agent row.
            page = p.Client.PostBackEvent(page, "gvAgent", argument: "DeleteAgent$0");
            Assert.Empty(UserAgentsBLL.GetAllUserAgentsDatasByUserId(p.Ann.UserID));
        }

        [Fact]
        public void ChangePwdChangesThePasswordTheUserThenLogsInWith()
        {
            Portal p = Portal.Open();
            SitePage page = p.Client.Get("UserEntrance/ChangePwd.aspx");

            // Only the first field is sent, so the passwords do not match and the stored password
            // stays as it was.
            page = p.Client.PostBack(page, "btnSubmit", new Dictionary<string, string> { { "txtPassword", "u16new" } });
            Assert.Contains("alert('The two passwords do not match.');", page.Html);
            Assert.Equal(Password, UsersBLL.GetUserByID(p.Ann.UserID).UserPassword);

            page = p.Client.PostBack(page, "btnSubmit", new Dictionary<string, string> { { "txtPassword", "u16new" }, { "txtConfirmPassword", "u16new" } });
            // A matching pair saves the password and the response lands on PrintingJob.aspx.
            Assert.Equal("/UserEntrance/PrintingJob.aspx", page.Path);
            // The old password now fails and stays on Default.aspx, while the new one reaches
            // PrintedJob.aspx.
            Assert.Equal("/Default.aspx", new SiteClient().LogIn(p.Ann.UserName, Password).Path);
            Assert.Equal("/UserEntrance/PrintedJob.aspx", new SiteClient().LogIn(p.Ann.UserName, "u16new").Path);
        }

        /// <summary>
        /// Two users of a new group, added by the admin; the first is logged in.
        /// </summary>
        private sealed class Portal
        {
            public UsersEntity Ann;
            public UsersEntity Ben;
            public SiteClient Client;

            public static Portal Open()
            {
                SiteClient admin = Rows.Admin();
                GroupsEntity group = Rows.NewGroup(admin, "u16_g");
                var portal = new Portal
                {
                    Ann = Rows.NewUser(admin, group, "u16_a", Password),
                    Ben = Rows.NewUser(admin, group, "u16_b", Password),
                    Client = new SiteClient()
                };
                // A plain user's successful login lands on PrintedJob.aspx; asserting it here
                // stops a test from running with a failed login.
                Assert.Equal("/UserEntrance/PrintedJob.aspx", portal.Client.LogIn(portal.Ann.UserName, Password).Path);
                return portal;
            }
        }

        /// <summary>
        /// A document name of 15 characters, as a device's job name needs at least that many.
        /// </summary>
        private static string Name(string prefix)
        {
            // For example "u16p" plus 32 hex digits is cut to 15 characters: the 4-character
            // prefix and 11 hex digits, which keep names distinct between runs.
            return (prefix + Guid.NewGuid().ToString("N")).Substring(0, 15);
        }

        private static XElement Job(string name, string type, int pages = 2)
        {
            // UserId is left empty for Report to fill in; JobId and QueueId are the same for every
            // job built here, and PrintTime uses the yyyy/MM/dd HH:mm:ss form.
            return new XElement("Job",
                new XElement("JobId", "7"), new XElement("QueueId", "1"), new XElement("JobName", name), new XElement("UserId", string.Empty),
                new XElement("PrintTime", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")), new XElement("JobType", type), new XElement("Sets", 1),
                new XElement("Status", "COMPLETE"),
                new XElement("Page", new XElement("PageSize", new XElement("Size", "A4"), new XElement("Color", "MONO"), new XElement("Pages", pages))),
                new XElement("EcoPrint", "0"), new XElement("Duplex", "0"), new XElement("ProjectId", "-1"));
        }

        /// <summary>
        /// The calling device (the printer whose IP is 127.0.0.1) reports the user's jobs.
        /// </summary>
        private static void Report(UsersEntity user, params XElement[] jobs)
        {
            Rows.Device();
            foreach (XElement job in jobs)
            {
                // The passed elements themselves are changed, so a job element carries the last
                // user it was reported for.
                job.Element("UserId").Value = user.UserID.ToString();
            }
            // The jobs are wrapped in one JobReport element and sent as the jobReport string
            // parameter; "0" is the only result accepted.
            Assert.Equal("0", Calls.Soap("SendJobReport", "jobReport", new XElement("JobReport", jobs).ToString()));
        }

        private static string QueueType(SitePage page)
        {
            // Single throws unless exactly one rbtListQueueType radio on the page is checked.
            Match radio = Regex.Matches(page.Html, "<input[^>]*rbtListQueueType[^>]*>").Cast<Match>().Single(m => m.Value.Contains("checked"));
            return Regex.Match(radio.Value, "value=\"([^\"]*)\"").Groups[1].Value;
        }

        private static List<string> QueueIds(SitePage page)
        {
            // Reads the value attribute of each input whose attribute ends in $hfQueueId, in page
            // order.
            return Regex.Matches(page.Html, "<input[^>]*\\$hfQueueId\"[^>]*value=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        private static string Text(SitePage page, string id)
        {
            // The id may carry a naming-container prefix ending in an underscore; the assert names
            // the missing id when no span matches.
            Match m = Regex.Match(page.Html, "<span id=\"(?:[^\"]*_)?" + id + "\"[^>]*>([^<]*)</span>");
            Assert.True(m.Success, "no " + id);
            // Entities such as &amp; are decoded so values compare with the plain strings in the
            // database.
            return WebUtility.HtmlDecode(m.Groups[1].Value);
        }

        /// <summary>
        /// What the print-server agent stand-in was sent (its log under the install path).
        /// </summary>
        internal static string AgentLog()
        {
            // FileShare.ReadWrite lets the log be read while another process may still hold it
            // open for writing.
            using (var stream = new FileStream(Utility.GetInstallPath() + "/logs/standin-agent.log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
