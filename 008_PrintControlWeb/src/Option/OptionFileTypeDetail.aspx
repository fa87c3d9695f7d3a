<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionFileTypeDetail.aspx.cs" Inherits="PrintControl.Web.Option.OptionFileTypeDetail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Site, Site_Menu_Option_FileType %>" /></h2>
    <table>
        <tr>
            <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Option, OptionFileType_FileType %>" /></td>
            <td>
                <asp:TextBox ID="txtFileTypeName" runat="server" MaxLength="50" />
                <asp:RegularExpressionValidator ID="revFileTypeNameValidator" runat="server" ControlToValidate="txtFileTypeName" Display="Dynamic"
                    ValidationExpression="^[^\x3c\x3e]{1,50}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                <asp:HiddenField ID="hfFileTypeId" runat="server" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Option, OptionFileType_Suffix %>" /></td>
            <td>
                <asp:TextBox ID="txtFileTypeSuffix" runat="server" MaxLength="20" />
                <asp:RegularExpressionValidator ID="revFileTypeSuffixValidator" runat="server" ControlToValidate="txtFileTypeSuffix" Display="Dynamic"
                    ValidationExpression="^\.?\w{1,19}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Option, OptionFileType_Desc %>" /></td>
            <td>
                <asp:TextBox ID="txtFileTypeDesc" runat="server" MaxLength="200" />
                <asp:RegularExpressionValidator ID="revFileTypeDescValidator" runat="server" ControlToValidate="txtFileTypeDesc" Display="Dynamic"
                    ValidationExpression="^[^\x3c\x3e]{0,200}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
            </td>
        </tr>
    </table>
    <asp:Label ID="Label6" runat="server" />
    <asp:Button ID="btnAdd" runat="server" Text="Save" OnClick="btnAdd_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
</asp:Content>
