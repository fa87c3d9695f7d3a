<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PrintLogReport.aspx.cs" Inherits="PrintControl.Web.Report.PrintLogReport" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager" runat="server" />
    <h2><asp:Literal runat="server" Text="<%$ Resources:Log, PrintLogList_Title %>" /></h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvPrintLogs" runat="server" AutoGenerateColumns="false" AllowSorting="true"
                OnRowDataBound="gvPrintLogs_RowDataBound" OnDataBound="gvPrintLogs_DataBound" OnSorting="gvPrintLogs_Sorting">
                <Columns>
                    <asp:BoundField DataField="User" SortExpression="Pu_User" HeaderText="<%$ Resources:Log, PrintLogList_List_User %>" />
                    <asp:TemplateField SortExpression="Pu_GroupName" HeaderText="<%$ Resources:Log, PrintLogList_List_Group %>">
                        <ItemTemplate><asp:HyperLink ID="hylGroupName" runat="server" Text='<%# Eval("GroupName") %>' NavigateUrl='<%# "~/Group/GroupProp.aspx?groupID=" + Eval("GroupID") %>' /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="Computer" SortExpression="Pu_Computer" HeaderText="<%$ Resources:Log, PrintLogList_List_Computer %>" />
                    <asp:BoundField DataField="SubmitTime" SortExpression="Pu_SubmitTime" HeaderText="<%$ Resources:Log, PrintLogList_List_SubmitTime %>" />
                    <asp:TemplateField SortExpression="Pu_PrinterName" HeaderText="<%$ Resources:Log, PrintLogList_List_Printer %>">
                        <ItemTemplate><asp:HyperLink ID="hylPrinterName" runat="server" Text='<%# Eval("PrinterName") %>' NavigateUrl='<%# "~/Printer/PrinterProp.aspx?printerID=" + Eval("PrinterID") %>' /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField SortExpression="Pu_Document" HeaderText="<%$ Resources:Log, PrintLogList_List_Document %>">
                        <ItemTemplate><asp:HyperLink ID="hylDocument" runat="server" Text='<%# Eval("Document") %>' ToolTip='<%# Eval("Document") %>' NavigateUrl='<%# "~/Log/PrintLogDetail.aspx?jobID=" + Eval("JobID") %>' /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Log, PrintLogList_List_Content %>">
                        <ItemTemplate>
                            <a id="anchorContent" runat="server" href='<%# "~/Log/ViewContent.aspx?jobID=" + Eval("JobID") %>' target="_blank"><asp:Literal runat="server" Text="<%$ Resources:Log, PrintLogList_List_Content %>" /></a>
                            <asp:HiddenField ID="hfImgFileName" runat="server" Value='<%# Eval("ImgFileName") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="Status" SortExpression="Pu_Status" HeaderText="<%$ Resources:Log, PrintLogList_List_Status %>" />
                    <asp:BoundField DataField="PagesPrinted" SortExpression="Pu_PagesPrinted" HeaderText="<%$ Resources:Log, PrintLogList_List_Pages %>" DataFormatString="{0:F0}" />
                    <asp:BoundField DataField="Copies" SortExpression="Pu_Copies" HeaderText="<%$ Resources:Log, PrintLogList_List_Copies %>" DataFormatString="{0:F0}" />
                    <asp:BoundField DataField="PaperSize" SortExpression="Pu_PaperSize" HeaderText="<%$ Resources:Log, PrintLogList_List_Paper %>" />
                    <asp:BoundField DataField="Color" SortExpression="Pu_Color" HeaderText="<%$ Resources:Log, PrintLogList_List_Color %>" />
                    <asp:BoundField DataField="Duplex" SortExpression="Pu_Duplex" HeaderText="<%$ Resources:Log, PrintLogList_List_Duplex %>" />
                    <asp:BoundField DataField="TotalCost" SortExpression="Pu_TotalCost" HeaderText="<%$ Resources:Log, PrintLogList_List_TotalCost %>" DataFormatString="{0:F3}" />
                    <asp:BoundField DataField="LogType" SortExpression="Pu_LogType" HeaderText="<%$ Resources:Log, PrintLogList_List_LogType %>" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <div id="pager" runat="server">
                <asp:LinkButton ID="btnFirst" runat="server" Text="|&lt;" OnClick="btnFirst_Click" />
                <asp:LinkButton ID="btnPre" runat="server" Text="&lt;" OnClick="btnPre_Click" />
                <asp:TextBox ID="txtPageIndex" runat="server" Columns="4" />
                / <asp:Label ID="lblPageCount" runat="server" />
                <asp:Button ID="btnGo" runat="server" Text="Go" OnClick="btnGo_Click" />
                <ajaxToolkit:FilteredTextBoxExtender ID="ftxte" runat="server" TargetControlID="txtPageIndex" FilterType="Numbers" />
                <asp:LinkButton ID="btnNext" runat="server" Text="&gt;" OnClick="btnNext_Click" />
                <asp:LinkButton ID="btnLast" runat="server" Text="&gt;|" OnClick="btnLast_Click" />
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
    </form>
</body>
</html>
