<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionTemplateList.aspx.cs" Inherits="PrintControl.Web.Option.OptionTemplateList" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Site, Site_Menu_Option_Template %>" /></h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvTemplate" runat="server" AutoGenerateColumns="false">
                <Columns>
                    <asp:TemplateField HeaderText="<%$ Resources:Option, OptionTemplate_Select %>">
                        <ItemTemplate>
                            <asp:CheckBox ID="chkSelect" runat="server" />
                            <asp:HiddenField ID="hfTemplateType" runat="server" Value='<%# Eval("TemplateType") %>' />
                            <asp:HiddenField ID="hfConfigID" runat="server" Value='<%# Eval("ConfigID") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="TypeName" HeaderText="<%$ Resources:Option, OptionTemplate_Type %>" />
                    <asp:HyperLinkField DataTextField="ConfigName" DataNavigateUrlFields="EditUrl" DataNavigateUrlFormatString="{0}"
                        HeaderText="<%$ Resources:Option, OptionTemplate_ConfigName %>" />
                    <asp:BoundField DataField="ConfigDesc" HeaderText="<%$ Resources:Option, OptionTemplate_ConfigDesc %>" />
                    <asp:HyperLinkField Text="<%$ Resources:Option, OptionTemplate_Apply %>" DataNavigateUrlFields="ApplyUrl" DataNavigateUrlFormatString="{0}" />
                </Columns>
            </asp:GridView>
            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
