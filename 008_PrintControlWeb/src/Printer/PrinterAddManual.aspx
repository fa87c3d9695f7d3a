<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="PrinterAddManual.aspx.cs" Inherits="PrintControl.Web.Printer.PrinterAddManual" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterAdd_Title %>" /></h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <table>
                <tr>
                    <td><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterName %>" /></td>
                    <td>
                        <asp:TextBox ID="txtPrinterName" runat="server" MaxLength="100" />
                        <asp:RequiredFieldValidator ID="rfvPrinterName" runat="server" ControlToValidate="txtPrinterName" Display="Dynamic" ErrorMessage="*" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterIP %>" /></td>
                    <td>
                        <asp:TextBox ID="txtPrinterIP" runat="server" MaxLength="15" />
                        <asp:RegularExpressionValidator ID="revPrinterIP" runat="server" ControlToValidate="txtPrinterIP" Display="Dynamic"
                            ValidationExpression="^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Printer, PrinterAdd_ServerName %>" /></td>
                    <td><asp:DropDownList ID="ddlServerName" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label36" runat="server" Text="<%$ Resources:Printer, PrinterProp_VirtualPrinter %>" /></td>
                    <td><asp:CheckBox ID="chkIsVirtual" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Printer, PrinterProp_Desc %>" /></td>
                    <td><asp:TextBox ID="txtDesc" runat="server" MaxLength="200" /></td>
                </tr>
            </table>
            <asp:Button ID="btnSubmit" runat="server" Text="Save" OnClick="btnSubmit_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
