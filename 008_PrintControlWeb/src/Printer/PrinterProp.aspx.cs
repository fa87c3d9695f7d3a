/*
 * Backs the printer property page: on the first request it reads plugin install flags from the
 * registry and license data, fills the form from the stored printer record or from the static
 * TempPrinterEn snapshot, and shows or hides panels. Postback handlers re-run the same visibility
 * helpers (InitQueueNameSetting, ConfigCheckbox, the CanDisplay* checks and the change*InputBox
 * scripts) whenever monitor mode, model or the virtual flag changes. btnSave_Click checks license
 * limits and uniqueness, copies the form onto a freshly loaded entity and calls
 * PrintersBLL.UpdatePrinter. The buttons for the XPS banner, watermark and keyword sub-pages first
 * snapshot unsaved edits through TempSaveCurConfigInfo, and FillPrinterInfo restores that snapshot
 * when the page is reopened with tempPe. Other handlers read a device serial number, switch device
 * verification mode, register KM applications, or list card-ID parser types found by reflection in
 * a DLL under the install path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net;
using PrintControl.Entity;
using PrintControl.BO;
using PrintControl.Business;
using PrintControl.Web.Common;
using WebUtility = PrintControl.Web.Common.WebUtility;
using System.Drawing;
using PrintControl.Common;
using PrintControl.Common.DataStructure;
using log4net;
using System.Net.NetworkInformation;
using System.ServiceModel;
using System.Xml.Serialization;

using System.Reflection;

using System.Xml.Schema;
using System.Configuration;
using System.Data;


namespace PrintControl.Web.Printer
{
    public partial class PrinterProp : BasePage
    {
        /// <summary>
        /// Static, so one instance is shared by every request and session in the application rather
        /// than per user. TempSaveCurConfigInfo fills it, FillPrinterInfo uses it only when the
        /// query string carries tempPe and its PrinterID equals the requested printer, and
        /// btnSave_Click sets it back to null after any save attempt, successful or not.
        /// </summary>
        public static PrintersEntity TempPrinterEn;

        static PrinterProp()
        {
        }

        /// <summary>
        /// Both flags are static and are rewritten on every first (non-postback) load from the
        /// registry; postbacks and the CanDisplay* checks read whatever value the most recent first
        /// load left behind.
        /// </summary>
        private static bool IsInstalledToshibaPlugIn=false;
        private static bool IsInstalledKMPlugin = false;

        /// <summary>
        /// Read once per page instance from appSettings and used only as the port part of the
        /// endpoint URL built in getToshibaName.
        /// </summary>
        private string ToshibaOutputManagementPort = Convert.ToString(ConfigurationManager.AppSettings["ToshibaMFPOutputManagementPort"]);

        /// <summary>
        /// The master page can only be chosen in PreInit; assigning MasterPageFile later in the
        /// lifecycle makes ASP.NET throw, so the multiple-group option has to be checked here
        /// rather than in Page_Load.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
                this.Page.MasterPageFile = "~/Site.Master";
            else
                this.Page.MasterPageFile = "~/OldSite.Master";
        }

        /// <summary>
        /// All setup below runs only on the first GET; on postbacks the controls keep their values
        /// through ViewState and only the event handlers adjust them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A non-empty InstallPath value under the registry path returned for 1 marks the
                // plugin as installed; an empty or missing value resets the flag to false, so
                // uninstalling is picked up on the next first load.
                if (!string.IsNullOrEmpty(RegConfigHelper.GetRegistyValue(RegConfigHelper.GetRegistyPath(1), "InstallPath")))
                {
                    IsInstalledToshibaPlugIn = true;
                }
                else
                    IsInstalledToshibaPlugIn = false;
                

                if (!string.IsNullOrEmpty(RegConfigHelper.GetRegistyValue(RegConfigHelper.GetRegistyPath(4), "InstallPath")))
                {
                    IsInstalledKMPlugin = true;
                }
                else
                    IsInstalledKMPlugin = false;

                // Detail analysis is offered only when the license is not the professional
                // edition.
                divDetailAnalysis.Visible = ProductInfo.RegInfo.IsProfessional != "Y";

                // The empty first item lets records with no model type be selected in
                // FillPrinterInfo; the stored PrinterType has to equal one of these item values
                // for ddlPrinterModel.SelectedValue to be accepted.
                ddlPrinterModel.Items.Add(new ListItem(""));
                ddlPrinterModel.Items.Add(new ListItem(PrintControl.Common.Constant.PrinterModelToshibaEb2));
                ddlPrinterModel.Items.Add(new ListItem(PrintControl.Common.Constant.PrinterModelToshibaEb3));
                ddlPrinterModel.Items.Add(new ListItem(PrintControl.Common.Constant.PrinterModelSharp));
                ddlPrinterModel.Items.Add(new ListItem(PrintControl.Common.Constant.PrinterModelLexmark));
                ddlPrinterModel.Items.Add(new ListItem(PrintControl.Common.Constant.PrinterModelKyocera));
                ddlPrinterModel.Items.Add(new ListItem(PrintControl.Common.Constant.PrinterModelKonicaMinolta));
                ddlPrinterModel.Items.Add(new ListItem(PrintControl.Common.Constant.PrinterModelRicoh));


                // FillPrinterInfo must run before the visibility helpers below, because it stores
                // printerID in ViewState and sets ddlMonitorMode, chkIsVirtual and the model,
                // which ConfigCheckbox and the CanDisplay* checks read. A missing printerID
                // redirects to the site root and ends the response; a non-numeric one makes
                // Convert.ToInt32 throw.
                string strPrinterID = Request.QueryString["printerID"];
                if (!string.IsNullOrEmpty(strPrinterID))
                {
                    FillPrinterInfo(Convert.ToInt32(strPrinterID));
                }
                else
                {
                    Response.Redirect("~", true);
                }

                // Any non-empty result parameter only shows the save-success message; its value is
                // not inspected.
                string isChanged = Request.QueryString["result"];
                if (!string.IsNullOrEmpty(isChanged))
                {
                    lblMsg.Text = Resources.Common.Msg_Save_Success;
                }

                // The queue name cannot be typed in the browser; it is filled from the stored
                // record or generated by btnGetQueueName_Click.
                txtQueueName.Attributes.Add("readonly", "true");

                divAudit.Visible = ProductInfo.RegInfo.IsManualAudit == "Y";
                divFollowMe.Visible = ProductInfo.RegInfo.IsFollowMe == "Y";
                divCardAudit.Visible = ProductInfo.RegInfo.IsCard == "Y";
                // MaxReaders of zero or more shows the card reader URI box; a negative value hides
                // it, and btnSave_Click also rejects any URI in that case.
                divCardURI.Visible = ProductInfo.RegInfo.MaxReaders >=0;
                divImage.Visible = ProductInfo.RegInfo.IsProfessional != "Y";
                divClientAudit.Visible = ProductInfo.RegInfo.IsClient == "Y" && WebUtility.EnableClient();
                // At this point chkIsVirtual already holds the stored flag, so the universal
                // driver panel is visible only for virtual printers when the option is enabled;
                // this overrides what FillPrinterInfo set.
                divUniversalDriverUserAudit.Visible = (WebUtility.EnableUniversalDriverUserAudit() && chkIsVirtual.Checked);
                // On the professional edition client audit depends only on the client option and
                // ignores IsClient, and the banner, XPS and virtual-printer rows are always
                // hidden.
                if (ProductInfo.RegInfo.IsProfessional == "Y")
                {
                    divClientAudit.Visible = WebUtility.EnableClient();
                    trNormalBanner.Visible = trXpsBanner.Visible = trXpsWatermark.Visible = false;
                    TrIsPrinterVirtual.Visible = false;//KMP
                }
                divPrinterCostCenter.Visible = OptionBLL.EnableCostCenter();
                // MFPCount can be null; both null and negative hide the MFP and card login panels,
                // while zero leaves them visible.
                if (ProductInfo.RegInfo.MFPCount == null || ProductInfo.RegInfo.MFPCount < 0)
                    divMFP.Visible = divCardLogin.Visible = false;

                // ConfigCheckbox reloads the stored record by the ViewState printerID, so it has
                // to run after FillPrinterInfo; for modes other than F it overwrites chkFollowMe
                // with the stored flag, which replaces a value restored from a tempPe snapshot.
                ConfigCheckbox();

                changeToshibaTokenInputBox(CanDisplayTopAccessToken());
                changeVerificationInputBox(CanDisplayVerificationMode());
                changeKMTokenInputBox(CanDisplayKMToken());

                // The text is copied into the rendered value attribute so the stored value appears
                // in the input; this only happens when the user may save.
                if (!string.IsNullOrEmpty(txtTopAccessPassword.Text) && btnSave.Enabled)
                {
                    txtTopAccessPassword.Attributes.Add("value", txtTopAccessPassword.Text);
                }
                if (!string.IsNullOrEmpty(txtKMPassword.Text) && btnSave.Enabled)
                {
                    txtKMPassword.Attributes.Add("value", txtKMPassword.Text);
                }

                // SelectedItem is never null here because the model list was filled above; the
                // parser list depends on the model chosen by FillPrinterInfo.
                BindCardIdParser(ddlPrinterModel.SelectedItem.Value);
            }

        }

        /// <summary>
        /// Loads the printer (or the matching temp snapshot), pushes every field into the form,
        /// sets row visibility for the virtual flag and applies edit rights for non-admin users.
        /// </summary>
        private void FillPrinterInfo(int printerID)
        {
            if (ProductInfo.RegInfo.IsProfessional == "Y")
            {
                // The second RemoveAt runs on the already shortened list, so it removes what was
                // originally index 3, not 2: items [a,b,c,d,e] become [a,c,d,e] and then [a,c,e].
                // The list must hold at least four items for this to succeed.
                ddlMonitorMode.Items.RemoveAt(1);
                ddlMonitorMode.Items.RemoveAt(2);
            }

            PrintersEntity pe = PrintersBLL.GetPrinterByPrinterID(printerID);

            string strIsTempPe = Request.QueryString["tempPe"];
            // The temp snapshot replaces the database record only when tempPe is present and the
            // shared snapshot belongs to this printer; otherwise a snapshot left by another
            // printer is ignored.
            if (!string.IsNullOrEmpty(strIsTempPe) && TempPrinterEn != null && TempPrinterEn.PrinterID == printerID)
            {
                pe = TempPrinterEn;
            }
            // Every later postback (save, snapshot, parser lookup, ConfigCheckbox) takes the
            // printer id from this ViewState entry, not from the query string.
            this.ViewState["printerID"] = printerID;
            lblPrinterName.Text = pe.PrinterName;
            ddlPrinterModel.SelectedValue = pe.PrinterType;

            txtPrinterHost.Text = pe.Uda04;
            txtPrinterIP.Text = pe.PrinterIP;
            txtMFPSN.Text = pe.MFPSN;
            txtCardReaderURI.Text = pe.CardReaderURI;
            txtPrinterDesc.Text = pe.PrinterDesc;
            hylTotalJobs.Text = Convert.ToInt32(pe.TotalJobs).ToString();
            // Jobs, pages and cost all link to the same print log report filtered by this printer.
            hylTotalJobs.NavigateUrl = "~/Report/PrintLogReport.aspx?printerID=" + pe.PrinterID;
            hylTotalPages.Text = Convert.ToInt32(pe.TotalPages).ToString();
            hylTotalPages.NavigateUrl = "~/Report/PrintLogReport.aspx?printerID=" + pe.PrinterID;
            // Cost is shown with three decimals after the currency symbol, e.g. 12.5 becomes the
            // currency prefix followed by 12.500.
            hylTotalCost.Text = WebUtility.GetCurrency() + pe.TotalCost.ToString("F3");
            hylTotalCost.NavigateUrl = "~/Report/PrintLogReport.aspx?printerID=" + pe.PrinterID;
            chkIsVirtual.Checked = pe.IsVirtualPrinter == "Y";
            LoadChkPrinterGroupLst(pe);
            // Virtual printers show the XPS banner, watermark, keyword audit and universal driver
            // rows and hide the normal banner; physical printers do the reverse. The professional
            // edition hides all banner, watermark and keyword rows in both cases.
            if (chkIsVirtual.Checked)
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideSpecificRowOfTable(0);", true);
                trNormalBanner.Visible = false;
                trXpsBanner.Visible = true;
                trXpsWatermark.Visible = true;
                divKeywordAudit.Visible = true;
                divUniversalDriverUserAudit.Visible = true;
                if (ProductInfo.RegInfo.IsProfessional == "Y")
                {
                    divKeywordAudit.Visible = false;
                    trNormalBanner.Visible = false;
                    trXpsBanner.Visible = false;
                    trXpsWatermark.Visible = false;
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideSpecificRowOfTable(1);", true);
                trNormalBanner.Visible = true;
                trXpsBanner.Visible = false;
                trXpsWatermark.Visible = false;
                divKeywordAudit.Visible = false;
                divUniversalDriverUserAudit.Visible = false;
                if (ProductInfo.RegInfo.IsProfessional == "Y")
                {
                    divKeywordAudit.Visible = false;
                    trNormalBanner.Visible = false;
                    trXpsBanner.Visible = false;
                    trXpsWatermark.Visible = false;
                }
            }

            chkMonitor.Checked = pe.IsMonitored == "Y";
            chkAudit.Checked = pe.IsAudit == "Y";
            chkCardAudit.Checked = pe.IsCardAudit == "Y";
            chkCardLogin.Checked = pe.IsCardLogin == "Y";
            chkClientAudit.Checked = pe.IsClientAudit == "Y";
            // Universal driver audit is shown as checked only when client audit is off, matching
            // the mutual exclusion kept by the two CheckedChanged handlers further down.
            chkUniversalDriverUserAudit.Checked = (pe.IsUniversalDriverUserAudit == "Y" && pe.IsClientAudit != "Y");
            chkFollowMe.Checked = pe.IsFollowMe == "Y";

            ddlColor.SelectedValue = pe.Color;
            chkDetailAnalysis.Checked = pe.Uda06 == "Y";
            chkSaveContent.Checked = pe.IsSaveImg == "Y";
            ddlResolution.SelectedValue = pe.DPI.ToString();

            // One option controls both the save-content row and its resolution row.
            bool showViewContent = OptionBLL.EnableViewContent();
            TrSaveContent.Visible = showViewContent;
            TrSaveImgResolution.Visible = showViewContent;

            lblBeginDate.Text = pe.BeginDate.ToString("G");
            // Any Uda01 value other than "N", including an empty string, checks the advanced
            // feature box.
            chkAdvancedFeature.Checked = (pe.Uda01 == "N" ? false : true);
            // An empty Uda03 falls back to monitor mode "N".
            ddlMonitorMode.SelectedValue = pe.Uda03 == string.Empty ? "N" : pe.Uda03;

            txtQueueName.Text = pe.Uda05;
            // Must follow the monitor mode and queue name assignments, since InitQueueNameSetting
            // decides visibility from the selected mode and may bind the target printer list.
            InitQueueNameSetting();

            hylConsum.NavigateUrl = "~/Printer/PrinterConsumable.aspx?printerId=" + pe.PrinterID;
            txtCostCenter.Text = CostCenterBLL.GetCostCenterByPrinterName(pe.PrinterName);

            string[] pbValue;
            // PrinterModel holds the banner as "text$position"; position "0" is shown as the All
            // text. For "Logo$2" the label reads "Logo", the insert-to text and "2". A value
            // without '$' makes pbValue[1] throw, which is logged and leaves the label empty.
            if (pe.PrinterModel.Trim() != string.Empty)
            {
                try
                {
                    pbValue = pe.PrinterModel.Split('$');
                    lblBanner.Text = pbValue[0] + " " + Resources.Printer.PrinterBanner_BannerInsertTo + (pbValue[1] == "0" ? Resources.Printer.PrinterBanner_All : pbValue[1]);  
                }
                catch (Exception ex)
                {
                    log.Error("Printer Banner Set Error:", ex);
                    lblBanner.Text = string.Empty;
                }
            }

            // The five property user controls and the template bar are all bound to this printer
            // with object type "P" so they load and save its settings.
            propUsers.ObjectType = propFileType.ObjectType = propCharging.ObjectType = propTime.ObjectType = propFunction.ObjectType = "P";
            propUsers.ObjectID = propFileType.ObjectID = propCharging.ObjectID = propTime.ObjectID = propFunction.ObjectID = pe.PrinterID;

            tempBar.ConfigID = pe.ConfigID;
            tempBar.ConfigType = "P";
            tempBar.ObjectID = pe.PrinterID;


            txtTopAccessUser.Text = pe.TopAccessUserName;
            txtTopAccessPassword.Text = pe.TopAccessPassword;
            txtKMPassword.Text = pe.KMPassword;
            ddlVerificationMode.SelectedValue = pe.ValidationMode;

            // System admins skip this block and keep full editing. Other users need this printer
            // in RightsInfo.PrinterEdit; without it the user controls become read-only, the save
            // button is disabled and the template bar is hidden.
            if (!IsSysAdmin)
            {
                bool edit = RightsInfo.PrinterEdit.Contains(printerID);
                propUsers.Edit = propFileType.Edit = propCharging.Edit = propTime.Edit = propFunction.Edit = edit;
                if (!edit)
                {
                    btnSave.Enabled = false;
                    tempBar.Visible = false;
                }
            }

        }

        /// <summary>
        /// Returns true only when the license sets a non-zero printer limit and the current printer
        /// count is below it: with MaxPrinters 10, 9 printers allow the change and 10 do not. A
        /// limit of 0 always returns false.
        /// </summary>
        private bool CanCreateNotVirtualPrinter()
        {
            bool canCreate = false;

            RegInfoEntity info = OptionBLL.GetRegInfo();
            RegInfo reginfo = Utility.GetRegInfo(info.RegCode);
            int maxPrinters = reginfo.MaxPrinters;
            if (maxPrinters != 0)
            {
                int printerCount = PrintersBLL.GetPrintersCount();
                if (maxPrinters > printerCount)//used count < max printers
                {
                    canCreate = true;
                }
            }
            return canCreate;
        }

        /// <summary>
        /// Reloads the printer from the database by the ViewState id, so fields not on this form
        /// (XPS banner, watermark, keywords set on sub-pages) keep their stored values. Each check
        /// below registers an alert and returns before anything is written; only after all pass are
        /// the form values copied and saved.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            PrintersEntity pe = PrintersBLL.GetPrinterByPrinterID(Convert.ToInt32(this.ViewState["printerID"]));

            // The license check applies only when an existing virtual printer is being turned into
            // a physical one.
            if (pe.IsVirtualPrinter == "Y" && !chkIsVirtual.Checked)
            {
                if (!CanCreateNotVirtualPrinter())//cannot create not virtual printer,because not enough licence
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_CannotCreateNotVirtualPrinter), true);
                    return;
                }
            }

            // Monitor mode "A" needs both an IP address and a queue name.
            if (ddlMonitorMode.SelectedValue == "A" && txtPrinterIP.Text == string.Empty)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_EmptyIP), true);
                return;
            }
            if (ddlMonitorMode.SelectedValue == "A" && txtQueueName.Text == string.Empty)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_EmptyQueueName), true);
                return;
            }

            // Mode "N" with follow-me enabled also needs an IP address.
            if (ddlMonitorMode.SelectedValue == "N" && chkFollowMe.Checked && txtPrinterIP.Text == string.Empty)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_EmptyIP), true);
                return;
            }

            PrintersEntity pe2;
            // Uniqueness is checked only when the IP changed, so saving an unchanged IP never
            // conflicts with the printer itself.
            if (txtPrinterIP.Text != string.Empty && pe.PrinterIP != txtPrinterIP.Text)
            {
                pe2 = PrintersBLL.GetPrinterByPrinterIP(txtPrinterIP.Text);
                if (pe2 != null)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_SamePrinterIp), true);
                    return;
                }
            }

            // Card reader licensing: if this printer is already among the readers it may keep its
            // slot when the count equals the limit; a new reader needs a free slot. With
            // MaxReaders 5 and 5 readers, an existing reader saves and a new one is rejected.
            // MaxReaders 0 skips all checks, and a negative value rejects any URI.
            if (txtCardReaderURI.Text != string.Empty)
            {
                if (ProductInfo.RegInfo.MaxReaders > 0)
                {
                    List<PrintersEntity> readerList = PrintersBLL.GetCardReaderPrinters();
                    int cardReaderCount = readerList.Count;
                    List<string> readerNameList = readerList.Select(q => q.PrinterName).ToList();
                    if (readerNameList.Contains(pe.PrinterName))
                    {
                        if (cardReaderCount > ProductInfo.RegInfo.MaxReaders)
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_MaxCardReaders), true);
                            return;
                        }
                    }
                    else
                    { 
                        if (cardReaderCount >= ProductInfo.RegInfo.MaxReaders)
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_MaxCardReaders), true);
                            return;
                        }
                    }
                    // The duplicate URI lookup runs only when the URI changed.
                    if (pe.CardReaderURI != txtCardReaderURI.Text)
                    {
                        pe2 = PrintersBLL.GetPrinterByCardReaderIP(txtCardReaderURI.Text);
                        if (pe2 != null)
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_SameCardReader), true);
                            return;
                        }
                    }

                }
                else if (ProductInfo.RegInfo.MaxReaders < 0)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_MaxCardReaders), true);
                    return;
                }
            }

            // Same counting rule as the card readers, applied to the MFP serial number: an
            // existing MFP may keep its slot at the limit, a new one needs count below MFPCount.
            // Null or zero MFPCount skips the checks, a negative one rejects any serial number.
            if (!string.IsNullOrEmpty(txtMFPSN.Text.Trim()))
            {
                if (ProductInfo.RegInfo.MFPCount != null && ProductInfo.RegInfo.MFPCount > 0)
                {
                    List<PrintersEntity> mfpList = PrintersBLL.GetMFPPrinters();
                    int mfpCount = mfpList.Count;
                    List<string> mfpNameList = mfpList.Select(q => q.PrinterName).ToList();
                    if (mfpNameList.Contains(pe.PrinterName))
                    {
                        if (mfpCount > ProductInfo.RegInfo.MFPCount)
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_MaxMFPCount), true);
                            return;
                        }
                    }
                    else
                    {
                        if (mfpCount >= ProductInfo.RegInfo.MFPCount)
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_MaxMFPCount), true);
                            return;
                        }
                    }
                    if (pe.MFPSN != txtMFPSN.Text)
                    {
                        pe2 = PrintersBLL.GetPrinterByMfpSerialNumber(txtMFPSN.Text);
                        if (pe2 != null)
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_SameSN), true);
                            return;
                        }
                    }
                }
                else if (ProductInfo.RegInfo.MFPCount != null && ProductInfo.RegInfo.MFPCount < 0)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_MaxMFPCount), true);
                    return;
                }
            }

            // A changed, non-empty queue name must not already belong to another printer.
            if (txtQueueName.Text != string.Empty && pe.Uda05 != txtQueueName.Text)
            {
                pe2 = PrintersBLL.GetPrinterByQueueName(txtQueueName.Text);
                if (pe2 != null)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_SameQueueName), true);
                    return;
                }
            }

            // A virtual printer in mode "N" is only accepted with follow-me checked.
            if (chkIsVirtual.Checked && ddlMonitorMode.SelectedValue.Equals("N") && !chkFollowMe.Checked)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_MustCheckFollowMe), true);
                return;
            }
            // When the device credential boxes apply, the user name and password must be non-empty
            // and must not equal the placeholder text from the resources. The placeholder
            // comparison uses the untrimmed text while the emptiness check uses the trimmed text.
            if (CanDisplayTopAccessToken())
            {
                if (txtTopAccessUser.Text.Trim() == string.Empty || txtTopAccessUser.Text == Resources.Printer.PrinterProp_TopAccessUserName)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_EmptyTopAccessUserName), true);
                    return;
                }
                if (txtTopAccessPassword.Text.Trim() == string.Empty || txtTopAccessPassword.Text == Resources.Printer.PrinterProp_TopAccessPassword)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_EmptyTopAccessPassword), true);
                    return;
                }
                pe.TopAccessUserName = txtTopAccessUser.Text.Trim();
                pe.TopAccessPassword = txtTopAccessPassword.Text.Trim();
            }

            // The KM password is stored trimmed whenever the KM box applies; an empty value is
            // accepted here.
            if (CanDisplayKMToken())
            {
                pe.KMPassword = txtKMPassword.Text.Trim();
            }

            // Verification mode applies only to the Eb3 model, which also passes the credential
            // check above, so the credential checks repeat and the IP is additionally required. A
            // failed or throwing device call only shows an alert built from a resource key
            // suffixed with the mode, e.g. Printer_Msg_SetValidationMode_Error_MDS; the save still
            // continues and the selected mode is stored.
            if (CanDisplayVerificationMode())
            {
                if (string.IsNullOrEmpty(txtPrinterIP.Text))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_EmptyIP), true);
                    return;
                }
                if (txtTopAccessUser.Text.Trim() == string.Empty || txtTopAccessUser.Text == Resources.Printer.PrinterProp_TopAccessUserName)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_EmptyTopAccessUserName), true);
                    return;
                }
                if (txtTopAccessPassword.Text.Trim() == string.Empty || txtTopAccessPassword.Text == Resources.Printer.PrinterProp_TopAccessPassword)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_EmptyTopAccessPassword), true);
                    return;
                }
                try
                {
                    if (!SetVertificationMode(txtPrinterIP.Text.Trim(), txtTopAccessUser.Text.Trim(), txtTopAccessPassword.Text.Trim()))
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.ResourceManager.GetString("Printer_Msg_SetValidationMode_Error_" + ddlVerificationMode.SelectedValue)), true);
                    }
                }
                catch (Exception ex)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.ResourceManager.GetString("Printer_Msg_SetValidationMode_Error_" + ddlVerificationMode.SelectedValue)), true);
                    log.Error(string.Format("Set printer verification mode to {0} error: {1}", ddlVerificationMode.SelectedValue, (ex.Message + ex.StackTrace)));
                }
                pe.ValidationMode = ddlVerificationMode.SelectedValue;
            }

            // This block of field copies is repeated in TempSaveCurConfigInfo; both must change
            // together or a snapshot taken before a sub-page visit will differ from what save
            // writes.
            pe.PrinterIP = txtPrinterIP.Text;
            pe.PrinterType = ddlPrinterModel.Text;
            pe.MFPSN = txtMFPSN.Text;
            pe.CardReaderURI = txtCardReaderURI.Text;
            pe.PrinterDesc = txtPrinterDesc.Text;
            pe.IsMonitored = chkMonitor.Checked ? "Y" : "N";
            pe.IsAudit = chkAudit.Checked ? "Y" : "N";
            pe.IsCardAudit = chkCardAudit.Checked ? "Y" : "N";
            pe.IsCardLogin = chkCardLogin.Checked ? "Y" : "N";
            pe.IsClientAudit = chkClientAudit.Checked ? "Y" : "N";
            pe.IsUniversalDriverUserAudit = chkUniversalDriverUserAudit.Checked ? "Y" : "N";
            pe.IsFollowMe = chkFollowMe.Checked ? "Y" : "N";
            // Manual audit is derived: it is "Y" when any of audit, card audit, client audit or
            // follow-me is checked.
            pe.IsManualAudit = (chkAudit.Checked || chkCardAudit.Checked || chkClientAudit.Checked || chkFollowMe.Checked) ? "Y" : "N";
            pe.Color = ddlColor.SelectedValue;
            pe.IsSaveImg = chkSaveContent.Checked ? "Y" : "N";
            pe.DPI = int.Parse(ddlResolution.SelectedValue);
            pe.Uda01 = chkAdvancedFeature.Checked ? "Y" : "N";
            // Uda02 mirrors whether mode "S" is selected, while Uda03 keeps the mode letter
            // itself.
            pe.Uda02 = ddlMonitorMode.SelectedValue == "S" ? "Y" : "N";
            pe.Uda03 = ddlMonitorMode.SelectedValue;
            // A target printer is stored only in mode "V" and only when an actual printer, not the
            // Choose placeholder, is selected; every other case clears it.
            if (ddlMonitorMode.SelectedValue == "V" && ddlTargetPrinters.SelectedValue != Resources.Common.Choose)
            {
                pe.Uda10 = ddlTargetPrinters.SelectedValue;
            }
            else
            {
                pe.Uda10 = string.Empty;
            }
            pe.Uda04 = txtPrinterHost.Text;
            pe.Uda05 = txtQueueName.Text;
            pe.Uda06 = chkDetailAnalysis.Checked ? "Y" : "N";
            pe.IsVirtualPrinter = chkIsVirtual.Checked ? "Y" : "N";
            // For virtual printers the group list is stored in VPrinterGroupID, each selected id
            // wrapped in commas: groups 3 and 7 give ",3,,7,", which LoadChkPrinterGroupLst
            // matches with Contains(",3,"). Selecting nothing clears it, and a lone ",0," (the All
            // item used when the server has no groups) is stored as empty.
            if (pe.IsVirtualPrinter == "Y")
            {
                pe.PrinterGroupID = string.Empty;
                pe.VPrinterGroupID = string.IsNullOrEmpty(pe.VPrinterGroupID) ? string.Empty : pe.VPrinterGroupID;
                string vPrinterGroupID = string.Empty;
                foreach (ListItem li in chkPrintGroupLst.Items)
                {
                    if (li.Selected)
                        vPrinterGroupID += "," + li.Value + ",";
                }
                if (string.IsNullOrEmpty(vPrinterGroupID) && !string.IsNullOrEmpty(pe.VPrinterGroupID))
                {
                    pe.VPrinterGroupID = string.Empty;
                }
                else if (!string.IsNullOrEmpty(vPrinterGroupID))
                {
                    if (vPrinterGroupID == ",0,") pe.VPrinterGroupID = string.Empty;
                    else pe.VPrinterGroupID = vPrinterGroupID;
                }
            }
            else
            {
                // For physical printers a VPrinterGroupID without any comma is cleared, while a
                // comma-wrapped list is kept as it was.
                if (!string.IsNullOrEmpty(pe.VPrinterGroupID) && !pe.VPrinterGroupID.Contains(","))
                    pe.VPrinterGroupID = string.Empty;
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideSpecificRowOfTable(1);", true);

            }

            // The cost center is saved before UpdatePrinter runs, so it stays written even if the
            // printer update later fails.
            if (OptionBLL.EnableCostCenter())
                CostCenterBLL.SavePrinterCostCenter(pe.PrinterName, txtCostCenter.Text);

            XpsBannerConfigEntity item = null;
            XpsWaterMarkConfigEntity item2 = null;
            // A physical printer cannot keep XPS banner or watermark settings: configs that are
            // not templates are deleted (an empty IsTemplate is not deleted) and all four fields
            // are blanked. int.Parse throws if the stored id is not numeric.
            if (pe.IsVirtualPrinter != "Y")
            {
                if (!string.IsNullOrEmpty(pe.XpsBanner) && !string.IsNullOrEmpty(pe.XpsBanner.Trim()))
                {
                    XpsBannerConfigEntity bannerEntity = PrintersBLL.GetPrinterXpsBannerByID(int.Parse(pe.XpsBanner.Trim()));
                    if (!string.IsNullOrEmpty(bannerEntity.IsTemplate) && bannerEntity.IsTemplate != "Y")
                    {
                        PrintersBLL.DeletePrinterXpsBannerConfig(int.Parse(pe.XpsBanner.Trim()));
                    }
                }
                if (!string.IsNullOrEmpty(pe.XpsWaterMark) && !string.IsNullOrEmpty(pe.XpsWaterMark.Trim()))
                {
                    XpsWaterMarkConfigEntity waterMarkEntity = PrintersBLL.GetPrinterXpsWatermarkByID(int.Parse(pe.XpsWaterMark.Trim()));
                    if (!string.IsNullOrEmpty(waterMarkEntity.IsTemplate) && waterMarkEntity.IsTemplate != "Y")
                    {
                        PrintersBLL.DeletePrinterXpsWatermarkConfig(int.Parse(pe.XpsWaterMark.Trim()));
                    }
                }
                pe.XpsBannerEnabled = string.Empty;
                pe.XpsBanner = string.Empty;
                pe.XpsWaterMark = string.Empty;
                pe.XpsWaterMarkEnabled = string.Empty;
            }
            else
            {
                // For an enabled graphic banner (BannerType "1") the image named in Uda02 is sent
                // from the install folder to the service at this host's IP and LPD port; a missing
                // file or send error is only logged so the save still proceeds. Text banners send
                // nothing here and are only passed on to UpdatePrinter.
                if (!string.IsNullOrEmpty(pe.XpsBannerEnabled)
                    && pe.XpsBannerEnabled == "Y"
                    && !string.IsNullOrEmpty(pe.XpsBanner.Trim()))
                {
                    item = PrintersBLL.GetPrinterXpsBannerByID(int.Parse(pe.XpsBanner.Trim()));
                    //xps banner is graphic format
                    if (item.BannerType == "1")
                    { 
                        string hostname = Dns.GetHostName();
                        string serverIp = Utility.GetIPbyHostName(hostname);
                        int port = Utility.GetLPDServerPort();
                        string imgPath = Utility.GetInstallPath() + "/Avalon/ScaleImages/XpsBanner/";
                        if (!Directory.Exists(imgPath))
                            Directory.CreateDirectory(imgPath);
                        string imgFullPath = imgPath + item.Uda02;
                        try
                        {
                            if (File.Exists(imgFullPath))
                            {                                
                                XPSHelper.SendImgFileToUservice(serverIp, port.ToString(), imgFullPath, item.Uda02);
                                
                            }
                            else
                            {
                                log.Error(string.Format("banner config exception, image file named: {0} does not exist!", item.Uda02));
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Error("XPSHelper.SendImgFileToUservice error!", ex);
                        }
                    } 
                    //xps banner is text format
                }
                // Same handling as the banner, for an enabled graphic watermark whose image lives
                // in the Watermark folder.
                if (!string.IsNullOrEmpty(pe.XpsWaterMarkEnabled)
                    && pe.XpsWaterMarkEnabled == "Y"
                    && !string.IsNullOrEmpty(pe.XpsWaterMark.Trim()))
                {
                    item2 = PrintersBLL.GetPrinterXpsWatermarkByID(int.Parse(pe.XpsWaterMark.Trim()));
                    //xps watermark is graphic format
                    if (item2.WaterMarkType == "1")
                    { 
                        string hostname = Dns.GetHostName();
                        string serverIp = Utility.GetIPbyHostName(hostname);
                        int port = Utility.GetLPDServerPort();
                        string imgPath = Utility.GetInstallPath() + "/Avalon/ScaleImages/Watermark/";
                        if (!Directory.Exists(imgPath))
                            Directory.CreateDirectory(imgPath);
                        string imgFullPath = imgPath + item2.Uda02;
                        try
                        {
                            if (File.Exists(imgFullPath))
                            {
                                XPSHelper.SendImgFileToUservice(serverIp, port.ToString(), imgFullPath, item2.Uda02);
                            }
                            else
                            {
                                log.Error(string.Format("watermark config exception, image file named: {0} does not exist!", item2.Uda02));
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Error("XPSHelper.SendImgFileToUservice error!", ex);
                        }
                    }
                    //xps watermark is text format
                }
            }

            //keyword audit only for virtual printer
            if (!(pe.IsVirtualPrinter == "Y" && divKeywordAudit.Visible))
            {
                // Keyword audit is kept only for virtual printers whose keyword panel is visible;
                // on the professional edition the panel is hidden, so both keyword fields are
                // always cleared there.
                pe.KeywordAudit = string.Empty;
                pe.CtDenyKeywords = string.Empty;
            }

            // With audit off a virtual printer loses its KeywordAudit value, while CtDenyKeywords
            // is left as it is.
            if (pe.IsVirtualPrinter == "Y")//if KeyWord Audit disabled, clear it
            {
                if (pe.IsAudit != "Y")
                    pe.KeywordAudit = string.Empty;
            }

            // Index 0 is the Choose or NoParser placeholder inserted by BindCardIdParser, so it is
            // stored as no parser.
            if (ddlAlgorithm.SelectedIndex != 0)
            {
                pe.CardIdParser = ddlAlgorithm.SelectedValue;
            }
            else
            {
                pe.CardIdParser = string.Empty;
            }

            // UpdatePrinter receives the monitor flag and the loaded banner and watermark
            // entities, which stay null unless the virtual branch above loaded them. The shared
            // snapshot is dropped on success and on failure, so a later tempPe visit falls back to
            // the database.
            if (PrintersBLL.UpdatePrinter(pe, chkMonitor.Checked, item, item2))
            {
                TempPrinterEn = null;
                OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_PrinterUpdate, pe.PrinterName, LoginUserName));
                ScriptManager.RegisterStartupScript(this, this.GetType(), "success", string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);
            }
            else
            {
                TempPrinterEn = null;
                ScriptManager.RegisterStartupScript(this, this.GetType(), "failed", string.Format("alert('{0}');", Resources.Common.Msg_Save_PrinterSaveError), true);
            }
        }


        /// <summary>
        /// Unlike the three buttons below, this one takes no snapshot, so unsaved form edits are
        /// not carried back when returning to this page.
        /// </summary>
        protected void btnSetBanner_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Printer/PrinterBanner.aspx?printerID=" + this.ViewState["printerID"].ToString());
        }

        /// <summary>
        /// Snapshots the unsaved form into TempPrinterEn before leaving, so the edits can be
        /// restored when the page is reopened with tempPe.
        /// </summary>
        protected void btnSetXpsBanner_Click(object sender, EventArgs e)
        {
            TempSaveCurConfigInfo();
            Response.Redirect("~/Printer/PrinterXpsBanner.aspx?printerID=" + this.ViewState["printerID"].ToString());
        }

        protected void btnSetWatermark_Click(object sender, EventArgs e)
        {
            TempSaveCurConfigInfo();
            Response.Redirect("~/Printer/PrinterXpsWatermark.aspx?printerID=" + this.ViewState["printerID"].ToString());
        }

        protected void btnKeywordSetting_Click(object sender, EventArgs e)
        {
            TempSaveCurConfigInfo();
            Response.Redirect("~/Printer/PrinterKeyWord.aspx?printerID=" + this.ViewState["printerID"].ToString());
        }

        /// <summary>
        /// Silent copy of most of btnSave_Click's validation: any failing check returns without
        /// touching TempPrinterEn, leaving whatever snapshot was there. The license, follow-me,
        /// credential and verification checks are not repeated. Although the printer itself is only
        /// held in memory, the cost center is written and non-template XPS configs are deleted
        /// right away. Exceptions are logged and swallowed.
        /// </summary>
        private void TempSaveCurConfigInfo()
        {
            try
            {
                if (ddlMonitorMode.SelectedValue == "A" && txtPrinterIP.Text == string.Empty)
                    return;
                if (ddlMonitorMode.SelectedValue == "A" && txtQueueName.Text == string.Empty)
                    return;
                if (ddlMonitorMode.SelectedValue == "N" && chkFollowMe.Checked && txtPrinterIP.Text == string.Empty)
                    return;

                // Starts from the database record, not from an earlier snapshot, so fields edited
                // only on sub-pages come from what is stored.
                PrintersEntity pe = PrintersBLL.GetPrinterByPrinterID(Convert.ToInt32(this.ViewState["printerID"]));
                PrintersEntity pe2;
                if (txtPrinterIP.Text != string.Empty && pe.PrinterIP != txtPrinterIP.Text)
                {
                    pe2 = PrintersBLL.GetPrinterByPrinterIP(txtPrinterIP.Text);
                    if (pe2 != null) return;
                }

                // Same card reader slot rule as in btnSave_Click: an existing reader may sit at
                // the limit, a new one needs count below MaxReaders, a negative limit rejects.
                if (txtCardReaderURI.Text != string.Empty)
                {
                    if (ProductInfo.RegInfo.MaxReaders > 0)
                    {
                        List<PrintersEntity> readerList = PrintersBLL.GetCardReaderPrinters();
                        int cardReaderCount = readerList.Count;
                        List<string> readerNameList = readerList.Select(q => q.PrinterName).ToList();
                        if (readerNameList.Contains(pe.PrinterName))
                        {
                            if (cardReaderCount > ProductInfo.RegInfo.MaxReaders)
                            {
                                return;
                            }
                        }
                        else
                        {
                            if (cardReaderCount >= ProductInfo.RegInfo.MaxReaders)
                            {
                                return;
                            }
                        }
                        if (pe.CardReaderURI != txtCardReaderURI.Text)
                        {
                            pe2 = PrintersBLL.GetPrinterByCardReaderIP(txtCardReaderURI.Text);
                            if (pe2 != null)
                            {
                                return;
                            }
                        }

                    }
                    else if (ProductInfo.RegInfo.MaxReaders < 0)
                    {
                        return;
                    }
                }


                // Same MFP slot rule as in btnSave_Click, returning silently instead of alerting.
                if (!string.IsNullOrEmpty(txtMFPSN.Text.Trim()))
                {
                    if (ProductInfo.RegInfo.MFPCount != null && ProductInfo.RegInfo.MFPCount > 0)
                    {
                        List<PrintersEntity> mfpList = PrintersBLL.GetMFPPrinters();
                        int mfpCount = mfpList.Count;
                        List<string> mfpNameList = mfpList.Select(q => q.PrinterName).ToList();
                        if (mfpNameList.Contains(pe.PrinterName))
                        {
                            if (mfpCount > ProductInfo.RegInfo.MFPCount)
                            {
                                return;
                            }
                        }
                        else
                        {
                            if (mfpCount >= ProductInfo.RegInfo.MFPCount)
                            {
                                return;
                            }
                        }
                        if (pe.MFPSN != txtMFPSN.Text)
                        {
                            pe2 = PrintersBLL.GetPrinterByMfpSerialNumber(txtMFPSN.Text);
                            if (pe2 != null)
                            {
                                return;
                            }
                        }
                    }
                    else if (ProductInfo.RegInfo.MFPCount != null && ProductInfo.RegInfo.MFPCount < 0)
                    {
                        return;
                    }
                }

                if (txtQueueName.Text != string.Empty && pe.Uda05 != txtQueueName.Text)
                {
                    pe2 = PrintersBLL.GetPrinterByQueueName(txtQueueName.Text);
                    if (pe2 != null)
                    {
                        return;
                    }
                }

                // Must stay identical to the field copies in btnSave_Click so a restored snapshot
                // matches what save would write.
                pe.PrinterIP = txtPrinterIP.Text;
                pe.PrinterType = ddlPrinterModel.Text;
                pe.MFPSN = txtMFPSN.Text;
                pe.CardReaderURI = txtCardReaderURI.Text;
                pe.PrinterDesc = txtPrinterDesc.Text;
                pe.IsMonitored = chkMonitor.Checked ? "Y" : "N";
                pe.IsAudit = chkAudit.Checked ? "Y" : "N";
                pe.IsCardAudit = chkCardAudit.Checked ? "Y" : "N";
                pe.IsCardLogin = chkCardLogin.Checked ? "Y" : "N";
                pe.IsClientAudit = chkClientAudit.Checked ? "Y" : "N";
                pe.IsUniversalDriverUserAudit = chkUniversalDriverUserAudit.Checked ? "Y" : "N";
                pe.IsFollowMe = chkFollowMe.Checked ? "Y" : "N";
                pe.IsManualAudit = (chkAudit.Checked || chkCardAudit.Checked || chkClientAudit.Checked || chkFollowMe.Checked) ? "Y" : "N";
                pe.Color = ddlColor.SelectedValue;
                pe.IsSaveImg = chkSaveContent.Checked ? "Y" : "N";
                pe.DPI = int.Parse(ddlResolution.SelectedValue);
                pe.Uda01 = chkAdvancedFeature.Checked ? "Y" : "N";
                pe.Uda02 = ddlMonitorMode.SelectedValue == "S" ? "Y" : "N";
                pe.Uda03 = ddlMonitorMode.SelectedValue;
                if (ddlMonitorMode.SelectedValue == "V" && ddlTargetPrinters.SelectedValue != Resources.Common.Choose)
                {
                    pe.Uda10 = ddlTargetPrinters.SelectedValue;
                }
                else
                {
                    pe.Uda10 = string.Empty;
                }
                pe.Uda04 = txtPrinterHost.Text;
                pe.Uda05 = txtQueueName.Text;
                pe.Uda06 = chkDetailAnalysis.Checked ? "Y" : "N";
                pe.IsVirtualPrinter = chkIsVirtual.Checked ? "Y" : "N";
                // Builds the comma-wrapped group list exactly as in btnSave_Click, e.g. ",3,,7,"
                // for groups 3 and 7, with a lone ",0," stored as empty.
                if (pe.IsVirtualPrinter == "Y")
                {
                    pe.PrinterGroupID = string.Empty;
                    pe.VPrinterGroupID = string.IsNullOrEmpty(pe.VPrinterGroupID) ? string.Empty : pe.VPrinterGroupID;
                    string vPrinterGroupID = string.Empty;
                    foreach (ListItem li in chkPrintGroupLst.Items)
                    {
                        if (li.Selected)
                            vPrinterGroupID += "," + li.Value + ",";
                    }
                    if (string.IsNullOrEmpty(vPrinterGroupID) && !string.IsNullOrEmpty(pe.VPrinterGroupID))
                    {
                        pe.VPrinterGroupID = string.Empty;
                    }
                    else if (!string.IsNullOrEmpty(vPrinterGroupID))
                    {
                        if (vPrinterGroupID == ",0,") pe.VPrinterGroupID = string.Empty;
                        else pe.VPrinterGroupID = vPrinterGroupID;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(pe.VPrinterGroupID) && !pe.VPrinterGroupID.Contains(","))
                        pe.VPrinterGroupID = string.Empty;
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideSpecificRowOfTable(1);", true);

                }

                if (OptionBLL.EnableCostCenter())
                    CostCenterBLL.SavePrinterCostCenter(pe.PrinterName, txtCostCenter.Text);

                // Non-template XPS configs are deleted here too, so leaving for a sub-page already
                // removes them for a printer switched to physical.
                if (pe.IsVirtualPrinter != "Y")
                {
                    if (!string.IsNullOrEmpty(pe.XpsBanner) && !string.IsNullOrEmpty(pe.XpsBanner.Trim()))
                    {
                        XpsBannerConfigEntity bannerEntity = PrintersBLL.GetPrinterXpsBannerByID(int.Parse(pe.XpsBanner.Trim()));
                        if (!string.IsNullOrEmpty(bannerEntity.IsTemplate) && bannerEntity.IsTemplate != "Y")
                        {
                            PrintersBLL.DeletePrinterXpsBannerConfig(int.Parse(pe.XpsBanner.Trim()));
                        }
                    }
                    if (!string.IsNullOrEmpty(pe.XpsWaterMark) && !string.IsNullOrEmpty(pe.XpsWaterMark.Trim()))
                    {
                        XpsWaterMarkConfigEntity waterMarkEntity = PrintersBLL.GetPrinterXpsWatermarkByID(int.Parse(pe.XpsWaterMark.Trim()));
                        if (!string.IsNullOrEmpty(waterMarkEntity.IsTemplate) && waterMarkEntity.IsTemplate != "Y")
                        {
                            PrintersBLL.DeletePrinterXpsWatermarkConfig(int.Parse(pe.XpsWaterMark.Trim()));
                        }
                    }
                    pe.XpsBannerEnabled = string.Empty;
                    pe.XpsBanner = string.Empty;
                    pe.XpsWaterMark = string.Empty;
                    pe.XpsWaterMarkEnabled = string.Empty;

                    //keyword audit only for virtual printer
                    if (!(pe.IsVirtualPrinter == "Y" && divKeywordAudit.Visible))
                    {
                        pe.KeywordAudit = string.Empty;
                        pe.CtDenyKeywords = string.Empty;
                    }
                }
                
                if (pe.IsVirtualPrinter == "Y")//if KeyWord Audit disabled, clear it
                {
                    if (pe.IsAudit != "Y")
                        pe.KeywordAudit = string.Empty;
                }

                // The snapshot is only stored once every check above passed and all fields were
                // copied.
                TempPrinterEn = pe;
            }
            catch (Exception ex)
            {
                log.Error("TempSaveCurConfigInfo error", ex);
            }
        }

        /// <summary>
        /// Generates a name only when the box is empty: a new GUID in "N" format, i.e. 32 hex
        /// digits without hyphens, upper-cased.
        /// </summary>
        protected void btnGetQueueName_Click(object sender, EventArgs e)
        {
            if (txtQueueName.Text == string.Empty)
            {
                txtQueueName.Text = Guid.NewGuid().ToString("N").ToUpper();
            }
        }

        /// <summary>
        /// Mode changes can switch the queue name, target printer, credential and verification rows
        /// and the enabled checkboxes, so every helper is re-run.
        /// </summary>
        protected void ddlMonitorMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitQueueNameSetting();
            ConfigCheckbox();
            changeToshibaTokenInputBox(CanDisplayTopAccessToken());
            changeVerificationInputBox(CanDisplayVerificationMode());
            changeKMTokenInputBox(CanDisplayKMToken());
        }

        /// <summary>
        /// Shows the credential, KM password, verification, queue name and target printer rows for
        /// the current mode and model, and for mode "V" binds the list of possible target printers.
        /// </summary>
        private void InitQueueNameSetting()
        {
            divTopAccessUser.Visible = CanDisplayTopAccessToken();
            divTopAccessPassword.Visible = CanDisplayTopAccessToken();
            divKMPassword.Visible = CanDisplayKMToken();
            divVerificationMode.Visible = CanDisplayVerificationMode();
            divQueueName.Visible = ddlMonitorMode.SelectedValue == "A";
            divTargetPrinter.Visible = ddlMonitorMode.SelectedValue == "V";
            if (chkIsVirtual.Checked)
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideSpecificRowOfTable(0);", true);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideSpecificRowOfTable(1);", true);
            }
            // The target list holds the other printers on the same server as this one, with the
            // Choose placeholder first; the printer itself is excluded. If the server reports no
            // printers the list stays empty and no placeholder is added.
            if (divTargetPrinter.Visible)
            {
                List<string> t = new List<string>();
                PrintersEntity pe = new PrintersEntity();
                string printerid = Request.QueryString["printerID"];
                if (!string.IsNullOrEmpty(printerid))
                {
                    // The printer id here comes from the query string rather than ViewState, and
                    // Uda10 is taken from the database record, not from a tempPe snapshot.
                    pe = PrintersBLL.GetPrinterByPrinterID(Convert.ToInt32(printerid));
                    int serverId = PrintersBLL.GetServerIdByPrinterId(Convert.ToInt32(printerid));
                    ServersEntity se = ServersBLL.GetServerByServerID(serverId);
                    BO.PrinterList pl = PrintersBLL.GetPrinterListByServerName(se.ServerName, se.Uda04);
                    if (pl != null && pl.Printers.Count > 0)
                    {
                        t.Add(Resources.Common.Choose);
                        foreach (var p in pl.Printers)
                        {
                            if (p.PrinterName != pe.PrinterName)
                            {
                                t.Add(p.PrinterName);
                            }
                        }
                    }
                }
                ddlTargetPrinters.DataSource = t;
                ddlTargetPrinters.DataBind();
                // Starts at 1 to skip the placeholder; each printer name is also set as the item's
                // title so long names can be read in full.
                for (int i = 1; i < t.Count; i++)
                {
                    ddlTargetPrinters.Items[i].Attributes.Add("title", t[i]);
                }
                if (!string.IsNullOrEmpty(pe.Uda10))
                {
                    ddlTargetPrinters.SelectedValue = pe.Uda10;
                }
            }
        }

        /// <summary>
        /// Enables or disables the audit, follow-me, banner and MFP controls from the monitor mode.
        /// Mode "S" also forces save-content on; mode "F" forces a physical printer with follow-me
        /// checked and audit off; every other mode reloads follow-me from the stored record,
        /// replacing an unsaved choice.
        /// </summary>
        private void ConfigCheckbox()
        {
            // The chained assignment gives every listed control the same value: enabled for any
            // mode except "S".
            chkAudit.Enabled = chkCardAudit.Enabled = chkCardLogin.Enabled = chkClientAudit.Enabled = chkUniversalDriverUserAudit.Enabled = chkFollowMe.Enabled = chkSaveContent.Enabled 
                = btnSetBanner.Enabled = btnSetBookmark.Enabled = txtMFPSN.Enabled = txtCardReaderURI.Enabled = ddlPrinterModel.Enabled = ddlMonitorMode.SelectedValue != "S";

            if (ddlMonitorMode.SelectedValue == "S")
            {
                chkSaveContent.Checked = true;
            }

            if (ddlMonitorMode.SelectedValue == "F")
            {
                chkIsVirtual.Enabled = false;

                // Unchecking the virtual box here needs the row toggling in ChangeChkFollowMe to
                // run, so that the banner rows match a physical printer.
                chkIsVirtual.Checked = false;
                ChangeChkFollowMe();

                chkFollowMe.Checked = true;
                btnSetBanner.Enabled = false;
                btnSetBookmark.Enabled = false;
                chkAudit.Enabled = false;
                chkAudit.Checked = false;
            }
            else
            {
                chkIsVirtual.Enabled = true;
                btnSetBanner.Enabled = true;

                // Reads the stored record by the ViewState id; a null record leaves chkFollowMe
                // unchanged.
                PrintersEntity pe = PrintersBLL.GetPrinterByPrinterID(Convert.ToInt32(this.ViewState["printerID"]));
                if (pe != null)
                {
                    chkFollowMe.Checked = pe.IsFollowMe == "Y";
                }
                ChangeChkFollowMe();

                btnSetBookmark.Enabled = true;
                chkAudit.Enabled = true;
            }
        }

        /// <summary>
        /// Toggles the banner, XPS and keyword rows to match chkIsVirtual; on the professional
        /// edition all of them end up hidden.
        /// </summary>
        private void ChangeChkFollowMe()
        {
            if (chkIsVirtual.Checked)
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideSpecificRowOfTable(0);", true);
                trNormalBanner.Visible = false;
                trXpsBanner.Visible = true;
                trXpsWatermark.Visible = true;
                divKeywordAudit.Visible = true;
                //KMP hide Keyword
                if (ProductInfo.RegInfo.IsProfessional == "Y")
                {
                    divKeywordAudit.Visible = false;
                    trNormalBanner.Visible = false;
                    trXpsBanner.Visible = false;
                    trXpsWatermark.Visible = false;
                    return;
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideSpecificRowOfTable(1);", true);
                trNormalBanner.Visible = true;
                trXpsBanner.Visible = false;
                trXpsWatermark.Visible = false;
                divKeywordAudit.Visible = false;
                if (ProductInfo.RegInfo.IsProfessional == "Y")
                {
                    divKeywordAudit.Visible = false;
                    trNormalBanner.Visible = false;
                    trXpsBanner.Visible = false;
                    trXpsWatermark.Visible = false;
                }
            }
        }


        /// <summary>
        /// Takes the printer id from the query string, not from ViewState, and takes no snapshot
        /// before leaving.
        /// </summary>
        protected void btnSetBookmark_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Printer/PrinterBookmark.aspx?printerID=" + Request.QueryString["printerID"]);
        }

        /// <summary>
        /// Changing the model re-evaluates which credential rows apply; card login is checked
        /// automatically for Eb2 and Eb3 and cleared for any other model, then the mode-dependent
        /// rows and the parser list are rebuilt.
        /// </summary>
        protected void ddlPrinterModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            changeToshibaTokenInputBox(CanDisplayTopAccessToken());
            changeVerificationInputBox(CanDisplayVerificationMode());
            changeKMTokenInputBox(CanDisplayKMToken());
            if (ddlPrinterModel.SelectedItem.Value == PrintControl.Common.Constant.PrinterModelToshibaEb3 || ddlPrinterModel.SelectedItem.Value == PrintControl.Common.Constant.PrinterModelToshibaEb2)
            {
                chkCardLogin.Checked = true;
            }
            else
            {
                chkCardLogin.Checked = false;
            }

            InitQueueNameSetting();
            ConfigCheckbox();

            BindCardIdParser(ddlPrinterModel.SelectedItem.Value);
        }

        /// <summary>
        /// Only the KM model gets a parser list. The entries are DictionaryEntry pairs: the value
        /// is the full type name and the text is the short name. Index 0 is always a placeholder,
        /// Choose when parsers exist and NoParser otherwise, which btnSave_Click treats as no
        /// parser.
        /// </summary>
        private void BindCardIdParser(string value)
        {
            ArrayList kmList = new ArrayList();
            if (value == PrintControl.Common.Constant.PrinterModelKonicaMinolta)
            {
                kmList = GetKMCardIdParserClass();
            }

            ddlAlgorithm.DataSource = kmList;
            ddlAlgorithm.DataTextField = "value";
            ddlAlgorithm.DataValueField = "key";
            ddlAlgorithm.DataBind();


            if (kmList.Count > 0)
            {
                ddlAlgorithm.Items.Insert(0, Resources.Common.Choose);
                // The stored parser is read from the database, not from the form, so switching
                // models and back restores the saved choice.
                int printerId = Convert.ToInt32(this.ViewState["printerID"]);
                string cardIdParser = PrintersBLL.GetCardIdParserByPrinterId(printerId);
                if (!string.IsNullOrEmpty(cardIdParser))
                {
                    // If the stored type name is not in the list, setting SelectedValue throws and
                    // the catch falls back to the placeholder.
                    try
                    {
                        ddlAlgorithm.SelectedValue = cardIdParser;
                        lblCardIdParserDesc.Text = GetPaserDescription(ddlAlgorithm.SelectedValue);
                    }
                    catch
                    {
                        ddlAlgorithm.SelectedIndex = 0;
                    }
                }
            }
            else
            {
                ddlAlgorithm.Items.Insert(0, Resources.Common.NoParser);
            }
        }


        /// <summary>
        /// Mirrors the row toggling of FillPrinterInfo for the new virtual flag; here the universal
        /// driver panel additionally depends on its option when the box is checked.
        /// </summary>
        protected void chkIsVirtual_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cbIsVirtual = sender as CheckBox;
            if (cbIsVirtual.Checked)
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideSpecificRowOfTable(0);", true);
                trNormalBanner.Visible = false;
                trXpsBanner.Visible = true;
                trXpsWatermark.Visible = true;
                divKeywordAudit.Visible = true;
                divUniversalDriverUserAudit.Visible = WebUtility.EnableUniversalDriverUserAudit();
                if (ProductInfo.RegInfo.IsProfessional == "Y")
                {
                    divKeywordAudit.Visible = false;
                    trNormalBanner.Visible = false;
                    trXpsBanner.Visible = false;
                    trXpsWatermark.Visible = false;
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideSpecificRowOfTable(1);", true);
                trNormalBanner.Visible = true;
                trXpsBanner.Visible = false;
                trXpsWatermark.Visible = false;
                divKeywordAudit.Visible = false;
                divUniversalDriverUserAudit.Visible = false;
                if (ProductInfo.RegInfo.IsProfessional == "Y")
                {
                    divKeywordAudit.Visible = false;
                    trNormalBanner.Visible = false;
                    trXpsBanner.Visible = false;
                    trXpsWatermark.Visible = false;
                }
            }
        }

        /// <summary>
        /// Checking universal driver audit clears client audit; unchecking it leaves client audit
        /// alone.
        /// </summary>
        protected void chkIsUniversalDriverUserAudit_CheckedChanged(object sender, EventArgs e)
        {
            //Universal Api can only support MFP data to supervisor, don't support MFP data to client
            CheckBox cbIsUniversalDriver = sender as CheckBox;
            if (cbIsUniversalDriver.Checked)
            {
                chkClientAudit.Checked = false;
            }
        }
        /// <summary>
        /// The reverse rule: checking client audit clears universal driver audit, so at most one of
        /// the two stays checked.
        /// </summary>
        protected void chkIsClientAudit_CheckedChanged(object sender, EventArgs e)
        {
            //Universal Api can only support MFP data to supervisor, don't support MFP data to client
            CheckBox cbIsUniversalDriver = sender as CheckBox;
            if (cbIsUniversalDriver.Checked)
            {
                chkUniversalDriverUserAudit.Checked = false;
            }
        }

        /// <summary>
        /// Fills the group checkbox list with the printer groups of this printer's server and ticks
        /// the ones listed in VPrinterGroupID.
        /// </summary>
        private void LoadChkPrinterGroupLst(PrintersEntity pe)
        {
            chkPrintGroupLst.Items.Clear();
            ServersEntity serverEntity = ServersBLL.GetServerByServerID(pe.ServerID);
            // An unknown server leaves the list empty, so saving a virtual printer then clears its
            // groups.
            if (serverEntity == null) return;
            List<PrinterGroupsEntity> printerGroupList = PrintersBLL.GetPrinterGroupsByServerName(serverEntity.ServerName);
            // Without any groups a single All item with value "0" is shown and selected; saving a
            // virtual printer then produces ",0," which is stored as empty.
            if (printerGroupList == null || printerGroupList.Count == 0)
            {
                chkPrintGroupLst.Items.Add(new ListItem("All", "0"));
                chkPrintGroupLst.Items[0].Selected = true;
                return;
            }
            chkPrintGroupLst.DataTextField = "PrinterGroupName";
            chkPrintGroupLst.DataValueField = "PrinterGroupID";
            chkPrintGroupLst.DataSource = printerGroupList;
            chkPrintGroupLst.DataBind();

            // Selections are restored only for virtual printers with a stored group list; the
            // check looks for the id wrapped in commas, so id 1 does not match ",11,".
            if (pe == null || string.IsNullOrEmpty(pe.IsVirtualPrinter)
                || pe.IsVirtualPrinter == "N" || string.IsNullOrEmpty(pe.VPrinterGroupID))
                return;
            foreach (ListItem li in chkPrintGroupLst.Items)
            {
                if (pe.VPrinterGroupID.Contains("," + li.Value + ","))
                    li.Selected = true;
            }
        }

        /// <summary>
        /// Reads the serial number from the device with the credentials in the form. Failures are
        /// logged and alerted, and the serial number box is only overwritten when a non-empty value
        /// came back.
        /// </summary>
        protected void btnGetMFPSN_Click(object sender, EventArgs e)
        {
            string printerIp = txtPrinterIP.Text.Trim();
            string sn = string.Empty;

            if (!IsMFPPropertyValidate())
                return;

            // Credential-box models use the web service call; otherwise the KM helper is tried;
            // when neither applies nothing is fetched and the box keeps its text.
            if (CanDisplayTopAccessToken())
            {
                string userName = txtTopAccessUser.Text.Trim();
                string pwd = txtTopAccessPassword.Text.Trim();
                try
                {
                    log.InfoFormat("Get Toshiba Serial Number for printer {0}", printerIp);
                    sn = getToshibaName(printerIp, ToshibaOutputManagementPort, userName, pwd);
                }
                catch (Exception ex)
                {
                    log.ErrorFormat("Cannot fetch Toshiba MFP SN: ip={0}, user={1}, Exception is: {2}", printerIp, userName, ex.Message);
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.WarnMsg_CannotFetchMFPSn), true);
                }
                // The trimmed password is written back to the box on success and failure alike.
                txtTopAccessPassword.Text = pwd;
            }
            else if (CanDisplayKMToken())
            {
                try
                {
                    log.InfoFormat("Get Konica Minolta Serial Number for printer {0}", printerIp);
                    string kmPwd = txtKMPassword.Text.Trim();
                    sn = KonicaMinolta.KMCommonHelper.GetMFPDeviceSerialNumber(printerIp, kmPwd);
                }
                catch (Exception ex)
                {
                    log.ErrorFormat("Cannot fetch Konica Minolta MFP Serial Number: ip={0}, Exception: {1}", printerIp, ex.Message);
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.WarnMsg_CannotFetchMFPSn), true);
                }
            }
            if (!string.IsNullOrEmpty(sn))
            {
                txtMFPSN.Text = sn;
            }
            log.InfoFormat("Serial Number: {0}", txtMFPSN.Text);
        }

        /// <summary>
        /// Returns false when a required field is empty and registers an alert for each one; with
        /// several gaps the last Focus call decides which box gets focus. The KM branch checks only
        /// the password, and models with neither credential set always pass.
        /// </summary>
        private bool IsMFPPropertyValidate()
        {
            bool isValid = true;
            string printerIp = txtPrinterIP.Text.Trim();
            if (CanDisplayTopAccessToken())
            {
                string userName = txtTopAccessUser.Text.Trim();
                string pwd = txtTopAccessPassword.Text.Trim();
                if (string.IsNullOrEmpty(printerIp))
                {
                    isValid = false;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_EmptyIP), true);
                }
                if (string.IsNullOrEmpty(userName))
                {
                    isValid = false;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_EmptyTopAccessUserName), true);
                    txtTopAccessUser.Focus();
                }
                if (string.IsNullOrEmpty(pwd))
                {
                    isValid = false;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_EmptyTopAccessPassword), true);
                    txtTopAccessPassword.Focus();
                }
            }
            else if (CanDisplayKMToken())
            {
                string kmPwd = txtKMPassword.Text.Trim();
                if (string.IsNullOrEmpty(kmPwd))
                {
                    isValid = false;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_EmptyTopAccessPassword), true);
                    txtKMPassword.Focus();
                }
            }
            else
            {
                isValid = true;
            }

            return isValid;
        }

        private string getToshibaName(string ip, string port, string loginName, string password)
        {
            #region
            PrintControl.ToshibaSDK4._0._1.Proxy.loginResponse result = null;
            PrintControl.ToshibaSDK4._0._1.Proxy.OutputManagementServicePortTypeClient soapClient = null;
            string sn = string.Empty;
            try
            {
                soapClient = new PrintControl.ToshibaSDK4._0._1.Proxy.OutputManagementServicePortTypeClient();
                string endpointUrl = String.Format(@"http://{0}:{1}/OutputManagementService/", ip, port);
                EndpointAddress address = new EndpointAddress(endpointUrl.ToString());
                soapClient.Endpoint.Address = address;
                soapClient.Open();

                string domainName;
                PrintControl.ToshibaSDK4._0._1.Proxy.getAuthenticationInfoResponse authenticationInfoRe = soapClient.getAuthenticationInfo(new PrintControl.ToshibaSDK4._0._1.Proxy.getAuthenticationInfo());
                string[] DomainNames = (authenticationInfoRe.AuthenticationInfo.DomainName);
                if (DomainNames != null && DomainNames.Length > 0)
                {
                    domainName = DomainNames[0];
                }
                else
                    domainName = null;

                PrintControl.ToshibaSDK4._0._1.Proxy.userAuthenticationType loginCredentials = new PrintControl.ToshibaSDK4._0._1.Proxy.userAuthenticationType();
                loginCredentials.Domain = domainName;
                loginCredentials.LoginName = loginName;
                loginCredentials.Password = password;

                PrintControl.ToshibaSDK4._0._1.Proxy.login loginReq = new PrintControl.ToshibaSDK4._0._1.Proxy.login();
                loginReq.Authentication = loginCredentials;
                result = soapClient.login(loginReq);

                PrintControl.ToshibaSDK4._0._1.Proxy.getBasicDeviceInfoResponse basicDeviceInfoResult = soapClient.getBasicDeviceInfo(result.Token, new PrintControl.ToshibaSDK4._0._1.Proxy.getBasicDeviceInfo());
                sn = basicDeviceInfoResult.BasicInfo.MFPSerialNumber;
                return sn;
            }
            catch (Exception ex)
            {
                // Rethrows to the caller, which logs and alerts; the finally block still runs
                // first.
                throw ex;
            }
            finally
            {
                // Logout and close happen only after a successful login; if login fails the client
                // is left without logout or close.
                if (result != null)
                {
                    soapClient.logout(result.Token, new PrintControl.ToshibaSDK4._0._1.Proxy.logout());
                    soapClient.Close();
                }
            }
            #endregion
        }


        /// <summary>
        /// True only when the plugin flag is set, the mode is neither "V" nor "S", and the model is
        /// Eb2 or Eb3.
        /// </summary>
        private bool CanDisplayTopAccessToken()
        {
            if (IsInstalledToshibaPlugIn == false)
                return false;
            bool result = false;
            if (!ddlMonitorMode.SelectedValue.Equals("V") && !ddlMonitorMode.SelectedValue.Equals("S"))
            {
                if (ddlPrinterModel.SelectedItem.Value == PrintControl.Common.Constant.PrinterModelToshibaEb3 ||
                    ddlPrinterModel.SelectedItem.Value == PrintControl.Common.Constant.PrinterModelToshibaEb2)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Same rule as CanDisplayTopAccessToken, but keyed to the KM plugin flag and the KM model.
        /// </summary>
        private bool CanDisplayKMToken()
        {
            if (IsInstalledKMPlugin == false)
                return false;

            bool result = false;
            if (!ddlMonitorMode.SelectedValue.Equals("V") && !ddlMonitorMode.SelectedValue.Equals("S"))
            {
                if (ddlPrinterModel.SelectedItem.Value == PrintControl.Common.Constant.PrinterModelKonicaMinolta)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the same plugin flag and mode rule but accepts only the Eb3 model, so it is a
        /// subset of CanDisplayTopAccessToken.
        /// </summary>
        private bool CanDisplayVerificationMode()
        {
            bool result = false;

            if (IsInstalledToshibaPlugIn == false)
                return false;

            if (!ddlMonitorMode.SelectedValue.Equals("V") && !ddlMonitorMode.SelectedValue.Equals("S"))
            {
                if (ddlPrinterModel.SelectedItem.Value == PrintControl.Common.Constant.PrinterModelToshibaEb3)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Passes 1 to the client-side function when the rows apply and 2 otherwise; the two KM and
        /// verification helpers below follow the same pattern.
        /// </summary>
        private void changeToshibaTokenInputBox(bool isDisplayTopAccessToken)
        {
            if (isDisplayTopAccessToken)
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideSpecificRowOfTableForToshiba(1);", true);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideSpecificRowOfTableForToshiba(2);", true);
            }
        }

        private void changeKMTokenInputBox(bool isDisplayToken)
        {
            if (isDisplayToken)
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideSpecificRowOfTableForKM(1);", true);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideSpecificRowOfTableForKM(2);", true);
            }
        }

        private void changeVerificationInputBox(bool isDisplayVerificationMode)
        {
            if (isDisplayVerificationMode)
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideVerificationMode(1);", true);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "", "HideVerificationMode(2);", true);
            }
        }

        /// <summary>
        /// Copies the typed text into the value attribute so it is rendered back after the
        /// postback.
        /// </summary>
        protected void txtTopAccessPassword_TextChanged(object sender, EventArgs e)
        {
            txtTopAccessPassword.Attributes.Add("value", txtTopAccessPassword.Text);
        }

        protected void txtKMPassword_TextChanged(object sender, EventArgs e)
        {
            txtKMPassword.Attributes.Add("value", txtKMPassword.Text);
        }

        /// <summary>
        /// Points the device at the EWB URL built from the setting's format string with this
        /// server's address, then switches mode. For "MDS" it turns MDS mode on and unregisters,
        /// then registers, the user event. For any other mode it turns LDAP mode on, MDS mode off
        /// and unregisters the user event. Returns true only when every call returned; exceptions
        /// are rethrown to btnSave_Click.
        /// </summary>
        private bool SetVertificationMode(string printerIp, string topAccessUserName, string topAccessPassword)
        {
            bool result = false;
            try
            {
                // The master server's primary IP is preferred; when it is empty the address
                // resolved from this host's name is used instead.
                string ipAddress = OptionBLL.GetMasterServerPrimaryIp();
                if (string.IsNullOrEmpty(ipAddress))
                {
                    ipAddress = Utility.GetIPbyHostName(Dns.GetHostName());
                }
                string ewbURL = string.Format(OptionBLL.GetRegInfoEWBPath(), ipAddress);
                if (string.IsNullOrEmpty(ewbURL))
                {
                    log.Error(string.Format("SetVertificationMode() error:ewbURL is null or empty. Server IP:{0}", ipAddress));
                    return false;
                }
                if (ddlVerificationMode.SelectedValue == "MDS")
                {

                    ToshibaSDK.TurnOnMDSMode(printerIp, topAccessUserName, topAccessPassword, ewbURL, "/MainPage.aspx");

                    ToshibaSDK.UnRegisterUserEvent(printerIp, topAccessUserName, topAccessPassword, ipAddress);
                    ToshibaSDK.RegisterUserEvent(printerIp, topAccessUserName, topAccessPassword, ipAddress);
                }
                else
                {
                    ToshibaSDK.TurnOnLdapMode(printerIp, topAccessUserName, topAccessPassword, ewbURL, "/MainPage.aspx");
                    ToshibaSDK.TurnOffMDSMode(printerIp, topAccessUserName, topAccessPassword);

                    ToshibaSDK.UnRegisterUserEvent(printerIp, topAccessUserName, topAccessPassword, ipAddress);
                }

                result = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        protected void ddlVerificationMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ConfigCheckbox();
        }

        /// <summary>
        /// Requires the FTP setting (F1) and the notify mail setting (F1 and F2) before contacting
        /// the device. It then deletes and re-sets the device applications, lists each function's
        /// result in the alert and reports failure if any result is Failure.
        /// </summary>
        protected void btnRegisterKMAPP_Click(object sender, EventArgs e)
        {
            SettingsEntity se = OptionBLL.GetSettingByF0(PrintControl.Common.Constant.SettingFTPServer);
            if (se == null || string.IsNullOrEmpty(se.F1))
            {
                log.Info("Not regist FTP");
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_EmptyFTP), true);
                return;
            }

            SettingsEntity mailEntity = OptionBLL.GetSettingByF0(PrintControl.Common.Constant.SettingNotifyMail);
            if (mailEntity == null || string.IsNullOrEmpty(mailEntity.F1) || string.IsNullOrEmpty(mailEntity.F2))
            {
                log.Info("Not regist Email");
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_EmptyMail), true);
                return;
            }

            try
            {
                string kmPwd = txtKMPassword.Text.Trim();
                string printerIp = txtPrinterIP.Text.Trim();
                log.Info(string.Format("Begin to Register Konica Minolta APP, printerIp:{0}", printerIp));
                KonicaMinolta.KMHelper km = new KonicaMinolta.KMHelper(printerIp, kmPwd);
                List<KonicaMinolta.SetupResultInfo> kmAttention = new List<KonicaMinolta.SetupResultInfo>();
                kmAttention = km.DeleteApplications();
                kmAttention.AddRange(km.SetApplications());
                bool allSucceeded = true;
                StringBuilder strb = new StringBuilder();
                foreach (var item in kmAttention)
                {
                    // The doubled backslashes put the two-character escapes \n and \t into the
                    // script text, so the browser alert shows each result on its own line.
                    strb.Append(string.Format("\\n{0},\\t{1}", ((KonicaMinolta.SetupFunction)item.FunctionName).ToString(), ((KonicaMinolta.SetupResult)item.Result).ToString()));
                    if (item.Result == KonicaMinolta.SetupResult.Failure)
                    {
                        allSucceeded = false;
                    }
                }
                ScriptManager.RegisterStartupScript(this, this.GetType(), allSucceeded == true ? "Success" : "Error", string.Format("alert('{0}');", allSucceeded == true ? Resources.Printer.Printer_Msg_KMRegistSuccess : Resources.Printer.Printer_Msg_KMRegistFailed + strb.ToString()), true);

                //restart KM service to apply configure
                string output;
                // The service restart runs after the result alert is registered and whether or not
                // every function succeeded; its output is only logged.
                PrintControl.Common.ServiceControllerFunctions.RestartService("KonicaMinoltaSvc", 60000, 1, out output);
                log.Info(output);

            }
            catch (Exception ex)
            {
                log.Error(string.Format("Cannot regist KonicaMinolta MFP. {0}", ex.Message));
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Printer.Printer_Msg_KMRegistFailed), true);
            }
        }

        /// <summary>
        /// Index 0 is the placeholder, which has no description.
        /// </summary>
        protected void ddlAlgorithm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlAlgorithm.SelectedIndex == 0)
            {
                lblCardIdParserDesc.Text = "";
                return;
            }
            lblCardIdParserDesc.Text = GetPaserDescription(ddlAlgorithm.SelectedValue);
        }

        /// <summary>
        /// Professional edition gets no parsers. Otherwise every non-abstract type in the parser
        /// DLL is listed, keyed by full name and sorted by that key, with its short name as display
        /// text. Interfaces count as abstract and are skipped. Any load or reflection error returns
        /// whatever was collected, normally an empty list.
        /// </summary>
        private ArrayList GetKMCardIdParserClass()
        {
            SortedList<string, string> t = new SortedList<string, string>();
            ArrayList result = new ArrayList();
            if (ProductInfo.RegInfo.IsProfessional=="Y") 
                return result;
            // Load file
            string assemblyFile = PrintControl.Common.Utility.GetInstallPath() + "/Avalon/bin/PrintControl.KMCardIdParser.dll";
            Assembly test;
            try
            {
                test = System.Reflection.Assembly.LoadFrom(assemblyFile);

                // Get the type to use
                foreach (Type dllType in test.GetTypes())
                {
                    if (!dllType.IsAbstract)
                        t.Add(dllType.FullName, dllType.Name);
                }
                // The SortedList ordering carries over, so the drop-down shows parsers sorted by
                // full type name.
                foreach (KeyValuePair<string, string> item in t)
                {
                    result.Add(new DictionaryEntry(item.Key, item.Value));
                }
                return result;
            }
            catch
            {
                return result;
            }
        }

        /// <summary>
        /// Creates an instance of the named parser type through its public or non-public default
        /// constructor and reads one of three description properties chosen by the culture's
        /// three-letter Windows language name: CHS reads DescriptionCn, CHT reads DescriptionTw,
        /// anything else Description. A missing type, constructor or property gives an empty
        /// string.
        /// </summary>
        private string GetPaserDescription(string parserClass)
        {
            string result = string.Empty;
            try
            {
                string assemblyFile = PrintControl.Common.Utility.GetInstallPath() + "/Avalon/bin/PrintControl.KMCardIdParser.dll";
                Assembly test = System.Reflection.Assembly.LoadFrom(assemblyFile);

                // Get the type to use
                Type type = test.GetType(parserClass);
                var obj = type.InvokeMember(null,
                      BindingFlags.DeclaredOnly |
                      BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.CreateInstance, null, null, null);
                // Uses the thread's CurrentCulture, not CurrentUICulture, to pick the description
                // language.
                string langName = System.Threading.Thread.CurrentThread.CurrentCulture.ThreeLetterWindowsLanguageName;
                switch (langName.ToUpper())
                {
                    case "CHS":
                        //Load cn desc
                        result=(string)type.InvokeMember("DescriptionCn",
                          BindingFlags.GetProperty, null, obj, null);
                        break;
                    case "CHT":
                        //Load tw desc
                        result = (string)type.InvokeMember("DescriptionTw",
                          BindingFlags.GetProperty, null, obj, null);
                        break;
                    default://load en desc
                        result = (string)type.InvokeMember("Description",
                          BindingFlags.GetProperty, null, obj, null);
                        break;
                }
            }
            catch
            {
                result = string.Empty;
            }
            return result;
        }

    }
}
