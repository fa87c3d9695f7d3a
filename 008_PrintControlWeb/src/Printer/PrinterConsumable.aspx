<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="PrinterConsumable.aspx.cs" Inherits="PrintControl.Web.Printer.PrinterConsumable" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterConsum_Title %>" /></h2>
    <div>
        <asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterList_List_PrinterName %>" />
        <asp:DropDownList ID="ddlSearchPrinter" runat="server" />
        <asp:Literal runat="server" Text="<%$ Resources:Printer, PrinterConsum_KeyWord %>" />
        <asp:TextBox ID="txtKeyWord" runat="server" MaxLength="50" />
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" CausesValidation="false" />
    </div>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvConsum" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
                OnPageIndexChanging="gvPrinters_PageIndexChanging" OnRowDataBound="gvConsum_RowDataBound">
                <Columns>
                    <asp:TemplateField>
                        <HeaderTemplate><asp:CheckBox ID="chkSelectAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelectAll_CheckedChanged" /></HeaderTemplate>
                        <ItemTemplate>
                            <asp:CheckBox ID="chkSelect" runat="server" />
                            <asp:HiddenField ID="hfConsumIndex" runat="server" Value='<%# Eval("ConsumIndex") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Printer, PrinterList_List_PrinterName %>">
                        <ItemTemplate>
                            <asp:HyperLink ID="hylPrinterName" runat="server" NavigateUrl='<%# "~/Printer/PrinterProp.aspx?printerID=" + Eval("Printerid") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="ConsumType" HeaderText="<%$ Resources:Printer, PrinterConsum_Type %>" />
                    <asp:BoundField DataField="ConsumCount" HeaderText="<%$ Resources:Printer, PrinterConsum_Count %>" />
                    <asp:BoundField DataField="ConsumPrice" HeaderText="<%$ Resources:Printer, PrinterConsum_Price %>" />
                    <asp:BoundField DataField="ConsumAddDateTime" HeaderText="<%$ Resources:Printer, PrinterConsum_Date %>" DataFormatString="{0:d}" />
                    <asp:TemplateField HeaderText="<%$ Resources:Printer, PrinterConsum_Comment %>">
                        <ItemTemplate><asp:Label ID="txtConsumComment" runat="server" /></ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" CausesValidation="false" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <table>
        <tr>
            <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Printer, PrinterList_List_PrinterName %>" /></td>
            <td><asp:DropDownList ID="ddlPrinter" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Printer, PrinterConsum_Type %>" /></td>
            <td>
                <asp:TextBox ID="txtConsumType" runat="server" MaxLength="50" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtConsumType" Display="Dynamic" ErrorMessage="*" />
                <asp:DropDownList ID="ddlType" runat="server">
                    <asp:ListItem Text="<%$ Resources:Printer, PrinterConsum_Type_Toner %>" />
                    <asp:ListItem Text="<%$ Resources:Printer, PrinterConsum_Type_Cartridge %>" />
                </asp:DropDownList>
                <asp:Button ID="btnGetType" runat="server" Text="&lt;" CausesValidation="false"
                    OnClientClick="return getConsumType();" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label6" runat="server" Text="<%$ Resources:Printer, PrinterConsum_Date %>" /></td>
            <td>
                <asp:TextBox ID="txtConsumDate" runat="server" MaxLength="20" />
                <ajaxToolkit:CalendarExtender ID="calDate" runat="server" TargetControlID="txtConsumDate" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Printer, PrinterConsum_Price %>" /></td>
            <td>
                <asp:TextBox ID="txtConsumPrice" runat="server" MaxLength="10" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="txtConsumPrice" FilterType="Custom, Numbers" ValidChars="." />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Printer, PrinterConsum_Count %>" /></td>
            <td>
                <asp:TextBox ID="txtConsumCount" runat="server" MaxLength="6" Text="1" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender2" runat="server" TargetControlID="txtConsumCount" FilterType="Numbers" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Printer, PrinterConsum_Comment %>" /></td>
            <td><asp:TextBox ID="txtConsumComment" runat="server" MaxLength="200" /></td>
        </tr>
    </table>
    <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
    <script type="text/javascript">
        function getConsumType() {
            var d = document.getElementById('<%= ddlType.ClientID %>');
            document.getElementById('<%= txtConsumType.ClientID %>').value = d.options[d.selectedIndex].text;
            return false;
        }
    </script>
</asp:Content>
