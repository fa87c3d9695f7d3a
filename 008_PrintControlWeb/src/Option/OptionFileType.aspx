<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionFileType.aspx.cs" Inherits="PrintControl.Web.Option.OptionFileType" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function NewConfirm(msg) { return confirm(msg); }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Site, Site_Menu_Option_FileType %>" /></h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvFileType" runat="server" AutoGenerateColumns="false" DataKeyNames="FileTypeID">
                <Columns>
                    <asp:TemplateField HeaderText="<%$ Resources:Option, OptionFileType_Select %>">
                        <ItemTemplate>
                            <asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelect_CheckedChanged" />
                            <asp:HiddenField ID="hfFileTypeId" runat="server" Value='<%# Eval("FileTypeID") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:HyperLinkField DataTextField="FileTypeName" DataNavigateUrlFields="FileTypeID"
                        DataNavigateUrlFormatString="~/Option/OptionFileTypeDetail.aspx?FileTypeId={0}" HeaderText="<%$ Resources:Option, OptionFileType_FileType %>" />
                    <asp:BoundField DataField="FileTypeSuffix" HeaderText="<%$ Resources:Option, OptionFileType_Suffix %>" />
                    <asp:BoundField DataField="FileTypeDesc" HeaderText="<%$ Resources:Option, OptionFileType_Desc %>" />
                </Columns>
            </asp:GridView>
            <asp:HiddenField ID="hiddenField_Msg" runat="server" />
            <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
