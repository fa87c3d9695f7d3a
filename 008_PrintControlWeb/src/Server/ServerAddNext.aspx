<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="ServerAddNext.aspx.cs" Inherits="PrintControl.Web.Server.ServerAddNext" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Server, ServerAddNext_Title %>" /></h2>
    <asp:GridView ID="gvPrinters" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvPrinters_RowDataBound">
        <Columns>
            <asp:TemplateField>
                <HeaderTemplate>
                    <asp:CheckBox ID="chkAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkAll_CheckedChanged" />
                    <asp:Literal runat="server" Text="<%$ Resources:Server, ServerAddNext_List_Monitor %>" />
                </HeaderTemplate>
                <ItemTemplate><asp:CheckBox ID="chkMonitor" runat="server" /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="<%$ Resources:Server, ServerAddNext_List_Capture %>">
                <ItemTemplate><asp:CheckBox ID="chkCapture" runat="server" Checked="true" /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="<%$ Resources:Server, ServerAddNext_List_IsVirtual %>">
                <ItemTemplate><asp:CheckBox ID="chkIsVirtual" runat="server" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="PrinterName" HeaderText="<%$ Resources:Server, ServerAddNext_List_PrinterName %>" />
            <asp:BoundField DataField="ShareName" HeaderText="<%$ Resources:Server, ServerAddNext_List_ShareName %>" />
            <asp:BoundField DataField="Comment" HeaderText="<%$ Resources:Server, ServerAddNext_List_Description %>" />
            <asp:BoundField DataField="DriverName" HeaderText="<%$ Resources:Server, ServerAddNext_List_DriverName %>" />
            <asp:BoundField DataField="Location" HeaderText="<%$ Resources:Server, ServerAddNext_List_Location %>" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="btnSubmit" runat="server" Text="Save" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
</asp:Content>
