<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="PrinterXpsWatermark.aspx.cs" Inherits="PrintControl.Web.Printer.PrinterXpsWatermark" %>
<%@ Register Src="~/Control/UctrlPrinterXpsWatermark.ascx" TagName="UctrlPrinterXpsWatermark" TagPrefix="uc1" %>
<%@ Register Src="~/Control/XpsBannerWmarkTemplateBar.ascx" TagName="XpsBannerWmarkTemplateBar" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterWatermark %>" /></h2>
    <uc1:XpsBannerWmarkTemplateBar ID="tempBar" runat="server" />
    <asp:CheckBox ID="chkXpsWatermarkEnabled" runat="server" Text="<%$ Resources:Printer, PrinterBanner_IsEnabled %>" />
    <uc1:UctrlPrinterXpsWatermark ID="ucPrinterXpsWatermark" runat="server" />
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnApplyWatermarkConfig" runat="server" Text="Apply" OnClick="btnApplyWatermarkConfig_Click" CausesValidation="false" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
</asp:Content>
