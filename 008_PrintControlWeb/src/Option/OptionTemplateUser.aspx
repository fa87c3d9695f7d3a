<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionTemplateUser.aspx.cs" Inherits="PrintControl.Web.Option.OptionTemplateUser" %>
<%@ Register Src="~/Control/PropFileType.ascx" TagName="PropFileType" TagPrefix="uc1" %>
<%@ Register Src="~/Control/PropMFP.ascx" TagName="PropMFP" TagPrefix="uc1" %>
<%@ Register Src="~/Control/PropPrinters.ascx" TagName="PropPrinters" TagPrefix="uc1" %>
<%@ Register Src="~/Control/PropQuota.ascx" TagName="PropQuota" TagPrefix="uc1" %>
<%@ Register Src="~/Control/PropTime.ascx" TagName="PropTime" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Option, OptionTemplateUser_Title %>" /></h2>
    <h3><asp:Label ID="Label6" runat="server" Text="<%$ Resources:Option, OptionTemplate_Title %>" /></h3>
    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMsg" runat="server" ForeColor="Green" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <table>
                <tr>
                    <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Option, OptionTemplate_ConfigName %>" /></td>
                    <td>
                        <asp:TextBox ID="txtName" runat="server" MaxLength="100" />
                        <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="txtName" Display="Dynamic" ErrorMessage="*" />
                        <asp:RegularExpressionValidator ID="revNameValidator" runat="server" ControlToValidate="txtName" Display="Dynamic"
                            ValidationExpression="^[^\x3c\x3e]{1,100}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Option, OptionTemplate_ConfigDesc %>" /></td>
                    <td>
                        <asp:TextBox ID="txtDesc" runat="server" MaxLength="255" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Option, OptionTemplate_Type %>" /></td>
                    <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Option, OptionTemplate_User %>" /></td>
                </tr>
            </table>
            <asp:Button ID="btnSave" runat="server" Text="<%$ Resources:Option, OptionReg_Submit %>" OnClick="btnSave_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <h3><asp:Label ID="Label7" runat="server" Text="<%$ Resources:Control, PropPrinters_Title %>" /></h3>
    <uc1:PropPrinters ID="propPrinter" runat="server" />
    <h3><asp:Label ID="Label9" runat="server" Text="<%$ Resources:Control, PropTime_Title %>" /></h3>
    <uc1:PropTime ID="propTime" runat="server" />
    <h3><asp:Label ID="Label11" runat="server" Text="<%$ Resources:Control, PropFileType_Title %>" /></h3>
    <uc1:PropFileType ID="propFileType" runat="server" />
    <h3><asp:Label ID="Label13" runat="server" Text="<%$ Resources:Control, PropQuota_Title %>" /></h3>
    <uc1:PropQuota ID="propQuota" runat="server" />
    <h3><asp:Label ID="Label15" runat="server" Text="<%$ Resources:Control, PropMFP_Title %>" /></h3>
    <uc1:PropMFP ID="propMFP" runat="server" />
</asp:Content>
