/*
 * Creates a user account. On first load the group list is filled, the card and MFP sections may be
 * hidden based on registration data, and Enter plus focus are aimed at the form. Submit runs its
 * checks in order and stops at the first failure with an alert: slash characters in the name, a
 * name already used by an admin or a user, a taken card id, a taken MFP login, and the licensed
 * user cap. It then finds a config id by climbing parent groups, seeds the quotas from that
 * config, logs, saves and returns to the user list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrintControl.Business;
using PrintControl.Web.Common;
using PrintControl.Entity;
using PrintControl.Common.DataStructure;
using PrintControl.Common;

namespace PrintControl.Web.User
{
    public partial class UserAdd : BasePage
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
            {
                this.Page.MasterPageFile = "~/Site.Master";
            }
            else
            {
                this.Page.MasterPageFile = "~/OldSite.Master";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                FillGroupList();

                if (ProductInfo.RegInfo.IsCard != "Y")
                {
                    divCard.Visible = false;
                }
                // The MFP section is hidden when registration allows no MFPs or
                // WebUtility.IsSharpMFP returns false.
                if (ProductInfo.RegInfo.MFPCount == 0 || !WebUtility.IsSharpMFP())
                {
                    divMFP.Visible = false;
                }

                // Makes Enter in any field trigger submit.
                Master.Page.Form.DefaultButton = btnSubmit.UniqueID;
                Form.DefaultFocus = txtUserName.ClientID;
            }

        }

        private void FillGroupList()
        {
            ddlGroup.DataValueField = "GroupID";
            ddlGroup.DataTextField = "GroupName";

            List<GroupsEntity> groups = GroupsBLL.GetGroups();

            string currentLoginUser = Session["LoginUser"].ToString();
            // Admins who are not system admins see only the groups listed in RightsInfo.GroupEdit.
            if (!IsSysAdmin)
            {
                List<int> groupIds = new List<int>();
                groupIds = RightsInfo.GroupEdit;

                groups = groups.Where(q => groupIds.Contains(q.GroupID)).ToList();
            }
            ddlGroup.DataSource = groups;
            ddlGroup.DataBind();
            // With no group to choose, submit is disabled, because btnSubmit_Click parses
            // ddlGroup.SelectedValue as a group id.
            if (ddlGroup.Items.Count <= 0)
            {
                btnSubmit.Enabled = false;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (txtUserName.Text.Contains(ConfigurationUtility.SpecialCharacterBackSlash) || txtUserName.Text.Contains(ConfigurationUtility.SpecialCharacterSlashMark))
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "btnSubmit", string.Format("alert('{0}')", Resources.Common.Msg_Warning_TextFormatWrong), true);
                return;
            }

            // A name that matches an admin account is refused with the same message as a clashing
            // user name.
            AdminsEntity admin = AdminsBLL.GetAdminsByName(txtUserName.Text);
            if (admin != null)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "UserName", string.Format("alert('{0}');$('#{1}').select();", Resources.User.UserAdd_Same, txtUserName.ClientID), true);
                return;
            }

            UsersEntity user = UsersBLL.GetUserByName(txtUserName.Text);
            if (user != null)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "UserName", string.Format("alert('{0}');$('#{1}').select();", Resources.User.UserAdd_Same, txtUserName.ClientID), true);
                return;
            }

            user = UsersBLL.GetUserByCardId(txtCardID.Text);
            if (user != null)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "CardID", string.Format("alert('{0}');$('#{1}').select();", Resources.User.UserAdd_Same_CardID, txtCardID.ClientID), true);
                return;
            }
            user = UsersBLL.GetUserByMfpLoginIdUda04(txtMFPLoginID.Text);
            if (user != null)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "MFPLoginID", string.Format("alert('{0}');$('#{1}').select();", Resources.User.UserAdd_Same_MFPLoginID, txtMFPLoginID.ClientID), true);
                return;
            }

            int usercount = UsersBLL.GetUsersCount();
            RegInfo reg = ProductInfo.RegInfo;
            // A MaxUsers of 0 or less means no cap. With MaxUsers 50 and 50 existing users, the
            // add is refused.
            if (reg.MaxUsers > 0 && usercount >= reg.MaxUsers)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "MaxUsers", string.Format("alert('{0}');", Resources.User.UserAdd_MaxUsers), true);
                return;
            }

            // A group ConfigID of 0 means the next parent is asked, found through Uda01. Example:
            // group 7 (ConfigID 0, Uda01 "3") and group 3 (ConfigID 4) give 4. When a parent
            // lookup returns null, config 2 is used and the loop ends.
            GroupsEntity group = GroupsBLL.GetGroupByID(int.Parse(ddlGroup.SelectedValue));
            string groupUda01 = group.Uda01;
            int configId = group.ConfigID;
            while (configId == 0)
            {
                GroupsEntity parentGroup = GroupsBLL.GetGroupByID(Convert.ToInt32(groupUda01));
                if (parentGroup != null)
                {
                    configId = parentGroup.ConfigID;
                    groupUda01 = parentGroup.Uda01;
                }
                else
                {
                    configId = 2;
                    break;
                }
            }
            ConfigQuotaEntity configQuota = ConfigsBLL.GetConfigQuotaByConfigID(configId);

            UsersEntity userNew = new UsersEntity();
            userNew.GroupID = int.Parse(ddlGroup.SelectedValue);
            userNew.UserName = txtUserName.Text;
            userNew.UserType = "USER";
            userNew.UserEmail = txtEmail.Text;
            userNew.AddDate = DateTime.Now;
            userNew.UpdateDate = DateTime.Now;
            userNew.TotalJobs = 0;
            userNew.TotalPages = 0;
            userNew.TotalCost = 0;
            // The starting total quota and the four mono/color copy/print quotas all come from the
            // resolved config.
            userNew.CurrentQuota = configQuota.QuotaValue;
            userNew.QuotaLastUpdate = DateTime.Now;
            userNew.IsDeleted = "N";
            userNew.IsMonitored = "Y";
            // The user's ConfigID is stored as 0, the same value the loop above treats as unset on
            // groups.
            userNew.ConfigID = 0;
            // An empty full name falls back to the user name.
            userNew.UserFullName = txtUserFullName.Text == string.Empty ? txtUserName.Text : txtUserFullName.Text;
            userNew.IsSaveImg = "Y";
            userNew.IsManualAudit = "A";
            userNew.ClientLanguage = Constant.ClientlanguageDefault;
            userNew.UserPassword = txtPassword.Text;
            userNew.LoginTimes = 0;
            userNew.LoginIP = string.Empty;
            userNew.LoginDttm = DateTime.Now;
            userNew.SiteID = string.Empty;
            userNew.UpdateBy = string.Empty;
            userNew.UpdateIP = string.Empty;
            userNew.UpdateDttm = DateTime.Now;
            userNew.CardID = txtCardID.Text;
            userNew.IDNumber = 0;
            userNew.Uda04 = txtMFPLoginID.Text;
            userNew.IsClientAudit = "A";
            userNew.IsFollowMe = "A";
            userNew.IsAudit = "A";
            userNew.IsCardAudit = "A";
            userNew.IsUniversalDriverUserAudit = "A";
            userNew.CurrentMonoCopyQuota = configQuota.MonoCopyValue;
            userNew.CurrentMonoPrintQuota = configQuota.MonoPrintValue;
            userNew.CurrentColorCopyQuota = configQuota.ColorCopyValue;
            userNew.CurrentColorPrintQuota = configQuota.ColorPrintValue;
            userNew.IsReceiveNotify = "Y";

            // The log entry is written before SaveUser, so it exists even if the save then throws.
            OptionBLL.SaveSysLog(string.Format(Resources.SysLog.SysLog_UserAdd, userNew.UserName, LoginUserName));

            UsersBLL.SaveUser(userNew);

            Response.Redirect("~/User/UserList.aspx");
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/User/UserList.aspx");
        }

        /// <summary>
        /// Card ids arrive in two steps. Refresh reads a card id from OptionBLL into
        /// txtRefreshCardID, and this button copies it into the real card field.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            txtCardID.Text = txtRefreshCardID.Text;
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            txtRefreshCardID.Text = OptionBLL.GetRefreshCardID();
        }
    }
}
