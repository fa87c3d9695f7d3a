<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="PrintControl.Web.Default" %>
<%@ Register Src="~/Control/Language.ascx" TagPrefix="uc" TagName="Language" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server" defaultbutton="btnLogin" defaultfocus="txtUserName">
    <div class="login">
        <h1><asp:Label ID="lblTitle" runat="server" Text="<%$ Resources:Default, Default_LoginTitle %>" /></h1>
        <asp:Label ID="lblMsg" runat="server" CssClass="login-message" />
        <table>
            <tr>
                <td><asp:Label ID="lblUserName" runat="server" AssociatedControlID="txtUserName" Text="<%$ Resources:Default, Default_UserName %>" /></td>
                <td><asp:TextBox ID="txtUserName" runat="server" MaxLength="255" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPassword" runat="server" AssociatedControlID="txtPassword" Text="<%$ Resources:Default, Default_Password %>" /></td>
                <td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" MaxLength="255" /></td>
            </tr>
            <tr id="trAuthMode" runat="server">
                <td><asp:Label ID="lblAuthMode" runat="server" Text="<%$ Resources:Default, Default_TitleAuthentication %>" /></td>
                <td>
                    <asp:RadioButtonList ID="rblAuthMode" runat="server" RepeatDirection="Horizontal">
                        <asp:ListItem Value="1" Selected="True" Text="<%$ Resources:Default, Default_SelectAuthMode1 %>" />
                        <asp:ListItem Value="2" Text="<%$ Resources:Default, Default_SelectAuthMode2 %>" />
                    </asp:RadioButtonList>
                </td>
            </tr>
            <tr>
                <td></td>
                <td><asp:CheckBox ID="chkRemember" runat="server" Text="<%$ Resources:Default, Default_RemenberUserName %>" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:Button ID="btnLogin" runat="server" Text="<%$ Resources:Site, Site_Login %>" OnClick="btnLogin_Click" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblLanguage" runat="server" Text="<%$ Resources:Default, Default_Language %>" /></td>
                <td><uc:Language ID="lng" runat="server" /></td>
            </tr>
        </table>
    </div>
    </form>
</body>
</html>
