/*
 * Lets a user apply one banner or watermark template, picked by the configID and templateType
 * query values, to a set of printers. The first request stores both values in ViewState and fills
 * three list boxes: servers, the selected server's virtual printers as candidates, and the
 * printers already using the template. Add and Remove move printers between the candidates and the
 * apply list across postbacks, and lstSubSelect_DataBound strips from the candidates any printer
 * already in the apply list. Save and Apply read the ViewState values back, point each listed
 * printer at the template, send any image files, update the printer and delete a replaced
 * non-template config.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.Option
{
    public partial class OptionTemplateApplyXpsBnrwmk : BasePage
    {
        /// <summary>
        /// Picks the master page in PreInit, the latest point where ASP.NET allows MasterPageFile
        /// to be set. The choice follows OptionBLL.EnableMultipleGroup().
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
            {
                Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                Page.MasterPageFile = "~/OldSite.Master";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request, so postbacks keep the lists and ViewState
            // values from then. Both query values are required, and configID must be integer text
            // such as "15" for int.Parse.
            if (!IsPostBack)
            {
                string configID = Request.QueryString["configID"];
                string templateType = Request.QueryString["templateType"];
                if (!string.IsNullOrEmpty(configID) && !string.IsNullOrEmpty(templateType))
                {
                    InitSetting(int.Parse(configID), templateType);
                }
            }
        }

        /// <summary>
        /// Stores the template id and kind for btnSave_Click and btnApply_Click, then binds the
        /// lists. Only "Banner" and "Watermark" are handled. Any other kind, or a config whose
        /// IsTemplate is blank or "N", returns before any list is bound, with the ViewState values
        /// already set.
        /// </summary>
        private void InitSetting(int configID, string templateType)
        {
            ViewState["configID"] = configID;
            ViewState["templateXpsType"] = templateType;

            List<PrintersEntity> printerEnList = new List<PrintersEntity>();
            if (templateType == "Banner")
            {
                XpsBannerConfigEntity xpsBannerEn =
                    PrintersBLL.GetPrinterXpsBannerByID(configID);
                // A blank IsTemplate counts the same as "N", so only configs marked as templates
                // can be applied here.
                if (string.IsNullOrEmpty(xpsBannerEn.IsTemplate) || xpsBannerEn.IsTemplate == "N")
                {
                    return;
                }
                lblTempName.Text = xpsBannerEn.BannerName;
                // The apply list starts with the printers that already reference this banner
                // config.
                printerEnList = PrintersBLL.GetPrintersByBannerConfigId(configID);
            }
            else if (templateType == "Watermark")
            {
                XpsWaterMarkConfigEntity xpsWmarkEn =
                    PrintersBLL.GetPrinterXpsWatermarkByID(configID);
                if (string.IsNullOrEmpty(xpsWmarkEn.IsTemplate) || xpsWmarkEn.IsTemplate == "N")
                {
                    return;
                }
                lblTempName.Text = xpsWmarkEn.WaterMarkName;
                printerEnList = PrintersBLL.GetPrintersByWatermarkConfigId(configID);
            }
            else
            {
                return;
            }

            // lstSubSelect_DataBound compares candidates against lstApplyList by value, so the
            // apply list has to be bound before lstSubSelect.
            lstApplyList.DataValueField = "PrinterID";
            lstApplyList.DataTextField = "PrinterName";
            lstApplyList.DataSource = printerEnList;
            lstApplyList.DataBind();

            List<ServersEntity> serverList = ServersBLL.GetServers();

            lstMainSelect.DataValueField = "ServerID";
            lstMainSelect.DataTextField = "ServerName";
            lstMainSelect.DataSource = serverList;
            lstMainSelect.DataBind();

            // With no servers, the candidate list stays unbound and lstMainSelect has no items,
            // which btnRemove_Click checks when deciding where removed printers go.
            if (serverList.Count <= 0)
            {
                return;
            }
            // The first server is preselected so its printers fill the candidates at once. Only
            // printers whose IsVirtualPrinter is exactly "Y" are offered.
            lstMainSelect.SelectedIndex = 0;
            List<PrintersEntity> printers =
                PrintersBLL.GetPrintersByServerID(int.Parse(lstMainSelect.SelectedValue)).Where(p => !string.IsNullOrEmpty(p.IsVirtualPrinter) && p.IsVirtualPrinter == "Y").ToList();

            lstSubSelect.DataValueField = "PrinterID";
            lstSubSelect.DataTextField = "PrinterName";
            lstSubSelect.DataSource = printers;
            lstSubSelect.DataBind();
        }

        protected void lstMainSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is empty when no server is selected, and int.Parse would throw on it,
            // so nothing is rebound.
            if (lstMainSelect.SelectedValue == string.Empty)
            {
                return;
            }
            List<PrintersEntity> printers =
                PrintersBLL.GetPrintersByServerID(int.Parse(lstMainSelect.SelectedValue)).Where(p => !string.IsNullOrEmpty(p.IsVirtualPrinter) && p.IsVirtualPrinter == "Y").ToList(); ;

            lstSubSelect.DataValueField = "PrinterID";
            lstSubSelect.DataTextField = "PrinterName";
            lstSubSelect.DataSource = printers;
            lstSubSelect.DataBind();
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            if (lstSubSelect.Visible)
            {
                // Walks backwards so RemoveAt does not shift items not yet visited. Each selected
                // item is inserted at the top, so the picked items keep their order: with items 1
                // and 3 selected, 3 is inserted first and 1 then lands above it.
                for (int i = lstSubSelect.Items.Count - 1; i >= 0; i--)
                {
                    if (lstSubSelect.Items[i].Selected)
                    {
                        lstApplyList.Items.Insert(0, new ListItem(lstSubSelect.Items[i].Text, lstSubSelect.Items[i].Value));
                        lstSubSelect.Items.RemoveAt(i);
                    }
                }

                foreach (ListItem item in lstApplyList.Items)
                {
                    // Gives every apply item a title attribute equal to its text, which browsers
                    // show as a tooltip.
                    item.Attributes.Add("title", item.Text);         
                }
            }
        }

        protected void btnRemove_Click(object sender, EventArgs e)
        {
            // Walks backwards for the same RemoveAt reason as btnAdd_Click.
            for (int i = lstApplyList.Items.Count - 1; i >= 0; i--)
            {
                if (lstApplyList.Items[i].Selected)
                {
                    // With no servers loaded there is no rebinding below, so the removed printer
                    // is put back into the candidates by hand.
                    if (lstMainSelect.Items.Count <= 0)
                    {
                        lstSubSelect.Items.Add(new ListItem(lstApplyList.Items[i].Text, lstApplyList.Items[i].Value));
                    }
                    lstApplyList.Items.RemoveAt(i);
                }
            }
            // Otherwise the candidates are rebuilt from the selected server.
            // lstSubSelect_DataBound then leaves out printers still in the apply list, so removed
            // printers of that server reappear.
            if (lstMainSelect.SelectedValue == string.Empty)
            {
                return;
            }
            List<PrintersEntity> printers =
                PrintersBLL.GetPrintersByServerID(int.Parse(lstMainSelect.SelectedValue)).Where(p => !string.IsNullOrEmpty(p.IsVirtualPrinter) && p.IsVirtualPrinter == "Y").ToList(); ;

            lstSubSelect.DataValueField = "PrinterID";
            lstSubSelect.DataTextField = "PrinterName";
            lstSubSelect.DataSource = printers;
            lstSubSelect.DataBind();
        }

        /// <summary>
        /// Points every listed printer at the template and switches the banner or watermark on for
        /// it, whatever its earlier flag. Printers are handled one at a time. The first failure
        /// shows an alert with that printer's name and stops, and printers handled before it stay
        /// updated.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            int configID = Convert.ToInt32(ViewState["configID"]);
            String templateType = ViewState["templateXpsType"].ToString();
            if (templateType == "Banner")
            {
                XpsBannerConfigEntity xpsBannerEn =
                    PrintersBLL.GetPrinterXpsBannerByID(configID);

                foreach (ListItem li in lstApplyList.Items)
                {
                    int oldTempId = 0;
                    PrintersEntity printerEn = PrintersBLL.GetPrinterByPrinterID(int.Parse(li.Value));
                    try
                    {
                        // Finds an earlier banner config that may need deleting. Its id must be
                        // non-blank, differ from the template id and parse to non-zero. For
                        // example, with template 12, a printer value of "7" leads to a lookup of
                        // config 7, while "12" or "0" skips it. A non-numeric value throws and
                        // ends in the warning alert.
                        if (!string.IsNullOrEmpty(printerEn.XpsBanner) && !string.IsNullOrEmpty(printerEn.XpsBanner.Trim())
                            && printerEn.XpsBanner != configID.ToString() && int.Parse(printerEn.XpsBanner.Trim()) != 0)
                        {
                            XpsBannerConfigEntity xpsBannerEnTemp = PrintersBLL.GetPrinterXpsBannerByID(int.Parse(printerEn.XpsBanner.Trim()));
                            // Only configs marked "N" are deleted later; another template the
                            // printer used before is kept.
                            if (xpsBannerEnTemp != null && !string.IsNullOrEmpty(xpsBannerEnTemp.IsTemplate)
                                && xpsBannerEnTemp.IsTemplate == "N")
                            {
                                oldTempId = int.Parse(printerEn.XpsBanner.Trim());
                            }
                        }

                        printerEn.XpsBanner = xpsBannerEn.ConfigID.ToString();
                        printerEn.XpsBannerEnabled = "Y";
                        XpsWaterMarkConfigEntity xpsWmarkEn = null;
                        // The printer's watermark config is loaded only when its id is set and its
                        // flag is "Y". Otherwise null goes to the send and update calls.
                        if (!string.IsNullOrEmpty(printerEn.XpsWaterMark) && !string.IsNullOrEmpty(printerEn.XpsWaterMark.Trim()) &&
                            !string.IsNullOrEmpty(printerEn.XpsWaterMarkEnabled) && printerEn.XpsWaterMarkEnabled == "Y")
                        {
                            xpsWmarkEn = PrintersBLL.GetPrinterXpsWatermarkByID(int.Parse(printerEn.XpsWaterMark.Trim()));
                        }
                        if (!string.IsNullOrEmpty(printerEn.XpsBannerEnabled) && printerEn.XpsBannerEnabled.Trim() == "Y")
                        {
                            // Image files are sent before the printer update. Send failures inside
                            // SendImgFileToUservice are only logged, so the update still runs.
                            SendImgFileToUservice(xpsBannerEn, xpsWmarkEn);
                            PrintersBLL.UpdatePrinter(printerEn, printerEn.IsMonitored == "Y", xpsBannerEn, xpsWmarkEn);
                        }
                        else 
                        {
                            SendImgFileToUservice(null, xpsWmarkEn);
                            PrintersBLL.UpdatePrinter(printerEn, printerEn.IsMonitored == "Y", null, xpsWmarkEn);
                        }
                        // The old non-template config is deleted only after UpdatePrinter has
                        // returned, so an exception earlier in the body keeps it.
                        if (oldTempId != 0)
                        {
                            PrintersBLL.DeletePrinterXpsBannerConfig(oldTempId);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The printer name is encoded for a JavaScript string before it goes into
                        // the alert. The return ends the loop, so later printers are not touched
                        // and no success message is shown.
                        ScriptManager.RegisterStartupScript(this, GetType(), "warning", string.Format("alert('{0}');", HttpUtility.JavaScriptStringEncode(string.Format(Resources.Option.OptionTemplate_WarningMsg1, printerEn.PrinterName))), true);
                        return;
                    }
                }
            }
            else if (templateType == "Watermark")
            {
                // Same flow as the banner branch, with banner and watermark swapped.
                XpsWaterMarkConfigEntity xpsWmarkEn = PrintersBLL.GetPrinterXpsWatermarkByID(configID);

                foreach (ListItem li in lstApplyList.Items)
                {
                    int oldTempId = 0;
                    PrintersEntity printerEn = PrintersBLL.GetPrinterByPrinterID(int.Parse(li.Value));
                    try
                    {
                        if (!string.IsNullOrEmpty(printerEn.XpsWaterMark) && !string.IsNullOrEmpty(printerEn.XpsWaterMark.Trim()) &&
                           printerEn.XpsWaterMark != configID.ToString() && int.Parse(printerEn.XpsWaterMark.Trim()) != 0)
                        {
                            XpsWaterMarkConfigEntity xpsWmarkEnTemp = PrintersBLL.GetPrinterXpsWatermarkByID(int.Parse(printerEn.XpsWaterMark.Trim()));
                            if (xpsWmarkEnTemp != null && !string.IsNullOrEmpty(xpsWmarkEnTemp.IsTemplate)
                                && xpsWmarkEnTemp.IsTemplate == "N")
                            {
                                oldTempId = int.Parse(printerEn.XpsWaterMark.Trim());
                            }
                        }

                        printerEn.XpsWaterMark = xpsWmarkEn.ConfigID.ToString();
                        printerEn.XpsWaterMarkEnabled = "Y";
                        XpsBannerConfigEntity xpsBannerEn = null;
                        if (!string.IsNullOrEmpty(printerEn.XpsBanner) && !string.IsNullOrEmpty(printerEn.XpsBanner.Trim())
                            && !string.IsNullOrEmpty(printerEn.XpsBannerEnabled) && printerEn.XpsBannerEnabled == "Y")
                        {
                            xpsBannerEn = PrintersBLL.GetPrinterXpsBannerByID(int.Parse(printerEn.XpsBanner.Trim()));
                        }
                        if (!string.IsNullOrEmpty(printerEn.XpsWaterMarkEnabled) && printerEn.XpsWaterMarkEnabled.Trim() == "Y")
                        {
                            SendImgFileToUservice(xpsBannerEn, xpsWmarkEn);
                            PrintersBLL.UpdatePrinter(printerEn, printerEn.IsMonitored == "Y", xpsBannerEn, xpsWmarkEn);
                        }
                        else
                        {
                            SendImgFileToUservice(xpsBannerEn, null);
                            PrintersBLL.UpdatePrinter(printerEn, printerEn.IsMonitored == "Y", xpsBannerEn, null);
                        }
                        if (oldTempId != 0)
                        {
                            PrintersBLL.DeletePrinterXpsWatermarkConfig(oldTempId);
                        }
                    }
                    catch (Exception ex)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "warning", string.Format("alert('{0}');", HttpUtility.JavaScriptStringEncode(string.Format(Resources.Option.OptionTemplate_WarningMsg2, printerEn.PrinterName))), true);
                        return;
                    }
                }
            }
            else
            {
                return;
            }
            // Success is reported only when at least one printer was listed.
            if (lstApplyList.Items.Count > 0)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "success", string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true); 
            }
        }

        /// <summary>
        /// Unlike btnSave_Click, this keeps each printer's own enabled flag. The template's config
        /// is sent and passed to UpdatePrinter only if the feature was already on; otherwise null
        /// goes in its place. The success alert appears even when the apply list is empty.
        /// </summary>
        protected void btnApply_Click(object sender, EventArgs e)
        {
            int configID = Convert.ToInt32(ViewState["configID"]);
            String templateType = ViewState["templateXpsType"].ToString();
            if (templateType == "Banner")
            {
                XpsBannerConfigEntity xpsBannerEn =
                    PrintersBLL.GetPrinterXpsBannerByID(configID);

                foreach (ListItem li in lstApplyList.Items)
                {
                    int oldTempId = 0;
                    PrintersEntity printerEn = PrintersBLL.GetPrinterByPrinterID(int.Parse(li.Value));
                    try
                    {
                        // A blank setting gets the template's id first. This makes the lookup
                        // below find the template itself, which is not "N", so nothing is deleted
                        // for that printer. A null value is treated as blank.
                        if (string.IsNullOrEmpty(printerEn.XpsBanner) || string.IsNullOrEmpty(printerEn.XpsBanner.Trim()))
                        {
                            printerEn.XpsBanner = xpsBannerEn.ConfigID.ToString();
                        }
                        if (!string.IsNullOrEmpty(printerEn.XpsBanner.Trim()))
                        {
                            // A stored "0" skips the lookup, so nothing is deleted. A non-numeric
                            // value throws and ends in the warning alert.
                            if (int.Parse(printerEn.XpsBanner.Trim()) != 0)
                            {
                                XpsBannerConfigEntity xpsBannerEnTemp =
                                    PrintersBLL.GetPrinterXpsBannerByID(int.Parse(printerEn.XpsBanner.Trim()));
                                if (xpsBannerEnTemp != null && !string.IsNullOrEmpty(xpsBannerEnTemp.IsTemplate)
                                    && xpsBannerEnTemp.IsTemplate == "N")
                                {
                                    oldTempId = int.Parse(printerEn.XpsBanner.Trim());
                                }
                            }

                            printerEn.XpsBanner = xpsBannerEn.ConfigID.ToString();
                            XpsWaterMarkConfigEntity xpsWmarkEn = null;
                            // The printer's enabled watermark is loaded so it goes to the send and
                            // update calls together with the banner.
                            if (!string.IsNullOrEmpty(printerEn.XpsWaterMark) &&
                                !string.IsNullOrEmpty(printerEn.XpsWaterMarkEnabled) && printerEn.XpsWaterMarkEnabled == "Y")
                            {
                                xpsWmarkEn = PrintersBLL.GetPrinterXpsWatermarkByID(int.Parse(printerEn.XpsWaterMark.Trim()));
                            }
                            // XpsBannerEnabled is not changed in this handler. A printer with the
                            // banner off still gets the template id stored, but null is passed as
                            // its banner config.
                            if (!string.IsNullOrEmpty(printerEn.XpsBannerEnabled) && printerEn.XpsBannerEnabled.Trim() == "Y")
                            {
                                SendImgFileToUservice(xpsBannerEn, xpsWmarkEn);
                                PrintersBLL.UpdatePrinter(printerEn, printerEn.IsMonitored == "Y", xpsBannerEn, xpsWmarkEn);
                            }
                            else
                            {
                                SendImgFileToUservice(null, xpsWmarkEn);
                                PrintersBLL.UpdatePrinter(printerEn, printerEn.IsMonitored == "Y", null, xpsWmarkEn);
                            }
                        }
                        // Deleting after the update keeps the old config when anything above
                        // throws.
                        if (oldTempId != 0)
                        {
                            PrintersBLL.DeletePrinterXpsBannerConfig(oldTempId);
                        }
                    }
                    catch (Exception ex)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "warning", string.Format("alert('{0}');", HttpUtility.JavaScriptStringEncode(string.Format(Resources.Option.OptionTemplate_WarningMsg1, printerEn.PrinterName))), true);
                        return;
                    }
                }
            }
            else if (templateType == "Watermark")
            {
                // Mirrors the banner branch for watermarks and keeps each printer's own
                // XpsWaterMarkEnabled flag.
                XpsWaterMarkConfigEntity xpsWmarkEn = PrintersBLL.GetPrinterXpsWatermarkByID(configID);

                foreach (ListItem li in lstApplyList.Items)
                {
                    int oldTempId = 0;
                    PrintersEntity printerEn = PrintersBLL.GetPrinterByPrinterID(int.Parse(li.Value));
                    try
                    {
                        if (string.IsNullOrEmpty(printerEn.XpsWaterMark) || string.IsNullOrEmpty(printerEn.XpsWaterMark.Trim()))
                        {
                            printerEn.XpsWaterMark = xpsWmarkEn.ConfigID.ToString();
                        }
                        if (!string.IsNullOrEmpty(printerEn.XpsWaterMark.Trim()))
                        {
                            if (int.Parse(printerEn.XpsWaterMark.Trim()) != 0)
                            {
                                XpsWaterMarkConfigEntity xpsWmarkEnTemp =
                                    PrintersBLL.GetPrinterXpsWatermarkByID(int.Parse(printerEn.XpsWaterMark.Trim()));
                                if (xpsWmarkEnTemp != null && !string.IsNullOrEmpty(xpsWmarkEnTemp.IsTemplate)
                                    && xpsWmarkEnTemp.IsTemplate == "N")
                                {
                                    oldTempId = int.Parse(printerEn.XpsWaterMark.Trim());
                                }
                            }

                            printerEn.XpsWaterMark = xpsWmarkEn.ConfigID.ToString();
                            XpsBannerConfigEntity xpsBannerEn = null;
                            if (!string.IsNullOrEmpty(printerEn.XpsBanner) &&
                                !string.IsNullOrEmpty(printerEn.XpsBannerEnabled) && printerEn.XpsBannerEnabled == "Y")
                            {
                                xpsBannerEn = PrintersBLL.GetPrinterXpsBannerByID(int.Parse(printerEn.XpsBanner.Trim()));
                            }
                            if (!string.IsNullOrEmpty(printerEn.XpsWaterMarkEnabled) && printerEn.XpsWaterMarkEnabled.Trim() == "Y")
                            {
                                SendImgFileToUservice(xpsBannerEn, xpsWmarkEn);
                                PrintersBLL.UpdatePrinter(printerEn, printerEn.IsMonitored == "Y", xpsBannerEn, xpsWmarkEn);
                            }
                            else
                            {
                                SendImgFileToUservice(xpsBannerEn, null);
                                PrintersBLL.UpdatePrinter(printerEn, printerEn.IsMonitored == "Y", xpsBannerEn, null);
                            }
                        }
                        if (oldTempId != 0)
                        {
                            PrintersBLL.DeletePrinterXpsWatermarkConfig(oldTempId);
                        }
                    }
                    catch (Exception ex)
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "warning", string.Format("alert('{0}');", HttpUtility.JavaScriptStringEncode(string.Format(Resources.Option.OptionTemplate_WarningMsg2, printerEn.PrinterName))), true);
                        return;
                    }
                }
            }
            else
            {
                return;
            }
            ScriptManager.RegisterStartupScript(this, GetType(), "success", string.Format("alert('{0}');", Resources.Option.OptionTemplate_WarningMsg3), true);
        }

        /// <summary>
        /// Sends the image file of each given config whose type value is "1" to this host's IP, on
        /// the port from Utility.GetLPDServerPort. Either argument may be null and is then skipped.
        /// The two configs are handled independently, so both can be sent in one call.
        /// </summary>
        private void SendImgFileToUservice(
            XpsBannerConfigEntity bannerconfigEn = null, XpsWaterMarkConfigEntity wmarkconfigEn = null)
        {
            if (bannerconfigEn != null && bannerconfigEn.BannerType == "1")
            {
                String hostname = System.Net.Dns.GetHostName();
                String hostip = Utility.GetIPbyHostName(hostname);
                int hostport = Utility.GetLPDServerPort();
                // The file is looked up by the config's Uda02 value inside this folder under the
                // install path. Creating the folder sits outside the try, so an error there
                // reaches the caller's catch instead of only being logged.
                String imgdir = Utility.GetInstallPath() + "/Avalon/ScaleImages/XpsBanner/";
                if (!System.IO.Directory.Exists(imgdir))
                {
                    System.IO.Directory.CreateDirectory(imgdir);
                }
                String imgpath = imgdir + bannerconfigEn.Uda02;
                try
                {
                    // A missing file and any send error are only logged, so the caller goes on to
                    // update the printer.
                    if (System.IO.File.Exists(imgpath))
                    {
                        XPSHelper.SendImgFileToUservice(hostip, hostport.ToString(), imgpath, bannerconfigEn.Uda02);
                    }
                    else
                    {
                        log.Error(string.Format("banner config exception, image file named: {0} does not exist!", bannerconfigEn.Uda02));
                    }
                }
                catch (Exception ex)
                {
                    log.Error("XPSHelper.SendImgFileToUservice error!", ex);
                }
            }
            // Same steps for the watermark, with its own folder.
            if (wmarkconfigEn != null && wmarkconfigEn.WaterMarkType == "1")
            {
                String hostname = System.Net.Dns.GetHostName();
                String hostip = Utility.GetIPbyHostName(hostname);
                int hostport = Utility.GetLPDServerPort();
                String imgdir = Utility.GetInstallPath() + "/Avalon/ScaleImages/Watermark/";
                if (!System.IO.Directory.Exists(imgdir))
                {
                    System.IO.Directory.CreateDirectory(imgdir);
                }
                String imgpath = imgdir + wmarkconfigEn.Uda02;
                try
                {
                    if (System.IO.File.Exists(imgpath))
                    {
                        XPSHelper.SendImgFileToUservice(hostip, hostport.ToString(), imgpath, wmarkconfigEn.Uda02);
                    }
                    else
                    {
                        log.Error(string.Format("watermark config exception, image file named: {0} does not exist!", wmarkconfigEn.Uda02));
                    }
                }
                catch (Exception ex)
                {
                    log.Error("XPSHelper.SendImgFileToUservice error!", ex);
                }
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves without saving. Changes to the lists live only in this page's postback state
            // and are dropped.
            Response.Redirect("~/Option/OptionTemplateList.aspx");
        }

        protected void lstSubSelect_DataBound(object sender, EventArgs e)
        {
            // Removes each candidate whose value already appears in the apply list, walking
            // backwards so removals do not shift unvisited items. It then selects the first
            // remaining candidate, if there is one.
            for (int i = lstSubSelect.Items.Count - 1; i >= 0; i--)
            {
                if (lstApplyList.Items.FindByValue(lstSubSelect.Items[i].Value) != null)
                {
                    lstSubSelect.Items.RemoveAt(i);
                }
            }
            if (lstSubSelect.Items.Count > 0)
            {
                lstSubSelect.SelectedIndex = 0;
            }
        }
    }
}
