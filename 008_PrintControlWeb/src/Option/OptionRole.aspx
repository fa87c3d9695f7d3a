<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionRole.aspx.cs" Inherits="PrintControl.Web.Option.OptionRole" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function NewConfirm(msg) { return confirm(msg); }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Site, Site_Menu_Option_Roles %>" /></h2>
    <div>
        <asp:Label ID="lblRoleName" runat="server" AssociatedControlID="txtRoleName" Text="<%$ Resources:Option, OptionRole_RoleName %>" />
        <asp:TextBox ID="txtRoleName" runat="server" MaxLength="100" />
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
    </div>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvRole" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
                OnPageIndexChanging="gvRole_PageIndexChanging" OnRowDataBound="gvRole_RowDataBound">
                <Columns>
                    <asp:TemplateField HeaderText="<%$ Resources:Option, OptionRole_Select %>">
                        <ItemTemplate>
                            <asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelect_CheckedChanged" />
                            <asp:HiddenField ID="hfRoleID" runat="server" Value='<%# Eval("RoleID") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Option, OptionRole_RoleName %>">
                        <ItemTemplate>
                            <asp:HyperLink ID="hylRoleName" runat="server" Text='<%# Eval("RoleName") %>'
                                NavigateUrl='<%# "~/Option/OptionRoleAdd.aspx?roleID=" + Eval("RoleID") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="RoleDescr" HeaderText="<%$ Resources:Option, OptionRole_RoleDesc %>" />
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:HyperLink ID="hylRights" runat="server" Text="<%$ Resources:Option, OptionRole_AssignRights %>"
                                NavigateUrl='<%# "~/Option/OptionRoleRights.aspx?roleID=" + Eval("RoleID") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:HiddenField ID="hiddenField_Msg" runat="server" />
            <asp:Button ID="btnAdd" runat="server" Text="<%$ Resources:Admin_UserRole, Admin_UserRoleNew %>" OnClick="btnAdd_Click" />
            <asp:Button ID="btnDelete" runat="server" Text="<%$ Resources:Admin_UserRole, Admin_UserRoleDelete %>" OnClick="btnDelete_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
