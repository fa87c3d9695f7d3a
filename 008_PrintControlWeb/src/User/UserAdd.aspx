<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="UserAdd.aspx.cs" Inherits="PrintControl.Web.User.UserAdd" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:User, UserAdd_Title %>" /></h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <div>
                <asp:Label ID="Label2" runat="server" AssociatedControlID="txtUserName" Text="<%$ Resources:User, UserAdd_UserName %>" />
                <asp:TextBox ID="txtUserName" runat="server" MaxLength="50" />
                <asp:RequiredFieldValidator ID="rfvServerName" runat="server" ControlToValidate="txtUserName" Display="Dynamic" ErrorMessage="*" />
                <asp:RegularExpressionValidator ID="revUserNameValidator" runat="server" ControlToValidate="txtUserName" Display="Dynamic"
                    ValidationExpression="^[^\x3c\x3e]{1,50}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
            </div>
            <div>
                <asp:Label ID="Label3" runat="server" AssociatedControlID="txtUserFullName" Text="<%$ Resources:User, UserAdd_UserFullName %>" />
                <asp:TextBox ID="txtUserFullName" runat="server" MaxLength="50" />
                <asp:RegularExpressionValidator ID="revUserFullNameValidator" runat="server" ControlToValidate="txtUserFullName" Display="Dynamic"
                    ValidationExpression="^[^\x3c\x3e]{0,50}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
            </div>
            <div id="divCard" runat="server">
                <asp:Label ID="Label6" runat="server" AssociatedControlID="txtCardID" Text="<%$ Resources:User, UserAdd_CardID %>" />
                <asp:UpdatePanel ID="UpdatePanel3" runat="server">
                    <ContentTemplate>
                        <asp:TextBox ID="txtCardID" runat="server" MaxLength="50" />
                        <asp:RegularExpressionValidator ID="revCardIDValidator" runat="server" ControlToValidate="txtCardID" Display="Dynamic"
                            ValidationExpression="^[^\x3c\x3e]{0,50}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                        <asp:Button ID="btnAdd" runat="server" Text="&lt;&lt;" OnClick="btnAdd_Click" CausesValidation="false" />
                    </ContentTemplate>
                </asp:UpdatePanel>
                <asp:UpdatePanel ID="UpdatePanel4" runat="server">
                    <ContentTemplate>
                        <asp:TextBox ID="txtRefreshCardID" runat="server" MaxLength="50" ReadOnly="true" />
                        <asp:RegularExpressionValidator ID="revRefreshCardeID" runat="server" ControlToValidate="txtRefreshCardID" Display="Dynamic"
                            ValidationExpression="^[^\x3c\x3e]{0,50}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                        <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" CausesValidation="false" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </div>
            <div id="divMFP" runat="server">
                <asp:Label ID="Label7" runat="server" AssociatedControlID="txtMFPLoginID" Text="<%$ Resources:User, UserAdd_MFPLoginID %>" />
                <asp:TextBox ID="txtMFPLoginID" runat="server" MaxLength="50" />
                <asp:RegularExpressionValidator ID="revMFPLoginIDValidator" runat="server" ControlToValidate="txtMFPLoginID" Display="Dynamic"
                    ValidationExpression="^[^\x3c\x3e]{0,50}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
            </div>
            <div>
                <asp:Label ID="Label8" runat="server" AssociatedControlID="txtPassword" Text="<%$ Resources:User, UserAdd_Password %>" />
                <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" MaxLength="32" />
                <asp:RegularExpressionValidator ID="revPassWordValidator" runat="server" ControlToValidate="txtPassword" Display="Dynamic"
                    ValidationExpression="^.{0,32}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
            </div>
            <div>
                <asp:Label ID="Label9" runat="server" AssociatedControlID="txtEmail" Text="<%$ Resources:User, UserAdd_Email %>" />
                <asp:TextBox ID="txtEmail" runat="server" MaxLength="50" />
                <asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" Display="Dynamic"
                    ValidationExpression="^[\w.+-]+@[\w-]+(\.[\w-]+)+$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                <asp:RegularExpressionValidator ID="revEmailValidator" runat="server" ControlToValidate="txtEmail" Display="Dynamic"
                    ValidationExpression="^.{0,50}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
            </div>
            <div>
                <asp:Label ID="Label4" runat="server" AssociatedControlID="ddlGroup" Text="<%$ Resources:User, UserAdd_Group %>" />
                <asp:DropDownList ID="ddlGroup" runat="server" />
            </div>
            <div>
                <asp:Button ID="btnSubmit" runat="server" Text="<%$ Resources:Option, OptionReg_Submit %>" OnClick="btnSubmit_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="<%$ Resources:Option, OptionReg_Cancel %>" OnClick="btnCancel_Click" CausesValidation="false" />
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
