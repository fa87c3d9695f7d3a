<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="RightsItem.ascx.cs" Inherits="PrintControl.Web.Control.RightsItem" %>
<div>
    <div id="divDetail" runat="server" style="display:inline-block;width:360px">
        <asp:ImageButton ID="imgBtnMaximize" runat="server" AlternateText="+" OnClick="imgBtnMaximize_Click" />
        <asp:ImageButton ID="imgBtnMinimize" runat="server" AlternateText="-" OnClick="imgBtnMinimize_Click" />
        <asp:Literal ID="ltItemName" runat="server" />
    </div>
    <div id="divDesc" runat="server" style="display:inline-block;width:120px">
        <asp:Literal ID="ltDesc" runat="server" />
    </div>
    <asp:CheckBox ID="chkView" runat="server" AutoPostBack="true" Text="<%$ Resources:Control, Rights_View %>" OnCheckedChanged="chkView_CheckedChanged" />
    <asp:CheckBox ID="chkEdit" runat="server" AutoPostBack="true" Text="<%$ Resources:Control, Rights_Edit %>" OnCheckedChanged="chkEdit_CheckedChanged" />
</div>
