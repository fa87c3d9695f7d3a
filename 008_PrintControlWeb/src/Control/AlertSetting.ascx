<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AlertSetting.ascx.cs" Inherits="PrintControl.Web.Control.AlertSetting" %>
<asp:UpdatePanel ID="UpdatePanel4" runat="server">
    <ContentTemplate>
        <asp:Label ID="lblMsg" runat="server" ForeColor="Red" />
        <asp:Label ID="Label1" runat="server" Text="<%$ Resources:PrinterStatusMonitor, AlertStatusSetting %>" />
        <asp:Label ID="lblTemplateName" runat="server" />
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <table class="prop">
            <tr>
                <td class="title"><asp:Label ID="Label14" runat="server" Text="<%$ Resources:PrinterStatusMonitor, GetDataDuration %>" /></td>
                <td>
                    <asp:DropDownList ID="ddlAlertDuration" runat="server">
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, FiveMinutes %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, EveryTenMinutes %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, HalfAnHour %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, AnHour %>" />
                    </asp:DropDownList>
                </td>
            </tr>
            <tr>
                <td class="title"><asp:Label ID="Label7" runat="server" Text="<%$ Resources:PrinterStatusMonitor, WarningDeliver %>" /></td>
                <td>
                    <asp:DropDownList ID="ddlAlertType" runat="server">
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, DeliverByMail %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, DeliverByFTP %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, DeliverByClient %>" />
                    </asp:DropDownList>
                </td>
            </tr>
            <tr>
                <td class="title"><asp:Label ID="Label22" runat="server" Text="<%$ Resources:PrinterStatusMonitor, ReportDeliverDuration %>" /></td>
                <td>
                    <asp:DropDownList ID="ddlReportDuration" runat="server">
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, AWeek %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, AMonth %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, ASeason %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, HalfAYear %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, AYear %>" />
                    </asp:DropDownList>
                </td>
            </tr>
            <tr>
                <td class="title"><asp:Label ID="Label8" runat="server" Text="<%$ Resources:PrinterStatusMonitor, ReportDeliverType %>" /></td>
                <td>
                    <asp:DropDownList ID="ddlReportType" runat="server">
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, DeliverByMail %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, DeliverByFTP %>" />
                        <asp:ListItem Text="<%$ Resources:PrinterStatusMonitor, DeliverByClient %>" />
                    </asp:DropDownList>
                </td>
            </tr>
        </table>
    </ContentTemplate>
</asp:UpdatePanel>
<asp:Label ID="Label3" runat="server" Text="<%$ Resources:PrinterStatusMonitor, PrinterAlertStatus %>" />
<asp:UpdatePanel ID="UpdatePanel2" runat="server">
    <ContentTemplate>
        <asp:GridView ID="GridViewEmptyDataTest" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
            OnPageIndexChanging="GridViewEmptyDataTest_PageIndexChanging" OnRowDataBound="GridViewEmptyDataTest_RowDataBound"
            OnSelectedIndexChanged="GridViewEmptyDataTest_SelectedIndexChanged">
            <Columns>
                <asp:BoundField DataField="temple_id" HeaderText="<%$ Resources:PrinterStatusMonitor, PtrAlertCode %>" />
                <asp:BoundField DataField="alert_name1" HeaderText="<%$ Resources:PrinterStatusMonitor, PtrAlertDescription %>" />
                <asp:TemplateField>
                    <HeaderTemplate>
                        <asp:CheckBox ID="chkAllWarning" runat="server" AutoPostBack="true" OnCheckedChanged="chkAllWarning_CheckedChanged"
                            Text="<%$ Resources:PrinterStatusMonitor, Warning %>" />
                    </HeaderTemplate>
                    <ItemTemplate>
                        <asp:CheckBox ID="chkSelect1" runat="server" AutoPostBack="true" OnCheckedChanged="chkWarning_CheckedChanged" />
                        <asp:Label ID="lblwarning" runat="server" Visible="false" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
            OnPageIndexChanging="GridView1_PageIndexChanging" OnRowDataBound="GridView1_RowDataBound">
            <Columns>
                <asp:BoundField DataField="temple_id" HeaderText="<%$ Resources:PrinterStatusMonitor, PtrAlertCode %>" />
                <asp:BoundField DataField="alert_name1" HeaderText="<%$ Resources:PrinterStatusMonitor, PtrAlertDescription %>" />
                <asp:TemplateField>
                    <HeaderTemplate>
                        <asp:CheckBox ID="chkAllAlert" runat="server" AutoPostBack="true" OnCheckedChanged="chkAllAlert_CheckedChanged"
                            Text="<%$ Resources:PrinterStatusMonitor, Crital %>" />
                    </HeaderTemplate>
                    <ItemTemplate>
                        <asp:CheckBox ID="chkSelect1" runat="server" AutoPostBack="true" OnCheckedChanged="chkAlert_CheckedChanged" />
                        <asp:Label ID="lblAlertCode2" runat="server" Visible="false" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
    </ContentTemplate>
</asp:UpdatePanel>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
