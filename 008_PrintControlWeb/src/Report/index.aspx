<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="index.aspx.cs" Inherits="PrintControl.Web.Report.ReportIndex" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Report, ReportIndex_Title %>" /></h2>
    <h3><asp:Literal runat="server" Text="<%$ Resources:Report, Report_Rank %>" /></h3>
    <ul>
        <li><asp:HyperLink ID="HyperLink5" runat="server" NavigateUrl="~/Report/Rank.aspx?Type=Pu_UserID" Text="<%$ Resources:Report, Report_Rank_User %>" /></li>
        <li><asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/Report/Rank.aspx?Type=Pu_GroupID" Text="<%$ Resources:Report, Report_Rank_Group %>" /></li>
        <li><asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="~/Report/Rank.aspx?Type=Pu_ServerID" Text="<%$ Resources:Report, Report_Rank_Server %>" /></li>
        <li><asp:HyperLink ID="HyperLink3" runat="server" NavigateUrl="~/Report/Rank.aspx?Type=Pu_PrinterID" Text="<%$ Resources:Report, Report_Rank_Printer %>" /></li>
        <li><asp:HyperLink ID="HyperLink4" runat="server" NavigateUrl="~/Report/RankOld.aspx" Text="<%$ Resources:Site, Site_Menu_Report_Rank %>" /></li>
        <li><asp:HyperLink ID="HyperLink18" runat="server" NavigateUrl="~/Report/RankInGroup.aspx" Text="<%$ Resources:Site, Site_Menu_ClientReport_Group %>" /></li>
    </ul>
    <h3><asp:Literal runat="server" Text="<%$ Resources:Report, Report_Time %>" /></h3>
    <ul>
        <li><asp:HyperLink ID="HyperLink6" runat="server" NavigateUrl="~/Report/TimeAnalysis.aspx?Type=Pu_LogHour" Text="<%$ Resources:Report, Report_Time_Hour %>" /></li>
        <li><asp:HyperLink ID="HyperLink7" runat="server" NavigateUrl="~/Report/TimeAnalysis.aspx?Type=Pu_LogDay" Text="<%$ Resources:Report, Report_Time_Day %>" /></li>
        <li><asp:HyperLink ID="HyperLink8" runat="server" NavigateUrl="~/Report/TimeAnalysis.aspx?Type=Pu_WeekDay" Text="<%$ Resources:Report, Report_Time_Week %>" /></li>
        <li><asp:HyperLink ID="HyperLink9" runat="server" NavigateUrl="~/Report/TimeAnalysis.aspx?Type=Pu_LogMonth" Text="<%$ Resources:Report, Report_Time_Month %>" /></li>
        <li><asp:HyperLink ID="HyperLink10" runat="server" NavigateUrl="~/Report/TimeAnalysis.aspx?Type=Pu_LogQuarter" Text="<%$ Resources:Report, Report_Time_Quarter %>" /></li>
        <li><asp:HyperLink ID="HyperLink11" runat="server" NavigateUrl="~/Report/TimeAnalysis.aspx?Type=Pu_LogYear" Text="<%$ Resources:Report, Report_Time_Year %>" /></li>
    </ul>
    <h3><asp:Literal runat="server" Text="<%$ Resources:Report, Report_Task %>" /></h3>
    <ul>
        <li><asp:HyperLink ID="HyperLink12" runat="server" NavigateUrl="~/Report/PrintLogReport.aspx?startDate=&amp;endDate=&amp;status=P,D&amp;jobType=P,C,S,F" Text="<%$ Resources:Site, Site_Menu_Report_Task %>" /></li>
    </ul>
    <h3><asp:Literal runat="server" Text="<%$ Resources:Report, Report_Sum %>" /></h3>
    <ul>
        <li><asp:HyperLink ID="HyperLink13" runat="server" NavigateUrl="~/Report/DepartSummary.aspx" Text="<%$ Resources:Report, Report_Sum_User %>" /></li>
        <li><asp:HyperLink ID="HyperLink15" runat="server" NavigateUrl="~/Report/UserSumOld.aspx" Text="<%$ Resources:Site, Site_Menu_Report_UserSum %>" /></li>
        <li><asp:HyperLink ID="HyperLink14" runat="server" NavigateUrl="~/Report/CrossTabReport.aspx" Text="<%$ Resources:Report, Report_Sum_Cross %>" /></li>
        <li><asp:HyperLink ID="HyperLink16" runat="server" NavigateUrl="~/Report/CrossTabReportOld.aspx" Text="<%$ Resources:Site, Site_Menu_Report_Cross %>" /></li>
        <li><asp:HyperLink ID="HyperLink17" runat="server" NavigateUrl="~/Report/MasterDetailReport.aspx" Text="<%$ Resources:Report, Report_Sum_MasterDetail %>" /></li>
        <li><asp:HyperLink ID="HyperLink19" runat="server" NavigateUrl="~/Report/AgentUserSum.aspx" Text="<%$ Resources:Site, Site_Menu_Report_UserSumAgent %>" /></li>
        <li><asp:HyperLink ID="HyperLink20" runat="server" NavigateUrl="~/Report/AgentUserDetail.aspx" Text="<%$ Resources:Site, Site_Menu_Report_UserDetailAgent %>" /></li>
        <li><asp:HyperLink ID="HyperLink21" runat="server" NavigateUrl="~/Report/AgentPrinterSum.aspx" Text="<%$ Resources:Site, Site_Menu_Report_PrinterSumAgent %>" /></li>
        <li><asp:HyperLink ID="HyperLink22" runat="server" NavigateUrl="~/Report/ReportSummaryPu.aspx" Text="<%$ Resources:Site, Site_Menu_Report_PuSummary %>" /></li>
        <li><asp:HyperLink ID="HyperLink23" runat="server" NavigateUrl="~/Report/ReportSummarySr.aspx" Text="<%$ Resources:Report, Report_Sum_Settings %>" /></li>
    </ul>
</asp:Content>
