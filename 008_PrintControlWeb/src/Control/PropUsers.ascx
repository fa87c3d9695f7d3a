<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PropUsers.ascx.cs" Inherits="PrintControl.Web.Control.PropUsers" %>
<asp:UpdatePanel ID="UpdatePanel4" runat="server">
    <ContentTemplate>
        <asp:Label ID="lblMsg" runat="server" CssClass="message" />
        <h3><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Control, PropUsers_Title %>" /> <asp:Label ID="lblTemplateName" runat="server" /></h3>
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel6" runat="server">
    <ContentTemplate>
        <asp:Label ID="Label2" runat="server" Text="<%$ Resources:Control, PropUsers_ByDefault %>" />
        <asp:RadioButton ID="radioAllow" runat="server" GroupName="AllowOrDeny" Text="<%$ Resources:Control, PropUsers_AuthUsers %>" />
        <asp:RadioButton ID="radioDeny" runat="server" GroupName="AllowOrDeny" Text="<%$ Resources:Control, PropUsers_DenyUsers %>" />
        <br />
        <asp:Label ID="Label3" runat="server" Text="<%$ Resources:Control, PropUsers_Except %>" />
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <asp:GridView ID="gvUsers" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
            OnPageIndexChanging="gvUsers_PageIndexChanging" OnRowDataBound="gvUsers_RowDataBound">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkAll_CheckedChanged" /></HeaderTemplate>
                    <ItemTemplate>
                        <asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelect_CheckedChanged" />
                        <asp:Label ID="lblUserID" runat="server" Text='<%# Eval("UserID") %>' Visible="false" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="UserName" HeaderText="<%$ Resources:Control, PropUsers_List_UserName %>" />
                <asp:BoundField DataField="UserFullName" HeaderText="<%$ Resources:Control, PropUsers_List_UserFullName %>" />
                <asp:BoundField DataField="GroupName" HeaderText="<%$ Resources:Control, PropUsers_List_GroupName %>" />
                <asp:BoundField DataField="TotalPages" HeaderText="<%$ Resources:Control, PropUsers_List_TotalPages %>" />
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
        <asp:Panel ID="pnlUsers" runat="server" Visible="false" CssClass="dialog">
            <asp:Label ID="Label14" runat="server" Text="<%$ Resources:Control, PropUsers_Dialog_Title %>" />
            <asp:ImageButton ID="btnClose" runat="server" AlternateText="X" OnClick="btnClose_Click" />
            <br />
            <asp:Label ID="Label5" runat="server" AssociatedControlID="txtUserName" Text="<%$ Resources:Control, PropUsers_Search_UserName %>" />
            <asp:TextBox ID="txtUserName" runat="server" />
            <asp:Label ID="Label6" runat="server" AssociatedControlID="ddlGroups" Text="<%$ Resources:Control, PropUsers_Search_GroupName %>" />
            <asp:DropDownList ID="ddlGroups" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                <ContentTemplate>
                    <asp:GridView ID="gvFilterUsers" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                        OnPageIndexChanging="gvFilterUsers_PageIndexChanging" OnRowDataBound="gvFilterUsers_RowDataBound">
                        <Columns>
                            <asp:TemplateField>
                                <HeaderTemplate><asp:CheckBox ID="chkFilterAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkFilterAll_CheckedChanged" /></HeaderTemplate>
                                <ItemTemplate>
                                    <asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="chkFilterSelect_CheckedChanged" />
                                    <asp:Label ID="lblUserID" runat="server" Text='<%# Eval("UserID") %>' Visible="false" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:BoundField DataField="UserName" HeaderText="<%$ Resources:Control, PropUsers_List_UserName %>" />
                            <asp:BoundField DataField="UserFullName" HeaderText="<%$ Resources:Control, PropUsers_List_UserFullName %>" />
                            <asp:BoundField DataField="GroupName" HeaderText="<%$ Resources:Control, PropUsers_List_GroupName %>" />
                        </Columns>
                    </asp:GridView>
                    <asp:Button ID="btnAddUser" runat="server" Text="Add" OnClick="btnAddUser_Click" />
                </ContentTemplate>
            </asp:UpdatePanel>
        </asp:Panel>
    </ContentTemplate>
</asp:UpdatePanel>
