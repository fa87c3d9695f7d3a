<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionTemplateWatermark.aspx.cs" Inherits="PrintControl.Web.Option.OptionTemplateWatermark" %>
<%@ Register Src="~/Control/UctrlPrinterXpsWatermark.ascx" TagName="UctrlPrinterXpsWatermark" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Option, OptionTemplateWatermark_Title %>" /></h2>
    <asp:Label ID="lblMsg" runat="server" ForeColor="Green" />
    <table>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Option, OptionTemplate_ConfigName %>" /></td>
            <td><asp:TextBox ID="txtName" runat="server" MaxLength="100" /></td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Option, OptionTemplate_ConfigDesc %>" /></td>
            <td><asp:TextBox ID="txtDesc" runat="server" MaxLength="255" /></td>
        </tr>
    </table>
    <h3><asp:Literal runat="server" Text="<%$ Resources:Option, OptionTemplate_Watermark %>" /></h3>
    <uc1:UctrlPrinterXpsWatermark ID="ucPrinterXpsWatermark" runat="server" />
    <asp:Button ID="btnSave" runat="server" Text="<%$ Resources:Option, OptionReg_Submit %>" OnClick="btnSave_Click" />
</asp:Content>
