<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="UserSetting.aspx.cs" Inherits="PrintControl.Web.User.UserSetting" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <table>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Control, UserSelect_Groups %>" /></td>
            <td><asp:Literal runat="server" Text="<%$ Resources:Control, UserSelect_Users %>" /></td>
            <td><asp:Literal runat="server" Text="<%$ Resources:Control, UserSelect_UsersSelect %>" /></td>
        </tr>
        <tr>
            <td><asp:ListBox ID="lstGroup" runat="server" Rows="10" Width="200px" /></td>
            <td><asp:ListBox ID="lstUser" runat="server" Rows="10" Width="200px" SelectionMode="Multiple" /></td>
            <td><asp:ListBox ID="lstSelectUser" runat="server" Rows="10" Width="200px" SelectionMode="Multiple" /></td>
        </tr>
    </table>
</asp:Content>
