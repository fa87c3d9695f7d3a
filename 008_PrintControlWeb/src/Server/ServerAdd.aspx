<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="ServerAdd.aspx.cs" Inherits="PrintControl.Web.Server.ServerAdd" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Server, ServerAdd_Title %>" /></h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <table>
                <tr>
                    <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Server, ServerAdd_ServerName %>" /></td>
                    <td>
                        <asp:TextBox ID="txtServerName" runat="server" MaxLength="50" />
                        <asp:RequiredFieldValidator ID="rfvServerName" runat="server" ControlToValidate="txtServerName" Display="Dynamic" ErrorMessage="*" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="ftbeServerName" runat="server" TargetControlID="txtServerName" FilterType="Custom" FilterMode="InvalidChars" InvalidChars="<>'&quot;\/" />
                        <asp:Button ID="btnCurrentServer" runat="server" Text="<%$ Resources:Server, ServerAdd_CurrentServer %>" OnClick="btnCurrentServer_Click" CausesValidation="false" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Server, ServerAdd_ServerIP %>" /></td>
                    <td>
                        <asp:TextBox ID="txtServerIP" runat="server" MaxLength="15" />
                        <asp:RegularExpressionValidator ID="revServerIP" runat="server" ControlToValidate="txtServerIP" Display="Dynamic"
                            ValidationExpression="^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                        <asp:RequiredFieldValidator ID="rfvServerIP" runat="server" ControlToValidate="txtServerIP" Display="Dynamic" ErrorMessage="*" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Server, ServerAdd_HttpPort %>" /></td>
                    <td>
                        <asp:TextBox ID="txtHttpPort" runat="server" MaxLength="5" Text="8100" />
                        <asp:RangeValidator ID="rvHttpPort" runat="server" ControlToValidate="txtHttpPort" Type="Integer" MinimumValue="1" MaximumValue="65535" Display="Dynamic" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtHttpPort" Display="Dynamic" ErrorMessage="*" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label6" runat="server" Text="<%$ Resources:Server, ServerAdd_UservicePort %>" /></td>
                    <td>
                        <asp:TextBox ID="txtUservicePort" runat="server" MaxLength="5" Text="8082" />
                        <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtUservicePort" Type="Integer" MinimumValue="1" MaximumValue="65535" Display="Dynamic" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtUservicePort" Display="Dynamic" ErrorMessage="*" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label7" runat="server" Text="<%$ Resources:Server, ServerAdd_LpdPort %>" /></td>
                    <td>
                        <asp:TextBox ID="txtLpdPort" runat="server" MaxLength="5" Text="515" />
                        <asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="txtLpdPort" Type="Integer" MinimumValue="1" MaximumValue="65535" Display="Dynamic" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtLpdPort" Display="Dynamic" ErrorMessage="*" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Server, ServerAdd_ServerDesc %>" /></td>
                    <td><asp:TextBox ID="txtServerDesc" runat="server" MaxLength="200" /></td>
                </tr>
            </table>
            <asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
