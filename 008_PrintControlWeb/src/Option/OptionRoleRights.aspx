<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionRoleRights.aspx.cs" Inherits="PrintControl.Web.Option.OptionRoleRights" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Option, OptionRoleRights_Title %>" /></h2>
            <asp:Label ID="Label2" runat="server" Text="<%$ Resources:Option, OptionRoleRights_RightsDesc %>" />
            <asp:Panel ID="pnlRightsItem" runat="server">
            </asp:Panel>
            <asp:Button ID="btnSave" runat="server" Text="<%$ Resources:Option, OptionReg_Submit %>" OnClick="btnSave_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="<%$ Resources:Option, OptionReg_Cancel %>" OnClick="btnCancel_Click" CausesValidation="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
