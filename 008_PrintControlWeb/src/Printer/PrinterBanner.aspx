<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="PrinterBanner.aspx.cs" Inherits="PrintControl.Web.Printer.PrinterBanner" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Printer, PrinterBanner_Title %>" /> <asp:Literal ID="ltPrinterName" runat="server" /></h2>
    <table>
        <tr>
            <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Printer, PrinterBanner_Items %>" /></td>
            <td>
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <ContentTemplate>
                        <asp:ListBox ID="lbSelect" runat="server" SelectionMode="Multiple" Rows="10" />
                        <asp:Button ID="btnAdd" runat="server" Text="&lt;&lt;" OnClick="btnAdd_Click" />
                        <asp:Button ID="btnRemove" runat="server" Text="&gt;&gt;" OnClick="btnRemove_Click" />
                        <asp:ListBox ID="lbList" runat="server" SelectionMode="Multiple" Rows="10" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Printer, PrinterBanner_BannerInsertTo %>" /></td>
            <td>
                <asp:CheckBox ID="chkAll" runat="server" Text="<%$ Resources:Printer, PrinterBanner_All %>" />
                <asp:TextBox ID="txtPage" runat="server" MaxLength="5" Width="60px" />
                <asp:Label ID="Label4" runat="server" Text="<%$ Resources:Printer, PrinterBanner_Note %>" />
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
