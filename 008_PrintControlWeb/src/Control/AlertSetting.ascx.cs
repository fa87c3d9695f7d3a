/*
 * Lets an administrator view and change alert settings: four drop-down choices, plus alert codes
 * selected in two grids. On the first request, Page_Load copies the stored settings into the
 * drop-downs. FillAlertList then builds a table of alert codes with localized names and seeds
 * WarningSelectIds from codes whose IsAlerted flag is "Y". The RowDataBound handlers tick each
 * row's checkbox from the matching ViewState list, and the checkbox handlers add or remove codes
 * as the user clicks, so selections survive paging. btnSave_Click writes the drop-downs and a Y/N
 * flag per alert code, then reloads the page.
 */
using System;
using System.Collections.Generic;
using System.Data;

using PrintControl.Business;
using PrintControl.Common;
using PrintControl.Entity;

namespace PrintControl.Web.Control
{
    public partial class AlertSetting : System.Web.UI.UserControl
    {
        /// <summary>
        /// Alert codes ticked in the GridViewEmptyDataTest grid, kept in ViewState across
        /// postbacks. When nothing is stored yet, the getter returns a new list that is not
        /// attached to ViewState. Callers therefore always assign the edited list back through the
        /// setter, or their additions would be lost.
        /// </summary>
        private List<int> WarningSelectIds
        {
            get
            {
                if (ViewState["WarningSelectIds"] != null)
                {
                    return (List<int>)ViewState["WarningSelectIds"];
                }
                return new List<int>();
            }
            set
            {
                ViewState["WarningSelectIds"] = value;
            }
        }

        /// <summary>
        /// Alert codes ticked in GridView1, stored the same way as WarningSelectIds. In this code
        /// it is filled only by the chkAllAlert and chkAlert handlers, never from saved data.
        /// </summary>
        private List<int> CriticalSelectIds
        {
            get
            {
                if (ViewState["CriticalSelectIds"] != null)
                {
                    return (List<int>)ViewState["CriticalSelectIds"];
                }
                return new List<int>();
            }
            set
            {
                ViewState["CriticalSelectIds"] = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Stored settings are read only on the first request, so postbacks keep the user's
            // unsaved drop-down choices and grid selections.
            if (IsPostBack)
            {
                return;
            }

            AlertSettingEntity alertSettingEntity = AlertSettingBLL.GetAlertSettingEntity();

            // Stored values are used as item positions: for example, GetDataDuration 2 selects the
            // third item. The item order in each drop-down must match the stored numbers, because
            // btnSave_Click writes SelectedIndex back the same way.
            ddlAlertDuration.SelectedIndex = alertSettingEntity.GetDataDuration;
            ddlAlertType.SelectedIndex = alertSettingEntity.DeliverAlertType;
            ddlReportDuration.SelectedIndex = alertSettingEntity.DeliverReportDuration;
            ddlReportType.SelectedIndex = alertSettingEntity.DeliverReportType;

            FillAlertList();
        }

        /// <summary>
        /// Builds a two-column DataTable with one row per alert type: the alert code in temple_id
        /// and a localized name in alert_name1. It binds the table to GridViewEmptyDataTest, which
        /// raises GridViewEmptyDataTest_RowDataBound for each row. Called on first load and on
        /// every page change.
        /// </summary>
        private void FillAlertList()
        {
            List<AlertTypeListEntity> alerts = AlertTypeListBLL.GetAlertTypeList();

            DataTable dt = new DataTable();
            dt.Columns.Add("temple_id");
            dt.Columns.Add("alert_name1");

            PrinterInforHelper printerInfo = new PrinterInforHelper();
            foreach (AlertTypeListEntity q in alerts)
            {
                DataRow dr = dt.NewRow();
                dr["temple_id"] = q.AlertCode.ToString();
                string content = printerInfo.codeContent[q.AlertCode];

                // The display name comes from the PrinterStatusMonitor global resources under the
                // key "WarnMsg_" plus the code's codeContent entry. That key has to exist, because
                // the result is converted with ToString.
                dr["alert_name1"] = GetGlobalResourceObject("PrinterStatusMonitor", "WarnMsg_" + printerInfo.codeContent[q.AlertCode]).ToString();

                // The selection list is rebuilt from each alert's IsAlerted flag only on the first
                // request; during paging postbacks the user's clicks in WarningSelectIds are left
                // alone. A code flagged "Y" is added once, and any other flag removes it.
                if (!IsPostBack)
                {
                    //把已选的值（int）放到list中
                    int alertCode = 0;
                    List<int> alertCodeList = WarningSelectIds;
                    if (int.TryParse(q.AlertCode.ToString(), out alertCode))
                    {
                        if (q.IsAlerted == "Y")
                        {
                            if (!alertCodeList.Contains(alertCode))
                            {
                                alertCodeList.Add(alertCode);
                            }
                        }
                        else
                        {
                            alertCodeList.Remove(alertCode);
                        }
                    }
                    WarningSelectIds = alertCodeList;
                }

                dt.Rows.Add(dr);

            }

            GridViewEmptyDataTest.DataSource = dt;
            GridViewEmptyDataTest.DataBind();
        }

        /// <summary>
        /// Paging rebinds the whole table, and GridViewEmptyDataTest_RowDataBound ticks the new
        /// page's checkboxes from WarningSelectIds, so selections made on other pages persist.
        /// </summary>
        protected void GridViewEmptyDataTest_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
        {
            GridViewEmptyDataTest.PageIndex = e.NewPageIndex;
            FillAlertList();
        }
        protected void GridView1_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
        {
            GridView1.PageIndex = e.NewPageIndex;
            FillAlertList();
        }
        /// <summary>
        /// In each data row, cell 0 holds the alert code text and cell 2 the chkSelect1 checkbox,
        /// which is ticked when the code is in CriticalSelectIds. int.Parse requires the cell text
        /// to be a number. The code is also copied into lblAlertCode2 next to the checkbox, where
        /// chkAlert_CheckedChanged reads it.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {

                string id = e.Row.Cells[0].Text.Trim();

                System.Web.UI.WebControls.CheckBox chkSelect = (System.Web.UI.WebControls.CheckBox)e.Row.Cells[2].FindControl("chkSelect1");
                chkSelect.Checked = CriticalSelectIds.Contains(int.Parse(id));
                System.Web.UI.WebControls.Label lblalert = chkSelect.Parent.FindControl("lblAlertCode2") as System.Web.UI.WebControls.Label;
                lblalert.Text = id;
            }
        }

        /// <summary>
        /// Works like GridView1_RowDataBound but checks WarningSelectIds, and copies the code into
        /// lblwarning for chkWarning_CheckedChanged.
        /// </summary>
        protected void GridViewEmptyDataTest_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
            {
                string id = e.Row.Cells[0].Text.Trim();
                System.Web.UI.WebControls.CheckBox chkSelect = (System.Web.UI.WebControls.CheckBox)e.Row.Cells[2].FindControl("chkSelect1");
                chkSelect.Checked = WarningSelectIds.Contains(int.Parse(id));
                System.Web.UI.WebControls.Label lblalert = chkSelect.Parent.FindControl("lblwarning") as System.Web.UI.WebControls.Label;
                lblalert.Text = id;
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The four drop-down positions are saved first. Then each alert type from the data
            // layer is saved as "Y" when its code is selected in either grid's list, and "N"
            // otherwise. For example, code 5 ticked only in GridView1 is still saved as "Y".
            AlertSettingBLL.SaveAlertSetting(ddlAlertDuration.SelectedIndex, ddlAlertType.SelectedIndex, ddlReportDuration.SelectedIndex, ddlReportType.SelectedIndex);
            List<AlertTypeListEntity> alerts = AlertTypeListBLL.GetAlertTypeList();
            foreach (AlertTypeListEntity q in alerts)
            {
                int alertCode = q.AlertCode;
                if (WarningSelectIds.Contains(alertCode) || CriticalSelectIds.Contains(alertCode))
                {
                    AlertTypeListBLL.SaveAlertTypeListEntity(alertCode, "Y");
                }
                else
                {
                    AlertTypeListBLL.SaveAlertTypeListEntity(alertCode, "N");
                }
            }
            // The startup script shows the success message and then reloads the current URL as a
            // fresh GET, so Page_Load runs as a first request and repopulates everything from the
            // saved data.
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "success", string.Format("alert('{0}');window.location.href=document.URL;",
                    Resources.Common.Msg_Save_Success), true);
        }
        protected void GridViewEmptyDataTest_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Applies the header checkbox to every row currently rendered in GridViewEmptyDataTest.
        /// GridView.Rows holds only the visible page, so codes on other pages stay as they were. If
        /// a row's code cell does not parse as a number, its checkbox still changes but the list
        /// does not.
        /// </summary>
        protected void chkAllWarning_CheckedChanged(object sender, System.EventArgs e)
        {
            System.Web.UI.WebControls.CheckBox chkAll = (System.Web.UI.WebControls.CheckBox)sender;
            bool check = chkAll.Checked;
            List<int> alertCodeList = WarningSelectIds;
            foreach (System.Web.UI.WebControls.GridViewRow row in GridViewEmptyDataTest.Rows)
            {

                System.Web.UI.WebControls.CheckBox chkSelect = (System.Web.UI.WebControls.CheckBox)row.Cells[2].FindControl("chkSelect1");
                chkSelect.Checked = chkAll.Checked;
                string alertCodeStr = row.Cells[0].Text.Trim();
                int alertCode = 0;
                if (int.TryParse(alertCodeStr, out alertCode))
                {
                    if (check)
                    {
                        if (!alertCodeList.Contains(alertCode))
                        {
                            alertCodeList.Add(alertCode);
                        }
                    }
                    else
                    {
                        if (alertCodeList.Contains(alertCode))
                        {
                            alertCodeList.Remove(alertCode);
                        }
                    }
                }

            }
            // Written back so that a list created by the getter gets stored in ViewState.
            WarningSelectIds = alertCodeList;
        }

        /// <summary>
        /// Handles one row's warning checkbox. The sibling lblwarning label, filled in
        /// GridViewEmptyDataTest_RowDataBound, supplies the alert code. The code is added to
        /// WarningSelectIds (at most once) when ticked and removed when cleared.
        /// </summary>
        protected void chkWarning_CheckedChanged(object sender, System.EventArgs e)
        {
            System.Web.UI.WebControls.CheckBox chkSingle = (System.Web.UI.WebControls.CheckBox)sender;
            System.Web.UI.WebControls.Label lblalert = chkSingle.Parent.FindControl("lblwarning") as System.Web.UI.WebControls.Label;

            List<int> alertCodeList = WarningSelectIds;
            string alertCodeStr = lblalert.Text.Trim();
            int alertCode = 0;
            if (int.TryParse(alertCodeStr, out alertCode))
            {
                if (chkSingle.Checked)
                {
                    if (!alertCodeList.Contains(alertCode))
                    {
                        alertCodeList.Add(alertCode);
                    }
                }
                else
                {
                    if (alertCodeList.Contains(alertCode))
                    {
                        alertCodeList.Remove(alertCode);
                    }
                }
            }
            WarningSelectIds = alertCodeList;

        }

        /// <summary>
        /// Works like chkAllWarning_CheckedChanged, but over the rows of GridView1 and
        /// CriticalSelectIds.
        /// </summary>
        protected void chkAllAlert_CheckedChanged(object sender, EventArgs e)
        {
            System.Web.UI.WebControls.CheckBox chkAll = (System.Web.UI.WebControls.CheckBox)sender;
            bool check = chkAll.Checked;
            List<int> alertCodeList = CriticalSelectIds;
            foreach (System.Web.UI.WebControls.GridViewRow row in GridView1.Rows)
            {

                System.Web.UI.WebControls.CheckBox chkSelect = (System.Web.UI.WebControls.CheckBox)row.Cells[2].FindControl("chkSelect1");
                chkSelect.Checked = chkAll.Checked;
                string alertCodeStr = row.Cells[0].Text.Trim();
                int alertCode = 0;
                if (int.TryParse(alertCodeStr, out alertCode))
                {
                    if (check)
                    {
                        if (!alertCodeList.Contains(alertCode))
                        {
                            alertCodeList.Add(alertCode);
                        }
                    }
                    else
                    {
                        if (alertCodeList.Contains(alertCode))
                        {
                            alertCodeList.Remove(alertCode);
                        }
                    }
                }

            }
            CriticalSelectIds = alertCodeList;
        }
        /// <summary>
        /// Works like chkWarning_CheckedChanged, but reads the code from lblAlertCode2 and updates
        /// CriticalSelectIds.
        /// </summary>
        protected void chkAlert_CheckedChanged(object sender, EventArgs e)
        {
            System.Web.UI.WebControls.CheckBox chkSingle = (System.Web.UI.WebControls.CheckBox)sender;
            System.Web.UI.WebControls.Label lblalert = chkSingle.Parent.FindControl("lblAlertCode2") as System.Web.UI.WebControls.Label;

            List<int> alertCodeList = CriticalSelectIds;
            string alertCodeStr = lblalert.Text.Trim();
            int alertCode = 0;
            if (int.TryParse(alertCodeStr, out alertCode))
            {
                if (chkSingle.Checked)
                {
                    if (!alertCodeList.Contains(alertCode))
                    {
                        alertCodeList.Add(alertCode);
                    }
                }
                else
                {
                    if (alertCodeList.Contains(alertCode))
                    {
                        alertCodeList.Remove(alertCode);
                    }
                }
            }
            CriticalSelectIds = alertCodeList;
        }
    }
}
