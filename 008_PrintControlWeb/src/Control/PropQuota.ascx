<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PropQuota.ascx.cs" Inherits="PrintControl.Web.Control.PropQuota" %>
<asp:UpdatePanel ID="UpdatePanel4" runat="server">
    <ContentTemplate>
        <asp:Label ID="lblMsg" runat="server" CssClass="message" />
        <h3><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Control, PropQuota_Title %>" /> <asp:Label ID="lblTemplateName" runat="server" /></h3>
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel2" runat="server">
    <ContentTemplate>
        <asp:Label ID="Label2" runat="server" AssociatedControlID="txtQuota" Text="<%$ Resources:Control, PropQuota_Quota %>" />
        <asp:TextBox ID="txtQuota" runat="server" Width="80px" />
        <asp:RegularExpressionValidator ID="revQuotaValidator" runat="server" ControlToValidate="txtQuota" Display="Dynamic"
            ValidationExpression="^\d{1,14}(\.\d{1,4})?$" ErrorMessage="<%$ Resources:Common, Msg_NumberLimit %>" ValidationGroup="PropQuota" />
        <span id="spanColorBalance" runat="server">
            <asp:Label ID="Label7" runat="server" AssociatedControlID="txtColorQuota" Text="<%$ Resources:Control, PropQuota_QuotaColor %>" />
            <asp:TextBox ID="txtColorQuota" runat="server" Width="80px" />
            <asp:RegularExpressionValidator ID="revtxtColorBalance" runat="server" ControlToValidate="txtColorQuota" Display="Dynamic"
                ValidationExpression="^\d{1,14}(\.\d{1,4})?$" ErrorMessage="<%$ Resources:Common, Msg_NumberLimit %>" ValidationGroup="PropQuota" />
        </span>
        <br />
        <asp:Label ID="Label3" runat="server" Text="<%$ Resources:Control, PropQuota_QuotaCycle %>" />
        <asp:RadioButtonList ID="rblCycle" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rblCycle_SelectedIndexChanged">
            <asp:ListItem Value="N" Text="<%$ Resources:Control, PropQuota_QuotaCycle_N %>" />
            <asp:ListItem Value="D" Text="<%$ Resources:Control, PropQuota_QuotaCycle_D %>" />
            <asp:ListItem Value="W" Text="<%$ Resources:Control, PropQuota_QuotaCycle_W %>" />
            <asp:ListItem Value="M" Text="<%$ Resources:Control, PropQuota_QuotaCycle_M %>" />
            <asp:ListItem Value="Q" Text="<%$ Resources:Control, PropQuota_QuotaCycle_Q %>" />
            <asp:ListItem Value="Y" Text="<%$ Resources:Control, PropQuota_QuotaCycle_Y %>" />
            <asp:ListItem Value="U" Text="<%$ Resources:Control, PropQuota_QuotaCycle_U %>" />
        </asp:RadioButtonList>
        <asp:Label ID="Label4" runat="server" Text="<%$ Resources:Control, PropQuota_AllowOver %>" />
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <asp:CheckBox ID="chkAllowQuota" runat="server" AutoPostBack="true" OnCheckedChanged="chkAllowQuota_CheckedChanged" />
        <asp:Label ID="Label5" runat="server" AssociatedControlID="ddlOverType" Text="<%$ Resources:Control, PropQuota_AllowOverType %>" />
        <asp:DropDownList ID="ddlOverType" runat="server">
            <asp:ListItem Value="Value" Text="<%$ Resources:Control, PropQuota_AllowOverType_Value %>" />
            <asp:ListItem Value="Per" Text="<%$ Resources:Control, PropQuota_AllowOverType_Per %>" />
        </asp:DropDownList>
        <asp:Label ID="Label6" runat="server" AssociatedControlID="txtMaxOver" Text="<%$ Resources:Control, PropQuota_AllowOverValue %>" />
        <asp:TextBox ID="txtMaxOver" runat="server" Width="80px" />
        <asp:RegularExpressionValidator ID="revMaxOver" runat="server" ControlToValidate="txtMaxOver" Display="Dynamic"
            ValidationExpression="^\d{1,14}(\.\d{1,4})?$" ErrorMessage="<%$ Resources:Common, Msg_NumberLimit %>" ValidationGroup="PropQuota" />
        <br />
        <asp:CheckBox ID="chkInherit" runat="server" AutoPostBack="true" Text="<%$ Resources:Control, PropUsers_Inherit %>" OnCheckedChanged="chkInherit_CheckedChanged" />
        <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" ValidationGroup="PropQuota" />
    </ContentTemplate>
</asp:UpdatePanel>
