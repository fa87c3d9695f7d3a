<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Setting.aspx.cs" Inherits="PrintControl.Web.PrinterStatusMonitor.Setting" %>
<%@ Register Src="~/Control/AlertSetting.ascx" TagName="AlertSetting" TagPrefix="uc1" %>
<%@ Register Src="~/Control/PrintCountSetting.ascx" TagName="PrintCountSetting" TagPrefix="uc1" %>
<%@ Register Src="~/Control/SuppliesSetting.ascx" TagName="SuppliesSetting" TagPrefix="uc1" %>
<%@ Register Src="~/Control/InputSetting.ascx" TagName="InputSetting" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:PrinterStatusMonitor, MonitorPrinterSetting %>" /></h2>
    <h3><asp:Label ID="Label7" runat="server" Text="<%$ Resources:PrinterStatusMonitor, StatusSetting %>" /></h3>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewEmptyDataTest" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
                OnPageIndexChanging="GridViewEmptyDataTest_PageIndexChanging" OnSelectedIndexChanged="GridViewEmptyDataTest_SelectedIndexChanged"
                OnRowDataBound="gvPrinters_RowDataBound">
                <Columns>
                    <asp:BoundField DataField="temple_id" />
                    <asp:BoundField DataField="printer_name" HeaderText="<%$ Resources:PrinterStatusMonitor, PrinterName %>" />
                    <asp:BoundField DataField="ip" HeaderText="<%$ Resources:PrinterStatusMonitor, IPAddress %>" />
                    <asp:BoundField DataField="PtrModel" HeaderText="<%$ Resources:PrinterStatusMonitor, PrinterModel %>" />
                    <asp:TemplateField HeaderText="<%$ Resources:PrinterStatusMonitor, IsMinitored %>">
                        <ItemTemplate>
                            <input type="checkbox" onclick="setMonitored(this)" <%# Convert.ToBoolean(Eval("IsMinitored")) ? "checked=\"checked\"" : "" %> />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClientClick="return restartMonitor();" />
    <asp:Button ID="ButtonStartMonitor" runat="server" Text="<%$ Resources:PrinterStatusMonitor, StartMonitor %>" OnClick="ButtonStartMonitor_Click" />
    <asp:Button ID="ButtonStopMonitor" runat="server" Text="<%$ Resources:PrinterStatusMonitor, StopMonitor %>" OnClick="ButtonStopMonitor_Click" />
    <script type="text/javascript">
        // Fills column col of every printer row with the answer of GetStatusHandler.ashx to query
        // (asked with the row's IP, column 2, and name, column 1); set writes the answer.
        function pcFill(query, col, set) {
            var t = document.getElementById('<%= GridViewEmptyDataTest.ClientID %>');
            for (var i = 1; t && i < t.rows.length; i++) {
                (function (c, i) {
                    if (c.length <= col) return;
                    var x = new XMLHttpRequest();
                    x.open('GET', 'GetStatusHandler.ashx?' + query + '=' + encodeURIComponent(c[2].innerText) + '&GetPrinterIsAlertByName='
                        + encodeURIComponent(c[1].innerText) + '&rowindex=' + i, true);
                    x.onload = function () { set(c[col], x.responseText.split('&')); };
                    x.send();
                })(t.rows[i].cells, i);
            }
        }
        function getPrinterModel() { pcFill('GetPrinterModel', 3, function (cell, v) { cell.textContent = v[0]; }); }
        function freshAll() { pcFill('GetPrinterIsAlertByIP', 4, function (cell, v) { cell.getElementsByTagName('input')[0].checked = v[0] == 'True'; }); }
        function setMonitored(box) {
            var c = box.parentNode.parentNode.cells, x = new XMLHttpRequest();
            x.open('GET', 'SaveSettings.aspx?SetPrinterAlertedByIP=' + encodeURIComponent(c[2].innerText) + '&SetPrinterAlertedByName='
                + encodeURIComponent(c[1].innerText) + '&isAlerted=' + box.checked, true);
            x.send();
        }
        function restartMonitor() {
            var x = new XMLHttpRequest();
            x.open('GET', 'SaveSettings.aspx?Function=RestartMonitor', true);
            x.send();
            return false;
        }
    </script>
    <h3><asp:Label ID="Label9" runat="server" Text="<%$ Resources:PrinterStatusMonitor, AlertStatusSetting %>" /></h3>
    <uc1:AlertSetting ID="AlertSetting1" runat="server" />
    <h3><asp:Label ID="Label11" runat="server" Text="<%$ Resources:PrinterStatusMonitor, PrintCountSetting %>" /></h3>
    <uc1:PrintCountSetting ID="PrintCountSetting1" runat="server" />
    <h3><asp:Label ID="Label13" runat="server" Text="<%$ Resources:PrinterStatusMonitor, SuppliesSetting %>" /></h3>
    <uc1:SuppliesSetting ID="SuppliesSetting1" runat="server" />
    <h3><asp:Label ID="Label15" runat="server" Text="<%$ Resources:PrinterStatusMonitor, InputSetting %>" /></h3>
    <uc1:InputSetting ID="InputSetting1" runat="server" />
</asp:Content>
