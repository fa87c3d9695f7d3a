<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="PrinterProp.aspx.cs" Inherits="PrintControl.Web.Printer.PrinterProp" %>
<%@ Register Src="~/Control/PropUsers.ascx" TagName="PropUsers" TagPrefix="uc1" %>
<%@ Register Src="~/Control/PropTime.ascx" TagName="PropTime" TagPrefix="uc1" %>
<%@ Register Src="~/Control/PropFileType.ascx" TagName="PropFileType" TagPrefix="uc1" %>
<%@ Register Src="~/Control/PropCharging.ascx" TagName="PropCharging" TagPrefix="uc1" %>
<%@ Register Src="~/Control/PropMFP.ascx" TagName="PropMFP" TagPrefix="uc1" %>
<%@ Register Src="~/Control/TemplateBar.ascx" TagName="TemplateBar" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        function showRows(cls, show) {
            var rows = document.querySelectorAll('tr.' + cls);
            for (var i = 0; i < rows.length; i++) { rows[i].style.display = show ? '' : 'none'; }
        }
        function HideSpecificRowOfTable(n) { showRows('virtual-only', n == 0); }
        function HideSpecificRowOfTableForToshiba(n) { showRows('toshiba-only', n == 1); }
        function HideSpecificRowOfTableForKM(n) { showRows('km-only', n == 1); }
        function HideVerificationMode(n) { showRows('verification-only', n == 1); }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_Title %>" /></h2>
    <uc1:TemplateBar ID="tempBar" runat="server" />
    <asp:Label ID="lblMsg" runat="server" CssClass="message" />
    <table>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterName %>" /></td>
            <td><asp:Label ID="lblPrinterName" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterModel %>" /></td>
            <td><asp:DropDownList ID="ddlPrinterModel" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPrinterModel_SelectedIndexChanged" /></td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterHost %>" /></td>
            <td><asp:TextBox ID="txtPrinterHost" runat="server" MaxLength="100" /></td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterIP %>" /></td>
            <td><asp:TextBox ID="txtPrinterIP" runat="server" MaxLength="15" /></td>
        </tr>
        <tr id="divMFP" runat="server">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterMFPSN %>" /></td>
            <td>
                <asp:TextBox ID="txtMFPSN" runat="server" MaxLength="50" />
                <asp:Button ID="btnGetMFPSN" runat="server" Text="<%$ Resources:Printer, Button_GetMFPSN %>" OnClick="btnGetMFPSN_Click" CausesValidation="false" />
            </td>
        </tr>
        <tr id="divTopAccessUser" runat="server" class="toshiba-only">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_TopAccessUserName %>" /></td>
            <td><asp:TextBox ID="txtTopAccessUser" runat="server" MaxLength="50" /></td>
        </tr>
        <tr id="divTopAccessPassword" runat="server" class="toshiba-only">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_TopAccessPassword %>" /></td>
            <td><asp:TextBox ID="txtTopAccessPassword" runat="server" TextMode="Password" MaxLength="50" OnTextChanged="txtTopAccessPassword_TextChanged" /></td>
        </tr>
        <tr id="divKMPassword" runat="server" class="km-only">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_KMPassword %>" /></td>
            <td>
                <asp:TextBox ID="txtKMPassword" runat="server" TextMode="Password" MaxLength="50" OnTextChanged="txtKMPassword_TextChanged" />
                <asp:Button ID="btnRegisterKMAPP" runat="server" Text="<%$ Resources:Printer, Button_RegistKM %>" OnClick="btnRegisterKMAPP_Click" CausesValidation="false" />
            </td>
        </tr>
        <tr id="divVerificationMode" runat="server" class="verification-only">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_VerificationMode %>" /></td>
            <td>
                <asp:DropDownList ID="ddlVerificationMode" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlVerificationMode_SelectedIndexChanged">
                    <asp:ListItem Value="MDS" Text="<%$ Resources:Printer, PrinterProp_VerificationMode_MDS %>" />
                    <asp:ListItem Value="LDAP" Text="<%$ Resources:Printer, PrinterProp_VerificationMode_LDAP %>" />
                </asp:DropDownList>
            </td>
        </tr>
        <tr id="divCardURI" runat="server">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterCardReaderURI %>" /></td>
            <td>
                <asp:TextBox ID="txtCardReaderURI" runat="server" MaxLength="100" />
                <asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterCardIdParser %>" />
                <asp:DropDownList ID="ddlAlgorithm" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAlgorithm_SelectedIndexChanged" />
                <asp:Label ID="lblCardIdParserDesc" runat="server" />
            </td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_Desc %>" /></td>
            <td><asp:TextBox ID="txtPrinterDesc" runat="server" MaxLength="200" /></td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_TotalJobs %>" /></td>
            <td><asp:HyperLink ID="hylTotalJobs" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_TotalPages %>" /></td>
            <td><asp:HyperLink ID="hylTotalPages" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_TotalCost %>" /></td>
            <td><asp:HyperLink ID="hylTotalCost" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_BeginDate %>" /></td>
            <td><asp:Label ID="lblBeginDate" runat="server" /></td>
        </tr>
        <tr id="TrIsPrinterVirtual" runat="server">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_VirtualPrinter %>" /></td>
            <td><asp:CheckBox ID="chkIsVirtual" runat="server" AutoPostBack="true" OnCheckedChanged="chkIsVirtual_CheckedChanged" /></td>
        </tr>
        <tr class="virtual-only">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterGroup %>" /></td>
            <td><asp:CheckBoxList ID="chkPrintGroupLst" runat="server" RepeatDirection="Horizontal" /></td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_IsMonitored %>" /></td>
            <td><asp:CheckBox ID="chkMonitor" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_MonitorMode %>" /></td>
            <td>
                <asp:DropDownList ID="ddlMonitorMode" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMonitorMode_SelectedIndexChanged">
                    <asp:ListItem Value="N" Text="<%$ Resources:Printer, PrinterProp_MonitorMode_N %>" />
                    <asp:ListItem Value="A" Text="<%$ Resources:Printer, PrinterProp_MonitorMode_A %>" />
                    <asp:ListItem Value="S" Text="<%$ Resources:Printer, PrinterProp_MonitorMode_S %>" />
                    <asp:ListItem Value="V" Text="<%$ Resources:Printer, PrinterProp_MonitorMode_V %>" />
                    <asp:ListItem Value="F" Text="<%$ Resources:Printer, PrinterProp_MonitorMode_F %>" />
                </asp:DropDownList>
            </td>
        </tr>
        <tr id="divQueueName" runat="server">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_QueueName %>" /></td>
            <td>
                <asp:TextBox ID="txtQueueName" runat="server" MaxLength="50" />
                <asp:Button ID="btnGetQueueName" runat="server" Text="<%$ Resources:Printer, PrinterProp_QueueName %>" OnClick="btnGetQueueName_Click" CausesValidation="false" />
            </td>
        </tr>
        <tr id="divTargetPrinter" runat="server">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_TargetPrinter %>" /></td>
            <td><asp:DropDownList ID="ddlTargetPrinters" runat="server" /></td>
        </tr>
        <tr id="divAudit" runat="server">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_Audit %>" /></td>
            <td><asp:CheckBox ID="chkAudit" runat="server" /></td>
        </tr>
        <tr id="divKeywordAudit" runat="server">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_AuditKeyword %>" /></td>
            <td><asp:Button ID="btnKeywordSetting" runat="server" Text="<%$ Resources:Printer, PrinterProp_CheckAuditKeyword %>" OnClick="btnKeywordSetting_Click" CausesValidation="false" /></td>
        </tr>
        <tr id="divCardAudit" runat="server">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_CardAudit %>" /></td>
            <td><asp:CheckBox ID="chkCardAudit" runat="server" /></td>
        </tr>
        <tr id="divCardLogin" runat="server">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_CardLogin %>" /></td>
            <td><asp:CheckBox ID="chkCardLogin" runat="server" /></td>
        </tr>
        <tr id="divClientAudit" runat="server">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_ClientAudit %>" /></td>
            <td><asp:CheckBox ID="chkClientAudit" runat="server" AutoPostBack="true" OnCheckedChanged="chkIsClientAudit_CheckedChanged" /></td>
        </tr>
        <tr id="divUniversalDriverUserAudit" runat="server">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_UniversalDriverUserAudit %>" /></td>
            <td><asp:CheckBox ID="chkUniversalDriverUserAudit" runat="server" AutoPostBack="true" OnCheckedChanged="chkIsUniversalDriverUserAudit_CheckedChanged" /></td>
        </tr>
        <tr id="divFollowMe" runat="server">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_FollowMe %>" /></td>
            <td><asp:CheckBox ID="chkFollowMe" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_Color %>" /></td>
            <td>
                <asp:DropDownList ID="ddlColor" runat="server">
                    <asp:ListItem Value="A" Text="<%$ Resources:Common, Color_A %>" />
                    <asp:ListItem Value="C" Text="<%$ Resources:Common, Color_C %>" />
                    <asp:ListItem Value="M" Text="<%$ Resources:Common, Color_M %>" />
                </asp:DropDownList>
            </td>
        </tr>
        <tr id="divDetailAnalysis" runat="server">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_DetailAnalysis %>" /></td>
            <td><asp:CheckBox ID="chkDetailAnalysis" runat="server" /></td>
        </tr>
    </table>
    <div id="divImage" runat="server">
        <table>
            <tr id="TrSaveContent" runat="server">
                <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_Content %>" /></td>
                <td><asp:CheckBox ID="chkSaveContent" runat="server" /></td>
            </tr>
            <tr id="TrSaveImgResolution" runat="server">
                <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_Resolution %>" /></td>
                <td>
                    <asp:DropDownList ID="ddlResolution" runat="server">
                        <asp:ListItem Value="72" Text="72" />
                        <asp:ListItem Value="100" Text="100" />
                        <asp:ListItem Value="150" Text="150" />
                        <asp:ListItem Value="200" Text="200" />
                        <asp:ListItem Value="300" Text="300" />
                    </asp:DropDownList>
                </td>
            </tr>
        </table>
    </div>
    <table>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_AdvancedFeature %>" /></td>
            <td><asp:CheckBox ID="chkAdvancedFeature" runat="server" /></td>
        </tr>
        <tr id="divPrinterCostCenter" runat="server">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_CostCenter %>" /></td>
            <td><asp:TextBox ID="txtCostCenter" runat="server" MaxLength="50" /></td>
        </tr>
        <tr id="trNormalBanner" runat="server">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterBanner %>" /></td>
            <td>
                <asp:Label ID="lblBanner" runat="server" />
                <asp:Button ID="btnSetBanner" runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterBanner %>" OnClick="btnSetBanner_Click" CausesValidation="false" />
            </td>
        </tr>
        <tr id="trXpsBanner" runat="server">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterPgHeaderFooter %>" /></td>
            <td><asp:Button ID="btnSetXpsBanner" runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterPgHeaderFooter %>" OnClick="btnSetXpsBanner_Click" CausesValidation="false" /></td>
        </tr>
        <tr id="trXpsWatermark" runat="server">
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterWatermark %>" /></td>
            <td><asp:Button ID="btnSetWatermark" runat="server" Text="<%$ Resources:Printer, PrinterProp_PrinterWatermark %>" OnClick="btnSetWatermark_Click" CausesValidation="false" /></td>
        </tr>
        <tr>
            <td><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterProp_Bookmark %>" /></td>
            <td><asp:Button ID="btnSetBookmark" runat="server" Text="<%$ Resources:Printer, PrinterProp_Bookmark %>" OnClick="btnSetBookmark_Click" CausesValidation="false" /></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:HyperLink ID="hylConsum" runat="server" Text="<%$ Resources:Printer, PrinterConsum_Title %>" /></td>
        </tr>
    </table>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <uc1:PropUsers ID="propUsers" runat="server" />
    <uc1:PropFileType ID="propFileType" runat="server" />
    <uc1:PropCharging ID="propCharging" runat="server" />
    <uc1:PropTime ID="propTime" runat="server" />
    <uc1:PropMFP ID="propFunction" runat="server" />
</asp:Content>
