<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PropTime.ascx.cs" Inherits="PrintControl.Web.Control.PropTime" %>
<asp:UpdatePanel ID="UpdatePanel4" runat="server">
    <ContentTemplate>
        <asp:Label ID="lblMsg" runat="server" CssClass="message" />
        <h3><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Control, PropTime_Title %>" /> <asp:Label ID="lblTemplateName" runat="server" /></h3>
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <asp:GridView ID="gvTime" runat="server" AutoGenerateColumns="true" OnRowDataBound="gvTime_RowDataBound" />
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel2" runat="server">
    <ContentTemplate>
        <asp:Label ID="Label3" runat="server" AssociatedControlID="ddlType" Text="<%$ Resources:Control, PropTime_Type %>" />
        <asp:DropDownList ID="ddlType" runat="server">
            <asp:ListItem Value="Y" Text="<%$ Resources:Control, PropTime_Type_Allow %>" />
            <asp:ListItem Value="N" Text="<%$ Resources:Control, PropTime_Type_Deny %>" />
        </asp:DropDownList>
        <asp:Label ID="Label2" runat="server" AssociatedControlID="ddlWeek" Text="<%$ Resources:Control, PropTime_Week %>" />
        <asp:DropDownList ID="ddlWeek" runat="server">
            <asp:ListItem Value="1" Text="<%$ Resources:Control, PropTime_Week_1 %>" />
            <asp:ListItem Value="2" Text="<%$ Resources:Control, PropTime_Week_2 %>" />
            <asp:ListItem Value="3" Text="<%$ Resources:Control, PropTime_Week_3 %>" />
            <asp:ListItem Value="4" Text="<%$ Resources:Control, PropTime_Week_4 %>" />
            <asp:ListItem Value="5" Text="<%$ Resources:Control, PropTime_Week_5 %>" />
            <asp:ListItem Value="6" Text="<%$ Resources:Control, PropTime_Week_6 %>" />
            <asp:ListItem Value="7" Text="<%$ Resources:Control, PropTime_Week_7 %>" />
        </asp:DropDownList>
        <asp:Label ID="Label4" runat="server" AssociatedControlID="txtFrom" Text="<%$ Resources:Control, PropTime_TimeZone %>" />
        <asp:TextBox ID="txtFrom" runat="server" Width="30px" MaxLength="2" />
        <asp:RegularExpressionValidator ID="revFromValidator" runat="server" ControlToValidate="txtFrom" Display="Dynamic"
            ValidationExpression="^(1?\d|2[0-3])$" ErrorMessage="<%$ Resources:Common, Msg_TimeFormatError %>" ValidationGroup="PropTime" />
        -
        <asp:TextBox ID="txtTo" runat="server" Width="30px" MaxLength="2" />
        <asp:RegularExpressionValidator ID="revToValidator" runat="server" ControlToValidate="txtTo" Display="Dynamic"
            ValidationExpression="^(1?\d|2[0-3])$" ErrorMessage="<%$ Resources:Common, Msg_TimeFormatError %>" ValidationGroup="PropTime" />
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel3" runat="server">
    <ContentTemplate>
        <asp:Button ID="btnSubmit" runat="server" Text="Set" OnClick="btnSubmit_Click" ValidationGroup="PropTime" />
        <asp:CheckBox ID="chkInherit" runat="server" AutoPostBack="true" Text="<%$ Resources:Control, PropUsers_Inherit %>" OnCheckedChanged="chkInherit_CheckedChanged" />
        <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" CausesValidation="false" />
    </ContentTemplate>
</asp:UpdatePanel>
