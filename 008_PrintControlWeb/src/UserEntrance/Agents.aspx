<%@ Page Title="" Language="C#" MasterPageFile="~/UserEntrance/UserSite.Master" AutoEventWireup="true" CodeBehind="Agents.aspx.cs" Inherits="PrintControl.Web.UserEntrance.Agents" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function delItem(msg) { return confirm(msg); }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:User, UserAddAgent_Title %>" /></h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <table>
                <tr>
                    <td><asp:Label ID="Label2" runat="server" AssociatedControlID="txtUserName" Text="<%$ Resources:User, UserProp_UserName %>" /></td>
                    <td>
                        <asp:TextBox ID="txtUserName" runat="server" MaxLength="50" />
                        <asp:RequiredFieldValidator ID="rfvServerName" runat="server" ControlToValidate="txtUserName" Display="Dynamic" ErrorMessage="*" />
                        <asp:RegularExpressionValidator ID="revUserNameValidator" runat="server" ControlToValidate="txtUserName" Display="Dynamic"
                            ValidationExpression="^[^\x3c\x3e]{1,50}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                        <asp:Button ID="butSearchUser" runat="server" Text="Search" OnClick="btnSearchUser_Click" />
                        <asp:Label ID="lblUserInfo" runat="server" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label3" runat="server" AssociatedControlID="txtAgent" Text="<%$ Resources:User, UserProp_Agent %>" /></td>
                    <td>
                        <asp:TextBox ID="txtAgent" runat="server" MaxLength="50" />
                        <asp:Button ID="butSearchUserForAgent" runat="server" Text="Search" OnClick="butSearchUserForAgent_Click" CausesValidation="false" />
                        <asp:Label ID="lblUserAgentInfo" runat="server" />
                    </td>
                </tr>
            </table>
            <asp:Label ID="lblInfo" runat="server" CssClass="message" />
            <div>
                <asp:Button ID="btnSubmit" runat="server" Text="<%$ Resources:Option, OptionReg_Submit %>" OnClick="btnSubmit_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="<%$ Resources:Option, OptionReg_Cancel %>" OnClick="btnCancel_Click" CausesValidation="false" />
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblUserAgentTitle" runat="server" Text="<%$ Resources:User, UserAgent_ThisUsers_agents %>" />
            <asp:GridView ID="gvAgent" runat="server" AutoGenerateColumns="false" OnRowCommand="gvAgent_RowCommand" OnRowDataBound="gvAgent_RowDataBound">
                <Columns>
                    <asp:BoundField DataField="AgentId" HeaderText="ID" />
                    <asp:BoundField DataField="AgentName" HeaderText="<%$ Resources:User, UserProp_Agent %>" />
                    <asp:BoundField DataField="AgentFullName" HeaderText="<%$ Resources:User, UserProp_AgentFullName %>" />
                    <asp:BoundField DataField="AgentCardId" HeaderText="<%$ Resources:User, UserProp_CardID %>" />
                    <asp:ButtonField ButtonType="Link" CommandName="DeleteAgent" Text="Delete" CausesValidation="false" />
                </Columns>
            </asp:GridView>
            <asp:Label ID="lblUserByAgentTitle" runat="server" Text="<%$ Resources:User, UserAgent_ThisUsers_ByAgents %>" />
            <asp:GridView ID="gvAgentBy" runat="server" AutoGenerateColumns="false" OnRowCommand="gvAgentBy_RowCommand" OnRowDataBound="gvAgentBy_RowDataBound">
                <Columns>
                    <asp:BoundField DataField="AgentId" HeaderText="ID" />
                    <asp:BoundField DataField="UserName" HeaderText="<%$ Resources:User, UserProp_UserName %>" />
                    <asp:BoundField DataField="UserFullName" HeaderText="<%$ Resources:User, UserProp_UserFullName %>" />
                    <asp:BoundField DataField="UserCardId" HeaderText="<%$ Resources:User, UserProp_CardID %>" />
                    <asp:ButtonField ButtonType="Link" CommandName="DeleteAgentBy" Text="Delete" CausesValidation="false" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
