/*
 * Turns report requests into calls on the print-log data layer, using one shared static
 * data-access instance. The summary and cross-report methods translate a requested grouping into
 * column names, choose the user name column from the full-name option, and append a
 * project-charging SQL fragment to the filter string for group reports. GetTypedSummary instead
 * builds one of several report objects and fills in its date, status, printer and filter settings.
 * It then asks that object for both the distinct log types and the grouped result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrintControl.Dal;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;
using PrintControl.Business.ReportTypes;

namespace PrintControl.Business
{
    public class ReportBLL
    {
        private static readonly IPrintLogsDal PrintLogsDal = new PrintLogsDal();
        private static readonly ICommonDal CommonDal = new CommonDal();

        /// <summary>
        /// Returns a SQL fragment that keeps only rows with an empty or null project ID when the
        /// charge-only-on-project option is on, and an empty string otherwise. Callers append the
        /// result to an existing filter, so it starts with AND.
        /// </summary>
        protected static string GetFilterByChargeOnOnlyProject()
        {
            string projectIDCharge = string.Empty;

            if (OptionBLL.EnableChargeOnlyOnProject())
            {
                projectIDCharge = " AND (Pu_ProjectID='' or Pu_ProjectID is null) ";
            }

            return projectIDCharge;
        }

        /// <summary>
        /// Passes the groups dictionary straight to the data layer, with no column mapping or
        /// project filter added here.
        /// </summary>
        public static List<Summary> GetSummary(DateTime start, DateTime end, List<string> logTypes, List<string> status, Dictionary<string, List<GroupsEntity>> groups, string orderby, string sortDirection, string filterStr)
        {
            return (PrintLogsDal.GetSumPrintLogs(start, end, logTypes, status, groups, orderby, sortDirection, filterStr));
        }

        /// <summary>
        /// Maps summaryType to the columns the data layer groups by, then queries. For example,
        /// "Pu_UserID" with the full-name option on gives ["Pu_UserID", "Pu_UserFullName"], and
        /// with it off gives ["Pu_UserID", "Pu_User"].
        /// </summary>
        public static List<Summary> GetSummary(DateTime start, DateTime end, string summaryType, List<string> logTypes, List<string> status, string orderBy, string sortDirection, string filterStr)
        {

            List<string> columns = new List<string>();

            bool isNameShow = OptionBLL.ReportIsFullName();
            switch (summaryType)
            {
                case "Pu_UserID":
                    columns.Add("Pu_UserID");
                    columns.Add(isNameShow ? "Pu_UserFullName" : "Pu_User");
                    break;

                // Only the group summary gets the project-charging filter appended to filterStr.
                case "Pu_GroupID":
                    columns.Add("Pu_GroupID");
                    columns.Add("Pu_GroupName");
                    filterStr += GetFilterByChargeOnOnlyProject();
                    break;

                // Printers are grouped by name alone, without an ID column.
                case "Pu_PrinterID":
                    columns.Add("Pu_PrinterName");
                    break;

                case "Pu_ServerID":
                    columns.Add("Pu_ServerID");
                    columns.Add("Pu_PrinterServer");
                    break;

                case "Pu_FileType":
                    columns.Add("Pu_FileType");
                    break;

                case "Pu_PagesPrinted":
                    columns.Add("Pu_PagesPrinted");
                    break;

                case "Pu_PaperSize":
                    columns.Add("Pu_PaperSize");
                    break;

                case "Pu_Color":
                    columns.Add("Pu_Color");
                    break;

                case "Pu_Duplex":
                    columns.Add("Pu_Duplex");
                    break;

                case "Pu_LogHour":
                    columns.Add("Pu_LogHour");
                    break;

                case "Pu_WeekDay":
                    columns.Add("Pu_WeekDay");
                    break;

                case "Pu_LogDay":
                    columns.Add("Pu_LogDay");
                    break;

                case "Pu_LogMonth":
                    columns.Add("Pu_LogMonth");
                    break;

                case "Pu_LogQuarter":
                    columns.Add("Pu_LogQuarter");
                    break;

                case "Pu_LogYear":
                    columns.Add("Pu_LogYear");
                    break;

                // An unrecognised summaryType leaves columns empty, and the query still runs with
                // that empty list.
                default:
                    break;

            }

            return (PrintLogsDal.GetSumPrintLogs(start, end, logTypes, status, columns, orderBy, sortDirection, filterStr));
        }

        /// <summary>
        /// Both groupByLst and filters belong to the caller and are changed in place before the
        /// query.
        /// </summary>
        public static List<CrossReportSummary> GetCrossReportSummary(List<Param> filters, List<string> groupByLst)
        {
            bool blnIsShowName = OptionBLL.ReportIsFullName();

            // Grouping by user ID also adds the display name column, choosing full name or user
            // name by option. The Contains check stops a duplicate entry if the caller already
            // listed it.
            if (groupByLst.Contains("Pu_UserID"))
                if (blnIsShowName)
                {
                    if (!groupByLst.Contains("Pu_UserFullName"))
                        groupByLst.Add("Pu_UserFullName");

                }
                else
                {
                    if (!groupByLst.Contains("Pu_User"))
                        groupByLst.Add("Pu_User");
                }


            // Grouping by group ID also brings in the group name so rows have a readable label.
            if (groupByLst.Contains("Pu_GroupID"))
                if (!groupByLst.Contains("Pu_GroupName"))
                {
                    groupByLst.Add("Pu_GroupName");
                }

            string filterStr = string.Empty;

            // A Pu_ProjectID filter with an empty value is turned into the SQL fragment and then
            // removed, so it is not also passed on as an ordinary filter.
            if (filters.Contains(new Param() { Name = "Pu_ProjectID", Value = string.Empty }))
            {
                filterStr += GetFilterByChargeOnOnlyProject();
                filters.Remove(new Param() { Name = "Pu_ProjectID", Value = string.Empty });

            }

            return (PrintLogsDal.GetCrossReportSumPrintLogs(filters, groupByLst, filterStr));
        }

        /// <summary>
        /// The settings must all be assigned before GetSummary and GetTypedSummary are called,
        /// since the report object reads them from its properties. Only the group report types
        /// receive the optional group-ID and rights arguments.
        /// </summary>
        public static List<SummaryTypeGrouped> GetTypedSummary(DateTime start, DateTime end, string summaryType, string dataType, List<string> status, bool justOutPut, string printerID, out List<string> logtypes, string filterStr, List<int> selectedGroupIdLst = null, bool blnIsSysAdmin = true, List<int> groupIdsWithRoleRights = null)
        {

            IReportType reportType = null;

            switch (summaryType)
            {
                case "User": reportType = new UsersReport(); break;
                case "Project": reportType = new ProjecstReport(); break;
                case "Printer": reportType = new PrintersReport(); break;
                case "GroupWithSubGroup": reportType = new GroupsWithSubGroupsReport(selectedGroupIdLst, blnIsSysAdmin, groupIdsWithRoleRights); break;
                case "GroupWithOutSubGroup": reportType = new GroupsWithOutSubGroupsReport(selectedGroupIdLst); break;
            }

            reportType.StartDate = start;
            reportType.EndDate = end;
            reportType.DataType = dataType;
            reportType.Status = status;
            reportType.JustOutPut = justOutPut;

			List<string> printerIDs = new List<string>();
			// "S" collects the IDs of every printer whose MFPSN is not blank. An empty string sets
			// the list to null, and any other value becomes a one-item list.
			if (printerID == "S")
				PrintersBLL.GetPrinters().Where(q => q.MFPSN.Trim() != string.Empty).ToList().ForEach(q => printerIDs.Add(q.PrinterID.ToString()));
			else if (printerID == string.Empty) printerIDs = null;
			else printerIDs.Add(printerID);

            reportType.PrinterIDs = printerIDs;
            reportType.FilterStr = filterStr;
            reportType.IsFullName = OptionBLL.ReportIsFullName();

            // The out parameter receives each distinct LogType from the plain summary, in
            // first-seen order, before the grouped summary is built.
            logtypes = reportType.GetSummary().Select(q => q.LogType).Distinct().ToList();

            return reportType.GetTypedSummary();

        }
    }
}
