<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="GroupProp.aspx.cs" Inherits="PrintControl.Web.Group.GroupProp" %>
<%@ Register Src="~/Control/PropPrinters.ascx" TagName="PropPrinters" TagPrefix="uc1" %>
<%@ Register Src="~/Control/PropTime.ascx" TagName="PropTime" TagPrefix="uc1" %>
<%@ Register Src="~/Control/PropFileType.ascx" TagName="PropFileType" TagPrefix="uc1" %>
<%@ Register Src="~/Control/PropQuota.ascx" TagName="PropQuota" TagPrefix="uc1" %>
<%@ Register Src="~/Control/PropMFP.ascx" TagName="PropMFP" TagPrefix="uc1" %>
<%@ Register Src="~/Control/TemplateBar.ascx" TagName="TemplateBar" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Group, GroupProp_Title %>" /></h2>
    <div>
        <a href="#general"><asp:Label ID="Label7" runat="server" Text="<%$ Resources:Group, GroupProp_GroupName %>" /></a> |
        <a href="#printers"><asp:Label ID="Label9" runat="server" Text="<%$ Resources:Control, PropPrinters_Title %>" /></a> |
        <a href="#time"><asp:Label ID="Label11" runat="server" Text="<%$ Resources:Control, PropTime_Title %>" /></a> |
        <a href="#filetype"><asp:Label ID="Label13" runat="server" Text="<%$ Resources:Control, PropFileType_Title %>" /></a> |
        <a href="#quota"><asp:Label ID="Label15" runat="server" Text="<%$ Resources:Control, PropQuota_Title %>" /></a> |
        <a href="#mfp"><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Control, PropMFP_Title %>" /></a>
    </div>
    <a id="general"></a>
    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMsg" runat="server" CssClass="message" />
            <table>
                <tr>
                    <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Group, GroupProp_GroupName %>" /></td>
                    <td>
                        <asp:TextBox ID="txtGroupName" runat="server" MaxLength="50" />
                        <asp:RegularExpressionValidator ID="revGroupNameValidator" runat="server" ControlToValidate="txtGroupName" Display="Dynamic"
                            ValidationExpression="^[^\x3c\x3e]{1,50}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr id="divParentGroup" runat="server">
                    <td><asp:Label ID="Label16" runat="server" Text="<%$ Resources:Group, GroupProp_ParentGroupName %>" /></td>
                    <td><asp:DropDownList ID="ddlParentGroup" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Group, GroupProp_TotalUsers %>" /></td>
                    <td><asp:HyperLink ID="hylTotalUsers" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Group, GroupProp_Quota %>" /></td>
                    <td><asp:Label ID="lblQuota" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label6" runat="server" Text="<%$ Resources:Group, GroupProp_TotalJobs %>" /></td>
                    <td><asp:HyperLink ID="hylTotalJobs" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label8" runat="server" Text="<%$ Resources:Group, GroupProp_TotalPages %>" /></td>
                    <td><asp:HyperLink ID="hylTotalPages" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label10" runat="server" Text="<%$ Resources:Group, GroupProp_TotalCost %>" /></td>
                    <td><asp:HyperLink ID="hylTotalCost" runat="server" /></td>
                </tr>
                <tr id="divAudit" runat="server">
                    <td><asp:Label ID="Label12" runat="server" Text="<%$ Resources:Group, GroupProp_Audit %>" /></td>
                    <td>
                        <asp:DropDownList ID="ddlAudit" runat="server">
                            <asp:ListItem Value="Y" Text="<%$ Resources:Common, Common_Yes %>" />
                            <asp:ListItem Value="N" Text="<%$ Resources:Common, Common_No %>" />
                        </asp:DropDownList>
                    </td>
                </tr>
                <tr id="divCardAudit" runat="server">
                    <td><asp:Label ID="Label27" runat="server" Text="<%$ Resources:Group, GroupProp_CardAudit %>" /></td>
                    <td>
                        <asp:DropDownList ID="ddlCard" runat="server">
                            <asp:ListItem Value="Y" Text="<%$ Resources:Common, Common_Yes %>" />
                            <asp:ListItem Value="N" Text="<%$ Resources:Common, Common_No %>" />
                        </asp:DropDownList>
                    </td>
                </tr>
                <tr id="divClientAudit" runat="server">
                    <td><asp:Label ID="Label28" runat="server" Text="<%$ Resources:Group, GroupProp_ClientAudit %>" /></td>
                    <td>
                        <asp:DropDownList ID="ddlClient" runat="server">
                            <asp:ListItem Value="Y" Text="<%$ Resources:Common, Common_Yes %>" />
                            <asp:ListItem Value="N" Text="<%$ Resources:Common, Common_No %>" />
                        </asp:DropDownList>
                    </td>
                </tr>
                <tr id="divUniversalDriverUserAudit" runat="server">
                    <td><asp:Label ID="Label18" runat="server" Text="<%$ Resources:Option, OptionAdvance_UniversalDriverUserAudit %>" /></td>
                    <td>
                        <asp:DropDownList ID="ddlUniversalDriverUserAudit" runat="server">
                            <asp:ListItem Value="Y" Text="<%$ Resources:Common, Common_Yes %>" />
                            <asp:ListItem Value="N" Text="<%$ Resources:Common, Common_No %>" />
                        </asp:DropDownList>
                    </td>
                </tr>
                <tr id="divFollowMe" runat="server">
                    <td><asp:Label ID="Label29" runat="server" Text="<%$ Resources:Group, GroupProp_FollowMe %>" /></td>
                    <td>
                        <asp:DropDownList ID="ddlFollowMe" runat="server">
                            <asp:ListItem Value="Y" Text="<%$ Resources:Common, Common_Yes %>" />
                            <asp:ListItem Value="N" Text="<%$ Resources:Common, Common_No %>" />
                        </asp:DropDownList>
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label14" runat="server" Text="<%$ Resources:Group, GroupProp_Desc %>" /></td>
                    <td>
                        <asp:TextBox ID="txtDesc" runat="server" MaxLength="255" />
                        <asp:RegularExpressionValidator ID="revDescValidator" runat="server" ControlToValidate="txtDesc" Display="Dynamic"
                            ValidationExpression="^[^\x3c\x3e]{0,255}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td></td>
                    <td><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /></td>
                </tr>
            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
    <uc1:TemplateBar ID="tempBar" runat="server" />
    <a id="printers"></a>
    <uc1:PropPrinters ID="propPrinter" runat="server" />
    <a id="time"></a>
    <uc1:PropTime ID="propTime" runat="server" />
    <a id="filetype"></a>
    <uc1:PropFileType ID="propFileType" runat="server" />
    <a id="quota"></a>
    <uc1:PropQuota ID="propQuota" runat="server" />
    <a id="mfp"></a>
    <uc1:PropMFP ID="propMFP" runat="server" />
</asp:Content>
