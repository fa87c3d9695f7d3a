<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PropMFP.ascx.cs" Inherits="PrintControl.Web.Control.PropMFP" %>
<asp:UpdatePanel ID="UpdatePanel4" runat="server">
    <ContentTemplate>
        <asp:Label ID="lblMsg" runat="server" CssClass="message" />
        <h3><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Control, PropMFP_Title %>" /> <asp:Label ID="lblTemplateName" runat="server" /></h3>
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <asp:CheckBox ID="chkColorPrint" runat="server" Text="<%$ Resources:Control, PropMFP_CP %>" /><br />
        <asp:CheckBox ID="chkMonoPrint" runat="server" Text="<%$ Resources:Control, PropMFP_MP %>" /><br />
        <asp:CheckBox ID="chkColorCopy" runat="server" Text="<%$ Resources:Control, PropMFP_CC %>" /><br />
        <asp:CheckBox ID="chkMonoCopy" runat="server" Text="<%$ Resources:Control, PropMFP_MC %>" /><br />
        <asp:CheckBox ID="chkScan" runat="server" Text="<%$ Resources:Control, PropMFP_S %>" /><br />
        <asp:CheckBox ID="chkFax" runat="server" Text="<%$ Resources:Control, PropMFP_F %>" /><br />
        <asp:CheckBox ID="chkInherit" runat="server" AutoPostBack="true" Text="<%$ Resources:Control, PropUsers_Inherit %>" OnCheckedChanged="chkInherit_CheckedChanged" />
        <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    </ContentTemplate>
</asp:UpdatePanel>
