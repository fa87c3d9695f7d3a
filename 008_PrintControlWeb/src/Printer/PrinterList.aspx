<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="PrinterList.aspx.cs" Inherits="PrintControl.Web.Printer.PrinterList" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Printer, PrinterList_Title %>" /></h2>
    <div>
        <asp:Label ID="lblServerlst" runat="server" Text="<%$ Resources:Printer, PrinterList_Search_Server %>" />
        <asp:DropDownList ID="ddlServer" runat="server" />
        <asp:Label ID="Label31" runat="server" Text="<%$ Resources:Printer, PrinterProp_MonitorMode %>" />
        <asp:DropDownList ID="ddlMonitorMode" runat="server">
            <asp:ListItem Value="" Text="" />
            <asp:ListItem Value="N" Text="<%$ Resources:Printer, PrinterProp_MonitorMode_N %>" />
            <asp:ListItem Value="A" Text="<%$ Resources:Printer, PrinterProp_MonitorMode_A %>" />
            <asp:ListItem Value="S" Text="<%$ Resources:Printer, PrinterProp_MonitorMode_S %>" />
            <asp:ListItem Value="V" Text="<%$ Resources:Printer, PrinterProp_MonitorMode_V %>" />
            <asp:ListItem Value="F" Text="<%$ Resources:Printer, PrinterProp_MonitorMode_F %>" />
        </asp:DropDownList>
        <asp:Label ID="Label2" runat="server" Text="<%$ Resources:Printer, PrinterList_SearchTitle %>" />
        <asp:TextBox ID="txtSearch" runat="server" MaxLength="50" />
        <asp:Label ID="Label3" runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterIP %>" />
        <asp:TextBox ID="txtPrinterIp" runat="server" MaxLength="15" />
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
    </div>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Timer ID="timerRefresh" runat="server" Interval="300000" OnTick="timerRefresh_Tick" />
            <asp:GridView ID="gvPrinters" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true" ShowFooter="true"
                OnRowDataBound="gvPrinters_RowDataBound" OnSorting="gvPrinters_Sorting" OnPageIndexChanging="gvPrinters_PageIndexChanging">
                <Columns>
                    <asp:TemplateField HeaderText="<%$ Resources:Printer, PrinterList_List_Select %>">
                        <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkAll_CheckedChanged" /></HeaderTemplate>
                        <ItemTemplate>
                            <asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelect_CheckedChanged" />
                            <asp:Label ID="lblPrinterID" runat="server" Text='<%# Eval("PrinterID") %>' Visible="false" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Printer, Printer_DeviceStatus %>">
                        <ItemTemplate><asp:ImageButton ID="btnImgStatus" runat="server" AlternateText='<%# Eval("PrinterDeviceStatus") %>' OnClick="btnImgStatus_Click" CausesValidation="false" /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Printer, PrinterList_List_PrinterName %>" SortExpression="PrinterName">
                        <ItemTemplate>
                            <asp:HyperLink ID="hylPrinterName" runat="server" Text='<%# Eval("PrinterName") %>' NavigateUrl='<%# "~/Printer/PrinterProp.aspx?printerID=" + Eval("PrinterID") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Printer, PrinterList_List_ServerName %>" SortExpression="ServerName">
                        <ItemTemplate>
                            <asp:HyperLink ID="hylServerName" runat="server" Text='<%# Eval("ServerName") %>' NavigateUrl='<%# "~/Server/ServerProp.aspx?serverID=" + Eval("ServerID") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Printer, PrinterList_List_CapturePrintContent %>" />
                    <asp:TemplateField HeaderText="<%$ Resources:Printer, PrinterList_List_OverWriteColorAS %>" />
                    <asp:TemplateField HeaderText="<%$ Resources:Printer, PrinterList_List_Resolution %>">
                        <ItemTemplate><asp:Label ID="lblDPI" runat="server" Text='<%# Eval("DPI") %>' /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="TotalJobs" HeaderText="<%$ Resources:Printer, PrinterList_List_TotalJobs %>" SortExpression="TotalJobs" DataFormatString="{0:F0}" />
                    <asp:BoundField DataField="TotalPages" HeaderText="<%$ Resources:Printer, PrinterList_List_TotalPages %>" SortExpression="TotalPages" DataFormatString="{0:F0}" />
                    <asp:BoundField DataField="TotalCost" HeaderText="<%$ Resources:Printer, PrinterList_List_TotalCost %>" SortExpression="TotalCost" />
                </Columns>
            </asp:GridView>
            <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
            <asp:Button ID="btnAddManual" runat="server" Text="Add manually" OnClick="btnAddManual_Click" />
            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
            <asp:Button ID="btnDeleteAll" runat="server" Text="Delete all" OnClick="btnDeleteAll_Click" />
            <asp:Button ID="btnRefreshPstatus" runat="server" Text="<%$ Resources:Printer, Printer_PrinterStatusInfo %>" OnClick="btnRefreshPstatus_Click" />
            <asp:Button ID="btnBatchSetting" runat="server" Text="<%$ Resources:Printer, PrinterPropBatchSet_Title %>" OnClick="btnBatchSetting_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpnlPrinterStatusDes" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlPrinterDetailStatus" runat="server" Visible="false">
                <asp:Label ID="Label6" runat="server" Text="<%$ Resources:Printer, Printer_PrinterStatusInfo %>" />
                <asp:ImageButton ID="btnClose" runat="server" AlternateText="X" OnClick="btnClose_Click" CausesValidation="false" />
                <table>
                    <tr>
                        <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterName %>" /></td>
                        <td><asp:Label ID="lblCurPrinterName" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterIP %>" /></td>
                        <td><asp:Label ID="lblCurPrinterIp" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="Label7" runat="server" Text="<%$ Resources:Printer, Printer_DeviceStatus %>" /></td>
                        <td><asp:Label ID="lblCurDevStatus" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="Label9" runat="server" Text="<%$ Resources:Printer, Printer_StatusWarningMsg %>" /></td>
                        <td><asp:Label ID="lblStatusWarningMsg" runat="server" /></td>
                    </tr>
                </table>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
