<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="ReportSummarySr.aspx.cs" Inherits="PrintControl.Web.Report.ReportSummarySr" %>
<%@ Register Src="~/Control/UcReportSummary.ascx" TagPrefix="uc" TagName="UcReportSummary" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function HideIPRowOfTable(mode) {
            var shown = [[0, 1, 2, 3], [4], [5]][mode];
            for (var i = 0; i < 6; i++) {
                var row = document.querySelector('[id$="TRInputShow' + i + '"]');
                if (row) { row.style.display = shown.indexOf(i) >= 0 ? '' : 'none'; }
            }
        }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label8" runat="server" Text="<%$ Resources:Report, Report_Sum %>" /></h2>
    <h3><asp:Label ID="lblReportSummary" runat="server" Text="<%$ Resources:Site, Site_Menu_Report_PuSummary %>" /></h3>
    <asp:Label ID="lblReportSettings" runat="server" Text="<%$ Resources:Report, Report_Sum_Settings %>" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <table>
                <tr>
                    <td><asp:Label ID="Label6" runat="server" Text="<%$ Resources:Report, Report_Sum_ClientMode %>" /></td>
                    <td>
                        <asp:UpdatePanel ID="ddlClientModePanel" runat="server">
                            <ContentTemplate>
                                <asp:DropDownList ID="ddlClientMode" runat="server">
                                    <asp:ListItem Value="PU Client" Text="<%$ Resources:Report, Report_Sum_Mode_PuClient %>" />
                                    <asp:ListItem Value="Server Client" Text="<%$ Resources:Report, Report_Sum_Mode_SumServer %>" />
                                </asp:DropDownList>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Report, Report_Sum_CycleType %>" /></td>
                    <td>
                        <asp:RadioButtonList ID="rblCycle" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="M" Selected="True" Text="<%$ Resources:Common, Month %>" />
                            <asp:ListItem Value="W" Text="<%$ Resources:Common, Week %>" />
                            <asp:ListItem Value="Q" Text="<%$ Resources:Common, Quarter %>" />
                            <asp:ListItem Value="Y" Text="<%$ Resources:Common, Year %>" />
                        </asp:RadioButtonList>
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Report, Report_Sum_SumMode %>" /></td>
                    <td>
                        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                            <ContentTemplate>
                                <asp:RadioButtonList ID="rblServerMode" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rblServerMode_SelectedIndexChanged">
                                    <asp:ListItem Value="FTP" Text="<%$ Resources:Report, Report_Sum_Mode_Ftp %>" />
                                    <asp:ListItem Value="LAN" Text="<%$ Resources:Report, Report_Sum_Mode_Lan %>" />
                                    <asp:ListItem Value="MQ" Text="<%$ Resources:Report, Report_Sum_Mode_MQ %>" />
                                </asp:RadioButtonList>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </td>
                </tr>
                <tr id="TRInputShow0" runat="server">
                    <td><asp:Label ID="Label5" runat="server" AssociatedControlID="txtFtpServerIP" Text="<%$ Resources:Report, Report_Sum_Mode_FtpServerIP %>" /></td>
                    <td>
                        <asp:TextBox ID="txtFtpServerIP" runat="server" MaxLength="15" />
                        <asp:RegularExpressionValidator ID="revServercIPValidator" runat="server" ControlToValidate="txtFtpServerIP" Display="Dynamic"
                            ValidationExpression="^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr id="TRInputShow1" runat="server">
                    <td><asp:Label ID="lblUserName" runat="server" AssociatedControlID="txtUserName" Text="<%$ Resources:Default, Default_UserName %>" /></td>
                    <td><asp:TextBox ID="txtUserName" runat="server" MaxLength="50" /></td>
                </tr>
                <tr id="TRInputShow2" runat="server">
                    <td><asp:Label ID="Label2" runat="server" AssociatedControlID="txtPwd" Text="<%$ Resources:Default, Default_Password %>" /></td>
                    <td><asp:TextBox ID="txtPwd" runat="server" TextMode="Password" MaxLength="50" /></td>
                </tr>
                <tr id="TRInputShow3" runat="server">
                    <td><asp:Label ID="Label4" runat="server" AssociatedControlID="txtPwdC" Text="<%$ Resources:User, UserChangePwd_ConfirmPassword %>" /></td>
                    <td>
                        <asp:TextBox ID="txtPwdC" runat="server" TextMode="Password" MaxLength="50" />
                        <asp:CompareValidator ID="cvPassword" runat="server" ControlToValidate="txtPwdC" ControlToCompare="txtPwd" Display="Dynamic"
                            ErrorMessage="<%$ Resources:Common, Msg_ComparePassword %>" />
                    </td>
                </tr>
                <tr id="TRInputShow4" runat="server">
                    <td><asp:Label ID="Label7" runat="server" AssociatedControlID="txtServerclientIP" Text="<%$ Resources:Report, Report_Sum_Mode_SumServerIP %>" /></td>
                    <td>
                        <asp:TextBox ID="txtServerclientIP" runat="server" MaxLength="15" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtServerclientIP" Display="Dynamic"
                            ValidationExpression="^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr id="TRInputShow5" runat="server">
                    <td><asp:Label ID="Label9" runat="server" AssociatedControlID="txtMQServerIP" Text="<%$ Resources:Report, Report_Sum_Mode_MQServerIP %>" /></td>
                    <td>
                        <asp:TextBox ID="txtMQServerIP" runat="server" MaxLength="15" />
                        <asp:RegularExpressionValidator ID="MQServerIPValidator" runat="server" ControlToValidate="txtMQServerIP" Display="Dynamic"
                            ValidationExpression="^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <uc:UcReportSummary ID="ucReportSummary" runat="server" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>...</ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
