<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PropPrinters.ascx.cs" Inherits="PrintControl.Web.Control.PropPrinters" %>
<asp:UpdatePanel ID="UpdatePanel4" runat="server">
    <ContentTemplate>
        <asp:Label ID="lblMsg" runat="server" CssClass="message" />
        <h3><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Control, PropPrinters_Title %>" /> <asp:Label ID="lblTemplateName" runat="server" /></h3>
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel6" runat="server">
    <ContentTemplate>
        <asp:Label ID="Label2" runat="server" Text="<%$ Resources:Control, PropPrinters_ByDefault %>" />
        <asp:RadioButton ID="radioAllow" runat="server" GroupName="AllowOrDeny" Text="<%$ Resources:Control, PropPrinters_Allow %>" />
        <asp:RadioButton ID="radioDeny" runat="server" GroupName="AllowOrDeny" Text="<%$ Resources:Control, PropPrinters_Deny %>" />
        <br />
        <asp:Label ID="Label3" runat="server" Text="<%$ Resources:Control, PropPrinters_Except %>" />
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <asp:GridView ID="gvPrinters" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
            OnPageIndexChanging="gvPrinters_PageIndexChanging" OnRowDataBound="gvPrinters_RowDataBound">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkAll_CheckedChanged" /></HeaderTemplate>
                    <ItemTemplate>
                        <asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelect_CheckedChanged" />
                        <asp:Label ID="lblPrinterID" runat="server" Text='<%# Eval("PrinterID") %>' Visible="false" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="PrinterName" HeaderText="<%$ Resources:Control, PropPrinters_List_PrinterName %>" />
                <asp:BoundField DataField="ServerName" HeaderText="<%$ Resources:Control, PropPrinters_List_ServerName %>" />
                <asp:BoundField DataField="TotalPages" HeaderText="<%$ Resources:Control, PropPrinters_List_TotalPages %>" DataFormatString="{0:F0}" />
            </Columns>
        </asp:GridView>
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel5" runat="server">
    <ContentTemplate>
        <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
        <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
        <asp:CheckBox ID="chkInherit" runat="server" AutoPostBack="true" Text="<%$ Resources:Control, PropUsers_Inherit %>" OnCheckedChanged="chkInherit_CheckedChanged" />
        <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel3" runat="server">
    <ContentTemplate>
        <asp:Panel ID="pnlPrinters" runat="server" Visible="false" CssClass="dialog">
            <asp:Label ID="Label14" runat="server" Text="<%$ Resources:Control, PropPrinters_Dialog_Title %>" />
            <asp:ImageButton ID="btnClose" runat="server" AlternateText="X" OnClick="btnClose_Click" />
            <br />
            <asp:Label ID="Label5" runat="server" AssociatedControlID="txtPrinterName" Text="<%$ Resources:Control, PropPrinters_Search_PrinterName %>" />
            <asp:TextBox ID="txtPrinterName" runat="server" />
            <asp:Label ID="Label6" runat="server" AssociatedControlID="ddlServers" Text="<%$ Resources:Control, PropPrinters_Search_ServerName %>" />
            <asp:DropDownList ID="ddlServers" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                <ContentTemplate>
                    <asp:GridView ID="gvFilterPrinters" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                        OnPageIndexChanging="gvFilterPrinters_PageIndexChanging" OnRowDataBound="gvFilterPrinters_RowDataBound">
                        <Columns>
                            <asp:TemplateField>
                                <HeaderTemplate><asp:CheckBox ID="chkFilterAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkFilterAll_CheckedChanged" /></HeaderTemplate>
                                <ItemTemplate>
                                    <asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="chkFilterSelect_CheckedChanged" />
                                    <asp:Label ID="lblPrinterID" runat="server" Text='<%# Eval("PrinterID") %>' Visible="false" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:BoundField DataField="PrinterName" HeaderText="<%$ Resources:Control, PropPrinters_List_PrinterName %>" />
                            <asp:BoundField DataField="ServerName" HeaderText="<%$ Resources:Control, PropPrinters_List_ServerName %>" />
                        </Columns>
                    </asp:GridView>
                    <asp:Button ID="btnAddPrinter" runat="server" Text="Add" OnClick="btnAddPrinter_Click" />
                </ContentTemplate>
            </asp:UpdatePanel>
        </asp:Panel>
    </ContentTemplate>
</asp:UpdatePanel>
