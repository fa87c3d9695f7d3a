<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UcReportSummary.ascx.cs" Inherits="PrintControl.Web.Control.UcReportSummary" %>
<table>
    <tr>
        <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Report, Rank_Filter_SumType %>" /></td>
        <td>
            <asp:UpdatePanel ID="x" runat="server">
                <ContentTemplate>
                    <asp:Panel ID="Panel1" runat="server">
                        <asp:DropDownList ID="ddlSumType" runat="server">
                            <asp:ListItem Value="User" Text="<%$ Resources:Report, Rank_Filter_SumType_User %>" />
                            <asp:ListItem Value="Group" Text="<%$ Resources:Report, Rank_Filter_SumType_Group %>" />
                            <asp:ListItem Value="Server" Text="<%$ Resources:Report, Rank_Filter_SumType_Server %>" />
                            <asp:ListItem Value="Printer" Text="<%$ Resources:Report, Rank_Filter_SumType_Printer %>" />
                        </asp:DropDownList>
                    </asp:Panel>
                </ContentTemplate>
            </asp:UpdatePanel>
        </td>
    </tr>
    <tr>
        <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Report, Report_Sum_CycleTime %>" /></td>
        <td>
            <asp:UpdatePanel ID="UpdatePanel4" runat="server">
                <ContentTemplate>
                    <asp:DropDownList ID="ddlYearsLst" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlYearsLst_SelectedIndexChanged" />
                    <asp:DropDownList ID="ddlCyclesLst" runat="server" />
                </ContentTemplate>
            </asp:UpdatePanel>
        </td>
    </tr>
    <tr>
        <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Report, Report_Filter_Style %>" /></td>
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
                <asp:Series Name="TotalCost" ChartArea="chartArea" XValueMember="Name" YValueMembers="TotalCost" />
                <asp:Series Name="TotalPages" ChartArea="chartArea" XValueMember="Name" YValueMembers="TotalPages" />
                <asp:Series Name="TotalJobs" ChartArea="chartArea" XValueMember="Name" YValueMembers="TotalJobs" />
            </Series>
            <ChartAreas>
                <asp:ChartArea Name="chartArea" />
            </ChartAreas>
        </asp:Chart>
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel2" runat="server">
    <ContentTemplate>
        <asp:GridView ID="gvData" runat="server" AutoGenerateColumns="false" AllowSorting="true" AllowPaging="true" PageSize="20"
            OnRowDataBound="gvData_RowDataBound" OnSorting="gvData_Sorting" OnDataBound="gvData_DataBound" OnPageIndexChanging="gvData_PageIndexChanging">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:HyperLink ID="hylName" runat="server" Text='<%# Eval("Name") %>' />
                        <asp:Label ID="lblID" runat="server" Text='<%# Eval("ID") %>' Visible="false" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="TotalPages" SortExpression="TotalPages" HeaderText="<%$ Resources:Report, Rank_List_TotalPages %>" />
                <asp:BoundField DataField="TotalCost" SortExpression="TotalCost" HeaderText="<%$ Resources:Report, Rank_List_TotalCost %>" DataFormatString="{0:F3}" />
                <asp:BoundField DataField="TotalJobs" SortExpression="TotalJobs" HeaderText="<%$ Resources:Report, Rank_List_TotalJobs %>" />
            </Columns>
        </asp:GridView>
    </ContentTemplate>
</asp:UpdatePanel>
