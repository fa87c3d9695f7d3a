<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionWebSiteDescription.aspx.cs" Inherits="PrintControl.Web.Option.OptionWebSiteDescription" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Option, OptionWebSite_EditDescription %>" /></h2>
    <asp:Label ID="Lable2" runat="server" Text="<%$ Resources:Option, OptionWebSite_Remindertxt %>" />
    <table>
        <tr>
            <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Option, OptionWebSite_WebSite %>" /></td>
            <td><asp:Label ID="lblWebSite" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Option, OptionWebSite_WebDesc %>" /></td>
            <td><asp:TextBox ID="txtWebSiteDesc" runat="server" MaxLength="255" /></td>
        </tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="<%$ Resources:Option, OptionReg_Submit %>" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="<%$ Resources:Option, OptionReg_Cancel %>" OnClick="btnCancel_Click" CausesValidation="false" />
    <div><asp:Label ID="Label5" runat="server" ForeColor="Red" /></div>
</asp:Content>
