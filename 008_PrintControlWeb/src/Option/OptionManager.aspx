<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionManager.aspx.cs" Inherits="PrintControl.Web.Option.OptionManager" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function NewConfirm(msg) { return confirm(msg); }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Site, Site_Menu_Option_Administrator %>" /></h2>
    <div>
        <asp:Literal runat="server" Text="<%$ Resources:Option, OptionManager_Username %>" />
        <asp:TextBox ID="txtUserName" runat="server" MaxLength="50" />
        <asp:Literal runat="server" Text="<%$ Resources:Option, OptionManager_RealName %>" />
        <asp:TextBox ID="txtUserFullName" runat="server" MaxLength="50" />
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
    </div>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvAdmin" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
                OnRowDataBound="gvAdmin_RowDataBound" OnPageIndexChanging="gvAdmin_PageIndexChanging">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelect_CheckedChanged" />
                            <asp:HiddenField ID="hfUserId" runat="server" Value='<%# Eval("UserID") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="UserName" HeaderText="<%$ Resources:Option, OptionManager_Username %>" />
                    <asp:BoundField DataField="UserFullName" HeaderText="<%$ Resources:Option, OptionManager_RealName %>" />
                    <asp:BoundField DataField="LoginDttm" HeaderText="<%$ Resources:Option, OptionManager_LastLoginDate %>" />
                    <asp:TemplateField HeaderText="<%$ Resources:Option, OptionManager_Roles %>">
                        <ItemTemplate>
                            <asp:HyperLink ID="hylRole" runat="server" Text="<%$ Resources:Option, OptionManager_Roles %>"
                                NavigateUrl='<%# "~/Option/OptionManagerRole.aspx?adminName=" + HttpUtility.UrlEncode((string)Eval("UserName")) %>' />
                            <asp:Label ID="lblRole" runat="server" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:HyperLink ID="hylPassword" runat="server" Text="<%$ Resources:Option, OptionManager_ResetPassword %>"
                                NavigateUrl='<%# "~/Option/OptionManagerPWD.aspx?AdminName=" + HttpUtility.UrlEncode((string)Eval("UserName")) %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:HiddenField ID="hiddenField_Msg" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="upAddDeleteAdmin" runat="server">
        <ContentTemplate>
            <asp:Button ID="btnAdd" runat="server" Text="<%$ Resources:Option, OptionManager_AddAdmin %>" OnClick="btnAdd_Click" />
            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
