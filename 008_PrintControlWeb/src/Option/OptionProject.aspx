<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionProject.aspx.cs" Inherits="PrintControl.Web.Option.OptionProject" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Site, Site_Menu_Option_Project %>" /></h2>
    <div>
        <asp:Label ID="lblSprjName" runat="server" AssociatedControlID="txtSprjName" Text="<%$ Resources:Option, OptionProject_ProjectName %>" />
        <asp:TextBox ID="txtSprjName" runat="server" MaxLength="50" />
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
    </div>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvProject" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
                OnPageIndexChanging="gvProject_PageIndexChanging" OnRowDataBound="gvProject_RowDataBound">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelect_CheckedChanged" />
                            <asp:HiddenField ID="hfProjectID" runat="server" Value='<%# Eval("ProjectID") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:HyperLinkField DataTextField="ProjectName" DataNavigateUrlFields="ProjectID"
                        DataNavigateUrlFormatString="~/Option/OptionProjectDetail.aspx?projectID={0}" HeaderText="<%$ Resources:Option, OptionProject_ProjectName %>" />
                    <asp:BoundField DataField="ProjectDesc" HeaderText="<%$ Resources:Option, OptionProject_ProjectDesc %>" />
                    <asp:HyperLinkField Text="<%$ Resources:Option, OptionProject_ViewUsers %>" DataNavigateUrlFields="ProjectID"
                        DataNavigateUrlFormatString="~/Option/OptionProjectUser.aspx?projectID={0}" HeaderText="<%$ Resources:Option, OptionProject_Users %>" />
                </Columns>
            </asp:GridView>
            <asp:HiddenField ID="hiddenField_Msg" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
    <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
</asp:Content>
