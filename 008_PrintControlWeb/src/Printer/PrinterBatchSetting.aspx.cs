/*
 * Lets an administrator apply one set of print-control options to many printers at once. The
 * printer IDs to start from arrive in the session through selectIds; on first load they fill
 * lstApplyList and the option controls get fixed defaults. btnAdd, btnRemove and
 * lstSubSelect_DataBound move items between lstSubSelect and lstApplyList without saving anything.
 * Only btnSave_Click writes: it reloads every printer in lstApplyList, checks its address and
 * queue fields against the chosen monitor mode, copies the form values onto it, settles its XPS
 * banner, watermark and keyword settings, and saves it. ConfigCheckbox runs after the defaults are
 * set and on each monitor mode change, so the mode value "S" overrides the individual options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using PrintControl.Business;
using Resources;
using PrintControl.Common;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.Printer
{
    public partial class PrinterBatchSetting : BasePage
    {
        /// <summary>
        /// ASP.NET only accepts a MasterPageFile change in PreInit or earlier, so the choice
        /// between the two master pages, driven by OptionBLL.EnableMultipleGroup, has to be made
        /// here rather than in Page_Load.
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
            // Everything below runs only on the first request; on postbacks the controls keep the
            // values the user set, and rerunning this would overwrite the form.
            if (!IsPostBack)
            {
                // The detail analysis row, like the image block below, appears only when
                // IsProfessional is not "Y", the reverse of the other rows.
                divDetailAnalysis.Visible = ProductInfo.RegInfo.IsProfessional != "Y";
                
                // Any non-empty result parameter shows the save message; its value is not checked.
                string result = Request.QueryString["result"];
                if (!string.IsNullOrEmpty(result))
                {
                    lblMsg.Text = Resources.Common.Msg_Save_Success;
                }
                // Each of these rows is shown only when its flag in ProductInfo.RegInfo is exactly
                // "Y".
                divAudit.Visible = ProductInfo.RegInfo.IsManualAudit == "Y";
                divFollowMe.Visible = ProductInfo.RegInfo.IsFollowMe == "Y";
                divCardAudit.Visible = ProductInfo.RegInfo.IsCard == "Y";
                divImage.Visible = ProductInfo.RegInfo.IsProfessional != "Y";

                // The client audit row needs both the IsClient flag and WebUtility.EnableClient()
                // to be true.
                divClientAudit.Visible = ProductInfo.RegInfo.IsClient == "Y" && PrintControl.Web.Common.WebUtility.EnableClient();
                
                InitialDisplayUI();
            }
        }
        /// <summary>
        /// The printers ticked in PrinterList, kept in the session so each administrator sees their own.
        /// </summary>
        public static List<int> selectIds
        {
            // The getter hands back a new empty list when the session has none, so callers never
            // get null, but adding to that returned list stores nothing until it is assigned back
            // through the setter.
            get { return HttpContext.Current.Session["PrinterBatchSetting_SelectIds"] as List<int> ?? new List<int>(); }
            set { HttpContext.Current.Session["PrinterBatchSetting_SelectIds"] = value; }
        }
        private void InitialDisplayUI()
        {
            // Printers are looked up one by one, and IDs whose lookup returns null are skipped, so
            // the list can be shorter than selectIds.
            List<PrintersEntity> printers = new List<PrintersEntity>();
            PrintersEntity printer;
            foreach (int id in selectIds)
            {
                printer = PrintersBLL.GetPrinterByPrinterID(id);
                if (printer != null)
                {
                    printers.Add(printer);
                }
            }
            // Items carry PrinterID as value and PrinterName as text; btnSave_Click later turns
            // that value back into an ID with Convert.ToInt32.
            lstApplyList.DataValueField = "PrinterID";
            lstApplyList.DataTextField = "PrinterName";
            lstApplyList.DataSource = printers;
            lstApplyList.DataBind();
            chkAudit.Checked = false;
            chkCardAudit.Checked = false;
            chkCardLogin.Checked = false;
            chkClientAudit.Checked = false;
            chkFollowMe.Checked = false;

            ddlColor.SelectedValue = "A";//表示：自动选择

            chkDetailAnalysis.Checked = false;

            chkSaveContent.Checked = true;
            ddlResolution.SelectedValue = "100";
            bool enableViewContent = OptionBLL.EnableViewContent();
            // Both content rows are hidden when OptionBLL.EnableViewContent() is false; the
            // defaults above are set either way.
            TrSaveContent.Visible = enableViewContent;
            TrSaveImgResolution.Visible = enableViewContent;

            chkAdvancedFeature.Checked = true;

            // A system administrator can always save. Anyone else can save only if every selected
            // printer is in RightsInfo.PrinterEdit, and an empty selection also disables the
            // button because IsPrinterEditContainsOrNot returns false for it.
            if (!IsSysAdmin)
            {
                if (!IsPrinterEditContainsOrNot())
                {
                    btnSave.Enabled = false;
                }
            }
            // Called last so that if ddlMonitorMode already holds "S", its lockout overrides the
            // defaults set above.
            ConfigCheckbox();
        }
        /// <summary>
        /// Enables the audit, card audit, card login, client audit, follow-me and save-content
        /// options only when the monitor mode is not "S". For "S" it also clears those five
        /// checkboxes and forces content saving on; leaving "S" re-enables them but does not
        /// restore earlier ticks.
        /// </summary>
        private void ConfigCheckbox()
        {
            chkAudit.Enabled = chkCardAudit.Enabled = chkCardLogin.Enabled = chkClientAudit.Enabled = chkFollowMe.Enabled = chkSaveContent.Enabled = ddlMonitorMode.SelectedValue != "S";
            if (ddlMonitorMode.SelectedValue == "S")
            {
                chkAudit.Checked = chkCardAudit.Checked = chkCardLogin.Checked = chkClientAudit.Checked = chkFollowMe.Checked = false;
                chkSaveContent.Checked = true;
            }
        }

        protected void ddlMonitorMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ConfigCheckbox();
        }

        /// <summary>
        /// 判断true：是否页面上所有的打印机都有编辑权限   false:部分打印机有编辑权限
        /// </summary>
        /// <returns></returns>
        private bool IsPrinterEditContainsOrNot()
        {
            // Returns true only when every ID in selectIds appears in RightsInfo.PrinterEdit; the
            // loop stops at the first ID that does not, e.g. IDs 3, 5, 8 with edit rights on 3 and
            // 8 give false after checking 5.
            bool isContained = true;
            // An empty selection counts as having no edit rights.
            if (selectIds == null || selectIds.Count == 0)
            {
                return false;
            }
            foreach (int id in selectIds)
            {
                if (!RightsInfo.PrinterEdit.Contains(id))
                {
                    isContained = false;
                    break;
                }
            }
            return isContained;
        }

        /// <summary>
        /// 找出第一个没有编辑权限的打印机PrinterID
        /// </summary>
        /// <returns></returns>
        private int GetNotEditPrinterID()
        {
            // Returns the first selected ID missing from RightsInfo.PrinterEdit, or 0 when the
            // selection is empty or every printer is editable, so 0 means none was found.
            int printerID = 0;
            if (selectIds == null || selectIds.Count == 0)
            {
                return printerID;
            }
            foreach (int id in selectIds)
            {
                if (!RightsInfo.PrinterEdit.Contains(id))
                {
                    printerID = id; break;
                }
            }
            return printerID;
        }

        /// <summary>
        /// Saves the form to each printer in lstApplyList: validate, copy options, settle XPS and
        /// keyword fields, then call UpdatePrinter. Names of printers whose update returns false
        /// are gathered for one message at the end.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                List<PrintersEntity> printers = new List<PrintersEntity>();
                // Printers are read fresh from PrintersBLL by the list values and handled from the
                // last list item to the first; values that no longer match a printer are skipped.
                for (int i = lstApplyList.Items.Count - 1; i >= 0; i--)
                {
                    PrintersEntity printer = PrintersBLL.GetPrinterByPrinterID(Convert.ToInt32(lstApplyList.Items[i].Value));
                    if (printer != null)
                    {
                        printers.Add(printer);
                    }
                }
                List<string> msgList = new List<string>();
                foreach (PrintersEntity printer in printers)
                {
                    // For monitor mode "A" every printer needs both PrinterIP and the queue name
                    // in Uda05, and for mode "N" with follow-me ticked it needs PrinterIP. The
                    // first printer that fails shows an alert and ends the handler, while printers
                    // earlier in this loop have already been passed to UpdatePrinter.
                    if (ddlMonitorMode.SelectedValue == "A" && string.IsNullOrEmpty(printer.PrinterIP))
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_EmptyIP), true);
                        return;
                    }
                    if (ddlMonitorMode.SelectedValue == "A" && string.IsNullOrEmpty(printer.Uda05))
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_EmptyQueueName), true);
                        return;
                    }
					if(ddlMonitorMode.SelectedValue=="N" && chkFollowMe.Checked && string.IsNullOrEmpty(printer.PrinterIP))
					{
						ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_EmptyIP), true);
                        return;
					}
                    printer.IsAudit = chkAudit.Checked ? "Y" : "N";
                    printer.IsCardAudit = chkCardAudit.Checked ? "Y" : "N";
                    printer.IsCardLogin = chkCardLogin.Checked ? "Y" : "N";
                    printer.IsClientAudit = chkClientAudit.Checked ? "Y" : "N";
                    printer.IsFollowMe = chkFollowMe.Checked ? "Y" : "N";
                    // IsManualAudit is "Y" when any of audit, card audit, client audit or
                    // follow-me is ticked; card login alone does not set it, e.g. only
                    // chkCardLogin ticked gives IsCardLogin "Y" and IsManualAudit "N".
                    printer.IsManualAudit = (chkAudit.Checked || chkCardAudit.Checked || chkClientAudit.Checked || chkFollowMe.Checked) ? "Y" : "N";

                    printer.Color = ddlColor.SelectedValue;
                    printer.IsSaveImg = chkSaveContent.Checked ? "Y" : "N";
                    // int.Parse throws on a non-numeric resolution value, which lands in the outer
                    // catch and stops the batch.
                    printer.DPI = int.Parse(ddlResolution.SelectedValue);
                    printer.Uda01 = chkAdvancedFeature.Checked ? "Y" : "N";
                    // Uda02 records whether the mode is "S", and Uda03 stores the raw mode value.
                    printer.Uda02 = ddlMonitorMode.SelectedValue == "S" ? "Y" : "N";
                    printer.Uda03 = ddlMonitorMode.SelectedValue;
                    printer.Uda06 = chkDetailAnalysis.Checked ? "Y" : "N";
                    XpsBannerConfigEntity bannerConfigEntity = null;
                    XpsWaterMarkConfigEntity watermarkConfigEntity = null;
                    // A non-virtual printer loses its XPS banner and watermark: each linked config
                    // is deleted only when its IsTemplate is non-empty and not "Y", and all four
                    // printer fields are emptied.
                    if (printer.IsVirtualPrinter != "Y")
                    {
                        if (!string.IsNullOrEmpty(printer.XpsBanner) && !string.IsNullOrEmpty(printer.XpsBanner.Trim()))
                        {
                            XpsBannerConfigEntity bannerEntity = PrintersBLL.GetPrinterXpsBannerByID(int.Parse(printer.XpsBanner.Trim()));
                            if (!string.IsNullOrEmpty(bannerEntity.IsTemplate) && bannerEntity.IsTemplate != "Y")
                            {
                                PrintersBLL.DeletePrinterXpsBannerConfig(int.Parse(printer.XpsBanner.Trim()));
                            }
                        }
                        if (!string.IsNullOrEmpty(printer.XpsWaterMark) && !string.IsNullOrEmpty(printer.XpsWaterMark.Trim()))
                        {
                            XpsWaterMarkConfigEntity watermarkEntity1 = PrintersBLL.GetPrinterXpsWatermarkByID(int.Parse(printer.XpsWaterMark.Trim()));
                            if (!string.IsNullOrEmpty(watermarkEntity1.IsTemplate) && watermarkEntity1.IsTemplate != "Y")
                            {
                                PrintersBLL.DeletePrinterXpsWatermarkConfig(int.Parse(printer.XpsWaterMark.Trim()));
                            }
                        }
                        printer.XpsBannerEnabled = string.Empty;
                        printer.XpsBanner = string.Empty;
                        printer.XpsWaterMark = string.Empty;
                        printer.XpsWaterMarkEnabled = string.Empty;
                    }
                    // Because non-virtual printers had XpsBannerEnabled emptied above, this block
                    // and the watermark block below can only run for virtual printers with the
                    // feature set to "Y".
                    if (!string.IsNullOrEmpty(printer.XpsBannerEnabled) && printer.XpsBannerEnabled == "Y" && !string.IsNullOrEmpty(printer.XpsBanner.Trim()))
                    {
                        bannerConfigEntity = PrintersBLL.GetPrinterXpsBannerByID(int.Parse(printer.XpsBanner.Trim()));
                        // For BannerType "1" the image file named in Uda02 is read from the
                        // install path's Avalon/ScaleImages/XpsBanner folder, created if missing,
                        // and sent through XPSHelper to this host's IP at the LPD server port.
                        if (bannerConfigEntity.BannerType == "1")
                        {
                            string hostName = System.Net.Dns.GetHostName();
                            string addressIP = Utility.GetIPbyHostName(hostName);
                            int port = Utility.GetLPDServerPort();
                            string imagePath = Utility.GetInstallPath() + "/Avalon/ScaleImages/XpsBanner/";
                            if (!Directory.Exists(imagePath))
                            {
                                Directory.CreateDirectory(imagePath);
                            }
                            string imageFileFullName = imagePath + bannerConfigEntity.Uda02;
                            // A missing file or a send failure is only logged, so the printer is
                            // still saved with its banner config.
                            try
                            {
                                if (File.Exists(imageFileFullName))
                                {
                                    XPSHelper.SendImgFileToUservice(addressIP, port.ToString(), imageFileFullName, bannerConfigEntity.Uda02);
                                }
                                else
                                {
                                    log.Error(string.Format("banner config exception, image file named: {0} does not exist!", bannerConfigEntity.Uda02));
                                }
                            }
                            catch (Exception bannerEx)
                            {
                                log.Error("XPSHelper.SendImgFileToUservice error!", bannerEx);
                            }
                        }
                    }
                    // Same steps as the banner block, using the Watermark folder and WaterMarkType
                    // "1".
                    if (!string.IsNullOrEmpty(printer.XpsWaterMarkEnabled) && printer.XpsWaterMarkEnabled == "Y" && !string.IsNullOrEmpty(printer.XpsWaterMark.Trim()))
                    {
                        watermarkConfigEntity = PrintersBLL.GetPrinterXpsWatermarkByID(int.Parse(printer.XpsWaterMark.Trim()));
                        if (watermarkConfigEntity.WaterMarkType == "1")
                        {
                            string hostName = System.Net.Dns.GetHostName();
                            string addressIP = Utility.GetIPbyHostName(hostName);
                            int port = Utility.GetLPDServerPort();
                            string imagePath = Utility.GetInstallPath() + "/Avalon/ScaleImages/Watermark/";
                            if (!Directory.Exists(imagePath))
                            {
                                Directory.CreateDirectory(imagePath);
                            }
                            string imageFileFullName = imagePath + watermarkConfigEntity.Uda02;
                            try
                            {
                                if (File.Exists(imageFileFullName))
                                {
                                    XPSHelper.SendImgFileToUservice(addressIP, port.ToString(), imageFileFullName, watermarkConfigEntity.Uda02);
                                }
                                else
                                {
                                    log.Error(string.Format("watermark config exception, image file named: {0} does not exist!", watermarkConfigEntity.Uda02));
                                }
                            }
                            catch (Exception watermarkEx)
                            {
                                log.Error("XPSHelper.SendImgFileToUservice error!", watermarkEx);
                            }
                        }
                    }
                    // Non-virtual printers lose both keyword fields, and a virtual printer with
                    // audit off loses KeywordAudit but keeps CtDenyKeywords.
                    if (printer.IsVirtualPrinter != "Y")
                    {
                        printer.KeywordAudit = string.Empty;
                        printer.CtDenyKeywords = string.Empty;
                    }
                    if (printer.IsVirtualPrinter == "Y" && printer.IsAudit != "Y")
                    {
                        printer.KeywordAudit = string.Empty;
                    }
                    // The banner and watermark configs passed here stay null unless the matching
                    // virtual-printer block above loaded them; a true result is written to the
                    // system log under the current user's name.
                    if (PrintersBLL.UpdatePrinter(printer, printer.IsMonitored == "Y", bannerConfigEntity, watermarkConfigEntity))
                    {
                        OptionBLL.SaveSysLog(string.Format(SysLog.SysLog_PrinterUpdate, printer.PrinterName, LoginUserName));
                    }
                    else
                    {
                        msgList.Add(printer.PrinterName);
                    }
                }
                // Failed names are joined with commas and the trailing comma is cut, e.g. "P1,P2,"
                // becomes "P1,P2", before going into the message format.
                if (msgList.Count > 0)
                {
                    string msg = string.Empty;
                    foreach (string name in msgList)
                    {
                        msg += name + ",";
                    }
                    msg = string.Format(Resources.Common.Msg_BatchSetting_PrinterSaveError, msg.Substring(0, msg.Length - 1));
                    // Printer names are JavaScript-encoded before being placed inside the alert
                    // string.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "failed", string.Format("alert('{0}');", HttpUtility.JavaScriptStringEncode(msg)), true);

                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "success", string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);
                }
            }
            catch (Exception ex)
            {
                // Any exception aborts the rest of the batch, is logged, and shows the failure
                // message with an empty name list.
                log.Error("Printer batch setting save error!", ex);
                ScriptManager.RegisterStartupScript(this, this.GetType(), "failed", string.Format("alert('{0}');", string.Format(Resources.Common.Msg_BatchSetting_PrinterSaveError, string.Empty)), true);
            }
        }

        /// <summary>
        /// Drops from lstSubSelect every printer already in lstApplyList, walking backwards so
        /// RemoveAt does not shift items not yet checked, then preselects the first remaining item.
        /// </summary>
        protected void lstSubSelect_DataBound(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Moves the selected lstSubSelect items to the top of lstApplyList. Walking backwards and
        /// inserting each at index 0 keeps their order: with items 1 and 3 selected, 3 is inserted
        /// first and 1 then lands above it.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            if (lstSubSelect.Visible)
            {
                for (int i = lstSubSelect.Items.Count - 1; i >= 0; i--)
                {
                    if (lstSubSelect.Items[i].Selected)
                    {
                        lstApplyList.Items.Insert(0, new ListItem(lstSubSelect.Items[i].Text, lstSubSelect.Items[i].Value));
                        lstSubSelect.Items.RemoveAt(i);
                    }
                }
                // Each item gets a title attribute so its full name shows as a tooltip; this is
                // redone for all items after every add.
                foreach (ListItem item in lstApplyList.Items)
                {
                    item.Attributes.Add("title", item.Text);
                }
            }
        }

        protected void btnRemove_Click(object sender, EventArgs e)
        {
            // Moves the selected lstApplyList items back into lstSubSelect, walking backwards so
            // each removal leaves the unvisited indices in place.
            for (int i = lstApplyList.Items.Count - 1; i >= 0; i--)
            {
                if (lstApplyList.Items[i].Selected)
                {
                    lstSubSelect.Items.Add(new ListItem(lstApplyList.Items[i].Text, lstApplyList.Items[i].Value));
                    lstApplyList.Items.RemoveAt(i);
                }
            }


            // lstSubSelect is then bound to the printers whose IDs are in selectIds, looked up
            // again with missing ones skipped, using the same PrinterID and PrinterName fields as
            // lstApplyList.
            List<PrintersEntity> printers = new List<PrintersEntity>();
            PrintersEntity printer;
            foreach (int id in selectIds)
            {
                printer = PrintersBLL.GetPrinterByPrinterID(id);
                if (printer != null)
                {
                    printers.Add(printer);
                }
            }
            lstSubSelect.DataValueField = "PrinterID";
            lstSubSelect.DataTextField = "PrinterName";
            lstSubSelect.DataSource = printers;
            lstSubSelect.DataBind();

        }

    }
}
