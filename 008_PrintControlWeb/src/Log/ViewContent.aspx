<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewContent.aspx.cs" Inherits="PrintControl.Web.Log.ViewContent" %>
<%@ Register Src="~/Control/TiffViewer.ascx" TagPrefix="uc" TagName="TiffViewer" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <div>
        <asp:Label ID="Label1" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Document %>" />
        <asp:LinkButton ID="lbtnDownload" runat="server" OnClick="lbtnDownload_Click" />
        <asp:Label ID="Label2" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Download %>" />
    </div>
    <div><asp:Literal ID="ltMsg" runat="server" /></div>
    <uc:TiffViewer ID="tiffViewer" runat="server" />
    </form>
</body>
</html>
