/*
 * Exercises the group and user admin pages end to end. Each test logs in as admin through Admin,
 * and most then build their groups and users through the same forms an operator uses (AddGroup,
 * AddUser). They act on list and property pages and check the result twice: in the HTML returned
 * and in the rows read back through the business classes. Names come from Unique, so rows left by
 * earlier runs do not collide. The private helpers read pages with regular expressions over
 * control IDs: Text and Value for labels and inputs, Grid, Rows and CheckBoxOf for grids and their
 * per-row check boxes. Tests that change a shared setting save the old value and restore it in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using PrintControl.BO;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;
using Xunit;

namespace PrintControl.Tests
{
    /// <summary>
    /// Home, groups and users (Home/Welcome, Group/*, User/*), over HTTP against the site ./start.sh
    /// started, logged in through Default.aspx as the schema's admin; rows are read through 004 after
    /// the site's start-up code. Each test makes its own groups and users, named uniquely. The site runs
    /// in single-group mode unless a test switches the MultipleGroup setting (and puts it back); the
    /// classes that write that setting share one collection, so they do not run at the same time.
    /// </summary>
    [Collection("MultipleGroup setting")]
    public class UserGroupTests : IClassFixture<BusinessTests.Start>
    {
        [Fact]
        public void WelcomeShowsPrintersTopListsCountsAndLastWeeksTotals()
        {
            SiteClient admin = Admin();
            GroupsEntity group = AddGroup(admin, Unique("u11g"));
            UsersEntity user = AddUser(admin, Unique("u11w"), group.GroupID);
            PrintControl.Tests.Rows.NewPrinter("u11p");
            // A job printed on Thursday of last week (weeks start on Monday), as a print server logs it.
            DateTime lastWeek = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7) - 4);
            // The log is written straight through PrintLogsBLL, not through a page, with 7 mono
            // pages, so the page total below can count them.
            PrintLogsBLL.InsertPrintLog(new PrintLogsEntity
            {
                Document = user.UserName, SubmitTime = lastWeek.AddHours(10), UserID = user.UserID, User = user.UserName,
                GroupID = group.GroupID, GroupName = group.GroupName, Status = "P", LogType = "P", TotalPages = 7, MonoPages = 7,
                UserFullName = string.Empty, PrinterName = string.Empty, PrinterServer = string.Empty, PaperSize = "A4", Color = "M"
            });

            SitePage page = admin.Get("Home/Welcome.aspx");

            Assert.Equal(200, page.Status);
            foreach (string grid in new[] { "gvPrinters", "gvUser", "gvGroup", "gvPrinter", "chartUsers", "chartGroups", "chartPrinters" })
            {
                // Each grid and chart is looked for by its ID with the content placeholder prefix,
                // so a missing control fails by name.
                Assert.Contains("ContentPlaceHolder_" + grid, page.Html);
            }
            // Checked with >= rather than equality because other tests and earlier runs add users
            // and jobs to the same database.
            Assert.True(int.Parse(Text(page, "lblUserCount")) >= 1);
            Assert.True(int.Parse(Text(page, "lblTotalJobs")) >= 1);
            Assert.True(int.Parse(Text(page, "lblTotalPages")) >= 7);
        }

        [Fact]
        public void GroupAddInSingleGroupModeSavesRootGroupsAndRefusesADuplicate()
        {
            SiteClient admin = Admin();
            // Two names, so the second add shows a group can be added after another one.
            string first = Unique("u11g"), second = Unique("u11g");

            SitePage form = admin.Get("Group/GroupAdd.aspx");
            // In single-group mode the add form links UserSumOld.aspx; the multiple-group test
            // expects DepartSummary.aspx instead.
            Assert.Contains("UserSumOld.aspx", form.Html);
            SitePage list = admin.PostBack(form, "btnSubmit", new Dictionary<string, string> { { "txtGroupName", first }, { "txtGroupDesc", "one" } });
            admin.PostBack(admin.Get("Group/GroupAdd.aspx"), "btnSubmit", new Dictionary<string, string> { { "txtGroupName", second } });
            // Reuses the first name with another description to trigger the duplicate refusal.
            SitePage same = admin.PostBack(admin.Get("Group/GroupAdd.aspx"), "btnSubmit", new Dictionary<string, string> { { "txtGroupName", first }, { "txtGroupDesc", "again" } });

            GroupsEntity group = GroupsBLL.GetGroupByName(first);
            // The expected values are the saved row's fields in this order: GroupDesc, Uda01 to
            // Uda04, then IsAudit. Uda02 holds the group name itself.
            Assert.Equal(new[] { "one", "0", first, "1", "0", "N" }, new[] { group.GroupDesc, group.Uda01, group.Uda02, group.Uda03, group.Uda04, group.IsAudit });
            // A new group starts on config 2, the shared one that a quota save moves a group off.
            Assert.Equal(2, group.ConfigID);
            Assert.NotNull(GroupsBLL.GetGroupByName(second));
            Assert.Contains("alert('A group with this name already exists.')", same.Html);
            // Counting the name's rows shows the refused duplicate saved nothing.
            Assert.Equal(1, GroupsBLL.GetGroups().Count(g => g.GroupName == first));

            // The add lands on the group list (no parent, no users, no jobs yet), whose link opens the group.
            Assert.Equal("/Group/GroupList.aspx", list.Path);
            Assert.Contains("||" + first + "|\u00A0|0|0|0|0.000", Rows(list, "gvGroups"));
            // The href is HTML-encoded in the page, so it is decoded before being resolved against
            // the list's URL.
            string link = System.Net.WebUtility.HtmlDecode(Regex.Match(list.Html, @"href=""([^""]*)"">" + first + "<").Groups[1].Value);
            SitePage prop = admin.Get(new Uri(list.Url, link).ToString());
            Assert.Equal("/Group/GroupProp.aspx", prop.Path);
            Assert.Equal(first, Value(prop, "txtGroupName"));
        }

        [Fact]
        public void GroupListDeletesTheTickedGroupWithItsUsers()
        {
            SiteClient admin = Admin();
            GroupsEntity group = AddGroup(admin, Unique("u11g")), kept = AddGroup(admin, Unique("u11g"));
            UsersEntity user = AddUser(admin, Unique("u11d"), group.GroupID);

            SitePage list = admin.Get("Group/GroupList.aspx");
            // The 1 is the user just added, where the add test's new group showed 0.
            Assert.Contains("||" + group.GroupName + "|\u00A0|1|0|0|0.000", Rows(list, "gvGroups"));
            // Deleting with nothing ticked only alerts, and the next line shows the group is still
            // there.
            Assert.Contains("alert('Select at least one group.')", admin.PostBack(list, "btnDelete").Html);
            Assert.NotNull(GroupsBLL.GetGroupByID(group.GroupID));
            // A ticked box is sent the way a browser posts a checked one: its field name with the
            // value "on".
            SitePage deleted = admin.PostBack(list, "btnDelete", new Dictionary<string, string> { { CheckBoxOf(list, "gvGroups", group.GroupName), "on" } });

            Assert.Null(GroupsBLL.GetGroupByID(group.GroupID));
            // Deleting the group also removes its user.
            Assert.Null(UsersBLL.GetUserByID(user.UserID));
            Assert.DoesNotContain(group.GroupName, deleted.Html);
            Assert.Contains(kept.GroupName, deleted.Html);
            // Searching the system log by the group's name finds the deletion entry with the
            // acting admin.
            SitePage log = admin.PostBack(admin.Get("Log/SysLog.aspx"), "btnSearch", new Dictionary<string, string> { { "txtKeyWord", group.GroupName } });
            Assert.Contains("Group " + group.GroupName + " deleted by admin", log.Html);
        }

        [Fact]
        public void GroupPropSavesNameAndDescriptionAndRefusesAnotherGroupsName()
        {
            SiteClient admin = Admin();
            GroupsEntity group = AddGroup(admin, Unique("u11g")), other = AddGroup(admin, Unique("u11g"));
            string url = "Group/GroupProp.aspx?groupID=" + group.GroupID;
            string renamed = group.GroupName + "x";

            SitePage page = admin.Get(url);
            Assert.Equal(group.GroupName, Value(page, "txtGroupName"));
            SitePage saved = admin.PostBack(page, "btnSave", new Dictionary<string, string> { { "txtGroupName", renamed }, { "txtDesc", "changed" } });
            // The second save tries to take the other group's name.
            SitePage same = admin.PostBack(admin.Get(url), "btnSave", new Dictionary<string, string> { { "txtGroupName", other.GroupName } });

            // The successful save also answers with an alert, so the database reads below are what
            // prove it saved.
            Assert.Contains("alert(", saved.Html);
            GroupsEntity after = GroupsBLL.GetGroupByID(group.GroupID);
            // Uda02 follows the rename, and both audit flags stay "N".
            Assert.Equal(new[] { renamed, renamed, "changed", "N", "N" }, new[] { after.GroupName, after.Uda02, after.GroupDesc, after.IsAudit, after.IsManualAudit });
            Assert.Contains("alert(", same.Html);
            // The refused rename leaves the earlier name in place.
            Assert.Equal(renamed, GroupsBLL.GetGroupByID(group.GroupID).GroupName);
        }

        [Fact]
        public void GroupPropPolicyControlsSaveQuotaTimePrintersAndTemplate()
        {
            SiteClient admin = Admin();
            GroupsEntity group = AddGroup(admin, Unique("u11g")), other = AddGroup(admin, Unique("u11g"));
            string url = "Group/GroupProp.aspx?groupID=" + group.GroupID;

            // Quota: the group leaves the shared template 2 for a config of its own.
            SitePage page = admin.PostBack(admin.Get(url), "propQuota$btnSave",
                new Dictionary<string, string> { { "propQuota$txtQuota", "12.5" }, { "propQuota$rblCycle", "M" } });
            // The config ID is read after the save, since the save is what gives the group its own
            // config.
            int configID = GroupsBLL.GetGroupByID(group.GroupID).ConfigID;
            Assert.NotEqual(2, configID);
            ConfigQuotaEntity quota = ConfigsBLL.GetConfigQuotaByConfigID(configID);
            Assert.Equal(12.5m, quota.QuotaValue);
            Assert.Equal("M", quota.QuotaType);
            // The label's text ends with the quota written to three decimals, so 12.5 shows as
            // 12.500.
            Assert.EndsWith("12.500", Text(page, "lblQuota"));

            // Time: Monday 8..17 denied, set in the grid and then saved.
            page = admin.PostBack(page, "propTime$btnSubmit", new Dictionary<string, string>
            {
                { "propTime$ddlType", "N" }, { "propTime$ddlWeek", "1" }, { "propTime$txtFrom", "8" }, { "propTime$txtTo", "17" }
            });
            // btnSubmit only puts the range into the time grid; btnSave is what writes
            // NoPrintFlag.
            page = admin.PostBack(page, "propTime$btnSave");
            Assert.Equal("Y", ConfigsBLL.GetConfigTimeByConfigID(configID).NoPrintFlag);
            // Hours 8 through 17 inclusive are 10 cells, each marked with the disable class.
            Assert.Equal(10, Regex.Matches(page.Html, @"class=""disable""").Count);

            // Printers: deny all but one printer picked in the search dialog.
            PrinterWithServerInfo printer = PrintersBLL.GetPrintersWithServer().FirstOrDefault();
            // When no printer with a server exists, the printer steps are skipped and the template
            // steps still run.
            if (printer != null)
            {
                // btnAdd opens the search grid gvFilterPrinters that the box is looked up in.
                page = admin.PostBack(admin.Get(url), "propPrinter$btnAdd");
                string box = CheckBoxOf(page, "gvFilterPrinters", printer.PrinterName);
                // The tick is posted with the box as event target and value "on", before
                // btnAddPrinter adds the ticked printer.
                page = admin.PostBackEvent(page, box, new Dictionary<string, string> { { box, "on" } });
                page = admin.PostBack(page, "propPrinter$btnAddPrinter");
                page = admin.PostBack(page, "propPrinter$btnSave", new Dictionary<string, string> { { "propPrinter$AllowOrDeny", "radioDeny" } });
                // Picking radioDeny is stored as "D".
                Assert.Equal("D", ConfigsBLL.GetConfigPrinterByConfigID(configID).AllowOrDenyAllPrinter);
                Assert.Contains(printer.PrinterName, Grid(page, "gvPrinters"));
            }

            // Template bar: the group's config becomes a template that another group applies.
            string template = Unique("u11t");
            // Saving as a template sets IsTemplate on this group's own config, whose ID is then
            // the value picked in the other group's ddlTemplate.
            admin.PostBack(admin.Get(url), "tempBar$btnSaveAsTemp", new Dictionary<string, string> { { "tempBar$txtTempName", template } });
            Assert.Equal("Y", ConfigsBLL.GetConfigByConfigID(configID).IsTemplate);
            page = admin.PostBack(admin.Get("Group/GroupProp.aspx?groupID=" + other.GroupID), "tempBar$btnApplyTemp",
                new Dictionary<string, string> { { "tempBar$ddlTemplate", configID.ToString() } });
            // The other group now points at the same config ID, not a copy, so it shows the 12.500
            // quota too.
            Assert.Equal(configID, GroupsBLL.GetGroupByID(other.GroupID).ConfigID);
            Assert.EndsWith("12.500", Text(page, "lblQuota"));
        }

        [Fact]
        public void MultipleGroupModeNamesChildGroupsAfterTheirParentsAndTakesQuotaFromTheChain()
        {
            // The setting is read and written directly through OptionBLL. The finally restores it
            // so later tests in the collection run in their own mode.
            bool wasMultiple = OptionBLL.EnableMultipleGroup();
            OptionBLL.SaveMultipleGroup(true);
            try
            {
                SiteClient admin = Admin();
                GroupsEntity p = AddGroup(admin, Unique("u11p")), q = AddGroup(admin, Unique("u11q"));
                SitePage form = admin.Get("Group/GroupAdd.aspx");
                // In multiple-group mode the add form links DepartSummary.aspx.
                Assert.Contains("DepartSummary.aspx", form.Html);
                // AddGroup prefixes the parent's name, so "c" under p is looked up as p's name +
                // "\c".
                GroupsEntity c = AddGroup(admin, "c", p.GroupID);
                GroupsEntity gc = AddGroup(admin, "gc", c.GroupID);
                // The same child name under the same parent is refused.
                SitePage same = admin.PostBack(admin.Get("Group/GroupAdd.aspx"), "btnSubmit",
                    new Dictionary<string, string> { { "txtGroupName", "c" }, { "ddlParentGroup", p.GroupID.ToString() } });
                // A backslash in the name is refused; it is the separator in stored child names,
                // and no p\a\b group is saved.
                SitePage slash = admin.PostBack(admin.Get("Group/GroupAdd.aspx"), "btnSubmit",
                    new Dictionary<string, string> { { "txtGroupName", @"a\b" }, { "ddlParentGroup", p.GroupID.ToString() } });

                Assert.Equal(p.GroupName + @"\c", c.GroupName);
                Assert.Equal(p.GroupName + @"\c\gc", gc.GroupName);
                // Uda01 holds the parent's ID and Uda02 the short name. Uda03 follows the level:
                // "1" for a root in the single-group test, "2" for c, "3" for gc.
                Assert.Equal(new[] { p.GroupID.ToString(), "c", "2", "A" }, new[] { c.Uda01, c.Uda02, c.Uda03, c.IsUniversalDriverUserAudit });
                Assert.Equal("3", gc.Uda03);
                // Uda04 on p turns "1" once it has a child, and goes back to "0" when c moves
                // away.
                Assert.Equal("1", GroupsBLL.GetGroupByID(p.GroupID).Uda04);
                Assert.Contains("alert(", same.Html);
                Assert.Contains("alert(", slash.Html);
                Assert.Null(GroupsBLL.GetGroupByName(p.GroupName + @"\a\b"));

                // GroupProp moves c under q: c and its child are renamed, p has no child left, and the
                // hidden audit lists keep "inherit".
                SitePage moved = admin.PostBack(admin.Get("Group/GroupProp.aspx?groupID=" + c.GroupID), "btnSave",
                    new Dictionary<string, string> { { "ddlParentGroup", q.GroupID.ToString() } });
                // The move answers with an alert like other saves; the reads below check what
                // changed.
                Assert.Contains("alert(", moved.Html);
                GroupsEntity cAfter = GroupsBLL.GetGroupByID(c.GroupID);
                // c takes q's name as its prefix and q's ID as parent, and its audit fields stay
                // "A".
                Assert.Equal(new[] { q.GroupName + @"\c", q.GroupID.ToString(), "A", "A" }, new[] { cAfter.GroupName, cAfter.Uda01, cAfter.IsAudit, cAfter.IsUniversalDriverUserAudit });
                // The grandchild is renamed along with c.
                Assert.Equal(q.GroupName + @"\c\gc", GroupsBLL.GetGroupByID(gc.GroupID).GroupName);
                Assert.Equal(new[] { "0", "1" }, new[] { GroupsBLL.GetGroupByID(p.GroupID).Uda04, GroupsBLL.GetGroupByID(q.GroupID).Uda04 });

                // q's own quota reaches a user added to gc, two levels down with no config of their own.
                admin.PostBack(admin.Get("Group/GroupProp.aspx?groupID=" + q.GroupID), "propQuota$btnSave",
                    new Dictionary<string, string> { { "propQuota$txtQuota", "33" }, { "propQuota$rblCycle", "M" } });
                SitePage child = admin.Get("Group/GroupProp.aspx?groupID=" + gc.GroupID);
                Assert.EndsWith("33.000", Text(child, "lblQuota"));
                UsersEntity user = AddUser(admin, Unique("u11m"), gc.GroupID);
                // The user's starting quota is the 33 inherited from q through gc and c.
                Assert.Equal(33m, user.CurrentQuota);
            }
            finally
            {
                // Restores the mode read at the start, whatever it was.
                OptionBLL.SaveMultipleGroup(wasMultiple);
            }
        }

        [Fact]
        public void UserListFiltersSortsPagesDeletesExportsAndDeletesAll()
        {
            SiteClient admin = Admin();
            GroupsEntity group = AddGroup(admin, Unique("u11g"));
            string prefix = Unique("u11l");
            // 21 users, one more than the 20-row page, so page 2 holds only _21. The "00" format
            // keeps _01 to _21 in name order.
            for (int i = 1; i <= 21; i++)
            {
                AddUser(admin, prefix + "_" + i.ToString("00"), group.GroupID);
            }

            SitePage list = admin.PostBack(admin.Get("User/UserList.aspx"), "btnSearch", new Dictionary<string, string> { { "txtUserName", prefix } });
            Assert.Equal(20, Rows(list, "gvUsers").Count);
            Assert.Contains(prefix + "_01", Rows(list, "gvUsers")[0]);
            Assert.Contains("Page$2", list.Html);
            // The pager's postback has the grid as event target and "Page$2" as argument.
            SitePage second = admin.PostBackEvent(list, "gvUsers", null, "Page$2");
            // After the split, cell 0 is empty and cell 1 is the check box, so cell 2 is the user
            // name.
            Assert.Equal(new[] { prefix + "_21" }, Rows(second, "gvUsers").Select(r => r.Split('|')[2]).ToArray());
            // After the sort postback _21 comes first, the reverse of the search's order.
            SitePage sorted = admin.PostBackEvent(list, "gvUsers", null, "Sort$UserName");
            Assert.Contains(prefix + "_21", Rows(sorted, "gvUsers")[0]);
            // The groupID query fills the grid with that group's users, again one page of 20.
            SitePage byGroup = admin.Get("User/UserList.aspx?groupID=" + group.GroupID);
            Assert.Equal(20, Rows(byGroup, "gvUsers").Count);

            // The box is taken from the sorted page, where _21 is on the first page.
            string box = CheckBoxOf(sorted, "gvUsers", prefix + "_21");
            SitePage ticked = admin.PostBackEvent(sorted, box, new Dictionary<string, string> { { box, "on" } });
            SitePage deleted = admin.PostBack(ticked, "btnDelete");
            Assert.Null(UsersBLL.GetUserByName(prefix + "_21"));
            Assert.DoesNotContain(prefix + "_21", deleted.Html);

            // The export is posted from the first search page. Its body is CSV text, split on
            // CRLF, and the header may start with a byte-order mark that is trimmed.
            SitePage export = admin.PostBack(list, "btnExport");
            string[] lines = export.Html.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("UserName,UserFullName,CardID,UserEmail,GroupName", lines[0].TrimStart('\uFEFF'));
            // The doubled comma is the empty CardID between full name and email.
            Assert.Contains(prefix + "_01," + prefix + "_01 Full,," + prefix + "_01@example.com," + group.GroupName, lines);
            // 20, not 21, because _21 was deleted above.
            Assert.Equal(20, lines.Count(l => l.StartsWith(prefix + "_")));

            // DeleteAll after a search by prefix removes every matching user, leaving an empty
            // grid and no rows in the database.
            SitePage none = admin.PostBack(admin.PostBack(admin.Get("User/UserList.aspx"), "btnSearch",
                new Dictionary<string, string> { { "txtUserName", prefix } }), "btnDeleteAll");
            Assert.Empty(Rows(none, "gvUsers"));
            Assert.DoesNotContain(UsersBLL.GetUsers(), u => u.UserName.StartsWith(prefix));
        }

        [Fact]
        public void UserAddTakesTheGroupQuotaAndRefusesTakenNames()
        {
            SiteClient admin = Admin();
            GroupsEntity group = AddGroup(admin, Unique("u11g"));
            // The group gets quota 8 before any user is added, so the new user's CurrentQuota can
            // be checked against it.
            admin.PostBack(admin.Get("Group/GroupProp.aspx?groupID=" + group.GroupID), "propQuota$btnSave",
                new Dictionary<string, string> { { "propQuota$txtQuota", "8" }, { "propQuota$rblCycle", "W" } });
            string name = Unique("u11a");

            SitePage form = admin.Get("User/UserAdd.aspx");
            // Unregistered: no card reader and no MFP, so neither field is offered.
            Assert.DoesNotContain("txtCardID", form.Html);
            Assert.DoesNotContain("txtMFPLoginID", form.Html);
            UsersEntity user = AddUser(admin, name, group.GroupID);
            // An empty full name is posted, and the site stores the user name in its place.
            UsersEntity second = AddUser(admin, name + "b", group.GroupID, "");

            // The stored fields in order: group, full name, password, IsAudit and client language.
            Assert.Equal(new[] { group.GroupID.ToString(), name + " Full", "pw", "A", "ENG" },
                new[] { user.GroupID.ToString(), user.UserFullName, user.UserPassword, user.IsAudit, user.ClientLanguage });
            Assert.Equal(8m, user.CurrentQuota);
            Assert.Equal(name + "b", second.UserFullName);
            // Three refusals: a name already taken, the admin's name, and a name with a backslash.
            foreach (string taken in new[] { name, "admin", @"u11\x" })
            {
                SitePage refused = admin.PostBack(admin.Get("User/UserAdd.aspx"), "btnSubmit", new Dictionary<string, string>
                {
                    { "txtUserName", taken }, { "ddlGroup", group.GroupID.ToString() }
                });
                Assert.Equal("/User/UserAdd.aspx", refused.Path);
                Assert.Contains("alert(", refused.Html);
            }
            // Still one row for the name after the refused attempts.
            Assert.Equal(1, UsersBLL.GetUsers().Count(u => u.UserName == name));
        }

        [Fact]
        public void UserAddChecksRestOnCardAndMfpLookupsThatSkipEmptyValues()
        {
            SiteClient admin = Admin();
            GroupsEntity group = AddGroup(admin, Unique("u11g"));
            UsersEntity user = AddUser(admin, Unique("u11c"), group.GroupID);
            string card = Unique("c");
            user.CardID = card;
            // Uda04 gets the card's first five characters, so the MFP lookup below has a value to
            // match.
            user.Uda04 = card.Substring(0, 5);
            UsersBLL.UpdateUser(user);

            // Both lookups find the user the card and Uda04 were written to.
            Assert.Equal(user.UserID, UsersBLL.GetUserByCardId(card).UserID);
            Assert.Equal(user.UserID, UsersBLL.GetUserByMfpLoginIdUda04(card.Substring(0, 5)).UserID);
            // The form's empty card and MFP fields never match the users that have none.
            Assert.Null(UsersBLL.GetUserByCardId(string.Empty));
            Assert.Null(UsersBLL.GetUserByMfpLoginIdUda04(string.Empty));
            // The licence in force is the unregistered one: no user limit, no card, no MFP.
            RegInfo reg = Utility.GetRegInfo(OptionBLL.GetRegInfo().RegCode);
            Assert.Equal(0, reg.MaxUsers);
            Assert.NotEqual("Y", reg.IsCard);
        }

        [Fact]
        public void UserChangePwdSetsThePasswordTheUserLogsInWith()
        {
            SiteClient admin = Admin();
            UsersEntity user = AddUser(admin, Unique("u11c"), AddGroup(admin, Unique("u11g")).GroupID);
            string url = "User/UserChangePwd.aspx?userID=" + user.UserID;

            SitePage page = admin.Get(url);
            Assert.Equal(user.UserName, Text(page, "lblUserName"));
            // An empty confirmation is refused, and the password stays "pw".
            SitePage unconfirmed = admin.PostBack(page, "btnSubmit", new Dictionary<string, string> { { "txtPassword", "new1" }, { "txtConfirmPassword", "" } });
            Assert.Contains("alert(", unconfirmed.Html);
            Assert.Equal("pw", UsersBLL.GetUserByID(user.UserID).UserPassword);
            admin.PostBack(admin.Get(url), "btnSubmit", new Dictionary<string, string> { { "txtPassword", "new1" }, { "txtConfirmPassword", "new1" } });

            Assert.Equal("new1", UsersBLL.GetUserByID(user.UserID).UserPassword);
            // A fresh client logs in with the new password and reaches the user start page.
            Assert.Equal("/UserEntrance/PrintedJob.aspx", new SiteClient().LogIn(user.UserName, "new1").Path);
        }

        [Fact]
        public void AddBalanceLoadsTheLastSwipedCardsUserAndTopsUpTheBalance()
        {
            SiteClient admin = Admin();
            UsersEntity user = AddUser(admin, Unique("u11b"), AddGroup(admin, Unique("u11g")).GroupID);
            string card = Unique("card");
            user.CardID = card;
            user.CurrentQuota = 5m;
            UsersBLL.UpdateUser(user);
            SettingsEntity reader = OptionBLL.GetSettingByF0(Constant.SettingCardReaderForCharge);
            // Keeps the reader setting's F1 and F2 for the finally. When there is no setting row,
            // F1 becomes empty and F2 null.
            string f1 = reader == null ? string.Empty : reader.F1, f2 = reader == null ? null : reader.F2;
            try
            {
                // No card swiped at the charge reader yet: Load shows nobody.
                OptionBLL.SaveSetting(new SettingsEntity { F0 = Constant.SettingCardReaderForCharge, F1 = "127.0.0.1", F2 = string.Empty });
                SitePage empty = admin.PostBack(admin.Get("User/AddBalance.aspx"), "btnLoad");
                Assert.Equal(string.Empty, Text(empty, "lblUserName"));
                Assert.DoesNotContain("btnAddBalance", empty.Html);

                // The reader's last card (what Service1.aspx stores when the card is swiped there).
                OptionBLL.SaveSetting(new SettingsEntity { F0 = Constant.SettingCardReaderForCharge, F1 = "127.0.0.1", F2 = card });
                SitePage loaded = admin.PostBack(admin.Get("User/AddBalance.aspx"), "btnLoad");
                // The balance label shows four decimals, so 5 reads "5.0000".
                Assert.Equal(new[] { user.UserName, card, "5.0000" }, new[] { Text(loaded, "lblUserName"), Text(loaded, "lblCardID"), Text(loaded, "lblBalance") });
                SitePage added = admin.PostBack(loaded, "btnAddBalance", new Dictionary<string, string> { { "txtBalance", "20" } });

                // The 20 entered is added to the 5 already there: 25.
                Assert.Equal("25.0000", Text(added, "lblBalance"));
                Assert.Equal(25m, UsersBLL.GetUserByID(user.UserID).CurrentQuota);
            }
            finally
            {
                OptionBLL.SaveSetting(new SettingsEntity { F0 = Constant.SettingCardReaderForCharge, F1 = f1, F2 = f2 });
            }
        }

        [Fact]
        public void UserPropBatchSettingAddsTheIncrementToTheUsersTickedInTheList()
        {
            SiteClient admin = Admin();
            GroupsEntity group = AddGroup(admin, Unique("u11g"));
            string prefix = Unique("u11s");
            UsersEntity one = AddUser(admin, prefix + "1", group.GroupID), two = AddUser(admin, prefix + "2", group.GroupID);

            SitePage list = admin.PostBack(admin.Get("User/UserList.aspx"), "btnSearch", new Dictionary<string, string> { { "txtUserName", prefix } });
            // Batch setting with nothing ticked stays on the list.
            Assert.Equal("/User/UserList.aspx", admin.PostBack(list, "btnBatchSetting").Path);
            foreach (string name in new[] { one.UserName, two.UserName })
            {
                string box = CheckBoxOf(list, "gvUsers", name);
                // Each tick is its own postback, and its page replaces list, so the next tick
                // carries the earlier one along.
                list = admin.PostBackEvent(list, box, new Dictionary<string, string> { { box, "on" } });
            }
            SitePage batch = admin.PostBack(list, "btnBatchSetting");
            Assert.Equal("/User/UserPropBatchSetting.aspx", batch.Path);
            // The batch page lists each ticked user as the name followed by " (".
            Assert.Contains(">" + one.UserName + " (", batch.Html);
            Assert.Contains(">" + two.UserName + " (", batch.Html);
            SitePage saved = admin.PostBack(batch, "btnSave", new Dictionary<string, string> { { "txtBalanceIncrement", "7.5" } });

            Assert.Contains("alert(", saved.Html);
            // Each user's quota rises by 7.5 from the value read when it was added.
            Assert.Equal(one.CurrentQuota + 7.5m, UsersBLL.GetUserByID(one.UserID).CurrentQuota);
            Assert.Equal(two.CurrentQuota + 7.5m, UsersBLL.GetUserByID(two.UserID).CurrentQuota);
        }

        [Fact]
        public void UserAgentAddAssignsAndDeletesAnAgentAndRefusesAnUnknownOne()
        {
            SiteClient admin = Admin();
            GroupsEntity group = AddGroup(admin, Unique("u11g"));
            UsersEntity user = AddUser(admin, Unique("u11u"), group.GroupID), agent = AddUser(admin, Unique("u11a"), group.GroupID);

            SitePage page = admin.PostBack(admin.Get("User/UserAgentAdd.aspx"), "btnSubmit",
                new Dictionary<string, string> { { "txtUserName", user.UserName }, { "txtAgent", agent.UserName } });
            Assert.Contains(agent.UserName, Grid(page, "gvAgent"));
            // Exactly one agent row for the user, pointing at the agent's ID.
            Assert.Equal(new[] { agent.UserID }, UserAgentsBLL.GetAllUserAgentsDatasByUserId(user.UserID).Select(a => a.AgentUserId).ToArray());
            SitePage unknown = admin.PostBack(page, "btnSubmit", new Dictionary<string, string> { { "txtUserName", user.UserName }, { "txtAgent", Unique("u11n") } });
            Assert.Contains("alert(", unknown.Html);
            // The unknown agent only alerts; the user still has one agent.
            Assert.Single(UserAgentsBLL.GetAllUserAgentsDatasByUserId(user.UserID));

            // "DeleteAgent$0" is the grid's row command on its first row.
            SitePage deleted = admin.PostBackEvent(page, "gvAgent", null, "DeleteAgent$0");
            Assert.DoesNotContain(agent.UserName, Grid(deleted, "gvAgent"));
            Assert.Empty(UserAgentsBLL.GetAllUserAgentsDatasByUserId(user.UserID));
        }

        [Fact]
        public void UserPropUserAgentsSettingFiltersAndDeletesTheTickedPair()
        {
            SiteClient admin = Admin();
            GroupsEntity group = AddGroup(admin, Unique("u11g"));
            string prefix = Unique("u11r");
            UsersEntity a = AddUser(admin, prefix + "a", group.GroupID), b = AddUser(admin, prefix + "b", group.GroupID), c = AddUser(admin, prefix + "c", group.GroupID);
            // Two pairs are stored directly: a with agent b, and c with agent a. Both match the
            // prefix search.
            UserAgentsBLL.UpdateUserAgents(new UserAgentsEntity { Userid = a.UserID, AgentUserId = b.UserID });
            UserAgentsBLL.UpdateUserAgents(new UserAgentsEntity { Userid = c.UserID, AgentUserId = a.UserID });

            SitePage list = admin.PostBack(admin.Get("User/UserPropUserAgentsSetting.aspx"), "btnSearch", new Dictionary<string, string> { { "txtUserName", prefix } });
            Assert.Equal(2, Rows(list, "gvAgents").Count);
            SitePage none = admin.PostBack(list, "btnDelete");
            Assert.Contains("alert(", none.Html);
            // Adding the agent filter keeps only the pair whose agent is b.
            SitePage byAgent = admin.PostBack(list, "btnSearch", new Dictionary<string, string> { { "txtUserName", prefix }, { "txtAgent", b.UserName } });
            Assert.Single(Rows(byAgent, "gvAgents"));

            string box = CheckBoxOf(list, "gvAgents", c.UserName);
            SitePage ticked = admin.PostBackEvent(list, box, new Dictionary<string, string> { { box, "on" } });
            // The tick is kept when the grid is bound again.
            SitePage again = admin.PostBack(ticked, "btnSearch");
            // The rebound input still carries the checked attribute.
            Assert.Contains("checked", Regex.Match(again.Html, @"<input[^>]*name=""[^""]*" + Regex.Escape(box) + @"""[^>]*>").Value);
            SitePage deleted = admin.PostBack(again, "btnDelete");

            // Only a's pair is left after the delete; cell 2 is the user's name.
            Assert.Equal(new[] { a.UserName }, Rows(deleted, "gvAgents").Select(r => r.Split('|')[2]).ToArray());
            Assert.Empty(UserAgentsBLL.GetAllUserAgentsDatasByUserId(c.UserID));
            Assert.Single(UserAgentsBLL.GetAllUserAgentsDatasByUserId(a.UserID));
        }

        [Fact]
        public void UserSettingOpens()
        {
            SitePage page = Admin().Get("User/UserSetting.aspx");

            Assert.Equal(200, page.Status);
            foreach (string list in new[] { "lstGroup", "lstUser", "lstSelectUser" })
            {
                // List boxes are found by their posted name, which joins IDs with "$".
                Assert.Contains("ContentPlaceHolder$" + list, page.Html);
            }
        }

        private static SiteClient Admin()
        {
            var client = new SiteClient();
            // Asserting Welcome here stops a test at once if the admin log-in fails.
            Assert.Equal("/Home/Welcome.aspx", client.LogIn("admin", "").Path);
            return client;
        }

        /// <summary>
        /// Adds a group through Group/GroupAdd.aspx (under <paramref name="parentID"/> in multiple-group mode).
        /// </summary>
        private static GroupsEntity AddGroup(SiteClient admin, string name, int parentID = 0)
        {
            var fields = new Dictionary<string, string> { { "txtGroupName", name } };
            // 0 means a root group. Under a parent the stored name is the parent's name, a
            // backslash, then the short name, and the lookup below uses that.
            if (parentID != 0)
            {
                fields["ddlParentGroup"] = parentID.ToString();
                name = GroupsBLL.GetGroupByID(parentID).GroupName + @"\" + name;
            }
            admin.PostBack(admin.Get("Group/GroupAdd.aspx"), "btnSubmit", fields);
            GroupsEntity group = GroupsBLL.GetGroupByName(name);
            Assert.NotNull(group);
            return group;
        }

        /// <summary>
        /// Adds a user through User/UserAdd.aspx (password "pw", full name "&lt;name&gt; Full" unless given).
        /// </summary>
        private static UsersEntity AddUser(SiteClient admin, string name, int groupID, string fullName = null)
        {
            SitePage page = admin.PostBack(admin.Get("User/UserAdd.aspx"), "btnSubmit", new Dictionary<string, string>
            {
                { "txtUserName", name }, { "txtUserFullName", fullName ?? name + " Full" }, { "txtPassword", "pw" },
                { "txtEmail", name + "@example.com" }, { "ddlGroup", groupID.ToString() }
            });
            // A successful add lands on UserList, so a refused add fails here.
            Assert.Equal("/User/UserList.aspx", page.Path);
            return UsersBLL.GetUserByName(name);
        }

        private static string Unique(string prefix)
        {
            // The first 8 hex digits of a new Guid make names unlikely to repeat across runs.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// The text of the content page's label (or link) with this server ID.
        /// </summary>
        private static string Text(SitePage page, string id)
        {
            // Matches the rendered ctl00_ContentPlaceHolder_ ID and captures the text up to the
            // next tag. The assert fails the test by name when the label is missing.
            Match m = Regex.Match(page.Html, @"id=""ctl00_ContentPlaceHolder_" + id + @"""[^>]*>([^<]*)<");
            Assert.True(m.Success, id + " not in the page");
            return System.Net.WebUtility.HtmlDecode(m.Groups[1].Value);
        }

        private static string Value(SitePage page, string id)
        {
            Match m = Regex.Match(page.Html, @"<input[^>]*id=""ctl00_ContentPlaceHolder_" + id + @"""[^>]*>");
            // When the input or its value attribute is missing, the empty group gives an empty
            // string.
            return System.Net.WebUtility.HtmlDecode(Regex.Match(m.Value, @"value=""([^""]*)""").Groups[1].Value);
        }

        private static string Grid(SitePage page, string id)
        {
            // Singleline lets the match span lines, and the lazy match ends at the first </table>.
            // It returns empty when no table has the ID.
            Match m = Regex.Match(page.Html, @"<table[^>]*id=""[^""]*_" + id + @"""[^>]*>(.*?)</table>", RegexOptions.Singleline);
            return m.Success ? m.Groups[1].Value : string.Empty;
        }

        /// <summary>
        /// The data rows of a grid that has a check box per row, each as "|cell|cell|..." texts.
        /// </summary>
        private static List<string> Rows(SitePage page, string id)
        {
            // Only rows with a chkSelect are kept, which drops the header and pager rows. Each
            // <td> becomes "|", and other tags and all whitespace are removed, including spaces
            // inside cells. Entities are then decoded, so "<td><input/></td><td>bob</td>" gives
            // "||bob".
            return Regex.Matches(Grid(page, id), @"<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
                .Where(r => r.Value.Contains("$chkSelect"))
                .Select(r => Regex.Replace(Regex.Replace(r.Groups[1].Value, @"<td[^>]*>", "|"), @"<[^>]+>|\s+", string.Empty))
                .Select(System.Net.WebUtility.HtmlDecode)
                .ToList();
        }

        /// <summary>
        /// The server ID path (e.g. "gvUsers$ctl03$chkSelect") of the check box in the grid row that shows this text.
        /// </summary>
        private static string CheckBoxOf(SitePage page, string grid, string text)
        {
            // The text must be a cell's whole content between tags, apart from whitespace. First
            // throws when no row has it, which fails the test.
            Match row = Regex.Matches(Grid(page, grid), @"<tr[^>]*>.*?</tr>", RegexOptions.Singleline).Cast<Match>()
                .First(r => Regex.IsMatch(r.Value, @">\s*" + Regex.Escape(text) + @"\s*<"));
            // Returns the part of the box's posted name from the grid ID onward.
            return Regex.Match(row.Value, @"name=""[^""]*\$(" + grid + @"\$ctl\d+\$chkSelect)""").Groups[1].Value;
        }
    }
}
