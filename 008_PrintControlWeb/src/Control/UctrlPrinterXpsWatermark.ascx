<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UctrlPrinterXpsWatermark.ascx.cs" Inherits="PrintControl.Web.Control.UctrlPrinterXpsWatermark" %>
<script type="text/javascript">
    function showtr(v) {
        var rows = ['<%= trWatermarkTypeTxt.ClientID %>', '<%= trWatermarkTypeImg.ClientID %>'];
        for (var i = 0; i < rows.length; i++) {
            var r = document.getElementById(rows[i]);
            if (r) { r.style.display = (String(i) == v) ? '' : 'none'; }
        }
    }
    function textloopselected() {
        var loop = document.getElementById('<%= chkTextLoop.ClientID %>').checked;
        var panels = ['<%= divlefttilt.ClientID %>', '<%= divhorizon.ClientID %>', '<%= divrighttilt.ClientID %>'];
        for (var i = 0; i < panels.length; i++) {
            var p = document.getElementById(panels[i]);
            if (p) { p.className = 'rbtnDivbackground' + (i + 1) + (loop ? 'Loop' : ''); }
        }
    }
</script>
<table>
    <tr id="trShowWatermarkName" runat="server">
        <td><asp:Label ID="lblWatermarkNameTxt" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop1 %>" /></td>
        <td>
            <asp:TextBox ID="txtWatermarkName" runat="server" MaxLength="50" />
            <asp:RequiredFieldValidator ID="rfvTempName" runat="server" ControlToValidate="txtWatermarkName" Display="Dynamic" ErrorMessage="*" />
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
        <td><asp:Label ID="lblPositionTxt" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop32 %>" /></td>
        <td>
            <asp:RadioButton ID="rbtnLeftTilt" runat="server" GroupName="direction" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop33 %>" />
            <asp:Panel ID="divlefttilt" runat="server" CssClass="rbtnDivbackground1" />
            <asp:RadioButton ID="rbtnHorizon" runat="server" GroupName="direction" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop34 %>" />
            <asp:Panel ID="divhorizon" runat="server" CssClass="rbtnDivbackground2" />
            <asp:RadioButton ID="rbtnRightTilt" runat="server" GroupName="direction" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop35 %>" />
            <asp:Panel ID="divrighttilt" runat="server" CssClass="rbtnDivbackground3" />
        </td>
    </tr>
    <tr>
        <td><asp:Label ID="lblTransparency" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop24 %>" /></td>
        <td>
            <asp:TextBox ID="tbxTransSlider" runat="server" Columns="4" />
            <ajaxToolkit:SliderExtender ID="tbxTransSlider_SliderExtender1" runat="server" TargetControlID="tbxTransSlider" BoundControlID="tbxTransSliderValue" Minimum="0" Maximum="255" />
            <asp:TextBox ID="tbxTransSliderValue" runat="server" Columns="4" />
        </td>
    </tr>
    <tr>
        <td><asp:Label ID="lblWatermarkType" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop17 %>" /></td>
        <td>
            <asp:RadioButtonList ID="rblWatermarkTypes" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="0" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop18 %>" />
                <asp:ListItem Value="1" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop19 %>" />
            </asp:RadioButtonList>
        </td>
    </tr>
    <tr id="trWatermarkTypeTxt" runat="server">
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
                        <asp:Label ID="Label7" runat="server" Text="(RRGGBB)" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop25 %>" /></td>
                    <td>
                        <asp:Label ID="lblContentTxt" runat="server" Text="<%$ Resources:Printer, PrinterBanner_Items %>" />
                        <asp:ListBox ID="lstWatermark" runat="server" SelectionMode="Multiple" Rows="6" />
                        <asp:Button ID="btnAdd" runat="server" Text="&gt;&gt;" OnClick="btnAdd_Click" CausesValidation="false" />
                        <asp:UpdatePanel ID="UpdatePanel2" runat="server" RenderMode="Inline">
                            <ContentTemplate>
                                <asp:TextBox ID="txtWatermarkContent" runat="server" TextMode="MultiLine" Rows="4" Columns="50" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                        <asp:RegularExpressionValidator ID="revWatermarkValidator" runat="server" ControlToValidate="txtWatermarkContent" Display="Dynamic"
                            ValidationExpression="^[^\x3c\x3e]{0,500}$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td></td>
                    <td>
                        <asp:UpdatePanel ID="UpdatePanel9" runat="server" RenderMode="Inline"><ContentTemplate><asp:CheckBox ID="chkTextLoop" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop36 %>" /></ContentTemplate></asp:UpdatePanel>
                        <asp:Label ID="lblTextSpacing" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop37 %>" />
                        <asp:UpdatePanel ID="UpdatePanel1" runat="server" RenderMode="Inline"><ContentTemplate><asp:DropDownList ID="ddlTextSpacing" runat="server" /></ContentTemplate></asp:UpdatePanel>
                        <asp:Label ID="lblLineSpacing" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop38 %>" />
                        <asp:UpdatePanel ID="UpdatePanel8" runat="server" RenderMode="Inline"><ContentTemplate><asp:DropDownList ID="ddlLineSpacing" runat="server" /></ContentTemplate></asp:UpdatePanel>
                    </td>
                </tr>
            </table>
        </td>
    </tr>
    <tr id="trWatermarkTypeImg" runat="server" style="display: none">
        <td></td>
        <td>
            <asp:Label ID="Label6" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop26 %>" />
            <asp:FileUpload ID="FileUpload1" runat="server" />
            <asp:Button ID="btnUploadImgfile" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop26 %>" OnClick="btnUploadImgfile_Click" CausesValidation="false" />
            <asp:Label ID="lblImgDes0" runat="server" Text="<%$ Resources:Control, Uctrl_XpsBanner_Prop27 %>" />
            <asp:Label ID="lblImgDes" runat="server" Text=".jpg .gif .png .bmp" />
        </td>
    </tr>
</table>
