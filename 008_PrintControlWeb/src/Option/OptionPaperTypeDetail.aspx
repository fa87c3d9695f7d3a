<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionPaperTypeDetail.aspx.cs" Inherits="PrintControl.Web.Option.OptionPaperTypeDetail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Site, Site_Menu_Option_PaperType %>" /></h2>
    <table>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Option, OptionPaperType_PaperType %>" /></td>
            <td>
                <asp:TextBox ID="txtPaperTypeName" runat="server" MaxLength="50" />
                <asp:RegularExpressionValidator ID="revPaperTypeValidator" runat="server" ControlToValidate="txtPaperTypeName" Display="Dynamic"
                    ValidationExpression="^[^\x3c\x3e]{1,50}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Option, OptionPaperType_Height %>" /></td>
            <td>
                <asp:TextBox ID="txtPaperHeight" runat="server" MaxLength="10" />
                <asp:RegularExpressionValidator ID="revPaperHeightValidator" runat="server" ControlToValidate="txtPaperHeight" Display="Dynamic"
                    ValidationExpression="^\d{1,6}(\.\d{1,2})?$" ErrorMessage="<%$ Resources:Common, Msg_NumberLimit %>" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Option, OptionPaperType_Width %>" /></td>
            <td>
                <asp:TextBox ID="txtPaperWidth" runat="server" MaxLength="10" />
                <asp:RegularExpressionValidator ID="revPaperWidthValidator" runat="server" ControlToValidate="txtPaperWidth" Display="Dynamic"
                    ValidationExpression="^\d{1,6}(\.\d{1,2})?$" ErrorMessage="<%$ Resources:Common, Msg_NumberLimit %>" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label6" runat="server" Text="<%$ Resources:Option, OptionPaperType_Size %>" /></td>
            <td>
                <asp:DropDownList ID="ddlSize" runat="server">
                    <asp:ListItem Value="S" Text="S" />
                    <asp:ListItem Value="L" Text="L" />
                </asp:DropDownList>
            </td>
        </tr>
    </table>
    <asp:Button ID="btnAdd" runat="server" Text="Save" OnClick="btnAdd_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
</asp:Content>
