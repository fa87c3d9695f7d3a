<%@ Page Title="" Language="C#" MasterPageFile="~/UserEntrance/UserSite.Master" AutoEventWireup="true" CodeBehind="ChangePwd.aspx.cs" Inherits="PrintControl.Web.UserEntrance.ChangePwd" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:User, UserChangePwd_Title %>" /></h2>
    <table>
        <tr>
            <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:User, UserChangePwd_UserName %>" /></td>
            <td><asp:Label ID="lblUserName" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:User, UserChangePwd_Password %>" /></td>
            <td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" MaxLength="32" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label6" runat="server" Text="<%$ Resources:User, UserChangePwd_ConfirmPassword %>" /></td>
            <td>
                <asp:TextBox ID="txtConfirmPassword" runat="server" TextMode="Password" MaxLength="32" />
                <asp:CompareValidator ID="cvPassword" runat="server" ControlToValidate="txtConfirmPassword" ControlToCompare="txtPassword"
                    Display="Dynamic" ErrorMessage="<%$ Resources:Common, Msg_ComparePassword %>" />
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
