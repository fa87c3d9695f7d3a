<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TemplateBar.ascx.cs" Inherits="PrintControl.Web.Control.TemplateBar" %>
<div>
    <asp:Label runat="server" AssociatedControlID="txtTempName" Text="<%$ Resources:Control, TemplateBar_TempName %>" />
    <asp:TextBox ID="txtTempName" runat="server" MaxLength="50" />
    <asp:Button ID="btnSaveAsTemp" runat="server" Text="Save as template" OnClick="btnSubmit_Click" CausesValidation="false" />
    <asp:DropDownList ID="ddlTemplate" runat="server" />
    <asp:Button ID="btnApplyTemp" runat="server" Text="Apply template" OnClick="btnApplyTemp_Click" CausesValidation="false" />
</div>
