/*
 * Shows and edits a weekly hour-by-hour time grid for the configuration of an object, identified
 * by ObjectType and ObjectID, or of a template. On first load, Page_Load decides which
 * configuration to show. It falls back to the template configuration, and for "G" and "U" objects
 * to a group-level lookup, when the object has no time settings of its own. The row list is kept
 * in ViewState["time"] so that btnSubmit_Click and btnSave_Click both work on the same list across
 * postbacks. Row binding turns each hour value into a CSS class, and saving reads those classes
 * back into the list before it is persisted.
 */
using System;
using System.Collections.Generic;
using PrintControl.Common;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;
using PrintControl.Business;
using AjaxControlToolkit;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PrintControl.Web.Control
{
    public partial class PropTime : System.Web.UI.UserControl
    {
        #region Property
        #region ConfigID
        /// <summary>
        /// The value is kept in ViewState so it survives postbacks, and reads return 0 until it is
        /// set; ObjectID and ObjectType follow the same pattern, with ObjectType returning an empty
        /// string.
        /// </summary>
        public int ConfigID
        {
            get
            {
                if (ViewState["configID"] != null)
                    return Convert.ToInt32(ViewState["configID"]);
                return 0;
            }
            set { ViewState["configID"] = value; }
        }
        #endregion

        #region ObjectID
        public int ObjectID
        {
            get
            {
                if (ViewState["objectID"] != null)
                    return Convert.ToInt32(ViewState["objectID"]);
                else
                    return 0;
            }
            set { ViewState["objectID"] = value; }
        }
        #endregion

        #region ObjectType
        public string ObjectType
        {
            get
            {
                if (ViewState["objectType"] != null)
                    return Convert.ToString(ViewState["objectType"]);
                else
                    return string.Empty;
            }
            set { ViewState["objectType"] = value; }
        }
        #endregion

        #region IsTemplateSetting
        /// <summary>
        /// When true, Page_Load does not derive ConfigID from the object, so the caller must set
        /// ConfigID beforehand; reads return false if it was never set.
        /// </summary>
        public bool IsTemplateSetting
        {
            set { ViewState["isTemplate"] = value; }
            get
            {
                return ViewState["isTemplate"] != null && Convert.ToBoolean(ViewState["isTemplate"]);
            }
        }
        #endregion

        #region Edit
        /// <summary>
        /// There is only a setter: it turns the Save button on or off.
        /// </summary>
        public bool Edit
        {
            set
            {
                this.btnSave.Enabled = value;
            }
        }
        #endregion
        #endregion

        #region 事件
        #region Page_Load

        protected void Page_Load(object sender, EventArgs e)
        {
            // Everything below runs only on the first request; postbacks rely on the list already
            // stored in ViewState.
            if (IsPostBack)
                return;
            var templateConfigID = 0;
            // templateConfigID stays 0 for template settings because GetConfigID is not called.
            if (!IsTemplateSetting)
                ConfigID = ConfigsBLL.GetConfigID(ObjectType, ObjectID, out templateConfigID);

            var configTime = ConfigsBLL.GetConfigTimeByConfigID(ConfigID);
            if (configTime == null)  //自己没有设置过
            {
                // The template configuration is tried first. For "G" and "U" objects a non-null
                // time config is then looked up by group ID, and if one is found ConfigID adopts
                // its ID. The inherit box is checked because the settings shown are not the
                // object's own.
                ConfigID = templateConfigID;
                configTime = ConfigsBLL.GetConfigTimeByConfigID(ConfigID);
                if (configTime == null && ObjectType == "G")
                    configTime = ConfigsBLL.GetNotNullTimeConfigEntity(GroupsBLL.GetGroupByID(ObjectID).GroupID);
                if (configTime == null && ObjectType == "U")
                    configTime = ConfigsBLL.GetNotNullTimeConfigEntity(UsersBLL.GetUserByID(ObjectID).GroupID);
                if (configTime != null)
                    this.ConfigID = templateConfigID = configTime.ConfigID;
                chkInherit.Checked = true;
            }
            else
            {
                var config = ConfigsBLL.GetConfigByConfigID(ConfigID);
                if (config == null)  //判断配置项是否是用用户自己的还是用别人模板的
                {
                    ConfigID = templateConfigID;
                    config = ConfigsBLL.GetConfigByConfigID(ConfigID);
                }
                if (config.IsTemplate == "Y")
                    lblTemplateName.Text = string.Format(Resources.Control.Prop_Template, config.ConfigName);
            }
            var data = ConfigsBLL.GetConfigTimeListByItems(ConfigID);
            // The list is stored here so later button clicks can edit and save it without
            // reloading.
            ViewState["time"] = data;
            gvTime.DataSource = data;
            gvTime.DataBind();

            // The default range covers the whole day, hours 0 through 23.
            txtFrom.Text = "0";
            txtTo.Text = "23";

            if (ObjectType == "G" && ObjectID > 0 && !IsTemplateSetting)
            {
                var group = GroupsBLL.GetGroupByID(ObjectID);
                if (group == null)
                    this.chkInherit.Visible = false;
                else
                {
                    // A group's inherit box is shown only when EnableMultipleGroup is on and the
                    // group's Uda01 is not "0".
                    var enableMultipleGroup = OptionBLL.EnableMultipleGroup();  //启用了父部门
                    var parentGroup = GroupsBLL.GetGroupByID(ObjectID).Uda01;

                    if (enableMultipleGroup)
                    {
                        if (parentGroup == "0")
                            this.chkInherit.Visible = false;
                        else
                            this.chkInherit.Visible = true;
                    }
                    else
                        this.chkInherit.Visible = false;   //既然没有启动则不显示这个时间的继承,也就是部门不继承父部门的设置
                }
            }
            else
            {
                // For other object types, the box is visible for "P" and "U" outside template
                // settings and hidden otherwise.
                this.chkInherit.Visible = (ObjectType == "P" || ObjectType == "U") && !IsTemplateSetting;
            }
            // Applies the checkbox state to the range editors after their visibility has been set.
            InheritSetting();
        }
        #endregion

        #region gvTime_RowDataBound

        protected void gvTime_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell c in e.Row.Cells)
                    c.Text = c.Text.StartsWith("H") ? int.Parse(c.Text.Remove(0, 1)).ToString() : Resources.Control.ResourceManager.GetString("PropTime_" + c.Text);
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Cell 0 holds a weekday key that is replaced by its resource text, and it is
                // marked "title" so the loop below leaves it alone.
                e.Row.Cells[0].Text = Resources.Control.ResourceManager.GetString("PropTime_Week_" + e.Row.Cells[0].Text);
                e.Row.Cells[0].CssClass = "title";

                foreach (TableCell c in e.Row.Cells)
                    if (c.CssClass != "title")
                    {
                        // A value of "N" becomes "disable" and any other value becomes "active";
                        // the text is cleared so only the class shows the state.
                        c.CssClass = c.Text == "N" ? "disable" : "active";
                        c.Text = string.Empty;
                    }
            }
        }

        #endregion

        #region btnSave_Click

        protected void btnSave_Click(object sender, EventArgs e)
        {
            List<ConfigTime> lst = (List<ConfigTime>)ViewState["time"];
            string noPrint = "N";
            // Cell i maps to value index i - 1 because cell 0 is the day title, and rows map to
            // list entries by RowIndex. noPrint becomes "Y" if any cell is disabled.
            foreach (GridViewRow row in gvTime.Rows)
                for (int i = 1; i < row.Cells.Count; i++)
                {
                    if (row.Cells[i].CssClass == "disable")
                        noPrint = "Y";
                    lst[row.RowIndex].SetValue(i - 1, row.Cells[i].CssClass == "disable" ? "N" : "Y");
                }

            ConfigTimeEntity configTime = new ConfigTimeEntity { ConfigID = ConfigID, NoPrintFlag = noPrint };
            ConfigsBLL.SaveConfigTime(configTime, lst, ObjectType, ObjectID, chkInherit.Checked, IsTemplateSetting);
            // The result flag is appended only if it is not already in the query, so repeated
            // saves do not stack it.
            Response.Redirect(Request.Url.PathAndQuery + (Request.Url.Query.Contains("&result=success") ? "" : "&result=success"));
        }

        #endregion

        #region btnSubmit_Click
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            int from = int.Parse(txtFrom.Text), to = int.Parse(txtTo.Text);
            string type = ddlType.SelectedValue;
            int week = int.Parse(ddlWeek.SelectedValue);
            List<ConfigTime> lst = (List<ConfigTime>)ViewState["time"];
            // week is 1-based and picks row week - 1. For example, week 3 with from 8 and to 17
            // sets values 8 to 17 of the third row to type, and rebinding then repaints the cells.
            for (int i = from; i <= to; i++)
                lst[week - 1].SetValue(i, type);
            ViewState["time"] = lst;
            gvTime.DataSource = lst;
            gvTime.DataBind();
        }
        #endregion

       
        #region chkInherit_CheckedChanged

        protected void chkInherit_CheckedChanged(object sender, EventArgs e)
        {
            InheritSetting();
        }

        /// <summary>
        /// While inheriting, the range editor is locked; the Save button is not affected.
        /// </summary>
        private void InheritSetting()
        {
            if (chkInherit.Checked)
            {
                this.ddlType.Enabled = ddlWeek.Enabled = txtFrom.Enabled = txtTo.Enabled = btnSubmit.Enabled = false;
            }
            else
            {
                this.ddlType.Enabled = ddlWeek.Enabled = txtFrom.Enabled = txtTo.Enabled = btnSubmit.Enabled = true;
            }
        }

        #endregion

        #endregion
    }
}
