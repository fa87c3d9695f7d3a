<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionProjectDetail.aspx.cs" Inherits="PrintControl.Web.Option.OptionProjectDetail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Option, OptionProject_Detail_Title %>" /></h2>
    <table>
        <tr>
            <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Option, OptionProject_ProjectName %>" /></td>
            <td>
                <asp:TextBox ID="txtProjectName" runat="server" MaxLength="50" />
                <asp:RegularExpressionValidator ID="revProjectName" runat="server" ControlToValidate="txtProjectName" Display="Dynamic"
                    ValidationExpression="^[^\x3c\x3e]{1,50}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                <asp:HiddenField ID="hfProjectID" runat="server" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Option, OptionProject_ProjectDesc %>" /></td>
            <td><asp:TextBox ID="txtProjectDesc" runat="server" TextMode="MultiLine" Rows="3" /></td>
        </tr>
    </table>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
</asp:Content>
