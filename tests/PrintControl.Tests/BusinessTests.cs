/*
 * Runs the site's business rules against the database named in the system INI and checks their
 * results: fees and duplex discounts, quota and overdraft, time and function bans, audit routing
 * by printer, group and user flags, keyword audit and denial, the group report, role rights, and
 * admin passwords. xUnit builds the Start fixture once for the class before any test runs, so
 * SessionFactory is set up before any BLL or DAL call. Each test builds its rows through the
 * helpers at the bottom (server, printer, group, user, config, job), names them with Unique, and
 * then asserts what CommonBLL.CheckJobDetail, CostBLL or the other BLL classes return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using PrintControl.BO;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Common.DataStructure;
using PrintControl.Dal;
using PrintControl.Entity;
using Xunit;

namespace PrintControl.Tests
{
    /// <summary>
    /// The business rules the jobs rest on (fees, quota, audit routing, rights, admin passwords),
    /// called in 004 after the start-up code the site runs, on the database in the system INI.
    /// Each test makes its own rows, named uniquely.
    /// </summary>
    public class BusinessTests : IClassFixture<BusinessTests.Start>
    {
        /// <summary>
        /// What Global.asax's Application_Start does: the INI's DBType and InitBLL's connection
        /// string go to SessionFactory.
        /// </summary>
        public class Start
        {
            /// <summary>
            /// xUnit creates this once per test class through IClassFixture, so this set-up runs
            /// before the first test. Every later BLL and DAL call depends on the session factory
            /// configured here.
            /// </summary>
            public Start()
            {
                string configFolder;
                // The out folder is required by the call's signature; only the INI path is used.
                string iniPath = Utility.GetSysConfigPath(out configFolder);
                string dbType = new IniHelper(iniPath).IniReadValue("Database", "DBType");
                SessionFactory.Init(dbType, InitBLL.InitDalFactory());
            }
        }

        /// <summary>
        /// Shared by all tests and helpers for rows that have no BLL insert method of their own,
        /// such as fee, quota, role and admin rows.
        /// </summary>
        private static readonly ICommonDal Dal = new CommonDal();

        [Fact]
        public void FeeIsChargedPerPageAndDuplexTakesItsPercentageOff()
        {
            // Server and printer are new for each test, so fee lookups only see the config made
            // here.
            ServersEntity server = NewServer();
            PrintersEntity printer = NewPrinter(server, NewFeeConfig("%", 20));
            decimal mono, color, paper;

            // 3 mono x 0.1 + 2 color x 0.5 + 3 sheets x 0.05, less 20 %.
            CostBLL.GetMonoColorPaperCost(printer, server, "A4", 2, 3, 1, "D", out mono, out color, out paper, "P");
            // Worked numbers: mono 3 x 0.1 = 0.3, less 20 % gives 0.24. Color 2 x 0.5 = 1.0 gives
            // 0.8. Paper for 3 sheets, 3 x 0.05 = 0.15, gives 0.12.
            Assert.Equal(new[] { 0.24m, 0.8m, 0.12m }, new[] { mono, color, paper });
            // Sum of the three parts: 0.24 + 0.8 + 0.12 = 1.16.
            Assert.Equal(1.16m, CostBLL.GetTotalCost(printer, server, "A4", 2, 3, 1, "D"));
            // One-sided: 5 sheets, nothing off.
            Assert.Equal(1.55m, CostBLL.GetTotalCost(printer, server, "A4", 2, 3, 1, "S"));
        }

        [Fact]
        public void AdvancedFeeTakesThePaperTypeRowOrTheDefaultRow()
        {
            ServersEntity server = NewServer();
            // Passing an empty duplex reduction type means no percentage comes off duplex jobs
            // under this config.
            int configID = NewFeeConfig("", 20);
            ConfigFeeEntity fee = ConfigsBLL.GetConfigFeeByConfigID(configID);
            // Switches the config from simple to advanced mode, so costs come from the
            // per-paper-type rows inserted below instead of the defaults.
            fee.SimpMode = "N";
            fee.AdvMode = "Y";
            Dal.SaveEntity(fee);
            // A PaperTypeID of 0 is the fallback row used for any paper type that has no row of
            // its own.
            Dal.InsertEntity(new ConfigFeeItemEntity { ConfigID = configID, PaperTypeID = 0, PrintGrayFee = 0.2m, PageFee = 0.1m });
            Dal.InsertEntity(new ConfigFeeItemEntity { ConfigID = configID, PaperTypeID = OptionBLL.GetPaperTypeByName("A3").PaperTypeID, PrintGrayFee = 1m, PageFee = 0.5m });
            PrintersEntity printer = NewPrinter(server, configID);

            // A3 uses its own row: 2 mono pages x 1 plus 2 sheets x 0.5 gives 3.
            Assert.Equal(3m, CostBLL.GetTotalCost(printer, server, "A3", 0, 2, 1, "S"));
            // A4 has no row of its own; a duplex reduction that is not "%" leaves the cost as it is.
            Assert.Equal(0.5m, CostBLL.GetTotalCost(printer, server, "A4", 0, 2, 1, "D"));
        }

        [Fact]
        public void CostManagerRefusesAnUnknownJobType()
        {
            // "X" is not a job type CostManager knows, so it must throw instead of returning a
            // zero cost.
            Assert.Throws<ArgumentOutOfRangeException>(() =>
                CostManager.CreateCost("X", "S", 1, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, false));
        }

        [Fact]
        public void JobOverTheBalanceIsDeletedAndAllowedOverdraftLetsItPrint()
        {
            ServersEntity server = NewServer();
            // NewJob has 5 pages, 2 of them color, 1 copy, simplex: 3 x 0.1 + 2 x 0.5 + 5 x 0.05 =
            // 1.55.
            PrintersEntity printer = NewPrinter(server, NewFeeConfig("%", 20));
            UsersEntity user = NewUserWithBalance(1);

            string desc;
            // The job costs 1.55, the balance is 1.
            Assert.Equal("DEL", Check(NewJob(server, printer, user), out desc));
            Assert.Equal("InsufficientQuota", desc);

            // Changes the same quota row that NewUserWithBalance inserted. The balance is still 1,
            // so only AllowOver decides whether the second job passes.
            ConfigQuotaEntity quota = ConfigsBLL.GetConfigQuotaByConfigID(user.ConfigID);
            quota.AllowOver = "Y";
            Dal.SaveEntity(quota);
            // A new job is needed because the first one was already deleted.
            Assert.Equal("WP", Check(NewJob(server, printer, user), out desc));
            Assert.Equal("SUCCESS", desc);
        }

        [Fact]
        public void TwoJobsOfAUserAtOnceAreCheckedAgainstTheBalanceOneAfterTheOther()
        {
            ServersEntity server = NewServer();
            PrintersEntity printer = NewPrinter(server, NewFeeConfig("%", 20));
            UsersEntity user = NewUserWithBalance(2);

            // Each job costs 1.55: the balance of 2 pays for one of them, whichever comes first.
            var results = new string[2];
            // Both threads check jobs of the same user, so the balance check must be serialised.
            // If both jobs read the balance of 2 before either one is charged, both would be "WP".
            Thread[] checks = Enumerable.Range(0, 2).Select(i => new Thread(() =>
            {
                string desc;
                results[i] = Check(NewJob(server, printer, user), out desc);
            })).ToArray();
            Array.ForEach(checks, t => t.Start());
            Array.ForEach(checks, t => t.Join());
            // Sorted, because which thread wins is not fixed. After one 1.55 charge only 0.45 is
            // left, and the other job is deleted.
            Assert.Equal(new[] { "DEL", "WP" }, results.OrderBy(r => r).ToArray());
        }

        [Fact]
        public void JobInAnHourTheUsersTimeRuleBlocksIsDeleted()
        {
            ServersEntity server = NewServer();
            // Config 0 gives the printer no config of its own, so only the user's time rule can
            // block the job.
            PrintersEntity printer = NewPrinter(server, 0);
            UsersEntity user = NewUser(NewGroup("N", "N", "N"), "N", "N", "N");
            user.ConfigID = NewConfig("U");
            UsersBLL.UpdateUser(user);
            // NoPrintFlag "Y" turns on the time rule; the blocked hours come from the items
            // inserted below.
            ConfigsBLL.InsertConfigTime(new ConfigTimeEntity { ConfigID = user.ConfigID, NoPrintFlag = "Y" });
            // Today as PropTime's day list numbers it (Monday 1 .. Sunday 7): this hour and the next are blocked.
            ConfigTime today = new ConfigTime { Week = (((int)DateTime.Today.DayOfWeek + 6) % 7 + 1).ToString() };
            today.SetValue(DateTime.Now.Hour, "N");
            // The next hour is blocked as well, so the test still fails the job if the clock
            // passes the hour between here and the check. At 23 the modulo wraps the next hour to
            // 0.
            today.SetValue((DateTime.Now.Hour + 1) % 24, "N");
            ConfigsBLL.InsertConfigTimeItem(new List<ConfigTime> { today }, user.ConfigID);

            string desc;
            Assert.Equal("DEL", Check(NewJob(server, printer, user), out desc));
            Assert.Equal("OutOfTime", desc);
        }

        [Fact]
        public void MonoBanOnThePrinterStopsOnlyMonoJobs()
        {
            ServersEntity server = NewServer();
            int configID = NewConfig("P");
            // Every function is allowed except mono printing.
            ConfigsBLL.InsertConfigFunction(new ConfigFunctionEntity { ConfigID = configID, ColorCopy = "Y", MonoCopy = "Y", ColorPrint = "Y", MonoPrint = "N", Scan = "Y", Fax = "Y" });
            PrintersEntity printer = NewPrinter(server, configID);
            UsersEntity user = NewUser(NewGroup("N", "N", "N"), "N", "N", "N");
            string desc;

            // NewJob leaves Color unset; only this copy is marked as a color job.
            JobDetail colour = NewJob(server, printer, user);
            colour.Color = (int)ColorType.Color;
            Assert.Equal("WP", Check(colour, out desc));
            // The second job keeps NewJob's default color setting and is refused for a banned
            // function.
            Assert.Equal("DEL", Check(NewJob(server, printer, user), out desc));
            Assert.Equal("OutOfFunction", desc);
        }

        [Fact]
        public void AuditFlagsOfPrinterUserAndGroupRouteTheJob()
        {
            ServersEntity server = NewServer();
            PrintersEntity printer = NewPrinter(server, 0);
            printer.IsAudit = "Y";
            printer.IsCardAudit = "Y";
            printer.IsFollowMe = "N";
            // Saves the printer's audit flags to the database so the job check reads them.
            PrintersBLL.SavePrinterOnlyInDB(printer);
            // Audit inherited from the group, card audit inherited as "N", follow-me not on the printer.
            UsersEntity user = NewUser(NewGroup("Y", "N", "Y"), "A", "A", "Y");

            JobDetail job = NewJob(server, printer, user);
            string desc;
            Assert.Equal("NA", Check(job, out desc));
            // The job is held as "NA", and its queue row carries status "A", waiting for audit.
            Assert.Equal("A", PrintQueueBLL.GetPrintQueueByID(job.JobID).QUEUE_STATUS);
        }

        [Fact]
        public void KeywordsTheAgentFoundDecideAuditAndDenial()
        {
            ServersEntity server = NewServer();
            PrintersEntity printer = NewPrinter(server, 0);
            printer.IsAudit = "Y";
            // Finding an audit keyword sends the job to audit; finding a deny keyword deletes it.
            printer.KeywordAudit = "secret";
            printer.CtDenyKeywords = "forbidden";
            PrintersBLL.SavePrinterOnlyInDB(printer);
            UsersEntity user = NewUser(NewGroup("N", "N", "N"), "Y", "N", "N");
            string desc;

            JobDetail found = NewJob(server, printer, user);
            // The check uses the keyword flags set on the job, not the keyword strings themselves.
            found.FindKeyWord = (int)KeywordType.KeywordEnable;
            Assert.Equal("NA", Check(found, out desc));

            JobDetail denied = NewJob(server, printer, user);
            denied.FindFilterKeyWord = (int)KeywordType.KeywordEnable;
            Assert.Equal("DEL", Check(denied, out desc));
            Assert.Equal("FindFilterKeyWord", desc);
            // A denied job must leave no row in the print queue.
            Assert.Null(PrintQueueBLL.GetPrintQueueByID(denied.JobID));
        }

        [Fact]
        public void GroupReportWithoutSubgroupsOfAllGroupsCountsEachUserInTheirOwnGroupOnly()
        {
            ServersEntity server = NewServer();
            PrintersEntity printer = NewPrinter(server, 0);
            GroupsEntity parent = NewGroup("N", "N", "N");
            GroupsEntity child = NewGroup("N", "N", "N");
            // Uda01 holds the parent group's ID; root groups made by NewGroup have "0" there.
            child.Uda01 = parent.GroupID.ToString();
            Dal.SaveEntity(child);
            UsersEntity user = NewUser(child, "N", "N", "N");
            // The report window starts a second before the job, so only this test's job falls
            // inside it.
            DateTime start = DateTime.Now.AddSeconds(-1);
            string desc;
            Assert.Equal("WP", Check(NewJob(server, printer, user), out desc));

            List<string> logtypes;
            // "GroupWithOutSubGroup" totals each user under their own group only, without rolling
            // them up to parent groups.
            List<SummaryTypeGrouped> rows = ReportBLL.GetTypedSummary(start, DateTime.Now.AddMinutes(1), "GroupWithOutSubGroup", "page",
                new List<string> { "P" }, false, string.Empty, out logtypes, string.Empty);
            // Total equals NewJob's 5 pages, counted under the child group.
            Assert.Equal(5m, rows.Single(r => r.MainName == child.GroupName && r.SubName == user.UserName).Total);
            Assert.DoesNotContain(rows, r => r.MainName == parent.GroupName);
        }

        [Fact]
        public void RightsOfTheAdminsRolesGiveViewAndEdit()
        {
            ServersEntity server = NewServer();
            PrintersEntity printer = NewPrinter(server, 0);
            GroupsEntity group = NewGroup("N", "N", "N");
            UsersEntity admin = NewUser(NewGroup("N", "N", "N"), "N", "N", "N");
            var role = new RoleInfoEntity { RoleName = Unique("role"), RoleDescr = string.Empty, RoleLevel = 1 };
            Dal.SaveEntity(role);
            Dal.SaveEntity(new AdminsRoleEntity { AdminName = admin.UserName, RoleID = role.RoleID });
            // Right types: "G" group, "S" server, "P" printer and "A" audit, each with "E" for
            // edit or "V" for view. The audit right uses id 0.
            OptionBLL.UpdateRoleRights(new List<RoleRightsEntity>
            {
                Right(role, "G", group.GroupID, "E"),
                Right(role, "S", server.ServerID, "V"),
                Right(role, "P", printer.PrinterID, "V"),
                Right(role, "A", 0, "V")
            }, role.RoleID);

            RightsInfo rights = UsersBLL.GetRightsInfoByUser(admin);

            Assert.Contains(group.GroupID, rights.GroupEdit);
            Assert.Contains(server.ServerID, rights.ServerView);
            Assert.DoesNotContain(server.ServerID, rights.ServerEdit);
            Assert.Contains(printer.PrinterID, rights.PrinterView);
            Assert.DoesNotContain(printer.PrinterID, rights.PrinterEdit);
            // The group manager right is Edit because the role edits at least one group; Content
            // is null_Rights because the role has no right of that type.
            Assert.Equal(RightsDetail.Edit, rights.GroupManager);
            Assert.Equal(RightsDetail.view_Only, rights.Audit);
            Assert.Equal(RightsDetail.null_Rights, rights.Content);

            // A job in a group and on a printer the admin may see is listed, read-only.
            UsersEntity member = NewUser(group, "Y", "N", "N");
            PrintQueueEntity queued = NewQueue(server, printer, member, "A");
            bool editable;
            // The admin sees the member's queued job through the group and printer rights. Audit
            // is view-only, so editable is false.
            List<PrintQueueEntity> jobs = PrintQueueBLL.GetAuditPrintQueue(admin.UserName, out editable);
            Assert.Contains(queued.QUEUE_ID, jobs.Select(q => q.QUEUE_ID));
            Assert.False(editable);
        }

        [Fact]
        public void AdminPasswordIsASaltedMd5()
        {
            // Relies on an "admin" row already in the database that accepts an empty password.
            Assert.True(AdminsBLL.Validate("admin", string.Empty));

            string name = Unique("adm");
            Dal.InsertEntity(new AdminsEntity { AdminName = name, AdminPWD = string.Empty, RealName = name, IsAdmin = 1, LastLoginDttm = DateTime.Now });
            AdminsBLL.UpdatePassword(name, "s3cret");

            string stored = AdminsBLL.GetAdminsByName(name).AdminPWD;
            // Stored form: the first 5 characters are the salt, followed by the upper-case MD5 of
            // salt + password. The assert rebuilds the value from the stored salt and compares.
            Assert.Equal(stored.Substring(0, 5) + Utility.GetMD5(stored.Substring(0, 5) + "s3cret").ToUpper(), stored);
            Assert.True(AdminsBLL.Validate(name, "s3cret"));
            // Comparison is case-sensitive for the password.
            Assert.False(AdminsBLL.Validate(name, "S3CRET"));
            Assert.False(AdminsBLL.Validate(Unique("nobody"), "s3cret"));

            AdminsEntity disabled = AdminsBLL.GetAdminsByName(name);
            disabled.IsDisabled = 1;
            Dal.SaveEntity(disabled);
            // A disabled admin is refused even with the right password.
            Assert.False(AdminsBLL.Validate(name, "s3cret"));
        }

        private static string Check(JobDetail job, out string resultDesc)
        {
            string serverName, status;
            int portUService, lpdServer, portCService;
            // Only the returned status string and resultDesc are used by the tests; the other out
            // values are thrown away.
            return CommonBLL.CheckJobDetail(job, out serverName, out portUService, out lpdServer, out portCService, out resultDesc, out status);
        }

        private static string Unique(string prefix)
        {
            // 10 hex characters from a new GUID keep names of rows from different tests and runs
            // apart.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        private static int NewConfig(string type)
        {
            // Returns the new config's ID, which the fee, quota, time and function rows below
            // refer to.
            return ConfigsBLL.InsertConfig(new ConfigsEntity
            {
                ConfigName = Unique("cfg"), ConfigType = type, IsTemplate = "N", ConfigDesc = string.Empty,
                AddBy = string.Empty, AddDttm = DateTime.Now, AddIP = string.Empty
            });
        }

        /// <summary>
        /// A printer config charging 0.1 mono, 0.5 color and 0.05 paper per page.
        /// </summary>
        private static int NewFeeConfig(string duplexDownType, decimal duplexDown)
        {
            int configID = NewConfig("P");
            Dal.InsertEntity(new ConfigFeeEntity
            {
                ConfigID = configID, SimpMode = "Y", AdvMode = "N", FeePerPage = 0.05m, PrintGrayDefault = 0.1m,
                PrintColorDefault = 0.5m, DuplexDown = duplexDown, DuplexDownType = duplexDownType
            });
            return configID;
        }

        /// <summary>
        /// A monitored server on the server template config 1 (all allowed, no charge).
        /// </summary>
        private static ServersEntity NewServer()
        {
            // ServerIP and the Uda port strings are filled only because the server row needs them;
            // the job check finds the server by its name.
            var server = new ServersEntity
            {
                ServerName = Unique("srv"), ServerIP = "127.0.0.1", IsMonitored = "Y", IsDeleted = "N", ConfigID = 1,
                AddDate = DateTime.Now, UpdateDate = DateTime.Now, Uda02 = "8082", Uda03 = "8081", Uda07 = "8083"
            };
            Dal.SaveEntity(server);
            return server;
        }

        private static PrintersEntity NewPrinter(ServersEntity server, int configID)
        {
            // Every audit, follow-me and saving flag is "N", so a test only gets the routing it
            // turns on itself.
            var printer = new PrintersEntity
            {
                ServerID = server.ServerID, PrinterName = Unique("prn"), IsMonitored = "Y", IsDeleted = "N", ConfigID = configID,
                Color = "C", Uda03 = "N", IsVirtualPrinter = "N", IsAudit = "N", IsCardAudit = "N", IsFollowMe = "N", IsSaveImg = "N", IsSaveRaw = "N",
                IsClientAudit = "N", AddDate = DateTime.Now, UpdateDate = DateTime.Now, BeginDate = DateTime.Now
            };
            Dal.SaveEntity(printer);
            return printer;
        }

        /// <summary>
        /// A root group on the group template config 2 (unlimited quota).
        /// </summary>
        private static GroupsEntity NewGroup(string isAudit, string isCardAudit, string isFollowMe)
        {
            var group = new GroupsEntity
            {
                GroupName = Unique("grp"), GroupType = "USER", GroupDesc = string.Empty, IsDeleted = "N", ConfigID = 2, Uda01 = "0",
                IsAudit = isAudit, IsCardAudit = isCardAudit, IsFollowMe = isFollowMe, IsClientAudit = "N",
                AddDate = DateTime.Now, UpdateDate = DateTime.Now
            };
            Dal.SaveEntity(group);
            return group;
        }

        private static UsersEntity NewUser(GroupsEntity group, string isAudit, string isCardAudit, string isFollowMe)
        {
            // SaveUser returns the new user's ID; reloading the row gives an entity that
            // UpdateUser can save.
            UsersEntity user = UsersBLL.GetUserByID(UsersBLL.SaveUser(group, Unique("usr"), string.Empty, string.Empty));
            user.IsAudit = isAudit;
            user.IsCardAudit = isCardAudit;
            user.IsFollowMe = isFollowMe;
            user.IsClientAudit = "N";
            UsersBLL.UpdateUser(user);
            return user;
        }

        /// <summary>
        /// A user of a new group on a monthly quota of the given balance, without overdraft.
        /// </summary>
        private static UsersEntity NewUserWithBalance(decimal balance)
        {
            UsersEntity user = NewUser(NewGroup("N", "N", "N"), "N", "N", "N");
            user.ConfigID = NewConfig("U");
            // CurrentQuota is set as well below, because the balance check reads the user's
            // current quota, not the quota config.
            Dal.InsertEntity(new ConfigQuotaEntity { ConfigID = user.ConfigID, QuotaType = "M", QuotaValue = balance, AllowOver = "N", OverType = "", MaxOver = 1 });
            user.CurrentQuota = balance;
            UsersBLL.UpdateUser(user);
            return user;
        }

        private static JobDetail NewJob(ServersEntity server, PrintersEntity printer, UsersEntity user)
        {
            // JobID is a fresh GUID, so each job is checked as new. Duplex is Simplex, so each of
            // the 5 pages uses one sheet in the fee sums above.
            return new JobDetail
            {
                PrintServerName = server.ServerName, PrinterName = printer.PrinterName, UserName = user.UserName,
                HostName = "pc1", DocName = "report.pdf", JobID = Guid.NewGuid().ToString("N"), JobIDWindows = 7,
                JobType = "P", DataType = "RAW", DriverType = string.Empty, Pages = 5, ColorPages = 2, Copies = 1,
                Duplex = (int)DuplexType.Simplex, PageSize = "A4", SubmitTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
                TotalSize = 1000, AccountSettings = string.Empty
            };
        }

        private static PrintQueueEntity NewQueue(ServersEntity server, PrintersEntity printer, UsersEntity user, string status)
        {
            // Inserted directly with the given status, bypassing the job check, so the rights test
            // can list it.
            var queue = new PrintQueueEntity
            {
                QUEUE_ID = Guid.NewGuid().ToString("N"), PRINT_SERVER = server.ServerName, PRINTERID = printer.PrinterID,
                PRINTER_NAME = printer.PrinterName, COMPUTER = "pc1", USERID = user.UserID, USER_NAME = user.UserName, DOCUMENT_TITLE = "doc", ImgFileName = string.Empty,
                TOTAL_PAGES = 1, COPIES = 1, PAPER_SIZE = "A4", COLOR = "M", DUPLEX = "S", QUEUE_STATUS = status,
                SUBMIT_TIME = DateTime.Now, AUDIT_DTTM = DateTime.Now
            };
            PrintQueueBLL.InsertPrintQueue(queue);
            return queue;
        }

        private static RoleRightsEntity Right(RoleInfoEntity role, string type, int id, string detail)
        {
            // Each right gets a new upper-case GUID as its key. RightsParentid 0 gives no parent
            // right.
            return new RoleRightsEntity
            {
                RoleRightsid = Guid.NewGuid().ToString("N").ToUpper(), Roleid = role.RoleID, RightsType = type, Rightsid = id,
                RightsParentid = 0, RightsDetail = detail
            };
        }
    }
}
