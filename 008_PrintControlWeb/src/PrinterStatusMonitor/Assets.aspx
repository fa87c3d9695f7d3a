<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Assets.aspx.cs" Inherits="PrintControl.Web.PrinterStatusMonitor.Assets" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:PrinterStatusMonitor, Assets %>" /></h2>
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
            <asp:GridView ID="GridViewEmptyDataTest" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvPrinters_RowDataBound">
                <Columns>
                    <asp:BoundField DataField="temple_id" />
                    <asp:TemplateField HeaderText="<%$ Resources:PrinterStatusMonitor, DeviceStatus %>">
                        <ItemTemplate>
                            <asp:Image ID="btnImgStatus" runat="server" />
                            <span><%# Eval("PtrDeviceStatus") %></span>
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="printer_name" HeaderText="<%$ Resources:PrinterStatusMonitor, PrinterName %>" />
                    <asp:BoundField DataField="ip" HeaderText="<%$ Resources:PrinterStatusMonitor, IPAddress %>" />
                    <asp:BoundField DataField="SerialNumber" HeaderText="<%$ Resources:PrinterStatusMonitor, SerialNumber %>" />
                    <asp:BoundField DataField="MacAddress" HeaderText="<%$ Resources:PrinterStatusMonitor, MacAddress %>" />
                    <asp:BoundField DataField="PtrVendor" HeaderText="<%$ Resources:PrinterStatusMonitor, PrinterVendor %>" />
                    <asp:BoundField DataField="PtrModel" HeaderText="<%$ Resources:PrinterStatusMonitor, PrinterModel %>" />
                    <asp:BoundField DataField="PtrIsColorful" HeaderText="<%$ Resources:PrinterStatusMonitor, PrinterColor %>" />
                    <asp:BoundField DataField="PtrTotalCount" HeaderText="<%$ Resources:PrinterStatusMonitor, TotalCount %>" />
                    <asp:BoundField DataField="PtrMonoTotalCount" HeaderText="<%$ Resources:PrinterStatusMonitor, MonoTotalCount %>" />
                    <asp:BoundField DataField="PtrColorTotalCount" HeaderText="<%$ Resources:PrinterStatusMonitor, ColorTotalCount %>" />
                    <asp:BoundField DataField="PtrColorBlack" HeaderText="<%$ Resources:PrinterStatusMonitor, Black %>" />
                    <asp:BoundField DataField="PtrColorCyan" HeaderText="<%$ Resources:PrinterStatusMonitor, Cyan %>" />
                    <asp:BoundField DataField="PtrColorMagenta" HeaderText="<%$ Resources:PrinterStatusMonitor, Magenta %>" />
                    <asp:BoundField DataField="PtrColorYellow" HeaderText="<%$ Resources:PrinterStatusMonitor, Yellow %>" />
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
        // (asked with the row's IP, column 3); set writes the answer ('value&row[&image]').
        function pcFill(query, col, set) {
            var t = document.getElementById('<%= GridViewEmptyDataTest.ClientID %>');
            for (var i = 1; t && i < t.rows.length; i++) {
                (function (c, i) {
                    if (c.length <= col) return;
                    var x = new XMLHttpRequest();
                    x.open('GET', 'GetStatusHandler.ashx?' + query + '=' + encodeURIComponent(c[3].innerText) + '&rowindex=' + i, true);
                    x.onload = function () { (set || pcText)(c[col], x.responseText.split('&')); };
                    x.send();
                })(t.rows[i].cells, i);
            }
        }
        function pcText(cell, v) { cell.textContent = v[0]; }
        function getPrinterStatus() {
            pcFill('GetPrinterStatus', 1, function (cell, v) {
                cell.getElementsByTagName('img')[0].src = v[2];
                cell.getElementsByTagName('span')[0].textContent = v[0];
            });
        }
        function getPrinterModel() { pcFill('GetPrinterModel', 7); }
        function getColorful() { pcFill('GetColorfulbyIP', 8); }
        function getPrinterSerialNumber() { pcFill('GetSerialNumber', 4); }
        function getPrinterMacAddress() { pcFill('GetMacAddress', 5); }
        function getPrinterTotalCount() { pcFill('GetPrinterTotalCount', 9); }
        function getPrinterMonoTotalCount() { pcFill('GetPrinterMonoTotalCount', 10); }
        function getPrinterColorTotalCount() { pcFill('GetPrinterColorTotalCount', 11); }
        function getBlackLevel() { pcFill('GetBlackLevel', 12); }
        function getCyanLevel() { pcFill('GetCyanLevel', 13); }
        function getMagentaLevel() { pcFill('GetMagentaLevel', 14); }
        function getYellowLevel() { pcFill('GetYellowLevel', 15); }
    </script>
</asp:Content>
