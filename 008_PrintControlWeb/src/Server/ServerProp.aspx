<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="ServerProp.aspx.cs" Inherits="PrintControl.Web.Server.ServerProp" %>
<%@ Register Src="~/Control/PropUsers.ascx" TagName="PropUsers" TagPrefix="uc1" %>
<%@ Register Src="~/Control/PropTime.ascx" TagName="PropTime" TagPrefix="uc1" %>
<%@ Register Src="~/Control/PropFileType.ascx" TagName="PropFileType" TagPrefix="uc1" %>
<%@ Register Src="~/Control/PropCharging.ascx" TagName="PropCharging" TagPrefix="uc1" %>
<%@ Register Src="~/Control/PropMFP.ascx" TagName="PropMFP" TagPrefix="uc1" %>
<%@ Register Src="~/Control/TemplateBar.ascx" TagName="TemplateBar" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Server, ServerProp_Title %>" /></h2>
    <uc1:TemplateBar ID="tempBar" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblMsg" runat="server" CssClass="message" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <table>
                <tr>
                    <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Server, ServerProp_ServerName %>" /></td>
                    <td><asp:Label ID="lblServerName" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Server, ServerProp_ServerIP %>" /></td>
                    <td>
                        <asp:TextBox ID="txtServerIP" runat="server" MaxLength="15" />
                        <asp:RegularExpressionValidator ID="revServerIPValidator" runat="server" ControlToValidate="txtServerIP" Display="Dynamic"
                            ValidationExpression="^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr id="trHA" runat="server">
                    <td><asp:Label ID="lblServerHA" runat="server" Text="<%$ Resources:Server, ServerProp_HASetting %>" /></td>
                    <td><asp:TextBox ID="txtServerHA" runat="server" MaxLength="100" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label23" runat="server" Text="<%$ Resources:Server, ServerProp_ContentStoragePath %>" /></td>
                    <td><asp:TextBox ID="txtContentStoragePath" runat="server" MaxLength="200" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label24" runat="server" Text="<%$ Resources:Server, ServerProp_ContentAccessUser %>" /></td>
                    <td><asp:TextBox ID="txtContentAccessUser" runat="server" MaxLength="50" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label25" runat="server" Text="<%$ Resources:Server, ServerProp_ContentAccessPassword %>" /></td>
                    <td><asp:TextBox ID="txtContentAccessPassword" runat="server" TextMode="Password" MaxLength="50" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Server, ServerProp_Desc %>" /></td>
                    <td>
                        <asp:TextBox ID="txtServerDesc" runat="server" MaxLength="200" />
                        <asp:RegularExpressionValidator ID="revServerDescValidator" runat="server" ControlToValidate="txtServerDesc" Display="Dynamic"
                            ValidationExpression="^[^\x3c\x3e]{0,200}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Server, ServerProp_TotalJobs %>" /></td>
                    <td><asp:HyperLink ID="hylTotalJobs" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label6" runat="server" Text="<%$ Resources:Server, ServerProp_TotalPages %>" /></td>
                    <td><asp:HyperLink ID="hylTotalPages" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label8" runat="server" Text="<%$ Resources:Server, ServerProp_TotalCost %>" /></td>
                    <td><asp:HyperLink ID="hylTotalCost" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label10" runat="server" Text="<%$ Resources:Server, ServerProp_TotalPrinters %>" /></td>
                    <td><asp:HyperLink ID="hylTotalPrinters" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label14" runat="server" Text="<%$ Resources:Server, ServerProp_IsMonitored %>" /></td>
                    <td><asp:CheckBox ID="chkMonitor" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label12" runat="server" Text="<%$ Resources:Server, ServerProp_IsCompress %>" /></td>
                    <td><asp:CheckBox ID="chkIsCompress" runat="server" AutoPostBack="true" OnCheckedChanged="chkIsCompress_CheckedChanged" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label16" runat="server" Text="<%$ Resources:Server, ServerProp_CompressTime %>" /></td>
                    <td>
                        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                            <ContentTemplate>
                                <asp:TextBox ID="txtCompressTime" runat="server" MaxLength="5" />
                                <ajaxToolkit:MaskedEditExtender ID="mask" runat="server" TargetControlID="txtCompressTime" Mask="99:99" MaskType="Time" />
                                <asp:RequiredFieldValidator ID="rfvCompressTime" runat="server" ControlToValidate="txtCompressTime" Display="Dynamic" ErrorMessage="*" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label18" runat="server" Text="<%$ Resources:Server, ServerAdd_HttpPort %>" /></td>
                    <td><asp:TextBox ID="txtHttpPort" runat="server" MaxLength="5" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label19" runat="server" Text="<%$ Resources:Server, ServerAdd_UservicePort %>" /></td>
                    <td><asp:TextBox ID="txtUservicePort" runat="server" MaxLength="5" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label20" runat="server" Text="<%$ Resources:Server, ServerAdd_LpdPort %>" /></td>
                    <td><asp:TextBox ID="txtLpdPort" runat="server" MaxLength="5" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label21" runat="server" Text="<%$ Resources:Server, ServerAdd_CleanContentType %>" /></td>
                    <td>
                        <asp:DropDownList ID="ddlCleanType" runat="server">
                            <asp:ListItem Value="N" Text="<%$ Resources:Server, ServerAdd_CleanContentType_N %>" />
                            <asp:ListItem Value="H" Text="<%$ Resources:Server, ServerAdd_CleanContentType_H %>" />
                            <asp:ListItem Value="D" Text="<%$ Resources:Server, ServerAdd_CleanContentType_D %>" />
                            <asp:ListItem Value="W" Text="<%$ Resources:Server, ServerAdd_CleanContentType_W %>" />
                            <asp:ListItem Value="M" Text="<%$ Resources:Server, ServerAdd_CleanContentType_M %>" />
                            <asp:ListItem Value="Q" Text="<%$ Resources:Server, ServerAdd_CleanContentType_Q %>" />
                            <asp:ListItem Value="Y" Text="<%$ Resources:Server, ServerAdd_CleanContentType_Y %>" />
                        </asp:DropDownList>
                        <asp:Button ID="btnManualClean" runat="server" Text="<%$ Resources:Server, ServerAdd_CleanContent_Manual %>" OnClick="btnManualClean_Click" CausesValidation="false" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label22" runat="server" Text="<%$ Resources:Server, ServerAdd_CleanContentTime %>" /></td>
                    <td><asp:Literal ID="ltCleanContentTime" runat="server" /></td>
                </tr>
            </table>
            <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <div><asp:Label ID="Label7" runat="server" /></div>
    <uc1:PropUsers ID="propUsers" runat="server" />
    <div><asp:Label ID="Label9" runat="server" /></div>
    <uc1:PropTime ID="propTime" runat="server" />
    <div><asp:Label ID="Label11" runat="server" /></div>
    <uc1:PropFileType ID="propFileType" runat="server" />
    <div><asp:Label ID="Label13" runat="server" /></div>
    <uc1:PropCharging ID="propCharging" runat="server" />
    <div><asp:Label ID="Label15" runat="server" /></div>
    <uc1:PropMFP ID="propFunction" runat="server" />
    <div><asp:Label ID="Label17" runat="server" /></div>
</asp:Content>
