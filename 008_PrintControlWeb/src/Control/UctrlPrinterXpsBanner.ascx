<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UctrlPrinterXpsBanner.ascx.cs" Inherits="PrintControl.Web.Control.UctrlPrinterXpsBanner" %>
<script type="text/javascript">
    function showtr(v) {
        var rows = ['<%= trBannerTypeTxt.ClientID %>', '<%= trBannerTypeImg.ClientID %>', '<%= trBannerTypeBarcode.ClientID %>', '<%= trBannerType2DCode.ClientID %>'];
        for (var i = 0; i < rows.length; i++) {
            var r = document.getElementById(rows[i]);
            if (r) { r.style.display = (String(i) == v) ? '' : 'none'; }
        }
    }
</script>
<table>
    <tr id="trShowBannerName" runat="server">
        <td><asp:Label ID="lblBannerNameTxt" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop1 %>" /></td>
        <td>
            <asp:TextBox ID="txtBannerName" runat="server" MaxLength="50" />
            <asp:RequiredFieldValidator ID="rfvTempName" runat="server" ControlToValidate="txtBannerName" Display="Dynamic" ErrorMessage="*" />
        </td>
    </tr>
    <tr>
        <td><asp:Label ID="lblShowpageTxt" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop2 %>" /></td>
        <td>
            <asp:RadioButton ID="rbtnShowpage1" runat="server" GroupName="showpage" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop3 %>" />
            <asp:RadioButton ID="rbtnShowpage2" runat="server" GroupName="showpage" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop4 %>" />
            <asp:TextBox ID="txtShowpage2" runat="server" MaxLength="4" Columns="3" />
            <asp:Label ID="Label1" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop5 %>" />
            <asp:RadioButton ID="rbtnShowpage3" runat="server" GroupName="showpage" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop6 %>" />
            <asp:TextBox ID="txtShowpage3" runat="server" MaxLength="4" Columns="3" />
            <asp:Label ID="Label2" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop5 %>" />
            <asp:RadioButton ID="rbtnShowpage4" runat="server" GroupName="showpage" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop7 %>" />
            <asp:TextBox ID="txtShowpage4" runat="server" MaxLength="4" Columns="3" />
            <asp:Label ID="Label3" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop5 %>" />
            <asp:RadioButton ID="rbtnShowpage5" runat="server" GroupName="showpage" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop8 %>" />
            <asp:TextBox ID="txtShowpage5" runat="server" MaxLength="4" Columns="3" />
            <asp:Label ID="Label4" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop5 %>" />
            <asp:RadioButton ID="rbtnShowpage6" runat="server" GroupName="showpage" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop9 %>" />
        </td>
    </tr>
    <tr>
        <td><asp:Label ID="lblPositionTxt" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop10 %>" /></td>
        <td>
            <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                <ContentTemplate>
                    <asp:RadioButtonList ID="rbtnPositionLsts" runat="server" RepeatDirection="Horizontal">
                        <asp:ListItem Value="TL" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop11 %>" />
                        <asp:ListItem Value="TC" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop12 %>" />
                        <asp:ListItem Value="TR" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop13 %>" />
                        <asp:ListItem Value="BL" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop14 %>" />
                        <asp:ListItem Value="BC" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop15 %>" />
                        <asp:ListItem Value="BR" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop16 %>" />
                    </asp:RadioButtonList>
                </ContentTemplate>
            </asp:UpdatePanel>
        </td>
    </tr>
    <tr>
        <td><asp:Label ID="lblBannerType" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop17 %>" /></td>
        <td>
            <asp:RadioButtonList ID="rblBannerTypes" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="0" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop18 %>" />
                <asp:ListItem Value="1" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop19 %>" />
                <asp:ListItem Value="2" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop20 %>" />
                <asp:ListItem Value="3" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop21 %>" />
            </asp:RadioButtonList>
        </td>
    </tr>
    <tr id="trBannerTypeTxt" runat="server">
        <td></td>
        <td>
            <table>
                <tr>
                    <td><asp:Literal runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop22 %>" /></td>
                    <td>
                        <asp:UpdatePanel ID="UpdatePanel6" runat="server" RenderMode="Inline"><ContentTemplate><asp:DropDownList ID="ddlFontfamily" runat="server" /></ContentTemplate></asp:UpdatePanel>
                        <asp:UpdatePanel ID="UpdatePanel7" runat="server" RenderMode="Inline"><ContentTemplate><asp:DropDownList ID="ddlFontsize" runat="server" /></ContentTemplate></asp:UpdatePanel>
                        <asp:UpdatePanel ID="UpdatePanel3" runat="server" RenderMode="Inline"><ContentTemplate><asp:ImageButton ID="imgbtnBold" runat="server" AlternateText="B" OnClick="imgbtnBold_Click" CausesValidation="false" /></ContentTemplate></asp:UpdatePanel>
                        <asp:UpdatePanel ID="UpdatePanel4" runat="server" RenderMode="Inline"><ContentTemplate><asp:ImageButton ID="imgbtnItalic" runat="server" AlternateText="I" OnClick="imgbtnItalic_Click" CausesValidation="false" /></ContentTemplate></asp:UpdatePanel>
                        <asp:UpdatePanel ID="UpdatePanel5" runat="server" RenderMode="Inline"><ContentTemplate><asp:ImageButton ID="imgbtnUnderline" runat="server" AlternateText="U" OnClick="imgbtnUnderline_Click" CausesValidation="false" /></ContentTemplate></asp:UpdatePanel>
                    </td>
                </tr>
                <tr>
                    <td><asp:Literal runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop23 %>" /></td>
                    <td>
                        <asp:TextBox ID="tbxColor" runat="server" MaxLength="6" Columns="7" />
                        <asp:Label ID="lblSample" runat="server" Text="&nbsp;&nbsp;&nbsp;" />
                        <asp:Button ID="btnPickColor" runat="server" Text="..." CausesValidation="false" OnClientClick="return false;" />
                        <ajaxToolkit:ColorPickerExtender ID="txtColor_ColorPickerExtender" runat="server" TargetControlID="tbxColor" PopupButtonID="btnPickColor" SampleControlID="lblSample" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblTransparencyTxt" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop24 %>" /></td>
                    <td>
                        <asp:TextBox ID="tbxSliderE" runat="server" Columns="4" />
                        <ajaxToolkit:SliderExtender ID="tbxSliderE_SliderExtender" runat="server" TargetControlID="tbxSliderE" BoundControlID="txtSliderValue" Minimum="0" Maximum="255" />
                        <asp:TextBox ID="txtSliderValue" runat="server" Columns="4" />
                        <asp:Label ID="Label8" runat="server" Text="(0-255)" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop25 %>" /></td>
                    <td>
                        <asp:Label ID="lblContentTxt" runat="server" Text="<%$ Resources:Printer, PrinterBanner_Items %>" />
                        <asp:ListBox ID="lstBanner" runat="server" SelectionMode="Multiple" Rows="6" />
                        <asp:Button ID="btnAdd" runat="server" Text="&gt;&gt;" OnClick="btnAdd_Click" CausesValidation="false" />
                        <asp:UpdatePanel ID="UpdatePanel2" runat="server" RenderMode="Inline">
                            <ContentTemplate>
                                <asp:TextBox ID="txtBannerContent" runat="server" TextMode="MultiLine" Rows="4" Columns="50" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                        <asp:RegularExpressionValidator ID="revBannerValidator" runat="server" ControlToValidate="txtBannerContent" Display="Dynamic"
                            ValidationExpression="^[^\x3c\x3e]{0,500}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
            </table>
        </td>
    </tr>
    <tr id="trBannerTypeImg" runat="server" style="display: none">
        <td></td>
        <td>
            <asp:Label ID="lblImgTransparency" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop24 %>" />
            <asp:TextBox ID="tbxImgSlider" runat="server" Columns="4" />
            <ajaxToolkit:SliderExtender ID="tbxImgSlider_SliderExtender" runat="server" TargetControlID="tbxImgSlider" BoundControlID="tbxImgSliderValue" Minimum="0" Maximum="255" />
            <asp:TextBox ID="tbxImgSliderValue" runat="server" Columns="4" />
            <asp:Label ID="Label6" runat="server" Text="(0-255)" />
            <br />
            <asp:FileUpload ID="FileUpload1" runat="server" />
            <asp:Button ID="btnUploadImgfile" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop26 %>" OnClick="btnUploadImgfile_Click" CausesValidation="false" />
            <asp:Label ID="lblImgDes0" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop27 %>" />
            <asp:Label ID="lblImgDes" runat="server" Text=".jpg .gif .png .bmp" />
        </td>
    </tr>
    <tr id="trBannerTypeBarcode" runat="server" style="display: none">
        <td></td>
        <td>
            <asp:Label ID="lblBarcodeType" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop28 %>" />
            <asp:UpdatePanel ID="UpdatePanel8" runat="server" RenderMode="Inline">
                <ContentTemplate>
                    <asp:DropDownList ID="ddlBarcodeType" runat="server">
                        <asp:ListItem Value="CODE39" Text="CODE39" />
                        <asp:ListItem Value="CODE128A" Text="CODE128A" />
                        <asp:ListItem Value="CODE128B" Text="CODE128B" />
                        <asp:ListItem Value="CODE128C" Text="CODE128C" />
                    </asp:DropDownList>
                </ContentTemplate>
            </asp:UpdatePanel>
            <asp:Label ID="Label7" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop29 %>" />
            <br />
            <asp:Label ID="lblBarcodeTxt" runat="server" Text="<%$ Resources:Printer, PrinterBanner_Items %>" />
            <asp:ListBox ID="lstBarcodeItems" runat="server" SelectionMode="Multiple" Rows="6" />
            <asp:Button ID="btnAddBarcodeContent" runat="server" Text="&gt;&gt;" OnClick="btnAddBarcodeContent_Click" CausesValidation="false" />
            <asp:UpdatePanel ID="UpdatePanel9" runat="server" RenderMode="Inline">
                <ContentTemplate>
                    <asp:TextBox ID="txtBarcodeContent" runat="server" MaxLength="100" Columns="50" />
                </ContentTemplate>
            </asp:UpdatePanel>
            <asp:RegularExpressionValidator ID="revBannerBarcodeValidator" runat="server" ControlToValidate="txtBarcodeContent" Display="Dynamic"
                ValidationExpression="^[^\x3c\x3e]{0,100}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
        </td>
    </tr>
    <tr id="trBannerType2DCode" runat="server" style="display: none">
        <td></td>
        <td>
            <asp:Label ID="Label9" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop30 %>" />
            <asp:UpdatePanel ID="UpdatePanel10" runat="server" RenderMode="Inline">
                <ContentTemplate>
                    <asp:RadioButtonList ID="rbl2DCodeSize" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                        <asp:ListItem Value="1" Text="1" />
                        <asp:ListItem Value="2" Text="2" Selected="True" />
                        <asp:ListItem Value="3" Text="3" />
                        <asp:ListItem Value="4" Text="4" />
                    </asp:RadioButtonList>
                </ContentTemplate>
            </asp:UpdatePanel>
            <asp:Label ID="Label10" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop31 %>" />
            <br />
            <asp:Label ID="Label11" runat="server" Text="<%$ Resources:Printer, PrinterBanner_Items %>" />
            <asp:ListBox ID="lst2DcodeItems" runat="server" SelectionMode="Multiple" Rows="6" />
            <asp:Button ID="btnAdd2DcodeContent" runat="server" Text="&gt;&gt;" OnClick="btnAdd2DcodeContent_Click" CausesValidation="false" />
            <asp:UpdatePanel ID="UpdatePanel11" runat="server" RenderMode="Inline">
                <ContentTemplate>
                    <asp:TextBox ID="txt2DCodeContent" runat="server" TextMode="MultiLine" Rows="3" Columns="50" />
                </ContentTemplate>
            </asp:UpdatePanel>
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txt2DCodeContent" Display="Dynamic"
                ValidationExpression="^[^\x3c\x3e]{0,300}$" ErrorMessage="<%$ Resources:Printer, PrinterBanner_WarningMsg_2DLength %>" />
            <asp:Label ID="Label12" runat="server" Text="<%$ Resources:Printer, PrinterBanner_WarningMsg_2DLength %>" />
        </td>
    </tr>
</table>
