<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Audit.aspx.cs" Inherits="PrintControl.Web.Log.Audit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Site, Site_Menu_Audit %>" /></h2>
    <table>
        <tr>
            <td><asp:Label ID="Label1" runat="server" AssociatedControlID="txtUser" Text="<%$ Resources:Log, PrintLog_Filter_UserName %>" /></td>
            <td><asp:TextBox ID="txtUser" runat="server" /></td>
            <td><asp:Literal ID="Literal2" runat="server" Text="<%$ Resources:Log, PrintLog_Filter_ComputerName %>" /></td>
            <td><asp:TextBox ID="txtComputer" runat="server" /></td>
            <td><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Log, PrintLog_Filter_PrinterName %>" /></td>
            <td><asp:TextBox ID="txtPrinter" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Log, PrintQueue_Type %>" /></td>
            <td colspan="4">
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
            <asp:GridView ID="gvAudits" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" ShowFooter="true"
                OnRowDataBound="gvAudits_RowDataBound" OnPageIndexChanging="gvAudits_PageIndexChanging" OnDataBound="gvAudits_DataBound"
                EmptyDataText="<%$ Resources:Log, ManualAudit_NoData %>">
                <Columns>
                    <asp:TemplateField>
                        <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkAll_CheckedChanged" /></HeaderTemplate>
                        <ItemTemplate>
                            <asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelect_CheckedChanged" />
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
                        <ItemTemplate><a id="anchorContent" runat="server" href='<%# "~/Log/ViewContent.aspx?QueueId=" + Eval("QUEUE_ID") %>' target="_blank"><asp:Literal runat="server" Text="<%$ Resources:Log, PrintLogList_List_Content %>" /></a>
                            <asp:ImageButton ID="btnContent" runat="server" AlternateText="<%$ Resources:Log, PrintLogDetail_Download %>" OnClick="btnContent_Click" />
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
            <asp:Button ID="btnAcceptAll" runat="server" Text="<%$ Resources:Log, PrintLogList_List_Allow %>" OnClick="btnAcceptAll_Click" />
            <asp:Button ID="btnDenyAll" runat="server" Text="<%$ Resources:Log, PrintLogList_List_Deny %>" UseSubmitBehavior="false"
                OnClientClick="document.getElementById('auditNote').style.display='block';return false;" />
            <asp:Button ID="btnRefresh" runat="server" Text="<%$ Resources:Log, PrintLogList_List_Refresh %>" OnClick="btnRefresh_Click" />
            <div id="auditNote" style="display:none">
                <asp:Panel ID="pnlAuditNote" runat="server" DefaultButton="btnDeny">
                    <div id="divAduitNoteTitle" runat="server"><asp:Literal runat="server" Text="<%$ Resources:Log, Audit_NoteTitle %>" /></div>
                    <asp:TextBox ID="txtAuditNote" runat="server" TextMode="MultiLine" Rows="3" MaxLength="255" />
                    <asp:Button ID="btnDeny" runat="server" Text="<%$ Resources:Log, PrintLogList_List_Deny %>" OnClick="btnDeny_Click" />
                    <asp:Button ID="btnCancel" runat="server" Text="Cancel" UseSubmitBehavior="false"
                        OnClientClick="document.getElementById('auditNote').style.display='none';return false;" />
                </asp:Panel>
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
