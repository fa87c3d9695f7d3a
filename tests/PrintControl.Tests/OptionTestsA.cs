/*
 * Drives the administrator Option pages end to end and checks the results both in the returned
 * HTML and in the database. Each test logs in as admin through a SiteClient, loads a page, and
 * posts it back with only the fields it wants to override. The returned HTML is checked through
 * the regex helpers at the bottom: Alerts reads script alert texts, Value reads an input by its
 * server ID, and RowField finds a row's checkbox form name. The stored data is read back through
 * the BLL classes and the shared CommonDal. Names come from Unique, so reruns never meet old rows,
 * and each finally block restores global settings or deletes what the test created, whether or not
 * the assertions passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using PrintControl.Business;
using PrintControl.Dal;
using PrintControl.Entity;
using Xunit;

namespace PrintControl.Tests
{
    /// <summary>
    /// The Option pages of the first half (advanced and common settings, conversion folders, file
    /// types, keywords, administrators, notifications, paper types, projects), over HTTP against
    /// the site ./start.sh started, logged in as admin. Rows are made with unique names and the
    /// database is read through 004 after the site's start-up code.
    /// </summary>
    [Collection("MultipleGroup setting")]
    public class OptionTestsA : IClassFixture<BusinessTests.Start>
    {
        /// <summary>
        /// One CommonDal for the whole class, used by the helpers and tests that write entities
        /// directly (groups, roles, admin rows) where no BLL call is used.
        /// </summary>
        private static readonly ICommonDal Dal = new CommonDal();

        [Fact]
        public void OptionAdvanceSavesThePauseTimeoutAndShowsItBack()
        {
            SiteClient client = Admin();
            SitePage page = client.Get("Option/OptionAdvance.aspx");
            Assert.Equal(200, page.Status);
            // The pause timeout is a site-wide setting, so its displayed value is kept here and
            // posted back in the finally block.
            string original = Value(page, "txtFollowMe");
            try
            {
                // The page takes HH:MM:SS, and 00:07:30 is stored as seconds: 7 × 60 + 30 = 450,
                // the value asserted next.
                SitePage saved = client.PostBack(page, "btnSave", new Dictionary<string, string> { { "txtFollowMe", "00:07:30" } });
                Assert.Contains("Saved successfully.", Alerts(saved));
                Assert.Equal("450", OptionBLL.GetPauseJobOverTime());

                // The page shows the stored value in the HH:MM:SS form it saves, so saving again unchanged works.
                page = client.Get("Option/OptionAdvance.aspx");
                Assert.Equal("00:07:30", Value(page, "txtFollowMe"));
                // A PostBack with no overrides resends the form exactly as loaded, so this save
                // only succeeds if the displayed 00:07:30 parses back to the same 450.
                saved = client.PostBack(page, "btnSave");
                Assert.Contains("Saved successfully.", Alerts(saved));
                Assert.Equal("450", OptionBLL.GetPauseJobOverTime());
            }
            finally
            {
                // A fresh Get is posted rather than a page from the try block, so the restore
                // works even if an assertion failed midway through.
                client.PostBack(client.Get("Option/OptionAdvance.aspx"), "btnSave", new Dictionary<string, string> { { "txtFollowMe", original } });
            }
        }

        [Fact]
        public void OptionCommonSettingSavesMailAndFtpSettingsAndReadsThemBack()
        {
            SiteClient client = Admin();
            // Two rounds with different names make the second save overwrite values the first one
            // wrote, rather than pass because a value happened to match.
            foreach (string name in new[] { Unique("oa"), Unique("oa") })
            {
                SitePage page = client.Get("Option/OptionCommonSetting.aspx");
                SitePage saved = client.PostBack(page, "btnSave", new Dictionary<string, string>
                {
                    { "txtSMTPServer", "127.0.0.1" }, { "txtSMTPUser", name }, { "txtSMTPUserPassword", name + "pw" },
                    { "txtMailTitle", "title " + name }, { "txtMailFrom", name + "@from.test" }, { "txtAdminMailAddress", name + "@admin.test" },
                    { "cbNotifyAdmin", "on" }, { "cbNotifyUser", null }, { "chbNotifySettingAdmin", "on" },
                    { "txtFtpServerIP", "127.0.0.1" }, { "txtUserName", "ftp" + name }, { "txtPwd", "ftppw" + name },
                });
                Assert.Contains("Saved successfully.", Alerts(saved));

                page = client.Get("Option/OptionCommonSetting.aspx");
                Assert.Equal(name, Value(page, "txtSMTPUser"));
                // The password box renders empty, yet the NOTIFY row's F3 holds the password that
                // was posted. Saving must therefore not depend on the password being echoed back.
                Assert.Equal(new[] { string.Empty, name + "pw" }, new[] { Value(page, "txtSMTPUserPassword"), OptionBLL.GetSettingByF0("NOTIFY").F3 });
                Assert.Equal(name + "@admin.test", Value(page, "txtAdminMailAddress"));
                Assert.Equal("ftp" + name, Value(page, "txtUserName"));
                // The FTP password box is likewise rendered empty.
                Assert.Equal(string.Empty, Value(page, "txtPwd"));
                SettingsEntity mail = OptionBLL.GetSettingByF0("NOTIFY");
                // Pairs by position with the array below: F1 server, F2 user, F4 title, F5 sender,
                // then F7/F8/F9 for cbNotifyAdmin, cbNotifyUser and chbNotifySettingAdmin.
                Assert.Equal(new[] { "127.0.0.1", name, "title " + name, name + "@from.test", "Y", "N", "Y" },
                    new[] { mail.F1, mail.F2, mail.F4, mail.F5, mail.F7, mail.F8, mail.F9 });
                // The FTP fields are stored in a separate settings row keyed "FTPSettings": F1
                // server, F2 user, F3 password.
                SettingsEntity ftp = OptionBLL.GetSettingByF0("FTPSettings");
                Assert.Equal(new[] { "127.0.0.1", "ftp" + name, "ftppw" + name }, new[] { ftp.F1, ftp.F2, ftp.F3 });
            }
        }

        [Fact]
        public void OptionFileTypeAddsEditsAndDeletesFileTypes()
        {
            SiteClient client = Admin();
            string first = Unique("oaft"), second = Unique("oaft");
            try
            {
                foreach (string name in new[] { first, second })
                {
                    // A successful add redirects to the file type list, which must show the new
                    // name.
                    SitePage added = client.PostBack(client.Get("Option/OptionFileTypeAdd.aspx"), "btnAdd", new Dictionary<string, string>
                    {
                        { "txtFileTypeName", name }, { "TextFileTypeSuffix", ".oa" }, { "txtFileTypeDesc", "desc" },
                    });
                    Assert.Equal("/Option/OptionFileType.aspx", added.Path);
                    Assert.Contains(name, added.Html);
                }
                // The suffix is posted as ".oa" but stored without the dot, as "oa".
                Assert.Equal("oa", OptionBLL.GetFileTypeByName(first).FileTypeSuffix);

                // The same name with a different suffix must be refused by name alone.
                SitePage duplicate = client.PostBack(client.Get("Option/OptionFileTypeAdd.aspx"), "btnAdd", new Dictionary<string, string>
                {
                    { "txtFileTypeName", first }, { "TextFileTypeSuffix", "dup" },
                });
                Assert.Contains("File Type Name Exists", Alerts(duplicate));

                int secondId = OptionBLL.GetFileTypeByName(second).FileTypeID;
                // The detail page shows the stored "oa" with the dot put back, as ".oa".
                SitePage detail = client.Get("Option/OptionFileTypeDetail.aspx?FileTypeId=" + secondId);
                Assert.Equal(".oa", Value(detail, "txtFileTypeSuffix"));
                // Renaming the second type to the first's name is refused on the detail page as
                // well.
                Assert.Contains("File Type Name Exists", Alerts(client.PostBack(detail, "btnAdd", new Dictionary<string, string> { { "txtFileTypeName", first } })));
                client.PostBack(detail, "btnAdd", new Dictionary<string, string> { { "txtFileTypeSuffix", ".ob" }, { "txtFileTypeDesc", "changed" } });
                FileTypesEntity edited = OptionBLL.GetFileType(secondId);
                Assert.Equal(new[] { second, "ob", "changed" }, new[] { edited.FileTypeName, edited.FileTypeSuffix, edited.FileTypeDesc });

                SitePage list = client.Get("Option/OptionFileType.aspx");
                // Delete with nothing ticked only alerts and removes nothing.
                Assert.Contains("Select at least one file type.", Alerts(client.PostBack(list, "btnDelete")));
                // On this list, ticking the row's checkbox is posted as its own event first. The
                // returned page carries the tick into the following Delete post.
                list = client.PostBackEvent(list, RowField(list, second, "chkSelect"), new Dictionary<string, string> { { RowField(list, second, "chkSelect"), "on" } });
                SitePage deleted = client.PostBack(list, "btnDelete");
                Assert.DoesNotContain(second, deleted.Html);
                Assert.Contains(first, deleted.Html);
                // A deleted file type is no longer found by name; GetFileTypeByName returns null.
                Assert.Null(OptionBLL.GetFileTypeByName(second));
            }
            finally
            {
                // DeleteFileTypes skips names it cannot find, so cleanup works however far the try
                // block got.
                DeleteFileTypes(first, second);
            }
        }

        [Fact]
        public void OptionConvertPathSavesFoldersAndRefusesATypeOfAnotherFolder()
        {
            SiteClient client = Admin();
            string[] types = { Unique("oacv"), Unique("oacv"), Unique("oacv") };
            string folder = Unique("oadir"), other = Unique("oadir"), renamed = Unique("oadir");
            try
            {
                // The three file types are made straight through the BLL. Their IDs are what the
                // list boxes post.
                int[] ids = types.Select(NewFileType).ToArray();

                SitePage edit = client.Get("Option/OptionConvertPathEdit.aspx");
                // Each btnAdd post moves one type ID from lboxFileTypes into the page's selection.
                // Two posts build up the folder's two types before it is saved.
                edit = client.PostBack(edit, "btnAdd", new Dictionary<string, string> { { "lboxFileTypes", ids[0].ToString() } });
                edit = client.PostBack(edit, "btnAdd", new Dictionary<string, string> { { "lboxFileTypes", ids[1].ToString() }, { "lboxSelectFiles", null } });
                SitePage list = client.PostBack(edit, "btnSave", new Dictionary<string, string> { { "txtFolderName", folder }, { "lboxSelectFiles", null } });
                Assert.Equal("/Option/OptionConvertPath.aspx", list.Path);
                // The row lists the folder's types comma-separated, in either order, so the
                // pattern accepts both.
                Assert.Matches(folder + "</a>\\s*</td>\\s*<td>(" + types[0] + "," + types[1] + "|" + types[1] + "," + types[0] + ")</td>", list.Html);
                // Folder returns IDs sorted ascending, so the comparison does not depend on the
                // order the rows are stored in.
                Assert.Equal(new[] { ids[0], ids[1] }, Folder(folder));

                // A second folder may not take a type the first one holds; without it, it is saved.
                edit = client.Get("Option/OptionConvertPathEdit.aspx");
                edit = client.PostBack(edit, "btnAdd", new Dictionary<string, string> { { "lboxFileTypes", ids[0].ToString() } });
                edit = client.PostBack(edit, "btnAdd", new Dictionary<string, string> { { "lboxFileTypes", ids[2].ToString() }, { "lboxSelectFiles", null } });
                SitePage refused = client.PostBack(edit, "btnSave", new Dictionary<string, string> { { "txtFolderName", other }, { "lboxSelectFiles", null } });
                // The alert names the type that clashes, here types[0], which the first folder
                // already holds.
                Assert.Contains("The file type " + types[0] + " is already used by another folder.", Alerts(refused));
                // btnRemove on the refused page takes ids[0] back out. Saving then keeps the
                // folder name already on that page and stores only ids[2].
                edit = client.PostBack(refused, "btnRemove", new Dictionary<string, string> { { "lboxSelectFiles", ids[0].ToString() } });
                list = client.PostBack(edit, "btnSave", new Dictionary<string, string> { { "lboxSelectFiles", null } });
                Assert.Equal(new[] { ids[2] }, Folder(other));

                // Renaming keeps the folder's types.
                edit = client.Get("Option/OptionConvertPathEdit.aspx?fileTypeFolder=" + folder);
                client.PostBack(edit, "btnSave", new Dictionary<string, string> { { "txtFolderName", renamed }, { "lboxSelectFiles", null } });
                // After the rename no rows remain under the old name, and both type IDs move to
                // the new one.
                Assert.Empty(Folder(folder));
                Assert.Equal(new[] { ids[0], ids[1] }, Folder(renamed));

                list = client.Get("Option/OptionConvertPath.aspx");
                // Unlike the file type list, this list's delete is posted with the checkbox ticked
                // in the same request.
                SitePage deleted = client.PostBack(list, "btnDelete", new Dictionary<string, string> { { RowField(list, other, "chkSelect"), "on" } });
                Assert.DoesNotContain(other, deleted.Html);
                Assert.Contains(renamed, deleted.Html);
                Assert.Empty(Folder(other));
            }
            finally
            {
                // All three folder names are passed, so cleanup covers whichever of them still
                // exist.
                OptionBLL.DeleteFileTypeFolder(new List<string> { folder, other, renamed });
                DeleteFileTypes(types);
            }
        }

        [Fact]
        public void OptionKeyWordsAddsEditsSearchesAndDeletesKeywords()
        {
            SiteClient client = Admin();
            string include = Unique("oakw"), exclude = Unique("oakw");
            try
            {
                AddKeyword(client, "1", "2", include);
                AddKeyword(client, "2", null, exclude);
                // The same rule again, in other case, is not stored twice.
                AddKeyword(client, "1", "2", include.ToUpper());
                Assert.Single(Keywords(include));
                ConfigKeyWordsEntity excluded = Keywords(exclude).Single();
                Assert.Equal(new[] { 2, 0 }, new[] { excluded.KeyWordsType, excluded.KeyWordsLevel });

                SitePage list = SearchKeyword(client, include);
                // The row reads Include, then High, then the linked keyword value.
                Assert.Matches("Include\\s*</td>\\s*<td>\\s*High\\s*</td>\\s*<td>\\s*<a[^>]*>" + include, list.Html);
                Assert.DoesNotContain(exclude, list.Html);

                int id = Keywords(include).Single().KeyWordsid;
                SitePage edit = client.Get("Option/OptionKeyWords_Add.aspx?KeyWordsId=" + id);
                Assert.Equal(include, Value(edit, "txtKeyWordsValue"));
                client.PostBack(edit, "btnSave", new Dictionary<string, string> { { "txtKeyWordsValue", include + "b" }, { "ddlKeyWordsLevel", "3" } });
                ConfigKeyWordsEntity edited = OptionBLL.GetKeyWordsByID(id);
                Assert.Equal(new[] { "1", "3", include + "b" }, new[] { edited.KeyWordsType.ToString(), edited.KeyWordsLevel.ToString(), edited.KeyWordsValue });

                // The search is by value, so searching the exclude keyword must not list the
                // include keyword.
                list = SearchKeyword(client, exclude);
                Assert.DoesNotContain(include, list.Html);
                SitePage deleted = client.PostBack(list, "btnDelete", new Dictionary<string, string> { { RowField(list, exclude, "chkSelect"), "on" } });
                Assert.DoesNotContain(exclude, deleted.Html);
                Assert.Empty(Keywords(exclude));
                Assert.Single(Keywords(include + "b"));
            }
            finally
            {
                // StartsWith(include) also catches the edited include + "b" row.
                OptionBLL.DeleteKeyWords(OptionBLL.GetKeyWords().Where(q => q.KeyWordsValue.StartsWith(include) || q.KeyWordsValue == exclude).Select(q => q.KeyWordsid).ToList());
            }
        }

        [Fact]
        public void OptionManagerMakesUsersAdministratorsGivesThemRolesAndTakesThatBack()
        {
            SiteClient client = Admin();
            // A fresh group with two fresh users gives the add page a user list that only this
            // test controls.
            GroupsEntity group = NewGroup();
            UsersEntity first = NewUser(group), second = NewUser(group);
            // The role is saved directly so that the role page has a row with a known name to
            // tick.
            var role = new RoleInfoEntity { RoleName = Unique("oarole"), RoleDescr = string.Empty, RoleLevel = 1 };
            Dal.SaveEntity(role);

            try
            {
                SitePage add = client.Get("Option/OptionManagerAdd.aspx");
                // Choosing the group is posted as a postback event. The returned page then lists
                // that group's users.
                add = client.PostBackEvent(add, "lstGroup", new Dictionary<string, string> { { "lstGroup", group.GroupID.ToString() } });
                Assert.Contains(second.UserName, add.Html);
                add = client.PostBack(add, "btnAdd", new Dictionary<string, string> { { "lstUser", first.UserID.ToString() } });
                add = client.PostBack(add, "btnAdd", new Dictionary<string, string> { { "lstUser", second.UserID.ToString() }, { "lstUserSelect", null } });
                // Even with rbNotAdmin chosen, both users end up with Uda03 "A", which is what
                // makes them appear in the administrator list.
                SitePage list = client.PostBack(add, "btnSubmit", new Dictionary<string, string> { { "lstUserSelect", null }, { "IsAdmin", "rbNotAdmin" } });
                Assert.Equal("/Option/OptionManager.aspx", list.Path);
                Assert.Equal(new[] { "A", "A" }, new[] { UsersBLL.GetUserByID(first.UserID).Uda03, UsersBLL.GetUserByID(second.UserID).Uda03 });
                Assert.Contains(second.UserName, SearchAdmin(client, second.UserName).Html);
                Assert.Equal("/Home/Welcome.aspx", new SiteClient().LogIn(first.UserName, "oapw").Path);

                SitePage roles = client.Get("Option/OptionManagerRole.aspx?adminName=" + first.UserName);
                // The role page is opened by adminName, and the role's row checkbox is ticked on
                // save.
                client.PostBack(roles, "btnSave", new Dictionary<string, string> { { RowField(roles, role.RoleName, "chkRole"), "on" } });
                // The administrator now holds exactly the one new role, which the list shows in
                // parentheses next to the name.
                Assert.Equal(new[] { role.RoleID }, AdminsBLL.GetAdminsRoleByAdminName(first.UserName).Select(q => q.RoleID));
                list = SearchAdmin(client, first.UserName);
                Assert.Contains("(" + role.RoleName + ")", list.Html);

                Assert.Contains("Select at least one administrator.", Alerts(client.PostBack(list, "btnDelete")));
                string check = RowField(list, first.UserName, "chkSelect");
                list = client.PostBackEvent(list, check, new Dictionary<string, string> { { check, "on" } });
                // Gone from the list; the search box still holds the name.
                Assert.DoesNotContain(">" + first.UserName + "<", client.PostBack(list, "btnDelete").Html);
                // Deleting clears Uda03 and the administrator's roles. The second user, who was
                // not ticked, keeps "A".
                Assert.Equal(string.Empty, UsersBLL.GetUserByID(first.UserID).Uda03);
                Assert.Empty(AdminsBLL.GetAdminsRoleByAdminName(first.UserName));
                Assert.Equal("A", UsersBLL.GetUserByID(second.UserID).Uda03);
                Assert.Equal("/UserEntrance/PrintedJob.aspx", new SiteClient().LogIn(first.UserName, "oapw").Path);
            }
            finally
            {
                // Cleanup takes both users out of the administrator list and removes the role.
                UsersBLL.DeleteAdmins(new List<int> { first.UserID, second.UserID });
                OptionBLL.DeleteRoleInfoByRoleID(role.RoleID);
            }
        }

        [Fact]
        public void OptionManagerPwdChangesAnAdministratorsPassword()
        {
            SiteClient client = Admin();
            string name = Unique("oaadm");
            // The admin row is inserted with an empty password, then given "old" through
            // UpdatePassword, so Validate has a known password to check.
            Dal.InsertEntity(new AdminsEntity { AdminName = name, AdminPWD = string.Empty, RealName = name, IsAdmin = 1, LastLoginDttm = DateTime.Now });
            AdminsBLL.UpdatePassword(name, "old");

            // An AdminName that matches no administrator redirects straight back to the list.
            Assert.Equal("/Option/OptionManager.aspx", client.Get("Option/OptionManagerPWD.aspx?AdminName=" + Unique("nobody")).Path);
            SitePage page = client.Get("Option/OptionManagerPWD.aspx?AdminName=" + name);
            Assert.Contains(name, page.Html);
            // TextBox1 and TextBox2 are the new password and its confirmation. When they differ,
            // the page shows "Password Not Same" and nothing is stored.
            SitePage mismatch = client.PostBack(page, "btnSubmit", new Dictionary<string, string> { { "TextBox1", "new1" }, { "TextBox2", "new2" } });
            Assert.Contains("Password Not Same", mismatch.Html);
            Assert.True(AdminsBLL.Validate(name, "old"));

            // Posts against the page as first loaded, not the mismatch response.
            SitePage saved = client.PostBack(page, "btnSubmit", new Dictionary<string, string> { { "TextBox1", "new1" }, { "TextBox2", "new1" } });
            Assert.Equal("/Option/OptionManager.aspx", saved.Path);
            // After the change, "old" no longer validates and "new1" logs in to Welcome.
            Assert.False(AdminsBLL.Validate(name, "old"));
            Assert.Equal("/Home/Welcome.aspx", new SiteClient().LogIn(name, "new1").Path);

            // An administrator OptionManager lists (a user with Uda03 "A"), through its reset-password link.
            UsersEntity listed = NewUser(NewGroup());
            UsersBLL.SaveAdminUsers(new List<int> { listed.UserID }, false);
            try
            {
                SitePage list = SearchAdmin(client, listed.UserName);
                // Pulls the reset link for this user out of the list. HtmlDecode undoes entities
                // such as &amp; in the href, and the Uri resolves it against the list page's
                // address.
                string link = WebUtility.HtmlDecode(Regex.Match(list.Html, @"href=""([^""]*OptionManagerPWD\.aspx\?AdminName=" + listed.UserName + @")""").Groups[1].Value);
                page = client.Get(new Uri(list.Url, link).ToString());
                Assert.Equal("/Option/OptionManagerPWD.aspx", page.Path);
                Assert.Contains(listed.UserName, page.Html);
                mismatch = client.PostBack(page, "btnSubmit", new Dictionary<string, string> { { "TextBox1", "new2" }, { "TextBox2", "new3" } });
                Assert.Contains("Password Not Same", mismatch.Html);
                // After the mismatch, the user row's password is still the "oapw" that NewUser
                // set.
                Assert.Equal("oapw", UsersBLL.GetUserByID(listed.UserID).UserPassword);

                saved = client.PostBack(page, "btnSubmit", new Dictionary<string, string> { { "TextBox1", "new2" }, { "TextBox2", "new2" } });
                Assert.Equal("/Option/OptionManager.aspx", saved.Path);
                Assert.Equal("/Home/Welcome.aspx", new SiteClient().LogIn(listed.UserName, "new2").Path);
                // The old password no longer logs in; the client ends on /Default.aspx instead of
                // Welcome.
                Assert.Equal("/Default.aspx", new SiteClient().LogIn(listed.UserName, "oapw").Path);
            }
            finally
            {
                UsersBLL.DeleteAdmins(new List<int> { listed.UserID });
            }
        }

        [Fact]
        public void OptionNotifySavesTheTextsAndFlagsOfTheEvents()
        {
            SiteClient client = Admin();
            // Every notification row is snapshot first, because the page edits site-wide texts;
            // finally writes each one back.
            List<OptionNotifyEntity> originals = OptionBLL.GetOptionNotifies();
            string text = Unique("oant");
            try
            {
                SitePage page = client.Get("Option/OptionNotify.aspx");
                // btnAddStart appends the property chosen in lbxNotifyProp to the start text on a
                // new line. The textarea then holds text + "\r\n%User%".
                page = client.PostBack(page, "btnAddStart", new Dictionary<string, string> { { "txtNotifyPrintStart", text }, { "lbxNotifyProp", "%User%" } });
                Assert.Contains(text + "\r\n%User%</textarea>", page.Html);
                // In each checkbox list, $0 is InUse and $1 is UseEmail. Start gets UseEmail only
                // ("N","Y"); fail gets InUse only ("Y","N").
                SitePage saved = client.PostBack(page, "btnSubmit", new Dictionary<string, string>
                {
                    { "cblPrintStart$1", "UseEmail" }, { "txtNotifyPrintFail", text + " fail %Document%" }, { "cblPrintFail$0", "InUse" },
                });
                Assert.Contains("Saved successfully.", Alerts(saved));

                // NotifyAt "1" holds the print-start texts and "3" the print-fail texts posted
                // above.
                OptionNotifyEntity start = OptionBLL.GetOptionNotifyByNotifyAt("1"), fail = OptionBLL.GetOptionNotifyByNotifyAt("3");
                Assert.Equal(new[] { text + "\r\n%User%", "N", "Y" }, new[] { start.NofityText, start.InUse, start.UseEmail });
                Assert.Equal(new[] { text + " fail %Document%", "Y", "N" }, new[] { fail.NofityText, fail.InUse, fail.UseEmail });
                // The audit request text carries the link to the audit page.
                Assert.Contains("{ClickThisHyperlinkUrl}:http://", OptionBLL.GetOptionNotifyByNotifyAt("4").NofityText);

                // Saved again unchanged, the texts stay as they are.
                client.PostBack(client.Get("Option/OptionNotify.aspx"), "btnSubmit");
                // The start text, including its \r\n, survives a save with no changes.
                Assert.Equal(text + "\r\n%User%", OptionBLL.GetOptionNotifyByNotifyAt("1").NofityText);
            }
            finally
            {
                // UpdateOptionNotify is applied to each saved original, undoing every text and
                // flag change.
                originals.ForEach(OptionBLL.UpdateOptionNotify);
            }
        }

        [Fact]
        public void OptionPaperTypeDetailEditsAPaperType()
        {
            SiteClient client = Admin();
            string name = Unique("oapt");
            // The paper type is inserted through the BLL with height 200, which the detail page
            // must show.
            OptionBLL.InsertPaperType(new PaperTypesEntity { PaperTypeCode = name, PaperTypeName = name, PaperWidth = 100, PaperHeight = 200, SizeLevel = "S", IsDeleted = "N" });
            int id = OptionBLL.GetPaperTypeByName(name).PaperTypeID;
            try
            {
                // Option -> Paper Type lists the paper types, each linking to its detail page.
                SitePage home = client.Get("Home/Welcome.aspx");
                // The list is reached through the Option Paper Type link on the Welcome page, not
                // by a typed URL.
                string menu = WebUtility.HtmlDecode(Regex.Match(home.Html, @"href=""([^""]*)"">Option Paper Type</a>").Groups[1].Value);
                SitePage list = client.Get(new Uri(home.Url, menu).ToString());
                Assert.Equal("/Option/OptionPaperType.aspx", list.Path);
                Assert.Contains(">A3</a>", list.Html);
                Assert.Contains(">A4</a>", list.Html);
                string link = WebUtility.HtmlDecode(Regex.Match(list.Html, @"href=""([^""]*)"">" + name + "</a>").Groups[1].Value);
                SitePage page = client.Get(new Uri(list.Url, link).ToString());
                // The row's link opens the detail page for this ID.
                Assert.Equal("/Option/OptionPaperTypeDetail.aspx?PaperTypeId=" + id, page.Url.PathAndQuery);

                // The height may render with decimals, e.g. "200.00". Split('.')[0] keeps "200".
                Assert.Equal("200", Value(page, "txtPaperHeight").Split('.')[0]);
                list = client.PostBack(page, "btnAdd", new Dictionary<string, string>
                {
                    { "txtPaperTypeName", name + "b" }, { "txtPaperWidth", "297" }, { "txtPaperHeight", "420.5" }, { "ddlSize", "L" },
                });
                PaperTypesEntity edited = OptionBLL.GetPaperType(id);
                // Renaming also updates PaperTypeCode, and 420.5 is kept as a decimal.
                Assert.Equal(new object[] { name + "b", name + "b", 297m, 420.5m, "L" },
                    new object[] { edited.PaperTypeName, edited.PaperTypeCode, edited.PaperWidth, edited.PaperHeight, edited.SizeLevel });
                // IsLargePaper goes by name and reflects the posted size level "L".
                Assert.True(OptionBLL.IsLargePaper(name + "b"));
                Assert.Equal("/Option/OptionPaperType.aspx", list.Path);
                // The width may render as 297 or 297.00 and the height as 420.5 or 420.50, so the
                // pattern allows trailing zeros.
                Assert.Matches(">" + name + @"b</a></td><td>297(\.0*)?</td><td>420\.50*</td><td>L</td>", list.Html);

                // The list deletes the ticked paper type.
                SitePage deleted = client.PostBack(list, "btnDelete", new Dictionary<string, string> { { RowField(list, name + "b", "chkSelect"), "on" } });
                Assert.Null(OptionBLL.GetPaperType(id));
                Assert.DoesNotContain(">" + name + "b</a>", deleted.Html);
                Assert.Contains(">A4</a>", deleted.Html);
            }
            finally
            {
                // Delete runs only if the row survived, i.e. the test failed before its own
                // delete.
                if (OptionBLL.GetPaperType(id) != null)
                {
                    OptionBLL.DeletePaperType(id);
                }
            }
        }

        [Fact]
        public void OptionProjectAddsEditsSearchesAndDeletesProjects()
        {
            SiteClient client = Admin();
            string first = Unique("oaprj"), second = Unique("oaprj");
            try
            {
                foreach (string name in new[] { first, second })
                {
                    // The detail page with no projectID creates a new project and redirects to the
                    // list.
                    SitePage saved = client.PostBack(client.Get("Option/OptionProjectDetail.aspx"), "btnSave", new Dictionary<string, string>
                    {
                        { "txtProjectName", name }, { "txtProjectDesc", "desc " + name },
                    });
                    Assert.Equal("/Option/OptionProject.aspx", saved.Path);
                }
                ProjectInfoEntity project = ProjectBLL.GetProjectByName(first);
                // The project ID is a 32-character upper-case hex string, e.g. as produced from a
                // GUID without dashes.
                Assert.Matches("^[0-9A-F]{32}$", project.ProjectID);
                // UpdateBy records the logged-in name, "admin".
                Assert.Equal("admin", project.UpdateBy);

                SitePage duplicate = client.PostBack(client.Get("Option/OptionProjectDetail.aspx"), "btnSave", new Dictionary<string, string> { { "txtProjectName", first } });
                Assert.Contains("A project with this name already exists.", Alerts(duplicate));
                // Saving with no name stays on the detail page instead of redirecting.
                Assert.Equal("/Option/OptionProjectDetail.aspx", client.PostBack(client.Get("Option/OptionProjectDetail.aspx"), "btnSave").Path);

                SitePage edit = client.Get("Option/OptionProjectDetail.aspx?projectID=" + project.ProjectID);
                client.PostBack(edit, "btnSave", new Dictionary<string, string> { { "txtProjectDesc", "changed" } });
                // Editing through projectID changes only the description of the existing project.
                Assert.Equal("changed", ProjectBLL.GetProjectByID(project.ProjectID).ProjectDesc);

                SitePage list = client.PostBack(client.Get("Option/OptionProject.aspx"), "btnSearch", new Dictionary<string, string> { { "txtSprjName", first } });
                Assert.Contains(first, list.Html);
                Assert.DoesNotContain(second, list.Html);

                // As with file types, Delete needs a tick. The tick is posted as its own event
                // before Delete.
                Assert.Contains("Select at least one project.", Alerts(client.PostBack(list, "btnDelete")));
                string check = RowField(list, first, "chkSelect");
                list = client.PostBackEvent(list, check, new Dictionary<string, string> { { check, "on" } });
                Assert.DoesNotContain(">" + first + "<", client.PostBack(list, "btnDelete").Html);
                Assert.Null(ProjectBLL.GetProjectByName(first));
                Assert.NotNull(ProjectBLL.GetProjectByName(second));
            }
            finally
            {
                // Both names are looked up, and whichever projects still exist are deleted.
                foreach (string name in new[] { first, second })
                {
                    ProjectInfoEntity project = ProjectBLL.GetProjectByName(name);
                    if (project != null)
                    {
                        ProjectBLL.DeleteProjectByID(project.ProjectID);
                    }
                }
            }
        }

        private static SiteClient Admin()
        {
            var client = new SiteClient();
            // The admin account logs in with an empty password; every test starts from this
            // session.
            client.LogIn("admin", string.Empty);
            return client;
        }

        /// <summary>
        /// The administrator list searched by user name.
        /// </summary>
        private static SitePage SearchAdmin(SiteClient client, string userName)
        {
            // Posts the search on a freshly loaded list, so earlier filters do not carry over.
            return client.PostBack(client.Get("Option/OptionManager.aspx"), "btnSearch", new Dictionary<string, string> { { "txtUserName", userName } });
        }

        private static string Unique(string prefix)
        {
            // The prefix plus the first 10 hex digits of a new GUID; for "oaft" that gives a
            // 14-character name.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>
        /// The texts of the page's script alerts.
        /// </summary>
        private static List<string> Alerts(SitePage page)
        {
            // Catches only alert('...') calls whose text has no single quote.
            return Regex.Matches(page.Html, @"alert\('([^']*)'\)").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        /// <summary>
        /// The value of the input whose server ID is <paramref name="id"/>.
        /// </summary>
        private static string Value(SitePage page, string id)
        {
            // Matches on the part of the name after the last "$", so naming-container prefixes do
            // not matter. First throws if no such input exists.
            Match input = Regex.Matches(page.Html, @"<input\b[^>]*>").Cast<Match>()
                .First(m => Regex.IsMatch(m.Value, @"\sname=""[^""]*\$" + id + @""""));
            Match value = Regex.Match(input.Value, @"\svalue=""([^""]*)""");
            // An input with no value attribute reads as empty. Entities such as &amp; are decoded.
            return value.Success ? WebUtility.HtmlDecode(value.Groups[1].Value) : string.Empty;
        }

        /// <summary>
        /// The form name of the control <paramref name="id"/> in the table row that shows <paramref name="text"/>.
        /// </summary>
        private static string RowField(SitePage page, string text, string id)
        {
            // Singleline lets .*? run across line breaks, so each match is one whole row. The
            // first row holding both the text and the control is used.
            string row = Regex.Matches(page.Html, @"<tr\b.*?</tr>", RegexOptions.Singleline).Cast<Match>()
                .Select(m => m.Value).First(r => r.Contains(text) && r.Contains("$" + id + "\""));
            // Returns the full posted name, container prefix included, as PostBack and
            // PostBackEvent need it.
            return Regex.Match(row, @"name=""([^""]*\$" + id + @")""").Groups[1].Value;
        }

        private static void AddKeyword(SiteClient client, string type, string level, string value)
        {
            SitePage page = client.Get("Option/OptionKeyWords_Add.aspx");
            // For any type other than "1", the type change is posted as its own event first, so
            // the page is in that type's state before saving.
            if (type != "1")
            {
                page = client.PostBackEvent(page, "ddlKeyWordsType", new Dictionary<string, string> { { "ddlKeyWordsType", type } });
            }
            var fields = new Dictionary<string, string> { { "ddlKeyWordsType", type }, { "txtKeyWordsValue", value } };
            // A null level leaves the field out; the exclude keyword is added this way and stored
            // with level 0.
            if (level != null)
            {
                fields.Add("ddlKeyWordsLevel", level);
            }
            // A successful save always redirects to the keyword list, so every call also asserts
            // the add went through.
            Assert.Equal("/Option/OptionKeyWords.aspx", client.PostBack(page, "btnSave", fields).Path);
        }

        /// <summary>
        /// The keyword list searched by value.
        /// </summary>
        private static SitePage SearchKeyword(SiteClient client, string value)
        {
            return client.PostBack(client.Get("Option/OptionKeyWords.aspx"), "btnSearch", new Dictionary<string, string> { { "txtKeyWordsValue", value } });
        }

        private static List<ConfigKeyWordsEntity> Keywords(string value)
        {
            return OptionBLL.GetKeyWords().Where(q => q.KeyWordsValue.Equals(value, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        private static int NewFileType(string name)
        {
            // The suffix is stored bare, "oa", as the add page would store ".oa". The name is read
            // back to get the new ID.
            OptionBLL.InsertFileType(new FileTypesEntity { FileTypeName = name, FileTypeSuffix = "oa", FileTypeDesc = string.Empty, FileTypeIcon = string.Empty, IsDeleted = "N" });
            return OptionBLL.GetFileTypeByName(name).FileTypeID;
        }

        private static void DeleteFileTypes(params string[] names)
        {
            foreach (string name in names)
            {
                FileTypesEntity fileType = OptionBLL.GetFileTypeByName(name);
                if (fileType != null)
                {
                    OptionBLL.DeleteFileType(fileType.FileTypeID);
                }
            }
        }

        private static int[] Folder(string name)
        {
            // Sorted so callers can compare against an ordered array; a folder with no rows gives
            // an empty array.
            return OptionBLL.GetFileTypeFolders().Where(q => q.FolderName == name).Select(q => q.FileTypeID).OrderBy(q => q).ToArray();
        }

        /// <summary>
        /// A root group on the group template config 2.
        /// </summary>
        private static GroupsEntity NewGroup()
        {
            var group = new GroupsEntity
            {
                GroupName = Unique("oagrp"), GroupType = "USER", GroupDesc = string.Empty, IsDeleted = "N", ConfigID = 2, Uda01 = "0",
                IsAudit = "N", IsCardAudit = "N", IsFollowMe = "N", IsClientAudit = "N", AddDate = DateTime.Now, UpdateDate = DateTime.Now
            };
            // SaveEntity is called on the same instance that is returned, and NewUser reads its
            // GroupID.
            Dal.SaveEntity(group);
            return group;
        }

        /// <summary>
        /// A user of the group with the password "oapw".
        /// </summary>
        private static UsersEntity NewUser(GroupsEntity group)
        {
            // SaveUser returns the new user's ID. The user is read back and its password set to
            // "oapw" in a second update.
            UsersEntity user = UsersBLL.GetUserByID(UsersBLL.SaveUser(group, Unique("oausr"), string.Empty, string.Empty));
            user.UserPassword = "oapw";
            UsersBLL.UpdateUser(user);
            return user;
        }
    }
}
