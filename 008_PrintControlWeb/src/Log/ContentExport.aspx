<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="ContentExport.aspx.cs" Inherits="PrintControl.Web.Log.ContentExport" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Log, ContentExport_Title %>" /></h2>
    <table>
        <tr>
            <td><asp:Label ID="Label19" runat="server" AssociatedControlID="ddlConvertColor" Text="<%$ Resources:Log, PrintLogDetail_Color %>" /></td>
            <td>
                <asp:DropDownList ID="ddlConvertColor" runat="server">
                    <asp:ListItem Value="M" Text="<%$ Resources:Common, Color_M %>" />
                    <asp:ListItem Value="C" Text="<%$ Resources:Common, Color_C %>" />
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label21" runat="server" AssociatedControlID="chkConvertSameFolder" Text="Same folder" /></td>
            <td><asp:CheckBox ID="chkConvertSameFolder" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label22" runat="server" AssociatedControlID="ddlConvertDPI" Text="DPI" /></td>
            <td>
                <asp:DropDownList ID="ddlConvertDPI" runat="server">
                    <asp:ListItem Value="96" />
                    <asp:ListItem Value="150" />
                    <asp:ListItem Value="200" Selected="True" />
                    <asp:ListItem Value="300" />
                </asp:DropDownList>
            </td>
        </tr>
    </table>
    <asp:Button ID="btnExportContent" runat="server" Text="<%$ Resources:Log, ContentExport_Title %>" OnClick="btnExportContent_Click" />
</asp:Content>
