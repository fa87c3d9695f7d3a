<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="AgentPrinterSum.aspx.cs" Inherits="PrintControl.Web.Report.AgentPrinterSum" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Site, Site_Menu_Report_PrinterSumAgent %>" /></h2>
    <table>
        <tr>
            <td><asp:Label ID="Label2" runat="server" AssociatedControlID="ddlCriteria" Text="<%$ Resources:Report, Report_Filter_Criteria %>" /></td>
            <td>
                <asp:DropDownList ID="ddlCriteria" runat="server">
                    <asp:ListItem Value="Pages" Text="<%$ Resources:Report, Report_Filter_Criteria_Pages %>" />
                    <asp:ListItem Value="Cost" Text="<%$ Resources:Report, Report_Filter_Criteria_Cost %>" />
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Report, Report_Filter_Date %>" /></td>
            <td>
                <asp:TextBox ID="txtStart" runat="server" />
                --
                <asp:TextBox ID="txtEnd" runat="server" />
                <ajaxToolkit:CalendarExtender ID="calStart" runat="server" TargetControlID="txtStart" Format="yyyy/MM" />
                <ajaxToolkit:CalendarExtender ID="calEnd" runat="server" TargetControlID="txtEnd" Format="yyyy/MM" />
            </td>
        </tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvData" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnRowDataBound="gvData_RowDataBound">
                <Columns>
                    <asp:BoundField DataField="PrinterName" HeaderText="<%$ Resources:Report, Sum_PrinterName %>" />
                    <asp:BoundField DataField="PrintSum" HeaderText="<%$ Resources:Common, LogType_P %>" />
                    <asp:BoundField DataField="CopySum" HeaderText="<%$ Resources:Common, LogType_C %>" />
                    <asp:BoundField DataField="FaxSum" HeaderText="<%$ Resources:Common, LogType_F %>" />
                    <asp:BoundField DataField="ScanSum" HeaderText="<%$ Resources:Common, LogType_S %>" />
                    <asp:BoundField DataField="Total" HeaderText="<%$ Resources:Report, Sum_Sum %>" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
