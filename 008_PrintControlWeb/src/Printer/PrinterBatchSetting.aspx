<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="PrinterBatchSetting.aspx.cs" Inherits="PrintControl.Web.Printer.PrinterBatchSetting" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="lblPrinterPropTitle" runat="server" Text="<%$ Resources:Printer, PrinterPropBatchSet_Title %>" /></h2>
    <asp:UpdatePanel ID="UpdatePanelMsg" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMsg" runat="server" CssClass="message" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <table>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Printer, PrinterList_List_PrinterName %>" /></td>
            <td></td>
            <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Printer, PrinterList_List_Select %>" /></td>
        </tr>
        <tr>
            <td>
                <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                    <ContentTemplate>
                        <asp:ListBox ID="lstSubSelect" runat="server" SelectionMode="Multiple" Rows="10" OnDataBound="lstSubSelect_DataBound" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </td>
            <td>
                <asp:Button ID="btnAdd" runat="server" Text="&gt;&gt;" OnClick="btnAdd_Click" />
                <br />
                <asp:Button ID="btnRemove" runat="server" Text="&lt;&lt;" OnClick="btnRemove_Click" />
            </td>
            <td>
                <asp:UpdatePanel ID="UpdatePanel3" runat="server">
                    <ContentTemplate>
                        <asp:ListBox ID="lstApplyList" runat="server" SelectionMode="Multiple" Rows="10" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </td>
        </tr>
    </table>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <table>
                <tr>
                    <td><asp:Label ID="lblMonitorModeTitle" runat="server" Text="<%$ Resources:Printer, PrinterProp_MonitorMode %>" /></td>
                    <td>
                        <asp:DropDownList ID="ddlMonitorMode" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMonitorMode_SelectedIndexChanged">
                            <asp:ListItem Value="N" Text="<%$ Resources:Printer, PrinterProp_MonitorMode_N %>" />
                            <asp:ListItem Value="A" Text="<%$ Resources:Printer, PrinterProp_MonitorMode_A %>" />
                            <asp:ListItem Value="S" Text="<%$ Resources:Printer, PrinterProp_MonitorMode_S %>" />
                            <asp:ListItem Value="V" Text="<%$ Resources:Printer, PrinterProp_MonitorMode_V %>" />
                            <asp:ListItem Value="F" Text="<%$ Resources:Printer, PrinterProp_MonitorMode_F %>" />
                        </asp:DropDownList>
                    </td>
                </tr>
                <tr id="divAudit" runat="server">
                    <td><asp:Label ID="lblAuditTitle" runat="server" Text="<%$ Resources:Printer, PrinterProp_Audit %>" /></td>
                    <td><asp:CheckBox ID="chkAudit" runat="server" /></td>
                </tr>
                <tr id="divCardAudit" runat="server">
                    <td><asp:Label ID="lblCardAuditTitle" runat="server" Text="<%$ Resources:Printer, PrinterProp_CardAudit %>" /></td>
                    <td><asp:CheckBox ID="chkCardAudit" runat="server" /></td>
                </tr>
                <tr id="divCardLogin" runat="server">
                    <td><asp:Label ID="lblCardLoginTitle" runat="server" Text="<%$ Resources:Printer, PrinterProp_CardLogin %>" /></td>
                    <td><asp:CheckBox ID="chkCardLogin" runat="server" /></td>
                </tr>
                <tr id="divClientAudit" runat="server">
                    <td><asp:Label ID="lblClientAuditTitle" runat="server" Text="<%$ Resources:Printer, PrinterProp_ClientAudit %>" /></td>
                    <td><asp:CheckBox ID="chkClientAudit" runat="server" /></td>
                </tr>
                <tr id="divFollowMe" runat="server">
                    <td><asp:Label ID="lblFollowMeTitle" runat="server" Text="<%$ Resources:Printer, PrinterProp_FollowMe %>" /></td>
                    <td><asp:CheckBox ID="chkFollowMe" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblPrinterColorTitle" runat="server" Text="<%$ Resources:Printer, PrinterProp_Color %>" /></td>
                    <td>
                        <asp:DropDownList ID="ddlColor" runat="server">
                            <asp:ListItem Value="A" Text="<%$ Resources:Common, Color_A %>" />
                            <asp:ListItem Value="C" Text="<%$ Resources:Common, Color_C %>" />
                            <asp:ListItem Value="M" Text="<%$ Resources:Common, Color_M %>" />
                        </asp:DropDownList>
                    </td>
                </tr>
                <tr id="divDetailAnalysis" runat="server">
                    <td><asp:Label ID="lblDetailAnalysisTitle" runat="server" Text="<%$ Resources:Printer, PrinterProp_DetailAnalysis %>" /></td>
                    <td><asp:CheckBox ID="chkDetailAnalysis" runat="server" /></td>
                </tr>
            </table>
            <div id="divImage" runat="server">
                <table>
                    <tr id="TrSaveContent" runat="server">
                        <td><asp:Label ID="lblPrinterContentTitle" runat="server" Text="<%$ Resources:Printer, PrinterProp_Content %>" /></td>
                        <td><asp:CheckBox ID="chkSaveContent" runat="server" /></td>
                    </tr>
                    <tr id="TrSaveImgResolution" runat="server">
                        <td><asp:Label ID="lblPrinterResolutionTitle" runat="server" Text="<%$ Resources:Printer, PrinterProp_Resolution %>" /></td>
                        <td>
                            <asp:DropDownList ID="ddlResolution" runat="server">
                                <asp:ListItem Value="72" Text="72" />
                                <asp:ListItem Value="100" Text="100" />
                                <asp:ListItem Value="150" Text="150" />
                                <asp:ListItem Value="200" Text="200" />
                                <asp:ListItem Value="300" Text="300" />
                            </asp:DropDownList>
                        </td>
                    </tr>
                </table>
            </div>
            <asp:CheckBox ID="chkAdvancedFeature" runat="server" Text="<%$ Resources:Printer, PrinterProp_AdvancedFeature %>" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
</asp:Content>
