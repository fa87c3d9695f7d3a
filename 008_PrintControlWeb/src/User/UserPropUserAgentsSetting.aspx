<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="UserPropUserAgentsSetting.aspx.cs" Inherits="PrintControl.Web.User.UserPropUserAgentsSetting" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function NewConfirm(msg) { return confirm(msg); }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="lblUserPropTitle" runat="server" Text="<%$ Resources:User, UserPropUserAgentSet_Title %>" /></h2>
    <table>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:User, UserProp_UserName %>" /></td>
            <td><asp:TextBox ID="txtUserName" runat="server" /></td>
            <td><asp:Literal runat="server" Text="<%$ Resources:User, UserProp_UserFullName %>" /></td>
            <td><asp:TextBox ID="txtUserFullName" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:User, UserProp_Agent %>" /></td>
            <td><asp:TextBox ID="txtAgent" runat="server" /></td>
            <td><asp:Literal runat="server" Text="<%$ Resources:User, UserProp_AgentFullName %>" /></td>
            <td><asp:TextBox ID="txtAgentFullName" runat="server" /></td>
            <td><asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" /></td>
        </tr>
    </table>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvAgents" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
                OnPageIndexChanging="gvAgents_PageIndexChanging" OnRowDataBound="gvAgents_RowDataBound" OnDataBound="gvAgents_DataBound" OnSorting="gvAgents_Sorting">
                <Columns>
                    <asp:TemplateField>
                        <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkAll_CheckedChanged" /></HeaderTemplate>
                        <ItemTemplate>
                            <asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelect_CheckedChanged" />
                            <asp:Label ID="lblAgentId" runat="server" Text='<%# Eval("AgentId") %>' Visible="false" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="UserName" SortExpression="UserName" HeaderText="<%$ Resources:User, UserProp_UserName %>" />
                    <asp:BoundField DataField="UserFullName" SortExpression="UserFullName" HeaderText="<%$ Resources:User, UserProp_UserFullName %>" />
                    <asp:BoundField DataField="AgentName" SortExpression="AgentName" HeaderText="<%$ Resources:User, UserProp_Agent %>" />
                    <asp:BoundField DataField="AgentFullName" SortExpression="AgentFullName" HeaderText="<%$ Resources:User, UserProp_AgentFullName %>" />
                </Columns>
            </asp:GridView>
            <asp:HiddenField ID="hiddenField_Msg" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
    <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
    <asp:Button ID="btnDeleteAll" runat="server" Text="Delete All" OnClick="btnDeleteAll_Click" />
</asp:Content>
