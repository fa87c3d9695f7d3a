<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Alerts.aspx.cs" Inherits="PrintControl.Web.Printer.Alertss" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:PrinterStatusMonitor, AlertStatusSummary %>" /></h2>
    <div>
        <asp:Label ID="Label4" runat="server" Text="<%$ Resources:PrinterStatusMonitor, IPAddress %>" />
        <asp:TextBox ID="txtPrinterIp" runat="server" MaxLength="15" />
        <asp:Label ID="Label2" runat="server" Text="<%$ Resources:PrinterStatusMonitor, PtrAlertDate %>" />
        <asp:TextBox ID="txtStart" runat="server" MaxLength="10" />
        <asp:TextBox ID="txtStartTime" runat="server" MaxLength="8" Text="00:00:00" />
        -
        <asp:TextBox ID="txtEnd" runat="server" MaxLength="10" />
        <asp:TextBox ID="txtEndtime" runat="server" MaxLength="8" Text="23:59:59" />
        <ajaxToolkit:CalendarExtender ID="calStart" runat="server" TargetControlID="txtStart" />
        <ajaxToolkit:CalendarExtender ID="calEnd" runat="server" TargetControlID="txtEnd" />
        <ajaxToolkit:MaskedEditExtender ID="maskStart" runat="server" TargetControlID="txtStartTime" Mask="99:99:99" MaskType="Time" />
        <ajaxToolkit:MaskedEditExtender ID="maskEnd" runat="server" TargetControlID="txtEndtime" Mask="99:99:99" MaskType="Time" />
        <asp:Label ID="Label5" runat="server" Text="<%$ Resources:PrinterStatusMonitor, PrinterModel %>" />
        <asp:TextBox ID="TextBox1" runat="server" MaxLength="100" />
        <asp:Button ID="btnAddManual" runat="server" Text="Search" OnClick="btnExport_Click1" />
        <asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
    </div>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:Chart ID="chart" runat="server" Width="800" Height="300">
                <Series>
                    <asp:Series Name="Critical" ChartArea="chartArea" XValueMember="PrinterName" YValueMembers="CritiacalCount" LegendText="<%$ Resources:PrinterStatusMonitor, AlertCount %>" />
                    <asp:Series Name="Warning" ChartArea="chartArea" XValueMember="PrinterName" YValueMembers="WarningCount" LegendText="<%$ Resources:PrinterStatusMonitor, WarningCount %>" />
                </Series>
                <ChartAreas>
                    <asp:ChartArea Name="chartArea" />
                </ChartAreas>
            </asp:Chart>
            <asp:GridView ID="GridViewEmptyDataTest" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
                OnPageIndexChanging="GridViewEmptyDataTest_PageIndexChanging" OnSorting="GridViewEmptyDataTest_Sorting" OnRowDataBound="GridViewEmptyDataTest_RowDataBound">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate><%# Container.DataItemIndex + 1 %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="PtrModel" HeaderText="<%$ Resources:PrinterStatusMonitor, PrinterModel %>" SortExpression="PtrModel" />
                    <asp:BoundField DataField="ip" HeaderText="<%$ Resources:PrinterStatusMonitor, IPAddress %>" SortExpression="PrinterIP" />
                    <asp:HyperLinkField DataTextField="AlertCount" HeaderText="<%$ Resources:PrinterStatusMonitor, AlertCount %>" SortExpression="AlertCount" />
                    <asp:HyperLinkField DataTextField="AlertTime" HeaderText="<%$ Resources:PrinterStatusMonitor, AlertTime %>" SortExpression="AlertTime" />
                    <asp:HyperLinkField DataTextField="WarningCount" HeaderText="<%$ Resources:PrinterStatusMonitor, WarningCount %>" SortExpression="WarningCount" />
                    <asp:HyperLinkField DataTextField="WarningTime" HeaderText="<%$ Resources:PrinterStatusMonitor, WarningTime %>" SortExpression="WarningTime" />
                    <asp:BoundField DataField="PtrCount" HeaderText="<%$ Resources:PrinterStatusMonitor, PrintCount %>" SortExpression="PtrCount" />
                    <asp:BoundField DataField="AlertRate" HeaderText="<%$ Resources:PrinterStatusMonitor, AlertRatio %>" SortExpression="AlertRate" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
