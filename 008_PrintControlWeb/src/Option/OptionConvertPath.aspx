<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionConvertPath.aspx.cs" Inherits="PrintControl.Web.Option.OptionConvertPath" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Site, Site_Menu_Option_VirtualDNS %>" /></h2>
    <asp:GridView ID="gvFolders" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:TemplateField>
                <HeaderTemplate><asp:CheckBox ID="chkSelectAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelectAll_CheckedChanged" /></HeaderTemplate>
                <ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Folder">
                <ItemTemplate>
                    <asp:HyperLink ID="hylFolderName" runat="server" Text='<%# Eval("FolderName") %>'
                        NavigateUrl='<%# "~/Option/OptionConvertPathEdit.aspx?fileTypeFolder=" + HttpUtility.UrlEncode((string)Eval("FolderName")) %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="FileTypes" HeaderText="<%$ Resources:Option, OptionFileType_FileType %>" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
    <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
</asp:Content>
