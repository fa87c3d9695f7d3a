<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionManagerRole.aspx.cs" Inherits="PrintControl.Web.Option.OptionManagerRole" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Option, OptionManager_Roles %>" /></h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Repeater ID="rptRoles" runat="server">
                <HeaderTemplate>
                    <table>
                        <tr>
                            <th><asp:CheckBox ID="chkAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkRole_CheckedChanged" /></th>
                            <th><asp:Literal runat="server" Text="<%$ Resources:Option, OptionRole_RoleName %>" /></th>
                            <th><asp:Literal runat="server" Text="<%$ Resources:Option, OptionRole_RoleDesc %>" /></th>
                        </tr>
                </HeaderTemplate>
                <ItemTemplate>
                        <tr>
                            <td>
                                <asp:CheckBox ID="chkRole" runat="server" />
                                <asp:HiddenField ID="hfRoleID" runat="server" Value='<%# Eval("RoleID") %>' />
                            </td>
                            <td><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("RoleName"))) %></td>
                            <td><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("RoleDescr"))) %></td>
                        </tr>
                </ItemTemplate>
                <FooterTemplate>
                    </table>
                </FooterTemplate>
            </asp:Repeater>
            <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
