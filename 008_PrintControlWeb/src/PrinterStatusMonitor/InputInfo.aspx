<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="InputInfo.aspx.cs" Inherits="PrintControl.Web.PrinterStatusMonitor.InputInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:PrinterStatusMonitor, Input %>" /></h2>
    <div>
        <asp:Label ID="Label4" runat="server" AssociatedControlID="txtInputName" Text="<%$ Resources:PrinterStatusMonitor, InputName %>" />
        <asp:TextBox ID="txtInputName" runat="server" />
        <asp:Label ID="lblServerlst" runat="server" AssociatedControlID="txtInputDesc" Text="<%$ Resources:PrinterStatusMonitor, InputDescription %>" />
        <asp:TextBox ID="txtInputDesc" runat="server" />
        <asp:Label ID="Label31" runat="server" AssociatedControlID="ddlMonitorMode" Text="<%$ Resources:PrinterStatusMonitor, InputType %>" />
        <asp:DropDownList ID="ddlMonitorMode" runat="server">
            <asp:ListItem Value="" Text="" />
            <asp:ListItem Value="1" Text="<%$ Resources:PrinterStatusMonitor, Other %>" />
            <asp:ListItem Value="2" Text="<%$ Resources:PrinterStatusMonitor, Unknown %>" />
            <asp:ListItem Value="3" Text="<%$ Resources:PrinterStatusMonitor, SheetFeedAutoRemovableTray %>" />
            <asp:ListItem Value="4" Text="<%$ Resources:PrinterStatusMonitor, SheetFeedAutoNonRemovableTray %>" />
            <asp:ListItem Value="5" Text="<%$ Resources:PrinterStatusMonitor, SheetFeedManual %>" />
            <asp:ListItem Value="6" Text="<%$ Resources:PrinterStatusMonitor, ContinuousRoll %>" />
            <asp:ListItem Value="7" Text="<%$ Resources:PrinterStatusMonitor, ContinuousFanFold %>" />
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
                OnPageIndexChanging="GridViewEmptyDataTest_PageIndexChanging" OnSorting="GridViewEmptyDataTest_Sorting">
                <Columns>
                    <asp:BoundField DataField="PtrModel" HeaderText="<%$ Resources:PrinterStatusMonitor, PrinterModel %>" />
                    <asp:BoundField DataField="ip" SortExpression="PrinterIP" HeaderText="<%$ Resources:PrinterStatusMonitor, IPAddress %>" />
                    <asp:BoundField DataField="PtrInputMediaName" SortExpression="PtrInputMediaName" HeaderText="<%$ Resources:PrinterStatusMonitor, InputName %>" />
                    <asp:BoundField DataField="PtrInputModel" SortExpression="PtrInputModel" HeaderText="<%$ Resources:PrinterStatusMonitor, InputModel %>" />
                    <asp:BoundField DataField="PtrInputDescription" SortExpression="PtrInputDescription" HeaderText="<%$ Resources:PrinterStatusMonitor, InputDescription %>" />
                    <asp:BoundField DataField="PtrInputType" SortExpression="PtrInputType" HeaderText="<%$ Resources:PrinterStatusMonitor, InputType %>" />
                    <asp:BoundField DataField="PtrInputMaxCapacity" SortExpression="PtrInputMaxCapacity" HeaderText="<%$ Resources:PrinterStatusMonitor, InputMaxCapacity %>" />
                    <asp:BoundField DataField="PtrInputCurrentLevel" SortExpression="PtrInputCurrentLevel" HeaderText="<%$ Resources:PrinterStatusMonitor, InputCurrentLevel %>" />
                    <asp:BoundField DataField="PtrInputLevelRatio" HeaderText="<%$ Resources:PrinterStatusMonitor, InputLevelRatio %>" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="btnAdd" runat="server" Visible="false" />
    <asp:Button ID="btnAddManual" runat="server" Text="Export" OnClick="btnAddManual_Click" />
</asp:Content>
