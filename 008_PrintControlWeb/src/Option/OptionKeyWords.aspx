<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionKeyWords.aspx.cs" Inherits="PrintControl.Web.Option.OptionKeyWords" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Site, Site_Menu_Option_KeyWords %>" /></h2>
    <div>
        <asp:Label ID="lbKeyWordType" runat="server" AssociatedControlID="ddlKeyWordsType" Text="<%$ Resources:Option, OptionKeyWordsType %>" />
        <asp:DropDownList ID="ddlKeyWordsType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlKeyWordsType_SelectedIndexChanged">
            <asp:ListItem Value="0" Text="<%$ Resources:Common, Choose %>" />
            <asp:ListItem Value="1" Text="<%$ Resources:Option, OptionKeyWordsType_Include %>" />
            <asp:ListItem Value="2" Text="<%$ Resources:Option, OptionKeyWordsType_Exclude %>" />
        </asp:DropDownList>
        <asp:Label ID="lbKeyWordLevel" runat="server" AssociatedControlID="ddlKeyWordsLevel" Text="<%$ Resources:Option, OptionKeyWordsLevel %>" />
        <asp:DropDownList ID="ddlKeyWordsLevel" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlKeyWordsLevel_SelectedIndexChanged">
            <asp:ListItem Value="0" Text="<%$ Resources:Common, Choose %>" />
            <asp:ListItem Value="1" Text="<%$ Resources:Option, OptionKeyWordsLevel_Normal %>" />
            <asp:ListItem Value="2" Text="<%$ Resources:Option, OptionKeyWordsLevel_High %>" />
            <asp:ListItem Value="3" Text="<%$ Resources:Option, OptionKeyWordsLevel_Confidential %>" />
        </asp:DropDownList>
        <asp:Label ID="lbKeyWordValue" runat="server" AssociatedControlID="txtKeyWordsValue" Text="<%$ Resources:Option, OptionKeyWordsValue %>" />
        <asp:TextBox ID="txtKeyWordsValue" runat="server" MaxLength="100" />
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
    </div>
    <asp:GridView ID="gvKeyWords" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
        OnPageIndexChanging="gvKeyWords_PageIndexChanging" OnRowDataBound="gvKeyWords_RowDataBound">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="chkSelect" runat="server" />
                    <asp:HiddenField ID="hfKeyWordsID" runat="server" Value='<%# Eval("KeyWordsid") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="KeyWordsType" HeaderText="<%$ Resources:Option, OptionKeyWordsType %>" />
            <asp:BoundField DataField="KeyWordsLevel" HeaderText="<%$ Resources:Option, OptionKeyWordsLevel %>" />
            <asp:HyperLinkField DataTextField="KeyWordsValue" DataNavigateUrlFields="KeyWordsid"
                DataNavigateUrlFormatString="~/Option/OptionKeyWords_Add.aspx?KeyWordsId={0}" HeaderText="<%$ Resources:Option, OptionKeyWordsValue %>" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
    <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
</asp:Content>
