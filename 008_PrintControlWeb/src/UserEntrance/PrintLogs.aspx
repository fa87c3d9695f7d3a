<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PrintLogs.aspx.cs" Inherits="PrintControl.Web.UserEntrance.PrintLogs" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <table class="summary">
        <tr>
            <td><asp:Label ID="Label1" runat="server" Text="<%$ Resources:UserEntrance, UserEntrance_LoginAs %>" /></td>
            <td><asp:Label ID="lblUserName" runat="server" /></td>
            <td><asp:HyperLink ID="hylChangePwd" runat="server" Text="<%$ Resources:UserEntrance, UserEntrance_ChangePassword %>" /></td>
            <td><asp:HyperLink ID="HyperLink6" runat="server" NavigateUrl="~/Default.aspx?logout=1" Text="<%$ Resources:UserEntrance, UserEntrance_Logout %>" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:UserEntrance, UserEntrance_Detail_Balance %>" /></td>
            <td><asp:Label ID="lblBalance" runat="server" /></td>
            <td><asp:Label ID="Label7" runat="server" Text="<%$ Resources:UserEntrance, UserEntrance_Detail_TotalJobs %>" /></td>
            <td><asp:Label ID="lblTotalJobs" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:UserEntrance, UserEntrance_Detail_Quota %>" /></td>
            <td><asp:Label ID="lblQuota" runat="server" /></td>
            <td><asp:Label ID="Label9" runat="server" Text="<%$ Resources:UserEntrance, UserEntrance_Detail_TotalPages %>" /></td>
            <td><asp:Label ID="lblTotalPages" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label6" runat="server" Text="<%$ Resources:UserEntrance, UserEntrance_Detail_QuotaType %>" /></td>
            <td><asp:Label ID="lblQuotaType" runat="server" /></td>
            <td><asp:Label ID="Label11" runat="server" Text="<%$ Resources:UserEntrance, UserEntrance_Detail_TotalCost %>" /></td>
            <td><asp:Label ID="lblTotalCost" runat="server" /></td>
        </tr>
    </table>
    <table>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:UserEntrance, UserEntrance_Date %>" /></td>
            <td>
                <asp:TextBox ID="txtStart" runat="server" Columns="10" />
                -
                <asp:TextBox ID="txtEnd" runat="server" Columns="10" />
                <ajaxToolkit:CalendarExtender ID="calStart" runat="server" TargetControlID="txtStart" />
                <ajaxToolkit:CalendarExtender ID="calEnd" runat="server" TargetControlID="txtEnd" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:UserEntrance, UserEntrance_JobType %>" /></td>
            <td>
                <asp:CheckBoxList ID="chkJobType" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="P" Selected="True" Text="<%$ Resources:Common, LogType_P %>" />
                    <asp:ListItem Value="C" Selected="True" Text="<%$ Resources:Common, LogType_C %>" />
                    <asp:ListItem Value="S" Selected="True" Text="<%$ Resources:Common, LogType_S %>" />
                    <asp:ListItem Value="F" Selected="True" Text="<%$ Resources:Common, LogType_F %>" />
                </asp:CheckBoxList>
                <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            </td>
        </tr>
    </table>
    <asp:GridView ID="gvPrintLogs" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
        OnRowDataBound="gvPrintLogs_RowDataBound" OnPageIndexChanging="gvPrintLogs_PageIndexChanging">
        <Columns>
            <asp:BoundField DataField="User" HeaderText="<%$ Resources:Log, PrintLogList_List_User %>" />
            <asp:BoundField DataField="GroupName" HeaderText="<%$ Resources:Log, PrintLogList_List_Group %>" />
            <asp:BoundField DataField="Computer" HeaderText="<%$ Resources:Log, PrintLogList_List_Computer %>" />
            <asp:BoundField DataField="SubmitTime" HeaderText="<%$ Resources:Log, PrintLogList_List_SubmitTime %>" />
            <asp:BoundField DataField="PrinterName" HeaderText="<%$ Resources:Log, PrintLogList_List_Printer %>" />
            <asp:TemplateField HeaderText="<%$ Resources:Log, PrintLogList_List_Document %>">
                <ItemTemplate><asp:HyperLink ID="hylDocument" runat="server" Text='<%# Eval("Document") %>' ToolTip='<%# Eval("Document") %>' NavigateUrl='<%# "~/UserEntrance/PrintLogDetail.aspx?jobID=" + Eval("JobID") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="<%$ Resources:Log, PrintLogList_List_Content %>">
                <ItemTemplate>
                    <a id="anchorContent" runat="server" href='<%# "~/Log/ViewContent.aspx?jobID=" + Eval("JobID") %>' target="_blank"><asp:Literal runat="server" Text="<%$ Resources:Log, PrintLogList_List_Content %>" /></a>
                    <asp:HiddenField ID="hfImgFileName" runat="server" Value='<%# Eval("ImgFileName") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="Status" HeaderText="<%$ Resources:Log, PrintLogList_List_Status %>" />
            <asp:BoundField DataField="PagesPrinted" HeaderText="<%$ Resources:Log, PrintLogList_List_Pages %>" DataFormatString="{0:F0}" />
            <asp:BoundField DataField="Copies" HeaderText="<%$ Resources:Log, PrintLogList_List_Copies %>" DataFormatString="{0:F0}" />
            <asp:BoundField DataField="PaperSize" HeaderText="<%$ Resources:Log, PrintLogList_List_Paper %>" />
            <asp:BoundField DataField="Color" HeaderText="<%$ Resources:Log, PrintLogList_List_Color %>" />
            <asp:BoundField DataField="Duplex" HeaderText="<%$ Resources:Log, PrintLogList_List_Duplex %>" />
            <asp:BoundField DataField="TotalCost" HeaderText="<%$ Resources:Log, PrintLogList_List_TotalCost %>" DataFormatString="{0:F3}" />
            <asp:BoundField DataField="LogType" HeaderText="<%$ Resources:Log, PrintLogList_List_LogType %>" />
        </Columns>
    </asp:GridView>
    </form>
</body>
</html>
