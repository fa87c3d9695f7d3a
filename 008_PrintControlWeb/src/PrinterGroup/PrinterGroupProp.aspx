<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="PrinterGroupProp.aspx.cs" Inherits="PrintControl.Web.PrinterGroup.PrinterGroupProp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:PrinterGroup, PrinterGroupProp_Title0 %>" /></h2>
    <table>
        <tr>
            <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:PrinterGroup, PrinterGroupList_PrinterGroupName %>" /></td>
            <td>
                <asp:TextBox ID="txtPrintGroupName" runat="server" MaxLength="50" />
                <asp:RegularExpressionValidator ID="revFileTypeNameValidator" runat="server" ControlToValidate="txtPrintGroupName" Display="Dynamic"
                    ValidationExpression="^[^\x3c\x3e]{1,50}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                <asp:HiddenField ID="hfPrinterGroupId" runat="server" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:PrinterGroup, PrinterGroupProp_Server %>" /></td>
            <td><asp:DropDownList ID="ddlServers" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlServers_SelectedIndexChanged" /></td>
        </tr>
    </table>
    <asp:Label ID="Label4" runat="server" Text="<%$ Resources:PrinterGroup, PrinterGroupList_PrinterModel %>" />
    <table>
        <tr>
            <td><asp:Literal ID="Literal2" runat="server" Text="<%$ Resources:PrinterGroup, PrinterGroupProp_Title1 %>" /></td>
            <td></td>
            <td><asp:Literal ID="Literal3" runat="server" Text="<%$ Resources:PrinterGroup, PrinterGroupProp_Title2 %>" /></td>
        </tr>
        <tr>
            <td>
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <ContentTemplate>
                        <asp:ListBox ID="lstPrinters" runat="server" SelectionMode="Multiple" Rows="10" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </td>
            <td>
                <asp:Button ID="btnAdd" runat="server" Text="&gt;&gt;" OnClick="btnAdd_Click" CausesValidation="false" />
                <br />
                <asp:Button ID="btnRemove" runat="server" Text="&lt;&lt;" OnClick="btnRemove_Click" CausesValidation="false" />
            </td>
            <td>
                <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                    <ContentTemplate>
                        <asp:ListBox ID="lstPrintersSelected" runat="server" SelectionMode="Multiple" Rows="10" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </td>
        </tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Save" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
</asp:Content>
