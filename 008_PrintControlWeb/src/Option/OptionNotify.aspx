<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionNotify.aspx.cs" Inherits="PrintControl.Web.Option.OptionNotify" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <%-- The texts stay outside the UpdatePanels: Mono writes a multi-line box nested in a panel with a leading
         tab that a browser posts back as part of the text. The add buttons post the whole page. --%>
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Site, Site_Menu_Option_Notification %>" /></h2>
    <div style="float: right">
        <asp:ListBox ID="lbxNotifyProp" runat="server" SelectionMode="Multiple" Rows="20">
            <asp:ListItem Value="%User%" Text="<%$ Resources:Option, OptionNotify_NotifyPropUser %>" />
            <asp:ListItem Value="%UserFullName%" Text="<%$ Resources:Option, OptionNotify_NotifyPropUserFullName %>" />
            <asp:ListItem Value="%Computer%" Text="<%$ Resources:Option, OptionNotify_NotifyPropComputer %>" />
            <asp:ListItem Value="%IP%" Text="<%$ Resources:Option, OptionNotify_NotifyPropIP %>" />
            <asp:ListItem Value="%MAC%" Text="<%$ Resources:Option, OptionNotify_NotifyPropMAC %>" />
            <asp:ListItem Value="%Document%" Text="<%$ Resources:Option, OptionNotify_NotifyPropDocument %>" />
            <asp:ListItem Value="%PrinterName%" Text="<%$ Resources:Option, OptionNotify_NotifyPropPrinterName %>" />
            <asp:ListItem Value="%PrinterServer%" Text="<%$ Resources:Option, OptionNotify_NotifyPropPrinterServer %>" />
            <asp:ListItem Value="%SubmitTime%" Text="<%$ Resources:Option, OptionNotify_NotifyPropSubmitTime %>" />
            <asp:ListItem Value="%TotalPages%" Text="<%$ Resources:Option, OptionNotify_NotifyPropTotalPages %>" />
            <asp:ListItem Value="%PagesPrinted%" Text="<%$ Resources:Option, OptionNotify_NotifyPropPagesPrinted %>" />
            <asp:ListItem Value="%Copies%" Text="<%$ Resources:Option, OptionNotify_NotifyPropCopies %>" />
            <asp:ListItem Value="%Color%" Text="<%$ Resources:Option, OptionNotify_NotifyPropColor %>" />
            <asp:ListItem Value="%Duplex%" Text="<%$ Resources:Option, OptionNotify_NotifyPropDuplex %>" />
            <asp:ListItem Value="%PaperSize%" Text="<%$ Resources:Option, OptionNotify_NotifyPropPaperSize %>" />
            <asp:ListItem Value="%UnitCost%" Text="<%$ Resources:Option, OptionNotify_NotifyPropUnitCost %>" />
            <asp:ListItem Value="%TotalCost%" Text="<%$ Resources:Option, OptionNotify_NotifyPropTotalCost %>" />
            <asp:ListItem Value="%Balance%" Text="<%$ Resources:Option, OptionNotify_NotifyPropBalance %>" />
            <asp:ListItem Value="%ResultDesc%" Text="<%$ Resources:Option, OptionNotify_NotifyPropResultDesc %>" />
        </asp:ListBox>
    </div>
    <table>
        <tr>
            <td><b><asp:Literal runat="server" Text="<%$ Resources:Option, OptionNotify_NotifyPrintStart %>" /></b>
                <asp:CheckBoxList ID="cblPrintStart" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="InUse" Text="<%$ Resources:Option, OptionNotify_UseWinPop %>" />
                    <asp:ListItem Value="UseEmail" Text="<%$ Resources:Option, OptionNotify_UseEmail %>" />
                </asp:CheckBoxList>
            </td>
        </tr>
        <tr>
            <td>
                <asp:TextBox ID="txtNotifyPrintStart" runat="server" TextMode="MultiLine" Rows="6" Columns="60" />
                <asp:UpdatePanel ID="UpdatePanel1" runat="server" RenderMode="Inline">
                    <ContentTemplate>
                        <asp:Button ID="btnAddStart" runat="server" Text="&lt;&lt;" OnClick="btnAddStart_Click" />
                    </ContentTemplate>
                    <Triggers>
                        <asp:PostBackTrigger ControlID="btnAddStart" />
                    </Triggers>
                </asp:UpdatePanel>
            </td>
        </tr>
        <tr>
            <td><b><asp:Literal runat="server" Text="<%$ Resources:Option, OptionNotify_NotifyPrintSuccess %>" /></b>
                <asp:CheckBoxList ID="cblPrintSuccess" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="InUse" Text="<%$ Resources:Option, OptionNotify_UseWinPop %>" />
                    <asp:ListItem Value="UseEmail" Text="<%$ Resources:Option, OptionNotify_UseEmail %>" />
                </asp:CheckBoxList>
            </td>
        </tr>
        <tr>
            <td>
                <asp:TextBox ID="txtNotifyPrintSuccess" runat="server" TextMode="MultiLine" Rows="6" Columns="60" />
                <asp:UpdatePanel ID="UpdatePanel2" runat="server" RenderMode="Inline">
                    <ContentTemplate>
                        <asp:Button ID="btnAddSuccess" runat="server" Text="&lt;&lt;" OnClick="btnAddSuccess_Click" />
                    </ContentTemplate>
                    <Triggers>
                        <asp:PostBackTrigger ControlID="btnAddSuccess" />
                    </Triggers>
                </asp:UpdatePanel>
            </td>
        </tr>
        <tr>
            <td><b><asp:Literal runat="server" Text="<%$ Resources:Option, OptionNotify_NotifyPrintFail %>" /></b>
                <asp:CheckBoxList ID="cblPrintFail" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="InUse" Text="<%$ Resources:Option, OptionNotify_UseWinPop %>" />
                    <asp:ListItem Value="UseEmail" Text="<%$ Resources:Option, OptionNotify_UseEmail %>" />
                </asp:CheckBoxList>
            </td>
        </tr>
        <tr>
            <td>
                <asp:TextBox ID="txtNotifyPrintFail" runat="server" TextMode="MultiLine" Rows="6" Columns="60" />
                <asp:UpdatePanel ID="UpdatePanel3" runat="server" RenderMode="Inline">
                    <ContentTemplate>
                        <asp:Button ID="btnAddFail" runat="server" Text="&lt;&lt;" OnClick="btnAddFail_Click" />
                    </ContentTemplate>
                    <Triggers>
                        <asp:PostBackTrigger ControlID="btnAddFail" />
                    </Triggers>
                </asp:UpdatePanel>
            </td>
        </tr>
        <tr>
            <td><b><asp:Literal runat="server" Text="<%$ Resources:Option, OptionNotify_NotifyNeedAudit %>" /></b>
                <asp:CheckBoxList ID="cblNeedAudit" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="InUse" Text="<%$ Resources:Option, OptionNotify_UseWinPop %>" />
                    <asp:ListItem Value="UseEmail" Text="<%$ Resources:Option, OptionNotify_UseEmail %>" />
                </asp:CheckBoxList>
                <asp:HiddenField ID="HiddenCompareTxt" runat="server" />
            </td>
        </tr>
        <tr>
            <td>
                <asp:TextBox ID="txtNeedAudit" runat="server" TextMode="MultiLine" Rows="6" Columns="60" />
                <asp:UpdatePanel ID="UpdatePanel5" runat="server" RenderMode="Inline">
                    <ContentTemplate>
                        <asp:Button ID="btnAddNeedAudit" runat="server" Text="&lt;&lt;" OnClick="btnAddNeedAudit_Click" />
                    </ContentTemplate>
                    <Triggers>
                        <asp:PostBackTrigger ControlID="btnAddNeedAudit" />
                    </Triggers>
                </asp:UpdatePanel>
            </td>
        </tr>
        <tr>
            <td><b><asp:Literal runat="server" Text="<%$ Resources:Option, OptionNotify_NotifyAuditPass %>" /></b>
                <asp:CheckBoxList ID="cblAuditPass" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="InUse" Text="<%$ Resources:Option, OptionNotify_UseWinPop %>" />
                    <asp:ListItem Value="UseEmail" Text="<%$ Resources:Option, OptionNotify_UseEmail %>" />
                </asp:CheckBoxList>
            </td>
        </tr>
        <tr>
            <td>
                <asp:TextBox ID="txtAuditPass" runat="server" TextMode="MultiLine" Rows="6" Columns="60" />
                <asp:UpdatePanel ID="UpdatePanel6" runat="server" RenderMode="Inline">
                    <ContentTemplate>
                        <asp:Button ID="btnAddAuditPass" runat="server" Text="&lt;&lt;" OnClick="btnAddAuditPass_Click" />
                    </ContentTemplate>
                    <Triggers>
                        <asp:PostBackTrigger ControlID="btnAddAuditPass" />
                    </Triggers>
                </asp:UpdatePanel>
            </td>
        </tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Save" OnClick="btnSubmit_Click" />
</asp:Content>
