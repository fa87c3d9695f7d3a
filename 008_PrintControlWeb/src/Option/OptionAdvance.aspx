<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionAdvance.aspx.cs" Inherits="PrintControl.Web.Option.OptionAdvance" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Site, Site_Menu_Option_Advance %>" /></h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <table>
                <tr id="divMasterServerTitle" runat="server">
                    <th colspan="2"><asp:Literal runat="server" Text="<%$ Resources:Option, OptionAdvance_TitleMasterServer %>" /></th>
                </tr>
                <tr id="divMasterPrimaryIP" runat="server">
                    <td><asp:Label ID="lblMasterPrimaryIP" runat="server" Text="<%$ Resources:Option, OptionAdvance_MasterServerPrimaryIP %>" /></td>
                    <td>
                        <asp:TextBox ID="txtMasterPrimaryIP" runat="server" MaxLength="15" />
                        <asp:RegularExpressionValidator ID="reMasterPrimaryIp" runat="server" ControlToValidate="txtMasterPrimaryIP" Display="Dynamic"
                            ValidationExpression="^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$" ErrorMessage="*" />
                        <asp:Label ID="lblMasterServerIpList" runat="server" />
                    </td>
                </tr>
                <tr id="divMasterSecondaryIP" runat="server">
                    <td><asp:Label ID="lblMasterSecondaryIP" runat="server" Text="<%$ Resources:Option, OptionAdvance_MasterServerSecondaryIP %>" /></td>
                    <td>
                        <asp:TextBox ID="txtMasterSecondaryIP" runat="server" MaxLength="15" />
                        <asp:RegularExpressionValidator ID="reMasterSecondaryIp" runat="server" ControlToValidate="txtMasterSecondaryIP" Display="Dynamic"
                            ValidationExpression="^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$" ErrorMessage="*" />
                    </td>
                </tr>
                <tr id="divCardSetting" runat="server">
                    <th colspan="2"><asp:Literal runat="server" Text="<%$ Resources:Option, OptionAdvance_TitleCard %>" /></th>
                </tr>
                <tr id="divCardExchange" runat="server">
                    <td><asp:Label ID="Label30" runat="server" Text="<%$ Resources:Option, OptionAdvance_CardNeedExchange %>" /></td>
                    <td>
                        <asp:UpdatePanel ID="UpdatePanel3" runat="server">
                            <ContentTemplate>
                                <asp:DropDownList ID="ddlAlgorithm" runat="server" />
                                <asp:Button ID="btnShowAlgDes" runat="server" Text="?" OnClick="btnShowAlgDes_Click" CausesValidation="false" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </td>
                </tr>
                <tr id="divOriginalCardId" runat="server">
                    <td><asp:Literal runat="server" Text="<%$ Resources:Option, OptionAdvance_OriginalCardID %>" /></td>
                    <td>
                        <asp:UpdatePanel ID="UpdatePanel4" runat="server">
                            <ContentTemplate>
                                <asp:TextBox ID="txtOriginalID" runat="server" />
                                <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" CausesValidation="false" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </td>
                </tr>
                <tr id="divTargetCardId" runat="server">
                    <td><asp:Label ID="lblTargetCardId" runat="server" Text="<%$ Resources:Option, OptionAdvance_TargetCardID %>" /></td>
                    <td>
                        <asp:TextBox ID="txtTargetID" runat="server" />
                        <asp:Button ID="btnTestAlgorithm" runat="server" Text="<%$ Resources:Option, OptionAdvance_TestAlgorithm %>" OnClick="btnTestAlgorithm_Click" CausesValidation="false" />
                        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                            <ContentTemplate>
                                <asp:Label ID="lblResAlgorithm" runat="server" Visible="false" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </td>
                </tr>
                <tr id="divCardReaderForCharge" runat="server">
                    <td><asp:Literal runat="server" Text="<%$ Resources:Option, OptionAdvance_CardReaderForCharge %>" /></td>
                    <td>
                        <asp:TextBox ID="txtCardReaderIpForCharge" runat="server" MaxLength="15" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtCardReaderIpForCharge" Display="Dynamic"
                            ValidationExpression="^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$" ErrorMessage="*" />
                    </td>
                </tr>
                <tr>
                    <th colspan="2"><asp:Literal runat="server" Text="<%$ Resources:Option, OptionAdvance_TitleFunction %>" /></th>
                </tr>
                <tr id="trAllowHA" runat="server">
                    <td><asp:Label ID="Label8" runat="server" Text="<%$ Resources:Option, OptionHA %>" /></td>
                    <td><asp:CheckBox ID="chkEnableHA" runat="server" /> <asp:Label ID="lblHATip" runat="server" Text="<%$ Resources:Option, OptionHATips %>" /></td>
                </tr>
                <tr id="trAllowtoPreviewPrintContent" runat="server">
                    <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Option, OptionViewContent %>" /></td>
                    <td><asp:CheckBox ID="chkEnableViewContent" runat="server" /></td>
                </tr>
                <tr id="trAllowtoThumbnailContent" runat="server">
                    <td><asp:Label ID="lblThumbnailContent" runat="server" Text="<%$ Resources:Option, OptionThumbnailViewContent %>" /></td>
                    <td><asp:CheckBox ID="chkEnableThumbnailContent" runat="server" /></td>
                </tr>
                <tr id="divMultipleGroup" runat="server">
                    <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Option, OptionAdvance_EnableMultipleGroup %>" /></td>
                    <td><asp:CheckBox ID="chkMultipleGroup" runat="server" /></td>
                </tr>
                <tr id="divClient" runat="server">
                    <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Option, OptionAdvance_EnableClient %>" /></td>
                    <td><asp:CheckBox ID="chkEnableClient" runat="server" /></td>
                </tr>
                <tr id="trClientMsg" runat="server">
                    <td><asp:Label ID="lblClientMsg" runat="server" Text="<%$ Resources:Option, OptionAdvance_EnableClientMsg %>" /></td>
                    <td><asp:CheckBox ID="chkEnableClientMsg" runat="server" /></td>
                </tr>
                <tr id="divUniversalDriverUserAudit" runat="server">
                    <td><asp:Label ID="lblUniversalDriverUserAudit" runat="server" Text="<%$ Resources:Option, OptionAdvance_UniversalDriverUserAudit %>" /></td>
                    <td><asp:CheckBox ID="chkUniversalDriverUserAudit" runat="server" /></td>
                </tr>
                <tr id="divProject" runat="server">
                    <td><asp:Label ID="lblEnableProj" runat="server" Text="<%$ Resources:Option, OptionAdvance_EnableProject %>" /></td>
                    <td><asp:CheckBox ID="chkEnableProject" runat="server" AutoPostBack="true" OnCheckedChanged="chkEnableProject_CheckedChanged" /></td>
                </tr>
                <tr id="divProjectOrGroupCharge" runat="server">
                    <td><asp:Label ID="Label11" runat="server" Text="<%$ Resources:Option, OptionAdvance_EnableProjectOrGroupCharge %>" /></td>
                    <td><asp:CheckBox ID="chkEnableOnlyChargeOnProject" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Option, OptionAdvance_EnableAgent %>" /></td>
                    <td><asp:CheckBox ID="chkEnableAgent" runat="server" /></td>
                </tr>
                <tr id="trAllowtoReprintFunc" runat="server">
                    <td><asp:Label ID="Label25" runat="server" Text="<%$ Resources:Option, OptionAdvance_RePrint %>" /></td>
                    <td><asp:CheckBox ID="chkEnableReprint" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label10" runat="server" Text="<%$ Resources:Option, OptionAdvance_EnableCostCenter %>" /></td>
                    <td><asp:CheckBox ID="chkEnableCostCenter" runat="server" /></td>
                </tr>
                <tr>
                    <th colspan="2"><asp:Literal runat="server" Text="<%$ Resources:Option, OptionAdvance_TitleOther %>" /></th>
                </tr>
                <tr>
                    <td><asp:Label ID="Label7" runat="server" Text="<%$ Resources:Option, OptionAdvance_AuthByDomain %>" /></td>
                    <td>
                        <asp:CheckBox ID="chkAuthByAD" runat="server" />
                        <asp:Label ID="Label26" runat="server" Text="<%$ Resources:Option, OptionAdvance_Domain %>" />
                        <asp:TextBox ID="txtDomain" runat="server" MaxLength="100" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label14" runat="server" Text="<%$ Resources:Option, OptionAdvance_AuthBySystem %>" /></td>
                    <td><asp:CheckBox ID="chkAuthBySystem" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label6" runat="server" Text="<%$ Resources:Option, OptionAdvance_Currency %>" /></td>
                    <td><asp:TextBox ID="txtCurrency" runat="server" MaxLength="10" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label9" runat="server" Text="<%$ Resources:Option, OptionAdvance_UseFullName %>" /></td>
                    <td><asp:CheckBox ID="chkFullName" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Option, OptionTimeOut_TimeOut %>" /></td>
                    <td>
                        <asp:TextBox ID="txtFollowMe" runat="server" MaxLength="8" />
                        <ajaxToolkit:MaskedEditExtender ID="mask" runat="server" TargetControlID="txtFollowMe" Mask="99:99:99" MaskType="Time" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label12" runat="server" Text="<%$ Resources:Option, OptionAdvance_TrunoffAutoSync %>" /></td>
                    <td><asp:Button ID="btnTurnoffAutoSync" runat="server" Text="<%$ Resources:Option, OptionAdvance_TrunoffAutoSync %>" OnClick="btnTurnoffAutoSync_Click" CausesValidation="false" /></td>
                </tr>
                <tr id="trSharpOsaWebsiteTitle" runat="server">
                    <th colspan="2"><asp:Literal runat="server" Text="<%$ Resources:Option, OptionAdvance_TitleSharp %>" /></th>
                </tr>
                <tr id="trSharpOsaWebsite" runat="server">
                    <td><asp:Label ID="lblSharpWebsite" runat="server" Text="<%$ Resources:Option, OptionAdvance_TitleSharp %>" /></td>
                    <td>
                        <asp:TextBox ID="txtSharpWebsite" runat="server" MaxLength="200" />
                        <asp:Label ID="lblSharpWebsiteTips" runat="server" Text="<%$ Resources:Option, OptionAdvance_TitleSharpTips %>" />
                    </td>
                </tr>
            </table>
            <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpnlAlgorithmDesc" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlAlgorithmDesc" runat="server" Visible="false" CssClass="dialog">
                <asp:Label ID="Label13" runat="server" Text="<%$ Resources:Option, OptionAdvance_AlgrithmDes1 %>" />
                <asp:ImageButton ID="btnClose" runat="server" AlternateText="X" OnClick="btnClose_Click" CausesValidation="false" />
                <br />
                <asp:Label ID="lblReminderSteps" runat="server" Text="<%$ Resources:Option, OptionAdvance_AlgrithmDes2 %>" />
                <br />
                <asp:Label ID="lblAlgorithmSteps" runat="server" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
