<%@ Page Title="" Language="C#" MasterPageFile="~/UserEntrance/UserSite.Master" AutoEventWireup="true" CodeBehind="PrintingJob.aspx.cs" Inherits="PrintControl.Web.UserEntrance.PrintingJob" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:UserEntrance, UserEntrance_PrintingJob %>" /></h2>
    <table>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Log, PrintQueue_Type %>" /></td>
            <td>
                <asp:RadioButtonList ID="rbtListQueueType" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="Manual" Selected="True" Text="<%$ Resources:Group, GroupProp_Audit %>" />
                    <asp:ListItem Value="Client" Text="<%$ Resources:Group, GroupProp_ClientAudit %>" />
                    <asp:ListItem Value="Card" Text="<%$ Resources:Group, GroupProp_CardAudit %>" />
                    <asp:ListItem Value="FollowMe" Text="<%$ Resources:Group, GroupProp_FollowMe %>" />
                </asp:RadioButtonList>
            </td>
            <td><asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" /></td>
        </tr>
    </table>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvAudits" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
                OnRowDataBound="gvAudits_RowDataBound" OnPageIndexChanging="gvAudits_PageIndexChanging" OnDataBound="gvAudits_DataBound"
                EmptyDataText="<%$ Resources:Log, ManualAudit_NoData %>">
                <Columns>
                    <asp:TemplateField>
                        <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkAll_CheckedChanged" /></HeaderTemplate>
                        <ItemTemplate>
                            <asp:CheckBox ID="chkSelect" runat="server" />
                            <asp:HiddenField ID="hfQueueId" runat="server" Value='<%# Eval("QUEUE_ID") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="USER_NAME" HeaderText="<%$ Resources:Log, PrintLogList_List_User %>" />
                    <asp:BoundField DataField="COMPUTER" HeaderText="<%$ Resources:Log, PrintLogList_List_Computer %>" />
                    <asp:BoundField DataField="PRINTER_NAME" HeaderText="<%$ Resources:Log, PrintLogList_List_Printer %>" />
                    <asp:BoundField DataField="SUBMIT_TIME" HeaderText="<%$ Resources:Log, PrintLogList_List_SubmitTime %>" />
                    <asp:TemplateField HeaderText="<%$ Resources:Log, PrintLogList_List_Document %>">
                        <ItemTemplate><asp:Label ID="lblDocument" runat="server" Text='<%# Eval("DOCUMENT_TITLE") %>' ToolTip='<%# Eval("DOCUMENT_TITLE") %>' /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Log, PrintLogList_List_Content %>">
                        <ItemTemplate>
                            <asp:ImageButton ID="anchorContent" runat="server" AlternateText="<%$ Resources:Log, PrintLogDetail_Download %>" OnClick="btnContent_Click" />
                            <asp:HiddenField ID="hfImgFileName" runat="server" Value='<%# Eval("ImgFileName") %>' />
                            <asp:HiddenField ID="hfPrinterID" runat="server" Value='<%# Eval("PRINTERID") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="TOTAL_PAGES" HeaderText="<%$ Resources:Log, PrintLogList_List_Pages %>" />
                    <asp:BoundField DataField="COPIES" HeaderText="<%$ Resources:Log, PrintLogList_List_Copies %>" />
                    <asp:BoundField DataField="PAPER_SIZE" HeaderText="<%$ Resources:Log, PrintLogList_List_Paper %>" />
                    <asp:BoundField DataField="DUPLEX" HeaderText="<%$ Resources:Log, PrintLogList_List_Duplex %>" />
                </Columns>
            </asp:GridView>
            <asp:Button ID="btnDenyAll" runat="server" Text="<%$ Resources:Log, PrintLogList_List_Deny %>" OnClick="btnDenyAll_Click" />
            <asp:Button ID="btnRefresh" runat="server" Text="<%$ Resources:Log, PrintLogList_List_Refresh %>" OnClick="btnRefresh_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
