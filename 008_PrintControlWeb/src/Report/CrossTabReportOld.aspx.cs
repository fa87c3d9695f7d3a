/*
 * Builds a cross-tab print report: one row per user or group, one column per day, week, month,
 * quarter or year in the chosen range, and cells holding pages, cost or job counts. On first load
 * the range defaults to the current month and the report is built at once; the submit button
 * rebuilds it and the export button sends gvData as an .xls file. CreateReport derives the period
 * keys from the date range, collects filter Params (time, printer rights, job type, status,
 * group), calls ReportBLL.GetCrossReportSummary and pivots the summaries into a DataTable with a
 * running totals row. getWeek and getQuarter produce the same keys used as column names, so
 * summary dates can be matched to columns.
 */
using System;
using System.Data;
using PrintControl.Web.Common;
using PrintControl.Common;
using System.Collections.Generic;
using PrintControl.Common.DataStructure;
using System.Text;
using AjaxControlToolkit;
using PrintControl.Business;
using PrintControl.Entity;
using System.Collections;
using System.Linq;
using System.Web.UI.WebControls;

namespace PrintControl.Web.Report
{
    public partial class CrossTabReportOld : BasePage
    {
        /// <summary>
        /// The master page is picked here because ASP.NET only accepts a MasterPageFile change
        /// during PreInit; later stages throw.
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
            // If the master has no control named accMenu, the cast yields null and setting
            // SelectedIndex throws.
            Accordion accMenu = (Accordion)Master.FindControl("accMenu");
            accMenu.SelectedIndex = 3;
            if (!IsPostBack)
            {
                // Formatting with a fixed day 01 and parsing back gives the first day of the
                // current month, shown in short date format.
                txtStart.Text = DateTime.Parse(DateTime.Now.ToString("yyyy/MM/01")).ToString("d");
                // The first day of next month minus one day is the last day of the current month,
                // whatever its length.
                txtEnd.Text = DateTime.Parse(DateTime.Today.AddMonths(1).ToString("yyyy/MM/01")).AddDays(-1).ToString("d");

                // The boxes are read-only in the browser, so their text is not typed in directly.
                txtStart.Attributes.Add("readonly", "true");
                txtEnd.Attributes.Add("readonly", "true");
                // The first render already shows a report for the default range, before the
                // sub-group checkbox visibility is set.
                CreateReport();
                BindCheckBoxContainSubSector();
            }

            // Set on every request so the Enter key always triggers btnSubmit.
            this.Master.Page.Form.DefaultButton = this.btnSubmit.UniqueID;
            Form.DefaultFocus = ddlStyle.ClientID;
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            CreateReport();
        }

        protected void btnExport_Click(object sender, EventArgs e)
        {           
            // Slashes are removed from the date texts for the file name; other separators that the
            // culture's short date format may use stay in.
            WebUtility.ToMIME(this.gvData, String.Format("Cross_{0}_{1}.xls", this.txtStart.Text.Replace("/", ""), this.txtEnd.Text.Replace("/", "")));
        }
        private void CreateReport()
        {
            this.lblDate.Text = this.txtStart.Text + "--" + this.txtEnd.Text;
            string criteriaSelectedValue = this.ddlStyle.SelectedValue;
            string countSelectedValue = this.ddlCriteria.SelectedValue;//count
            DataTable t = new DataTable("dtReport1");


            // Date and time boxes are joined and parsed; text that cannot be parsed makes
            // DateTime.Parse throw and the report is not built.
            DateTime dt1 = DateTime.Parse(this.txtStart.Text + " " + this.txtStartTime.Text);
            DateTime dt2 = DateTime.Parse(this.txtEnd.Text + " " + this.txtEndtime.Text);

            List<string> statusItemSelected = new List<string>();
            foreach (ListItem li in this.chkStatus.Items)
            {
                if (li.Selected)
                {
                    statusItemSelected.Add(li.Value);
                }
            }

            // ts is only used for the Day and Week loop counts; its Days part counts whole days,
            // so the time parts can lower it by one.
            TimeSpan ts = dt2 - dt1;
            var newdt1 = dt1;
            string dayCaption = "";
            List<string> dcList = new List<string>();
            string selType = this.ddlSelType.SelectedValue;

            // "TD" selects the group report, any other style value the per-user report; this first
            // column holds the row names.
            if (criteriaSelectedValue == "TD")
            {
                t.Columns.Add(new DataColumn(Resources.Report.Cross_Filter_SumType_Group, typeof(string)));
            }
            else
            {
                t.Columns.Add(new DataColumn(Resources.Report.Cross_Filter_SumType_User, typeof(string)));
            }            

            switch (selType)
            {
                case "Day":
                    // Keys are day-of-month numbers, so days from different months with the same
                    // number share one column; a range from day 30 of one month to day 5 of the
                    // next yields keys 30, 31, 1 to 5, later sorted as 1 to 5, 30, 31.
                    for (int i = 0; i <= ts.Days; i++)
                    {
                        if (!dcList.Contains(dt1.AddDays(i).Day.ToString()))
                        {
                            dcList.Add(dt1.AddDays(i).Day.ToString());
                        }


                    }
                    dayCaption = Resources.Common.Day;
                    break;

                case "Week":
                    // Steps seven days at a time from dt1, ts.Days / 7 + 1 times; with ts.Days =
                    // 10 that is dt1 and dt1 + 7.
                    for (int i = 0; i < ts.Days / 7 + 1; i++)
                    {

                        if (!dcList.Contains(getWeek(newdt1)))
                        {
                            dcList.Add(getWeek(newdt1));
                        }

                        newdt1 = newdt1.AddDays(7);

                    }
                    // Stepping by weeks can stop before dt2's week, so dt2's week number is added
                    // separately.
                    if (!dcList.Contains(getWeek(dt2)))
                    {
                        dcList.Add(getWeek(dt2));
                    }

                    dayCaption = Resources.Common.Week;
                    break;

                case "Month":
                    // Adds each month number from dt1 up to dt2; if dt1 is on day 20 and dt2 on
                    // day 5 of the next month, the loop stops after dt1's month, so dt2's month is
                    // added below.
                    while (newdt1 <= dt2)
                    {
                        if (!dcList.Contains(newdt1.Month.ToString()))
                        {
                            dcList.Add(newdt1.Month.ToString());
                        }
                        newdt1 = newdt1.AddMonths(1);
                    }

                    if (!dcList.Contains(dt2.Month.ToString()))
                    {
                        dcList.Add(dt2.Month.ToString());
                    }


                    dayCaption = Resources.Common.Month;
                    break;
                case "Quarter":
                    // Same stepping as months, three months at a time, with keys "1" to "4" from
                    // getQuarter.
                    while (newdt1 <= dt2)
                    {
                        if (!dcList.Contains(getQuarter(newdt1)))
                        {
                            dcList.Add(getQuarter(newdt1));
                        }
                        newdt1 = newdt1.AddMonths(3);
                    }

                    if (!dcList.Contains(getQuarter(dt2)))
                    {
                        dcList.Add(getQuarter(dt2));
                    }

                    dayCaption = Resources.Common.Quarter;
                    break;
                case "Year":
                // Any unrecognised period type is treated as Year.
                default:
                    while (newdt1 <= dt2)
                    {
                        if (!dcList.Contains(newdt1.Year.ToString()))
                        {
                            dcList.Add(newdt1.Year.ToString());
                        }
                        newdt1 = newdt1.AddYears(1);
                    }

                    if (!dcList.Contains(dt2.Year.ToString()))
                    {
                        dcList.Add(dt2.Year.ToString());
                    }

                    dayCaption = Resources.Common.Year;
                    break;
            }

            //specify the new column headers and sort them
            dcList
            .OrderBy(q => int.Parse(q))
            .ToList()
            .ForEach(q => t.Columns.Add(new DataColumn(int.Parse(q).ToString(), typeof(string))));

            // The period columns were added in numeric order with names such as "5"; since Caption
            // follows ColumnName until it is set, the filling loops can match summary keys against
            // Caption. The Sum column stays last and is typed double so it can be sorted
            // numerically.
            t.Columns.Add(new DataColumn(Resources.Report.Cross_Sum, typeof(double)));

            // ps is the filter list sent to ReportBLL; a Param with Type "IN" carries a bracketed
            // value list instead of a single value.
            List<Param> ps = new List<Param>();

            ps.Add(new Param()
            {
                Name = "Pu_SubmitTimeS",
                Value = dt1.ToString("yyyy/MM/dd HH:mm:ss")
            });

            ps.Add(new Param()
            {
                Name = "Pu_SubmitTimeE",
                Value = dt2.ToString("yyyy/MM/dd HH:mm:ss")
            });

            // Only non-administrators are limited to their viewable printers; administrators get
            // no printer filter.
            if (!this.IsSysAdmin)
            {
                List<int> prtIDList = this.RightsInfo.PrinterView;
                if (prtIDList != null && prtIDList.Count > 1)
                {
                    // Several IDs become one list string, e.g. IDs 4 and 7 give "(4,7) ".
                    StringBuilder sb_printerid = new StringBuilder("(");

                    prtIDList.ToList().ForEach(q => sb_printerid.Append("").Append(q).Append(","));
                    // Drops the trailing comma; with more than one ID there is always one to drop.
                    sb_printerid.Remove(sb_printerid.Length - 1, 1);
                    sb_printerid.Append(") ");
                    ps.Add(new Param()
                    {
                        Name = "Pu_PrinterID",
                        Value = sb_printerid,
                        Type = "IN"
                    });

                }
                else if (prtIDList != null && prtIDList.Count == 1)
                {
                    ps.Add(new Param()
                    {
                        Name = "Pu_PrinterID",
                        Value = prtIDList[0]
                    });
                }
                else
                {
                    // With no viewable printers a single value of -1 is sent.
                    ps.Add(new Param()
                    {
                        Name = "Pu_PrinterID",
                        Value = -1
                    });
                }
            }
            // If no job type is ticked, no Pu_LogType filter is added at all.
            List<string> jobTypeLst = new List<string>();
            foreach (ListItem li in this.chkJobType.Items)
            {
                if (li.Selected)
                {
                    jobTypeLst.Add(li.Value);
                }
            }
            if (jobTypeLst != null && jobTypeLst.Count == 1)
            {
                ps.Add(new Param()
                {
                    Name = "Pu_LogType",
                    Value = jobTypeLst[0]
                });
            }
            else if (jobTypeLst != null && jobTypeLst.Count > 1)
            {
                // Unlike the numeric ID lists, these values are wrapped in single quotes, e.g.
                // "('a','b') ".
                StringBuilder sb = new StringBuilder("(");

                foreach (string val in jobTypeLst)
                {
                    sb.Append("'").Append(val).Append("',");
                }

                sb.Remove(sb.Length - 1, 1);
                sb.Append(") ");

                ps.Add(new Param()
                {
                    Name = "Pu_LogType",
                    Value = sb,
                    Type = "IN"
                });
            }
            // Sent only for the group report when the charge-only-on-project option is on, with an
            // empty string as its value.
            if (criteriaSelectedValue == "TD" && OptionBLL.EnableChargeOnlyOnProject())
            {
                ps.Add(new Param()
                {
                    Name = "Pu_ProjectID",
                    Value = string.Empty
                });
            }

            // Status filter follows the job-type pattern: none ticked adds nothing, one adds a
            // single value, several add a quoted IN list.
            if (statusItemSelected != null && statusItemSelected.Count == 1)
            {
                ps.Add(new Param()
                {
                    Name = "Pu_Status",
                    Value = statusItemSelected[0]
                });
            }
            else if (statusItemSelected != null && statusItemSelected.Count > 1)
            {
                StringBuilder sb = new StringBuilder("(");

                foreach (string val in statusItemSelected)
                {
                    sb.Append("'").Append(val).Append("',");
                }

                sb.Remove(sb.Length - 1, 1);
                sb.Append(") ");

                ps.Add(new Param()
                {
                    Name = "Pu_Status",
                    Value = sb,
                    Type = "IN"
                });
            }

            // The first order key follows the row entity and the second the period field the
            // summaries are grouped by.
            List<string> orderList = new List<string>();
            switch (this.ddlStyle.SelectedValue)
            {
                case "TD"://GroupReport
                    orderList.Add("Pu_GroupID");
                    break;
                default://PersonalReport Default
                    orderList.Add("Pu_UserID");
                    break;
            }

            switch (this.ddlSelType.SelectedValue)
            {
                case "Day":               
                    orderList.Add("Pu_SubmitTime");
                    break;
                case "Week":
                    orderList.Add("Pu_WeekOfYear");
                    break;
                case "Quarter":
                    orderList.Add("Pu_LogQuarter");
                    break;
                case "Year":
                    orderList.Add("Pu_LogYear");
                    break;
                case "Month":
                default:
                    orderList.Add("Pu_LogMonth");
                    break;
            }
            
            // total holds the current summary's amount and itemtotal the running sum of the
            // current row; both are reused across rows.
            double total = 0;
            double itemtotal = 0;
            

            // dr3 is the totals row; it is created from t but never added to it, and its values
            // are copied out at the end.
            DataRow dr3 = t.NewRow();
            dr3[0] = Resources.Report.Cross_Total;

            // The advanced group path runs one query per master group, using the IDs of that group
            // and all its sub-groups.
            if (this.ddlStyle.SelectedValue == "TD" && this.chkIsAdvGroup.Checked)//GroupReport
            {
                Dictionary<string,List<GroupsEntity>> group_MasterGroups = new Dictionary<string,List<GroupsEntity>>();
                // A non-administrator with no viewable groups leaves the dictionary empty, so no
                // query runs and the table has no data rows.
                if (!IsSysAdmin)
                {
                    List<int> groups = RightsInfo.GroupView;
                    if (groups != null && groups.Count > 0)
                        group_MasterGroups = GroupsBLL.GetRightsGroupsWithAllSubGroups(groups);
                }
                else
                {
                    group_MasterGroups = GroupsBLL.GetGroupsWithAllSubGroups();
                }

                // Every totals cell, the Sum column included, starts at "0" so the Double.Parse
                // calls below never see an empty value.
                for (int i = 1, iCount = t.Columns.Count; i < iCount; i++)
                {
                    dr3[i] = "0";
                }

                foreach (var masterGroup in group_MasterGroups.Keys)
                {
                    List<string> kgroupIdLst = new List<string>();
                    group_MasterGroups[masterGroup].ForEach(q => kgroupIdLst.Add(q.GroupID.ToString()));

                    //重新赋值Pu_GroupID
                    int index = -1;
                    // ps is shared across master groups, so the previous iteration's Pu_GroupID is
                    // removed first; otherwise each query would carry several group filters.
                    foreach (Param param in ps)
                    {
                        if (param.Name == "Pu_GroupID")
                        {
                            index = ps.IndexOf(param);
                            break;
                        }
                    }
                    if (index != -1)
                    {
                        ps.RemoveAt(index);
                    }

                    // kgroupIdLst is built fresh each iteration, so only its count decides between
                    // single, IN list and -1.
                    if (kgroupIdLst != null && kgroupIdLst.Count() == 1)
                    {
                        ps.Add(new Param()
                        {
                            Name = "Pu_GroupID",
                            Value = kgroupIdLst[0]
                        });
                    }
                    else if (kgroupIdLst != null && kgroupIdLst.Count() > 1)
                    {
                        StringBuilder sb_groupid = new StringBuilder("(");
                        kgroupIdLst.ToList().ForEach(q => sb_groupid.Append("").Append(q).Append(","));
                        sb_groupid.Remove(sb_groupid.Length - 1, 1);
                        sb_groupid.Append(") ");

                     
                        ps.Add(new Param()
                        {
                            Name = "Pu_GroupID",
                            Value = sb_groupid,
                            Type = "IN"
                        });
                    }
                    else
                    {
                        ps.Add(new Param()
                        {
                            Name = "Pu_GroupID",
                            Value = -1
                        });
                    }                    
                    

                    List<CrossReportSummary> crossReport = ReportBLL.GetCrossReportSummary(ps, orderList);


                    int id;
                    string name = string.Empty, dayofMonth = string.Empty, crsTotal = string.Empty;

                    foreach (CrossReportSummary crsItem in crossReport)
                    {
                        int.TryParse(crsItem.ID.ToString(), out id);
                        // Rows are labelled with the name of the first GroupsEntity in this master
                        // group's list, not with the summary's own name.
                        if(this.chkIsAdvGroup.Checked)
                            name = group_MasterGroups[masterGroup].FirstOrDefault().GroupName;

                        
                        else
                            name = crsItem.Name;


                        // For Day the summary date is reduced to its day number; for other types
                        // CrDate is used as given, so it must equal a column key exactly, e.g. "3"
                        // and not "03", to fill a cell.
                        if (selType == "Day")
                        {
                            dayofMonth = DateTime.Parse(crsItem.CrDate).Date.Date.Day.ToString();
                        }
                        else
                        {
                            dayofMonth = crsItem.CrDate;
                        }

                        crsTotal = this.getCrsTotal(countSelectedValue, crsItem);

                        // This path adds a new row for every summary item without merging by ID,
                        // so a master group with data in three periods yields three rows with the
                        // same name.
                        DataRow dr = t.NewRow();
                        itemtotal = 0;
                        dr[0] = name;
                        dr[t.Columns.Count - 1] = "0";
                        for (int i = 1, iCount = t.Columns.Count - 1; i < iCount; i++)
                        {
                            if (t.Columns[i].Caption.ToString() == dayofMonth)
                            {
                                // An empty amount counts as 0.
                                total = string.IsNullOrEmpty(crsTotal) ? 0 : Double.Parse(crsTotal);

                                // dr3 accumulates each period column's total across all rows.
                                dr3[i] = Double.Parse(dr3[i].ToString()) + total;
                                itemtotal = itemtotal + total;

                                dr[i] = total;
                            }
                            else
                            {
                                dr[i] = "0";
                            }
                        }
                        //合计
                        dr[t.Columns.Count - 1] = itemtotal.ToString();
                        // The grand total grows by this row's sum; the empty-string check treats a
                        // blank cell as 0.
                        dr3[t.Columns.Count - 1] = (dr3[t.Columns.Count - 1].ToString() == "" ? 0 : Double.Parse(dr3[t.Columns.Count - 1].ToString())) + itemtotal;

                        t.Rows.Add(dr);
                    }
                }
            }
            else
            {
                // Group rights follow the printer pattern: administrators are unfiltered, others
                // get one ID, an IN list or -1.
                if (!this.IsSysAdmin)
                {
                    List<int> groups = RightsInfo.GroupView;
                    if (groups != null && groups.Count == 1)
                    {
                        ps.Add(new Param()
                        {
                            Name = "Pu_GroupID",
                            Value = groups[0]
                        });

                    }
                    else if (groups != null && groups.Count > 1)
                    {
                        StringBuilder sb_groupid = new StringBuilder("(");

                        groups.ToList().ForEach(q => sb_groupid.Append("").Append(q).Append(","));
                        sb_groupid.Remove(sb_groupid.Length - 1, 1);
                        sb_groupid.Append(") ");

                        ps.Add(new Param()
                        {
                            Name = "Pu_GroupID",
                            Value = sb_groupid,
                            Type = "IN"
                        });
                    }
                    else
                    {
                        ps.Add(new Param()
                        {
                            Name = "Pu_GroupID",
                            Value = -1
                        });
                    }
                }                
                List<CrossReportSummary> crossReport = ReportBLL.GetCrossReportSummary(ps, orderList);

                // Maps each summary ID to its row, so several period summaries for one user or
                // group land in a single row.
                Hashtable htableUserItem = new Hashtable();
                for (int i = 1, iCount = t.Columns.Count; i < iCount; i++)
                {
                    dr3[i] = "0";
                }

                int id;
                string name = string.Empty, dayofMonth = string.Empty, crsTotal = string.Empty;

                foreach (CrossReportSummary crsItem in crossReport)
                {
                    // If ID does not parse, id becomes 0, so all such items share the same row.
                    int.TryParse(crsItem.ID.ToString(), out id);

                   

                    name = crsItem.Name;                   

                    if (selType == "Day")
                    {
                        dayofMonth = DateTime.Parse(crsItem.CrDate).Date.Date.Day.ToString();
                    }
                    else
                    {
                        dayofMonth = crsItem.CrDate;
                    }

                    crsTotal = this.getCrsTotal(countSelectedValue, crsItem);

                    // An existing row keeps its earlier cells; only the column matching this
                    // item's period is overwritten and its Sum cell increased.
                    if (htableUserItem != null && htableUserItem.ContainsKey(id))
                    {
                        DataRow dr1 = htableUserItem[id] as DataRow;
                        itemtotal = Double.Parse(dr1[t.Columns.Count - 1].ToString());
                        dr1[0] = name;
                        for (int i = 1, iCount = t.Columns.Count - 1; i < iCount; i++)
                        {
                            if (t.Columns[i].Caption.ToString() == dayofMonth)
                            {
                                total = string.IsNullOrEmpty(crsTotal) ? 0 : Double.Parse(crsTotal);

                                dr3[i] = Double.Parse(dr3[i].ToString()) + total;
                                itemtotal = itemtotal + total;

                                dr1[i] = total;
                            }
                        }
                        dr1[t.Columns.Count - 1] = itemtotal.ToString();
                        dr3[t.Columns.Count - 1] = (dr3[t.Columns.Count - 1].ToString() == "" ? 0 : Double.Parse(dr3[t.Columns.Count - 1].ToString())) + total;
                    }
                    else
                    {
                        // A new row starts with "0" in every period cell and is added to both the
                        // table and the map.
                        DataRow dr1 = t.NewRow();
                        itemtotal = 0;
                        dr1[0] = name;
                        dr1[t.Columns.Count - 1] = "0";

                        for (int i = 1, iCount = t.Columns.Count - 1; i < iCount; i++)
                        {
                            if (t.Columns[i].Caption.ToString() == dayofMonth)
                            {
                                total = string.IsNullOrEmpty(crsTotal) ? 0 : Double.Parse(crsTotal);

                                dr3[i] = Double.Parse(dr3[i].ToString()) + total;
                                itemtotal = itemtotal + total;

                                dr1[i] = total;
                            }
                            else
                            {
                                dr1[i] = "0";
                            }
                        }

                        //合计
                        dr1[t.Columns.Count - 1] = itemtotal.ToString();
                        dr3[t.Columns.Count - 1] = (dr3[t.Columns.Count - 1].ToString() == "" ? 0 : Double.Parse(dr3[t.Columns.Count - 1].ToString())) + itemtotal;

                        t.Rows.Add(dr1);
                        htableUserItem.Add(id, dr1);
                    }
                }
            }

            // Columns are renamed only after filling, because the filling matched on the numeric
            // captions; Month columns take the resource text for keys such as "Month_3", others
            // get the period caption appended to the number.
            for (int i = 1, iCount = t.Columns.Count - 1; i < iCount; i++)
            {
                if (selType == "Month")
                {
                    t.Columns[i].ColumnName = Resources.Common.ResourceManager.GetString("Month_" + t.Columns[i].ColumnName);
                }
                else
                {
                    t.Columns[i].ColumnName = t.Columns[i].ColumnName + dayCaption;
                }
            }

            // Sorting by Sum descending into a new table happens before the totals row is
            // appended, so that row stays last.
            t.DefaultView.Sort = Resources.Report.Cross_Sum + " desc";
            DataTable t1 = t.DefaultView.ToTable();

            // The totals row is shown only outside the advanced group path.
            if (this.ddlStyle.SelectedValue != "TD" || !this.chkIsAdvGroup.Checked)
            {
                DataRow dr1 = t1.NewRow();
                // ItemArray is copied because dr3 belongs to t, not t1; both tables have the same
                // columns in the same order.
                dr1.ItemArray = dr3.ItemArray;
                t1.Rows.Add(dr1);
            }
            this.gvData.DataSource = t1;
            this.gvData.DataBind();
        }

        /// <summary>
        /// Picks the amount for the chosen measure as a string, which CreateReport parses back to
        /// double; any unrecognised measure falls back to cost.
        /// </summary>
        public string getCrsTotal(string criteria, CrossReportSummary crsItem)
        {
            string crsTotal = "";

            switch (criteria)
            {
                case "Pages":
                    crsTotal = crsItem.TotalPages.ToString();
                    break;
                case "Cost":
                    crsTotal = (crsItem.TotalCost).ToString();
                    break;
                case "Jobs":
                    decimal totalJobs = crsItem.TotalJobs;
                    crsTotal = totalJobs.ToString();
                    break;
                default:
                    crsTotal = (crsItem.TotalCost).ToString();
                    break;
            }
            return crsTotal;

        }
        /// <summary>
        /// An empty override disables ASP.NET's check that a control renders inside a server form;
        /// without it, rendering gvData on its own throws.
        /// </summary>
        public override void VerifyRenderingInServerForm(System.Web.UI.Control control) { }
        /// <summary>
        /// The first cell of every row type, header included, gets the "string" class. For cost
        /// reports every data row, the totals row included, shows cells from column 1 onward with
        /// the currency prefix and three decimals.
        /// </summary>
        protected void gvData_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            e.Row.Cells[0].CssClass = "string";
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow && this.ddlCriteria.SelectedValue == "Cost")
            {
                for (int i = 1, iCount = e.Row.Cells.Count; i < iCount; i++)
                {
                    // Each cell's text must be numeric here or Convert.ToDecimal throws; the table
                    // only holds numbers in these columns.
                    e.Row.Cells[i].Text = WebUtility.GetCurrency() + Convert.ToDecimal(e.Row.Cells[i].Text).ToString("0.000");
                }
            }
        }
        /// <summary>
        /// Uses the Gregorian calendar with weeks starting on Sunday and week 1 being the week that
        /// holds the first day of the year.
        /// </summary>
        public string getWeek(DateTime dt)
        {
            System.Globalization.GregorianCalendar gc = new System.Globalization.GregorianCalendar();
            return gc.GetWeekOfYear(dt, System.Globalization.CalendarWeekRule.FirstDay, System.DayOfWeek.Sunday).ToString();
        }

        /// <summary>
        /// Maps months to quarters in blocks of three, e.g. month 8 gives "3".
        /// </summary>
        public string getQuarter(DateTime dt)
        {
            string qt = "";
            int monNo = dt.Month;
            if (monNo <= 3)
            {
                qt = "1";                
            }
            else if (monNo <= 6)
            {
                qt = "2";                
            }
            else if (monNo <= 9)
            {
                qt = "3";                
            }
            else
            {
                qt = "4";                
            }
            return qt;
        }

        protected void ddlStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindCheckBoxContainSubSector();
        }

        /// <summary>
        /// The sub-group checkbox is shown only when multiple groups are enabled and the group
        /// style "TD" is chosen; hiding it does not clear its Checked state, which CreateReport
        /// reads along with the style.
        /// </summary>
        private void BindCheckBoxContainSubSector()
        {
            this.chkIsAdvGroup.Visible = false;
            if (OptionBLL.EnableMultipleGroup()
                && this.ddlStyle.SelectedValue == "TD")
            {
                this.chkIsAdvGroup.Visible = true;
            }
        }
    }
}
