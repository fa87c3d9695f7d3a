<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="PrinterGroupAdd.aspx.cs" Inherits="PrintControl.Web.PrinterGroup.PrinterGroupAdd" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:PrinterGroup, PrinterGroupProp_Title0 %>" /></h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <table>
                <tr>
                    <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:PrinterGroup, PrinterGroupList_PrinterGroupName %>" /></td>
                    <td>
                        <asp:TextBox ID="txtPrintGroupName" runat="server" MaxLength="50" />
                        <asp:Label ID="lblIsExist" runat="server" ForeColor="Red" Text="<%$ Resources:PrinterGroup, PrinterGroupList_GroupNameIsExist %>" />
                        <asp:RegularExpressionValidator ID="revFileTypeNameValidator" runat="server" ControlToValidate="txtPrintGroupName" Display="Dynamic"
                            ValidationExpression="^[^\x3c\x3e]{1,50}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                        <asp:RequiredFieldValidator ID="rfvFileTypeName" runat="server" ControlToValidate="txtPrintGroupName" Display="Dynamic" ErrorMessage="*" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:PrinterGroup, PrinterGroupProp_Server %>" /></td>
                    <td>
                        <asp:DropDownList ID="ddlServers" runat="server" />
                        <asp:Label ID="lblIsExist0" runat="server" ForeColor="Red" Visible="false" Text="<%$ Resources:Common, Choose %>" />
                    </td>
                </tr>
            </table>
            <asp:Button ID="btnAdd" runat="server" Text="Save" OnClick="btnAdd_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
