<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Language.ascx.cs" Inherits="PrintControl.Web.Control.Language" %>
<asp:DropDownList ID="ddlLng" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlLng_SelectedIndexChanged">
    <asp:ListItem Value="en-US" Text="English" />
    <asp:ListItem Value="zh-CN" Text="简体中文" />
</asp:DropDownList>
