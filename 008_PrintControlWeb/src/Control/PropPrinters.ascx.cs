/*
 * Lets a page view and edit which printers a configuration allows or denies, for a group, user or
 * other object type, or for a template. On first load Page_Load resolves the configuration ID,
 * falling back to an inherited configuration when the object has no printer settings of its own.
 * It then fills the allow/deny radios, the assigned-printer grid and the server filter. The
 * working printer list lives in ViewState["printers"] and the add panel's candidates live in
 * ViewState["allPrinters"]. Add, delete and paging handlers edit only these copies, with checkbox
 * selections tracked as printer ID lists, and nothing is stored until btnSave_Click passes the
 * list to ConfigsBLL.SaveConfigPrinter.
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
    public partial class PropPrinters : System.Web.UI.UserControl
    {
        /// <summary>
        /// Kept in ViewState so the resolved configuration survives postbacks, and reads 0 until
        /// set. In template mode Page_Load uses whatever value is already set; otherwise Page_Load
        /// replaces it.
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
        /// Reads 0 when never set, so group and user lookups in Page_Load then run against ID 0.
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
        /// Compared against "G", "U" and "P" in Page_Load; reads empty when unset, which matches
        /// none of them.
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
        /// False unless explicitly set to true. When true, Page_Load skips resolving ConfigID from
        /// the object and the inherit checkbox stays hidden.
        /// </summary>
        public bool IsTemplateSetting
        {
            get
            {
                return ViewState["isTemplate"] != null && Convert.ToBoolean(ViewState["isTemplate"]);
            }
            set {
                ViewState["isTemplate"] = value;
            }
        }

        /// <summary>
        /// IDs of printers ticked in the assigned grid, across all pages. When unset the getter
        /// returns a new list that is not stored, so every handler that changes it must assign it
        /// back, as each one here does at its end.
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
        /// Same pattern as SelectIds, but for the candidate grid in the add panel; btnSearch_Click
        /// clears it each time the candidates are rebuilt.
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
        /// Write-only switch for the save button. InheritSetting does not touch it, so it stays
        /// independent of the inherit checkbox.
        /// </summary>
        public bool Edit
        {
            set
            {
                btnSave.Enabled = value;
            }
        }

        /// <summary>
        /// Setup runs only on the first request; postbacks rely on ViewState for the IDs and
        /// printer lists.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                return;
            }

            // Secondary configuration ID from GetConfigID, used as the fallback below; in template
            // mode it stays 0.
            int ix = 0;

            if (!IsTemplateSetting)
            {
                ConfigID = ConfigsBLL.GetConfigID(ObjectType, ObjectID, out ix);
            }

            ConfigPrinterEntity configPrinter = ConfigsBLL.GetConfigPrinterByConfigID(ConfigID);
            // No printer settings under the resolved ID, so the code tries the fallback ID. For a
            // group or user it then asks GetNotNullPrinterConfigEntity using the group ID, and it
            // marks the page as inheriting. Example: user 7 resolves to config 12 with no printer
            // row and ix gives none either, so the group's config, say 3, becomes ConfigID and the
            // inherit box is checked.
            if (configPrinter == null)
            {
                ConfigID = ix;
                configPrinter = ConfigsBLL.GetConfigPrinterByConfigID(ConfigID);

                if (configPrinter == null && ObjectType == "G")
                {
                    configPrinter = ConfigsBLL.GetNotNullPrinterConfigEntity(GroupsBLL.GetGroupByID(ObjectID).GroupID);
                }
                if (configPrinter == null && ObjectType == "U")
                {
                    configPrinter = ConfigsBLL.GetNotNullPrinterConfigEntity(UsersBLL.GetUserByID(ObjectID).GroupID);
                }

                // ConfigID now points at the configuration whose settings are displayed, so the
                // grid below lists the inherited printers.
                ix = configPrinter.ConfigID;
                ConfigID = ix;
                chkInherit.Checked = true;
            }
            else
            {
                // Own settings were found. The configuration row is loaded only to label a
                // template, retrying with the fallback ID if the first lookup returns null.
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

            // Any value other than "A" counts as deny, so exactly one radio ends up checked.
            radioAllow.Checked = configPrinter.AllowOrDenyAllPrinter == "A";
            radioDeny.Checked = configPrinter.AllowOrDenyAllPrinter != "A";

            gvPrinters.DataSource = ConfigsBLL.GetConfigPrinterItemsByConfigID(ConfigID);
            gvPrinters.DataBind();
            // Working copy of the assigned printers; later handlers edit this list instead of
            // querying again.
            ViewState["printers"] = gvPrinters.DataSource;

            ddlServers.DataTextField = "ServerName";
            ddlServers.DataValueField = "ServerID";
            ddlServers.DataSource = ServersBLL.GetServers();
            ddlServers.DataBind();

            // Blank first item means no server filter; btnSearch_Click treats an empty
            // SelectedValue as matching every server.
            ddlServers.Items.Insert(0, new ListItem("", ""));

            // For a group, the inherit checkbox shows only when multiple groups are enabled and
            // the group's Uda01 is not "0"; a missing group hides it.
            if (ObjectType == "G" && ObjectID > 0 && !IsTemplateSetting)
            {
                GroupsEntity group = GroupsBLL.GetGroupByID(ObjectID);
                if (group == null)
                {
                    chkInherit.Visible = false;
                }
                else
                {
                    bool isMultiple = OptionBLL.EnableMultipleGroup();
                    string groupType = GroupsBLL.GetGroupByID(ObjectID).Uda01;
                    if (isMultiple)
                    {
                        if (groupType == "0")
                        {
                            chkInherit.Visible = false;
                        }
                        else
                            chkInherit.Visible = true;
                    }
                    else
                        chkInherit.Visible = false;
                }
            }
            else
            {
                // Other object types show the checkbox only for "P" or "U" outside template mode.
                chkInherit.Visible = (ObjectType == "P" ||
                        ObjectType == "U") && !IsTemplateSetting;
            }
            // Applies the checkbox state decided above, disabling editing controls when
            // inheriting.
            InheritSetting();
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Runs a search with the current filter so the candidate grid reflects the latest
            // assigned list.
            pnlPrinters.Visible = true;
            btnSearch_Click(null, null);
            Page.Form.DefaultFocus = txtPrinterName.ClientID;
        }

        protected void btnClose_Click(object sender, ImageClickEventArgs e)
        {
            pnlPrinters.Visible = false;
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            // Drops every printer whose ID is in SelectIds. For example, list 1,2,3 with 2
            // selected leaves 1,3. The selection is then cleared because those IDs are gone.
            List<PrinterWithServerInfo> ls = (List<PrinterWithServerInfo>)ViewState["printers"];
            List<int> printerIDs = SelectIds;
            var result = ls.Where(q =>
            {
                return !printerIDs.Contains(q.PrinterID);
            });
            gvPrinters.DataSource = result.ToList();
            gvPrinters.DataBind();
            ViewState["printers"] = gvPrinters.DataSource;

            SelectIds = new List<int>();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Allow maps to "A" and deny to "D". The inherit flag and template mode are passed to
            // SaveConfigPrinter along with the ViewState list.
            ConfigPrinterEntity configPrinter = new ConfigPrinterEntity()
            {
                AllowOrDenyAllPrinter = radioAllow.Checked ? "A" : "D",
                ConfigID = ConfigID
            };

            List<PrinterWithServerInfo> ls = (List<PrinterWithServerInfo>)ViewState["printers"];

            ConfigsBLL.SaveConfigPrinter(configPrinter, ls, ObjectType, ObjectID, chkInherit.Checked, IsTemplateSetting);

            // Reloads the page with a success flag; the Contains check keeps repeated saves from
            // appending the flag again.
            Response.Redirect(Request.Url.PathAndQuery + (Request.Url.Query.Contains("&result=success") ? "" : "&result=success"));
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Old candidate ticks refer to the previous result, so they are reset.
            SelectFilterIds = new List<int>();

            List<PrinterWithServerInfo> printers = (List<PrinterWithServerInfo>)ViewState["printers"];
            List<int> printerIDs = printers.Select(q =>
            {
                return q.PrinterID;
            }).ToList<int>();

            List<PrinterWithServerInfo> allPrinters = PrintersBLL.GetPrintersWithServer();
            // Keeps printers whose name contains the typed text ignoring case (empty text matches
            // all), on the chosen server if any, and not already assigned.
            var result = allPrinters.Where(printer =>
            {
                return printer.PrinterName.ToLower().Contains(txtPrinterName.Text.Trim().ToLower());
            }).Where(printer =>
            {
                return ddlServers.SelectedValue == string.Empty || printer.ServerID == int.Parse(ddlServers.SelectedValue);
            }).Where(q =>
            {
                return !printerIDs.Contains(q.PrinterID);
            });
            gvFilterPrinters.DataSource = result.ToList();
            gvFilterPrinters.DataBind();
            // Stored for paging and for btnAddPrinter_Click, which picks from this list.
            ViewState["allPrinters"] = gvFilterPrinters.DataSource;

            Page.Form.DefaultFocus = txtPrinterName.ClientID;
        }

        protected void btnAddPrinter_Click(object sender, EventArgs e)
        {
            List<int> printerIDs = SelectFilterIds;
            List<PrinterWithServerInfo> allPrinters = (List<PrinterWithServerInfo>)ViewState["allPrinters"];
            List<PrinterWithServerInfo> printers = (List<PrinterWithServerInfo>)ViewState["printers"];

            // Takes the ticked candidates and appends each one not already assigned, so adding the
            // same printer twice keeps a single entry.
            List<PrinterWithServerInfo> printerLst = allPrinters.Where(printer =>
            {
                return printerIDs.Contains(printer.PrinterID);
            }).ToList();
            foreach (PrinterWithServerInfo printer in printerLst)
            {
                if (!printers.Select(q =>
                    {
                        return q.PrinterID;
                    }).ToList<int>().Contains(printer.PrinterID))
                {
                    printers.Add(printer);
                }
            }

            // The list read from ViewState was modified in place and is written back as the new
            // working copy.
            gvPrinters.DataSource = printers;
            gvPrinters.DataBind();
            ViewState["printers"] = gvPrinters.DataSource;

            pnlPrinters.Visible = false;
        }

        protected void gvPrinters_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvPrinters.PageIndex = e.NewPageIndex;
            // Rebinds from the ViewState copy because the grid keeps no data source between
            // requests.
            gvPrinters.DataSource = ViewState["printers"];
            gvPrinters.DataBind();
        }

        protected void gvFilterPrinters_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvFilterPrinters.PageIndex = e.NewPageIndex;
            // Same rebind for the candidate grid, from the list saved by the last search.
            gvFilterPrinters.DataSource = ViewState["allPrinters"];
            gvFilterPrinters.DataBind();
        }

        protected void chkInherit_CheckedChanged(object sender, EventArgs e)
        {
            InheritSetting();
        }

        /// <summary>
        /// Inheriting disables add, delete and the allow/deny radios; unticking re-enables them.
        /// </summary>
        private void InheritSetting()
        {
            if (chkInherit.Checked)
            {
                btnAdd.Enabled = btnDelete.Enabled = radioAllow.Enabled = radioDeny.Enabled = false;
            }
            else
            {
                btnAdd.Enabled = btnDelete.Enabled = radioAllow.Enabled = radioDeny.Enabled = true;
            }
        }

        /// <summary>
        /// Header checkbox ticks or unticks only the rows on the current grid page and adds or
        /// removes their IDs in SelectIds. Selections on other pages are kept.
        /// </summary>
        protected void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkSelectAll = (CheckBox)sender;
            bool isChecked = chkSelectAll.Checked;
            List<int> printerIDs = SelectIds;

            foreach (GridViewRow row in gvPrinters.Rows)
            {
                CheckBox chk = (CheckBox)row.Cells[0].FindControl("chkSelect");
                chk.Checked = chkSelectAll.Checked;
                // The printer ID is read from the row's lblPrinterID label; rows where it does not
                // parse as an integer are skipped.
                Label lb = (chk.Parent.FindControl("lblPrinterID") as Label);
                int printerId = 0;
                if (int.TryParse(lb.Text, out printerId))
                {
                    if (isChecked)
                    {
                        if (!printerIDs.Contains(printerId))
                        {
                            printerIDs.Add(printerId);
                        }
                    }
                    else
                    {
                        if (printerIDs.Contains(printerId))
                        {
                            printerIDs.Remove(printerId);
                        }
                    }
                }
            }

            SelectIds = printerIDs;
        }

        /// <summary>
        /// Same as chkAll_CheckedChanged, but for the candidate grid and SelectFilterIds.
        /// </summary>
        protected void chkFilterAll_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkSelectAll = (CheckBox)sender;
            bool isChecked = chkSelectAll.Checked;
            List<int> printerIDs = SelectFilterIds;

            foreach (GridViewRow row in gvFilterPrinters.Rows)
            {
                CheckBox chk = (CheckBox)row.Cells[0].FindControl("chkSelect");
                chk.Checked = isChecked;
                Label lb = (chk.Parent.FindControl("lblPrinterID") as Label);
                int printerId = 0;
                if (int.TryParse(lb.Text, out printerId))
                {
                    if (isChecked)
                    {
                        if (!printerIDs.Contains(printerId))
                        {
                            printerIDs.Add(printerId);
                        }
                    }
                    else
                    {
                        if (printerIDs.Contains(printerId))
                        {
                            printerIDs.Remove(printerId);
                        }
                    }
                }
            }

            SelectFilterIds = printerIDs;
        }

        /// <summary>
        /// A single row tick adds or removes that row's printer ID; the Contains checks keep the
        /// list free of duplicates.
        /// </summary>
        protected void chkSelect_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            Label lb = (chk.Parent.FindControl("lblPrinterID") as Label);
            int printerId = 0;
            List<int> printerIDs = SelectIds;
            if (int.TryParse(lb.Text, out printerId))
            {
                if (chk.Checked)
                {
                    if (!printerIDs.Contains(printerId))
                    {
                        printerIDs.Add(printerId);
                    }
                }
                else
                {
                    if (printerIDs.Contains(printerId))
                    {
                        printerIDs.Remove(printerId);
                    }
                }
            }
            SelectIds = printerIDs;
        }

        /// <summary>
        /// Candidate-grid counterpart of chkSelect_CheckedChanged, writing to SelectFilterIds.
        /// </summary>
        protected void chkFilterSelect_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            Label lb = (chk.Parent.FindControl("lblPrinterID") as Label);
            int printerId = 0;
            List<int> printerIDs = SelectFilterIds;
            if (int.TryParse(lb.Text, out printerId))
            {
                if (chk.Checked)
                {
                    if (!printerIDs.Contains(printerId))
                    {
                        printerIDs.Add(printerId);
                    }
                }
                else
                {
                    if (printerIDs.Contains(printerId))
                    {
                        printerIDs.Remove(printerId);
                    }
                }
            }
            SelectFilterIds = printerIDs;
        }

        /// <summary>
        /// Restores each row's tick from SelectIds on every bind, which keeps selections across
        /// paging and rebinding.
        /// </summary>
        protected void gvPrinters_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                PrinterWithServerInfo printer = e.Row.DataItem as PrinterWithServerInfo;
                CheckBox chk = (CheckBox)e.Row.Cells[0].FindControl("chkSelect");
                chk.Checked = SelectIds.Contains(printer.PrinterID);
            }
        }

        /// <summary>
        /// Restores candidate ticks from SelectFilterIds in the same way.
        /// </summary>
        protected void gvFilterPrinters_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                PrinterWithServerInfo printer = e.Row.DataItem as PrinterWithServerInfo;
                CheckBox chk = (CheckBox)e.Row.Cells[0].FindControl("chkSelect");
                chk.Checked = SelectFilterIds.Contains(printer.PrinterID);
            }
        }
    }
}
