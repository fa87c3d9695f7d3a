<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="PrinterBookmark.aspx.cs" Inherits="PrintControl.Web.Printer.PrinterBookmark" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Printer, PrinterProp_Bookmark %>" /> <asp:Literal ID="ltPrinterName" runat="server" /></h2>
    <table>
        <tr>
            <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Printer, PrinterProp_BookmarkType %>" /></td>
            <td>
                <asp:CheckBox ID="chkNormal" runat="server" Checked="true" AutoPostBack="true" OnCheckedChanged="chkNormal_CheckedChanged" Text="<%$ Resources:Printer, PrinterProp_Normal %>" />
                <asp:CheckBox ID="chkAdvance" runat="server" AutoPostBack="true" OnCheckedChanged="chkAdvance_CheckedChanged" Text="<%$ Resources:Printer, PrinterProp_Advanced %>" />
            </td>
        </tr>
        <tr id="trNormal" runat="server">
            <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Printer, PrinterBanner_Items %>" /></td>
            <td>
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <ContentTemplate>
                        <asp:ListBox ID="lbSelect" runat="server" SelectionMode="Multiple" Rows="8" />
                        <asp:Button ID="btnAdd" runat="server" Text="&lt;&lt;" OnClick="btnAdd_Click" />
                        <asp:Button ID="btnRemove" runat="server" Text="&gt;&gt;" OnClick="btnRemove_Click" />
                        <asp:ListBox ID="lbList" runat="server" SelectionMode="Multiple" Rows="8" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Printer, PrinterBookmark_InsertMethod %>" /></td>
            <td>
                <asp:RadioButtonList ID="rbtMethod" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="0" Text="<%$ Resources:Printer, PrinterBookmark_InsertMethod_B %>" />
                    <asp:ListItem Value="1" Text="<%$ Resources:Printer, PrinterBookmark_InsertMethod_E %>" />
                    <asp:ListItem Value="2" Text="<%$ Resources:Printer, PrinterBookmark_InsertMethod_S %>" />
                </asp:RadioButtonList>
            </td>
        </tr>
    </table>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:Button ID="btnSubmit" runat="server" Text="Save" OnClick="btnSubmit_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
