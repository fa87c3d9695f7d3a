<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="SuppliesInfo.aspx.cs" Inherits="PrintControl.Web.PrinterStatusMonitor.SuppliesInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:PrinterStatusMonitor, MarkerSupplies %>" /></h2>
    <div>
        <asp:Label ID="lblServerlst" runat="server" AssociatedControlID="DropDownList1" Text="<%$ Resources:PrinterStatusMonitor, SuppliesColor %>" />
        <asp:DropDownList ID="DropDownList1" runat="server">
            <asp:ListItem Value="" Text="" />
            <asp:ListItem Value="Black" Text="<%$ Resources:PrinterStatusMonitor, Black %>" />
            <asp:ListItem Value="Cyan" Text="<%$ Resources:PrinterStatusMonitor, Cyan %>" />
            <asp:ListItem Value="Magenta" Text="<%$ Resources:PrinterStatusMonitor, Magenta %>" />
            <asp:ListItem Value="Yellow" Text="<%$ Resources:PrinterStatusMonitor, Yellow %>" />
        </asp:DropDownList>
        <asp:Label ID="Label31" runat="server" AssociatedControlID="ddlMonitorMode" Text="<%$ Resources:PrinterStatusMonitor, PtrMarkerSuppliesType %>" />
        <asp:DropDownList ID="ddlMonitorMode" runat="server">
            <asp:ListItem Value="" Text="" />
            <asp:ListItem Value="1" Text="<%$ Resources:PrinterStatusMonitor, Other %>" />
            <asp:ListItem Value="2" Text="<%$ Resources:PrinterStatusMonitor, Unknown %>" />
            <asp:ListItem Value="3" Text="<%$ Resources:PrinterStatusMonitor, Toner %>" />
            <asp:ListItem Value="4" Text="<%$ Resources:PrinterStatusMonitor, WasteToner %>" />
            <asp:ListItem Value="5" Text="<%$ Resources:PrinterStatusMonitor, Ink %>" />
            <asp:ListItem Value="6" Text="<%$ Resources:PrinterStatusMonitor, InkCartridge %>" />
            <asp:ListItem Value="7" Text="<%$ Resources:PrinterStatusMonitor, InkRibbon %>" />
            <asp:ListItem Value="8" Text="<%$ Resources:PrinterStatusMonitor, WasteInk %>" />
            <asp:ListItem Value="9" Text="<%$ Resources:PrinterStatusMonitor, OPC %>" />
            <asp:ListItem Value="10" Text="<%$ Resources:PrinterStatusMonitor, developer %>" />
            <asp:ListItem Value="11" Text="<%$ Resources:PrinterStatusMonitor, FuserOil %>" />
            <asp:ListItem Value="12" Text="<%$ Resources:PrinterStatusMonitor, SolidWax %>" />
            <asp:ListItem Value="13" Text="<%$ Resources:PrinterStatusMonitor, RibbonWax %>" />
            <asp:ListItem Value="14" Text="<%$ Resources:PrinterStatusMonitor, WasteWax %>" />
        </asp:DropDownList>
        <asp:Label ID="Label2" runat="server" AssociatedControlID="txtPrinterName" Text="<%$ Resources:PrinterStatusMonitor, PrinterModel %>" />
        <asp:TextBox ID="txtPrinterName" runat="server" />
        <asp:Label ID="Label3" runat="server" AssociatedControlID="txtPrinterIp" Text="<%$ Resources:PrinterStatusMonitor, IPAddress %>" />
        <asp:TextBox ID="txtPrinterIp" runat="server" />
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
    </div>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewEmptyDataTest" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
                OnPageIndexChanging="GridViewEmptyDataTest_PageIndexChanging" OnSorting="GridViewEmptyDataTest_Sorting"
                OnSelectedIndexChanged="GridViewEmptyDataTest_SelectedIndexChanged">
                <Columns>
                    <asp:BoundField DataField="PtrModel" HeaderText="<%$ Resources:PrinterStatusMonitor, PrinterModel %>" />
                    <asp:BoundField DataField="ip" SortExpression="PrinterIP" HeaderText="<%$ Resources:PrinterStatusMonitor, IPAddress %>" />
                    <asp:BoundField DataField="PtrMarkerSuppliesType" SortExpression="PtrMarkerSuppliesType" HeaderText="<%$ Resources:PrinterStatusMonitor, PtrMarkerSuppliesType %>" />
                    <asp:BoundField DataField="PtrMarkerSuppliesDescription" SortExpression="PtrMarkerSuppliesDescription" HeaderText="<%$ Resources:PrinterStatusMonitor, SuppliesDescription %>" />
                    <asp:BoundField DataField="PtrMarkerSuppliesColor" HeaderText="<%$ Resources:PrinterStatusMonitor, Color %>" />
                    <asp:BoundField DataField="PtrMarkerSuppliesMaxCapacity" SortExpression="PtrMarkerSuppliesMaxCapacity" HeaderText="<%$ Resources:PrinterStatusMonitor, SuppliesMaxCapacity %>" />
                    <asp:BoundField DataField="PtrMarkerSuppliesLevel" SortExpression="PtrMarkerSuppliesLevel" HeaderText="<%$ Resources:PrinterStatusMonitor, SuppliesLevel %>" />
                    <asp:BoundField DataField="PtrMarkerSuppliesLevelRatio" HeaderText="<%$ Resources:PrinterStatusMonitor, SuppliesLevelRatio %>" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="btnAdd" runat="server" Text="Refresh" OnClick="btnAdd_Click" />
    <asp:Button ID="btnAddManual" runat="server" Text="Export" OnClick="btnAddManual_Click" />
</asp:Content>
