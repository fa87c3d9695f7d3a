/*
 * Shows and edits one print server's settings, statistics and property panels, chosen by the
 * serverID query string. FillServerInfo loads the server on the first request and stores its id in
 * ViewState. btnSave and btnManualClean both reload the entity through that id. Saving writes the
 * form fields back onto the stored entity, so fields without a control keep their stored values.
 * Manual clean posts a JSON message to the server's own HTTP service and records the time when the
 * reply is accepted.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Common;
using PrintControl.Business;
using PrintControl.Web.Common;
using PrintControl.BO;

namespace PrintControl.Web.Server
{
    public partial class ServerProp : BasePage
    {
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
            if (!IsPostBack)
            {
                string serverID = Request.QueryString["serverID"];
                if (!string.IsNullOrEmpty(serverID))
                {
                    // Without a serverID nothing is loaded and ViewState holds no id.
                    FillServerInfo(Convert.ToInt32(serverID));
                }
                string result = Request.QueryString["result"];
                // Any non-empty result parameter shows the save message; its value is not checked.
                if (!string.IsNullOrEmpty(result))
                {
                    lblMsg.Text = Resources.Common.Msg_Save_Success;
                }

                Form.DefaultFocus = txtServerIP.ClientID;
                if (!string.IsNullOrEmpty(txtContentAccessPassword.Text))
                {
                    txtContentAccessPassword.Attributes.Add("value", txtContentAccessPassword.Text);
                }
            }
        }
        
        private void FillServerInfo(int serverID)
        {
            Entity.ServersEntity servers = ServersBLL.GetServerByServerID(serverID);
            // Postbacks read this id back, because the controls do not carry it.
            ViewState["serverID"] = serverID;
            lblServerName.Text = servers.ServerName;
            txtServerIP.Text = servers.ServerIP;
            txtServerDesc.Text = servers.ServerDesc;
            if (OptionBLL.EnableHA())
            {
                trHA.Visible = true;
                // The HA row shows only when the HA option is on; a missing Uda07 becomes an empty
                // box.
                txtServerHA.Text = string.IsNullOrEmpty(servers.Uda07) ? "" : servers.Uda07.Trim();
            }
            else
            {
                trHA.Visible = false;
            }

            hylTotalJobs.Text = Convert.ToInt32(servers.TotalJobs).ToString();
            hylTotalJobs.NavigateUrl = "~/Report/PrintLogReport.aspx?serverID=" + servers.ServerID;
            hylTotalPages.Text = Convert.ToInt32(servers.TotalPages).ToString();
            hylTotalPages.NavigateUrl = "~/Report/PrintLogReport.aspx?serverID=" + servers.ServerID;
            // Cost is shown with three decimals after the currency prefix, so 12.5 becomes
            // "12.500".
            hylTotalCost.Text = WebUtility.GetCurrency() + servers.TotalCost.ToString("F3");
            hylTotalCost.NavigateUrl = "~/Report/PrintLogReport.aspx?serverID=" + servers.ServerID;
            hylTotalPrinters.Text = PrintersBLL.GetPrintersByServerID(serverID).Count.ToString();
            hylTotalPrinters.NavigateUrl = "~/Printer/PrinterList.aspx?serverID=" + servers.ServerID;
            txtHttpPort.Text = servers.Uda04;
            txtUservicePort.Text = servers.Uda02;
            txtLpdPort.Text = servers.Uda03;
            // An empty clean type falls back to "N".
            ddlCleanType.SelectedValue = string.IsNullOrEmpty(servers.Uda05) ? "N" : servers.Uda05;
            ltCleanContentTime.Text = servers.Uda06 == null ? string.Empty : servers.Uda06;
            chkMonitor.Checked = servers.IsMonitored == "Y" ? true : false;

            // Uda01 has three cases. Empty means compression on at the default 23:59. A trimmed
            // length of 5, such as "22:30", means on at that time. Anything else, including the
            // "N" btnSave stores when unchecked, means off with the time box disabled.
            if (string.IsNullOrEmpty(servers.Uda01))
            {
                chkIsCompress.Checked = true;
                txtCompressTime.Text = "23:59";
            }
            else if (servers.Uda01.Trim().Length == 5)
            {
                chkIsCompress.Checked = true;
                txtCompressTime.Text = servers.Uda01;
            }
            else
            {
                chkIsCompress.Checked = false;
                txtCompressTime.Enabled = false;
            }
                
            txtContentStoragePath.Text = string.IsNullOrEmpty(servers.SharePath) ? string.Empty : servers.SharePath;
            txtContentAccessUser.Text = string.IsNullOrEmpty(servers.AccessUser) ? string.Empty : servers.AccessUser;
            // The stored password is never shown. btnSave changes it only when this box is filled,
            // so a blank box keeps the old password.
            txtContentAccessPassword.Text = string.Empty;

            // The property panels and the template bar all point at this server, using object type
            // "S".
            propUsers.ObjectID = propCharging.ObjectID = propFileType.ObjectID = propTime.ObjectID = propFunction.ObjectID = servers.ServerID;
            propUsers.ObjectType = propCharging.ObjectType = propFileType.ObjectType = propTime.ObjectType = propFunction.ObjectType = "S";

            this.tempBar.ConfigID = servers.ConfigID;
            this.tempBar.ConfigType = "S";
            this.tempBar.ObjectID = servers.ServerID;

            if (!IsSysAdmin)
            {
                // Users other than system admins may edit only servers listed in their ServerEdit
                // rights. Without that right, saving and templates are blocked.
                bool canEdit = RightsInfo.ServerEdit.Contains(serverID);
                propUsers.Edit = propCharging.Edit = propFileType.Edit = propTime.Edit = propFunction.Edit = canEdit;

                if (!canEdit)
                {
                    btnSave.Enabled = false;
                    tempBar.Visible = false;
                }
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            DateTime date;
            // The time is checked by parsing it inside a full date with seconds added. "22:30"
            // becomes "1900/1/1 22:30:01" and parses, while "25:00" fails. The check runs only
            // when compression is on.
            if (chkIsCompress.Checked && !DateTime.TryParse("1900/1/1 " + txtCompressTime.Text + ":01", out date))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "error", string.Format("alert('{0}');", Resources.Common.Msg_TimeFormatError), true);
                return;
            }

            // Loading the stored entity keeps the fields this form does not edit.
            Entity.ServersEntity servers = ServersBLL.GetServerByServerID(Convert.ToInt32(ViewState["serverID"]));
            servers.ServerIP = txtServerIP.Text;
            servers.ServerDesc = txtServerDesc.Text;
            servers.IsMonitored = chkMonitor.Checked ? "Y" : "N";
            servers.Uda01 = chkIsCompress.Checked ? txtCompressTime.Text : "N";
            servers.Uda02 = txtUservicePort.Text.Trim();
            servers.Uda03 = txtLpdPort.Text.Trim();
            servers.Uda04 = txtHttpPort.Text.Trim();
            servers.Uda05 = ddlCleanType.SelectedValue;
            if (OptionBLL.EnableHA())
            {
                servers.Uda07 = txtServerHA.Text;
            }
            else
            {
                // Turning HA off clears the stored value.
                servers.Uda07 = string.Empty;
            }
            
            servers.SharePath = txtContentStoragePath.Text.Trim();
            servers.AccessUser = txtContentAccessUser.Text.Trim();
            if (!string.IsNullOrEmpty(txtContentAccessPassword.Text.Trim()))
            {
                servers.AccessPassword = txtContentAccessPassword.Text.Trim();
            }

            // The log entry is written before the update runs.
            OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_ServerUpdate, servers.ServerName, LoginUserName));

            ServersBLL.UpdateServer(servers, chkMonitor.Checked); 

            ScriptManager.RegisterStartupScript(this, this.GetType(), "success", string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);

        }

        protected void chkIsCompress_CheckedChanged(object sender, EventArgs e)
        {
            txtCompressTime.Enabled = chkIsCompress.Checked;
        }

        protected void btnManualClean_Click(object sender, EventArgs e)
        {
            // The rights check runs again here, because FillServerInfo leaves this button enabled
            // for users without edit rights.
            if (!IsSysAdmin && !RightsInfo.ServerEdit.Contains(Convert.ToInt32(ViewState["serverID"])))
            {
                return;
            }
            Entity.ServersEntity server = ServersBLL.GetServerByServerID(Convert.ToInt32(ViewState["serverID"]));
            HttpMsg requestMsg = new HttpMsg
            {
                MsgType = "CleanContent",
                Value = string.Empty
            };
            string postData = Utility.GetSerializerJson<HttpMsg>(requestMsg);
            HttpHelper helper = new HttpHelper()
            {
                HttpUrl = string.Format("http://{0}:{1}/", server.ServerName, (string.IsNullOrEmpty(server.Uda04) ? Constant.PortHttpService.ToString() : server.Uda04)),
                Method = "POST",
                Data = postData
            };
            try
            {
                string result = helper.Request();
                // Only the exact reply "OK" counts as success; any other reply shows the error
                // alert.
                if (result == "OK")
                {
                    // This timestamp is stored in Uda06, which FillServerInfo shows as the last
                    // clean time.
                    server.Uda06 = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                    ServersBLL.UpdateServer(server);
                    // Print content records for this server are cleaned only after the remote
                    // clean succeeded.
                    PrintLogsBLL.CleanPrintContent(server.ServerID);
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "success", string.Format("alert('{0}');", Resources.Server.ServerAdd_CleanContent_Success), true);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "error", string.Format("alert('{0}');", Resources.Server.ServerAdd_CleanContent_Error), true);
                }
            }
            catch(Exception ex)
            {
                // Failures such as an unreachable host are logged and show the same alert as a
                // rejected request.
                log.Error("Do CleanContent Request Error.", ex);
                ScriptManager.RegisterStartupScript(this, this.GetType(), "error", string.Format("alert('{0}');", Resources.Server.ServerAdd_CleanContent_Error), true);
            }
        }
    }
}
