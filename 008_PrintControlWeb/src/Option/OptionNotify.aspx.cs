/*
 * Edits five notification records, told apart by NotifyAt "1" to "5", each bound to its own
 * checkbox list and text box. In every list, item 0 maps to InUse and item 1 to UseEmail, stored
 * as "Y" or "N". On the first request Page_Load fills the controls. For records "4" and "5" it
 * also rewrites the text so that each known placeholder ends a line, and for "4" it appends a link
 * to the audit page. These rewrites live only in the text boxes until btnSubmit re-reads each
 * record by NotifyAt and writes the control values back. The add buttons append the placeholders
 * selected in the shared list box lbxNotifyProp to one text box.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Entity;
using PrintControl.Business;
using System.Net;
using PrintControl.Common;
using PrintControl.Web.Common;

namespace PrintControl.Web.Option
{
    public partial class OptionNotify : BasePage
    {
        /// <summary>
        /// The master page can only be set at or before PreInit, which is why the choice is made
        /// here and not in Page_Load.
        /// </summary>
        protected void Page_PreInit(Object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
            {
                this.Page.MasterPageFile = @"~/Site.Master";
            }
            else
            {
                this.Page.MasterPageFile = @"~/OldSite.Master";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Records are matched to controls by NotifyAt, and records with any other value
                // are ignored; if a value appears twice, the later record overwrites the controls.
                List<OptionNotifyEntity> optionNotifies = OptionBLL.GetOptionNotifies();

                foreach (OptionNotifyEntity optionNotify in optionNotifies)
                {
                    // Items[0] and Items[1] require each checkbox list to hold at least two items.
                    if (optionNotify.NotifyAt == "1")
                    {
                        cblPrintStart.Items[0].Selected = (optionNotify.InUse == "Y");
                        cblPrintStart.Items[1].Selected = (optionNotify.UseEmail == "Y");
                        txtNotifyPrintStart.Text = optionNotify.NofityText;
                    }
                    if (optionNotify.NotifyAt == "2")
                    {
                        cblPrintSuccess.Items[0].Selected = (optionNotify.InUse == "Y");
                        cblPrintSuccess.Items[1].Selected = (optionNotify.UseEmail == "Y");
                        txtNotifyPrintSuccess.Text = optionNotify.NofityText;
                    }
                    if (optionNotify.NotifyAt == "3")
                    {
                        cblPrintFail.Items[0].Selected = (optionNotify.InUse == "Y");
                        cblPrintFail.Items[1].Selected = (optionNotify.UseEmail == "Y");
                        txtNotifyPrintFail.Text = optionNotify.NofityText;
                    }
                    if (optionNotify.NotifyAt == "4")
                    {
                        cblNeedAudit.Items[0].Selected = (optionNotify.InUse == "Y");
                        cblNeedAudit.Items[1].Selected = (optionNotify.UseEmail == "Y");

                        // The link host is this machine's name looked up in the servers table for
                        // its IP, with the port from GetCassiniPort.
                        string hostname = Dns.GetHostName();
                        string ipAddress = ServersBLL.GetServerIPByServerName(hostname);
                        int port = Utility.GetCassiniPort();
                        string clickThisLink = "{ClickThisHyperlinkUrl}:";

                        if (port != 0)
                        {
                            clickThisLink += string.Format("http://{0}:{1}/Log/Audit.aspx", ipAddress, port.ToString());
                        }
                        else
                        {
                            clickThisLink += string.Format("http://{0}/Log/Audit.aspx", ipAddress);
                        }

                        // Each check adds a CRLF after a placeholder only if the text does not
                        // already hold that placeholder plus CRLF, so reloading the page does not
                        // stack breaks. Replace then acts on every occurrence. For example,
                        // "%User%%Document%" becomes "%User%\r\n%Document%\r\n". "%User%" does not
                        // match inside "%UserFullName%".
                        if (!optionNotify.NofityText.Contains("{NeedManualAudit}\r\n"))
                        {
                            optionNotify.NofityText = optionNotify.NofityText.Replace("{NeedManualAudit}", "{NeedManualAudit}\r\n");
                        }
                        if (!optionNotify.NofityText.Contains("%PrinterName%\r\n"))
                        {
                            optionNotify.NofityText = optionNotify.NofityText.Replace("%PrinterName%", "%PrinterName%\r\n");
                        }
                        if (!optionNotify.NofityText.Contains("%User%\r\n"))
                        {
                            optionNotify.NofityText = optionNotify.NofityText.Replace("%User%", "%User%\r\n");
                        }
                        if (!optionNotify.NofityText.Contains("%UserFullName%\r\n"))
                        {
                            optionNotify.NofityText = optionNotify.NofityText.Replace("%UserFullName%", "%UserFullName%\r\n");
                        }
                        if (!optionNotify.NofityText.Contains("%TotalPages%\r\n"))
                        {
                            optionNotify.NofityText = optionNotify.NofityText.Replace("%TotalPages%", "%TotalPages%\r\n");
                        }
                        if (!optionNotify.NofityText.Contains("%Document%\r\n"))
                        {
                            optionNotify.NofityText = optionNotify.NofityText.Replace("%Document%", "%Document%\r\n");
                        }
                        // The test is on the exact current link, so text that holds a link with
                        // another address or port gets the current link appended as well.
                        if (!optionNotify.NofityText.Contains(clickThisLink))
                        {
                            this.txtNeedAudit.Text = optionNotify.NofityText + "\r\n" + clickThisLink;
                        }
                        else
                        {
                            this.txtNeedAudit.Text = optionNotify.NofityText;
                        }
                    }

                    if (optionNotify.NotifyAt == "5")
                    {
                        cblAuditPass.Items[0].Selected = (optionNotify.InUse == "Y");
                        cblAuditPass.Items[1].Selected = (optionNotify.UseEmail == "Y");

                        // Same line-break rule as record "4", with %ManualAuditResult% and
                        // %ManualAuditBy% added and no audit link appended.
                        if (!optionNotify.NofityText.Contains("%ManualAuditResult%\r\n"))
                        {
                            optionNotify.NofityText = optionNotify.NofityText.Replace("%ManualAuditResult%", "%ManualAuditResult%\r\n");
                        }
                        if (!optionNotify.NofityText.Contains("%PrinterName%\r\n"))
                        {
                            optionNotify.NofityText = optionNotify.NofityText.Replace("%PrinterName%", "%PrinterName%\r\n");
                        }
                        if (!optionNotify.NofityText.Contains("%User%\r\n"))
                        {
                            optionNotify.NofityText = optionNotify.NofityText.Replace("%User%", "%User%\r\n");
                        }
                        if (!optionNotify.NofityText.Contains("%UserFullName%\r\n"))
                        {
                            optionNotify.NofityText = optionNotify.NofityText.Replace("%UserFullName%", "%UserFullName%\r\n");
                        }
                        if (!optionNotify.NofityText.Contains("%TotalPages%\r\n"))
                        {
                            optionNotify.NofityText = optionNotify.NofityText.Replace("%TotalPages%", "%TotalPages%\r\n");
                        }
                        if (!optionNotify.NofityText.Contains("%Document%\r\n"))
                        {
                            optionNotify.NofityText = optionNotify.NofityText.Replace("%Document%", "%Document%\r\n");
                        }
                        if (!optionNotify.NofityText.Contains("%ManualAuditBy%\r\n"))
                        {
                            optionNotify.NofityText = optionNotify.NofityText.Replace("%ManualAuditBy%", "%ManualAuditBy%\r\n");
                        }

                        this.txtAuditPass.Text = optionNotify.NofityText;
                    }
                }
            }
        }

        /// <summary>
        /// Each record is fetched by NotifyAt and then overwritten from the controls, so all five
        /// records must exist. This is also where the reformatted text and the audit link from
        /// Page_Load get stored.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            OptionNotifyEntity startNotify = OptionBLL.GetOptionNotifyByNotifyAt("1");
            startNotify.InUse = cblPrintStart.Items[0].Selected ? "Y" : "N";
            startNotify.UseEmail = cblPrintStart.Items[1].Selected ? "Y" : "N";
            startNotify.NofityText = txtNotifyPrintStart.Text;
            OptionBLL.UpdateOptionNotify(startNotify);

            OptionNotifyEntity successNotify = OptionBLL.GetOptionNotifyByNotifyAt("2");
            successNotify.InUse = cblPrintSuccess.Items[0].Selected ? "Y" : "N";
            successNotify.UseEmail = cblPrintSuccess.Items[1].Selected ? "Y" : "N";
            successNotify.NofityText = txtNotifyPrintSuccess.Text;
            OptionBLL.UpdateOptionNotify(successNotify);

            OptionNotifyEntity failNotify = OptionBLL.GetOptionNotifyByNotifyAt("3");
            failNotify.InUse = cblPrintFail.Items[0].Selected ? "Y" : "N";
            failNotify.UseEmail = cblPrintFail.Items[1].Selected ? "Y" : "N";
            failNotify.NofityText = txtNotifyPrintFail.Text;
            OptionBLL.UpdateOptionNotify(failNotify);

            var needAuditNotify = OptionBLL.GetOptionNotifyByNotifyAt("4");
            needAuditNotify.InUse = this.cblNeedAudit.Items[0].Selected ? "Y" : "N";
            needAuditNotify.UseEmail = this.cblNeedAudit.Items[1].Selected ? "Y" : "N";
            needAuditNotify.NofityText = this.txtNeedAudit.Text;
            OptionBLL.UpdateOptionNotify(needAuditNotify);

            var auditPassNotify = OptionBLL.GetOptionNotifyByNotifyAt("5");
            auditPassNotify.InUse = this.cblAuditPass.Items[0].Selected ? "Y" : "N";
            auditPassNotify.UseEmail = this.cblAuditPass.Items[1].Selected ? "Y" : "N";
            auditPassNotify.NofityText = this.txtAuditPass.Text;
            OptionBLL.UpdateOptionNotify(auditPassNotify);

            // The updates run in order, so an exception in one of them skips the later updates and
            // this alert.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "success", String.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);
        }

        /// <summary>
        /// Appends each selected list item value, separated by CRLF, with no leading break when the
        /// box is blank or whitespace only. For example, "Hi" plus "%User%" and "%Document%" gives
        /// "Hi\r\n%User%\r\n%Document%".
        /// </summary>
        protected void btnAddStart_Click(object sender, EventArgs e)
        {
            foreach (ListItem item in lbxNotifyProp.Items)
            {
                if (item.Selected)
                {
                    txtNotifyPrintStart.Text += (string.IsNullOrEmpty(txtNotifyPrintStart.Text.Trim()) ? "" : "\r\n") + item.Value;
                }
            }
            // After the partial postback this script scrolls the text area to the bottom so the
            // newly added lines are visible. ClientID is used because the rendered element id
            // differs from the server id.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "txtStart", string.Format("document.getElementById('{0}').scrollTop=document.getElementById('{1}').scrollHeight;", this.txtNotifyPrintStart.ClientID, this.txtNotifyPrintStart.ClientID), true);
        }

        /// <summary>
        /// Same as btnAddStart_Click, but for the print success text.
        /// </summary>
        protected void btnAddSuccess_Click(object sender, EventArgs e)
        {
            foreach (ListItem item in lbxNotifyProp.Items)
            {
                if (item.Selected)
                {
                    txtNotifyPrintSuccess.Text += (string.IsNullOrEmpty(txtNotifyPrintSuccess.Text.Trim()) ? "" : "\r\n") + item.Value;
                }
            }
            ScriptManager.RegisterStartupScript(this, this.GetType(), "txtSuccess", string.Format("document.getElementById('{0}').scrollTop=document.getElementById('{1}').scrollHeight;", this.txtNotifyPrintSuccess.ClientID, this.txtNotifyPrintSuccess.ClientID), true);
        }

        /// <summary>
        /// Same as btnAddStart_Click, but for the print failure text.
        /// </summary>
        protected void btnAddFail_Click(object sender, EventArgs e)
        {
            foreach (ListItem item in lbxNotifyProp.Items)
            {
                if (item.Selected)
                {
                    txtNotifyPrintFail.Text += (string.IsNullOrEmpty(txtNotifyPrintFail.Text.Trim()) ? "" : "\r\n") + item.Value;
                }
            }
            ScriptManager.RegisterStartupScript(this, this.GetType(), "txtFail", string.Format("document.getElementById('{0}').scrollTop=document.getElementById('{1}').scrollHeight;", this.txtNotifyPrintFail.ClientID, this.txtNotifyPrintFail.ClientID), true);
        }

        /// <summary>
        /// Same as btnAddStart_Click, but for the need-audit text.
        /// </summary>
        protected void btnAddNeedAudit_Click(object sender, EventArgs e)
        {
            foreach (ListItem item in lbxNotifyProp.Items)
            {
                if (item.Selected)
                {
                    txtNeedAudit.Text += (string.IsNullOrEmpty(txtNeedAudit.Text.Trim()) ? "" : "\r\n") + item.Value;
                }
            }
            ScriptManager.RegisterStartupScript(this, this.GetType(), "txtNeedAudit", string.Format("document.getElementById('{0}').scrollTop=document.getElementById('{1}').scrollHeight;", this.txtNeedAudit.ClientID, this.txtNeedAudit.ClientID), true);
        }

        protected void btnAddAuditPass_Click(object sender, EventArgs e)
        {
            foreach (ListItem item in lbxNotifyProp.Items)
            {
                if (item.Selected)
                {
                    txtAuditPass.Text += (string.IsNullOrEmpty(txtAuditPass.Text.Trim()) ? "" : "\r\n") + item.Value;
                }
            }
            // This handler shares the script key "txtNeedAudit" with btnAddNeedAudit_Click; only
            // one handler runs per postback, so the two registrations do not meet.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "txtNeedAudit", string.Format("document.getElementById('{0}').scrollTop=document.getElementById('{1}').scrollHeight;", this.txtAuditPass.ClientID, this.txtAuditPass.ClientID), true);
        }
    }
}
