<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="TotalPageCount.aspx.cs" Inherits="PrintControl.Web.PrinterStatusMonitor.TotalPageCount" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <div id="titleDiv" runat="server">
        <h2><asp:Literal runat="server" Text="<%$ Resources:PrinterStatusMonitor, TotalPageCount %>" /></h2>
    </div>
    <div id="searchDiv" runat="server">
        <asp:Label runat="server" AssociatedControlID="txtPrinterIp" Text="<%$ Resources:PrinterStatusMonitor, IPAddress %>" />
        <asp:TextBox ID="txtPrinterIp" runat="server" />
        <asp:Label runat="server" AssociatedControlID="txtEnd" Text="<%$ Resources:Report, Report_Time %>" />
        <asp:TextBox ID="txtEnd" runat="server" Width="90px" />
        <asp:TextBox ID="txtEndtime" runat="server" Width="70px" />
        <asp:Label runat="server" AssociatedControlID="txtPrinterName" Text="<%$ Resources:PrinterStatusMonitor, PrinterModel %>" />
        <asp:TextBox ID="txtPrinterName" runat="server" />
    </div>
    <div id="controlDiv" runat="server">
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
    </div>
    <asp:GridView ID="GridViewEmptyDataTest" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
        OnPageIndexChanging="GridViewEmptyDataTest_PageIndexChanging" OnSorting="GridViewEmptyDataTest_Sorting">
        <Columns>
            <asp:BoundField DataField="PtrModel" HeaderText="<%$ Resources:PrinterStatusMonitor, PrinterModel %>" />
            <asp:BoundField DataField="ip" SortExpression="PrinterIP" HeaderText="<%$ Resources:PrinterStatusMonitor, IPAddress %>" />
            <asp:BoundField DataField="PtrTotalCount" SortExpression="PtrTotalCount" HeaderText="<%$ Resources:PrinterStatusMonitor, TotalCount %>" />
            <asp:BoundField DataField="PtrMonoTotalCount" SortExpression="PtrMonoTotalCount" HeaderText="<%$ Resources:PrinterStatusMonitor, MonoTotalCount %>" />
            <asp:BoundField DataField="PtrMonoPrintCount" SortExpression="PtrMonoPrintCount" HeaderText="<%$ Resources:PrinterStatusMonitor, MonoPrintCount %>" />
            <asp:BoundField DataField="PtrMonoCopyCount" SortExpression="PtrMonoCopyCount" HeaderText="<%$ Resources:PrinterStatusMonitor, MonoCopyCount %>" />
            <asp:BoundField DataField="PtrColorTotalCount" SortExpression="PtrColorTotalCount" HeaderText="<%$ Resources:PrinterStatusMonitor, ColorTotalCount %>" />
            <asp:BoundField DataField="PtrColorPrintCount" SortExpression="PtrColorPrintCount" HeaderText="<%$ Resources:PrinterStatusMonitor, ColorPrintCount %>" />
            <asp:BoundField DataField="PtrColorCopyCount" SortExpression="PtrColorCopyCount" HeaderText="<%$ Resources:PrinterStatusMonitor, ColorCopyCount %>" />
            <asp:BoundField DataField="PtrDuplexCount" SortExpression="PtrDuplexCount" HeaderText="<%$ Resources:PrinterStatusMonitor, DuplexCount %>" />
            <asp:BoundField DataField="PtrDuplexRatio" HeaderText="<%$ Resources:PrinterStatusMonitor, DuplexRatio %>" />
            <asp:BoundField DataField="PtrScanCount" SortExpression="PtrScanCount" HeaderText="<%$ Resources:PrinterStatusMonitor, ScanCount %>" />
            <asp:BoundField DataField="PtrFaxCount" SortExpression="PtrFaxCount" HeaderText="<%$ Resources:PrinterStatusMonitor, FaxCount %>" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
    <asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
</asp:Content>
