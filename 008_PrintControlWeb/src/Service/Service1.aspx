<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Service1.aspx.cs" Inherits="PrintControl.Web.Service.Service1" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
