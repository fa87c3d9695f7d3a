<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Error.aspx.cs" Inherits="PrintControl.Web.Error" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>Error</title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
        <p>An error occurred while processing the request.</p>
        <p><asp:HyperLink ID="hylLogin" runat="server" NavigateUrl="~/Default.aspx" Text="<%$ Resources:Site, Site_Login %>" /></p>
    </div>
    </form>
</body>
</html>
