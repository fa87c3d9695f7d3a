/*
 * Drives the site's server, printer and printer-group pages over HTTP the way an administrator
 * would, then reads the stored rows through the business classes to check what each page saved.
 * Every test logs in afresh through Admin, finds or creates the shared agent server and agent
 * printers through the locked Ensure helpers, and works on its own uniquely named servers,
 * printers or groups. Most tests remove what they add in a finally block. Pages are inspected with
 * regular expressions: Grid cuts out a grid table, Rows and RowOf pick its rows, and RowPrefix and
 * FieldOf turn a row's visible text into the server-side control name a postback must carry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;
using Xunit;

namespace PrintControl.Tests
{
    /// <summary>
    /// Print servers, printers and printer groups (Server/*, Printer/*, PrinterGroup/*), over HTTP against
    /// the site ./start.sh started, logged in through Default.aspx as the schema's admin; rows are read
    /// through 004 after the site's start-up code. The print server is the print-server agent stand-in,
    /// reached through the Servers row named 127.0.0.1 (made through ServerAdd/ServerAddNext when missing);
    /// printer status comes over SNMP from the SNMP agent stand-in on 127.0.0.1 (the printer at that address
    /// stays). Other printers are virtual ones each test adds as PrinterAddManual does, under a unique name
    /// and address, and deletes at its end.
    /// </summary>
    public class ServerPrinterTests : IClassFixture<BusinessTests.Start>
    {
        /// <summary>
        /// The agent's address; a server row is reached by its name.
        /// </summary>
        private const string Agent = "127.0.0.1";

        /// <summary>
        /// Held while the agent server or an agent printer is looked up and created, so the check
        /// and the creation form one step for callers sharing this lock and two of them cannot both
        /// find the row missing and both post the add pages.
        /// </summary>
        private static readonly object AgentLock = new object();

        /// <summary>
        /// Covers a whole server round trip: add through the two-page wizard, check the stored
        /// columns, check the printers the wizard offers, then delete through the server list.
        /// </summary>
        [Fact]
        public void ServerAddNextListsTheAgentPrintersAndServerListDeletesTheNewServer()
        {
            SiteClient admin = Admin();
            // Unique appends eight hex characters, so a leftover row from an earlier run never has
            // this name.
            string name = Unique("s12");

            // btnNext on ServerAdd only moves on to ServerAddNext; the server row is written when
            // that second page is submitted.
            SitePage next = admin.PostBack(admin.Get("Server/ServerAdd.aspx"), "btnNext", new Dictionary<string, string>
            {
                { "txtServerName", name }, { "txtServerIP", Agent }, { "txtServerDesc", "s12 desc" },
                { "txtHttpPort", "8100" }, { "txtUservicePort", "8082" }, { "txtLpdPort", "8081" }
            });
            Assert.Equal("/Server/ServerAddNext.aspx", next.Path);
            // No printer box is ticked here, so this submit saves the server alone.
            SitePage list = admin.PostBack(next, "btnSubmit");
            ServersEntity server = ServersBLL.GetServerByServerName(name);
            Assert.Equal("/Server/ServerList.aspx", list.Path);
            // The three ports land in Uda04 (HTTP, 8100), Uda02 (8082) and Uda03 (8081), and a
            // server added this way is stored as monitored.
            Assert.Equal(new[] { Agent, "s12 desc", "8100", "8082", "8081", "Y" },
                new[] { server.ServerIP, server.ServerDesc, server.Uda04, server.Uda02, server.Uda03, server.IsMonitored });

            // The printers ServerAddNext offers are those the print server reports.
            SitePage offered = admin.Get("Server/ServerAddNext.aspx?serverName=" + Agent + "&serverIP=" + Agent + "&httpPort=8100");
            // The "$chkMonitor" marker keeps only data rows, which hold that checkbox, so the
            // header row drops out; cell text has every space removed, which is why the names
            // below are written "OfficeLaser" and "ColourMFP".
            List<string> rows = Rows(offered, "gvPrinters", "$chkMonitor");
            Assert.Contains(rows, r => r.Contains("|OfficeLaser|OfficeLaser|2ndfloorlaser|GenericPCL6Driver|Room201"));
            Assert.Contains(rows, r => r.Contains("|ColourMFP|ColourMFP|"));

            // Deleting with no box ticked must not delete anything and shows only the "at least
            // one server" alert.
            SitePage none = admin.PostBack(list, "btnDelete");
            Assert.Contains(Alert(Res("Common", "Msg_Delete_AtLeastOneServer")), none.Html);
            // The box is ticked through its own postback, and the page that comes back is the one
            // btnDelete posts from, so the selection travels with the delete.
            string box = FieldOf(list, "gvServers", name, "chkSelect");
            list = admin.PostBackEvent(list, box, new Dictionary<string, string> { { box, "on" } });
            admin.PostBack(list, "btnDelete");
            // After the delete the name no longer resolves to a server row.
            Assert.Null(ServersBLL.GetServerByServerName(name));
        }

        /// <summary>
        /// The agent server row always exists after EnsureAgentServer, so adding another server
        /// under its name must be refused.
        /// </summary>
        [Fact]
        public void ServerAddRefusesTheNameOfAServerThatExists()
        {
            SiteClient admin = Admin();
            EnsureAgentServer(admin);

            SitePage same = admin.PostBack(admin.Get("Server/ServerAdd.aspx"), "btnNext", new Dictionary<string, string>
            {
                { "txtServerName", Agent }, { "txtServerIP", Agent }, { "txtHttpPort", "8100" }, { "txtUservicePort", "8082" }, { "txtLpdPort", "8081" }
            });

            // A refused add stays on ServerAdd instead of moving on to ServerAddNext.
            Assert.Equal("/Server/ServerAdd.aspx", same.Path);
            Assert.Contains(Alert(Res("Server", "ServerAdd_Same")), same.Html);
        }

        /// <summary>
        /// Stops, starts and restarts the agent server through the buttons of its list row and
        /// checks the alert and status image after each action.
        /// </summary>
        [Fact]
        public void ServerListStopsStartsAndRestartsThePrintServer()
        {
            SiteClient admin = Admin();
            EnsureAgentServer(admin);
            SitePage list = admin.Get("Server/ServerList.aspx");
            // The test expects a running server at the start; the finally block below leaves it in
            // that state for the next test.
            Assert.Contains("servicepulse_running.gif", RowOf(list, "gvServers", Agent));

            try
            {
                // FieldOf gives the postback name of the Stop button inside the agent's row, so
                // the action targets that server and no other.
                SitePage stopped = admin.PostBack(list, FieldOf(list, "gvServers", Agent, "btnStop"));
                Assert.Contains(Alert(Res("Server", "ServerList_Stop")), stopped.Html);
                Assert.Contains("servicepulse_stoped.gif", RowOf(stopped, "gvServers", Agent));

                SitePage started = admin.PostBack(stopped, FieldOf(stopped, "gvServers", Agent, "btnStart"));
                Assert.Contains(Alert(Res("Server", "ServerList_Start")), started.Html);
                Assert.Contains("servicepulse_running.gif", RowOf(started, "gvServers", Agent));

                SitePage restarted = admin.PostBack(started, FieldOf(started, "gvServers", Agent, "btnRestart"));
                Assert.Contains(Alert(Res("Server", "ServerList_Restart")), restarted.Html);
            }
            finally
            {
                // Runs whether or not an assertion failed: the server is started again directly
                // through HttpSvcBLL, so a failure after the stop never leaves later tests with a
                // stopped print server; the status reported through the out parameter is not
                // checked.
                string status;
                ServersEntity server = ServersBLL.GetServerByServerName(Agent);
                HttpSvcBLL.ServerControl(server.ServerName, server.Uda04, "START", out status);
            }
        }

        /// <summary>
        /// Saves the agent server's properties and checks that a malformed compress time is refused
        /// while a valid one is stored.
        /// </summary>
        [Fact]
        public void ServerPropSavesTheServerAndRefusesABadCompressTime()
        {
            SiteClient admin = Admin();
            ServersEntity server = EnsureAgentServer(admin);
            string url = "Server/ServerProp.aspx?serverID=" + server.ServerID;
            string desc = Unique("s12 desc ");

            // Both posts start from a freshly loaded page, so the refused one cannot leave state
            // behind in the page the good save posts from.
            SitePage bad = admin.PostBack(admin.Get(url), "ContentPlaceHolder$btnSave", new Dictionary<string, string> { { "txtCompressTime", "25:99" } });
            SitePage saved = admin.PostBack(admin.Get(url), "ContentPlaceHolder$btnSave",
                new Dictionary<string, string> { { "txtServerDesc", desc }, { "txtCompressTime", "22:30" } });

            Assert.Contains(Alert(Res("Common", "Msg_TimeFormatError")), bad.Html);
            Assert.Contains(Alert(Res("Common", "Msg_Save_Success")), saved.Html);
            ServersEntity after = ServersBLL.GetServerByServerID(server.ServerID);
            // The compress time is stored in Uda01; the HTTP port and address must come through
            // the save unchanged.
            Assert.Equal(new[] { desc, "22:30", "8100", Agent }, new[] { after.ServerDesc, after.Uda01, after.Uda04, after.ServerIP });
        }

        /// <summary>
        /// Imports one agent printer through PrinterAdd and checks that the search lists only
        /// printers the server does not have yet.
        /// </summary>
        [Fact]
        public void PrinterAddImportsAPrinterTheServerDoesNotHaveYet()
        {
            SiteClient admin = Admin();
            ServersEntity server = EnsureAgentServer(admin);
            // Office Laser is made sure to be on the server so the search below can show that
            // printers already present are left out.
            EnsureAgentPrinter(admin, server, "Office Laser");
            // Colour MFP may have been imported by an earlier run or test; it is removed first so
            // the import path is really exercised.
            if (Printer(server, "Colour MFP") != null)
            {
                // Through the printer list: find the printer, select it and delete it.
                SitePage list = admin.PostBack(admin.Get("Printer/PrinterList.aspx?serverID=" + server.ServerID), "btnSearch",
                    new Dictionary<string, string> { { "txtSearch", "Colour MFP" }, { "ddlServer", server.ServerID.ToString() } });
                string box = FieldOf(list, "gvPrinters", "Colour MFP", "chkSelect");
                list = admin.PostBackEvent(list, box, new Dictionary<string, string> { { box, "on" } });
                admin.PostBack(list, "btnDelete");
                Assert.Null(Printer(server, "Colour MFP"));
            }

            // Searching one server in PrinterAdd lists the printers the agent reports, minus those
            // already stored for that server.
            SitePage found = admin.PostBack(admin.Get("Printer/PrinterAdd.aspx"), "btnSearch",
                new Dictionary<string, string> { { "ddlServers", server.ServerID.ToString() } });
            Assert.DoesNotContain(Rows(found, "gvPrinters", "$chkMonitor"), r => r.Contains("|OfficeLaser|"));
            // Only Colour MFP is ticked, so exactly one printer is imported and the page moves on
            // to the printer list.
            SitePage saved = admin.PostBack(found, "btnSubmit",
                new Dictionary<string, string> { { FieldOf(found, "gvPrinters", "Colour MFP", "chkMonitor"), "on" } });

            Assert.Equal("/Printer/PrinterList.aspx", saved.Path);
            PrintersEntity printer = Printer(server, "Colour MFP");
            // The description comes from what the agent reports; an imported printer is stored as
            // a real, not a virtual, printer, with IsSaveImg "Y" and Uda03 "N".
            Assert.Equal(new[] { "Colour copier", "N", "Y", "N" }, new[] { printer.PrinterDesc, printer.IsVirtualPrinter, printer.IsSaveImg, printer.Uda03 });
        }

        /// <summary>
        /// Checks the manual add page under a licence that allows no real printers: a real printer
        /// is refused, a virtual one is added, and a second printer with the same name is refused.
        /// </summary>
        [Fact]
        public void PrinterAddManualAddsVirtualPrintersOnlyUnderTheLicenceInForceAndRefusesADuplicate()
        {
            SiteClient admin = Admin();
            ServersEntity server = EnsureAgentServer(admin);
            // The registration component is not here: the licence in force is the unregistered one.
            Assert.Equal(0, Utility.GetRegInfo(OptionBLL.GetRegInfo().RegCode).MaxPrinters);
            // The same field set is posted three times and changed between posts, so each result
            // differs from the one before in a single field.
            string name = Unique("p12v");
            var fields = new Dictionary<string, string>
            {
                { "txtPrinterName", name }, { "txtPrinterIP", UniqueIp() }, { "ddlServerName", server.ServerID.ToString() }, { "txtDesc", "p12 desc" }
            };

            // Without chkIsVirtual this asks for a real printer, which a licence with zero
            // printers refuses.
            SitePage real = admin.PostBack(admin.Get("Printer/PrinterAddManual.aspx"), "btnSubmit", fields);
            fields["chkIsVirtual"] = "on";
            SitePage added = admin.PostBack(admin.Get("Printer/PrinterAddManual.aspx"), "btnSubmit", fields);
            // A fresh address for the third post means the refusal can only come from the repeated
            // name.
            fields["txtPrinterIP"] = UniqueIp();
            SitePage same = admin.PostBack(admin.Get("Printer/PrinterAddManual.aspx"), "btnSubmit", fields);

            try
            {
                Assert.Contains(Alert(Res("Printer", "Printer_Msg_CannotCreateNotVirtualPrinter")), real.Html);
                Assert.Equal("/Printer/PrinterList.aspx", added.Path);
                Assert.Contains(Alert(Res("Printer", "Printer_Msg_SameName")), same.Html);
                PrintersEntity printer = PrintersBLL.GetPrinterByPrinterName(name);
                Assert.Equal(new[] { "Y", "p12 desc", server.ServerID.ToString() }, new[] { printer.IsVirtualPrinter, printer.PrinterDesc, printer.ServerID.ToString() });

                // A virtual printer cannot become a real one either.
                SitePage prop = admin.Get("Printer/PrinterProp.aspx?printerID=" + printer.PrinterID);
                // Clearing the box posts back first, so the save below starts from a page where
                // the printer is already shown as not virtual.
                prop = admin.PostBackEvent(prop, "chkIsVirtual", new Dictionary<string, string> { { "chkIsVirtual", null } });
                SitePage refused = admin.PostBack(prop, "ContentPlaceHolder$btnSave", new Dictionary<string, string> { { "chkIsVirtual", null } });
                Assert.Contains(Alert(Res("Printer", "Printer_Msg_CannotCreateNotVirtualPrinter")), refused.Html);
                // The refused save leaves the stored flag at "Y".
                Assert.Equal("Y", PrintersBLL.GetPrinterByPrinterID(printer.PrinterID).IsVirtualPrinter);
            }
            finally
            {
                // Delete does nothing when no printer has the name, so this is harmless when the
                // add above failed.
                Delete(name);
            }
        }

        /// <summary>
        /// Checks the status image the printer list shows for the printer at the agent's address
        /// and the status detail that opens from it.
        /// </summary>
        [Fact]
        public void PrinterListShowsTheSnmpStatusAndItsDetail()
        {
            SiteClient admin = Admin();
            ServersEntity server = EnsureAgentServer(admin);
            // The printer at the SNMP agent's address (the device on this machine; other tests use it too, so it stays).
            if (PrintersBLL.GetPrinterByPrinterIP(Agent) == null)
            {
                admin.PostBack(admin.Get("Printer/PrinterAddManual.aspx"), "btnSubmit", new Dictionary<string, string>
                {
                    { "txtPrinterName", Unique("p12s") }, { "txtPrinterIP", Agent }, { "ddlServerName", server.ServerID.ToString() }, { "chkIsVirtual", "on" }
                });
            }
            // The lookup by address returns the printer whether it was created just now or in an
            // earlier run.
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterIP(Agent);

            // The search narrows by both name and address, so exactly the agent-address printer's
            // row is looked for.
            SitePage list = admin.PostBack(admin.Get("Printer/PrinterList.aspx?serverID=" + server.ServerID), "btnSearch",
                new Dictionary<string, string> { { "txtSearch", printer.PrinterName }, { "txtPrinterIp", Agent }, { "ddlServer", "" } });
            // The stand-in reports hrDeviceStatus 3, a warning.
            Assert.Contains("servicepulse_failed.gif", RowOf(list, "gvPrinters", printer.PrinterName));

            // btnImgStatus in that row opens the status detail for that printer.
            SitePage detail = admin.PostBack(list, FieldOf(list, "gvPrinters", printer.PrinterName, "btnImgStatus"));
            Assert.Equal(Agent, Text(detail, "lblCurPrinterIp"));
            Assert.Equal(Res("Printer", "Printer_DeviceStatus_Warning"), Text(detail, "lblCurDevStatus"));
            Assert.Contains("808", Text(detail, "lblStatusWarningMsg"));

            SitePage closed = admin.PostBack(detail, "btnClose");
            // After btnClose the detail labels are no longer part of the page.
            Assert.DoesNotContain("lblCurDevStatus", closed.Html);
        }

        /// <summary>
        /// Adds three virtual printers sharing one prefix, deletes one by selection, then deletes
        /// the rest through the delete-all button, which acts on the current search.
        /// </summary>
        [Fact]
        public void PrinterListDeletesTheSelectedPrintersAndAllFoundOnes()
        {
            SiteClient admin = Admin();
            ServersEntity server = EnsureAgentServer(admin);
            string prefix = Unique("p12d");
            // All three names begin with the same unique prefix, so a search for the prefix finds
            // these and nothing else.
            string[] names = Enumerable.Range(0, 3).Select(i => AddVirtualPrinter(server, UniqueIp(), prefix + "_" + i)).ToArray();

            SitePage list = admin.PostBack(admin.Get("Printer/PrinterList.aspx?serverID=" + server.ServerID), "btnSearch", new Dictionary<string, string> { { "txtSearch", prefix } });
            // Rows with a chkSelect box are the data rows; three means the search found exactly
            // the printers added.
            Assert.Equal(3, Rows(list, "gvPrinters", "$chkSelect").Count);
            string box = FieldOf(list, "gvPrinters", names[0], "chkSelect");
            list = admin.PostBackEvent(list, box, new Dictionary<string, string> { { box, "on" } });
            // The list returned by the delete is kept, so the next check and the delete-all post
            // both work from it.
            list = admin.PostBack(list, "btnDelete");

            Assert.Null(PrintersBLL.GetPrinterByPrinterName(names[0]));
            // The list shown after the delete already leaves out the deleted printer.
            Assert.Equal(2, Rows(list, "gvPrinters", "$chkSelect").Count);

            // btnDeleteAll deletes what the search finds, so the prefix is posted again to keep
            // that search in force.
            admin.PostBack(list, "btnDeleteAll", new Dictionary<string, string> { { "txtSearch", prefix } });
            Assert.All(names, n => Assert.Null(PrintersBLL.GetPrinterByPrinterName(n)));
        }

        /// <summary>
        /// Checks that a virtual printer's property page refuses the default monitor mode and saves
        /// model, monitor mode, colour, description and host.
        /// </summary>
        [Fact]
        public void PrinterPropSavesTheSettingsThePrintServerTakes()
        {
            SiteClient admin = Admin();
            ServersEntity server = EnsureAgentServer(admin);
            // The printer is added directly through the business layer, bypassing the manual add
            // page, so the test starts from a known row.
            string name = AddVirtualPrinter(server, UniqueIp());
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterName(name);
            string url = "Printer/PrinterProp.aspx?printerID=" + printer.PrinterID;

            try
            {
                // A virtual printer in the normal monitor mode needs follow-me, which this licence hides.
                SitePage refused = admin.PostBack(admin.Get(url), "ContentPlaceHolder$btnSave");
                // A save with no changes at all is enough to hit the follow-me rule.
                Assert.Contains(Alert(Res("Printer", "Printer_Msg_MustCheckFollowMe")), refused.Html);

                // The model and the monitor mode are each picked through their own postback, and
                // each page feeds the next, so the save posts a page that already reflects both
                // choices.
                SitePage page = admin.PostBackEvent(admin.Get(url), "ddlPrinterModel", new Dictionary<string, string> { { "ddlPrinterModel", "Kyocera" } });
                page = admin.PostBackEvent(page, "ddlMonitorMode", new Dictionary<string, string> { { "ddlMonitorMode", "S" } });
                SitePage saved = admin.PostBack(page, "ContentPlaceHolder$btnSave", new Dictionary<string, string>
                {
                    { "txtPrinterDesc", "p12 changed" }, { "ddlColor", "M" }, { "txtPrinterHost", "p12host" }
                });

                // "Saved" follows the print server's "Y" to the printer push.
                Assert.Contains(Alert(Res("Common", "Msg_Save_Success")), saved.Html);
                PrintersEntity after = PrintersBLL.GetPrinterByPrinterID(printer.PrinterID);
                // Color holds "M", the monitor mode goes to Uda03, Uda02 is "Y", the host goes to
                // Uda04 and the chosen model to PrinterType.
                Assert.Equal(new[] { "p12 changed", "M", "S", "Y", "p12host", "Kyocera" },
                    new[] { after.PrinterDesc, after.Color, after.Uda03, after.Uda02, after.Uda04, after.PrinterType });
            }
            finally
            {
                Delete(name);
            }
        }

        /// <summary>
        /// Selects two printers in the list, opens the batch settings page for them and checks that
        /// its save reaches both rows.
        /// </summary>
        [Fact]
        public void PrinterBatchSettingAppliesTheSettingsToThePrintersPickedInTheList()
        {
            SiteClient admin = Admin();
            ServersEntity server = EnsureAgentServer(admin);
            string prefix = Unique("p12b");
            string[] names = { AddVirtualPrinter(server, UniqueIp(), prefix + "_0"), AddVirtualPrinter(server, UniqueIp(), prefix + "_1") };

            try
            {
                SitePage list = admin.PostBack(admin.Get("Printer/PrinterList.aspx?serverID=" + server.ServerID), "btnSearch", new Dictionary<string, string> { { "txtSearch", prefix } });
                // Each tick posts back and the returned page replaces list, so the second tick is
                // made on a page that already carries the first.
                foreach (string name in names)
                {
                    string box = FieldOf(list, "gvPrinters", name, "chkSelect");
                    list = admin.PostBackEvent(list, box, new Dictionary<string, string> { { box, "on" } });
                }
                // The batch page opens only for the printers ticked in the list.
                SitePage batch = admin.PostBack(list, "btnBatchSetting");
                Assert.Equal("/Printer/PrinterBatchSetting.aspx", batch.Path);
                // Each name must appear as the whole text of an element on the batch page.
                Assert.All(names, n => Assert.Contains(">" + n + "<", batch.Html));

                // chkAdvancedFeature is sent as null to leave it cleared, which is stored as Uda01
                // "N".
                SitePage saved = admin.PostBack(batch, "btnSave", new Dictionary<string, string>
                {
                    { "ddlMonitorMode", "S" }, { "ddlColor", "M" }, { "chkAdvancedFeature", null }
                });

                Assert.Contains(Alert(Res("Common", "Msg_Save_Success")), saved.Html);
                // Every selected printer must end with the same colour, monitor mode and flags.
                Assert.All(names.Select(PrintersBLL.GetPrinterByPrinterName), p =>
                    Assert.Equal(new[] { "M", "S", "Y", "N" }, new[] { p.Color, p.Uda03, p.Uda02, p.Uda01 }));
            }
            finally
            {
                // Each name is deleted even if the batch failed; Delete skips names with no row.
                Array.ForEach(names, Delete);
            }
        }

        /// <summary>
        /// Walks from a printer's property page to the keyword and bookmark pages and checks that
        /// each saves and returns to the property page.
        /// </summary>
        [Fact]
        public void PrinterKeyWordAndBookmarkSaveAndReturnToThePrinter()
        {
            SiteClient admin = Admin();
            string name = AddVirtualPrinter(EnsureAgentServer(admin), UniqueIp());
            int id = PrintersBLL.GetPrinterByPrinterName(name).PrinterID;

            try
            {
                // btnKeywordSetting opens the keyword page for the printer shown.
                SitePage keywords = admin.PostBack(admin.Get("Printer/PrinterProp.aspx?printerID=" + id), "btnKeywordSetting");
                Assert.Equal("/Printer/PrinterKeyWord.aspx", keywords.Path);
                // The deny list is stored as posted, semicolons and all, in CtDenyKeywords.
                SitePage back = admin.PostBack(keywords, "btnSave", new Dictionary<string, string> { { "txtDenyContent", "secret;p12" } });
                Assert.Equal("/Printer/PrinterProp.aspx", back.Path);
                Assert.Equal("secret;p12", PrintersBLL.GetPrinterByPrinterID(id).CtDenyKeywords);

                SitePage bookmark = admin.PostBack(back, "btnSetBookmark");
                Assert.Equal("/Printer/PrinterBookmark.aspx", bookmark.Path);
                // Items are moved one per postback from lbList into the chosen list, each post
                // building on the page before.
                bookmark = admin.PostBack(bookmark, "btnAdd", new Dictionary<string, string> { { "lbList", "User" } });
                bookmark = admin.PostBack(bookmark, "btnAdd", new Dictionary<string, string> { { "lbList", "Document" } });
                back = admin.PostBack(bookmark, "btnSubmit", new Dictionary<string, string> { { "rbtMethod", "1" } });

                Assert.Equal("/Printer/PrinterProp.aspx", back.Path);
                PrintersEntity after = PrintersBLL.GetPrinterByPrinterID(id);
                // The stored list reads "Document,User" although User was added first, so the
                // check pins the order as stored; rbtMethod goes to Uda08 and Uda09 holds "0".
                Assert.Equal(new[] { "Document,User", "1", "0" }, new[] { after.Uda07, after.Uda08, after.Uda09 });
            }
            finally
            {
                Delete(name);
            }
        }

        /// <summary>
        /// Sets the banner of the agent's real Office Laser printer, checks what the print server
        /// receives, then clears the banner again.
        /// </summary>
        [Fact]
        public void PrinterBannerSavesTheItemsAndPageThePrintServerTakesAndRefusesABadPage()
        {
            SiteClient admin = Admin();
            // A printer the agent reports is used, so the banner push shows up in the agent's log.
            PrintersEntity printer = EnsureAgentPrinter(admin, EnsureAgentServer(admin), "Office Laser");
            string url = "Printer/PrinterProp.aspx?printerID=" + printer.PrinterID;

            try
            {
                SitePage banner = admin.PostBack(admin.Get(url), "btnSetBanner");
                Assert.Equal("/Printer/PrinterBanner.aspx", banner.Path);
                Assert.Contains("Office Laser", banner.Html);
                banner = admin.PostBack(banner, "btnAdd", new Dictionary<string, string> { { "lbList", "User" } });
                banner = admin.PostBack(banner, "btnAdd", new Dictionary<string, string> { { "lbList", "Document" } });

                // A page number given as words is refused with the banner note, and nothing is
                // stored.
                SitePage refused = admin.PostBack(banner, "btnSubmit", new Dictionary<string, string> { { "chkAll", null }, { "txtPage", "two" } });
                Assert.Contains(Alert(Res("Printer", "PrinterBanner_Note")), refused.Html);
                // The banner is kept in PrinterModel, which stays empty after the refusal.
                Assert.Equal(string.Empty, PrintersBLL.GetPrinterByPrinterID(printer.PrinterID).PrinterModel);

                // The second submit posts from the refused page, which still holds the two chosen
                // items.
                SitePage prop = admin.PostBack(refused, "btnSubmit", new Dictionary<string, string> { { "chkAll", null }, { "txtPage", "2" } });
                Assert.Equal("/Printer/PrinterProp.aspx", prop.Path);
                // The label joins the items with commas, then the "insert to" text, then the page
                // number.
                Assert.Equal("User,Document " + Res("Printer", "PrinterBanner_BannerInsertTo") + "2", Text(prop, "lblBanner"));
                // The print server receives the items and the page joined by "$".
                Assert.Contains("\"Banner\":\"User,Document$2\"", UserPortalTests.AgentLog());

                // Reopened, the stored banner is chosen; all pages, then no item at all.
                banner = admin.PostBack(prop, "btnSetBanner");
                // The reopened page must list User and then Document in lbSelect, in the order
                // they were saved.
                Assert.Matches(@"<select[^>]*lbSelect[^>]*>\s*<option value=""User"">[^<]*</option>\s*<option value=""Document"">", banner.Html);
                // With chkAll ticked the page number is replaced by the "all pages" text.
                prop = admin.PostBack(banner, "btnSubmit", new Dictionary<string, string> { { "chkAll", "on" } });
                Assert.Equal("User,Document " + Res("Printer", "PrinterBanner_BannerInsertTo") + Res("Printer", "PrinterBanner_All"), Text(prop, "lblBanner"));
                // Both items are removed, one per postback, before the submit, so the banner saved
                // is empty.
                banner = admin.PostBack(admin.PostBack(prop, "btnSetBanner"), "btnRemove", new Dictionary<string, string> { { "lbSelect", "User" } });
                prop = admin.PostBack(admin.PostBack(banner, "btnRemove", new Dictionary<string, string> { { "lbSelect", "Document" } }), "btnSubmit");
                Assert.Equal(string.Empty, Text(prop, "lblBanner"));
                Assert.Equal(string.Empty, PrintersBLL.GetPrinterByPrinterID(printer.PrinterID).PrinterModel);
            }
            finally
            {
                // The printer is shared with other tests, so its banner is cleared directly
                // through the business layer even when an assertion failed, and the row is read
                // fresh before the update.
                printer = PrintersBLL.GetPrinterByPrinterID(printer.PrinterID);
                printer.PrinterModel = string.Empty;
                PrintersBLL.UpdatePrinter(printer, null, null);
            }
        }

        /// <summary>
        /// Adds two consumables to a printer, searches them by keyword and deletes one, checking
        /// both the grid and the stored rows.
        /// </summary>
        [Fact]
        public void PrinterConsumableAddsSearchesAndDeletesConsumables()
        {
            SiteClient admin = Admin();
            string name = AddVirtualPrinter(EnsureAgentServer(admin), UniqueIp());
            int id = PrintersBLL.GetPrinterByPrinterName(name).PrinterID;
            string url = "Printer/PrinterConsumable.aspx?printerId=" + id;

            try
            {
                // The page returned by each add is reused, so the second add builds on the first.
                SitePage page = admin.PostBack(admin.Get(url), "btnAdd", new Dictionary<string, string>
                {
                    { "txtConsumType", "c12 toner" }, { "txtConsumCount", "2" }, { "txtConsumPrice", "35.5" }, { "txtConsumComment", "first" }
                });
                // An empty price and a long comment test how the grid formats both.
                page = admin.PostBack(page, "btnAdd", new Dictionary<string, string>
                {
                    { "txtConsumType", "c12 drum" }, { "txtConsumCount", "1" }, { "txtConsumPrice", "" }, { "txtConsumComment", "a comment that is over twenty characters" }
                });
                Assert.Equal(2, Rows(page, "gvConsum", "$hfConsumIndex").Count);
                // The missing price shows as 0.0000, and the long comment is cut short and ends
                // with "..." (spaces are removed by Rows).
                Assert.Contains(Rows(page, "gvConsum", "$hfConsumIndex"), r => r.Contains(name + "|c12drum|1|0.0000|") && r.EndsWith("|acommentthat..."));

                SitePage found = admin.PostBack(page, "btnSearch", new Dictionary<string, string> { { "txtKeyWord", "drum" } });
                // The keyword "drum" matches only the second consumable.
                Assert.Single(Rows(found, "gvConsum", "$hfConsumIndex"));
                // The box is ticked in the delete post itself, with no separate postback.
                admin.PostBack(found, "btnDelete", new Dictionary<string, string> { { FieldOf(found, "gvConsum", "c12 drum", "chkSelect"), "on" } });

                List<PrinterConsumableEntity> left = PrintersBLL.GetConsumables(id);
                // Only the toner row is left, its price stored with four decimals, so 35.5 reads
                // back as 35.5000.
                Assert.Equal(new[] { "c12 toner|2|35.5000" }, left.Select(c => c.ConsumType + "|" + c.ConsumCount + "|" + c.ConsumPrice).ToArray());
            }
            finally
            {
                // Consumables still left are removed before the printer, even when an assertion
                // failed.
                PrintersBLL.GetConsumables(id).ForEach(c => PrintersBLL.DeleteConsumable(c.ConsumIndex));
                Delete(name);
            }
        }

        /// <summary>
        /// Checks the XPS banner page: a bad barcode is refused, a text banner is saved to its own
        /// config row, and a template name can be saved once but not twice.
        /// </summary>
        [Fact]
        public void PrinterXpsBannerSavesTheBannerChecksBarcodesAndSavesATemplate()
        {
            SiteClient admin = Admin();
            string name = AddVirtualPrinter(EnsureAgentServer(admin), UniqueIp());
            int id = PrintersBLL.GetPrinterByPrinterName(name).PrinterID;
            string url = "Printer/PrinterXpsBanner.aspx?printerID=" + id;

            try
            {
                // Banner type 2 with a CODE128C barcode whose content is "abc" is refused with
                // WarningMsg7.
                SitePage bad = admin.PostBack(admin.Get(url), "ContentPlaceHolder$btnSave", new Dictionary<string, string>
                {
                    { "rblBannerTypes", "2" }, { "ddlBarcodeType", "CODE128C" }, { "txtBarcodeContent", "abc" }
                });
                Assert.Contains(Alert(Res("Printer", "PrinterBanner_WarningMsg7")), bad.Html);

                // The text item is added through the banner control's own add button before the
                // save that stores it.
                SitePage page = admin.PostBack(admin.Get(url), "ucPrinterXpsBanner$btnAdd", new Dictionary<string, string> { { "lstBanner", "User:%User%" } });
                SitePage back = admin.PostBack(page, "ContentPlaceHolder$btnSave", new Dictionary<string, string>
                {
                    { "chkXpsBannerEnabled", "on" }, { "rbtnPositionLsts", "BR" }
                });
                Assert.Equal("/Printer/PrinterProp.aspx", back.Path);
                PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(id);
                // The printer's XpsBanner column holds the banner config row's ID as text.
                XpsBannerConfigEntity banner = PrintersBLL.GetPrinterXpsBannerByID(int.Parse(printer.XpsBanner));
                Assert.Equal("Y", printer.XpsBannerEnabled);
                // The saved banner is type "0" in position BR, with the added text, and is not a
                // template.
                Assert.Equal(new[] { "0", "BR", "User:%User%", "N" }, new[] { banner.BannerType, banner.BannerPosition, banner.Textcontent.Trim(), banner.IsTemplate });

                string template = Unique("t12");
                // The same template name is submitted twice from fresh pages; the first save
                // redirects with "result=success" in the query.
                SitePage saved = admin.PostBack(admin.Get(url), "tempBar$btnSubmit", new Dictionary<string, string> { { "tempBar$txtTempName", template } });
                SitePage same = admin.PostBack(admin.Get(url), "tempBar$btnSubmit", new Dictionary<string, string> { { "tempBar$txtTempName", template } });
                Assert.EndsWith("result=success", saved.Url.Query);
                Assert.Equal("Y", PrintersBLL.GetPrinterXpsBannerByName(template).IsTemplate);
                // The second submit of the same name is refused with the template warning.
                Assert.Contains(Alert(Res("Control", "Uctrl_BannerTemplate_WarningMsg1")), same.Html);
            }
            finally
            {
                Delete(name);
            }
        }

        /// <summary>
        /// Uploads a picture banner through the XPS banner page and checks that the print service
        /// got the same bytes.
        /// </summary>
        [Fact]
        public void PrinterXpsBannerHandsAnUploadedPictureToThePrintService()
        {
            SiteClient admin = Admin();
            string name = AddVirtualPrinter(EnsureAgentServer(admin), UniqueIp());
            int id = PrintersBLL.GetPrinterByPrinterName(name).PrinterID;
            string url = "Printer/PrinterXpsBanner.aspx?printerID=" + id;
            // The exact bytes sent are kept for the byte-for-byte comparison with the file the
            // print service stored.
            byte[] picture = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");

            try
            {
                // The upload is a file postback of the banner control, sent with banner type 1 so
                // the page treats it as a picture banner.
                SitePage uploaded = admin.PostBackFile(admin.Get(url), "ucPrinterXpsBanner$btnUploadImgfile", "ucPrinterXpsBanner$FileUpload1", "p12 banner.png", picture,
                    new Dictionary<string, string> { { "rblBannerTypes", "1" } });
                // WarningMsg4 is the alert the page shows after the upload.
                Assert.Contains(Alert(Res("Control", "Uctrl_Banner_WarningMsg4")), uploaded.Html);
                SitePage back = admin.PostBack(uploaded, "ContentPlaceHolder$btnSave", new Dictionary<string, string>
                {
                    { "chkXpsBannerEnabled", "on" }, { "rblBannerTypes", "1" }
                });
                Assert.Equal("/Printer/PrinterProp.aspx", back.Path);
                // The banner config is found through the ID kept in the printer's XpsBanner
                // column.
                XpsBannerConfigEntity banner = PrintersBLL.GetPrinterXpsBannerByID(int.Parse(PrintersBLL.GetPrinterByPrinterID(id).XpsBanner));
                Assert.Equal("1", banner.BannerType);
                // The print-server agent stand-in is the local print service: it stores what it received as <queue>/<name>.
                Assert.Equal(picture, File.ReadAllBytes(Path.Combine(Utility.GetInstallPath(), "agent-files", "XpsBanner", banner.Uda02)));
            }
            finally
            {
                Delete(name);
            }
        }

        /// <summary>
        /// Checks the XPS watermark page: applying before a watermark is saved is refused, a text
        /// watermark is saved, and applying it then succeeds.
        /// </summary>
        [Fact]
        public void PrinterXpsWatermarkSavesTheWatermarkAndAppliesIt()
        {
            SiteClient admin = Admin();
            string name = AddVirtualPrinter(EnsureAgentServer(admin), UniqueIp());
            int id = PrintersBLL.GetPrinterByPrinterName(name).PrinterID;
            string url = "Printer/PrinterXpsWatermark.aspx?printerID=" + id;

            try
            {
                // With nothing saved yet, applying gives WarningMsg3.
                SitePage unset = admin.PostBack(admin.Get(url), "btnApplyWatermarkConfig", new Dictionary<string, string> { { "chkXpsWatermarkEnabled", "on" } });
                Assert.Contains(Alert(Res("Printer", "PrinterWatermark_WarningMsg3")), unset.Html);

                SitePage back = admin.PostBack(admin.Get(url), "ContentPlaceHolder$btnSave", new Dictionary<string, string>
                {
                    { "chkXpsWatermarkEnabled", "on" }, { "txtWatermarkContent", "p12 mark" }, { "direction", "rbtnHorizon" }
                });
                // A successful save returns to the property page.
                Assert.Equal("/Printer/PrinterProp.aspx", back.Path);
                PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(id);
                XpsWaterMarkConfigEntity mark = PrintersBLL.GetPrinterXpsWatermarkByID(int.Parse(printer.XpsWaterMark));
                // The saved watermark is type "0", and the horizontal direction is stored as "1".
                Assert.Equal(new[] { "Y", "0", "1", "p12 mark" }, new[] { printer.XpsWaterMarkEnabled, mark.WaterMarkType, mark.Direction, mark.Textcontent });

                // The apply is posted from a fresh page after the save and now gives WarningMsg6.
                SitePage applied = admin.PostBack(admin.Get(url), "btnApplyWatermarkConfig", new Dictionary<string, string> { { "chkXpsWatermarkEnabled", "on" } });
                Assert.Contains(Alert(Res("Printer", "PrinterWatermark_WarningMsg6")), applied.Html);
            }
            finally
            {
                Delete(name);
            }
        }

        /// <summary>
        /// Checks that the alerts page loads, fills its start date, and that searching and export
        /// both answer with a page.
        /// </summary>
        [Fact]
        public void AlertsIsEmptyUnderTheUnregisteredLicence()
        {
            SiteClient admin = Admin();

            SitePage page = admin.Get("Printer/Alerts.aspx");
            // Both posts start from the page first loaded, so the export does not depend on the
            // search.
            SitePage found = admin.PostBack(page, "btnAddManual", new Dictionary<string, string> { { "txtPrinterIp", Agent } });
            SitePage export = admin.PostBack(page, "btnExport");

            Assert.Equal(200, page.Status);
            // The start box defaults to the first day of the current month, written in US
            // short-date form, month/day/year.
            Assert.Equal(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).ToString("d", new CultureInfo("en-US")), Value(page, "txtStart"));
            // Printer status is not in the licence, so nothing is read over SNMP.
            Assert.DoesNotContain("GridViewEmptyDataTest", found.Html);
            // The chart is in the result, and the empty-data marker is not.
            Assert.Contains("ContentPlaceHolder_chart", found.Html);
            Assert.Equal("/Printer/Alerts.aspx", export.Path);
            // The export stays on Alerts.aspx and returns an HTML page.
            Assert.Contains("<html", export.Html);
        }

        /// <summary>
        /// Adds a printer group, fills it with two agent printers, removes one while renaming the
        /// group, then deletes the group and checks that it is marked deleted and empty.
        /// </summary>
        [Fact]
        public void PrinterGroupsAreAddedFilledEmptiedAndDeleted()
        {
            SiteClient admin = Admin();
            ServersEntity server = EnsureAgentServer(admin);
            // Both agent printers are made sure to exist, so the group can hold printers from one
            // server.
            int laser = EnsureAgentPrinter(admin, server, "Office Laser").PrinterID;
            int mfp = EnsureAgentPrinter(admin, server, "Colour MFP").PrinterID;
            string name = Unique("g12");

            // The first add has no server chosen; the second adds the group; the third repeats the
            // name.
            SitePage noServer = admin.PostBack(admin.Get("PrinterGroup/PrinterGroupAdd.aspx"), "btnAdd", new Dictionary<string, string> { { "txtPrintGroupName", name } });
            admin.PostBack(admin.Get("PrinterGroup/PrinterGroupAdd.aspx"), "btnAdd", new Dictionary<string, string> { { "txtPrintGroupName", name }, { "ddlServers", Agent } });
            SitePage same = admin.PostBack(admin.Get("PrinterGroup/PrinterGroupAdd.aspx"), "btnAdd", new Dictionary<string, string> { { "txtPrintGroupName", name }, { "ddlServers", Agent } });
            // lblIsExist0 appears when no server was chosen; "lblIsExist\"" with the quote marks
            // the duplicate name and cannot match the label ending in 0.
            Assert.Contains("ContentPlaceHolder_lblIsExist0", noServer.Html);
            Assert.Contains("ContentPlaceHolder_lblIsExist\"", same.Html);
            // Single proves the duplicate add stored no second group.
            PrinterGroupsEntity group = PrintersBLL.GetPrinterGroupByPrinterGroupName(name).Single();
            Assert.Equal(Agent, group.ServerName);
            string url = "PrinterGroup/PrinterGroupProp.aspx?PrinterGroupId=" + group.PrinterGroupID;

            // Printers are moved into the group one per postback, then stored by btnSubmit.
            SitePage page = admin.PostBack(admin.Get(url), "btnAdd", new Dictionary<string, string> { { "lstPrinters", laser.ToString() } });
            page = admin.PostBack(page, "btnAdd", new Dictionary<string, string> { { "lstPrinters", mfp.ToString() } });
            admin.PostBack(page, "btnSubmit");
            // Members returns IDs sorted, so the check does not depend on the order the rows come
            // back in.
            Assert.Equal(new[] { laser, mfp }.OrderBy(i => i), Members(group.PrinterGroupID));
            // A printer's PrinterGroupID lists its groups with commas around each ID, so ",id,"
            // matches this group alone and not an ID that merely contains its digits.
            Assert.Contains("," + group.PrinterGroupID + ",", PrintersBLL.GetPrinterByPrinterID(mfp).PrinterGroupID);

            page = admin.PostBack(admin.Get(url), "btnRemove", new Dictionary<string, string> { { "lstPrintersSelected", laser.ToString() } });
            // An empty name is refused with the NameNull alert.
            SitePage noName = admin.PostBack(page, "btnSubmit", new Dictionary<string, string> { { "txtPrintGroupName", "" } });
            Assert.Contains(Alert(Res("PrinterGroup", "PrinterGroupList_NameNull")), noName.Html);
            // This submit posts from the page after the removal, not from the refused page, and
            // renames the group with an "x" suffix.
            SitePage list = admin.PostBack(page, "btnSubmit", new Dictionary<string, string> { { "txtPrintGroupName", name + "x" } });
            Assert.Equal(new[] { mfp }, Members(group.PrinterGroupID));
            // Laser's PrinterGroupID may be null once it is in no group, so null is read as empty.
            Assert.DoesNotContain("," + group.PrinterGroupID + ",", PrintersBLL.GetPrinterByPrinterID(laser).PrinterGroupID ?? string.Empty);

            list = admin.PostBack(list, "btnSearch", new Dictionary<string, string> { { "txtSearch", name } });
            // The row title is the count text filled in with 1, then whitespace, then the
            // remaining printer's name.
            Assert.Matches(@"title=""" + Regex.Escape(string.Format(Res("PrinterGroup", "PrinterGroupList_Desc"), 1)) + @"\s+Colour MFP""", RowOf(list, "gvPrinterGroups", name + "x"));
            admin.PostBack(list, "btnDelete", new Dictionary<string, string> { { FieldOf(list, "gvPrinterGroups", name + "x", "chkSelect"), "on" } });
            // The delete keeps the group row and marks it deleted; its membership is emptied.
            Assert.Equal("Y", PrintersBLL.GetPrinterGroupByPgroupID(group.PrinterGroupID).IsDeleted);
            Assert.Empty(Members(group.PrinterGroupID));
        }

        /// <summary>
        /// Sets simple per-printer fees through the charging control and checks the totals CostBLL
        /// computes from them.
        /// </summary>
        [Fact]
        public void SimpleFeesSavedByPropChargingAreWhatThePrinterIsCharged()
        {
            SiteClient admin = Admin();
            ServersEntity server = EnsureAgentServer(admin);
            string name = AddVirtualPrinter(server, UniqueIp());
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterName(name);

            try
            {
                // The printer inherits its server's fees until the box is cleared.
                SitePage page = admin.Get("Printer/PrinterProp.aspx?printerID=" + printer.PrinterID);
                // Clearing the inherit box posts back first, so the fee fields are open when the
                // save is posted.
                page = admin.PostBackEvent(page, "propCharging$chkInherit", new Dictionary<string, string> { { "propCharging$chkInherit", null } });
                // The inherit box is sent cleared again with the save, so the save does not switch
                // the printer back to the server's fees.
                SitePage saved = admin.PostBack(page, "propCharging$btnSave", new Dictionary<string, string>
                {
                    { "propCharging$chkInherit", null }, { "propCharging$ChargingMode", "radioSimple" },
                    { "propCharging$txtPaperPrice", "0.05" }, { "propCharging$txtPrintGrayPrice", "0.2" }, { "propCharging$txtPrintColorPrice", "1" },
                    { "propCharging$txtCopyGrayPrice", "0.3" }, { "propCharging$txtDuplexDown", "50" }
                });

                Assert.EndsWith("result=success", saved.Url.Query);
                printer = PrintersBLL.GetPrinterByPrinterID(printer.PrinterID);
                // With its own fees the printer gets a config row apart from the server's.
                Assert.NotEqual(server.ConfigID, printer.ConfigID);
                // 3 mono x 0.2 + 2 colour x 1 + 5 sheets x 0.05; two-sided: 3 sheets, then half off.
                Assert.Equal(2.85m, CostBLL.GetTotalCost(printer, server, "A4", 2, 3, 1, "S"));
                // For two-sided printing: 0.6 + 2 + 3 sheets x 0.05 = 2.75, and the 50 percent
                // reduction gives 1.375.
                Assert.Equal(1.375m, CostBLL.GetTotalCost(printer, server, "A4", 2, 3, 1, "D"));
                // A copy: 3 mono x 0.3 + 3 sheets x 0.05.
                Assert.Equal(1.05m, CostBLL.GetTotalCost(printer, server, "A4", 0, 3, 1, "S", "C"));
            }
            finally
            {
                Delete(name);
            }
        }

        /// <summary>
        /// Sets per-paper fees in the advanced charging mode and checks that a listed size uses its
        /// own row while an unlisted size falls to the "other" row.
        /// </summary>
        [Fact]
        public void PerPaperFeesSavedByPropChargingAreWhatThePrinterIsCharged()
        {
            SiteClient admin = Admin();
            ServersEntity server = EnsureAgentServer(admin);
            string name = AddVirtualPrinter(server, UniqueIp());
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterName(name);

            try
            {
                SitePage page = admin.Get("Printer/PrinterProp.aspx?printerID=" + printer.PrinterID);
                // Each postback builds on the page before: first the printer stops inheriting,
                // then the advanced mode shows the paper grid.
                page = admin.PostBackEvent(page, "propCharging$chkInherit", new Dictionary<string, string> { { "propCharging$chkInherit", null } });
                page = admin.PostBackEvent(page, "propCharging$radioAdv",
                    new Dictionary<string, string> { { "propCharging$chkInherit", null }, { "propCharging$ChargingMode", "radioAdv" } });
                // Each prefix names one paper row, so fields in that row are posted as the prefix
                // plus the control name.
                string a3 = RowPrefix(page, "gvPapers", "A3"), a4 = RowPrefix(page, "gvPapers", "A4");
                string other = RowPrefix(page, "gvPapers", Res("Control", "PropCharging_List_Other"));
                // A4 is posted unticked, so it has no row of its own and takes the "other" fees;
                // the duplex reduction is 0.
                SitePage saved = admin.PostBack(page, "propCharging$btnSave", new Dictionary<string, string>
                {
                    { "propCharging$chkInherit", null }, { "propCharging$ChargingMode", "radioAdv" }, { "propCharging$txtDuplexDown", "0" },
                    { a3 + "chkSelect", "on" }, { a3 + "txtAdvPaperPrice", "0.5" }, { a3 + "txtAdvPrintGrayFee", "1" }, { a4 + "chkSelect", null },
                    { other + "chkSelect", "on" }, { other + "txtAdvPaperPrice", "0.1" }, { other + "txtAdvPrintGrayFee", "0.2" }
                });

                Assert.EndsWith("result=success", saved.Url.Query);
                // A3: 2 mono x 1 + 2 sheets x 0.5 = 3; A4 through the "other" row: 2 x 0.2 + 2 x
                // 0.1 = 0.6.
                printer = PrintersBLL.GetPrinterByPrinterID(printer.PrinterID);
                // A3 has its own row; A4 takes the "other" row.
                Assert.Equal(3m, CostBLL.GetTotalCost(printer, server, "A3", 0, 2, 1, "S"));
                Assert.Equal(0.6m, CostBLL.GetTotalCost(printer, server, "A4", 0, 2, 1, "S"));
            }
            finally
            {
                Delete(name);
            }
        }

        // ---------------------------------------------------------------------------------------

        private static SiteClient Admin()
        {
            // Each call makes a new client, logs in as admin with an empty password, and fails the
            // test unless the login lands on the welcome page.
            var client = new SiteClient();
            Assert.Equal("/Home/Welcome.aspx", client.LogIn("admin", "").Path);
            return client;
        }

        /// <summary>
        /// The server row of the print-server agent; made through ServerAdd and ServerAddNext, with the
        /// agent's "Office Laser" monitored, when no test has made it yet.
        /// </summary>
        private static ServersEntity EnsureAgentServer(SiteClient admin)
        {
            lock (AgentLock)
            {
                // The row is looked up by the agent's address, used as the server's name.
                if (ServersBLL.GetServerByServerName(Agent) == null)
                {
                    SitePage next = admin.PostBack(admin.Get("Server/ServerAdd.aspx"), "btnNext", new Dictionary<string, string>
                    {
                        { "txtServerName", Agent }, { "txtServerIP", Agent }, { "txtServerDesc", "print-server agent" },
                        { "txtHttpPort", "8100" }, { "txtUservicePort", "8082" }, { "txtLpdPort", "8081" }
                    });
                    // Office Laser is ticked so the new server starts with that printer monitored.
                    admin.PostBack(next, "btnSubmit", new Dictionary<string, string> { { FieldOf(next, "gvPrinters", "Office Laser", "chkMonitor"), "on" } });
                }
                // The row is read again so it is returned whether it was made now or earlier; the
                // assertion fails the test if the wizard saved nothing.
                ServersEntity server = ServersBLL.GetServerByServerName(Agent);
                Assert.NotNull(server);
                return server;
            }
        }

        /// <summary>
        /// A printer the agent reports, imported through PrinterAdd when the server does not have it.
        /// </summary>
        private static PrintersEntity EnsureAgentPrinter(SiteClient admin, ServersEntity server, string name)
        {
            lock (AgentLock)
            {
                // The printer is imported only when the server has no printer with this exact
                // name.
                if (Printer(server, name) == null)
                {
                    SitePage found = admin.PostBack(admin.Get("Printer/PrinterAdd.aspx"), "btnSearch",
                        new Dictionary<string, string> { { "ddlServers", server.ServerID.ToString() } });
                    // Only the named printer's box is ticked, so one printer is imported per call.
                    admin.PostBack(found, "btnSubmit", new Dictionary<string, string> { { FieldOf(found, "gvPrinters", name, "chkMonitor"), "on" } });
                }
                // Read again after the import; the result is null if the import did not store the
                // printer.
                return Printer(server, name);
            }
        }

        private static PrintersEntity Printer(ServersEntity server, string name)
        {
            // Matches the exact name among the server's printers and returns the first match, or
            // null when there is none.
            return PrintersBLL.GetPrintersByServerID(server.ServerID).FirstOrDefault(p => p.PrinterName == name);
        }

        /// <summary>
        /// Adds a virtual printer as Printer/PrinterAddManual.aspx does (PrintersBLL.InsertPrinter, which
        /// also sends it to the print server); returns its name.
        /// </summary>
        private static string AddVirtualPrinter(ServersEntity server, string ip, string name = null)
        {
            // With no name given, a unique "p12" name is made.
            name = name ?? Unique("p12");
            DateTime now = DateTime.Now;
            // Every column is set explicitly; the printer is virtual, monitored, not deleted and
            // in colour mode "A", with the given address.
            PrintersBLL.InsertPrinter(new PrintersEntity
            {
                ServerID = server.ServerID, PrinterName = name, PrinterModel = string.Empty, PrinterDesc = string.Empty,
                AddDate = now, UpdateDate = now, BeginDate = now, Color = "A", IsMonitored = "Y", IsDeleted = "N", IsSaveImg = "Y", IsSaveRaw = "N",
                DPI = 100, IsManualAudit = "N", MFPSN = string.Empty, IsCopyConfigFee = "N", PrinterType = string.Empty, PrinterIP = ip,
                CardReaderURI = string.Empty, CardReaderType = string.Empty, IsClientAudit = "N", IsCardAudit = "N", IsCardLogin = "N",
                IsFollowMe = "N", IsAudit = "N", IsVirtualPrinter = "Y", IsUniversalDriverUserAudit = "N"
            });
            return name;
        }

        private static void Delete(string printerName)
        {
            PrintersEntity printer = PrintersBLL.GetPrinterByPrinterName(printerName);
            // A missing printer is skipped, so cleanup code may call this for names that were
            // never added.
            if (printer != null)
            {
                PrintersBLL.DeletePrinterByID(printer.PrinterID);
            }
        }

        private static int[] Members(int groupID)
        {
            // Sorted ascending so results can be compared as arrays.
            return PrintersBLL.GetPrintersByPgroupID(groupID).Select(p => p.PrinterID).OrderBy(i => i).ToArray();
        }

        private static string Unique(string prefix)
        {
            // Eight hex characters of a new GUID follow the prefix, e.g. "g12" becomes "g12" plus
            // eight hex digits.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// An address no printer has (printer addresses are unique), in a range nothing answers.
        /// </summary>
        private static string UniqueIp()
        {
            byte[] b = Guid.NewGuid().ToByteArray();
            // The third part is b[0], from 0 to 255; the fourth is b[1] % 254 + 1, from 1 to 254,
            // so it is never 0 or 255: b[1] = 254 gives 1 and b[1] = 255 gives 2.
            return "198.18." + b[0] + "." + (b[1] % 254 + 1);
        }

        /// <summary>
        /// The text of a page resource (008's App_GlobalResources), as the site shows it.
        /// </summary>
        private static string Res(string resourceClass, string key)
        {
            // The path climbs from the test's output folder to the site's resource folder; the
            // class name picks the .resx file.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../008_PrintControlWeb/src/App_GlobalResources", resourceClass + ".resx");
            // Single throws unless exactly one data element has this key, so a missing or repeated
            // key fails the test.
            return XDocument.Load(file).Root.Elements("data").Single(d => (string)d.Attribute("name") == key).Element("value").Value;
        }

        private static string Alert(string text)
        {
            // The pages show messages through alert calls in their HTML, so tests look for this
            // exact text.
            return "alert('" + text + "')";
        }

        private static string Text(SitePage page, string id)
        {
            // The lazy match takes the span's content up to its first closing span tag; the id
            // carries the master page's content prefix.
            Match m = Regex.Match(page.Html, @"id=""ctl00_ContentPlaceHolder_" + id + @"""[^>]*>(.*?)</span>", RegexOptions.Singleline);
            Assert.True(m.Success, id + " not in the page");
            // The text is decoded so entities compare equal to resource text.
            return System.Net.WebUtility.HtmlDecode(m.Groups[1].Value);
        }

        private static string Value(SitePage page, string id)
        {
            // Only an input with this id matches; the value is then taken from that tag alone.
            Match m = Regex.Match(page.Html, @"<input[^>]*id=""ctl00_ContentPlaceHolder_" + id + @"""[^>]*>");
            // When the input or its value is missing, the group is empty and an empty string is
            // returned.
            return System.Net.WebUtility.HtmlDecode(Regex.Match(m.Value, @"value=""([^""]*)""").Groups[1].Value);
        }

        private static string Grid(SitePage page, string id)
        {
            // The table id only has to end with "_" plus the grid id, so any naming prefix
            // matches.
            Match m = Regex.Match(page.Html, @"<table[^>]*id=""[^""]*_" + id + @"""[^>]*>(.*?)</table>", RegexOptions.Singleline);
            // A page without the grid gives an empty string, so callers see no rows instead of an
            // error.
            return m.Success ? m.Groups[1].Value : string.Empty;
        }

        /// <summary>
        /// The rows of a grid that hold the control <paramref name="marker"/>, each as "|cell|cell|..." texts.
        /// </summary>
        private static List<string> Rows(SitePage page, string id, string marker)
        {
            // Each opening cell tag becomes "|", then every other tag and all whitespace is
            // removed, and entities are decoded: a row with cells "Colour MFP" and "Room 201"
            // reads "|ColourMFP|Room201".
            return Regex.Matches(Grid(page, id), @"<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
                .Where(r => r.Value.Contains(marker))
                .Select(r => Regex.Replace(Regex.Replace(r.Groups[1].Value, @"<td[^>]*>", "|"), @"<[^>]+>|\s+", string.Empty))
                .Select(System.Net.WebUtility.HtmlDecode)
                .ToList();
        }

        /// <summary>
        /// The HTML of the grid row that shows <paramref name="text"/> as a cell or link text.
        /// </summary>
        private static string RowOf(SitePage page, string grid, string text)
        {
            // The text is HTML-encoded before matching because the page shows it encoded; it must
            // be the whole text between a closing and an opening angle bracket, spaces aside, so a
            // name that merely contains the text does not match.
            Match row = Regex.Matches(Grid(page, grid), @"<tr[^>]*>.*?</tr>", RegexOptions.Singleline).Cast<Match>()
                .FirstOrDefault(r => Regex.IsMatch(r.Value, @">\s*" + Regex.Escape(System.Net.WebUtility.HtmlEncode(text)) + @"\s*<"));
            // A missing row fails with the grid's HTML in the message, to show what the page held.
            Assert.True(row != null, text + " not in " + grid + " of " + page + ":\n" + Grid(page, grid));
            return row.Value;
        }

        /// <summary>
        /// The server ID path (e.g. "gvPrinters$ctl03$chkSelect") of a control in the grid row that shows this text.
        /// </summary>
        private static string FieldOf(SitePage page, string grid, string text, string control)
        {
            // Joining the row prefix and the control id gives the name the site expects for that
            // control in a postback.
            return RowPrefix(page, grid, text) + control;
        }

        /// <summary>
        /// The server ID path of the grid row that shows this text, e.g. "gvPapers$ctl03$".
        /// </summary>
        private static string RowPrefix(SitePage page, string grid, string text)
        {
            // The first control name in the row is read up to the row part, e.g.
            // name="ctl00$ContentPlaceHolder$gvPapers$ctl03$chkSelect" gives "gvPapers$ctl03$".
            Match m = Regex.Match(RowOf(page, grid, text), @"name=""[^""]*\$(" + grid + @"\$ctl\d+\$)");
            Assert.True(m.Success, "no control in the row of " + text);
            return m.Groups[1].Value;
        }
    }
}
