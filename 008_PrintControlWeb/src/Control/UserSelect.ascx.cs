/*
 * Lets a page pick a set of users by browsing groups: the group list drives which users appear,
 * and the Add and Remove buttons copy users into or drop them from a selection list. The selection
 * list is the only shared state, read back as integer IDs through SelectUserIds and filled from
 * IDs through the same property. User display text joins the user name with the full name when one
 * exists.
 */
namespace PrintControl.Web.Control
{
    using System;
    using System.Collections.Generic;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    using PrintControl.Business;
    using PrintControl.Entity;

    public class UserSelect : UserControl
    {
        protected ListBox lstGroup;
        protected UpdatePanel UpdatePanel1;
        protected ListBox lstUser;
        protected Button btnAdd;
        protected Button btnRemove;
        protected UpdatePanel UpdatePanel2;
        protected ListBox lstUserSelect;

        /// <summary>
        /// 获取或设置选择Users集合
        /// </summary>
        public List<int> SelectUserIds
        {
            get
            {
                // Builds the ID list in the selection list's current order by parsing each item's
                // value, so an empty selection yields an empty list.
                List<int> users = new List<int>();
                foreach (ListItem item in lstUserSelect.Items)
                {
                    users.Add(int.Parse(item.Value));
                }
                return users;
            }
            set
            {
                // Looks up every ID and binds the result, replacing whatever the selection list
                // held before.
                List<UsersEntity> users = new List<UsersEntity>();
                value.ForEach(q =>
                {
                    users.Add(UsersBLL.GetUserByID(q));
                });

                foreach(UsersEntity user in users)
                {
                    // Display text becomes "name (full name)", or stays the bare name when the
                    // full name is null or empty.
                    user.UserName = string.IsNullOrEmpty(user.UserFullName) ? user.UserName : user.UserName + " (" + user.UserFullName + ")";
                }

                lstUserSelect.DataValueField = "UserID";
                lstUserSelect.DataTextField = "UserName";
                lstUserSelect.DataSource = users;
                lstUserSelect.DataBind();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Groups are bound only on the first request; on postbacks the list keeps its items
            // and selection.
            if (!IsPostBack)
            {
                List<GroupsEntity> groups = GroupsBLL.GetGroups();

                lstGroup.DataValueField = "GroupID";
                lstGroup.DataTextField = "GroupName";
                lstGroup.DataSource = groups;
                lstGroup.DataBind();
                foreach (ListItem item in lstGroup.Items)
                {
                    // The title attribute gives each group a hover tooltip showing its full text.
                    item.Attributes.Add("title", item.Text);
                }

                // With no groups, no group is selected and the user list stays empty.
                if (groups.Count > 0)
                {
                    // 默认选择第一项
                    lstGroup.SelectedIndex = 0;
                    InitUsers(int.Parse(lstGroup.SelectedValue));
                }
            }
        }

        private void InitUsers(int groupID)
        {
            List<UsersEntity> users = UsersBLL.GetUsersByGroupID(groupID);
            foreach (UsersEntity user in users)
            {
                user.UserName = string.IsNullOrEmpty(user.UserFullName) ? user.UserName : user.UserName + " (" + user.UserFullName + ")";
            }
            lstUser.DataValueField = "UserID";
            lstUser.DataTextField = "UserName";
            lstUser.DataSource = users;
            lstUser.DataBind();
        }

        protected void lstGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitUsers(int.Parse(lstGroup.SelectedValue));
        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Walking backwards while inserting at index 0 keeps the picked users in their
            // original order: selected A, B, C are inserted as C, then B, then A, leaving A, B, C
            // at the top.
            for (int i = lstUser.Items.Count - 1; i >= 0; i--)
            {
                // 不能重复选择
                if (lstUser.Items[i].Selected && lstUserSelect.Items.FindByValue(lstUser.Items[i].Value) == null)
                {
                    lstUserSelect.Items.Insert(0, new ListItem(lstUser.Items[i].Text, lstUser.Items[i].Value));
                }
            }
        }
        protected void btnRemove_Click(object sender, EventArgs e)
        {
            // Walking backwards lets RemoveAt drop items without shifting the indexes still to be
            // checked.
            for (int i = lstUserSelect.Items.Count - 1; i >= 0; i--)
            {
                if (lstUserSelect.Items[i].Selected)
                {
                    lstUserSelect.Items.RemoveAt(i);
                }
            }
        }
    }
}
