<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionManagerPWD.aspx.cs" Inherits="PrintControl.Web.Option.OptionManagerPWD" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Option, OptionManager_ResetPassword %>" /></h2>
    <asp:Label ID="Lable2" runat="server" Text="<%$ Resources:Site, Site_Menu_Option_Administrator %>" />
    <table>
        <tr>
            <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Option, OptionManager_Username %>" /></td>
            <td><asp:Label ID="lbUserName" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Option, OptionManager_NewPassword %>" /></td>
            <td>
                <asp:TextBox ID="TextBox1" runat="server" TextMode="Password" MaxLength="32" />
                <asp:RegularExpressionValidator ID="revPasswordValidator" runat="server" ControlToValidate="TextBox1" Display="Dynamic"
                    ValidationExpression="^.{0,32}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Option, OptionManager_ConfirmPassword %>" /></td>
            <td>
                <asp:TextBox ID="TextBox2" runat="server" TextMode="Password" MaxLength="32" />
                <asp:RegularExpressionValidator ID="revTextBox2" runat="server" ControlToValidate="TextBox2" Display="Dynamic"
                    ValidationExpression="^.{0,32}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TextBox2" ControlToCompare="TextBox1" Display="Dynamic"
                    ErrorMessage="<%$ Resources:Common, Msg_ComparePassword %>" />
            </td>
        </tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="<%$ Resources:Option, OptionReg_Submit %>" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="<%$ Resources:Option, OptionReg_Cancel %>" OnClick="btnCancel_Click" CausesValidation="false" />
    <asp:Label ID="Label5" runat="server" ForeColor="Red" />
</asp:Content>
