<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="UserList.aspx.cs" Inherits="PrintControl.Web.User.UserList" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function NewConfirm(msg) { return confirm(msg); }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:User, UserList_Title %>" /></h2>
    <asp:Label ID="Label1" runat="server" Text="<%$ Resources:User, UserList_SearchTitle %>" />
    <table>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:User, UserList_List_GroupName %>" /></td>
            <td><asp:DropDownList ID="ddlGroupName" runat="server" /></td>
            <td><asp:Literal runat="server" Text="<%$ Resources:User, UserList_List_UserName %>" /></td>
            <td><asp:TextBox ID="txtUserName" runat="server" /></td>
            <td><asp:Literal runat="server" Text="<%$ Resources:User, UserList_List_FullName %>" /></td>
            <td><asp:TextBox ID="txtUserFullName" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:User, UserList_List_CardID %>" /></td>
            <td><asp:TextBox ID="txtCardID" runat="server" /></td>
            <td><asp:Literal runat="server" Text="<%$ Resources:User, UserList_List_MFPLoginID %>" /></td>
            <td><asp:TextBox ID="txtMFPLoginID" runat="server" /></td>
            <td></td>
            <td><asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" /></td>
        </tr>
    </table>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvUsers" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
                OnPageIndexChanging="gvUsers_PageIndexChanging" OnRowDataBound="gvUsers_RowDataBound" OnDataBound="gvUsers_DataBound" OnSorting="gvUsers_Sorting">
                <Columns>
                    <asp:TemplateField>
                        <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkAll_CheckedChanged" /></HeaderTemplate>
                        <ItemTemplate>
                            <asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelect_CheckedChanged" />
                            <asp:Label ID="lblUserID" runat="server" Text='<%# Eval("UserID") %>' Visible="false" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="UserName" SortExpression="UserName" HeaderText="<%$ Resources:User, UserList_List_UserName %>" />
                    <asp:BoundField DataField="UserFullName" SortExpression="UserFullName" HeaderText="<%$ Resources:User, UserList_List_FullName %>" />
                    <asp:BoundField DataField="GroupName" SortExpression="GroupName" HeaderText="<%$ Resources:User, UserList_List_GroupName %>" />
                    <asp:BoundField DataField="CardID" SortExpression="CardID" HeaderText="<%$ Resources:User, UserList_List_CardID %>" />
                    <asp:BoundField DataField="MFPLoginID" SortExpression="MFPLoginID" HeaderText="<%$ Resources:User, UserList_List_MFPLoginID %>" />
                    <asp:BoundField DataField="CurrentQuota" SortExpression="CurrentQuota" HeaderText="<%$ Resources:User, UserList_List_Balance %>" DataFormatString="{0:F3}" />
                    <asp:TemplateField HeaderText="<%$ Resources:User, UserList_List_Quota %>" />
                    <asp:BoundField DataField="TotalJobs" SortExpression="TotalJobs" HeaderText="<%$ Resources:User, UserList_List_TotalJobs %>" DataFormatString="{0:F0}" />
                    <asp:BoundField DataField="TotalPages" SortExpression="TotalPages" HeaderText="<%$ Resources:User, UserList_List_TotalPages %>" DataFormatString="{0:F0}" />
                    <asp:BoundField DataField="TotalCost" SortExpression="TotalCost" HeaderText="<%$ Resources:User, UserList_List_TotalCost %>" DataFormatString="{0:F3}" />
                    <asp:BoundField DataField="ClientLanguage" SortExpression="ClientLanguage" HeaderText="<%$ Resources:User, UserList_List_NotifyLanguage %>" />
                    <asp:HyperLinkField DataNavigateUrlFields="UserID" DataNavigateUrlFormatString="~/User/UserChangePwd.aspx?userID={0}"
                        Text="<%$ Resources:User, UserList_List_ChangePassword %>" HeaderText="<%$ Resources:User, UserList_List_ChangePassword %>" />
                </Columns>
            </asp:GridView>
            <asp:HiddenField ID="hiddenField_Msg" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
    <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
    <asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
    <asp:Button ID="btnDeleteAll" runat="server" Text="Delete All" OnClick="btnDeleteAll_Click" />
    <asp:Button ID="btnBatchSetting" runat="server" Text="Batch Setting" OnClick="btnBatchSetting_Click" />
    <asp:Button ID="btnUserAgentSetting" runat="server" Text="Agents" OnClick="btnUserAgentSetting_Click" />
</asp:Content>
