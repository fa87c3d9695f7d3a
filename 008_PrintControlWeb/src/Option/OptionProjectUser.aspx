<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionProjectUser.aspx.cs" Inherits="PrintControl.Web.Option.OptionProjectUser" %>
<%@ Register Src="~/Control/UserSelect.ascx" TagName="UserSelect" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Option, OptionProject_User_Title %>" /></h2>
    <div>
        <asp:Literal runat="server" Text="<%$ Resources:Option, OptionProject_ProjectName %>" />:
        <asp:Label ID="lblProjectName" runat="server" />
    </div>
    <uc1:UserSelect ID="userSelect" runat="server" />
    <asp:Button ID="btnSave" runat="server" Text="<%$ Resources:Option, OptionReg_Submit %>" OnClick="btnSave_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="<%$ Resources:Option, OptionReg_Cancel %>" OnClick="btnCancel_Click" CausesValidation="false" />
</asp:Content>
