<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionCommonSetting.aspx.cs" Inherits="PrintControl.Web.Option.OptionCommonSetting" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Site, Site_Menu_Option_CommonSetting %>" /></h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <table>
                <tr id="divMailSetting" runat="server">
                    <th colspan="2"><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Option, OptionCommonSetting_TitleMail %>" /></th>
                </tr>
                <tr id="TRInputShow" runat="server">
                    <td colspan="2">
                        <asp:Label ID="Label3" runat="server" Text="<%$ Resources:Option, OptionCommonSetting_NotifySystemAdmin %>" />
                        <asp:CheckBox ID="chbNotifySettingAdmin" runat="server" />
                        <asp:Label ID="Label4" runat="server" Text="<%$ Resources:Option, OptionCommonSetting_NotifyAdmin %>" />
                        <asp:CheckBox ID="cbNotifyAdmin" runat="server" />
                        <asp:Label ID="Label18" runat="server" Text="<%$ Resources:Option, OptionCommonSetting_NotifyUser %>" />
                        <asp:CheckBox ID="cbNotifyUser" runat="server" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label19" runat="server" Text="<%$ Resources:Option, OptionCommonSetting_MailTitle %>" /></td>
                    <td>
                        <asp:TextBox ID="txtMailTitle" runat="server" MaxLength="100" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtMailTitle" Display="Dynamic" ErrorMessage="*" />
                        <asp:RegularExpressionValidator ID="revMailTitleValidator" runat="server" ControlToValidate="txtMailTitle" Display="Dynamic"
                            ValidationExpression="^[^\x3c\x3e]{1,100}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label20" runat="server" Text="<%$ Resources:Admin_MailManager, Admin_MailManager_ColumnEmail %>" /></td>
                    <td>
                        <asp:TextBox ID="txtAdminMailAddress" runat="server" MaxLength="100" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtAdminMailAddress" Display="Dynamic" ErrorMessage="*" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtAdminMailAddress" Display="Dynamic"
                            ValidationExpression="^[\w.+-]+@[\w-]+(\.[\w-]+)+$" ErrorMessage="<%$ Resources:Admin_MailManager, Admin_MailManager_Confirm_Email_Invalid %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label21" runat="server" Text="<%$ Resources:Option, OptionCommonSetting_EmailSenderAddress %>" /></td>
                    <td>
                        <asp:TextBox ID="txtMailFrom" runat="server" MaxLength="100" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtMailFrom" Display="Dynamic" ErrorMessage="*" />
                        <asp:RegularExpressionValidator ID="revMailFromValidator" runat="server" ControlToValidate="txtMailFrom" Display="Dynamic"
                            ValidationExpression="^[\w.+-]+@[\w-]+(\.[\w-]+)+$" ErrorMessage="<%$ Resources:Admin_MailManager, Admin_MailManager_Confirm_Email_Invalid %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label22" runat="server" Text="<%$ Resources:Option, OptionCommonSetting_SMTPServer %>" /></td>
                    <td>
                        <asp:TextBox ID="txtSMTPServer" runat="server" MaxLength="100" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtSMTPServer" Display="Dynamic" ErrorMessage="*" />
                        <asp:RegularExpressionValidator ID="revSMTPServerValidator" runat="server" ControlToValidate="txtSMTPServer" Display="Dynamic"
                            ValidationExpression="^[\w.-]{1,100}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label23" runat="server" Text="<%$ Resources:Option, OptionCommonSetting_SMTPUser %>" /></td>
                    <td>
                        <asp:TextBox ID="txtSMTPUser" runat="server" MaxLength="100" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtSMTPUser" Display="Dynamic" ErrorMessage="*" />
                        <asp:RegularExpressionValidator ID="revSMTPUserValidator" runat="server" ControlToValidate="txtSMTPUser" Display="Dynamic"
                            ValidationExpression="^[^\x3c\x3e\s]{1,100}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label24" runat="server" Text="<%$ Resources:Option, OptionCommonSetting_SMTPUserPassword %>" /></td>
                    <td>
                        <asp:TextBox ID="txtSMTPUserPassword" runat="server" TextMode="Password" MaxLength="50" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtSMTPUserPassword" Display="Dynamic" ErrorMessage="*" />
                        <asp:RegularExpressionValidator ID="revSMTPUserPasswordValidator" runat="server" ControlToValidate="txtSMTPUserPassword" Display="Dynamic"
                            ValidationExpression="^.{1,50}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr id="trEnableSsl" runat="server">
                    <td><asp:Label ID="lblEnableSsl" runat="server" Text="<%$ Resources:Option, OptionEnableSsl %>" /></td>
                    <td><asp:CheckBox ID="chkEnableSsl" runat="server" /></td>
                </tr>
                <tr>
                    <th colspan="2"><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Option, OptionCommonSetting_TitleFTP %>" /></th>
                </tr>
                <tr id="TRInputShow0" runat="server">
                    <td><asp:Label ID="Label6" runat="server" Text="<%$ Resources:Option, OptionCommonSetting_FtpServerIP %>" /></td>
                    <td>
                        <asp:TextBox ID="txtFtpServerIP" runat="server" MaxLength="15" />
                        <asp:RegularExpressionValidator ID="revServercIPValidator" runat="server" ControlToValidate="txtFtpServerIP" Display="Dynamic"
                            ValidationExpression="^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$" ErrorMessage="*" />
                    </td>
                </tr>
                <tr id="TRInputShow1" runat="server">
                    <td><asp:Label ID="lblUserName" runat="server" Text="<%$ Resources:Option, OptionCommonSetting_UserName %>" /></td>
                    <td><asp:TextBox ID="txtUserName" runat="server" MaxLength="50" /></td>
                </tr>
                <tr id="TRInputShow2" runat="server">
                    <td><asp:Label ID="Label7" runat="server" Text="<%$ Resources:Option, OptionCommonSetting_NewPassword %>" /></td>
                    <td><asp:TextBox ID="txtPwd" runat="server" TextMode="Password" MaxLength="50" /></td>
                </tr>
            </table>
            <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
