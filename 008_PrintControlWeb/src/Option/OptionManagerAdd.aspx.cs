/*
 * Lets an administrator pick users and save them as admins or non-admins. Page_PreInit chooses the
 * master page and Page_Load shows one of two user pickers, both based on
 * OptionBLL.EnableMultipleGroup(). btnSubmit_Click reads the IDs from whichever picker is visible,
 * so it depends on Page_Load setting that visibility on every request; it then returns to the
 * manager list.
 */
using System;
using System.Collections.Generic;
using PrintControl.Web.Common;
using PrintControl.Business;
using PrintControl.Entity;

namespace PrintControl.Web.Option
{
    public partial class OptionManagerAdd : BasePage
    {
        /// <summary>
        /// The master page can only be assigned in PreInit, before the control tree is built, so
        /// this check cannot move to Page_Load.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            //Add the judgment of multiple mode which is including department mode 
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
            //It needs to include department mode
            if (OptionBLL.EnableMultipleGroup())
            {
                userSelect.Visible = false;
                userSelectM.Visible = true;
            }
            else
            {
                userSelect.Visible = true;
                userSelectM.Visible = false;
            }
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Option/OptionManager.aspx");
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // If neither picker is visible, this list stays empty and an empty ID list is saved.
            List<int> userIds = new List<int>();
            if (userSelect.Visible)
            {
                userIds = userSelect.SelectUserIds;
            }
            else if (userSelectM.Visible)
            {
                userIds = userSelectM.SelectUserIds;
            }
            UsersBLL.SaveAdminUsers(userIds, rbIsAdmin.Checked);
            Response.Redirect("~/Option/OptionManager.aspx");
        }
    }
}
