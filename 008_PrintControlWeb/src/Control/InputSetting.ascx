<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="InputSetting.ascx.cs" Inherits="PrintControl.Web.Control.InputSetting" %>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <table class="prop">
            <tr>
                <th colspan="2"><asp:Label ID="Label1" runat="server" Text="<%$ Resources:PrinterStatusMonitor, InputSetting %>"></asp:Label></th>
            </tr>
            <tr>
                <td class="title"><asp:Label ID="Label4" runat="server" Text="<%$ Resources:PrinterStatusMonitor, GetDataDuration %>"></asp:Label></td>
                <td>
                    <asp:DropDownList ID="DropDownList2" runat="server">
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, FiveMinutes %>"></asp:ListItem>
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, EveryTenMinutes %>"></asp:ListItem>
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, HalfAnHour %>"></asp:ListItem>
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, AnHour %>"></asp:ListItem>
                    </asp:DropDownList>
                </td>
            </tr>
            <tr>
                <td class="title"><asp:Label ID="Label2" runat="server" Text="<%$ Resources:PrinterStatusMonitor, AlertThreshold %>"></asp:Label></td>
                <td><asp:TextBox ID="TextBox2" runat="server" MaxLength="3" Width="60px"></asp:TextBox>%</td>
            </tr>
            <tr>
                <td class="title"><asp:Label ID="Label3" runat="server" Text="<%$ Resources:PrinterStatusMonitor, ReportDeliverType %>"></asp:Label></td>
                <td>
                    <asp:DropDownList ID="DropDownList1" runat="server">
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, DeliverByMail %>"></asp:ListItem>
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, DeliverByFTP %>"></asp:ListItem>
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, DeliverByClient %>"></asp:ListItem>
                    </asp:DropDownList>
                </td>
            </tr>
            <tr>
                <td colspan="2" class="button"><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /></td>
            </tr>
        </table>
    </ContentTemplate>
</asp:UpdatePanel>
