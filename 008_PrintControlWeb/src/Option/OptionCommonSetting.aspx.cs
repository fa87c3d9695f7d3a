/*
 * Shows and saves the notification-mail settings, the FTP settings and the SSL flag. Page_PreInit
 * picks the master page from the multiple-group option, and Page_Load fills the form once from the
 * stored settings rows. btnSave_Click writes all three back, using KeepStoredPassword so that a
 * blank password box keeps the stored password.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Common;

namespace PrintControl.Web.Option
{
    public partial class OptionCommonSetting : System.Web.UI.Page
    {
        /// <summary>
        /// The master page can only be assigned during PreInit, before the control tree is built.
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
            if (!Page.IsPostBack)
            {
                AjaxControlToolkit.Accordion accMenu = (AjaxControlToolkit.Accordion)Master.FindControl("accMenu");
                accMenu.SelectedIndex = 4;

                SettingsEntity settingNotifyMail = OptionBLL.GetSettingByF0(Constant.SettingNotifyMail);
                if (settingNotifyMail != null)
                {
                    txtSMTPServer.Text = settingNotifyMail.F1;
                    txtSMTPUser.Text = settingNotifyMail.F2;
                    // Stored passwords are never sent back to the form. The required-field check
                    // on this box is enabled only when no password is stored, so an existing
                    // password need not be typed again.
                    txtSMTPUserPassword.Text = string.Empty;
                    txtMailTitle.Text = settingNotifyMail.F4;
                    txtMailFrom.Text = settingNotifyMail.F5;
                    txtAdminMailAddress.Text = settingNotifyMail.F6;
                    cbNotifyAdmin.Checked = settingNotifyMail.F7 == "Y";
                    cbNotifyUser.Checked = settingNotifyMail.F8 == "Y";
                    chbNotifySettingAdmin.Checked = settingNotifyMail.F9 == "Y";
                    RequiredFieldValidator6.Enabled = string.IsNullOrEmpty(settingNotifyMail.F3);
                }
                chkEnableSsl.Checked = OptionBLL.EnableSsl();

                SettingsEntity settingFTPServer = OptionBLL.GetSettingByF0(Constant.SettingFTPServer);
                if (settingFTPServer != null)
                {
                    txtFtpServerIP.Text = settingFTPServer.F1;
                    txtUserName.Text = settingFTPServer.F2;
                    // Left empty like the mail password; a blank entry keeps the stored value on
                    // save.
                    txtPwd.Text = string.Empty;
                }
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Flags are stored as "Y" or "N", matching the == "Y" checks in Page_Load.
            SettingsEntity settingNotifyMail = new SettingsEntity() {
                F0 = "NOTIFY",
                F1 = txtSMTPServer.Text,
                F2 = txtSMTPUser.Text,
                F3 = KeepStoredPassword(txtSMTPUserPassword.Text, Constant.SettingNotifyMail),
                F4 = txtMailTitle.Text,
                F5 = txtMailFrom.Text,
                F6 = txtAdminMailAddress.Text,
                F7 = cbNotifyAdmin.Checked ? "Y" : "N",
                F8 = cbNotifyUser.Checked ? "Y" : "N",
                F9 = chbNotifySettingAdmin.Checked ? "Y" : "N"
            };

            OptionBLL.SaveSetting(settingNotifyMail);
            OptionBLL.SaveEnableSsl(chkEnableSsl.Checked);

            SettingsEntity settingFTPServer = new SettingsEntity()
            {
                F0 = "FTPSettings",
                F1 = txtFtpServerIP.Text,
                F2 = txtUserName.Text,
                F3 = KeepStoredPassword(txtPwd.Text, Constant.SettingFTPServer)
            };

            OptionBLL.SaveSetting(settingFTPServer);
            // Confirms with a startup script alert rather than reloading the page.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "success", string.Format("alert('{0}');", Resources.Common.Msg_Save_Success), true);
        }

        /// <summary>
        /// Returns the entered password when it is non-empty. Otherwise it returns the stored F3
        /// for that key, or the empty entry when nothing is stored. Example: a blank box with an
        /// existing row keeps that row's F3.
        /// </summary>
        private static string KeepStoredPassword(string entered, string settingKey)
        {
            if (!string.IsNullOrEmpty(entered))
            {
                return entered;
            }
            SettingsEntity stored = OptionBLL.GetSettingByF0(settingKey);
            return stored != null ? stored.F3 : entered;
        }
    }
}
