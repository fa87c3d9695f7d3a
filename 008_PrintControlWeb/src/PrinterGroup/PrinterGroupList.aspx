<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="PrinterGroupList.cs" Inherits="PrintControl.Web.PrinterGroup.PrinterGroupList" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:PrinterGroup, PrinterGroupList_Title %>" /></h2>
    <div>
        <asp:Label ID="Label2" runat="server" Text="<%$ Resources:PrinterGroup, PrinterGroupList_PrinterGroupName %>" />
        <asp:TextBox ID="txtSearch" runat="server" MaxLength="50" />
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
    </div>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvPrinterGroups" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
                OnRowDataBound="gvPrinterGroups_RowDataBound" OnPageIndexChanging="gvPrinterGroups_PageIndexChanging">
                <Columns>
                    <asp:TemplateField>
                        <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkAll_CheckedChanged" /></HeaderTemplate>
                        <ItemTemplate>
                            <asp:CheckBox ID="chkSelect" runat="server" />
                            <asp:Label ID="lblPrinterGroupID" runat="server" Text='<%# Eval("PrinterGroupID") %>' Visible="false" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:PrinterGroup, PrinterGroupList_PrinterGroupName %>">
                        <ItemTemplate>
                            <asp:HyperLink ID="hylPrinterGroupName" runat="server" Text='<%# Eval("PrinterGroupName") %>' NavigateUrl='<%# "~/PrinterGroup/PrinterGroupProp.aspx?PrinterGroupId=" + Eval("PrinterGroupID") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:PrinterGroup, PrinterGroupProp_Server %>">
                        <ItemTemplate>
                            <asp:HyperLink ID="hylServerName" runat="server" Text='<%# Eval("ServerName") %>' NavigateUrl='<%# "~/Printer/PrinterList.aspx?serverID=" + Eval("ServerID") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
