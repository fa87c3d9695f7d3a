<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="GroupList.aspx.cs" Inherits="PrintControl.Web.Group.GroupList" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Group, GroupList_Title %>" /></h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvGroups" runat="server" AutoGenerateColumns="false">
                <Columns>
                    <asp:TemplateField HeaderText="<%$ Resources:Group, GroupList_List_Select %>">
                        <ItemTemplate>
                            <asp:CheckBox ID="chkSelect" runat="server" />
                            <asp:HiddenField ID="hfGroupID" runat="server" Value='<%# Eval("GroupID") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:HyperLinkField DataTextField="GroupName" DataNavigateUrlFields="GroupID"
                        DataNavigateUrlFormatString="~/Group/GroupProp.aspx?groupID={0}" HeaderText="<%$ Resources:Group, GroupList_List_GroupName %>" />
                    <asp:BoundField DataField="ParentGroupName" HeaderText="<%$ Resources:Group, GroupList_List_ParentGroupName %>" />
                    <asp:BoundField DataField="TotalUser" HeaderText="<%$ Resources:Group, GroupList_List_TotalUser %>" />
                    <asp:BoundField DataField="TotalJobs" HeaderText="<%$ Resources:Group, GroupList_List_TotalJobs %>" DataFormatString="{0:F0}" />
                    <asp:BoundField DataField="TotalPages" HeaderText="<%$ Resources:Group, GroupList_List_TotalPages %>" DataFormatString="{0:F0}" />
                    <asp:BoundField DataField="TotalCost" HeaderText="<%$ Resources:Group, GroupList_List_TotalCost %>" DataFormatString="{0:F3}" />
                </Columns>
            </asp:GridView>
            <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
