<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionRoleAdd.aspx.cs" Inherits="PrintControl.Web.Option.OptionRoleAdd" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Site, Site_Menu_Option_Roles %>" /></h2>
    <table>
        <tr>
            <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Option, OptionRole_RoleName %>" /></td>
            <td>
                <asp:TextBox ID="txtRoleName" runat="server" MaxLength="100" />
                <asp:RequiredFieldValidator ID="rfvRoleName" runat="server" ControlToValidate="txtRoleName" Display="Dynamic" ErrorMessage="*" />
                <asp:RegularExpressionValidator ID="revRoleNameValidator" runat="server" ControlToValidate="txtRoleName" Display="Dynamic"
                    ValidationExpression="^[^\x3c\x3e]{1,100}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Option, OptionRole_RoleDesc %>" /></td>
            <td>
                <asp:TextBox ID="txtRoleDesc" runat="server" MaxLength="200" />
                <asp:RegularExpressionValidator ID="revRoleDescValidator" runat="server" ControlToValidate="txtRoleDesc" Display="Dynamic"
                    ValidationExpression="^[^\x3c\x3e]{0,200}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
            </td>
        </tr>
        <tr>
            <td><asp:CheckBox ID="cbRoleLevel" runat="server" Text="<%$ Resources:Option, OptionRole_RoleLevel %>" Visible="false" /></td>
            <td><asp:DropDownList ID="ddlRoleLevel" runat="server" Visible="false" /></td>
        </tr>
    </table>
    <asp:Button ID="btnSave" runat="server" Text="<%$ Resources:Option, OptionReg_Submit %>" OnClick="btnSave_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="<%$ Resources:Option, OptionReg_Cancel %>" OnClick="btnCancel_Click" CausesValidation="false" />
</asp:Content>
