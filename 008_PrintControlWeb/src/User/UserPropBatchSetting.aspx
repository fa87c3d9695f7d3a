<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="UserPropBatchSetting.cs" Inherits="PrintControl.Web.User.UserPropBatchSetting" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="lblUserPropTitle" runat="server" Text="<%$ Resources:User, UserPropBatchSet_Title %>" /></h2>
    <asp:UpdatePanel ID="UpdatePanelMsg" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMsg" runat="server" CssClass="message" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <table>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Control, UserSelect_Users %>" /></td>
            <td></td>
            <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Control, UserSelect_UsersSelect %>" /></td>
        </tr>
        <tr>
            <td>
                <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                    <ContentTemplate>
                        <asp:ListBox ID="lstSubSelect" runat="server" SelectionMode="Multiple" Rows="10" Width="250px" OnDataBound="lstSubSelect_DataBound" />
                        <br />
                        <asp:Button ID="btnAdd" runat="server" Text="&gt;&gt;" OnClick="btnAdd_Click" CausesValidation="false" />
                        <asp:Button ID="btnRemove" runat="server" Text="&lt;&lt;" OnClick="btnRemove_Click" CausesValidation="false" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </td>
            <td></td>
            <td>
                <asp:UpdatePanel ID="UpdatePanel3" runat="server">
                    <ContentTemplate>
                        <asp:ListBox ID="lstApplyList" runat="server" SelectionMode="Multiple" Rows="10" Width="250px" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </td>
        </tr>
    </table>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <table>
                <tr id="divNotifyLan" runat="server">
                    <td><asp:Label ID="lblUserLanguageTitle" runat="server" Text="<%$ Resources:User, UserProp_Language %>" /></td>
                    <td>
                        <asp:DropDownList ID="ddlLng" runat="server">
                            <asp:ListItem Value="ENG" Text="English" />
                            <asp:ListItem Value="CHS" Text="简体中文" />
                            <asp:ListItem Value="CHT" Text="繁體中文" />
                        </asp:DropDownList>
                    </td>
                </tr>
                <tr id="divImage" runat="server">
                    <td><asp:Label ID="lblSaveContentTitle" runat="server" Text="<%$ Resources:User, UserProp_CaptureContent %>" /></td>
                    <td><asp:CheckBox ID="chkCaptureContent" runat="server" /></td>
                </tr>
                <tr id="divAcceptNotify" runat="server">
                    <td><asp:Label ID="lblRecieveNotifyTtile" runat="server" Text="<%$ Resources:User, UserProp_ReceiveNotify %>" /></td>
                    <td><asp:CheckBox ID="chkReceiveNotify" runat="server" /></td>
                </tr>
                <tr id="divAudit" runat="server">
                    <td><asp:Label ID="Label24" runat="server" Text="<%$ Resources:User, UserProp_Audit %>" /></td>
                    <td>
                        <asp:DropDownList ID="ddlAudit" runat="server">
                            <asp:ListItem Value="A" Text="<%$ Resources:Common, Audit_A %>" />
                            <asp:ListItem Value="Y" Text="<%$ Resources:Common, Common_Yes %>" />
                            <asp:ListItem Value="N" Text="<%$ Resources:Common, Common_No %>" />
                        </asp:DropDownList>
                    </td>
                </tr>
                <tr id="divCardAudit" runat="server">
                    <td><asp:Label ID="Label27" runat="server" Text="<%$ Resources:User, UserProp_CardAudit %>" /></td>
                    <td>
                        <asp:DropDownList ID="ddlCard" runat="server">
                            <asp:ListItem Value="A" Text="<%$ Resources:Common, Audit_A %>" />
                            <asp:ListItem Value="Y" Text="<%$ Resources:Common, Common_Yes %>" />
                            <asp:ListItem Value="N" Text="<%$ Resources:Common, Common_No %>" />
                        </asp:DropDownList>
                    </td>
                </tr>
                <tr id="divClientAudit" runat="server">
                    <td><asp:Label ID="Label28" runat="server" Text="<%$ Resources:User, UserProp_ClientAudit %>" /></td>
                    <td>
                        <asp:DropDownList ID="ddlClient" runat="server">
                            <asp:ListItem Value="A" Text="<%$ Resources:Common, Audit_A %>" />
                            <asp:ListItem Value="Y" Text="<%$ Resources:Common, Common_Yes %>" />
                            <asp:ListItem Value="N" Text="<%$ Resources:Common, Common_No %>" />
                        </asp:DropDownList>
                    </td>
                </tr>
                <tr id="divUniversalDriverUserAudit" runat="server">
                    <td><asp:Label ID="Label128" runat="server" Text="<%$ Resources:Option, OptionAdvance_UniversalDriverUserAudit %>" /></td>
                    <td>
                        <asp:DropDownList ID="ddlUniversalDriverUserAudit" runat="server">
                            <asp:ListItem Value="A" Text="<%$ Resources:Common, Audit_A %>" />
                            <asp:ListItem Value="Y" Text="<%$ Resources:Common, Common_Yes %>" />
                            <asp:ListItem Value="N" Text="<%$ Resources:Common, Common_No %>" />
                        </asp:DropDownList>
                    </td>
                </tr>
                <tr id="divFollowMe" runat="server">
                    <td><asp:Label ID="Label29" runat="server" Text="<%$ Resources:User, UserProp_FollowMe %>" /></td>
                    <td>
                        <asp:DropDownList ID="ddlFollowMe" runat="server">
                            <asp:ListItem Value="A" Text="<%$ Resources:Common, Audit_A %>" />
                            <asp:ListItem Value="Y" Text="<%$ Resources:Common, Common_Yes %>" />
                            <asp:ListItem Value="N" Text="<%$ Resources:Common, Common_No %>" />
                        </asp:DropDownList>
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblBalanceIncrement" runat="server" Text="<%$ Resources:User, UserProp_BalanceIncrement %>" /></td>
                    <td>
                        <asp:TextBox ID="txtBalanceIncrement" runat="server" Width="80px" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtBalanceIncrement" Display="Dynamic"
                            ValidationExpression="^-?\d{1,14}(\.\d{1,4})?$" ErrorMessage="<%$ Resources:Common, Msg_NumberLimit %>" />
                    </td>
                </tr>
            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
</asp:Content>
