<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="GroupAdd.aspx.cs" Inherits="PrintControl.Web.Group.GroupAdd" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Group, GroupAdd_Title %>" /></h2>
    <table>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Group, GroupAdd_GroupName %>" /></td>
            <td>
                <asp:TextBox ID="txtGroupName" runat="server" MaxLength="50" />
                <asp:RequiredFieldValidator ID="rfvGroupName" runat="server" ControlToValidate="txtGroupName" Display="Dynamic" ErrorMessage="*" />
                <asp:RegularExpressionValidator ID="revGroupNameValidator" runat="server" ControlToValidate="txtGroupName" Display="Dynamic"
                    ValidationExpression="^[^\x3c\x3e]{1,50}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
            </td>
        </tr>
        <tr id="divParentGroup" runat="server">
            <td><asp:Label ID="Label16" runat="server" Text="<%$ Resources:Group, GroupProp_ParentGroupName %>" /></td>
            <td><asp:DropDownList ID="ddlParentGroup" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Group, GroupAdd_GroupDesc %>" /></td>
            <td>
                <asp:TextBox ID="txtGroupDesc" runat="server" MaxLength="255" />
                <asp:RegularExpressionValidator ID="revGroupDescValidator" runat="server" ControlToValidate="txtGroupDesc" Display="Dynamic"
                    ValidationExpression="^[^\x3c\x3e]{0,255}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
            </td>
        </tr>
        <tr>
            <td></td>
            <td>
                <asp:Button ID="btnSubmit" runat="server" Text="<%$ Resources:Option, OptionReg_Submit %>" OnClick="btnSubmit_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="<%$ Resources:Option, OptionReg_Cancel %>" OnClick="btnCancel_Click" CausesValidation="false" />
            </td>
        </tr>
    </table>
</asp:Content>
