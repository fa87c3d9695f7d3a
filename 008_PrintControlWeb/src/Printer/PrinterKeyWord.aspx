<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="PrinterKeyWord.aspx.cs" Inherits="PrintControl.Web.Printer.PrinterKeyWord" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Printer, PrinterProp_AuditKeyword %>" /></h2>
    <table>
        <tr id="trKeywordAudit" runat="server">
            <td><asp:Label ID="Label39" runat="server" Text="<%$ Resources:Printer, PrinterProp_AuditKeyword %>" /></td>
            <td>
                <asp:TextBox ID="txtKeywordContent" runat="server" TextMode="MultiLine" Rows="5" Columns="60" />
                <asp:RegularExpressionValidator ID="revKeywordContentValidator" runat="server" ControlToValidate="txtKeywordContent" Display="Dynamic"
                    ValidationExpression="^[^\x3c\x3e]{0,2000}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                <br />
                <asp:Label ID="Label41" runat="server" Text="<%$ Resources:Printer, PrinterBanner_NoteDetail %>" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label12" runat="server" Text="<%$ Resources:Printer, PrinterProp_FilterKeyword %>" /></td>
            <td>
                <asp:TextBox ID="txtDenyContent" runat="server" TextMode="MultiLine" Rows="5" Columns="60" />
                <asp:RegularExpressionValidator ID="revContentValidator" runat="server" ControlToValidate="txtDenyContent" Display="Dynamic"
                    ValidationExpression="^[^\x3c\x3e]{0,2000}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                <br />
                <asp:Label ID="Label15" runat="server" Text="<%$ Resources:Printer, PrinterBanner_NoteDetail %>" />
            </td>
        </tr>
    </table>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
</asp:Content>
