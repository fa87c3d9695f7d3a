<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="PrintersBaseInfo.aspx.cs" Inherits="PrintControl.Web.PrinterStatusMonitor.PrintersBaseInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:PrinterStatusMonitor, PrintersBaseInfo %>" /></h2>
    <div>
        <asp:Label ID="lblServerlst" runat="server" AssociatedControlID="DropDownList1" Text="<%$ Resources:PrinterStatusMonitor, PrinterVendor %>" />
        <asp:DropDownList ID="DropDownList1" runat="server">
            <asp:ListItem Value="" Text="" />
            <asp:ListItem Value="TOSHIBA(eBridge 2)" />
            <asp:ListItem Value="TOSHIBA(eBridge 3)" />
            <asp:ListItem Value="Sharp" />
            <asp:ListItem Value="Lexmark" />
            <asp:ListItem Value="Kyocera" />
            <asp:ListItem Value="KonicaMinolta" />
            <asp:ListItem Value="Ricoh" />
        </asp:DropDownList>
        <asp:Label ID="Label31" runat="server" AssociatedControlID="ddlDeviceState" Text="<%$ Resources:PrinterStatusMonitor, DeviceStatus %>" />
        <asp:DropDownList ID="ddlDeviceState" runat="server">
            <asp:ListItem Value="" Text="" />
            <asp:ListItem Value="2" Text="<%$ Resources:PrinterStatusMonitor, Running %>" />
            <asp:ListItem Value="3" Text="<%$ Resources:PrinterStatusMonitor, Warning %>" />
            <asp:ListItem Value="4" Text="<%$ Resources:PrinterStatusMonitor, Testing %>" />
            <asp:ListItem Value="5" Text="<%$ Resources:PrinterStatusMonitor, Closed %>" />
            <asp:ListItem Value="1" Text="<%$ Resources:PrinterStatusMonitor, Unknown %>" />
        </asp:DropDownList>
        <asp:Label ID="Label2" runat="server" AssociatedControlID="txtPrinterName" Text="<%$ Resources:PrinterStatusMonitor, PrinterName %>" />
        <asp:TextBox ID="txtPrinterName" runat="server" />
        <asp:Label ID="Label3" runat="server" AssociatedControlID="txtPrinterIp" Text="<%$ Resources:PrinterStatusMonitor, IPAddress %>" />
        <asp:TextBox ID="txtPrinterIp" runat="server" />
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
    </div>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewEmptyDataTest" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
                OnPageIndexChanging="GridViewEmptyDataTest_PageIndexChanging" OnSorting="GridViewEmptyDataTest_Sorting">
                <Columns>
                    <asp:BoundField DataField="printer_name" SortExpression="PrinterName" HeaderText="<%$ Resources:PrinterStatusMonitor, PrinterName %>" />
                    <asp:BoundField DataField="ip" HeaderText="<%$ Resources:PrinterStatusMonitor, IPAddress %>" />
                    <asp:BoundField DataField="PtrVendor" HeaderText="<%$ Resources:PrinterStatusMonitor, PrinterVendor %>" />
                    <asp:BoundField DataField="PtrModel" HeaderText="<%$ Resources:PrinterStatusMonitor, PrinterModel %>" />
                    <asp:BoundField DataField="PtrDeviceStatus" HeaderText="<%$ Resources:PrinterStatusMonitor, DeviceStatus %>" />
                    <asp:BoundField DataField="PtrIsColorful" HeaderText="<%$ Resources:PrinterStatusMonitor, PrinterColor %>" />
                    <asp:BoundField DataField="PtrColorTotalCount" HeaderText="<%$ Resources:PrinterStatusMonitor, LastMonthPrintCount %>" />
                    <asp:BoundField DataField="PtrColorPrintCount" HeaderText="<%$ Resources:PrinterStatusMonitor, LastMonthAlertCount %>" />
                    <asp:BoundField DataField="PtrColorCopyCount" HeaderText="<%$ Resources:PrinterStatusMonitor, LastMonthAlertTime %>" />
                    <asp:BoundField DataField="PtrDuplexCount" HeaderText="<%$ Resources:PrinterStatusMonitor, AlertRate %>" />
                    <asp:BoundField DataField="PtrDuplexRatio" HeaderText="<%$ Resources:PrinterStatusMonitor, UtilizationRatio %>" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
    <asp:Button ID="btnAddManual" runat="server" Visible="false" />
    <asp:Button ID="btnDelete" runat="server" Visible="false" />
    <asp:Button ID="btnDeleteAll" runat="server" Visible="false" />
    <asp:Button ID="btnRefreshPstatus" runat="server" Visible="false" />
    <asp:Button ID="btnBatchSetting" runat="server" Visible="false" />
    <asp:UpdatePanel ID="UpnlPrinterStatusDes" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlPrinterDetailStatus" runat="server" Visible="false">
                <asp:Label ID="Label6" runat="server" Text="<%$ Resources:PrinterStatusMonitor, PrinterAlertStatus %>" />
                <asp:ImageButton ID="btnClose" runat="server" AlternateText="X" />
                <div><asp:Label ID="Label5" runat="server" Text="<%$ Resources:PrinterStatusMonitor, PrinterName %>" /> <asp:Label ID="lblCurPrinterName" runat="server" /></div>
                <div><asp:Label ID="Label4" runat="server" Text="<%$ Resources:PrinterStatusMonitor, IPAddress %>" /> <asp:Label ID="lblCurPrinterIp" runat="server" /></div>
                <div><asp:Label ID="Label7" runat="server" Text="<%$ Resources:PrinterStatusMonitor, DeviceStatus %>" /> <asp:Label ID="lblCurDevStatus" runat="server" /></div>
                <div><asp:Label ID="Label9" runat="server" Text="<%$ Resources:PrinterStatusMonitor, Warning %>" /> <asp:Label ID="lblStatusWarningMsg" runat="server" /></div>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <script type="text/javascript">
        // Fills column col of every printer row with the answer of GetStatusHandler.ashx to query
        // (asked with the row's IP, column 1); the answer is 'value&row[&image]'.
        function pcFill(query, col) {
            var t = document.getElementById('<%= GridViewEmptyDataTest.ClientID %>');
            for (var i = 1; t && i < t.rows.length; i++) {
                (function (c, i) {
                    if (c.length <= col) return;
                    var x = new XMLHttpRequest();
                    x.open('GET', 'GetStatusHandler.ashx?' + query + '=' + encodeURIComponent(c[1].innerText) + '&rowindex=' + i, true);
                    x.onload = function () { c[col].textContent = x.responseText.split('&')[0]; };
                    x.send();
                })(t.rows[i].cells, i);
            }
        }
        function getPrinterModel() { pcFill('GetPrinterModel', 3); }
        function getPrinterStatus() { pcFill('GetPrinterStatus', 4); }
        function getColorful() { pcFill('GetColorfulbyIP', 5); }
    </script>
</asp:Content>
