<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="AddBalance.aspx.cs" Inherits="PrintControl.Web.User.AddBalance" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:User, AddBalance_Title %>" /></h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <table>
                <tr>
                    <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:User, UserProp_UserName %>" /></td>
                    <td><asp:Label ID="lblUserName" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label7" runat="server" Text="<%$ Resources:User, UserProp_UserFullName %>" /></td>
                    <td><asp:Label ID="lblUserFullName" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:User, UserProp_CardID %>" /></td>
                    <td><asp:Label ID="lblCardID" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:User, UserProp_Balance %>" /></td>
                    <td>
                        <asp:Label ID="lblBalance" runat="server" />
                        <asp:Button ID="btnAddBalance" runat="server" Text="<%$ Resources:User, AddBalance_Add %>" OnClick="btnAddBalance_Click" />
                        <asp:TextBox ID="txtBalance" runat="server" Width="80px" />
                    </td>
                </tr>
                <tr>
                    <td></td>
                    <td><asp:Button ID="btnLoad" runat="server" Text="<%$ Resources:User, AddBalance_Load %>" OnClick="btnLoad_Click" /></td>
                </tr>
            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
