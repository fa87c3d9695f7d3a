<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="RankOld.aspx.cs" Inherits="PrintControl.Web.Report.RankOld" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Report, Rank_Title %>" /></h2>
    <table>
        <tr>
            <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Report, Rank_Filter_SumType %>" /></td>
            <td>
                <asp:UpdatePanel ID="x" runat="server">
                    <ContentTemplate>
                        <asp:Panel ID="Panel1" runat="server">
                            <asp:DropDownList ID="ddlSumType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSumType_SelectedIndexChanged">
                                <asp:ListItem Value="Pu_UserID" Text="<%$ Resources:Report, Rank_Filter_SumType_User %>" />
                                <asp:ListItem Value="Pu_GroupID" Text="<%$ Resources:Report, Rank_Filter_SumType_Group %>" />
                                <asp:ListItem Value="Pu_ServerID" Text="<%$ Resources:Report, Rank_Filter_SumType_Server %>" />
                                <asp:ListItem Value="Pu_PrinterID" Text="<%$ Resources:Report, Rank_Filter_SumType_Printer %>" />
                            </asp:DropDownList>
                            <asp:CheckBox ID="chkIsAdvGroup" runat="server" Text="<%$ Resources:Report, Rank_Filter_SumType_SelectReportGroups %>" />
                        </asp:Panel>
                    </ContentTemplate>
                </asp:UpdatePanel>
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Report, Rank_Filter_Date %>" /></td>
            <td>
                <asp:TextBox ID="txtStart" runat="server" />
                <asp:TextBox ID="txtStartTime" runat="server" Text="00:00:00" />
                --
                <asp:TextBox ID="txtEnd" runat="server" />
                <asp:TextBox ID="txtEndtime" runat="server" Text="23:59:59" />
                <ajaxToolkit:CalendarExtender ID="calStart" runat="server" TargetControlID="txtStart" />
                <ajaxToolkit:CalendarExtender ID="calEnd" runat="server" TargetControlID="txtEnd" />
                <ajaxToolkit:MaskedEditExtender ID="maskStart" runat="server" TargetControlID="txtStartTime" Mask="99:99:99" MaskType="Time" />
                <ajaxToolkit:MaskedEditExtender ID="maskEnd" runat="server" TargetControlID="txtEndtime" Mask="99:99:99" MaskType="Time" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Report, Rank_Filter_JobType %>" /></td>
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
            <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Report, Rank_Filter_Style %>" /></td>
            <td>
                <asp:DropDownList ID="ddlStyle" runat="server">
                    <asp:ListItem Value="Bar" Text="<%$ Resources:Report, Rank_Filter_Style_Bar %>" />
                    <asp:ListItem Value="Column" Text="<%$ Resources:Report, Rank_Filter_Style_Column %>" />
                    <asp:ListItem Value="Line" Text="<%$ Resources:Report, Rank_Filter_Style_Line %>" />
                    <asp:ListItem Value="Pie" Text="<%$ Resources:Report, Rank_Filter_Style_Pie %>" />
                    <asp:ListItem Value="Point" Text="<%$ Resources:Report, Rank_Filter_Style_Point %>" />
                    <asp:ListItem Value="Area" Text="<%$ Resources:Report, Rank_Filter_Style_Area %>" />
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label6" runat="server" Text="<%$ Resources:Report, Rank_Filter_Status %>" /></td>
            <td>
                <asp:CheckBoxList ID="chkStatus" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="P" Selected="True" Text="<%$ Resources:Report, Rank_Filter_Status_Allow %>" />
                    <asp:ListItem Value="D" Text="<%$ Resources:Report, Rank_Filter_Status_Deny %>" />
                </asp:CheckBoxList>
            </td>
        </tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate><asp:Label ID="lblDate" runat="server" /></ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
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
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvData" runat="server" AutoGenerateColumns="false" ShowFooter="true" AllowSorting="true" AllowPaging="true" PageSize="20"
                OnRowDataBound="gvData_RowDataBound" OnSorting="gvData_Sorting" OnDataBound="gvData_DataBound" OnPageIndexChanging="gvData_PageIndexChanging">
                <Columns>
                    <asp:TemplateField HeaderText="<%$ Resources:Report, Rank_List_Criteria %>">
                        <ItemTemplate>
                            <asp:HyperLink ID="hylName" runat="server" Text='<%# Eval("Criteria") %>' />
                            <asp:Label ID="lblID" runat="server" Text='<%# Eval("ID") %>' Visible="false" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="TotalPages" SortExpression="Pu_TotalPages" HeaderText="<%$ Resources:Report, Rank_List_TotalPages %>" />
                    <asp:BoundField DataField="TotalMonoPages" SortExpression="Pu_MonoPages" HeaderText="<%$ Resources:Report, Report_List_TotalMonoPages %>" />
                    <asp:BoundField DataField="TotalColorPages" SortExpression="Pu_ColorPages" HeaderText="<%$ Resources:Report, Report_List_TotalColorPages %>" />
                    <asp:BoundField DataField="TotalCost" SortExpression="Pu_TotalCost" HeaderText="<%$ Resources:Report, Rank_List_TotalCost %>" DataFormatString="{0:F3}" />
                    <asp:BoundField DataField="TotalJobs" SortExpression="Pu_TotalJobs" HeaderText="<%$ Resources:Report, Rank_List_TotalJobs %>" DataFormatString="{0:F0}" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>...</ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
