/*
 * Drives the printer status monitor pages of the running site over HTTP and checks both the
 * returned markup and the values stored behind it. Each test reads the settings it will change
 * through the business classes first, makes its requests through a SiteClient, and restores the
 * settings in a finally block so the next test sees them unchanged. Rows the pages list are
 * inserted straight through the data layer under a random tag or loopback address and deleted
 * afterwards, so tests can share one database. The private helpers at the end pull alerts, control
 * states, selected options and grid rows out of the HTML with regular expressions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using PrintControl.Business;
using PrintControl.Dal;
using PrintControl.Entity;
using Xunit;

namespace PrintControl.Tests
{
    /// <summary>
    /// The printer status monitor (PrinterStatusMonitor/): the settings page with its four setting
    /// controls and the monitor start/stop, the alert list, the licence-gated list pages, the
    /// supplies export, GetStatus.aspx / GetStatusHandler.ashx (SNMP against the printer stand-in on
    /// 127.0.0.1) and SaveSettings.aspx, over HTTP against the site ./start.sh started, logged in as
    /// admin. Monitor rows (alerts, supplies, counters) are written as the monitoring service would,
    /// through 006 after the site's start-up code, for unique addresses or descriptions.
    /// </summary>
    public class PrinterMonitorTests : IClassFixture<BusinessTests.Start>
    {
        /// <summary>
        /// Inserts and deletes monitor rows directly, without going through the site; every test
        /// that inserts a row deletes it again in its finally block.
        /// </summary>
        private static readonly ICommonDal Dal = new CommonDal();

        /// <summary>
        /// Shared by UniqueAddress, which locks on it because System.Random is not safe for
        /// concurrent use.
        /// </summary>
        private static readonly Random Rnd = new Random();

        [Fact]
        public void SettingStartsAndStopsTheMonitorOnThePrintServers()
        {
            // The monitor runs on the print servers: the one at this machine (the agent stand-in).
            Rows.Server();
            // Only a logged-in admin reaches the settings page; Admin fails the test at once if
            // the login does not land on the welcome page.
            SiteClient client = Admin();
            try
            {
                SitePage page = client.Get("PrinterStatusMonitor/Setting.aspx");
                Assert.Equal(200, page.Status);
                // Starting must disable its own button and enable Stop; the two states together
                // are what the later visits check.
                SitePage started = client.PostBack(page, "ButtonStartMonitor");
                Assert.Contains("The monitor has started.", Alerts(started));
                Assert.True(Disabled(started, "ButtonStartMonitor") && !Disabled(started, "ButtonStopMonitor"));

                // A new visit asks the servers (CheckMonitor); a restart through SaveSettings keeps it running.
                Assert.Equal(200, client.Get("PrinterStatusMonitor/SaveSettings.aspx?Function=RestartMonitor").Status);
                // A fresh GET rebuilds the button states from the servers rather than from view
                // state, so this proves the restart left the monitor running.
                page = client.Get("PrinterStatusMonitor/Setting.aspx");
                Assert.True(Disabled(page, "ButtonStartMonitor"));

                SitePage stopped = client.PostBack(page, "ButtonStopMonitor");
                Assert.Contains("The monitor has stopped.", Alerts(stopped));
                page = client.Get("PrinterStatusMonitor/Setting.aspx");
                Assert.True(!Disabled(page, "ButtonStartMonitor") && Disabled(page, "ButtonStopMonitor"));
            }
            finally
            {
                // Stops the monitor whenever the Stop button is still enabled, so an assertion
                // that fails midway does not leave it running for other tests.
                SitePage page = client.Get("PrinterStatusMonitor/Setting.aspx");
                if (!Disabled(page, "ButtonStopMonitor"))
                {
                    client.PostBack(page, "ButtonStopMonitor");
                }
            }
        }

        [Fact]
        public void AlertSettingSavesItsListsAndTheAlertCodesAndShowsThemBack()
        {
            SiteClient client = Admin();
            // Both the four drop-down settings and alert code 2's flag are read before the change
            // so the finally block can put them back.
            AlertSettingEntity original = AlertSettingBLL.GetAlertSettingEntity();
            bool codeTwo = AlertTypeListBLL.GetAlerted(2);
            // The name of the second row's check box in the warning grid; Tag matches it against
            // the end of the full control name.
            string check = "GridViewEmptyDataTest$ctl03$chkSelect1";
            try
            {
                // The second row of the warning list is alert code 2; its check box posts back at once.
                SitePage page = client.Get("PrinterStatusMonitor/Setting.aspx");
                // Posts "on" to tick the box when code 2 is currently off, and null otherwise, so
                // the save always flips the stored flag whichever way it stood.
                page = client.PostBackEvent(page, check, new Dictionary<string, string> { { check, codeTwo ? null : "on" } });
                SitePage saved = client.PostBack(page, "AlertSetting1$btnSave", new Dictionary<string, string>
                {
                    { "AlertSetting1$ddlAlertDuration", "An Hour" }, { "AlertSetting1$ddlAlertType", "Deliver By Client" },
                    { "AlertSetting1$ddlReportDuration", "A Year" }, { "AlertSetting1$ddlReportType", "Deliver By FTP" },
                });
                Assert.Contains("Saved successfully.", Alerts(saved));

                AlertSettingEntity stored = AlertSettingBLL.GetAlertSettingEntity();
                // The options map to stored numbers: An Hour is 3, Deliver By Client is 2, A Year
                // is 4 and Deliver By FTP is 1.
                Assert.Equal(new[] { 3, 2, 4, 1 }, new[] { stored.GetDataDuration, stored.DeliverAlertType, stored.DeliverReportDuration, stored.DeliverReportType });
                Assert.Equal(!codeTwo, AlertTypeListBLL.GetAlerted(2));
                page = client.Get("PrinterStatusMonitor/Setting.aspx");
                Assert.Equal(new[] { "An Hour", "Deliver By Client", "A Year", "Deliver By FTP" },
                    new[] { "ddlAlertDuration", "ddlAlertType", "ddlReportDuration", "ddlReportType" }.Select(d => Selected(page, "AlertSetting1$" + d)));
                // The page must show the flipped flag again on a new GET, not just keep the posted
                // value.
                Assert.Equal(!codeTwo, Checked(page, check));
            }
            finally
            {
                // Restores the four values and the flag from what was read before the test, even
                // after a failed assertion.
                AlertSettingBLL.SaveAlertSetting(original.GetDataDuration, original.DeliverAlertType, original.DeliverReportDuration, original.DeliverReportType);
                // The flag is saved as "Y" or "N", so the boolean read earlier is turned back into
                // that form.
                AlertTypeListBLL.SaveAlertTypeListEntity(2, codeTwo ? "Y" : "N");
            }
        }

        [Fact]
        public void PrintCountSettingSavesAndShowsItsValuesBack()
        {
            SiteClient client = Admin();
            PrintCountEntity original = PrintCountSettingBLL.GetPrintCountEntity();
            try
            {
                SitePage saved = client.PostBack(client.Get("PrinterStatusMonitor/Setting.aspx"), "PrintCountSetting1$btnSave", new Dictionary<string, string>
                {
                    { "PrintCountSetting1$DropDownList12", "Every Ten Minutes" }, { "PrintCountSetting1$DropDownList1", "A Season" },
                    { "PrintCountSetting1$DropDownList2", "Deliver By Client" },
                });
                Assert.Contains("Saved successfully.", Alerts(saved));

                PrintCountEntity stored = PrintCountSettingBLL.GetPrintCountEntity();
                // Every Ten Minutes is stored as 1, A Season as 2 and Deliver By Client as 2.
                Assert.Equal(new[] { 1, 2, 2 }, new[] { stored.GetDataDuration, stored.DeliverReportDuration, stored.DeliverReportType });
                SitePage page = client.Get("PrinterStatusMonitor/Setting.aspx");
                Assert.Equal(new[] { "Every Ten Minutes", "A Season", "Deliver By Client" },
                    new[] { "DropDownList12", "DropDownList1", "DropDownList2" }.Select(d => Selected(page, "PrintCountSetting1$" + d)));
            }
            finally
            {
                PrintCountSettingBLL.SavePrintCountSetting(original.GetDataDuration, original.DeliverReportDuration, original.DeliverReportType);
            }
        }

        [Fact]
        public void SuppliesSettingSavesAndRefusesAThresholdOverOneHundred()
        {
            SiteClient client = Admin();
            SuppliesSettingEntity original = SuppliesSettingBLL.GetSuppliesSettingEntity();
            try
            {
                SitePage saved = client.PostBack(client.Get("PrinterStatusMonitor/Setting.aspx"), "SuppliesSetting1$btnSave", new Dictionary<string, string>
                {
                    { "SuppliesSetting1$DropDownList2", "An Hour" }, { "SuppliesSetting1$TextBox2", "35" }, { "SuppliesSetting1$DropDownList1", "Deliver By FTP" },
                });
                Assert.Contains("Saved successfully.", Alerts(saved));
                SitePage page = client.Get("PrinterStatusMonitor/Setting.aspx");
                Assert.Equal(new[] { "An Hour", "35", "Deliver By FTP" },
                    new[] { Selected(page, "SuppliesSetting1$DropDownList2"), Value(page, "SuppliesSetting1$TextBox2"), Selected(page, "SuppliesSetting1$DropDownList1") });

                // Posts from the page that already shows 35, changing only the duration and the
                // threshold, with 101 just over the upper limit.
                SitePage refused = client.PostBack(page, "SuppliesSetting1$btnSave", new Dictionary<string, string>
                {
                    { "SuppliesSetting1$DropDownList2", "Five Minutes" }, { "SuppliesSetting1$TextBox2", "101" },
                });
                Assert.Contains("Enter a number within the allowed range.", Alerts(refused));
                // The refused postback shows the stored threshold 35 again, not the posted 101.
                Assert.Equal("35", Value(refused, "SuppliesSetting1$TextBox2"));
                SuppliesSettingEntity stored = SuppliesSettingBLL.GetSuppliesSettingEntity();
                // Neither field of the refused post is kept: the duration stays 3 (An Hour), not
                // Five Minutes, and the threshold stays 35.
                Assert.Equal(new[] { 3, 35, 1 }, new[] { stored.GetDataDuration, stored.Threshold, stored.DeliverReportType });
            }
            finally
            {
                SuppliesSettingBLL.SaveSuppliesSetting(original.GetDataDuration, original.Threshold, original.DeliverReportType);
            }
        }

        [Fact]
        public void InputSettingSavesAndRefusesAnEmptyThreshold()
        {
            SiteClient client = Admin();
            InputSettingEntity original = InputSettingBLL.GetInputSettingEntity();
            try
            {
                SitePage saved = client.PostBack(client.Get("PrinterStatusMonitor/Setting.aspx"), "InputSetting1$btnSave", new Dictionary<string, string>
                {
                    { "InputSetting1$DropDownList2", "Half An Hour" }, { "InputSetting1$TextBox2", "15" }, { "InputSetting1$DropDownList1", "Deliver By Client" },
                });
                Assert.Contains("Saved successfully.", Alerts(saved));
                SitePage page = client.Get("PrinterStatusMonitor/Setting.aspx");
                Assert.Equal(new[] { "Half An Hour", "15", "Deliver By Client" },
                    new[] { Selected(page, "InputSetting1$DropDownList2"), Value(page, "InputSetting1$TextBox2"), Selected(page, "InputSetting1$DropDownList1") });

                // An empty threshold counts as out of range, so it is refused with the same
                // message as an over-large one.
                SitePage refused = client.PostBack(page, "InputSetting1$btnSave", new Dictionary<string, string> { { "InputSetting1$TextBox2", "" } });
                Assert.Contains("Enter a number within the allowed range.", Alerts(refused));
                // The stored threshold is still the 15 saved just before, read back from the
                // business layer rather than from the page.
                Assert.Equal(15, InputSettingBLL.GetInputSettingEntity().Threshold);
            }
            finally
            {
                InputSettingBLL.SaveInputSetting(original.GetDataDuration, original.Threshold, original.DeliverReportType);
            }
        }

        [Fact]
        public void AlertInfoListsTheAlertsOfTheRangeWithTheirTextsAndFilters()
        {
            // The tag makes the texts of these two alerts unique, so rows left by other tests
            // cannot match the assertions below.
            string tag = Unique("psm");
            // Seconds since 1970-01-01, taken as local time because DateTime.Now is local; the
            // alert times below are stored in this form.
            int now = (int)(DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalSeconds;
            // Two minutes old and with DateTime.MinValue as its last argument; the list is
            // expected to show it as Crital, Jam and Un Resolved.
            var jam = new AlertInfoEntity("127.0.0.1", 8, tag + " jam", 13, 3, now - 120, 0, DateTime.MinValue);
            // One minute old; the list is expected to show it as Warning, Input Media Supply Empty
            // and Resolved.
            var empty = new AlertInfoEntity("127.0.0.1", 808, tag + " empty", 8, 4, now - 60, 0, DateTime.Now);
            Dal.InsertEntity(jam);
            Dal.InsertEntity(empty);
            try
            {
                SiteClient client = Admin();
                SitePage page = client.Get("PrinterStatusMonitor/AlertInfo.aspx");
                Assert.Equal(200, page.Status);
                // Yesterday to tomorrow in US short-date form (month/day/year), so both alerts
                // inserted just now fall inside the range.
                var range = new Dictionary<string, string>
                {
                    { "txtStart", DateTime.Today.AddDays(-1).ToString("d", CultureInfo.GetCultureInfo("en-US")) },
                    { "txtEnd", DateTime.Today.AddDays(1).ToString("d", CultureInfo.GetCultureInfo("en-US")) },
                    { "txtPrinterIp", "127.0.0.1" },
                };
                SitePage all = client.PostBack(page, "btnSubmit", range);
                // Row strips the white space between cells so the pattern can list them side by
                // side. The duration cell allows 00:02 or 00:03 because the alert is 120 seconds
                // old plus however long the request takes.
                Assert.Matches("<td>Standin Laser 4000</td><td>127.0.0.1</td><td>Crital</td><td>Media Path</td><td>Jam</td><td>" + tag + " jam</td><td>[^<]+</td><td>00:0[23]:..</td><td>Un Resolved</td>", Row(all, tag + " jam"));
                Assert.Matches("<td>Warning</td><td>Input</td><td>Input Media Supply Empty</td><td>" + tag + " empty</td>.*<td>Resolved</td>", Row(all, tag + " empty"));

                // Posted from the previous result page with only the style changed; style 4 keeps
                // the warning and drops the critical jam.
                SitePage warnings = client.PostBack(all, "btnSubmit", new Dictionary<string, string> { { "ddlStyle", "4" } });
                Assert.DoesNotContain(tag + " jam", warnings.Html);
                Assert.Contains(tag + " empty", warnings.Html);

                // A model that no printer answers empties the list.
                SitePage none = client.PostBack(all, "btnSubmit", new Dictionary<string, string> { { "txtPrinterName", "no such model" } });
                Assert.DoesNotContain(tag, none.Html);
            }
            finally
            {
                Dal.DeleteEntity(jam);
                Dal.DeleteEntity(empty);
            }
        }

        /// <summary>
        /// Unregistered, the licence's IsPrinterStatus is not "Y": the lists bind nothing, on the
        /// first visit and on a search.
        /// </summary>
        [Theory]
        [InlineData("Assets", "Assets")]
        [InlineData("InputInfo", "Input")]
        [InlineData("PrintCount", "Print Count Info")]
        [InlineData("PrintersBaseInfo", "Printers Base Info")]
        [InlineData("SuppliesInfo", "Marker Supplies")]
        [InlineData("TotalPageCount", "Total Page Count")]
        public void ListPageStopsAtTheLicenceGate(string name, string title)
        {
            // Each page must still load and show its title while binding no grid, both on the
            // first GET and after a search.
            SiteClient client = Admin();
            SitePage page = client.Get("PrinterStatusMonitor/" + name + ".aspx");
            Assert.Equal(200, page.Status);
            Assert.Contains(title, page.Html);
            SitePage searched = client.PostBack(page, "btnSearch", new Dictionary<string, string> { { "txtPrinterIp", "127.0.0.1" } });
            Assert.Equal(200, searched.Status);
            // Checks both pages at once: the grid's id ending in _GridViewEmptyDataTest must
            // appear on neither.
            Assert.DoesNotContain("_GridViewEmptyDataTest\"", page.Html + searched.Html);
        }

        [Fact]
        public void SuppliesExportListsTheStoredSuppliesWithTheirLevels()
        {
            string tag = Unique("psm");
            // Three supply levels cover the three ways a level is shown: 150 of 600 as a
            // percentage, -3 as Almost Exhausted and -2 as Unknown.
            var rows = new[]
            {
                new SuppliesInfoEntity { PrinterIP = "127.0.0.1", PtrMarkerSuppliesDescription = tag + " Black Toner", PtrMarkerSuppliesType = 3, PtrMarkerSuppliesLevel = 150, PtrMarkerSuppliesMaxCapacity = 600 },
                new SuppliesInfoEntity { PrinterIP = "127.0.0.1", PtrMarkerSuppliesDescription = tag + " Cyan Toner", PtrMarkerSuppliesType = 3, PtrMarkerSuppliesLevel = -3, PtrMarkerSuppliesMaxCapacity = 600 },
                new SuppliesInfoEntity { PrinterIP = "127.0.0.1", PtrMarkerSuppliesDescription = tag + " box", PtrMarkerSuppliesType = 4, PtrMarkerSuppliesLevel = -2, PtrMarkerSuppliesMaxCapacity = -2 },
            };
            foreach (var row in rows)
            {
                Dal.InsertEntity(row);
            }
            try
            {
                SiteClient client = Admin();
                // The export is produced by posting btnAddManual, and its answer is an HTML table
                // rather than a page.
                SitePage file = client.PostBack(client.Get("PrinterStatusMonitor/SuppliesInfo.aspx"), "btnAddManual");
                // 150 of 600 gives 25.00%. Type 3 is shown as Toner, and the colour Black comes
                // with the description.
                Assert.Contains("<td>Standin Laser 4000</td><td>127.0.0.1</td><td>Toner</td><td>" + tag + " Black Toner</td><td>Black</td><td>600</td><td>150</td><td>25.00%</td>", file.Html);
                // A level of -3 shows Almost Exhausted in the level cell and 0.00% as the
                // percentage.
                Assert.Contains("<td>" + tag + " Cyan Toner</td><td>Cyan</td><td>600</td><td>Almost Exhausted</td><td>0.00%</td>", file.Html);
                // Type 4 is shown as Waste Toner. With -2 for both level and capacity, the colour
                // cell is left empty and the last three cells read Unknown.
                Assert.Contains("<td>Waste Toner</td><td>" + tag + " box</td><td></td><td>Unknown</td><td>Unknown</td><td>Unknown</td>", file.Html);

                // The colour filter keeps the black toner only.
                file = client.PostBack(client.Get("PrinterStatusMonitor/SuppliesInfo.aspx"), "btnAddManual", new Dictionary<string, string> { { "DropDownList1", "Black" } });
                Assert.Contains(tag + " Black Toner", file.Html);
                Assert.DoesNotContain(tag + " Cyan Toner", file.Html);
            }
            finally
            {
                foreach (var row in rows)
                {
                    Dal.DeleteEntity(row);
                }
            }
        }

        [Fact]
        public void GetStatusAnswersThePrinterByItsAddress()
        {
            // No login is needed here: GetStatus answers an anonymous client.
            var client = new SiteClient();
            // Every answer is the value, then "&", then the rowindex passed in; 7 is echoed back
            // in each assertion below.
            Func<string, string> ask = q => client.Get("PrinterStatusMonitor/GetStatus.aspx?" + q + "&rowindex=7").Html;
            Assert.Equal("Standin Laser 4000&7", ask("GetPrinterModel=127.0.0.1"));
            Assert.Equal("SN-0001-STANDIN&7", ask("GetSerialNumber=127.0.0.1"));
            // The stand-in's vendor is 1129, whose MAC address is read from interface 2.
            Assert.Equal("00 1B 2C 3D 4E 60&7", ask("GetMacAddress=127.0.0.1"));
            Assert.Equal("12345&7", ask("GetPrinterTotalCount=127.0.0.1"));
            Assert.Equal("1d 2h 0m 0s 500ms&7", ask("GetPrinterAge=127.0.0.1"));
            // The status answer adds a third part, the icon path, after the rowindex.
            Assert.Equal("Warning&7&/Images/servicepulse_failed.gif", ask("GetPrinterStatus=127.0.0.1"));
            Assert.Equal("Colorful&7", ask("GetColorfulbyIP=127.0.0.1"));
            // Only the first query present is answered.
            Assert.Equal("Standin Laser 4000&7", ask("GetPrinterModel=127.0.0.1&GetSerialNumber=127.0.0.1"));

            // Mono and colour counts and toner levels come from the monitor's rows.
            string ip = UniqueAddress();
            var count = new PrintCountInfoEntity { PrinterIP = ip, HistoryTime = DateTime.Now, PtrTotalCount = 120, PtrMonoTotalCount = 90, PtrColorTotalCount = 30 };
            var black = new SuppliesInfoEntity { PrinterIP = ip, PtrMarkerSuppliesDescription = "Black Toner", PtrMarkerSuppliesType = 3, PtrMarkerSuppliesLevel = 30, PtrMarkerSuppliesMaxCapacity = 40 };
            var cyan = new SuppliesInfoEntity { PrinterIP = ip, PtrMarkerSuppliesDescription = "Cyan Toner", PtrMarkerSuppliesType = 3, PtrMarkerSuppliesLevel = -3, PtrMarkerSuppliesMaxCapacity = 40 };
            // A printer whose address starts with this one's keeps its own toner.
            var other = new SuppliesInfoEntity { PrinterIP = ip + "0", PtrMarkerSuppliesDescription = "Black Toner", PtrMarkerSuppliesType = 3, PtrMarkerSuppliesLevel = 10, PtrMarkerSuppliesMaxCapacity = 40 };
            Dal.InsertEntity(other);
            Dal.InsertEntity(count);
            Dal.InsertEntity(black);
            Dal.InsertEntity(cyan);
            try
            {
                Assert.Equal("90&7", ask("GetPrinterMonoTotalCount=" + ip));
                Assert.Equal("30&7", ask("GetPrinterColorTotalCount=" + ip));
                // 30 of 40 gives 75.00%.
                Assert.Equal("75.00%&7", ask("GetBlackLevel=" + ip));
                // The cyan level of -3 counts as 0.00%.
                Assert.Equal("0.00%&7", ask("GetCyanLevel=" + ip));
                // No yellow row exists for this address, which also gives 0.00%.
                Assert.Equal("0.00%&7", ask("GetYellowLevel=" + ip));
            }
            finally
            {
                Dal.DeleteEntity(count);
                Dal.DeleteEntity(black);
                Dal.DeleteEntity(cyan);
                Dal.DeleteEntity(other);
            }
        }

        [Fact]
        public void GetStatusHandlerAnswersEveryQueryInItsOrder()
        {
            var client = new SiteClient();
            // Six queries in one request; unlike GetStatus, the handler answers all of them and
            // joins the answers with nothing between.
            SitePage page = client.Get("PrinterStatusMonitor/GetStatusHandler.ashx?GetPrinterTotalCount=127.0.0.1&GetMacAddress=127.0.0.1&GetSerialNumber=127.0.0.1"
                + "&GetPrinterStatus=127.0.0.1&GetPrinterModel=127.0.0.1&GetColorfulbyIP=127.0.0.1&rowindex=3");
            Assert.Equal(200, page.Status);
            // The answers come in the handler's own order, not in the order of the query string;
            // each ends with &3, and the status answer also carries its icon path.
            Assert.Equal("Colorful&3Standin Laser 4000&3Warning&3&/Images/servicepulse_failed.gifSN-0001-STANDIN&300 1B 2C 3D 4E 60&312345&3", page.Html);

            string ip = UniqueAddress();
            var count = new PrintCountInfoEntity { PrinterIP = ip, HistoryTime = DateTime.Now, PtrMonoTotalCount = 80, PtrColorTotalCount = 20 };
            var black = new SuppliesInfoEntity { PrinterIP = ip, PtrMarkerSuppliesDescription = "Black Toner", PtrMarkerSuppliesType = 3, PtrMarkerSuppliesLevel = 1, PtrMarkerSuppliesMaxCapacity = 8 };
            Dal.InsertEntity(count);
            Dal.InsertEntity(black);
            try
            {
                page = client.Get("PrinterStatusMonitor/GetStatusHandler.ashx?GetBlackLevel=" + ip + "&GetPrinterColorTotalCount=" + ip + "&GetPrinterMonoTotalCount=" + ip + "&rowindex=1");
                // Read as "80&1" (mono), "20&1" (colour) and "12.50%&1" (black, 1 of 8) run
                // together.
                Assert.Equal("80&120&112.50%&1", page.Html);
            }
            finally
            {
                Dal.DeleteEntity(count);
                Dal.DeleteEntity(black);
            }
        }

        /// <summary>
        /// hrDeviceStatus 2..5 give Running, Warning, Testing, Closed (and their icons), no answer
        /// Unknown; any colorant but "black" gives Colorful, only black or none Mono. The extra
        /// printers are SNMP agent stand-ins on further loopback addresses, each with its own table.
        /// </summary>
        [Fact]
        public void StatusAndColourFollowTheOidAnswers()
        {
            // Collected as they start so the finally block kills every agent that did start, even
            // if a later one fails to come up.
            var agents = new List<Process>();
            try
            {
                // Status 2 with only a black colorant, which should read as Running and Mono.
                agents.Add(Agent("127.0.0.2", "1.3.6.1.2.1.25.3.2.1.5.1 = INTEGER: 2", "1.3.6.1.2.1.43.12.1.1.4.1.1 = STRING: black"));
                // No colorant entry at all, which still counts as Mono.
                agents.Add(Agent("127.0.0.4", "1.3.6.1.2.1.25.3.2.1.5.1 = INTEGER: 4"));
                // A yellow colorant next to black is enough for Colorful.
                agents.Add(Agent("127.0.0.5", "1.3.6.1.2.1.25.3.2.1.5.1 = INTEGER: 5", "1.3.6.1.2.1.43.12.1.1.4.1.1 = STRING: black",
                    "1.3.6.1.2.1.43.12.1.1.4.1.2 = STRING: yellow"));
                var client = new SiteClient();
                Func<string, string> ask = q => client.Get("PrinterStatusMonitor/GetStatus.aspx?" + q + "&rowindex=1").Html;

                Assert.Equal("Running&1&/Images/servicepulse_running.gif", ask("GetPrinterStatus=127.0.0.2"));
                Assert.Equal("Mono&1", ask("GetColorfulbyIP=127.0.0.2"));
                Assert.Equal("Warning&1&/Images/servicepulse_failed.gif", ask("GetPrinterStatus=127.0.0.1"));
                Assert.Equal("Testing&1&/Images/servicepulse_failed.gif", ask("GetPrinterStatus=127.0.0.4"));
                Assert.Equal("Mono&1", ask("GetColorfulbyIP=127.0.0.4"));
                Assert.Equal("Closed&1&/Images/servicepulse_stoped.gif", ask("GetPrinterStatus=127.0.0.5"));
                Assert.Equal("Colorful&1", ask("GetColorfulbyIP=127.0.0.5"));
                Assert.Equal("Unknown&1&/Images/servicepulse_notexist.gif", ask("GetPrinterStatus=127.0.0.6"));
            }
            finally
            {
                foreach (Process agent in agents)
                {
                    agent.Kill();
                    // Waits for each killed agent to exit so its port is free before another test
                    // starts agents.
                    agent.WaitForExit();
                }
            }
        }

        [Fact]
        public void SaveSettingsSavesTheAlertSettingAndThePrintersMonitoredState()
        {
            var client = new SiteClient();
            // SaveSettings is called with GET query strings, and again without logging in.
            Func<string, SitePage> save = q => client.Get("PrinterStatusMonitor/SaveSettings.aspx?" + q);
            AlertSettingEntity original = AlertSettingBLL.GetAlertSettingEntity();
            string ip = UniqueAddress();
            string name = Unique("psm");
            try
            {
                // With all four values present the save goes through; the numbers are stored as
                // given.
                Assert.Equal(200, save("Function=SaveAlertSetting&AlertDuration=1&AlertType=2&ReportDuration=4&ReportType=1").Status);
                AlertSettingEntity stored = AlertSettingBLL.GetAlertSettingEntity();
                Assert.Equal(new[] { 1, 2, 4, 1 }, new[] { stored.GetDataDuration, stored.DeliverAlertType, stored.DeliverReportDuration, stored.DeliverReportType });
                // Without all four values nothing is saved.
                save("Function=SaveAlertSetting&AlertDuration=3&AlertType=0&ReportDuration=0");
                // The last save left out ReportType, so the duration is still 1 from the save
                // before rather than 3.
                Assert.Equal(1, AlertSettingBLL.GetAlertSettingEntity().GetDataDuration);

                // The printer's row is made unmonitored by its first lookup, then switched by SaveSettings.
                string query = "PrinterStatusMonitor/GetStatus.aspx?GetPrinterIsAlertByIP=" + ip + "&GetPrinterIsAlertByName=" + name + "&rowindex=2";
                Assert.Equal("False&2", client.Get(query).Html);
                save("SetPrinterAlertedByIP=" + ip + "&SetPrinterAlertedByName=" + name + "&isAlerted=true");
                Assert.Equal("True&2", client.Get(query).Html);
                // This function answers the plain text "success" and clears the flag for every
                // printer, this one included.
                Assert.Equal("success", save("Function=SetAllPrintersUnMonitored").Html);
                Assert.Equal("False&2", client.Get(query).Html);
            }
            finally
            {
                AlertSettingBLL.SaveAlertSetting(original.GetDataDuration, original.DeliverAlertType, original.DeliverReportDuration, original.DeliverReportType);
                // The lookup itself created the printer's row, so the cleanup finds it by its
                // address and deletes it.
                foreach (var row in MonitoredPrintersBLL.GetMonitoredPrinters().Where(p => p.PrinterIP == ip))
                {
                    Dal.DeleteEntity(row);
                }
            }
        }

        private static SiteClient Admin()
        {
            var client = new SiteClient();
            // Logs in with an empty password and requires the redirect to the welcome page; any
            // other path fails here.
            Assert.Equal("/Home/Welcome.aspx", client.LogIn("admin", "").Path);
            return client;
        }

        /// <summary>
        /// Starts an SNMP agent stand-in on <paramref name="address"/>:161 answering the OID lines
        /// given, and waits until it listens.
        /// </summary>
        private static Process Agent(string address, params string[] table)
        {
            // Walks five levels up from the test binaries to the repository root, where the
            // agent's build output is found.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            // One table file per address, so agents started together on different addresses do not
            // overwrite each other's table.
            string file = Path.Combine(Path.GetTempPath(), "psm-agent-" + address + ".txt");
            File.WriteAllLines(file, table);
            // Runs the agent under mono with the table file, the address and port 161. Each agent
            // binds its own loopback address, which is why several of them can share the port.
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(root, "stubs/SnmpAgent/bin/Debug/net48/SnmpAgent.exe") + "\" \"" + file + "\" --address " + address + " --port 161")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            var listening = new ManualResetEventSlim();
            var agent = new Process { StartInfo = info };
            // The first line the agent writes to standard output is taken as the sign that it
            // listens; its content is not checked.
            agent.OutputDataReceived += (s, e) => listening.Set();
            agent.Start();
            agent.BeginOutputReadLine();
            // Fails the test if no output arrives within 30 seconds; a process that did start is
            // then not returned to the caller.
            Assert.True(listening.Wait(30000), "SNMP agent stand-in on " + address + " did not start");
            return agent;
        }

        private static string Unique(string prefix)
        {
            // Adds the first 10 hex digits of a GUID to the prefix, for example "psm" plus 10
            // characters gives a 13-character name.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>
        /// A loopback address of its own for the monitor rows of one test (nothing answers SNMP there).
        /// </summary>
        private static string UniqueAddress()
        {
            lock (Rnd)
            {
                // Next's upper bound is exclusive, so both numbers fall in 1..254. Two tests may
                // still draw the same address, with a chance of one in 254 squared.
                return "127.9." + Rnd.Next(1, 255) + "." + Rnd.Next(1, 255);
            }
        }

        private static string Alerts(SitePage page)
        {
            // Collects the text of every alert('...') call on the page, one per line, so Contains
            // can look for one message among several.
            return string.Join("\n", Regex.Matches(page.Html, @"alert\('([^']*)'\)").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        private static string Tag(SitePage page, string tag, string id)
        {
            // Finds the first element of the given tag whose name ends in "$" plus the id, so the
            // id must be the tail of a full control name after a "$". For a select, the match runs
            // to its closing tag so the options are included; an input has no closing tag and ends
            // at its own ">".
            Match m = Regex.Match(page.Html, "<" + tag + @"\b[^>]*\sname=""[^""]*\$" + Regex.Escape(id) + @"""[^>]*>(?:.*?</" + tag + ">)?", RegexOptions.Singleline);
            // A missing control fails with its id and the page address rather than a null match.
            Assert.True(m.Success, "no " + id + " on " + page.Url);
            return m.Value;
        }

        private static bool Disabled(SitePage page, string id)
        {
            // Only the exact form disabled="disabled" counts as disabled; any other spelling of
            // the attribute reads as enabled.
            return Tag(page, "input", id).Contains("disabled=\"disabled\"");
        }

        private static bool Checked(SitePage page, string id)
        {
            return Tag(page, "input", id).Contains("checked=\"checked\"");
        }

        private static string Value(SitePage page, string id)
        {
            // Returns an empty string when the input has no value attribute.
            return Regex.Match(Tag(page, "input", id), @"\svalue=""([^""]*)""").Groups[1].Value;
        }

        private static string Selected(SitePage page, string id)
        {
            // Requires selected to come before value inside the option tag; when no option is
            // selected it returns an empty string.
            return Regex.Match(Tag(page, "select", id), @"<option selected=""selected"" value=""([^""]*)""").Groups[1].Value;
        }

        /// <summary>
        /// The grid row holding <paramref name="text"/>, its cells joined without white space.
        /// </summary>
        private static string Row(SitePage page, string text)
        {
            // Takes the first table row whose markup contains the text, matching rows lazily up to
            // the nearest closing tag.
            Match m = Regex.Matches(page.Html, @"<tr\b[^>]*>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>().FirstOrDefault(r => r.Value.Contains(text));
            Assert.True(m != null, text + " not listed on " + page.Url);
            // Removing white space between tags lets the callers write a row as cells placed
            // directly side by side.
            return Regex.Replace(m.Groups[1].Value, @">\s+<", "><").Trim();
        }
    }
}
