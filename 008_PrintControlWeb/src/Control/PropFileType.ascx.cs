/*
 * Shows and edits the document rules of the config chosen by ObjectType and ObjectID, or of
 * ConfigID when the host edits a template. The first load resolves the config, falling back to
 * inherited rules, fills the fields and keeps the file-type list in ViewState. From then on, add,
 * delete, search and paging change only that list and the two ViewState ID lists SelectIds and
 * SelectFilterIds, which track the ticked rows. Save checks the limits, then passes the fields,
 * the list and the inherit flag to ConfigsBLL.SaveConfigFile and reloads the page. The host must
 * set the properties before this control's first Load, since they are read there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrintControl.Entity;
using PrintControl.Business;
using PrintControl.Common.DataStructure;
using PrintControl.Common;

namespace PrintControl.Web.Control
{
    /// <summary>
    /// The document rules of a server, printer, group or user (or of a template): file types
    /// allowed or denied by default except the listed ones, the largest file size, page count
    /// and cost (0 = no limit) and the keywords a document title may not contain.
    /// </summary>
    public partial class PropFileType : System.Web.UI.UserControl
    {
        /// <summary>
        /// The config whose rules are shown and saved; 0 until set. Page_Load derives it unless
        /// IsTemplateSetting is true, in which case the host's value is used.
        /// </summary>
        public int ConfigID
        {
            get
            {
                if (ViewState["configID"] != null)
                {
                    return Convert.ToInt32(ViewState["configID"]);
                }
                return 0;
            }
            set
            {
                ViewState["configID"] = value;
            }
        }

        /// <summary>
        /// The ID of the object the rules belong to; 0 when unset.
        /// </summary>
        public int ObjectID
        {
            get
            {
                if (ViewState["objectID"] != null)
                {
                    return Convert.ToInt32(ViewState["objectID"]);
                }
                return 0;
            }
            set
            {
                ViewState["objectID"] = value;
            }
        }

        /// <summary>
        /// Compared in this class with "G", "U" and "P"; empty when unset. "G" IDs are looked up
        /// through GroupsBLL and "U" IDs through UsersBLL.
        /// </summary>
        public string ObjectType
        {
            get
            {
                if (ViewState["objectType"] != null)
                {
                    return Convert.ToString(ViewState["objectType"]);
                }
                return string.Empty;
            }
            set
            {
                ViewState["objectType"] = value;
            }
        }

        /// <summary>
        /// False when never set.
        /// </summary>
        public bool IsTemplateSetting
        {
            get
            {
                return ViewState["isTemplate"] != null && Convert.ToBoolean(ViewState["isTemplate"]);
            }
            set
            {
                ViewState["isTemplate"] = value;
            }
        }

        /// <summary>
        /// The getter returns a new list that it does not store when none is in ViewState, so a
        /// caller that changes the list must assign it back, as chkSelect_CheckedChanged does.
        /// </summary>
        private List<int> SelectIds
        {
            get
            {
                if (ViewState["SelectIds"] != null)
                {
                    return (List<int>)ViewState["SelectIds"];
                }
                return new List<int>();
            }
            set
            {
                ViewState["SelectIds"] = value;
            }
        }

        /// <summary>
        /// Same rule as SelectIds, for the ticked rows of the picker grid.
        /// </summary>
        private List<int> SelectFilterIds
        {
            get
            {
                if (ViewState["SelectFilterIds"] != null)
                {
                    return (List<int>)ViewState["SelectFilterIds"];
                }
                return new List<int>();
            }
            set
            {
                ViewState["SelectFilterIds"] = value;
            }
        }

        /// <summary>
        /// Write-only; false turns off saving only, and the other controls stay usable.
        /// </summary>
        public bool Edit
        {
            set
            {
                btnSave.Enabled = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                return;
            }

            // GetConfigID fills ix with the fallback config ID used when the object has no file
            // rules of its own.
            int ix = 0;

            if (!IsTemplateSetting)
            {
                ConfigID = ConfigsBLL.GetConfigID(ObjectType, ObjectID, out ix);
            }

            // Fallback when the object has no document rules of its own: the parent config (ix),
            // then for groups and users the nearest group up the tree that has some.
            ConfigFileEntity configFile = ConfigsBLL.GetConfigFileByConfigID(ConfigID);
            if (configFile == null)
            {
                ConfigID = ix;
                configFile = ConfigsBLL.GetConfigFileByConfigID(ConfigID);

                if (configFile == null && ObjectType == "G")
                {
                    configFile = ConfigsBLL.GetNotNullFileConfigEntity(GroupsBLL.GetGroupByID(ObjectID).GroupID);
                }
                if (configFile == null && ObjectType == "U")
                {
                    configFile = ConfigsBLL.GetNotNullFileConfigEntity(UsersBLL.GetUserByID(ObjectID).GroupID);
                }

                // With no document rules anywhere up the chain, every file is allowed without
                // limits.
                if (configFile == null)
                {
                    configFile = new ConfigFileEntity(ConfigID, "A", 0, 0, 0, string.Empty);
                }
                // ConfigID moves to the config the rules were found on, so that the file-type list
                // below is loaded from that same config. When the default entity was built
                // instead, ConfigID stays at ix.
                ix = configFile.ConfigID;
                ConfigID = ix;
                // Ticked because the rules shown come from elsewhere; InheritSetting at the end of
                // the method then locks the fields.
                chkInherit.Checked = true;
            }
            else
            {
                // The object has rules of its own; the config is looked up only to show a
                // template's name.
                ConfigsEntity config = ConfigsBLL.GetConfigByConfigID(ConfigID);
                if (config == null)
                {
                    ConfigID = ix;
                    config = ConfigsBLL.GetConfigByConfigID(ConfigID);
                }
                if (config.IsTemplate == "Y")
                {
                    lblTemplateName.Text = string.Format(Resources.Control.Prop_Template, config.ConfigName);
                }
            }

            // Any value other than "A" shows as deny.
            radioAllow.Checked = configFile.AllowOrDenyAllFile == "A";
            radioDeny.Checked = configFile.AllowOrDenyAllFile != "A";
            // At most two decimals: 12.5 shows as "12.5", 3.456 as "3.46" and 5 as "5".
            txtMaxFileSize.Text = configFile.MaxFileSize.ToString("0.##");
            // No decimals: a stored 10.6 shows as "11".
            txtMaxPages.Text = configFile.MaxPages.ToString("0");
            // Up to three decimals, so 0.125 stays "0.125".
            txtMaxCost.Text = configFile.MaxCost.ToString("0.###");
            txtDenyKeywords.Text = configFile.DenyKeywords;

            gvFileTypes.DataSource = ConfigsBLL.GetConfigFileItemWithFileInfoByConfigID(ConfigID);
            gvFileTypes.DataBind();
            // Kept in ViewState so that adding, deleting and paging work without the database
            // until Save. The handlers cast it back to List<ConfigFileItemWithFileInfo>, so the
            // data source must stay that type.
            ViewState["fileTypes"] = gvFileTypes.DataSource;

            if (ObjectType == "G" && ObjectID > 0 && !IsTemplateSetting)
            {
                GroupsEntity group = GroupsBLL.GetGroupByID(ObjectID);
                if (group == null)
                {
                    // An unknown group gets no inherit box.
                    chkInherit.Visible = false;
                }
                else
                {
                    // A department inherits only in multiple-group mode and when it has a parent.
                    chkInherit.Visible = OptionBLL.EnableMultipleGroup() && group.Uda01 != "0";
                }
            }
            else
            {
                // Printers and users can inherit; every other type, and any template, cannot.
                chkInherit.Visible = (ObjectType == "P" ||
                        ObjectType == "U") && !IsTemplateSetting;
            }
            // Applies the lock once chkInherit has been set above.
            InheritSetting();
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            pnlFileTypes.Visible = true;
            // Fills the picker with the current filter text, as if Search were pressed.
            btnSearch_Click(null, null);
            Page.Form.DefaultFocus = txtFileTypeName.ClientID;
        }

        protected void btnClose_Click(object sender, ImageClickEventArgs e)
        {
            pnlFileTypes.Visible = false;
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            // Removes the ticked types only from the ViewState list; the database changes only on
            // Save.
            List<ConfigFileItemWithFileInfo> ls = (List<ConfigFileItemWithFileInfo>)ViewState["fileTypes"];
            List<int> fileTypeIDs = SelectIds;
            gvFileTypes.DataSource = ls.Where(q => !fileTypeIDs.Contains(q.FileTypeID)).ToList();
            gvFileTypes.DataBind();
            ViewState["fileTypes"] = gvFileTypes.DataSource;

            // The removed rows are gone, so their IDs leave the selection too.
            SelectIds = new List<int>();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            decimal maxFileSize, maxPages, maxCost;
            // Parsing follows the current culture. An empty, unparsable or negative entry is
            // refused, while 0 passes and means no limit.
            if (!decimal.TryParse(txtMaxFileSize.Text.Trim(), out maxFileSize) || maxFileSize < 0
                || !decimal.TryParse(txtMaxPages.Text.Trim(), out maxPages) || maxPages < 0
                || !decimal.TryParse(txtMaxCost.Text.Trim(), out maxCost) || maxCost < 0)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "warning", string.Format("alert('{0}');", Resources.Common.Msg_Warning_TextFormatWrong), true);
                return;
            }

            ConfigFileEntity configFile = new ConfigFileEntity()
            {
                AllowOrDenyAllFile = radioAllow.Checked ? "A" : "D",
                MaxFileSize = maxFileSize,
                MaxPages = maxPages,
                MaxCost = maxCost,
                DenyKeywords = txtDenyKeywords.Text.Trim(),
                ConfigID = ConfigID
            };

            List<ConfigFileItemWithFileInfo> ls = (List<ConfigFileItemWithFileInfo>)ViewState["fileTypes"];

            // Sends the file-type list as edited since the last load, together with the inherit
            // flag.
            ConfigsBLL.SaveConfigFile(configFile, ls, ObjectType, ObjectID, chkInherit.Checked, IsTemplateSetting);

            // Adds the success flag only once: "?id=3" becomes "?id=3&result=success", and a
            // second save leaves it unchanged. The flag is joined with "&", so the URL is expected
            // to carry a query already.
            Response.Redirect(Request.Url.PathAndQuery + (Request.Url.Query.Contains("&result=success") ? "" : "&result=success"));
        }

        /// <summary>
        /// Lists the file types not yet in the list whose name contains the text.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // The picker grid is rebound here, so its earlier ticks no longer apply.
            SelectFilterIds = new List<int>();

            List<ConfigFileItemWithFileInfo> fileTypes = (List<ConfigFileItemWithFileInfo>)ViewState["fileTypes"];
            // Passes the IDs already listed so that the search leaves them out.
            gvFilterFileTypes.DataSource = OptionBLL.GetFileTypesByFilter(fileTypes.Select(q => q.FileTypeID).ToList(), txtFileTypeName.Text.Trim());
            gvFilterFileTypes.DataBind();

            Page.Form.DefaultFocus = txtFileTypeName.ClientID;
        }

        protected void btnAddFileType_Click(object sender, EventArgs e)
        {
            List<ConfigFileItemWithFileInfo> fileTypes = (List<ConfigFileItemWithFileInfo>)ViewState["fileTypes"];
            List<int> currentIDs = fileTypes.Select(q => q.FileTypeID).ToList();

            foreach (FileTypesEntity fileType in OptionBLL.GetFileTypesByFileTypeIDs(SelectFilterIds))
            {
                // Guards against listing a type twice.
                if (!currentIDs.Contains(fileType.FileTypeID))
                {
                    // The new row takes the current ConfigID, the config being edited.
                    fileTypes.Add(new ConfigFileItemWithFileInfo
                    {
                        ConfigID = ConfigID,
                        FileTypeID = fileType.FileTypeID,
                        FileTypeSuffix = fileType.FileTypeSuffix,
                        FileTypeName = fileType.FileTypeName,
                        FileTypeDesc = fileType.FileTypeDesc,
                        FileTypeIcon = fileType.FileTypeIcon
                    });
                }
            }

            gvFileTypes.DataSource = fileTypes;
            gvFileTypes.DataBind();
            ViewState["fileTypes"] = gvFileTypes.DataSource;

            // Closes the picker; SelectFilterIds is cleared the next time Search runs.
            pnlFileTypes.Visible = false;
        }

        protected void gvFileTypes_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvFileTypes.PageIndex = e.NewPageIndex;
            // Rebinds from the ViewState list, so unsaved additions and deletions stay across
            // pages.
            gvFileTypes.DataSource = ViewState["fileTypes"];
            gvFileTypes.DataBind();
        }

        protected void chkInherit_CheckedChanged(object sender, EventArgs e)
        {
            InheritSetting();
        }

        private void InheritSetting()
        {
            // chkInherit and btnSave are left enabled, so inherit can be switched off again and
            // Save works either way.
            btnAdd.Enabled = btnDelete.Enabled = radioAllow.Enabled = radioDeny.Enabled
                = txtMaxFileSize.Enabled = txtMaxPages.Enabled = txtMaxCost.Enabled = txtDenyKeywords.Enabled = !chkInherit.Checked;
        }

        protected void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Only rows on the grid's current page change; ticks on other pages stay in SelectIds.
            SelectIds = CheckRows(gvFileTypes, ((CheckBox)sender).Checked, SelectIds);
        }

        protected void chkFilterAll_CheckedChanged(object sender, EventArgs e)
        {
            SelectFilterIds = CheckRows(gvFilterFileTypes, ((CheckBox)sender).Checked, SelectFilterIds);
        }

        /// <summary>
        /// Ticks or clears every row's box on the grid's page and adds or removes their file type
        /// IDs.
        /// </summary>
        private static List<int> CheckRows(GridView grid, bool isChecked, List<int> fileTypeIDs)
        {
            foreach (GridViewRow row in grid.Rows)
            {
                CheckBox chk = (CheckBox)row.Cells[0].FindControl("chkSelect");
                chk.Checked = isChecked;
                SelectFileType(chk, fileTypeIDs);
            }
            // Changes the given list and returns it, so the caller can store it in ViewState even
            // when the getter had made it fresh.
            return fileTypeIDs;
        }

        protected void chkSelect_CheckedChanged(object sender, EventArgs e)
        {
            List<int> fileTypeIDs = SelectIds;
            SelectFileType((CheckBox)sender, fileTypeIDs);
            SelectIds = fileTypeIDs;
        }

        protected void chkFilterSelect_CheckedChanged(object sender, EventArgs e)
        {
            List<int> fileTypeIDs = SelectFilterIds;
            SelectFileType((CheckBox)sender, fileTypeIDs);
            SelectFilterIds = fileTypeIDs;
        }

        /// <summary>
        /// Adds or removes the file type ID held in the row's lblFileTypeID, as the box is ticked
        /// or not.
        /// </summary>
        private static void SelectFileType(CheckBox chk, List<int> fileTypeIDs)
        {
            // FindControl searches within the row, so the label can sit in any cell of it.
            Label lb = chk.Parent.FindControl("lblFileTypeID") as Label;
            int fileTypeId;
            // A label whose text is not a number leaves the list unchanged.
            if (int.TryParse(lb.Text, out fileTypeId))
            {
                if (chk.Checked && !fileTypeIDs.Contains(fileTypeId))
                {
                    fileTypeIDs.Add(fileTypeId);
                }
                else if (!chk.Checked)
                {
                    // Removing an ID that is not in the list does nothing.
                    fileTypeIDs.Remove(fileTypeId);
                }
            }
        }

        protected void gvFileTypes_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ConfigFileItemWithFileInfo fileType = e.Row.DataItem as ConfigFileItemWithFileInfo;
                CheckBox chk = (CheckBox)e.Row.Cells[0].FindControl("chkSelect");
                // Restores the ticks from SelectIds each time the grid rebinds, for example after
                // paging back to a page.
                chk.Checked = SelectIds.Contains(fileType.FileTypeID);
            }
        }
    }
}
