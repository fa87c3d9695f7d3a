<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="ServerList.aspx.cs" Inherits="PrintControl.Web.Server.ServerList" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function NewConfirm(msg) { return confirm(msg); }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Server, ServerList_Title %>" /></h2>
    <div>
        <asp:Literal runat="server" Text="<%$ Resources:Server, ServerList_SearchTitle %>" />
        <asp:TextBox ID="txtSearch" runat="server" MaxLength="50" />
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
    </div>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMsg" runat="server" CssClass="message" />
            <asp:GridView ID="gvServers" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnRowDataBound="gvServers_RowDataBound">
                <Columns>
                    <asp:TemplateField HeaderText="<%$ Resources:Server, ServerList_List_Select %>">
                        <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkAll_CheckedChanged" /></HeaderTemplate>
                        <ItemTemplate>
                            <asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelect_CheckedChanged" />
                            <asp:Label ID="lblServerID" runat="server" Text='<%# Eval("ServerID") %>' Visible="false" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Server, ServerList_List_Status %>">
                        <ItemTemplate><asp:Image ID="imgStatus" runat="server" /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Server, ServerList_List_ServerName %>">
                        <ItemTemplate>
                            <asp:HyperLink ID="hylServerName" runat="server" Text='<%# Eval("ServerName") %>' NavigateUrl='<%# "~/Server/ServerProp.aspx?serverID=" + Eval("ServerID") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Server, ServerList_List_ServiceControl %>">
                        <ItemTemplate><asp:ImageButton ID="btnStart" runat="server" ImageUrl="~/Images/Server_Start.gif" AlternateText="<%$ Resources:Server, ServerList_Start %>" OnClick="btnControl_Click" CausesValidation="false" /><asp:ImageButton ID="btnStop" runat="server" ImageUrl="~/Images/Server_Stop.gif" AlternateText="<%$ Resources:Server, ServerList_Stop %>" OnClick="btnControl_Click" CausesValidation="false" /><asp:ImageButton ID="btnRestart" runat="server" ImageUrl="~/Images/Server_Restart.gif" AlternateText="<%$ Resources:Server, ServerList_Restart %>" OnClick="btnControl_Click" CausesValidation="false" /><asp:ImageButton ID="btnRefresh" runat="server" ImageUrl="~/Images/Server_Refresh.gif" AlternateText="<%$ Resources:Server, ServerList_Refresh %>" OnClick="btnControl_Click" CausesValidation="false" /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Server, ServerList_List_TotalPrinters %>">
                        <ItemTemplate>
                            <asp:HyperLink ID="hylMonitorPrinters" runat="server" NavigateUrl='<%# "~/Printer/PrinterList.aspx?serverID=" + Eval("ServerID") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="TotalJobs" HeaderText="<%$ Resources:Server, ServerList_List_TotalJobs %>" DataFormatString="{0:F0}" />
                    <asp:BoundField DataField="TotalPages" HeaderText="<%$ Resources:Server, ServerList_List_TotalPages %>" DataFormatString="{0:F0}" />
                    <asp:BoundField DataField="TotalCost" HeaderText="<%$ Resources:Server, ServerList_List_TotalCost %>" />
                </Columns>
            </asp:GridView>
            <asp:HiddenField ID="hiddenField_Msg" runat="server" />
            <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
            <asp:Button ID="btnDeleteAll" runat="server" Text="Delete all" OnClick="btnDeleteAll_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
        <ProgressTemplate>...</ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
