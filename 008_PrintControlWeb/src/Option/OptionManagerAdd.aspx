<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionManagerAdd.aspx.cs" Inherits="PrintControl.Web.Option.OptionManagerAdd" %>
<%@ Register Src="~/Control/UserSelect.ascx" TagName="UserSelect" TagPrefix="uc1" %>
<%@ Register Src="~/Control/UserSelectInMultiGroupMode.ascx" TagName="UserSelectInMultiGroupMode" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Option, OptionManager_AddAdmin %>" /></h2>
    <asp:Label ID="Label2" runat="server" Text="<%$ Resources:Control, UserSelect_Users %>" />
    <uc1:UserSelect ID="userSelect" runat="server" />
    <uc1:UserSelectInMultiGroupMode ID="userSelectM" runat="server" />
    <div>
        <asp:Label ID="Label7" runat="server" Text="<%$ Resources:Option, OptionManager_isAdmin %>" />
        <asp:RadioButton ID="rbIsAdmin" runat="server" GroupName="IsAdmin" Checked="true" Text="<%$ Resources:Option, OptionManager_Yes %>" />
        <asp:RadioButton ID="rbNotAdmin" runat="server" GroupName="IsAdmin" Text="<%$ Resources:Option, OptionManager_No %>" />
    </div>
    <asp:Button ID="btnSubmit" runat="server" Text="<%$ Resources:Option, OptionReg_Submit %>" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="<%$ Resources:Option, OptionReg_Cancel %>" OnClick="btnCancel_Click" CausesValidation="false" />
    <asp:Label ID="Label5" runat="server" />
</asp:Content>
