<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UserSelect.ascx.cs" Inherits="PrintControl.Web.Control.UserSelect" %>
<table>
    <tr>
        <th><asp:Literal runat="server" Text="<%$ Resources:Control, UserSelect_Groups %>" /></th>
        <th><asp:Literal runat="server" Text="<%$ Resources:Control, UserSelect_Users %>" /></th>
        <th></th>
        <th><asp:Literal runat="server" Text="<%$ Resources:Control, UserSelect_UsersSelect %>" /></th>
    </tr>
    <tr>
        <td>
            <asp:ListBox ID="lstGroup" runat="server" Rows="12" AutoPostBack="true" OnSelectedIndexChanged="lstGroup_SelectedIndexChanged" />
        </td>
        <td>
            <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                <ContentTemplate>
                    <asp:ListBox ID="lstUser" runat="server" Rows="12" SelectionMode="Multiple" />
                </ContentTemplate>
                <Triggers>
                    <asp:AsyncPostBackTrigger ControlID="lstGroup" EventName="SelectedIndexChanged" />
                </Triggers>
            </asp:UpdatePanel>
        </td>
        <td>
            <asp:Button ID="btnAdd" runat="server" Text="&gt;&gt;" OnClick="btnAdd_Click" CausesValidation="false" /><br />
            <asp:Button ID="btnRemove" runat="server" Text="&lt;&lt;" OnClick="btnRemove_Click" CausesValidation="false" />
        </td>
        <td>
            <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                <ContentTemplate>
                    <asp:ListBox ID="lstUserSelect" runat="server" Rows="12" SelectionMode="Multiple" />
                </ContentTemplate>
                <Triggers>
                    <asp:AsyncPostBackTrigger ControlID="btnAdd" EventName="Click" />
                    <asp:AsyncPostBackTrigger ControlID="btnRemove" EventName="Click" />
                </Triggers>
            </asp:UpdatePanel>
        </td>
    </tr>
</table>
