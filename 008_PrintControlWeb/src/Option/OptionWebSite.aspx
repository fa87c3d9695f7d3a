<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionWebSite.aspx.cs" Inherits="PrintControl.Web.Option.OptionWebSite" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Option, OptionWebSite_Title %>" /></h2>
    <asp:GridView ID="gvWebSite" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvWebSite_RowDataBound">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="chkSelect" runat="server" />
                    <asp:Label ID="lblWebID" runat="server" Text='<%# Eval("WebID") %>' style="display:none" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="WebSite" HeaderText="<%$ Resources:Option, OptionWebSite_WebSite %>" />
            <asp:TemplateField HeaderText="<%$ Resources:Option, OptionWebSite_WebDesc %>">
                <ItemTemplate>
                    <asp:Label ID="lblWebDesc" runat="server" Text='<%# Eval("WebDescription") %>' />
                    <asp:Label ID="lbChangeDes" runat="server" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:UpdatePanel ID="upAddDeleteWebSite" runat="server">
        <ContentTemplate>
            <asp:Button ID="btnAdd" runat="server" Text="<%$ Resources:Option, OptionWebSite_AddWebSite %>" OnClick="btnAdd_Click" />
            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Literal runat="server" Text="<%$ Resources:Option, OptionWebSite_Remindertxt %>" />
</asp:Content>
