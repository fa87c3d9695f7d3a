<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="XpsBannerWmarkTemplateBar.ascx.cs" Inherits="PrintControl.Web.Control.XpsBannerWmarkTemplateBar" %>
<div>
    <asp:Button ID="btnSaveAsTemp" runat="server" Text="<%$ Resources:Control, TemplateBar_TempName %>" CausesValidation="false"
        OnClientClick="document.getElementById(this.id.replace(/btnSaveAsTemp$/, 'divTempName')).style.display = 'block'; return false;" />
    <asp:DropDownList ID="ddlTemplate" runat="server" />
    <asp:RequiredFieldValidator ID="rfvTemplate" runat="server" ControlToValidate="ddlTemplate" Display="Dynamic" ErrorMessage="*" ValidationGroup="XpsTempApply" />
    <asp:Button ID="btnApplyTemp" runat="server" Text="Apply" OnClick="btnApplyTemp_Click" ValidationGroup="XpsTempApply" />
    <div id="divTempName" runat="server" style="display: none">
        <asp:Label ID="Label1" runat="server" Text="<%$ Resources:Control, TemplateBar_TempName %>" />
        <asp:TextBox ID="txtTempName" runat="server" MaxLength="50" />
        <asp:RequiredFieldValidator ID="rfvTempName" runat="server" ControlToValidate="txtTempName" Display="Dynamic" ErrorMessage="*" ValidationGroup="XpsTempSave" />
        <asp:Button ID="btnSubmit" runat="server" Text="Save" OnClick="btnSubmit_Click" ValidationGroup="XpsTempSave" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="false"
            OnClientClick="document.getElementById(this.id.replace(/btnCancel$/, 'divTempName')).style.display = 'none'; return false;" />
    </div>
</div>
