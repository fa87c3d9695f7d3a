/*
 * Adds an amount to a user's quota. Before the page loads, the master page is chosen by the
 * multiple-group option. On first load the amount box and add button are hidden. The load button
 * finds the user whose card id is stored in the charge card-reader setting, shows their details
 * and reveals the box and button. The add button looks the user up again by the name in
 * lblUserName, so it depends on the load step having filled that label. It then adds the amount to
 * CurrentQuota, saves and shows the new balance.
 */
using System;
using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;
using PrintControl.Web.Common;

namespace PrintControl.Web.User
{
    public partial class AddBalance : BasePage
    {
        /// <summary>
        /// The master page is set in PreInit because ASP.NET accepts a MasterPageFile change only
        /// up to that event.
        /// </summary>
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
                btnAddBalance.Visible = false;
                txtBalance.Visible = false;
                txtBalance.Text = "0";
            }
        }

        protected void btnLoad_Click(object sender, EventArgs e)
        {
            SettingsEntity setting = OptionBLL.GetSettingByF0(Constant.SettingCardReaderForCharge);
            // Stops without a message when the setting is missing or F1 or F2 is empty. F2 is then
            // used as the card id to look up.
            if (setting == null || setting.F1 == string.Empty || setting.F2 == string.Empty)
            {
                return;
            }

            UsersEntity user = UsersBLL.GetUserByCardId(setting.F2);
            if (user == null)
            {
                return;
            }

            lblUserName.Text = user.UserName;
            lblUserFullName.Text = user.UserFullName;
            lblCardID.Text = user.CardID;
            lblBalance.Text = user.CurrentQuota.ToString();

            btnAddBalance.Visible = true;
            txtBalance.Visible = true;
        }

        protected void btnAddBalance_Click(object sender, EventArgs e)
        {
            UsersEntity user = UsersBLL.GetUserByName(lblUserName.Text);
            if (user == null)
            {
                return;
            }

            decimal amount;
            // Text that is not a number is ignored. A negative value parses and lowers the quota:
            // 50 with -20 gives 30.
            if (!decimal.TryParse(txtBalance.Text, out amount))
            {
                return;
            }

            user.CurrentQuota += amount;

            UsersBLL.UpdateUser(user);

            // Resets the box to 0 so a second click does not repeat the same top-up.
            txtBalance.Text = "0";
            lblBalance.Text = user.CurrentQuota.ToString();
        }
    }
}
