/*
 * Lists configured keywords with their type and level, lets the user filter them, and deletes the
 * checked ones. BandList reads the two drop-downs and the value box and asks OptionBLL.GetKeyWords
 * for that type and level. It then narrows the result by value in memory before binding
 * gvKeyWords. The first load and paging bind GetKeyWords(0, 0) directly, and RowDataBound turns
 * the numeric type and level codes into localized text. Adding opens a separate page, and deleting
 * redirects back here so the list is reloaded.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Linq;

using PrintControl.Common;
using PrintControl.Business;
using PrintControl.Entity;
using PrintControl.Web.Common;
using System.Collections.Generic;

namespace PrintControl.Web.Option
{
    public partial class OptionKeyWords : BasePage
    {
        private void BandList()
        {
            // A selection that doesn't convert, such as an empty value, becomes 0 through the
            // catch blocks below. That is the same argument Page_Load passes.
            int keywordType;
            int keywordLevel;
            try
            {
                keywordType = Convert.ToInt32(ddlKeyWordsType.SelectedValue);
            }
            catch
            {
                keywordType = 0;
            }
            try
            {
                keywordLevel = Convert.ToInt32(ddlKeyWordsLevel.SelectedValue);
            }
            catch
            {
                keywordLevel = 0;
            }
            string kwValue = txtKeyWordsValue.Text;
            //绑定
            List<ConfigKeyWordsEntity> lst = OptionBLL.GetKeyWords(keywordType, keywordLevel);
            if (!string.IsNullOrEmpty(kwValue))
            {
                // This is an exact, case-sensitive match on the whole value: "abc" finds neither
                // "ABC" nor "abcd".
                lst = lst.Where(q => q.KeyWordsValue == kwValue).ToList();
            }
            this.gvKeyWords.DataSource = lst;
            gvKeyWords.DataBind();        
        }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The master page may only be set during PreInit or earlier.
            if (OptionBLL.EnableMultipleGroup())
                this.Page.MasterPageFile = "~/Site.Master";
            else
                this.Page.MasterPageFile = "~/OldSite.Master";
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                List<ConfigKeyWordsEntity> keyWords = OptionBLL.GetKeyWords(0, 0);
                this.gvKeyWords.DataSource = keyWords;
                gvKeyWords.DataBind();

                // Adds a browser confirm dialog, with the localized text placed inside a
                // single-quoted script string. If the user cancels, false is returned and the
                // postback is stopped.
                btnDelete.Attributes.Add("onclick", "javascript:return(confirm('" + Resources.Option.OptionManager_SureDeleteAdmin + "'))");
            }

            //! 防止初始化时绑定练级按钮事件在IE下无效
            this.Form.DefaultFocus = this.btnAdd.ClientID;
        }

        protected void gvKeyWords_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Rebinds with the same (0, 0) arguments as the first load, after the new index is
            // set.
            List<ConfigKeyWordsEntity> keyWords = OptionBLL.GetKeyWords(0, 0);
            this.gvKeyWords.PageIndex = e.NewPageIndex;
            this.gvKeyWords.DataSource = keyWords;
            gvKeyWords.DataBind();
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("OptionKeyWords_Add.aspx");
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            List<int> lst = new List<int>();
            // GridView.Rows holds only the rows of the displayed page, so only checked rows on
            // that page are collected.
            for (int i = 0; i < gvKeyWords.Rows.Count; i++)
            {
                CheckBox ckb = gvKeyWords.Rows[i].Cells[0].FindControl("chkSelect") as CheckBox;
                if (ckb.Checked)
                {
                    try
                    {
                        // A hidden ID that isn't a valid integer is swallowed by the empty catch,
                        // so that row is left out of the delete.
                        int kwID = Convert.ToInt32((gvKeyWords.Rows[i].Cells[0].FindControl("hfKeyWordsID") as HiddenField).Value);
                        lst.Add(kwID);
                    }
                    catch
                    {
                    }
                }
            }
            // Makes one call with all collected IDs, which may be an empty list. The redirect then
            // loads the page fresh with the full list.
            OptionBLL.DeleteKeyWords(lst);
            Response.Redirect("OptionKeyWords.aspx");
        }

        protected void gvKeyWords_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ConfigKeyWordsEntity entity = e.Row.DataItem as ConfigKeyWordsEntity;
                int keyWordsType = entity.KeyWordsType;
                // Type codes other than 1 and 2 keep whatever text the column bound.
                switch (keyWordsType)
                {
                    case 1:
                        e.Row.Cells[1].Text = Resources.Option.OptionKeyWordsType_Include;
                        break;
                    case 2:
                        e.Row.Cells[1].Text = Resources.Option.OptionKeyWordsType_Exclude;
                        break;
                }
                switch (entity.KeyWordsLevel)
                {
                    case 1:
                        e.Row.Cells[2].Text = Resources.Option.OptionKeyWordsLevel_Normal;
                        break;
                    case 2:
                        e.Row.Cells[2].Text = Resources.Option.OptionKeyWordsLevel_High;
                        break;
                    case 3:
                        e.Row.Cells[2].Text = Resources.Option.OptionKeyWordsLevel_Confidential;
                        break;
                    // Levels outside 1 to 3, including 0, show the default label.
                    default:
                        e.Row.Cells[2].Text = Resources.Option.OptionKeyWordsLevel_Default;
                        break;
                }
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BandList();
        }

        protected void ddlKeyWordsType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting -1 clears the selection, and a drop-down with nothing selected reports its
            // first item, so the level filter starts again from there.
            ddlKeyWordsLevel.SelectedIndex = -1;
            // The level list is disabled only while the selected type value is "2".
            ddlKeyWordsLevel.Enabled = ddlKeyWordsType.SelectedValue != "2";
            BandList();
        }

        protected void ddlKeyWordsLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            BandList();
        }
    }
}
