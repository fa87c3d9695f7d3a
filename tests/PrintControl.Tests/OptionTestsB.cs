/*
 * Drives the Option pages end to end through a SiteClient logged in as admin: each test loads a
 * page, posts back its web form with chosen field values, then checks both the returned HTML and
 * the database rows read through the BLL classes. Every test seeds its own roles, groups, servers,
 * printers, configs and banners under names made unique by a GUID fragment, so tests neither
 * collide nor depend on leftovers. The private helpers at the end parse the rendered HTML with
 * regular expressions to read alert texts, find controls, list box options, row-scoped check
 * boxes, rights states and links. Control names are matched by their suffix after '$' because the
 * rendered names carry container prefixes.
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
    /// The Option pages of the second half (project users, registration, roles and their rights,
    /// settings templates and their application, XPS banner and watermark templates, allowed web
    /// sites), over HTTP against the site ./start.sh started, logged in as admin. Rows are made with
    /// unique names; the database is read and seeded through 004 after the site's start-up code.
    /// </summary>
    public class OptionTestsB : IClassFixture<BusinessTests.Start>
    {
        /// <summary>
        /// NewServer, NewPrinter and NewGroup read the entity's ID right after SaveEntity, so these
        /// tests depend on that call setting the generated key on the object it is given.
        /// </summary>
        private static readonly ICommonDal Dal = new CommonDal();

        [Fact]
        public void OptionProjectUserAssignsAndRemovesUsers()
        {
            SiteClient client = Admin();
            // Both users go into this new group, so they appear in lstUser once the page is
            // switched to it.
            GroupsEntity group = NewGroup(0);
            UsersEntity first = NewUser(group), second = NewUser(group);
            // The project is saved through ProjectBLL rather than through a page, so only the user
            // assignment is exercised over HTTP.
            var project = new ProjectInfoEntity
            {
                ProjectID = Guid.NewGuid().ToString("N").ToUpper(), ProjectName = Unique("obprj"), ProjectDesc = string.Empty,
                UpdateBy = "admin", UpdateDttm = DateTime.Now, UpdateIP = "127.0.0.1"
            };
            ProjectBLL.SaveProject(project);
            try
            {
                // The projectID query string picks which project the page edits; its name in the
                // HTML shows the right one loaded.
                SitePage page = client.Get("Option/OptionProjectUser.aspx?projectID=" + project.ProjectID);
                Assert.Contains(project.ProjectName, page.Html);
                // Raising lstGroup's event is what refills lstUser with this group's users; adding
                // by UserID before this would find no matching option.
                page = client.PostBackEvent(page, "lstGroup", Fields("lstGroup", group.GroupID));
                foreach (UsersEntity user in new[] { first, second })
                {
                    // Each btnAdd round trip returns a new page whose state carries the selection
                    // so far, so page is replaced on every pass and the second add builds on the
                    // first.
                    page = client.PostBack(page, "userSelect$btnAdd", Fields("lstUser", user.UserID));
                }
                Assert.Contains("Saved successfully.", Alerts(client.PostBack(page, "btnSave")));
                // The sorted IDs are compared with first then second, so this holds only when
                // first has the lower ID.
                Assert.Equal(new[] { first.UserID, second.UserID }, ProjectBLL.GetUserIdsByProjectID(project.ProjectID).OrderBy(q => q));

                // A fresh GET starts from what was saved, so the removal below acts on the stored
                // assignment rather than on the earlier page state.
                page = client.Get("Option/OptionProjectUser.aspx?projectID=" + project.ProjectID);
                page = client.PostBack(page, "userSelect$btnRemove", Fields("lstUserSelect", first.UserID));
                client.PostBack(page, "btnSave");
                // Only second is left after the save, so removing one user does not clear the
                // others.
                Assert.Equal(new[] { second.UserID }, ProjectBLL.GetUserIdsByProjectID(project.ProjectID));
            }
            finally
            {
                // The project is removed even when an assertion fails; the group and users made
                // above stay in the database.
                ProjectBLL.DeleteProjectByID(project.ProjectID);
            }
        }

        [Fact]
        public void OptionRegShowsTheLicenceAndRefusesEveryCode()
        {
            SiteClient client = Admin();
            // The stored code is read first so each refused submission can be shown to leave it
            // unchanged.
            string regCode = OptionBLL.GetRegInfo().RegCode;
            SitePage page = client.Get("Option/OptionReg.aspx");
            Assert.Equal(200, page.Status);
            Assert.Contains("lbExpirationDate", page.Html);
            // Until btnEnterRegCode is pressed the code box is not rendered at all.
            Assert.False(HasField(page, "txtRegCode"));
            // The page relies on a MACHINECODE setting already being stored, looked up by its F0
            // key.
            Assert.NotNull(OptionBLL.GetSettingByF0("MACHINECODE"));

            // This opened page is the base for every submission in the loop, so each code is tried
            // from the same state.
            page = client.PostBack(page, "btnEnterRegCode");
            foreach (string code in new[] { "OB-" + Guid.NewGuid().ToString("N"), "not a licence" })
            {
                // Two different bad codes are tried: one shaped with a prefix and hex digits, one
                // plain text.
                SitePage submitted = client.PostBack(page, "btnSubmit", new Dictionary<string, string> { { "txtRegCode", code } });

                // Refused: no redirect to a fresh page, the code box stays open and nothing is stored.
                Assert.Equal("/Option/OptionReg.aspx", submitted.Path);
                // The box stays rendered after a refusal, so the user can correct the code.
                Assert.True(HasField(submitted, "txtRegCode"));
                Assert.Equal(regCode, OptionBLL.GetRegInfo().RegCode);
            }
            // Cancel from the opened page hides the code box again.
            Assert.False(HasField(client.PostBack(page, "btnCancel"), "txtRegCode"));
        }

        [Fact]
        public void OptionRoleAddAddsAndEditsRolesAndRefusesADuplicateName()
        {
            SiteClient client = Admin();
            string first = Unique("obrole"), second = Unique("obrole");
            foreach (string name in new[] { first, second })
            {
                // A saved role redirects to the role list; this path is how success is detected.
                Assert.Equal("/Option/OptionRole.aspx", AddRole(client, name).Path);
            }
            // Adding first again must fail because the name is already taken.
            SitePage duplicate = AddRole(client, first);
            // A refused add stays on the add page instead of redirecting.
            Assert.Equal("/Option/OptionRoleAdd.aspx", duplicate.Path);
            Assert.Contains("A role with this name already exists.", Alerts(duplicate));
            // Exactly one role with that name exists, so the refusal stored nothing.
            Assert.Single(OptionBLL.GetRoleInfo(), q => q.RoleName == first);

            RoleInfoEntity role = Role(second);
            // Passing roleID opens the page in edit mode for an existing role.
            SitePage edit = client.Get("Option/OptionRoleAdd.aspx?roleID=" + role.RoleID);
            // Only the description is overridden, so the name stays and no duplicate check trips.
            client.PostBack(edit, "btnSave", new Dictionary<string, string> { { "txtRoleDesc", "changed" } });
            Assert.Equal("changed", Role(second).RoleDescr);
            // Cleanup runs only when every assertion passes; the unique names keep any leftovers
            // out of later runs.
            DeleteRoles(first, second);
        }

        [Fact]
        public void OptionRoleSearchesAndDeletesTheSelectedRole()
        {
            SiteClient client = Admin();
            // Both names share one prefix and differ in the last character, so searching the full
            // name of one must leave out the other.
            string prefix = Unique("obrole"), name = prefix + "a", other = prefix + "b";
            AddRole(client, name);
            AddRole(client, other);

            SitePage list = SearchRole(client, name);
            Assert.Contains(name, list.Html);
            Assert.DoesNotContain(other, list.Html);
            // Deleting with nothing ticked is refused with an alert.
            Assert.Contains("Select at least one role.", Alerts(client.PostBack(list, "btnDelete")));

            // Select ticks the row by posting back, and the delete goes out from that returned
            // page.
            client.PostBack(Select(client, list, name), "btnDelete");
            Assert.Null(Role(name));
            // The other role is untouched, so only ticked rows are deleted.
            Assert.NotNull(Role(other));
            DeleteRoles(other);
        }

        [Fact]
        public void OptionRoleKeepsARoleAnAdministratorStillHolds()
        {
            SiteClient client = Admin();
            string prefix = Unique("obrole"), held = prefix + "a", free = prefix + "b", adminName = Unique("obadm");
            AddRole(client, held);
            AddRole(client, free);
            RoleInfoEntity heldRole = Role(held);
            // An administrator name that only this test uses is given the held role, which makes
            // that role undeletable.
            AdminsBLL.UpdateAdminsRole(new List<AdminsRoleEntity> { new AdminsRoleEntity { AdminName = adminName, RoleID = heldRole.RoleID } }, adminName);
            try
            {
                // Searching by the shared prefix lists both roles.
                SitePage list = SearchRole(client, prefix);
                // The inner Select ticks held and returns a page; the outer one ticks free on that
                // page, so both ticks are posted with the delete.
                list = Select(client, Select(client, list, held), free);
                SitePage deleted = client.PostBack(list, "btnDelete");

                // The delete is partial: free goes, held stays, and the alert names the role that
                // was kept.
                Assert.Contains("Role " + held + " is assigned to an administrator and cannot be deleted.", Alerts(deleted));
                Assert.NotNull(Role(held));
                Assert.Null(Role(free));
            }
            finally
            {
                // An empty list clears the administrator's roles, so held can then be removed.
                AdminsBLL.UpdateAdminsRole(new List<AdminsRoleEntity>(), adminName);
                DeleteRoles(held, free);
            }
        }

        [Fact]
        public void OptionRoleRightsCascadesAServerToItsPrintersAndSavesThem()
        {
            SiteClient client = Admin();
            RoleInfoEntity role = NewRole();
            ServersEntity server = NewServer(Unique("obsrv"));
            PrintersEntity first = NewPrinter(server, "N"), second = NewPrinter(server, "N");
            // Rights items are named by a type letter and an ID, as in S5 for server 5 or P9 for
            // printer 9; each item's check boxes render as item$chkView and item$chkEdit.
            string s = "S" + server.ServerID, p1 = "P" + first.PrinterID, p2 = "P" + second.PrinterID;

            SitePage page = client.Get("Option/OptionRoleRights.aspx?roleID=" + role.RoleID);
            // Raising the server's chkView event with the box ticked stands in for a click and
            // lets the page cascade the tick to that server's printers.
            page = client.PostBackEvent(page, s + "$chkView", new Dictionary<string, string> { { s + "$chkView", "on" } });
            // All three items read V, so viewing a server grants viewing on each of its printers.
            Assert.Equal(new[] { "V", "V", "V" }, new[] { Right(page, s), Right(page, p1), Right(page, p2) });

            Assert.Contains("Saved successfully.", Alerts(client.PostBack(page, "btnSave")));
            List<RoleRightsEntity> rights = OptionBLL.GetRoleRightsByRoleID(role.RoleID);
            // Each row is flattened as type, ID, '/', parent ID and detail; for server 5 with
            // printers 9 and 10 this gives P9/5V, P10/5V and S5/0V, since a server's parent is 0.
            // Both sides are sorted as strings so the order of rows does not matter.
            Assert.Equal(new[] { p1 + "/" + server.ServerID + "V", p2 + "/" + server.ServerID + "V", s + "/0V" }.OrderBy(q => q),
                rights.Select(q => q.RightsType + q.Rightsid + "/" + q.RightsParentid + q.RightsDetail).OrderBy(q => q));

            // Taking the server's right away takes its printers' rights too.
            page = client.Get("Option/OptionRoleRights.aspx?roleID=" + role.RoleID);
            // A null value clears the server's view box in the posted form, and the page clears
            // the printers along with it.
            page = client.PostBackEvent(page, s + "$chkView", new Dictionary<string, string> { { s + "$chkView", null } });
            Assert.Equal(new[] { "", "", "" }, new[] { Right(page, s), Right(page, p1), Right(page, p2) });
            client.PostBack(page, "btnSave");
            // Saving the cleared page removes every right of the role.
            Assert.Empty(OptionBLL.GetRoleRightsByRoleID(role.RoleID));
            DeleteRoles(role.RoleName);
        }

        [Fact]
        public void OptionRoleRightsCascadesAGroupToItsSubgroups()
        {
            SiteClient client = Admin();
            RoleInfoEntity role = NewRole();
            GroupsEntity parent = NewGroup(0);
            GroupsEntity child = NewGroup(parent.GroupID), other = NewGroup(parent.GroupID);
            // Group items use the letter G for parent and subgroups alike.
            string g = "G" + parent.GroupID, c1 = "G" + child.GroupID, c2 = "G" + other.GroupID;

            SitePage page = client.Get("Option/OptionRoleRights.aspx?roleID=" + role.RoleID);
            // Ticking edit on the parent sets E on it and on both subgroups.
            page = client.PostBackEvent(page, g + "$chkEdit", new Dictionary<string, string> { { g + "$chkEdit", "on" } });
            Assert.Equal(new[] { "E", "E", "E" }, new[] { Right(page, g), Right(page, c1), Right(page, c2) });

            // Clearing a subgroup clears it alone.
            page = client.PostBackEvent(page, c1 + "$chkView", new Dictionary<string, string> { { c1 + "$chkView", null }, { c1 + "$chkEdit", null } });
            // The parent and the other subgroup keep E, so clearing a child does not spread upward
            // or sideways.
            Assert.Equal(new[] { "E", "", "E" }, new[] { Right(page, g), Right(page, c1), Right(page, c2) });

            client.PostBack(page, "btnSave");
            // The projection leaves out the parent ID, so only type, ID and detail are checked;
            // the cleared subgroup has no row.
            Assert.Equal(new[] { g + "E", c2 + "E" }.OrderBy(q => q),
                OptionBLL.GetRoleRightsByRoleID(role.RoleID).Select(q => q.RightsType + q.Rightsid + q.RightsDetail).OrderBy(q => q));
            page = client.Get("Option/OptionRoleRights.aspx?roleID=" + role.RoleID);
            // A fresh load shows the same states, so the page rebuilds them from the saved rows.
            Assert.Equal(new[] { "E", "", "E" }, new[] { Right(page, g), Right(page, c1), Right(page, c2) });
            // The role's rights are removed before the role itself.
            OptionBLL.DeleteRoleRights(role.RoleID);
            DeleteRoles(role.RoleName);
        }

        [Fact]
        public void OptionTemplateApplyReplacesTheServersPrivateConfig()
        {
            SiteClient client = Admin();
            // The config returned for the unique name is marked as a template and used as the one
            // to apply.
            int template = NewTemplate(ServersBLL.SaveServerConfigByTemplate(Unique("obtpl"), 1));
            ServersEntity own = NewServer(Unique("obsrv"));
            // own gets a config of its own, named after the server, which applying a template must
            // delete.
            own.ConfigID = ServersBLL.SaveServerConfigByTemplate(own.ServerName, 1);
            ServersBLL.UpdateServer(own);
            // shared keeps config 1 from NewServer, a template that must survive the apply.
            ServersEntity shared = NewServer(Unique("obsrv"));
            int privateConfig = own.ConfigID;
            // Precondition: the private config has a time section, so its removal later is
            // meaningful.
            Assert.NotNull(ConfigsBLL.GetConfigTimeByConfigID(privateConfig));

            SitePage page = client.Get("Option/OptionTemplateApply.aspx?configID=" + template);
            foreach (ServersEntity server in new[] { own, shared })
            {
                // btnAdd moves the server from lstSubSelect to the apply list; each pass builds on
                // the previous page.
                page = client.PostBack(page, "btnAdd", Fields("lstSubSelect", server.ServerID));
            }
            Assert.Contains("Saved successfully.", Alerts(client.PostBack(page, "btnSave")));

            // Both servers now point at the applied template.
            Assert.Equal(template, ServersBLL.GetServerByServerID(own.ServerID).ConfigID);
            Assert.Equal(template, ServersBLL.GetServerByServerID(shared.ServerID).ConfigID);
            // The private config and its sections are gone; the template the other server had stays.
            Assert.Null(ConfigsBLL.GetConfigByConfigID(privateConfig));
            Assert.Null(ConfigsBLL.GetConfigTimeByConfigID(privateConfig));
            Assert.Null(ConfigsBLL.GetConfigFileByConfigID(privateConfig));
            // Config 1, which shared used before, still exists.
            Assert.NotNull(ConfigsBLL.GetConfigByConfigID(1));
            Assert.NotNull(ConfigsBLL.GetConfigTimeByConfigID(template));

            SitePage reloaded = client.Get("Option/OptionTemplateApply.aspx?configID=" + template);
            // The reloaded page lists both servers in lstApplyList, so the assignment is read back
            // from the database.
            Assert.Contains(own.ServerName, Options(reloaded, "lstApplyList"));
            Assert.Contains(shared.ServerName, Options(reloaded, "lstApplyList"));

            // A server taken off the list is saved without the template.
            page = client.PostBack(reloaded, "btnRemove", Fields("lstApplyList", shared.ServerID));
            Assert.Contains("Saved successfully.", Alerts(client.PostBack(page, "btnSave")));
            // A server taken off the list gets ConfigID 0.
            Assert.Equal(0, ServersBLL.GetServerByServerID(shared.ServerID).ConfigID);
            // The server still on the list keeps the template.
            Assert.Equal(template, ServersBLL.GetServerByServerID(own.ServerID).ConfigID);
        }

        [Fact]
        public void OptionTemplateApplyXpsBnrwmkAppliesABannerAndDropsThePrintersPrivateOne()
        {
            SiteClient client = Admin();
            // template is a template banner; own is a banner that is not a template, meant to
            // belong to one printer.
            XpsBannerConfigEntity template = NewBanner("Y"), own = NewBanner("N");
            ServersEntity server = ServersBLL.GetServers().FirstOrDefault(q => q.ServerName == "127.0.0.1") ?? NewServer("127.0.0.1");
            PrintersEntity printer = NewPrinter(server, "Y");
            // The printer refers to its own banner by that banner's ConfigID as a string.
            printer.XpsBanner = own.ConfigID.ToString();
            Dal.SaveEntity(printer);
            // other starts with no banner.
            PrintersEntity other = NewPrinter(server, "Y");

            SitePage page = client.Get("Option/OptionTemplateApplyXpsBnrwmk.aspx?configID=" + template.ConfigID + "&templateType=Banner");
            Assert.Contains(template.BannerName, page.Html);
            // Choosing the server fills lstSubSelect with its printers, which the adds below pick
            // from.
            page = client.PostBackEvent(page, "lstMainSelect", Fields("lstMainSelect", server.ServerID));
            foreach (PrintersEntity p in new[] { printer, other })
            {
                page = client.PostBack(page, "btnAdd", Fields("lstSubSelect", p.PrinterID));
            }
            Assert.Contains("Saved successfully.", Alerts(client.PostBack(page, "btnSave")));

            foreach (PrintersEntity p in new[] { printer, other })
            {
                PrintersEntity saved = PrintersBLL.GetPrinterByPrinterID(p.PrinterID);
                // The banner ID and the enabled flag are joined, so for ID 42 the expected text is
                // 42Y and one comparison checks both fields.
                Assert.Equal(template.ConfigID.ToString() + "Y", saved.XpsBanner + saved.XpsBannerEnabled);
            }
            // The printer's private banner is deleted once the template replaces it, while the
            // template itself stays.
            Assert.Null(PrintersBLL.GetPrinterXpsBannerByName(own.BannerName));
            Assert.NotNull(PrintersBLL.GetPrinterXpsBannerByName(template.BannerName));
        }

        [Fact]
        public void OptionTemplateListListsTheTemplatesAndOpensTheirPages()
        {
            SiteClient client = Admin();
            // A group's own config, saved as a template from GroupProp's template bar.
            GroupsEntity group = NewGroup(0);
            // The group gets a config of its own, named after the group and based on config 2.
            group.ConfigID = GroupsBLL.SaveGroupConfigByTemplate(group.GroupName, 2);
            Dal.SaveEntity(group);
            string template = Unique("obtpl");
            // Posting the template bar's save with a name saves the group's config as a template
            // under that name.
            client.PostBack(client.Get("Group/GroupProp.aspx?groupID=" + group.GroupID), "tempBar$btnSaveAsTemp",
                new Dictionary<string, string> { { "tempBar$txtTempName", template } });

            // The list is reached through the menu link on the welcome page, so the link target is
            // tested as well.
            SitePage list = Follow(client, client.Get("Home/Welcome.aspx"), "Option Template");
            Assert.Equal("/Option/OptionTemplateList.aspx", list.Path);
            // Each row is link text, expected config ID and expected page; the rows expect configs
            // 1 and 2 to be listed as Server and Group.
            foreach (Tuple<string, int, string> row in new[]
            {
                Tuple.Create("Server", 1, "OptionTemplateServer"), Tuple.Create("Group", 2, "OptionTemplateGroup"),
                Tuple.Create(template, group.ConfigID, "OptionTemplateGroup"),
            })
            {
                SitePage page = Follow(client, list, row.Item1);
                // The template saved from GroupProp opens the group template page with
                // group.ConfigID, so the save is expected to turn the group's own config into the
                // named template.
                Assert.Equal("/Option/" + row.Item3 + ".aspx?configID=" + row.Item2, page.Url.PathAndQuery);
                // The name field shows the link text as its value, so the right config is loaded.
                Assert.Contains("value=\"" + row.Item1 + "\"", page.Html);
            }
            // The Apply link is looked up in the row of the saved template, since each row has
            // one.
            SitePage apply = Follow(client, list, "Apply", template);
            Assert.Equal("/Option/OptionTemplateApply.aspx?configID=" + group.ConfigID, apply.Url.PathAndQuery);
            Assert.Contains(">" + template + "<", apply.Html);
            // The group still uses that config, so it already appears in the apply list.
            Assert.Contains(group.GroupName, Options(apply, "lstApplyList"));

            // The menu's watermark entry opens a blank watermark template; saved with a name, it lands on the list.
            SitePage blank = Follow(client, client.Get("Home/Welcome.aspx"), "Watermark");
            Assert.Equal("/Option/OptionTemplateWatermark.aspx", blank.Url.PathAndQuery);
            // A blank watermark form starts with this default name.
            Assert.Contains("value=\"WaterMark Template1\"", blank.Html);
            string watermark = Unique("obwm");
            SitePage saved = client.PostBack(blank, "btnSave", new Dictionary<string, string> { { "txtName", watermark } });
            // A saved watermark redirects to the template list, which then shows it.
            Assert.Equal("/Option/OptionTemplateList.aspx", saved.Path);
            Assert.Contains(">" + watermark + "<", saved.Html);
        }

        [Fact]
        public void OptionTemplateListDeletesTheTemplatesNoObjectUses()
        {
            SiteClient client = Admin();
            string unusedName = Unique("obtpl"), usedName = Unique("obtpl");
            // Both group configs are made and marked as templates; only the second gets a user
            // below.
            int unused = NewTemplate(GroupsBLL.SaveGroupConfigByTemplate(unusedName, 2));
            int used = NewTemplate(GroupsBLL.SaveGroupConfigByTemplate(usedName, 2));
            GroupsEntity group = NewGroup(0);
            group.ConfigID = used;
            // Saving the group on used keeps that template from being deleted.
            Dal.SaveEntity(group);
            // A template banner that nothing uses is deletable together with the configs.
            XpsBannerConfigEntity banner = NewBanner("Y");

            SitePage list = client.Get("Option/OptionTemplateList.aspx");
            // Deleting with nothing ticked is refused with an alert.
            Assert.Contains("Select at least one template.", Alerts(client.PostBack(list, "btnDelete")));
            // The three rows are ticked in one post; the unused config, the used config and the
            // banner are all on the same list.
            SitePage deleted = client.PostBack(list, "btnDelete", new Dictionary<string, string>
            {
                { RowField(list, unusedName, "chkSelect"), "on" }, { RowField(list, usedName, "chkSelect"), "on" },
                { RowField(list, banner.BannerName, "chkSelect"), "on" },
            });

            // One alert covers every template kept because it is still in use.
            Assert.Contains("Templates that a user, group, server or printer still uses were not deleted.", Alerts(deleted));
            Assert.Null(ConfigsBLL.GetConfigByConfigID(unused));
            Assert.Null(ConfigsBLL.GetConfigTimeByConfigID(unused));
            Assert.Null(PrintersBLL.GetPrinterXpsBannerByID(banner.ConfigID));
            // The used template is still stored.
            Assert.NotNull(ConfigsBLL.GetConfigByConfigID(used));
            Assert.DoesNotContain(">" + unusedName + "<", deleted.Html);
            Assert.DoesNotContain(">" + banner.BannerName + "<", deleted.Html);
            // The returned list drops the deleted rows and keeps the used one.
            Assert.Contains(">" + usedName + "<", deleted.Html);
        }

        [Theory]
        [InlineData("OptionTemplateServer")]
        [InlineData("OptionTemplatePrinter")]
        [InlineData("OptionTemplateUser")]
        [InlineData("OptionTemplateGroup")]
        public void OptionTemplatePagesSaveTheTemplatesNameAndDescription(string pageName)
        {
            SiteClient client = Admin();
            string name = Unique("obtpl");
            int configID;
            // Each page type has its own creation call; printer configs take an extra "P"
            // argument.
            switch (pageName)
            {
                case "OptionTemplateServer": configID = ServersBLL.SaveServerConfigByTemplate(name, 1); break;
                case "OptionTemplatePrinter": configID = PrintersBLL.SavePrinterConfigByTemplate(name, 1, "P"); break;
                case "OptionTemplateUser": configID = UsersBLL.SaveUserConfigByTemplate(name, 2); break;
                default: configID = GroupsBLL.SaveGroupConfigByTemplate(name, 2); break;
            }
            // The config is marked as a template before the page is opened.
            NewTemplate(configID);

            SitePage page = client.Get("Option/" + pageName + ".aspx?configID=" + configID);
            Assert.Equal(200, page.Status);
            Assert.Contains(name, page.Html);
            SitePage saved = client.PostBack(page, "btnSave", new Dictionary<string, string> { { "txtName", name + "x" }, { "txtDesc", "desc " + name } });
            Assert.Contains("Saved successfully.", Alerts(saved));
            ConfigsEntity config = ConfigsBLL.GetConfigByConfigID(configID);
            // Name and description are stored, and IsTemplate is still Y after the save.
            Assert.Equal(new[] { name + "x", "desc " + name, "Y" }, new[] { config.ConfigName, config.ConfigDesc, config.IsTemplate });
        }

        [Fact]
        public void OptionTemplateXpsBannerAddsTemplatesAndRefusesADuplicateOrABadBarcode()
        {
            SiteClient client = Admin();
            string first = Unique("obban"), second = Unique("obban");
            foreach (string name in new[] { first, second })
            {
                // An empty query opens the page to make a new banner.
                SitePage saved = SaveBanner(client, "", name, new Dictionary<string, string> { { "txtBannerContent", "text " + name } });
                Assert.Equal("/Option/OptionTemplateList.aspx", saved.Path);
                Assert.Contains(">" + name + "<", saved.Html);
            }
            // Two new templates, not the second saved over the first.
            XpsBannerConfigEntity banner = PrintersBLL.GetPrinterXpsBannerByName(first);
            // With no banner type posted the saved banner has type 0 and carries the posted text.
            Assert.Equal(new[] { "Y", "0", "text " + first }, new[] { banner.IsTemplate, banner.BannerType, banner.Textcontent });
            // The second save made its own row instead of replacing the first.
            Assert.NotNull(PrintersBLL.GetPrinterXpsBannerByName(second));

            // The list links the banner's page and its apply page.
            SitePage list = client.Get("Option/OptionTemplateList.aspx");
            SitePage opened = Follow(client, list, first);
            Assert.Equal("/Option/OptionTemplateXpsBanner.aspx?configID=" + banner.ConfigID, opened.Url.PathAndQuery);
            Assert.Contains("value=\"" + first + "\"", opened.Html);
            SitePage apply = Follow(client, list, "Apply", first);
            // The Apply link carries the banner's ConfigID and templateType=Banner.
            Assert.Equal("/Option/OptionTemplateApplyXpsBnrwmk.aspx?configID=" + banner.ConfigID + "&templateType=Banner", apply.Url.PathAndQuery);
            Assert.Contains(">" + first + "<", apply.Html);

            // A new banner under first's name is refused; null fields post only the name and
            // description.
            Assert.Contains("Another banner or watermark already has this name, so enter another name.", Alerts(SaveBanner(client, "", first, null)));
            // Saving under the same name is allowed when configID points at that banner, so this
            // edits it.
            SitePage edited = SaveBanner(client, "?configID=" + banner.ConfigID, first, new Dictionary<string, string> { { "txtBannerContent", "edited" } });
            Assert.Equal("/Option/OptionTemplateList.aspx", edited.Path);
            Assert.Equal("edited", PrintersBLL.GetPrinterXpsBannerByID(banner.ConfigID).Textcontent);

            string barcode = Unique("obban");
            // Type 2 with CODE128C and letters in the content is refused.
            SitePage refused = SaveBanner(client, "", barcode, new Dictionary<string, string>
            {
                { "rblBannerTypes", "2" }, { "ddlBarcodeType", "CODE128C" }, { "txtBarcodeContent", "12AB" },
            });
            Assert.Contains("A CODE128C bar code can contain only digits.", Alerts(refused));
            // The refused barcode banner was not stored.
            Assert.Null(PrintersBLL.GetPrinterXpsBannerByName(barcode));
        }

        [Fact]
        public void OptionTemplateWatermarkAddsAndEditsTemplatesAndRefusesADuplicate()
        {
            SiteClient client = Admin();
            string first = Unique("obwm"), second = Unique("obwm");
            foreach (string name in new[] { first, second })
            {
                SitePage page = client.Get("Option/OptionTemplateWatermark.aspx");
                SitePage saved = client.PostBack(page, "btnSave", new Dictionary<string, string>
                {
                    { "txtName", name }, { "txtDesc", "desc " + name }, { "txtWatermarkContent", "text " + name },
                });
                Assert.Equal("/Option/OptionTemplateList.aspx", saved.Path);
                Assert.Contains(">" + name + "<", saved.Html);
            }
            XpsWaterMarkConfigEntity watermark = PrintersBLL.GetPrinterXpsWatermarkByName(first);
            // The description is stored in Uda01.
            Assert.Equal(new[] { "Y", "text " + first, "desc " + first }, new[] { watermark.IsTemplate, watermark.Textcontent, watermark.Uda01 });
            Assert.NotNull(PrintersBLL.GetPrinterXpsWatermarkByName(second));

            // A new watermark with second's name is refused.
            SitePage duplicate = client.PostBack(client.Get("Option/OptionTemplateWatermark.aspx"), "btnSave", new Dictionary<string, string> { { "txtName", second } });
            Assert.Contains("Another banner or watermark already has this name, so enter another name.", Alerts(duplicate));

            // The list row for first links to its edit page.
            SitePage edit = Follow(client, client.Get("Option/OptionTemplateList.aspx"), first);
            Assert.Equal("/Option/OptionTemplateWatermark.aspx?configID=" + watermark.ConfigID, edit.Url.PathAndQuery);
            // The edit changes the content only.
            client.PostBack(edit, "btnSave", new Dictionary<string, string> { { "txtWatermarkContent", "edited" } });
            Assert.Equal("edited", PrintersBLL.GetPrinterXpsWatermarkByName(first).Textcontent);
        }

        [Fact]
        public void OptionWebSiteAddAddsSitesAndRefusesADuplicate()
        {
            SiteClient client = Admin();
            // Each host name carries a unique fragment, so repeated runs add new sites.
            string first = Unique("ob") + ".example.org", second = Unique("ob") + ".example.org";
            foreach (string site in new[] { first, second })
            {
                // A saved site redirects to the site list.
                Assert.Equal("/Option/OptionWebSite.aspx", AddWebSite(client, site, "desc " + site).Path);
            }
            SitePage duplicate = AddWebSite(client, first, "another " + first);
            Assert.Equal("/Option/OptionWebSiteAdd.aspx", duplicate.Path);
            // This refusal is checked in the page HTML, not through Alerts.
            Assert.Contains("Already Exist Web", duplicate.Html);
            // Only one row has that site, so the duplicate was not stored.
            Assert.Single(WebSitesBLL.GetWebSites(), q => q.WebSite == first);

            SitePage list = client.Get("Option/OptionWebSite.aspx");
            Assert.Contains(first, list.Html);
            Assert.Contains("desc " + second, list.Html);
        }

        [Fact]
        public void OptionWebSiteDescriptionEditsAndOptionWebSiteDeletes()
        {
            SiteClient client = Admin();
            string first = Unique("ob") + ".example.org", second = Unique("ob") + ".example.org";
            AddWebSite(client, first, "desc " + first);
            AddWebSite(client, second, "desc " + second);
            // The site's WebID is read back from the stored rows.
            WebSitesEntity site = WebSitesBLL.GetWebSites().Single(q => q.WebSite == first);

            SitePage page = client.Get("Option/OptionWebSiteDescription.aspx?WEBID=" + site.WebID);
            Assert.Contains(first, page.Html);
            // Giving first the description second already has is refused with an alert.
            Assert.Contains("Already Exist Web", Alerts(client.PostBack(page, "btnSubmit", new Dictionary<string, string> { { "txtWebSiteDesc", "desc " + second } })));
            // A new description saves and redirects to the list.
            Assert.Equal("/Option/OptionWebSite.aspx", client.PostBack(page, "btnSubmit", new Dictionary<string, string> { { "txtWebSiteDesc", "new " + first } }).Path);
            Assert.Equal("new " + first, WebSitesBLL.GetWebSites().Single(q => q.WebID == site.WebID).WebDescription);

            SitePage list = client.Get("Option/OptionWebSite.aspx");
            // Only first's row is ticked in the delete post.
            list = client.PostBack(list, "btnDelete", new Dictionary<string, string> { { RowField(list, first, "chkSelect"), "on" } });
            Assert.DoesNotContain(first, list.Html);
            Assert.DoesNotContain(WebSitesBLL.GetWebSites(), q => q.WebSite == first);
            // second survives, so only the ticked row is deleted.
            Assert.Single(WebSitesBLL.GetWebSites(), q => q.WebSite == second);
        }

        private static SiteClient Admin()
        {
            var client = new SiteClient();
            // The admin account is logged in with an empty password.
            client.LogIn("admin", string.Empty);
            return client;
        }

        private static string Unique(string prefix)
        {
            // Ten hex characters of a new GUID follow the prefix, so Unique("obrole") gives obrole
            // plus ten hex digits, a different name on each call.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        private static Dictionary<string, string> Fields(string id, int value)
        {
            // Builds a one-entry form with the int value as text, used for list boxes keyed by ID.
            return new Dictionary<string, string> { { id, value.ToString() } };
        }

        /// <summary>
        /// The texts of the page's script alerts.
        /// </summary>
        private static List<string> Alerts(SitePage page)
        {
            // The character class stops at the first apostrophe, so an alert whose text contains
            // one is not captured.
            return Regex.Matches(page.Html, @"alert\('([^']*)'\)").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        private static bool HasField(SitePage page, string id)
        {
            // The name must end in $ plus id and follow whitespace, so a control rendered without
            // a container prefix is not found.
            return Regex.IsMatch(page.Html, @"\sname=""[^""]*\$" + id + @"""");
        }

        /// <summary>
        /// The texts of the options of the list box <paramref name="id"/>.
        /// </summary>
        private static List<string> Options(SitePage page, string id)
        {
            // Takes the inner HTML of the first select whose name ends in $ plus id; with no such
            // select the group is empty and the list below is empty.
            string select = Regex.Match(page.Html, @"<select[^>]*name=""[^""]*\$" + id + @"""[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value;
            // Option texts are returned as written in the HTML, without decoding entities.
            return Regex.Matches(select, @"<option[^>]*>([^<]*)</option>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        /// <summary>
        /// The form name of the control <paramref name="id"/> in the table row that shows <paramref name="text"/>.
        /// </summary>
        private static string RowField(SitePage page, string text, string id)
        {
            // The first row that holds both the text and a control ending in $ plus id is used;
            // First throws when no row matches.
            string row = Regex.Matches(page.Html, @"<tr\b.*?</tr>", RegexOptions.Singleline).Cast<Match>()
                .Select(m => m.Value).First(r => r.Contains(text) && r.Contains("$" + id + "\""));
            // Returns the full rendered name, container prefix included, ready to use as a form
            // key.
            return Regex.Match(row, @"name=""([^""]*\$" + id + @")""").Groups[1].Value;
        }

        /// <summary>
        /// A rights item's state as RightsItem reports it: "E", "V" or "".
        /// </summary>
        private static string Right(SitePage page, string item)
        {
            // The checked attribute must come after the name inside the same input tag for a box
            // to count as ticked.
            Func<string, bool> isChecked = box => Regex.IsMatch(page.Html, @"<input[^>]*name=""[^""]*\$" + item + @"\$" + box + @"""[^>]*checked");
            // Edit is tested first, so a row with both boxes ticked reports E.
            return isChecked("chkEdit") ? "E" : isChecked("chkView") ? "V" : string.Empty;
        }

        /// <summary>
        /// Follows the link whose text is <paramref name="text"/>, in the table row that shows
        /// <paramref name="rowText"/> when one is given, as a browser does.
        /// </summary>
        private static SitePage Follow(SiteClient client, SitePage page, string text, string rowText = null)
        {
            // With rowText, only the first table row holding it as a whole element text is
            // searched, so a longer name that contains it does not match.
            string html = rowText == null ? page.Html : Regex.Matches(page.Html, @"<tr\b.*?</tr>", RegexOptions.Singleline).Cast<Match>()
                .Select(m => m.Value).First(r => r.Contains(">" + rowText + "<"));
            // The link text is escaped and must fill the anchor exactly.
            string href = Regex.Match(html, @"<a\b[^>]*href=""([^""]*)""[^>]*>" + Regex.Escape(text) + "</a>").Groups[1].Value;
            // A missing link fails here instead of sending a request to an empty address.
            Assert.NotEqual(string.Empty, href);
            // The href is HTML-decoded and resolved against the page URL, so an encoded ampersand
            // in a query string becomes a real separator.
            return client.Get(new Uri(page.Url, WebUtility.HtmlDecode(href)).ToString());
        }

        private static SitePage AddRole(SiteClient client, string name)
        {
            // Each call loads a fresh add page, so earlier posts do not affect it.
            return client.PostBack(client.Get("Option/OptionRoleAdd.aspx"), "btnSave", new Dictionary<string, string>
            {
                { "txtRoleName", name }, { "txtRoleDesc", "desc " + name },
            });
        }

        private static RoleInfoEntity Role(string name)
        {
            // Returns the first role with exactly that name, or null when none exists.
            return OptionBLL.GetRoleInfo().FirstOrDefault(q => q.RoleName == name);
        }

        private static void DeleteRoles(params string[] names)
        {
            // Names already deleted are skipped, so cleanup can list roles a test removed itself.
            foreach (RoleInfoEntity role in names.Select(Role).Where(q => q != null))
            {
                OptionBLL.DeleteRoleInfoByRoleID(role.RoleID);
            }
        }

        private static RoleInfoEntity NewRole()
        {
            string name = Unique("obrole");
            // The role is inserted directly through the BLL with level 0, not through the page.
            OptionBLL.InsertRoleInfo(new RoleInfoEntity { RoleName = name, RoleDescr = string.Empty, RoleLevel = 0 });
            // It is read back by name to get its RoleID.
            return Role(name);
        }

        private static SitePage SearchRole(SiteClient client, string name)
        {
            return client.PostBack(client.Get("Option/OptionRole.aspx"), "btnSearch", new Dictionary<string, string> { { "txtRoleName", name } });
        }

        /// <summary>
        /// Ticks the role's row in the role list (the check box posts back).
        /// </summary>
        private static SitePage Select(SiteClient client, SitePage list, string roleName)
        {
            string check = RowField(list, roleName, "chkSelect");
            // The check box posts back when clicked, so its own name is the event target and the
            // tick is posted with it.
            return client.PostBackEvent(list, check, new Dictionary<string, string> { { check, "on" } });
        }

        private static SitePage SaveBanner(SiteClient client, string query, string name, Dictionary<string, string> fields)
        {
            SitePage page = client.Get("Option/OptionTemplateXpsBanner.aspx" + query);
            // The given fields are copied and the name and description are added after them;
            // passing fields that already contain txtName or txtDesc makes the Add throw.
            var all = new Dictionary<string, string>(fields ?? new Dictionary<string, string>()) { { "txtName", name }, { "txtDesc", "desc " + name } };
            return client.PostBack(page, "btnSave", all);
        }

        private static SitePage AddWebSite(SiteClient client, string site, string description)
        {
            // Each call loads a fresh add page and posts the site and its description.
            return client.PostBack(client.Get("Option/OptionWebSiteAdd.aspx"), "btnSubmit", new Dictionary<string, string>
            {
                { "txtWebSite", site }, { "txtWebSiteDesc", description },
            });
        }

        /// <summary>
        /// Marks the config as a template and returns its ID.
        /// </summary>
        private static int NewTemplate(int configID)
        {
            // The config must already exist; it is loaded, flagged and saved back.
            ConfigsEntity config = ConfigsBLL.GetConfigByConfigID(configID);
            config.IsTemplate = "Y";
            ConfigsBLL.UpdateConfig(config);
            return configID;
        }

        private static XpsBannerConfigEntity NewBanner(string isTemplate)
        {
            string name = Unique("obban");
            // The banner is saved with its name as text and type 0.
            PrintersBLL.SavePrinterXpsBannerConfig(new XpsBannerConfigEntity { BannerName = name, BannerType = "0", Textcontent = name, IsTemplate = isTemplate });
            // It is read back by name to get its ConfigID.
            return PrintersBLL.GetPrinterXpsBannerByName(name);
        }

        /// <summary>
        /// A monitored server on the server template config 1; its print-server agent is the
        /// stand-in on 127.0.0.1 when the name is 127.0.0.1.
        /// </summary>
        private static ServersEntity NewServer(string name)
        {
            var server = new ServersEntity
            {
                ServerName = name, ServerIP = "127.0.0.1", IsMonitored = "Y", IsDeleted = "N", ConfigID = 1,
                AddDate = DateTime.Now, UpdateDate = DateTime.Now, Uda02 = "8082", Uda04 = "8100", Uda07 = "8083"
            };
            // Callers read ServerID after this call.
            Dal.SaveEntity(server);
            return server;
        }

        private static PrintersEntity NewPrinter(ServersEntity server, string isVirtual)
        {
            var printer = new PrintersEntity
            {
                ServerID = server.ServerID, PrinterName = Unique("obprn"), IsMonitored = "Y", IsDeleted = "N", ConfigID = 0,
                Color = "C", Uda03 = "N", IsVirtualPrinter = isVirtual, IsAudit = "N", IsCardAudit = "N", IsFollowMe = "N",
                IsSaveImg = "N", IsSaveRaw = "N", IsClientAudit = "N", AddDate = DateTime.Now, UpdateDate = DateTime.Now, BeginDate = DateTime.Now
            };
            Dal.SaveEntity(printer);
            return printer;
        }

        /// <summary>
        /// A group on the group template config 2, under <paramref name="parentID"/> (0: a root group).
        /// </summary>
        private static GroupsEntity NewGroup(int parentID)
        {
            // The group's name also goes into Uda02.
            string name = Unique("obgrp");
            var group = new GroupsEntity
            {
                GroupName = name, GroupType = "USER", GroupDesc = string.Empty, IsDeleted = "N", ConfigID = 2, Uda01 = parentID.ToString(),
                Uda02 = name, Uda03 = parentID == 0 ? "1" : "2", IsAudit = "N", IsCardAudit = "N", IsFollowMe = "N", IsClientAudit = "N",
                AddDate = DateTime.Now, UpdateDate = DateTime.Now
            };
            Dal.SaveEntity(group);
            return group;
        }

        private static UsersEntity NewUser(GroupsEntity group)
        {
            // SaveUser returns the new user's ID, which is then used to load the full user.
            return UsersBLL.GetUserByID(UsersBLL.SaveUser(group, Unique("obusr"), string.Empty, string.Empty));
        }
    }
}
