<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PrintCountSetting.ascx.cs" Inherits="PrintControl.Web.Control.PrintCountSetting" %>
<asp:UpdatePanel ID="UpdatePanel4" runat="server">
    <ContentTemplate>
        <asp:Label ID="lblMsg" runat="server" ForeColor="Red" />
        <asp:Label ID="Label1" runat="server" Text="<%$ Resources:PrinterStatusMonitor, PrintCountSetting %>" />
        <asp:Label ID="lblTemplateName" runat="server" />
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <table class="prop">
            <tr>
                <td class="title"><asp:Label ID="Label14" runat="server" Text="<%$ Resources:PrinterStatusMonitor, GetDataDuration %>" /></td>
                <td>
                    <asp:DropDownList ID="DropDownList12" runat="server">
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, FiveMinutes %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, EveryTenMinutes %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, HalfAnHour %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, AnHour %>" />
                    </asp:DropDownList>
                </td>
            </tr>
            <tr>
                <td class="title"><asp:Label ID="Label3" runat="server" Text="<%$ Resources:PrinterStatusMonitor, ReportDeliverDuration %>" /></td>
                <td>
                    <asp:DropDownList ID="DropDownList1" runat="server">
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, AWeek %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, AMonth %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, ASeason %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, HalfAYear %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, AYear %>" />
                    </asp:DropDownList>
                </td>
            </tr>
            <tr>
                <td class="title"><asp:Label ID="Label4" runat="server" Text="<%$ Resources:PrinterStatusMonitor, ReportDeliverType %>" /></td>
                <td>
                    <asp:DropDownList ID="DropDownList2" runat="server">
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, DeliverByMail %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, DeliverByFTP %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, DeliverByClient %>" />
                    </asp:DropDownList>
                </td>
            </tr>
            <tr>
                <td colspan="2" class="button"><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /></td>
            </tr>
        </table>
    </ContentTemplate>
</asp:UpdatePanel>
