<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionWebSiteAdd.aspx.cs" Inherits="PrintControl.Web.Option.OptionWebSiteAdd" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Option, OptionWebSite_AddWebSite %>" /></h2>
    <asp:Label ID="Lable2" runat="server" Text="<%$ Resources:Option, OptionWebSite_Remindertxt %>" />
    <table>
        <tr>
            <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Option, OptionWebSite_WebSite %>" /></td>
            <td>
                <asp:TextBox ID="txtWebSite" runat="server" MaxLength="255" />
                <asp:RequiredFieldValidator ID="rfvWebSite" runat="server" ControlToValidate="txtWebSite" Display="Dynamic" ErrorMessage="*" />
                <asp:RegularExpressionValidator ID="revWebSiteValidator" runat="server" ControlToValidate="txtWebSite" Display="Dynamic"
                    ValidationExpression="^[^\x3c\x3e]{1,255}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label4" runat="server" Text="*" /><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Option, OptionWebSite_WebDesc %>" /></td>
            <td>
                <asp:TextBox ID="txtWebSiteDesc" runat="server" MaxLength="255" />
                <asp:RequiredFieldValidator ID="rfvWebSiteDesc" runat="server" ControlToValidate="txtWebSiteDesc" Display="Dynamic" ErrorMessage="*" />
                <asp:RegularExpressionValidator ID="revWebSiteDescValidator" runat="server" ControlToValidate="txtWebSiteDesc" Display="Dynamic"
                    ValidationExpression="^[^\x3c\x3e]{1,255}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
            </td>
        </tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="<%$ Resources:Option, OptionReg_Submit %>" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="<%$ Resources:Option, OptionReg_Cancel %>" OnClick="btnCancel_Click" CausesValidation="false" />
    <div><asp:Label ID="Label5" runat="server" ForeColor="Red" /></div>
</asp:Content>
