/*
 * Edits the advanced system options. PreInit picks a master page from the multiple-group option.
 * The first request fills every control from OptionBLL getters and shows or hides sections
 * according to the registration flags in ProductInfo.RegInfo. Save writes each control back
 * through OptionBLL and, when the client feature is on, appends a service address to the
 * downloadable client executable before reloading the page. Card ID parser classes are found by
 * reflection in an assembly under the install path. The test button runs each listed parser on an
 * entered ID to find the one that produces the expected target ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Web.Common;
using WebUtility = PrintControl.Web.Common.WebUtility;
using PrintControl.Entity;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Drawing;

namespace PrintControl.Web.Option
{
    public partial class OptionAdvance : BasePage
    {
        #region Page Event and Initialization

        /// <summary>
        /// The master page must be chosen in PreInit; ASP.NET throws if MasterPageFile is changed
        /// later in the page life cycle.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
            {
                //Client with multiple groups
                Page.MasterPageFile = "~/Site.Master";
            }
            else
            { //Client without multiple groups
                Page.MasterPageFile = "~/OldSite.Master";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading the settings and setting visibility happen only on the first request, so
            // postbacks keep the values the user has edited.
            if (!IsPostBack)
            {
                InitSetting();
                // One chained assignment gives all five card-related sections the same visibility
                // flag.
                divCardSetting.Visible =
                    divCardExchange.Visible =
                    divOriginalCardId.Visible =
                    divTargetCardId.Visible =
                    divCardReaderForCharge.Visible =
                    ProductInfo.RegInfo.IsCard == "Y";
                divClient.Visible =
                    trClientMsg.Visible =
                    divProject.Visible =
                    ProductInfo.RegInfo.IsClient == "Y";
                divMultipleGroup.Visible = ProductInfo.RegInfo.EnableMultipleGroup == "Y";
                // This must come after the client assignment above: the professional edition
                // forces the client and project sections visible whatever IsClient says, and hides
                // the preview and reprint rows.
                if (ProductInfo.RegInfo.IsProfessional == "Y")
                {
                    divClient.Visible = divProject.Visible = true;
                    trAllowtoPreviewPrintContent.Visible = false;
                    trAllowtoReprintFunc.Visible = false;
                }
            }
        }

        private void InitSetting()
        {
            string masterIp = OptionBLL.GetMasterServerPrimaryIp();
            if (string.IsNullOrEmpty(masterIp))
            {
                //首次设置，使用本机IP地址
                masterIp = Utility.GetIPbyHostName(Dns.GetHostName());
            }
            txtMasterPrimaryIP.Text = masterIp;
            txtMasterSecondaryIP.Text = OptionBLL.GetMasterServerSecondaryIp();

            // Only IPv4 addresses are listed; each one is followed by " , ", and the last
            // 3-character separator is cut off, so two addresses show as "a , b".
            IEnumerable<IPAddress> ips = Dns.GetHostAddresses(Dns.GetHostName()).Where(
                q => q.AddressFamily == AddressFamily.InterNetwork);
            string ipList = "";
            foreach (IPAddress ip in ips)
            {
                ipList += ip.ToString() + " , ";
            }
            if (!string.IsNullOrEmpty(ipList))
            {
                ipList = ipList.Substring(0, ipList.Length - 3);
            }
            lblMasterServerIpList.Text = Resources.Option.OptionAdvance_MasterServerIPs + " : " + ipList;

            chkEnableHA.Checked = OptionBLL.EnableHA();

            if (WebUtility.IsSharpMFP())
            {
                trSharpOsaWebsiteTitle.Visible = true;
                trSharpOsaWebsite.Visible = true;
                txtSharpWebsite.Text = OptionBLL.Sharp.GetSharpOsaUrl();
            }
            else
            {
                trSharpOsaWebsiteTitle.Visible = false;
                trSharpOsaWebsite.Visible = false;
            }

            chkEnableViewContent.Checked = OptionBLL.EnableViewContent();
            chkEnableThumbnailContent.Checked = OptionBLL.EnableThumbnailContent();
            // Each item's value is a parser's full type name and its text is the short name; the
            // prompt is inserted at index 0 after binding, so its value equals its text, and save
            // and show-description test for exactly that.
            ArrayList al = GetCardIdParserClass();
            ddlAlgorithm.DataSource = al;
            ddlAlgorithm.DataTextField = "value";
            ddlAlgorithm.DataValueField = "key";
            ddlAlgorithm.DataBind();
            ddlAlgorithm.Items.Insert(0, Resources.Common.Choose);
            // A stored algorithm that is not among the items makes setting SelectedValue throw.
            string alg = OptionBLL.CardNeedExchange();
            if (!String.IsNullOrEmpty(alg))
            {
                ddlAlgorithm.SelectedValue = alg;
            }

            txtCardReaderIpForCharge.Text = OptionBLL.GetCardReaderForCharge();
            chkEnableAgent.Checked = OptionBLL.EnableAgent();
            chkEnableReprint.Checked = OptionBLL.EnableRePrint();
            chkEnableCostCenter.Checked = OptionBLL.EnableCostCenter();
            chkEnableClient.Checked = OptionBLL.EnableClient();
            chkEnableClientMsg.Checked = OptionBLL.EnableClientReminder();
            chkUniversalDriverUserAudit.Checked = OptionBLL.EnableUniversalDriverUserAudit();
            // The project checkbox takes the stored option, and the charge-only-on-project box is
            // enabled only when projects are enabled, as chkEnableProject_CheckedChanged also
            // enforces.
            chkEnableOnlyChargeOnProject.Enabled = chkEnableProject.Checked = OptionBLL.EnableProject();

            // The stored timeout is whole seconds and must parse as an integer or the page fails
            // to load. For example 3725 seconds shows as 01:02:05, the fixed HH:MM:SS form the save
            // reads back.
            int jobOverTime = int.Parse(OptionBLL.GetPauseJobOverTime());
            txtFollowMe.Text = string.Format("{0:00}:{1:00}:{2:00}",
                jobOverTime / 3600, (jobOverTime % 3600) / 60, (jobOverTime % 3600) % 60);
            txtCurrency.Text = OptionBLL.GetCurrencySymbol();
            chkAuthByAD.Checked = OptionBLL.IsDomainAuth();
            chkAuthBySystem.Checked = OptionBLL.IsSystemAuth();
            txtDomain.Text = OptionBLL.GetDomain();
            chkFullName.Checked = OptionBLL.ReportIsFullName();
            chkMultipleGroup.Checked = OptionBLL.EnableMultipleGroup();
            // The turn-off button is usable only while auto sync is currently on.
            btnTurnoffAutoSync.Enabled = OptionBLL.GetAutoSyncStatus();
            chkEnableOnlyChargeOnProject.Checked = OptionBLL.EnableChargeOnlyOnProject();
        }

        /// <summary>
        /// Returns DictionaryEntry items sorted by full type name; the professional edition gets an
        /// empty list, so the dropdown then holds only the prompt.
        /// </summary>
        private ArrayList GetCardIdParserClass()
        {
            SortedList<string, string> sl = new SortedList<string, string>();
            ArrayList al = new ArrayList();
            if (ProductInfo.RegInfo.IsProfessional == "Y")
            {
                return al;   //Professionale not support this function.
            }
            string assemFileName = Utility.GetInstallPath() + @"/Avalon/bin/PrintControl.CardIdParser.dll";

            // The assembly is loaded from the install path on each call; every non-abstract type
            // in it becomes an item (interfaces count as abstract and are skipped).
            Assembly assem = Assembly.LoadFrom(assemFileName);
            foreach (Type type in assem.GetTypes())
            {
                if (!type.IsAbstract)
                {
                    sl.Add(type.FullName, type.Name);
                }
            }
            foreach (KeyValuePair<string, string> keyvalue in sl)
            {
                // DictionaryEntry exposes Key and Value, which the "key" and "value" data fields
                // in InitSetting bind to.
                al.Add(new System.Collections.DictionaryEntry(keyvalue.Key, keyvalue.Value));
            }
            return al;
        }

        #endregion

        #region Button Event

        /// <summary>
        /// Every option is saved in a fixed order, then the client executable is updated, and the
        /// startup script alerts and reloads the page so InitSetting reads the stored values again.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            //Save HA setting
            OptionBLL.SaveEnableHA(chkEnableHA.Checked);
            if (WebUtility.IsSharpMFP())
            {
                OptionBLL.Sharp.SaveSharpOsaUrl(txtSharpWebsite.Text.Trim());          
            }

            OptionBLL.SaveEnableViewContent(chkEnableViewContent.Checked);
            OptionBLL.SaveEnableThumbnailContent(chkEnableThumbnailContent.Checked);
            OptionBLL.SaveMasterServerPrimaryIp(txtMasterPrimaryIP.Text);
            OptionBLL.SaveMasterServerSecondaryIp(txtMasterSecondaryIP.Text);
            // Leaving the prompt selected stores an empty algorithm, which InitSetting reads as
            // "no preselection".
            if (ddlAlgorithm.SelectedValue != Resources.Common.Choose)
            {
                OptionBLL.SaveCardExchange(ddlAlgorithm.SelectedValue);
            }
            else
            {
                OptionBLL.SaveCardExchange(String.Empty);
            }
            OptionBLL.SaveCardReaderForCharge(txtCardReaderIpForCharge.Text);
            // Reads H:M:S split on ':', with or without zero-padding. For example 01:02:05 or
            // 1:2:5 is saved as 3600 + 120 + 5 = 3725. Other input throws.
            string[] followMeParts = txtFollowMe.Text.Split(':');
            OptionBLL.SavePauseJobOverTime((int.Parse(followMeParts[0]) * 60 * 60 + int.Parse(followMeParts[1]) * 60
                + int.Parse(followMeParts[2])).ToString());
            OptionBLL.SaveCurrencySymbol(txtCurrency.Text);
            OptionBLL.SaveClient(chkEnableClient.Checked);
            OptionBLL.SaveUniversalDriverUserAudit(chkUniversalDriverUserAudit.Checked);
            OptionBLL.SaveClientReminder(chkEnableClientMsg.Checked);
            OptionBLL.SaveProject(chkEnableProject.Checked);
            OptionBLL.SaveChargeOnlyOnProject(chkEnableOnlyChargeOnProject.Checked);
            OptionBLL.SaveAgent(chkEnableAgent.Checked);
            OptionBLL.SaveRePrint(chkEnableReprint.Checked);
            OptionBLL.SaveCostCenter(chkEnableCostCenter.Checked);
            OptionBLL.SaveDomainAuth(chkAuthByAD.Checked);
            OptionBLL.SaveSystemAuth(chkAuthBySystem.Checked);
            OptionBLL.SaveDomain(txtDomain.Text.Trim());
            OptionBLL.SaveReportIsFullName(chkFullName.Checked);
            OptionBLL.SaveMultipleGroup(chkMultipleGroup.Checked);

            // Only the first server with a non-empty IP is used for the client address.
            ServersEntity entity = (from p in ServersBLL.GetServers()
                                     where !string.IsNullOrEmpty(p.ServerIP)
                                     select p).FirstOrDefault<ServersEntity>();

            if (entity != null)
            {
                //Modify the CabClient.exe
                if (chkEnableClient.Checked == true && chkEnableClientMsg.Checked == false)
                {
                    SetCabclientContent(entity.ServerIP, "0");
                }
                else if (chkEnableClient.Checked == true && chkEnableClientMsg.Checked == true)
                {
                    SetCabclientContent(entity.ServerIP, "1");
                }
            }
            ScriptManager.RegisterStartupScript(btnSave, this.GetType(), "success", string.Format("<script>alert('{0}');window.location.href='OptionAdvance.aspx'</script>", Resources.Common.Msg_Save_Success), false);
        }

        private void SetCabclientContent(string serverIp, string strFlag)
        {
            try
            {
                string dllPath = string.Format(@"{0}\Avalon\Download\CabClient.exe", Utility.GetInstallPath());
                string strContent = @"http://{0}:{1}/ClientService/;{2}";
                if (File.Exists(dllPath))
                {
                    // The text is copied into a fixed 250-character buffer and the whole buffer is
                    // written, so the slots after the text stay '\0' and each call appends 250
                    // characters; text longer than 250 characters throws inside the loop and lands
                    // in the catch.
                    char[] buffer = new char[250];
                    FileStream fp = new FileStream(dllPath, FileMode.Append, FileAccess.Write);

                    string strTemp = string.Format(strContent, serverIp, 8300, strFlag);
                    StreamWriter sw = new StreamWriter(fp);
                    int index = 0;
                    foreach (char w in strTemp.ToCharArray())
                    {
                        buffer[index] = w;
                        index++;
                    }

                    sw.Write(buffer, 0, buffer.Length);

                    sw.Close();
                    fp.Close();
                }
            }
            catch (Exception ex)
            {
                log.Error(@"Read or write CabClient error, ", ex);
            }
        }

        protected void chkEnableProject_CheckedChanged(Object sender, EventArgs e)
        {
            // Toggling projects also sets the client checkbox to the same value and enables or
            // disables charge-only-on-project.
            chkEnableOnlyChargeOnProject.Enabled = chkEnableClient.Checked = chkEnableProject.Checked;
            if (!chkEnableProject.Checked)
            {
                // Clearing projects also clears charge-only-on-project, so a save never stores
                // charge-only without projects.
                chkEnableOnlyChargeOnProject.Checked = false;
            }
        }

        protected void btnTurnoffAutoSync_Click(object sender, EventArgs e)
        {
            OptionBLL.SaveAutoSyncStatus(false);
            // The button state is read back from storage after the save rather than simply
            // disabled.
            btnTurnoffAutoSync.Enabled = OptionBLL.GetAutoSyncStatus();
        }

        protected void btnTestAlgorithm_Click(object sender, EventArgs e)
        {
            if (pnlAlgorithmDesc.Visible)
            {
                pnlAlgorithmDesc.Visible = false;
            }
            string OriginalId = txtOriginalID.Text;
            long lOriginalId;
            // A non-numeric original ID shows an error and puts the dropdown back to the saved
            // algorithm.
            if (!long.TryParse(OriginalId, out lOriginalId))
            {
                lblResAlgorithm.Text = Resources.Option.OptionAdvance_CardErrorMsg1;
                lblResAlgorithm.Visible = true;
                lblResAlgorithm.ForeColor = Color.Red;
                string alg = OptionBLL.CardNeedExchange();
                if (!String.IsNullOrEmpty(alg))
                {
                    ddlAlgorithm.SelectedValue = alg;
                }
                return;
            }
            string TargetId = txtTargetID.Text;
            string parsedId, paserDescription;
            bool isMatch = false;
            // Every item is tried in list order, the prompt included; the prompt's value names no
            // type, so its parse fails and yields null. The first parser whose output matches the
            // target wins.
            foreach (ListItem item in ddlAlgorithm.Items)
            {
                TryParseCardId(item.Value, lOriginalId, out parsedId, out paserDescription);
                // The comparison ignores case by upper-casing both sides, so target "ab12" matches
                // output "AB12".
                if (parsedId != null && TargetId.ToUpper() == parsedId.ToUpper())
                {
                    isMatch = true;
                    lblResAlgorithm.Text = string.Format(Resources.Option.OptionAdvance_CardErrorMsg3, item.Text);
                    lblResAlgorithm.Visible = true;
                    lblResAlgorithm.ForeColor = Color.Blue;
                    ddlAlgorithm.SelectedValue = item.Value;
                    break;
                }
            }
            if (!isMatch)
            {
                lblResAlgorithm.Text = Resources.Option.OptionAdvance_CardErrorMsg2;
                lblResAlgorithm.Visible = true;
                lblResAlgorithm.ForeColor = Color.Red;
                // Without a match the dropdown returns to the saved algorithm instead of keeping a
                // tested one.
                string alg = OptionBLL.CardNeedExchange();
                if (!String.IsNullOrEmpty(alg))
                {
                    ddlAlgorithm.SelectedValue = alg;
                }
            }
        }

        /// <summary>
        /// Creates the parser through its parameterless constructor and reads a description
        /// property chosen by the current thread culture: "CHS" reads DescriptionCn, "CHT" reads
        /// DescriptionTw, and anything else reads Description. Any failure returns an empty string.
        /// </summary>
        private string GetPaserDescription(string parserClass)
        {
            string paserDescription = string.Empty;
            try
            {
                string assemFileName = Utility.GetInstallPath() + @"/Avalon/bin/PrintControl.CardIdParser.dll";
                Assembly assem = Assembly.LoadFrom(assemFileName);
                Type t = assem.GetType(parserClass);
                object paserObject = t.InvokeMember("", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.CreateInstance, null, null, null);

                String strLanguage = Thread.CurrentThread.CurrentCulture.ThreeLetterWindowsLanguageName;
                switch (strLanguage.ToUpper())
                {
                    case "CHS":
                        paserDescription = (string)t.InvokeMember("DescriptionCn", BindingFlags.GetProperty, null, paserObject, null);
                        break;
                    case "CHT":
                        paserDescription = (string)t.InvokeMember("DescriptionTw", BindingFlags.GetProperty, null, paserObject, null);
                        break;
                    default:
                        paserDescription = (string)t.InvokeMember("Description", BindingFlags.GetProperty, null, paserObject, null);
                        break;
                }
            }
            catch
            {
                paserDescription = string.Empty;
            }
            return paserDescription;
        }

        /// <summary>
        /// Creates the parser and calls its ParseCardId method with the numeric ID, and also reads
        /// its Description. Any failure, such as a class name that is not in the assembly, sets
        /// both outputs to null.
        /// </summary>
        private void TryParseCardId(string parserClass, long originalId, out string parsedId, out string paserDescription)
        {
            try
            {
                string assemFileName = Utility.GetInstallPath() + @"/Avalon/bin/PrintControl.CardIdParser.dll";
                Assembly assem = Assembly.LoadFrom(assemFileName);
                Type t = assem.GetType(parserClass);
                object paserObject = t.InvokeMember("", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.CreateInstance, null, null, null);

                parsedId = (string)t.InvokeMember("ParseCardId", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, paserObject, new object[] { originalId });
                paserDescription = (string)t.InvokeMember("Description", BindingFlags.GetProperty, null, paserObject, null);
            }
            catch
            {
                parsedId = paserDescription = null;
            }
        }

        protected void btnRefresh_Click(object sender, System.EventArgs e)
        {
            // Fills the original ID box from the card ID stored by OptionBLL.
            txtOriginalID.Text = OptionBLL.GetOriginalRefreshCardID();
        }

        protected void btnShowAlgDes_Click(object sender, System.EventArgs e)
        {
            // With the prompt selected there is no class to describe, so the panel stays as it is.
            if (ddlAlgorithm.SelectedValue == Resources.Common.Choose)
            {
                return;
            }
            string strDes = GetPaserDescription(ddlAlgorithm.SelectedValue);
            lblAlgorithmSteps.Text = strDes;
            pnlAlgorithmDesc.Visible = true;
        }

        protected void btnClose_Click(object sender, ImageClickEventArgs e)
        {
            // Hides the description panel opened by btnShowAlgDes_Click.
            pnlAlgorithmDesc.Visible = false;
        }
        #endregion
    }
}
