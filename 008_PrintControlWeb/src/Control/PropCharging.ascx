<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PropCharging.ascx.cs" Inherits="PrintControl.Web.Control.PropCharging" %>
<asp:UpdatePanel ID="UpdatePanel4" runat="server">
    <ContentTemplate>
        <asp:Label ID="lblMsg" runat="server" CssClass="message" />
        <h3><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Control, PropCharging_Title %>" /> <asp:Label ID="lblTemplateName" runat="server" /></h3>
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel5" runat="server">
    <ContentTemplate>
        <asp:RadioButton ID="radioSimple" runat="server" GroupName="ChargingMode" AutoPostBack="true" OnCheckedChanged="radio_CheckedChanged" Text="<%$ Resources:Control, PropCharging_Input_Simple %>" />
        <table>
                <tr>
                    <td><asp:Label ID="Label20" runat="server" Text="<%$ Resources:Control, PropCharging_Input_PaperUnit %>" /></td>
                    <td>
                        <asp:TextBox ID="txtPaperPrice" runat="server" MaxLength="10" Columns="8" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator17" runat="server" ControlToValidate="txtPaperPrice" Display="Dynamic" ValidationGroup="PropCharging"
                            ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label14" runat="server" Text="<%$ Resources:Control, PropCharging_Input_PrintGrayDefault %>" /></td>
                    <td>
                        <asp:TextBox ID="txtPrintGrayPrice" runat="server" MaxLength="10" Columns="8" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="txtPrintGrayPrice" Display="Dynamic" ValidationGroup="PropCharging"
                            ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Control, PropCharging_Input_PrintColorDefault %>" /></td>
                    <td>
                        <asp:TextBox ID="txtPrintColorPrice" runat="server" MaxLength="10" Columns="8" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtPrintColorPrice" Display="Dynamic" ValidationGroup="PropCharging"
                            ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Control, PropCharging_Input_CopyGrayDefault %>" /></td>
                    <td>
                        <asp:TextBox ID="txtCopyGrayPrice" runat="server" MaxLength="10" Columns="8" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="txtCopyGrayPrice" Display="Dynamic" ValidationGroup="PropCharging"
                            ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label8" runat="server" Text="<%$ Resources:Control, PropCharging_Input_CopyColorDefault %>" /></td>
                    <td>
                        <asp:TextBox ID="txtCopyColorPrice" runat="server" MaxLength="10" Columns="8" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator9" runat="server" ControlToValidate="txtCopyColorPrice" Display="Dynamic" ValidationGroup="PropCharging"
                            ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label15" runat="server" Text="<%$ Resources:Control, PropCharging_Input_ScanGrayDefault %>" /></td>
                    <td>
                        <asp:TextBox ID="txtScanGrayPrice" runat="server" MaxLength="10" Columns="8" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator10" runat="server" ControlToValidate="txtScanGrayPrice" Display="Dynamic" ValidationGroup="PropCharging"
                            ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label16" runat="server" Text="<%$ Resources:Control, PropCharging_Input_ScanColorDefault %>" /></td>
                    <td>
                        <asp:TextBox ID="txtScanColorPrice" runat="server" MaxLength="10" Columns="8" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator11" runat="server" ControlToValidate="txtScanColorPrice" Display="Dynamic" ValidationGroup="PropCharging"
                            ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label9" runat="server" Text="<%$ Resources:Control, PropCharging_Input_FaxRUnit %>" /></td>
                    <td>
                        <asp:TextBox ID="txtFaxRPrice" runat="server" MaxLength="10" Columns="8" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtFaxRPrice" Display="Dynamic" ValidationGroup="PropCharging"
                            ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label10" runat="server" Text="<%$ Resources:Control, PropCharging_Input_FaxSunit %>" /></td>
                    <td>
                        <asp:TextBox ID="txtFaxSPrice" runat="server" MaxLength="10" Columns="8" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtFaxSPrice" Display="Dynamic" ValidationGroup="PropCharging"
                            ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
        </table>
        <div id="divAdvanceCharge" runat="server">
            <asp:RadioButton ID="radioArea" runat="server" GroupName="ChargingMode" AutoPostBack="true" OnCheckedChanged="radio_CheckedChanged" Text="<%$ Resources:Control, PropCharging_Input_Area %>" />
            <table>
                <tr>
                    <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Control, PropCharging_Input_PrintGrayDefault %>" /></td>
                    <td>
                        <asp:TextBox ID="txtAreaPrintGrayPrice" runat="server" MaxLength="10" Columns="8" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtAreaPrintGrayPrice" Display="Dynamic" ValidationGroup="PropCharging"
                            ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Control, PropCharging_Input_PrintColorDefault %>" /></td>
                    <td>
                        <asp:TextBox ID="txtAreaPrintColorPrice" runat="server" MaxLength="10" Columns="8" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator12" runat="server" ControlToValidate="txtAreaPrintColorPrice" Display="Dynamic" ValidationGroup="PropCharging"
                            ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label11" runat="server" Text="<%$ Resources:Control, PropCharging_Input_CopyGrayDefault %>" /></td>
                    <td>
                        <asp:TextBox ID="txtAreaCopyGrayPrice" runat="server" MaxLength="10" Columns="8" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator13" runat="server" ControlToValidate="txtAreaCopyGrayPrice" Display="Dynamic" ValidationGroup="PropCharging"
                            ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label17" runat="server" Text="<%$ Resources:Control, PropCharging_Input_CopyColorDefault %>" /></td>
                    <td>
                        <asp:TextBox ID="txtAreaCopyColorPrice" runat="server" MaxLength="10" Columns="8" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator14" runat="server" ControlToValidate="txtAreaCopyColorPrice" Display="Dynamic" ValidationGroup="PropCharging"
                            ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label18" runat="server" Text="<%$ Resources:Control, PropCharging_Input_ScanGrayDefault %>" /></td>
                    <td>
                        <asp:TextBox ID="txtAreaScanGrayPrice" runat="server" MaxLength="10" Columns="8" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator15" runat="server" ControlToValidate="txtAreaScanGrayPrice" Display="Dynamic" ValidationGroup="PropCharging"
                            ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label19" runat="server" Text="<%$ Resources:Control, PropCharging_Input_ScanColorDefault %>" /></td>
                    <td>
                        <asp:TextBox ID="txtAreaScanColorPrice" runat="server" MaxLength="10" Columns="8" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator16" runat="server" ControlToValidate="txtAreaScanColorPrice" Display="Dynamic" ValidationGroup="PropCharging"
                            ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label12" runat="server" Text="<%$ Resources:Control, PropCharging_Input_FaxRUnit %>" /></td>
                    <td>
                        <asp:TextBox ID="txtAreaFaxRPrice" runat="server" MaxLength="10" Columns="8" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtAreaFaxRPrice" Display="Dynamic" ValidationGroup="PropCharging"
                            ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label13" runat="server" Text="<%$ Resources:Control, PropCharging_Input_FaxSunit %>" /></td>
                    <td>
                        <asp:TextBox ID="txtAreaFaxSPrice" runat="server" MaxLength="10" Columns="8" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtAreaFaxSPrice" Display="Dynamic" ValidationGroup="PropCharging"
                            ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
                    </td>
                </tr>
            </table>
        </div>
        <asp:RadioButton ID="radioAdv" runat="server" GroupName="ChargingMode" AutoPostBack="true" OnCheckedChanged="radio_CheckedChanged" Text="<%$ Resources:Control, PropCharging_Input_Advanced %>" />
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel2" runat="server">
    <ContentTemplate>
        <asp:LinkButton ID="lbtnAdv" runat="server" CausesValidation="false" OnClick="lbtnAdv_Click" Text="<%$ Resources:Control, PropCharging_Input_Show %>" />
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <div id="divAdvance" runat="server" visible="false">
            <asp:GridView ID="gvPapers" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvPapers_RowDataBound">
                <Columns>
                    <asp:TemplateField HeaderText="<%$ Resources:Control, PropCharging_List_Select %>">
                        <ItemTemplate>
                            <asp:CheckBox ID="chkSelect" runat="server" />
                            <asp:HiddenField ID="hfPaperTypeId" runat="server" Value='<%# Eval("PaperTypeID") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="PaperTypeName" HeaderText="<%$ Resources:Control, PropCharging_List_PaperType %>" />
                    <asp:TemplateField HeaderText="<%$ Resources:Control, PropCharging_List_PaperSize %>">
                        <ItemTemplate><%# Eval("PaperWith") %> x <%# Eval("PaperHeight") %></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Control, PropCharging_Input_PaperUnit %>">
                        <ItemTemplate>
                            <asp:TextBox ID="txtAdvPaperPrice" runat="server" MaxLength="10" Columns="6" Text='<%# Eval("PageFee") %>' />
                            <asp:RegularExpressionValidator ID="revtxtAdvPaperPrice" runat="server" ControlToValidate="txtAdvPaperPrice" Display="Dynamic" ValidationGroup="PropCharging"
                                ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="*" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Control, PropCharging_Input_PrintGrayDefault %>">
                        <ItemTemplate>
                            <asp:TextBox ID="txtAdvPrintGrayFee" runat="server" MaxLength="10" Columns="6" Text='<%# Eval("PrintGrayFee") %>' />
                            <asp:RegularExpressionValidator ID="revtxtAdvPrintGrayFee" runat="server" ControlToValidate="txtAdvPrintGrayFee" Display="Dynamic" ValidationGroup="PropCharging"
                                ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="*" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Control, PropCharging_Input_PrintColorDefault %>">
                        <ItemTemplate>
                            <asp:TextBox ID="txtAdvPrintColorFee" runat="server" MaxLength="10" Columns="6" Text='<%# Eval("PrintColorFee") %>' />
                            <asp:RegularExpressionValidator ID="revtxtAdvPrintColorFee" runat="server" ControlToValidate="txtAdvPrintColorFee" Display="Dynamic" ValidationGroup="PropCharging"
                                ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="*" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Control, PropCharging_Input_CopyGrayDefault %>">
                        <ItemTemplate>
                            <asp:TextBox ID="txtAdvCopyGrayFee" runat="server" MaxLength="10" Columns="6" Text='<%# Eval("CopyGrayFee") %>' />
                            <asp:RegularExpressionValidator ID="revtxtAdvCopyGrayFee" runat="server" ControlToValidate="txtAdvCopyGrayFee" Display="Dynamic" ValidationGroup="PropCharging"
                                ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="*" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Control, PropCharging_Input_CopyColorDefault %>">
                        <ItemTemplate>
                            <asp:TextBox ID="txtAdvCopyColorFee" runat="server" MaxLength="10" Columns="6" Text='<%# Eval("CopyColorFee") %>' />
                            <asp:RegularExpressionValidator ID="revtxtAdvCopyColorFee" runat="server" ControlToValidate="txtAdvCopyColorFee" Display="Dynamic" ValidationGroup="PropCharging"
                                ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="*" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Control, PropCharging_Input_ScanGrayDefault %>">
                        <ItemTemplate>
                            <asp:TextBox ID="txtAdvScanGrayFee" runat="server" MaxLength="10" Columns="6" Text='<%# Eval("ScanGrayFee") %>' />
                            <asp:RegularExpressionValidator ID="revtxtAdvScanGrayFee" runat="server" ControlToValidate="txtAdvScanGrayFee" Display="Dynamic" ValidationGroup="PropCharging"
                                ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="*" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Control, PropCharging_Input_ScanColorDefault %>">
                        <ItemTemplate>
                            <asp:TextBox ID="txtAdvScanColorFee" runat="server" MaxLength="10" Columns="6" Text='<%# Eval("ScanColorFee") %>' />
                            <asp:RegularExpressionValidator ID="revtxtAdvScanColorFee" runat="server" ControlToValidate="txtAdvScanColorFee" Display="Dynamic" ValidationGroup="PropCharging"
                                ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="*" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Control, PropCharging_Input_FaxRUnit %>">
                        <ItemTemplate>
                            <asp:TextBox ID="txtAdvFaxRPrice" runat="server" MaxLength="10" Columns="6" Text='<%# Eval("FaxRFee") %>' />
                            <asp:RegularExpressionValidator ID="revtxtAdvFaxRPrice" runat="server" ControlToValidate="txtAdvFaxRPrice" Display="Dynamic" ValidationGroup="PropCharging"
                                ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="*" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Control, PropCharging_Input_FaxSunit %>">
                        <ItemTemplate>
                            <asp:TextBox ID="txtAdvFaxSPrice" runat="server" MaxLength="10" Columns="6" Text='<%# Eval("FaxSFee") %>' />
                            <asp:RegularExpressionValidator ID="revtxtAdvFaxSPrice" runat="server" ControlToValidate="txtAdvFaxSPrice" Display="Dynamic" ValidationGroup="PropCharging"
                                ValidationExpression="^\d{1,6}(\.\d{1,3})?$" ErrorMessage="*" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </div>
    </ContentTemplate>
</asp:UpdatePanel>
<asp:Label ID="Label6" runat="server" Text="<%$ Resources:Control, PropCharging_Input_DuplexSetting %>" />
<asp:UpdatePanel ID="UpdatePanel3" runat="server">
    <ContentTemplate>
        <asp:Label ID="lblDuplexDownType" runat="server" Text="<%$ Resources:Control, PropCharging_Input_ReduceType_Per %>" />
        <asp:TextBox ID="txtDuplexDown" runat="server" MaxLength="5" Columns="5" />
        <asp:Label ID="lblPer" runat="server" Text="%" />
        <asp:RegularExpressionValidator ID="revDuplexDownValidator" runat="server" ControlToValidate="txtDuplexDown" Display="Dynamic" ValidationGroup="PropCharging"
            ValidationExpression="^(100|\d{1,2})(\.\d{1,2})?$" ErrorMessage="<%$ Resources:Common, Msg_Warning_TextFormatWrong %>" />
    </ContentTemplate>
</asp:UpdatePanel>
<asp:CheckBox ID="chkInherit" runat="server" AutoPostBack="true" OnCheckedChanged="chkInherit_CheckedChanged" Text="<%$ Resources:Control, PropUsers_Inherit %>" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" ValidationGroup="PropCharging" />
