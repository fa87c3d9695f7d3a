/*
 * Builds a cross-tab print report page. Rows are either groups or users, columns are the periods
 * (days, weeks, months, quarters or years) in the chosen date range, and a final column holds each
 * row's sum. Page_PreInit and Page_Load choose the master page or send the request to the older
 * report page, then on first load fill in default dates and build a report at once. CreateReport
 * turns the filter controls into Param entries and sort fields, calls
 * ReportBLL.GetCrossReportSummary once per selected group key or once for users, and puts each
 * returned value in the column whose number matches its period. A totals row is accumulated
 * alongside, the table is sorted by the sum column and bound to gvData, and gvData's RowDataBound
 * handler formats cost cells.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

using PrintControl.Web.Common;
using PrintControl.Common.DataStructure;

using PrintControl.Entity;
using PrintControl.Business;

using PrintControl.Web.Control;
using AjaxControlToolkit;

namespace PrintControl.Web.Report
{
    public partial class CrossTabReport : PrintControl.Web.Common.BasePage
    {
        /// <summary>
        /// MasterPageFile can only be set at or before PreInit, so the choice between the two
        /// master pages, based on the multiple-group option, is made here rather than in Page_Load.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (OptionBLL.EnableMultipleGroup())
            {
                this.Page.MasterPageFile = "~/Site.Master";
            }
            else {
                this.Page.MasterPageFile = "~/OldSite.Master";
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!OptionBLL.EnableMultipleGroup())
            {
                // With the multiple-group option off, the request goes to the older page and
                // nothing below runs.
                Response.Redirect("~/Report/CrossTabReportOld.aspx");
                return;
            }
            // Assumes the master page holds an Accordion named accMenu; if it is absent, the next
            // line throws.
            var accordion = (Accordion)Master.FindControl("accMenu");
            accordion.SelectedIndex = 3;

            if (!IsPostBack)
            {
                // Hides the group label and tree first; BindCheckBoxContainSubSector below shows
                // them again when the style is "TD".
                BindDepartmentTree(false);
                // Round-trips through a "yyyy/MM/01" string to get the first day of the current
                // month, then shows it in the current culture's short date pattern, which
                // CreateReport later parses back.
                txtStart.Text = DateTime.Parse(DateTime.Now.ToString("yyyy/MM/01")).ToString("d");
                // The first day of next month minus one day gives the last day of the current
                // month, so a 30-day month ends on the 30th and February ends on the 28th or 29th.
                txtEnd.Text = DateTime.Parse(DateTime.Today.AddMonths(1).ToString("yyyy/MM/01")).AddDays(-1).ToString("d");

                // The read-only state is only an HTML attribute, so the browser blocks typing
                // while the TextBox ReadOnly property stays unset.
                txtStart.Attributes.Add("readonly", "true");
                txtEnd.Attributes.Add("readonly", "true");

                // Must follow the date assignments because CreateReport parses txtStart and
                // txtEnd.
                CreateReport();
                BindCheckBoxContainSubSector();
            }

            // Set on every request so that pressing Enter triggers btnSubmit inside the master
            // page's form.
            Master.Page.Form.DefaultButton = btnSubmit.UniqueID;
            Form.DefaultFocus = ddlStyle.ClientID;
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // A group report needs at least one checked node in ddlGroups; otherwise a browser
            // alert with the resource message is registered and gvData keeps its previous
            // contents.
            if (ddlStyle.SelectedValue == "TD" && this.ddlGroups.HasCheckedNodes.Count == 0)
            {               
               ScriptManager.RegisterStartupScript(this, this.GetType(), "btnSubmit", String.Format("alert('{0}')", Resources.Common.Msg_Delete_AtLeastOneGroup), true);
            }
            else
                CreateReport();
        }
        protected void btnExport_Click(object sender, EventArgs e)
        {
            // Exports whatever gvData currently holds; the file name uses the date texts with
            // slashes removed, so it depends on the culture's short date format.
            WebUtility.ToMIME(gvData, string.Format("Cross_{0}_{1}.xls",txtStart.Text.Replace("/",""),txtEnd.Text.Replace("/","")));
        }

        /// <summary>
        /// Builds the report in a fixed order: column layout from the date range, filter
        /// parameters, one or more summary queries, filling cells and totals by raw period number,
        /// renaming columns, sorting and binding. Column captions must still be bare numbers while
        /// cells are matched, which is why renaming happens only after all rows exist.
        /// </summary>
        private void CreateReport()
        {
            lblDate.Text = txtStart.Text + "--" + txtEnd.Text;
            string mType = ddlStyle.SelectedValue;              //Select Type
            string mFormat = ddlCriteria.SelectedValue;         //Select Format

            List<string> mDStatus = new List<string>();         //Detial Status
            foreach (ListItem x in chkStatus.Items)
            {
                if (x.Selected) mDStatus.Add(x.Value);
            }

            string mTDStype = ddlSelType.SelectedValue;         //Detial Type

            // Date and time texts are joined with a space and parsed in the current culture; an
            // unparseable value makes DateTime.Parse throw FormatException.
            DateTime mDTMin = DateTime.Parse(txtStart.Text + " " + txtStartTime.Text);
            DateTime mDTMax = DateTime.Parse(txtEnd.Text + " " + txtEndtime.Text);
            // Only the whole Days of this span are used, by the Day and Week cases.
            TimeSpan mDTSpan = mDTMax - mDTMin;

            DateTime mDTTemp = mDTMin;
            DataTable dt = new DataTable("dtReport1");
            string mDTTemText = "";

            if (mType == "TD")
                dt.Columns.Add(new DataColumn(Resources.Report.Cross_Filter_SumType_Group));
            else
                dt.Columns.Add(new DataColumn(Resources.Report.Cross_Filter_SumType_User));

            #region Create Colum

            // Collects distinct period numbers as strings, and each one becomes a column. The keys
            // carry no year or month, so the same number from different months or years shares one
            // column.
            List<string> mWkString = new List<string>();
            switch (mTDStype)
            {
                case "Day":
                    {
                        // Both ends are included. From 00:00 on the 28th of a 30-day month to
                        // 23:59 on the 3rd, the span is 5 days 23:59, so Days = 5 and i = 0..5
                        // yields 28, 29, 30, 1, 2, 3. A span longer than a month repeats day
                        // numbers, which Contains folds into one column.
                        for (int i = 0; i <= mDTSpan.Days; i++)
                        {
                            if (!mWkString.Contains(mDTMin.AddDays(i).Day.ToString()))
                                mWkString.Add(mDTMin.AddDays(i).Day.ToString());
                        }
                        mDTTemText = Resources.Common.Day;
                        break;
                    }
                case "Week":
                    {
                        // Steps a week at a time. A 20-day span runs 20/7+1 = 3 times and samples
                        // days 0, 7 and 14, so the end date's week can be missed; it is added
                        // after the loop.
                        for (int i = 0; i < (mDTSpan.Days / 7 + 1); i++)
                        {
                            if (!mWkString.Contains(getWeek(mDTTemp)))
                                mWkString.Add(getWeek(mDTTemp));
                            mDTTemp = mDTTemp.AddDays(7);
                        }

                        if (!mWkString.Contains(getWeek(mDTMax)))
                            mWkString.Add(getWeek(mDTMax));
                        mDTTemText = Resources.Common.Week;
                        break;
                    }
                case "Month":
                    {
                        // Steps by whole months from the start date. When the start's day of month
                        // is later than the end's (the 15th against the 10th, say), the last step
                        // overshoots mDTMax, so the end month is added separately below.
                        while (mDTTemp <= mDTMax)
                        {
                            if (!mWkString.Contains(mDTTemp.Month.ToString()))
                                mWkString.Add(mDTTemp.Month.ToString());
                            mDTTemp = mDTTemp.AddMonths(1);
                        }
                        if (!mWkString.Contains(mDTMax.Month.ToString()))
                            mWkString.Add(mDTMax.Month.ToString());
                        mDTTemText = Resources.Common.Month;
                        break;
                    }
                case "Quarter":
                    {
                        // Same stepping as the Month case but in three-month jumps, keyed by
                        // getQuarter's "1" to "4".
                        while (mDTTemp <= mDTMax)
                        {
                            if (!mWkString.Contains(getQuarter(mDTTemp)))
                                mWkString.Add(getQuarter(mDTTemp));
                            mDTTemp = mDTTemp.AddMonths(3);
                        }
                        if (!mWkString.Contains(getQuarter(mDTMax)))
                            mWkString.Add(getQuarter(mDTMax));
                        mDTTemText = Resources.Common.Quarter;
                        break;
                    }
                // Any type other than Day, Week, Month and Quarter is treated as years.
                default:
                    {
                        while (mDTTemp <= mDTMax)
                        {
                            if (!mWkString.Contains(mDTTemp.Year.ToString()))
                                mWkString.Add(mDTTemp.Year.ToString());
                            mDTTemp = mDTTemp.AddYears(1);
                        }
                        if (!mWkString.Contains(mDTMax.Year.ToString()))
                            mWkString.Add(mDTMax.Year.ToString());
                        mDTTemText = Resources.Common.Year;
                        break;
                    }
            }

            // Sorting with int.Parse puts "9" before "10" and, in the day example above, 1, 2, 3
            // before 28. These columns have no type, so they hold strings and are named by the
            // bare number.
            mWkString.OrderBy(q => int.Parse(q)).ToList().ForEach(q => { dt.Columns.Add(new DataColumn(int.Parse(q).ToString())); });

            // Typed as Double so the final "desc" sort on this column compares numbers rather than
            // text; as strings, "20" would rank above "100".
            dt.Columns.Add(new DataColumn(Resources.Report.Cross_Sum, typeof(Double)));
            #endregion

            #region Query Param

            // Each Param pairs a data field name with a value. Entries with Type "IN" carry a
            // StringBuilder holding a parenthesized, comma-separated list, so IDs 3 and 7 give
            // "(3,7) ".
            List<Param> param = new List<Param>
            {
               new Param { Name = "Pu_SubmitTimeS", Value = mDTMin.ToString("yyyy/MM/dd HH:mm:ss")},
               new Param { Name = "Pu_SubmitTimeE", Value = mDTMax.ToString("yyyy/MM/dd HH:mm:ss")}
            };

            // System administrators get no printer restriction; other users are limited to
            // RightsInfo.PrinterView, and a null or empty list becomes -1.
            if (!IsSysAdmin)
            {
                List<int> myPrinterIDs = this.RightsInfo.PrinterView;
                if (myPrinterIDs != null && myPrinterIDs.Count() > 1)
                {
                    StringBuilder printerIDs = new StringBuilder("(");
                    myPrinterIDs.ToList().ForEach(q =>
                    {
                        printerIDs.Append("").Append(q).Append(",");
                    });
                    // Drops the trailing comma left by the loop before the closing parenthesis is
                    // added.
                    printerIDs.Remove(printerIDs.Length - 1, 1);
                    printerIDs.Append(") ");
                    param.Add(new Param { Name = "Pu_PrinterID", Value = printerIDs, Type = "IN" });
                }
                else if (myPrinterIDs != null && myPrinterIDs.Count() == 1)
                {
                    param.Add(new Param { Name = "Pu_PrinterID", Value = myPrinterIDs[0] });
                }
                else
                {
                    param.Add(new Param { Name = "Pu_PrinterID", Value = -1 });
                }
            }

            #region Search JobType

            List<string> listJobType = new List<string>();
            foreach (ListItem x in this.chkJobType.Items)
            {
                if (x.Selected) listJobType.Add(x.Value);
            }
            // With no job type checked, no Pu_LogType entry is added. One value is passed as is,
            // and several become an IN list.
            if (listJobType != null && listJobType.Count == 1)
            {
                param.Add(new Param { Name = "Pu_LogType", Value = listJobType[0] });
            }
            else if (listJobType != null && listJobType.Count > 1)
            {
                var sb_jobtype = new StringBuilder("(");
                foreach (var jobtype in listJobType)
                {
                    // Each value is quoted and any embedded quote is doubled, because this list is
                    // text, unlike the numeric printer and group ID lists.
                    sb_jobtype.Append("'").Append(jobtype.Replace("'", "''")).Append("',");
                }
                sb_jobtype.Remove(sb_jobtype.Length - 1, 1);
                sb_jobtype.Append(") ");
                param.Add(new Param { Name = "Pu_LogType", Value = sb_jobtype, Type = "IN" });
            }
            #endregion

            #region Field Value
            if (ddlStyle.SelectedValue == "TD")
            {
                if (OptionBLL.EnableChargeOnlyOnProject())
                {
                    param.Add(new Param { Name = "Pu_ProjectID", Value = string.Empty });
                }
            }
            #endregion

            #region Status

            // Same pattern as job types: nothing checked adds no Pu_Status entry, one value is
            // passed directly, and several become a quoted IN list.
            if (mDStatus != null && mDStatus.Count == 1)
            {
                param.Add(new Param { Name = "Pu_Status", Value = mDStatus[0] });
            }
            else if (mDStatus != null && mDStatus.Count > 1)
            {
                var sb_status = new StringBuilder("(");
                foreach (var status in mDStatus)
                {
                    sb_status.Append("'").Append(status.Replace("'", "''")).Append("',");
                }
                sb_status.Remove(sb_status.Length - 1, 1);
                sb_status.Append(") ");
                param.Add(new Param { Name = "Pu_Status", Value = sb_status, Type = "IN" });
            }

            #endregion

            #endregion Query Param

            List<string> lstOrderBy = new List<string>();

            // The first sort field is the row key, group or user; the second, added below, is the
            // period.
            switch (ddlStyle.SelectedValue)
            {
                case "TD":
                    lstOrderBy.Add("Pu_GroupID");
                    break;
                default:
                    lstOrderBy.Add("Pu_UserID");
                    break;
            }

            switch (mTDStype)
            {
                case "Day":
                    {
                        lstOrderBy.Add("Pu_SubmitTime");
                        break;
                    }
                case "Week":
                    {
                        lstOrderBy.Add("Pu_WeekOfYear");
                        break;
                    }
                // Case order does not matter in a C# switch. Default is taken only when no label
                // matches, so "Month" and any unknown type sort by Pu_LogMonth, while Quarter and
                // Year still reach their own cases.
                default:
                    {
                        lstOrderBy.Add("Pu_LogMonth");
                        break;
                    }
                case "Quarter":
                    {
                        lstOrderBy.Add("Pu_LogQuarter");
                        break;
                    }
                case "Year":
                    {
                        lstOrderBy.Add("Pu_LogYear");
                        break;
                    }
            }

            // mTotalCol is the running sum of the current row; mTemp is the value just parsed from
            // a summary record.
            double mTotalCol = 0;
            double mTemp = 0;

            // The totals row is created from dt but never added to it, so it stays out of the sort
            // and is appended to the result afterwards.
            DataRow drowCol = dt.NewRow();
            drowCol[0] = Resources.Report.Cross_Total;

            //Create Datatable Column
            if (ddlStyle.SelectedValue == "TD")
            {
                // Maps a key to the groups whose IDs are queried together; each key yields one
                // query and its own rows.
                Dictionary<string, List<GroupsEntity>> dictGroupLst = new Dictionary<string, List<GroupsEntity>>();

                // In advanced mode each checked group is combined with its subgroups, and the
                // resulting rows are labelled with the checked group's name.
                if (chkIsAdvGroup.Checked)
                {
                    foreach (TreeNode node in this.ddlGroups.HasCheckedNodes)
                    {
                        if (!string.IsNullOrEmpty(node.Value))
                        {

                            if (!IsSysAdmin)
                            {
                                List<int> myGroupIds = RightsInfo.GroupView;
                                // Non-admins skip the "virtual node" entry, every node when
                                // GroupView is null, and groups outside GroupView. int.Parse here
                                // throws on any other non-numeric value.
                                if (node.Value == "virtual node" || myGroupIds == null || !myGroupIds.Contains(int.Parse(node.Value)))
                                    continue;
                            }
                        
                        if (!string.IsNullOrEmpty(node.Value) && node.Value != "virtual node")
                        {
                            GroupsEntity mGroup = GroupsBLL.GetGroupByID(Convert.ToInt32(node.Value));
                            List<GroupsEntity> mGroupLst = new List<GroupsEntity>();
                            mGroupLst.Add(mGroup);

                            List<GroupsEntity> mSubGroup = GroupsBLL.GetSubGroups(mGroup);

                            // Subgroups are trimmed to GroupView; myGroupIds is not null here
                            // because null lists were skipped above.
                            if (!IsSysAdmin)
                            {
                                List<int> myGroupIds = RightsInfo.GroupView;
                                mSubGroup = mSubGroup.Where(p => myGroupIds.Contains(p.GroupID)).ToList();
                            }

                            foreach (GroupsEntity x in mSubGroup)
                                mGroupLst.Add(x);

                            // Keyed by the node value, which is the group ID text; a repeated
                            // value would make Dictionary.Add throw ArgumentException.
                            dictGroupLst.Add(node.Value, mGroupLst);
                        }
                        }
                    }
                }
                else 
                {
                    foreach (TreeNode node in this.ddlGroups.HasCheckedNodes)
                    {
                        if (!string.IsNullOrEmpty(node.Value) && node.Value != "virtual node")
                        {
                            if (!IsSysAdmin)
                            {
                                List<int> myGroupIds = RightsInfo.GroupView;
                                if (myGroupIds == null || !myGroupIds.Contains(Convert.ToInt32(node.Value)))
                                    continue;
                            }

                            var mGroup = GroupsBLL.GetGroupByID(Convert.ToInt32(node.Value));
                            // Keyed by group name, so two checked groups with the same name would
                            // make Dictionary.Add throw ArgumentException.
                            dictGroupLst.Add(mGroup.GroupName, new List<GroupsEntity> { mGroup });
                        }
                    }
                }


                // Starts every totals cell, the sum column included, at "0" so that Double.Parse
                // can add to it later.
                for (int i = 1; i < dt.Columns.Count; i++)
                {
                    drowCol[i] = "0";
                }

                foreach (var k in dictGroupLst.Keys)
                {
                    var kgroupIdLst = new List<string>();
                    dictGroupLst[k].ForEach(q =>
                       {
                           kgroupIdLst.Add(q.GroupID.ToString());
                       });

                    // param is shared across keys, so the previous key's Pu_GroupID entry is
                    // removed before this key's IDs are added; otherwise both entries would be
                    // sent.
                    int t = -1;
                    foreach (var x in param)
                    {
                        if (x.Name == "Pu_GroupID")
                        {
                            t = param.IndexOf(x);
                            break;
                        }
                    }
                    if (t != -1) param.RemoveAt(t);

                    if (kgroupIdLst != null && kgroupIdLst.Count() == 1)
                    {
                        param.Add(new Param { Name = "Pu_GroupID", Value = kgroupIdLst[0] });
                    }
                    else if (kgroupIdLst != null && kgroupIdLst.Count() > 1)
                    {
                        // Several IDs, as in advanced mode with subgroups, become an IN list such
                        // as "(4,9,12) ".
                        var sb_groupid = new StringBuilder("(");
                        kgroupIdLst.ToList().ForEach(q =>
                        {
                            sb_groupid.Append("").Append(q).Append(",");
                        });
                        sb_groupid.Remove(sb_groupid.Length - 1, 1);
                        sb_groupid.Append(") ");
                        param.Add(new Param { Name = "Pu_GroupID", Value = sb_groupid, Type = "IN" });
                    }
                    else
                    {
                        param.Add(new Param { Name = "Pu_GroupID", Value = -1 });
                    }

                    // Makes one query per dictionary key, with the same date, printer, job type
                    // and status filters each time.
                    List<CrossReportSummary> mDetail = ReportBLL.GetCrossReportSummary(param, lstOrderBy);

                    string mName = string.Empty, mDate = string.Empty, mData = string.Empty, mTotal = string.Empty;

                    foreach (CrossReportSummary x in mDetail)
                    {
                        mDate = x.ID.ToString();

                        // The first list entry is the checked group itself, added before its
                        // subgroups, so every record in advanced mode shows that group's name.
                        if (chkIsAdvGroup.Checked)
                            mName = dictGroupLst[k].FirstOrDefault().GroupName;
                        else
                            mName = x.Name;

                        if (mTDStype == "Day")
                        {
                            // For daily reports CrDate is parsed and reduced to its day of month
                            // so that it equals a column name built in the Day case; other types
                            // use CrDate as returned.
                            mDate = DateTime.Parse(x.CrDate).Date.Day.ToString();
                        }
                        else
                            mDate = x.CrDate;

                        mTotal = this.getCrsTotal(mFormat, x);

                        // Each summary record gets its own row here, so a group with values in
                        // three periods produces three rows, each with one period filled in.
                        DataRow drow = dt.NewRow();
                        mTotalCol = 0;

                        drow[0] = mName;
                        drow[dt.Columns.Count - 1] = "0";

                        for (int i = 1; i < dt.Columns.Count - 1; i++)
                        {
                            // Caption defaults to ColumnName, which is still the bare period
                            // number at this point; a record whose period has no column adds
                            // nothing.
                            if (dt.Columns[i].Caption.ToString() == mDate)
                            {
                                mTemp = (string.IsNullOrEmpty(mTotal)) ? 0 : Double.Parse(mTotal);

                                drowCol[i] = Double.Parse(drowCol[i].ToString()) + mTemp;
                                mTotalCol += mTemp;

                                drow[i] = mTemp;
                            }
                            else
                            {
                                drow[i] = "0";
                            }
                        }

                        drow[dt.Columns.Count - 1] = mTotalCol.ToString();
                        // Adds this row's sum to the grand total; the empty-string check treats a
                        // blank cell as zero.
                        drowCol[dt.Columns.Count - 1] = (drowCol[dt.Columns.Count - 1].ToString() == "" ? 0 : Double.Parse(drowCol[dt.Columns.Count - 1].ToString())) + mTotalCol;

                        dt.Rows.Add(drow);
                    }
                }

            }
            else
            {
                // User reports make a single query. Non-admins are restricted by Pu_GroupID to the
                // IDs in GroupView, or to -1 when that list is null or empty.
                if (!IsSysAdmin)
                {
                    List<int> myGroupIds = RightsInfo.GroupView;
                    if (myGroupIds != null && myGroupIds.Count() == 1)
                    {
                        param.Add(new Param { Name = "Pu_GroupID", Value = myGroupIds[0] });
                    }
                    else if (myGroupIds != null && myGroupIds.Count() > 1)
                    {
                        StringBuilder sb_groupid = new StringBuilder("(");
                        myGroupIds.ToList().ForEach(q =>
                        {
                            sb_groupid.Append("").Append(q).Append(",");
                        });
                        sb_groupid.Remove(sb_groupid.Length - 1, 1);
                        sb_groupid.Append(") ");
                        param.Add(new Param { Name = "Pu_GroupID", Value = sb_groupid, Type = "IN" });
                    }
                    else
                    {
                        param.Add(new Param { Name = "Pu_GroupID", Value = -1 });
                    }
                }

                List<CrossReportSummary> mDetail = ReportBLL.GetCrossReportSummary(param, lstOrderBy);

                //Create HashTable
                Hashtable myHTable = new Hashtable();

                for (int i = 1; i < dt.Columns.Count; i++)
                {
                    drowCol[i] = "0";
                }

                string mName = string.Empty, mID = string.Empty, mDate = string.Empty, mTotal = string.Empty;

                // myHTable maps user ID text to its DataRow, so several records for one user, one
                // per period, merge into a single row.
                foreach (CrossReportSummary x in mDetail)
                {

                    mID = x.ID.ToString();
                    mName = x.Name;
                    if (mTDStype == "Day")
                    {
                        mDate = DateTime.Parse(x.CrDate).Date.Day.ToString();
                    }
                    else
                        mDate = x.CrDate;

                    mTotal = this.getCrsTotal(mFormat, x);

                    if (myHTable != null && myHTable.ContainsKey(mID))
                    {
                        DataRow addDrow = myHTable[mID] as DataRow;
                        // Resumes from the row's stored sum, which is kept as text in the sum
                        // column.
                        mTotalCol = Double.Parse(addDrow[dt.Columns.Count - 1].ToString());
                        // The name is rewritten with each record's value, so the last record for
                        // an ID decides the label.
                        addDrow[0] = mName;

                        for (int i = 1; i < dt.Columns.Count - 1; i++)
                        {
                            if (dt.Columns[i].Caption.ToString() == mDate)
                            {
                                mTemp = (string.IsNullOrEmpty(mTotal)) ? 0 : Double.Parse(mTotal);

                                drowCol[i] = Double.Parse(drowCol[i].ToString()) + mTemp;
                                mTotalCol += mTemp;
                                // Adds rather than assigns, so two records with the same ID and
                                // period are summed into one cell.
                                addDrow[i] = Double.Parse(addDrow[i].ToString()) + mTemp;

                            }
                        }

                        addDrow[dt.Columns.Count - 1] = mTotalCol.ToString();
                        drowCol[dt.Columns.Count - 1] = (drowCol[dt.Columns.Count - 1].ToString() == "" ? 0 : Double.Parse(drowCol[dt.Columns.Count - 1].ToString())) + mTemp;

                    }
                    else
                    {
                        DataRow drow = dt.NewRow();
                        mTotalCol = 0;

                        drow[0] = mName;
                        drow[dt.Columns.Count - 1] = "0";

                        for (int i = 1; i < dt.Columns.Count - 1; i++)
                        {
                            if (dt.Columns[i].Caption.ToString() == mDate)
                            {
                                mTemp = (string.IsNullOrEmpty(mTotal)) ? 0 : Double.Parse(mTotal);

                                drowCol[i] = Double.Parse(drowCol[i].ToString()) + mTemp;
                                mTotalCol += mTemp;

                                drow[i] = mTemp;
                            }
                            else
                            {
                                drow[i] = "0";
                            }
                        }

                        drow[dt.Columns.Count - 1] = mTotalCol.ToString();
                        drowCol[dt.Columns.Count - 1] = (drowCol[dt.Columns.Count - 1].ToString() == "" ? 0 : Double.Parse(drowCol[dt.Columns.Count - 1].ToString())) + mTotalCol;

                        dt.Rows.Add(drow);

                        // Registers the new row so that later records with the same ID update it
                        // instead of creating another.
                        myHTable.Add(mID, drow);

                    }
                }
            }

            // Renaming runs after matching because the matching compared captions with bare
            // numbers. A Month column named "5" takes the resource "Month_5"; any other type
            // appends the unit text, for example "5" plus the week label.
            for (int i = 1; i < dt.Columns.Count - 1; i++)
            {
                if (mTDStype == "Month")
                {
                    dt.Columns[i].ColumnName = Resources.Common.ResourceManager.GetString("Month_" + dt.Columns[i].ColumnName);
                }
                else
                    dt.Columns[i].ColumnName = dt.Columns[i].ColumnName + mDTTemText;

            }

            // Sorting the DefaultView and copying it with ToTable gives rows in descending order
            // of their sums.
            dt.DefaultView.Sort = Resources.Report.Cross_Sum + " desc";

            DataTable dtResult = dt.DefaultView.ToTable();

            // The totals row goes below the sorted rows except in advanced group reports. Copying
            // ItemArray works because dtResult has the same columns as dt.
            if (!(ddlStyle.SelectedValue == "TD" && chkIsAdvGroup.Checked))
            {
                DataRow allRow = dtResult.NewRow();
                allRow.ItemArray = drowCol.ItemArray;
                dtResult.Rows.Add(allRow);
            }
            gvData.DataSource = dtResult;
            gvData.DataBind();
        }

        /// <summary>
        /// Picks the figure for the chosen criteria: "Pages" gives TotalPages, "Jobs" gives
        /// TotalJobs, and any other value, "Cost" included, gives TotalCost. The caller parses the
        /// string back with Double.Parse, and both conversions use the current culture.
        /// </summary>
        public string getCrsTotal(string criteria, CrossReportSummary crsItem)
        {
            string mTotal = "";
            switch (criteria)
            {
                case "Pages":
                    mTotal = crsItem.TotalPages.ToString();
                    break;
                case "Jobs":
                    mTotal = crsItem.TotalJobs.ToString();
                    break;
                default:
                    mTotal = crsItem.TotalCost.ToString();
                    break;
            }

            return mTotal;
        }

        /// <summary>
        /// The empty override skips the page's check that server controls render inside a server
        /// form, which lets gvData be rendered on its own.
        /// </summary>
        public override void VerifyRenderingInServerForm(System.Web.UI.Control control)
        {
        }

        /// <summary>
        /// Gives the first cell of every row, the header included, the "string" class. In cost mode
        /// every other cell of the data rows, the totals row included, becomes currency with three
        /// decimals, so "12.5" shows as the currency symbol plus "12.500".
        /// </summary>
        protected void gvData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            e.Row.Cells[0].CssClass = "string";
            if (e.Row.RowType == DataControlRowType.DataRow && ddlCriteria.SelectedValue == "Cost")
            {
                for (int i = 1; i < e.Row.Cells.Count; i++)
                {
                    e.Row.Cells[i].Text = WebUtility.GetCurrency() + Convert.ToDecimal(e.Row.Cells[i].Text).ToString("0.000");
                }
            }
        }

        /// <summary>
        /// Week numbers follow CalendarWeekRule.FirstDay with weeks starting on Sunday. Week 1 is
        /// the week that holds January 1, so if that day is a Saturday, the next day is already in
        /// week 2, and late December can reach 53 or 54.
        /// </summary>
        public string getWeek(DateTime dt)
        {
            GregorianCalendar gc = new GregorianCalendar();
            return gc.GetWeekOfYear(dt, CalendarWeekRule.FirstDay, DayOfWeek.Sunday).ToString();
        }

        /// <summary>
        /// Maps months 1–3, 4–6, 7–9 and 10–12 to "1" through "4"; month 8, for example, gives "3".
        /// </summary>
        public string getQuarter(DateTime dt)
        {
            string mQuarter = "";
            int mMonth = dt.Month;

            if (mMonth <= 3)
                mQuarter = "1";
            else if (mMonth <= 6)
                mQuarter = "2";
            else if (mMonth <= 9)
                mQuarter = "3";
            else
                mQuarter = "4";

            return mQuarter;
        }

        #region SubSector

        /// <summary>
        /// Re-evaluates which group controls are shown each time the style selection changes.
        /// </summary>
        protected void ddlStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindCheckBoxContainSubSector();
        }

        /// <summary>
        /// Starts with all group controls hidden. The advanced checkbox appears only for "TD" with
        /// the multiple-group option on, and for "TD" the tree is shown and rebuilt, so switching
        /// styles discards any checked nodes.
        /// </summary>
        private void BindCheckBoxContainSubSector()
        {
            chkIsAdvGroup.Visible = false;
            LblSelectGroup.Visible = false;
            ddlGroups.Visible = false;

            if (OptionBLL.EnableMultipleGroup())
            {
                if (this.ddlStyle.SelectedValue == "TD")
                {
                    chkIsAdvGroup.Visible = true;
                }
            }
            if (this.ddlStyle.SelectedValue == "TD")
            {
                LblSelectGroup.Visible = true;
                ddlGroups.Visible = true;
                BindDepartmentTree(true);
            }
            else
            {
                LblSelectGroup.Visible = false;
                ddlGroups.Visible = false;
            }
        }

        /// <summary>
        /// With blnFlag false this only hides the controls; with true it clears the tree and
        /// rebuilds it from the groups the user may view.
        /// </summary>
        private void BindDepartmentTree(bool blnFlag)
        {
            if (!blnFlag)
            {
                LblSelectGroup.Visible = false;
                this.ddlGroups.Visible = false;
                return;
            }
            this.ddlGroups.ClearNode();
            this.ddlGroups.TreeviewLoaded.Attributes.Add("onclick", "CheckEvent(event)");
            this.ddlGroups.TreeviewShowDiv.Attributes.Add("onclick", "MakeResizable(event)");

            List<GroupsEntity> mGroups = new List<GroupsEntity>();
            List<Param> param = new List<Param>();

            // Applies the same GroupView restriction as CreateReport, but under the field name
            // GroupID; a null or empty list becomes -1.
            if (!IsSysAdmin)
            {
                List<int> myGroupIds = RightsInfo.GroupView;
                if (myGroupIds != null && myGroupIds.Count() == 1)
                {
                    param.Add(new Param { Name = "GroupID", Value = myGroupIds[0] });
                }
                else if (myGroupIds != null && myGroupIds.Count() > 1)
                {
                    StringBuilder sb_groupid = new StringBuilder("(");
                    myGroupIds.ToList().ForEach(q =>
                    {
                        sb_groupid.Append("").Append(q).Append(",");
                    });
                    sb_groupid.Remove(sb_groupid.Length - 1, 1);
                    sb_groupid.Append(") ");
                    param.Add(new Param { Name = "GroupID", Value = sb_groupid, Type = "IN" });
                }
                else
                {
                    param.Add(new Param { Name = "GroupID", Value = -1 });
                }
            }

            mGroups = GroupsBLL.GetGroupsByFilter(param, 0);

            if (!IsSysAdmin)
            {
                if (mGroups.Count > 0)
                {
                    // Non-admins get a partial tree rooted at the group with the smallest Uda03,
                    // built from their groups ordered by GroupID; for admins every returned group
                    // is passed to AddGroupTreeNodes.
                    var rootGroup = mGroups.OrderBy(q => q.Uda03).FirstOrDefault();
                    this.ddlGroups.GeneratePartGroupTreeRoleRights(mGroups.OrderBy(p => p.GroupID).ToList(), null, rootGroup.GroupID);
                }
            }
            else
            {
                if (mGroups.Count > 0)
                {
                    this.ddlGroups.AddGroupTreeNodes(mGroups, null, 0);
                }
            }
        }

        #endregion
    }
}
