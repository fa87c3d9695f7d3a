<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionTemplateXpsBanner.aspx.cs" Inherits="PrintControl.Web.Option.OptionTemplateXpsBanner" %>
<%@ Register Src="~/Control/UctrlPrinterXpsBanner.ascx" TagName="UctrlPrinterXpsBanner" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Option, OptionTemplateHeaderfooter_Title %>" /></h2>
    <h3><asp:Label ID="lblTabGeneralTxt" runat="server" Text="<%$ Resources:Option, OptionTemplate_Title %>" /></h3>
    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMsg" runat="server" ForeColor="Green" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <table>
                <tr>
                    <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Option, OptionTemplate_ConfigName %>" /></td>
                    <td>
                        <asp:TextBox ID="txtName" runat="server" MaxLength="100" />
                        <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="txtName" Display="Dynamic" ErrorMessage="*" />
                        <asp:RegularExpressionValidator ID="revNameValidator" runat="server" ControlToValidate="txtName" Display="Dynamic"
                            ValidationExpression="^[^\x3c\x3e]{1,100}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Option, OptionTemplate_ConfigDesc %>" /></td>
                    <td><asp:TextBox ID="txtDesc" runat="server" MaxLength="255" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Option, OptionTemplate_Type %>" /></td>
                    <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Option, OptionTemplate_Headerfooter %>" /></td>
                </tr>
            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
    <h3><asp:Label ID="lblTabXpsbannerTxt" runat="server" Text="<%$ Resources:Option, OptionTemplate_Headerfooter %>" /></h3>
    <uc1:UctrlPrinterXpsBanner ID="ucPrinterXpsBanner" runat="server" />
    <asp:Button ID="btnSave" runat="server" Text="<%$ Resources:Option, OptionReg_Submit %>" OnClick="btnSave_Click" />
</asp:Content>
