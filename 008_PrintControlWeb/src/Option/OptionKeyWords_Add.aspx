<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionKeyWords_Add.aspx.cs" Inherits="PrintControl.Web.Option.OptionKeyWords_Add" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Option, OptionKeyWordsEdit %>" /></h2>
    <table>
        <tr>
            <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Option, OptionKeyWordsType %>" /></td>
            <td>
                <asp:DropDownList ID="ddlKeyWordsType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlKeyWordsType_SelectedIndexChanged">
                    <asp:ListItem Value="1" Text="<%$ Resources:Option, OptionKeyWordsType_Include %>" />
                    <asp:ListItem Value="2" Text="<%$ Resources:Option, OptionKeyWordsType_Exclude %>" />
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Option, OptionKeyWordsLevel %>" /></td>
            <td>
                <asp:DropDownList ID="ddlKeyWordsLevel" runat="server">
                    <asp:ListItem Value="1" Text="<%$ Resources:Option, OptionKeyWordsLevel_Normal %>" />
                    <asp:ListItem Value="2" Text="<%$ Resources:Option, OptionKeyWordsLevel_High %>" />
                    <asp:ListItem Value="3" Text="<%$ Resources:Option, OptionKeyWordsLevel_Confidential %>" />
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Option, OptionKeyWordsValue %>" /></td>
            <td>
                <asp:TextBox ID="txtKeyWordsValue" runat="server" MaxLength="100" />
                <asp:RequiredFieldValidator ID="rftKeyWordsValue" runat="server" ControlToValidate="txtKeyWordsValue" Display="Dynamic" ErrorMessage="*" />
                <asp:RegularExpressionValidator ID="revtKeyWordsValueValidator" runat="server" ControlToValidate="txtKeyWordsValue" Display="Dynamic"
                    ValidationExpression="^[^\x3c\x3e]{1,100}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
            </td>
        </tr>
    </table>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnAdd_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnDelete_Click" CausesValidation="false" />
</asp:Content>
