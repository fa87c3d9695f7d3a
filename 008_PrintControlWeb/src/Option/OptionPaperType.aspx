<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionPaperType.aspx.cs" Inherits="PrintControl.Web.Option.OptionPaperType" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Site, Site_Menu_Option_PaperType %>" /></h2>
    <asp:GridView ID="gvPaperType" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:TemplateField HeaderText="<%$ Resources:Option, OptionPaperType_Select %>">
                <ItemTemplate>
                    <asp:CheckBox ID="chkSelect" runat="server" />
                    <asp:HiddenField ID="hfPaperTypeId" runat="server" Value='<%# Eval("PaperTypeID") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:HyperLinkField DataTextField="PaperTypeName" DataNavigateUrlFields="PaperTypeID"
                DataNavigateUrlFormatString="~/Option/OptionPaperTypeDetail.aspx?PaperTypeId={0}" HeaderText="<%$ Resources:Option, OptionPaperType_PaperType %>" />
            <asp:BoundField DataField="PaperWidth" HeaderText="<%$ Resources:Option, OptionPaperType_Width %>" />
            <asp:BoundField DataField="PaperHeight" HeaderText="<%$ Resources:Option, OptionPaperType_Height %>" />
            <asp:BoundField DataField="SizeLevel" HeaderText="<%$ Resources:Option, OptionPaperType_Size %>" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
</asp:Content>
