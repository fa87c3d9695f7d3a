<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="TimeAnalysis.aspx.cs" Inherits="PrintControl.Web.Report.TimeAnalysis" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Report, Time_Title %>" /></h2>
    <table>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Report, Time_Scope %>" /></td>
            <td>
                <asp:DropDownList ID="ddlSumType" runat="server">
                    <asp:ListItem Value="Pu_LogHour" Text="<%$ Resources:Report, Time_Column_Hour %>" />
                    <asp:ListItem Value="Pu_LogDay" Text="<%$ Resources:Report, Time_Column_Day %>" />
                    <asp:ListItem Value="Pu_WeekDay" Text="<%$ Resources:Report, Time_Column_Week %>" />
                    <asp:ListItem Value="Pu_LogMonth" Text="<%$ Resources:Report, Time_Column_Month %>" />
                    <asp:ListItem Value="Pu_LogQuarter" Text="<%$ Resources:Report, Time_Column_Quarter %>" />
                    <asp:ListItem Value="Pu_LogYear" Text="<%$ Resources:Report, Time_Column_Year %>" />
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Report, Report_Filter_Date %>" /></td>
            <td>
                <asp:TextBox ID="txtStart" runat="server" />
                <asp:TextBox ID="txtStartTime" runat="server" Text="00:00:00" />
                --
                <asp:TextBox ID="txtEnd" runat="server" />
                <asp:TextBox ID="txtEndtime" runat="server" Text="23:59:59" />
            </td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Report, Rank_Filter_JobType %>" /></td>
            <td>
                <asp:CheckBoxList ID="chkJobType" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="P" Selected="True" Text="<%$ Resources:Common, LogType_P %>" />
                    <asp:ListItem Value="C" Selected="True" Text="<%$ Resources:Common, LogType_C %>" />
                    <asp:ListItem Value="S" Selected="True" Text="<%$ Resources:Common, LogType_S %>" />
                    <asp:ListItem Value="F" Selected="True" Text="<%$ Resources:Common, LogType_F %>" />
                </asp:CheckBoxList>
            </td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Report, Report_Filter_Style %>" /></td>
            <td>
                <asp:DropDownList ID="ddlStyle" runat="server">
                    <asp:ListItem Value="Bar" Text="<%$ Resources:Report, Report_Filter_Style_Bar %>" />
                    <asp:ListItem Value="Column" Text="<%$ Resources:Report, Report_Filter_Style_Column %>" />
                    <asp:ListItem Value="Line" Text="<%$ Resources:Report, Report_Filter_Style_Line %>" />
                    <asp:ListItem Value="Pie" Text="<%$ Resources:Report, Report_Filter_Style_Pie %>" />
                    <asp:ListItem Value="Point" Text="<%$ Resources:Report, Report_Filter_Style_Point %>" />
                    <asp:ListItem Value="Area" Text="<%$ Resources:Report, Report_Filter_Style_Area %>" />
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Report, Report_Filter_Status %>" /></td>
            <td>
                <asp:CheckBoxList ID="chkStatus" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="P" Selected="True" Text="<%$ Resources:Report, Report_Filter_Status_Allow %>" />
                    <asp:ListItem Value="D" Text="<%$ Resources:Report, Report_Filter_Status_Deny %>" />
                </asp:CheckBoxList>
            </td>
        </tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
    <div><asp:Label ID="lblDate" runat="server" /></div>
    <asp:Chart ID="chart" runat="server">
        <Series>
            <asp:Series Name="MonoPages" ChartArea="chartArea" XValueMember="Criteria" YValueMembers="TotalMonoPages" />
            <asp:Series Name="TotalPages" ChartArea="chartArea" XValueMember="Criteria" YValueMembers="TotalPages" />
            <asp:Series Name="ColorPages" ChartArea="chartArea" XValueMember="Criteria" YValueMembers="TotalColorPages" />
        </Series>
        <ChartAreas>
            <asp:ChartArea Name="chartArea" />
        </ChartAreas>
    </asp:Chart>
    <asp:GridView ID="gvData" runat="server" AutoGenerateColumns="false" ShowFooter="true" AllowSorting="true"
        OnRowDataBound="gvData_RowDataBound" OnSorting="gvData_Sorting" OnDataBound="gvData_DataBound">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:HyperLink ID="hylName" runat="server" Text='<%# Eval("Criteria") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="TotalPages" SortExpression="Pu_TotalPages" HeaderText="<%$ Resources:Report, Rank_List_TotalPages %>" />
            <asp:BoundField DataField="TotalMonoPages" SortExpression="Pu_MonoPages" HeaderText="<%$ Resources:Report, Report_List_TotalMonoPages %>" />
            <asp:BoundField DataField="TotalColorPages" SortExpression="Pu_ColorPages" HeaderText="<%$ Resources:Report, Report_List_TotalColorPages %>" />
            <asp:BoundField DataField="TotalCost" SortExpression="Pu_TotalCost" HeaderText="<%$ Resources:Report, Rank_List_TotalCost %>" DataFormatString="{0:F3}" />
            <asp:BoundField DataField="TotalJobs" SortExpression="Pu_TotalJobs" HeaderText="<%$ Resources:Report, Rank_List_TotalJobs %>" DataFormatString="{0:F0}" />
        </Columns>
    </asp:GridView>
</asp:Content>
