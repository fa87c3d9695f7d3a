<%@ Page Title="" Language="C#" MasterPageFile="~/UserEntrance/UserSite.Master" AutoEventWireup="true" CodeBehind="PrintedJob.aspx.cs" Inherits="PrintControl.Web.UserEntrance.PrintedJob" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:UserEntrance, UserEntrance_PrintedJob %>" /></h2>
    <asp:Label ID="ReminderLabelTxt" runat="server" Text="<%$ Resources:UserEntrance, UserEntrance_ReminderLabelTxt %>" />
    <table>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:UserEntrance, UserEntrance_Date %>" /></td>
            <td>
                <asp:TextBox ID="txtStart" runat="server" Columns="10" />
                <asp:TextBox ID="txtStartTime" runat="server" Columns="8" Text="00:00:00" />
                -
                <asp:TextBox ID="txtEnd" runat="server" Columns="10" />
                <asp:TextBox ID="txtEndtime" runat="server" Columns="8" Text="23:59:59" />
                <ajaxToolkit:CalendarExtender ID="calStart" runat="server" TargetControlID="txtStart" />
                <ajaxToolkit:CalendarExtender ID="calEnd" runat="server" TargetControlID="txtEnd" />
                <ajaxToolkit:MaskedEditExtender ID="maskStart" runat="server" TargetControlID="txtStartTime" Mask="99:99:99" MaskType="Time" />
                <ajaxToolkit:MaskedEditExtender ID="maskEnd" runat="server" TargetControlID="txtEndtime" Mask="99:99:99" MaskType="Time" />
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
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvPrintLogs" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
                OnRowDataBound="gvPrintLogs_RowDataBound" OnDataBound="gvPrintLogs_DataBound" OnPageIndexChanging="gvPrintLogs_PageIndexChanging"
                OnRowCommand="gvNewFiles_RowCommand">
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
                    <asp:TemplateField HeaderText="<%$ Resources:Log, PrintLog_RePrint %>">
                        <ItemTemplate><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="<%$ Resources:Log, PrintLog_RePrint %>" CommandName="RePrint" CommandArgument='<%# Eval("JobID") %>' /></ItemTemplate>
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
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
