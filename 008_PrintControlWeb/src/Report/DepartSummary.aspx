<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="DepartSummary.aspx.cs" Inherits="PrintControl.Web.Report.UserSum" %>
<%@ Register Src="~/Control/Log_GroupTree.ascx" TagPrefix="uc" TagName="DepartTreeWithCheckbox" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Report, UserSum_Title %>" /></h2>
    <table>
        <tr>
            <td><asp:Literal ID="Literal2" runat="server" Text="<%$ Resources:Report, Sum_ChartType %>" /></td>
            <td>
                <asp:UpdatePanel ID="x" runat="server">
                    <ContentTemplate>
                        <asp:Panel ID="Panel1" runat="server">
                            <asp:DropDownList ID="ddlCharType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCharType_SelectedIndexChanged">
                                <asp:ListItem Value="UserSum" Text="<%$ Resources:Report, Sum_ChartType_UserSum %>" />
                                <asp:ListItem Value="GroupSum" Text="<%$ Resources:Report, Sum_ChartType_GroupSum %>" />
                                <asp:ListItem Value="ProjectSum" Text="<%$ Resources:Report, Sum_ChartType_ProjectSum %>" />
                                <asp:ListItem Value="ProjectGroupSum" Text="<%$ Resources:Report, Sum_ChartType_ProjectGroupSum %>" />
                            </asp:DropDownList>
                            <asp:CheckBox ID="chkIsAdvGroup" runat="server" Text="<%$ Resources:Report, Rank_Filter_SumType_SelectReportGroups %>" />
                        </asp:Panel>
                    </ContentTemplate>
                </asp:UpdatePanel>
            </td>
        </tr>
        <tr>
            <td><asp:Literal ID="Literal3" runat="server" Text="<%$ Resources:Report, Sum_DataType %>" /></td>
            <td>
                <asp:DropDownList ID="ddlDataType" runat="server">
                    <asp:ListItem Value="page" Text="<%$ Resources:Report, Sum_DataType_Page %>" />
                    <asp:ListItem Value="cost" Text="<%$ Resources:Report, Sum_DataType_Cost %>" />
                    <asp:ListItem Value="summary" Text="<%$ Resources:Report, Sum_DataType_Summary %>" />
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td>
                <asp:UpdatePanel ID="UpdatePanel6" runat="server">
                    <ContentTemplate><asp:Label ID="LblSelectGroup" runat="server" Text="<%$ Resources:Report, Sum_GroupName %>" /></ContentTemplate>
                </asp:UpdatePanel>
            </td>
            <td>
                <asp:UpdatePanel ID="UpdatePanel7" runat="server">
                    <ContentTemplate><uc:DepartTreeWithCheckbox ID="ddlGroups" runat="server" /></ContentTemplate>
                </asp:UpdatePanel>
            </td>
        </tr>
        <tr>
            <td><asp:Literal ID="Literal5" runat="server" Text="<%$ Resources:Report, Sum_DateTime %>" /></td>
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
            <td><asp:Literal ID="Literal4" runat="server" Text="<%$ Resources:Report, Sum_JustOutput %>" /></td>
            <td><asp:CheckBox ID="chkJustOutput" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Literal ID="Literal6" runat="server" Text="<%$ Resources:Report, Sum_PrinterName %>" /></td>
            <td><asp:DropDownList ID="ddlPrinters" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Literal7" runat="server" Text="<%$ Resources:Report, Report_Filter_Status %>" /></td>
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
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate><asp:Label ID="lblDate" runat="server" /></ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <div id="div1" runat="server">
                <asp:Chart ID="chart" runat="server">
                    <Series>
                        <asp:Series Name="Total" ChartArea="chartArea" />
                    </Series>
                    <ChartAreas>
                        <asp:ChartArea Name="chartArea" />
                    </ChartAreas>
                </asp:Chart>
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <div id="div2" runat="server">
            <asp:GridView ID="gvLogData" runat="server" AutoGenerateColumns="false" ShowFooter="true" AllowPaging="true" PageSize="20"
                OnRowDataBound="gvLogData_RowDataBound" OnDataBound="gvLogData_DataBound" OnDataBinding="gvLogData_DataBinding" OnPageIndexChanging="gvLogData_PageIndexChanging">
                <Columns>
                    <asp:BoundField DataField="MainName" />
                    <asp:BoundField DataField="SubName" />
                    <asp:BoundField DataField="PrintMonoA3" />
                    <asp:BoundField DataField="PrintMonoA4" />
                    <asp:BoundField DataField="PrintMonoOther" />
                    <asp:BoundField DataField="PrintColorA3" />
                    <asp:BoundField DataField="PrintColorA4" />
                    <asp:BoundField DataField="PrintColorOther" />
                    <asp:BoundField DataField="CopyMonoA3" />
                    <asp:BoundField DataField="CopyMonoA4" />
                    <asp:BoundField DataField="CopyMonoOther" />
                    <asp:BoundField DataField="CopyColorA3" />
                    <asp:BoundField DataField="CopyColorA4" />
                    <asp:BoundField DataField="CopyColorOther" />
                    <asp:BoundField DataField="ScanMonoA3" />
                    <asp:BoundField DataField="ScanMonoA4" />
                    <asp:BoundField DataField="ScanMonoOther" />
                    <asp:BoundField DataField="ScanColorA3" />
                    <asp:BoundField DataField="ScanColorA4" />
                    <asp:BoundField DataField="ScanColorOther" />
                    <asp:BoundField DataField="FaxMonoA3" />
                    <asp:BoundField DataField="FaxMonoA4" />
                    <asp:BoundField DataField="FaxMonoOther" />
                    <asp:BoundField DataField="FaxColorA3" />
                    <asp:BoundField DataField="FaxColorA4" />
                    <asp:BoundField DataField="FaxColorOther" />
                    <asp:BoundField DataField="PaperCost" />
                    <asp:BoundField DataField="Total" />
                </Columns>
            </asp:GridView>
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
        <ContentTemplate>
            <div id="div3" runat="server">
                <asp:Chart ID="chart2" runat="server">
                    <Series>
                        <asp:Series Name="CountTotal" ChartArea="chartArea" XValueMember="MainName" YValueMembers="CountTotal" />
                        <asp:Series Name="MoneyTotal" ChartArea="chartArea" XValueMember="MainName" YValueMembers="MoneyTotal" />
                    </Series>
                    <ChartAreas>
                        <asp:ChartArea Name="chartArea" />
                    </ChartAreas>
                </asp:Chart>
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel5" runat="server">
        <ContentTemplate>
            <div id="div4" runat="server">
            <asp:GridView ID="gvLogData2" runat="server" AutoGenerateColumns="false" ShowFooter="true" AllowPaging="true" PageSize="20"
                OnRowDataBound="gvLogData2_RowDataBound" OnDataBound="gvLogData2_DataBound" OnDataBinding="gvLogData2_DataBinding" OnPageIndexChanging="gvLogData2_PageIndexChanging">
                <Columns>
                    <asp:BoundField DataField="MainName" />
                    <asp:BoundField DataField="SubName" />
                    <asp:BoundField DataField="PrintMonoA3" />
                    <asp:BoundField DataField="PrintMonoA4" />
                    <asp:BoundField DataField="PrintMonoOther" />
                    <asp:BoundField DataField="PrintMonoMoneySummary" />
                    <asp:BoundField DataField="PrintMonoCountSummary" />
                    <asp:BoundField DataField="PrintColorA3" />
                    <asp:BoundField DataField="PrintColorA4" />
                    <asp:BoundField DataField="PrintColorOther" />
                    <asp:BoundField DataField="PrintColorMoneySummary" />
                    <asp:BoundField DataField="PrintColorCountSummary" />
                    <asp:BoundField DataField="CopyMonoA3" />
                    <asp:BoundField DataField="CopyMonoA4" />
                    <asp:BoundField DataField="CopyMonoOther" />
                    <asp:BoundField DataField="CopyMonoMoneySummary" />
                    <asp:BoundField DataField="CopyMonoCountSummary" />
                    <asp:BoundField DataField="CopyColorA3" />
                    <asp:BoundField DataField="CopyColorA4" />
                    <asp:BoundField DataField="CopyColorOther" />
                    <asp:BoundField DataField="CopyColorMoneySummary" />
                    <asp:BoundField DataField="CopyColorCountSummary" />
                    <asp:BoundField DataField="ScanMonoA3" />
                    <asp:BoundField DataField="ScanMonoA4" />
                    <asp:BoundField DataField="ScanMonoOther" />
                    <asp:BoundField DataField="ScanMonoMoneySummary" />
                    <asp:BoundField DataField="ScanMonoCountSummary" />
                    <asp:BoundField DataField="ScanColorA3" />
                    <asp:BoundField DataField="ScanColorA4" />
                    <asp:BoundField DataField="ScanColorOther" />
                    <asp:BoundField DataField="ScanColorMoneySummary" />
                    <asp:BoundField DataField="ScanColorCountSummary" />
                    <asp:BoundField DataField="FaxMonoA3" />
                    <asp:BoundField DataField="FaxMonoA4" />
                    <asp:BoundField DataField="FaxMonoOther" />
                    <asp:BoundField DataField="FaxMonoMoneySummary" />
                    <asp:BoundField DataField="FaxMonoCountSummary" />
                    <asp:BoundField DataField="FaxColorA3" />
                    <asp:BoundField DataField="FaxColorA4" />
                    <asp:BoundField DataField="FaxColorOther" />
                    <asp:BoundField DataField="FaxColorMoneySummary" />
                    <asp:BoundField DataField="FaxColorCountSummary" />
                    <asp:BoundField DataField="PaperCostSummary" />
                    <asp:BoundField DataField="MoneyTotal" />
                </Columns>
            </asp:GridView>
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>...</ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
