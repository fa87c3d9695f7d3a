<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="AgentUserDetail.aspx.cs" Inherits="PrintControl.Web.Report.AgentUserDetail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Site, Site_Menu_Report_UserDetailAgent %>" /></h2>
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
        <tr>
            <td><asp:Label ID="Label4" runat="server" AssociatedControlID="ddlCostCenter" Text="<%$ Resources:Report, Report_Filter_CostCenter %>" /></td>
            <td><asp:DropDownList ID="ddlCostCenter" runat="server" /></td>
        </tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvData" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnRowDataBound="gvData_RowDataBound">
                <Columns>
                    <asp:BoundField DataField="UserName" HeaderText="<%$ Resources:Report, Sum_UserName %>" />
                    <asp:BoundField DataField="UserFullName" HeaderText="<%$ Resources:Report, Sum_UserFullName %>" />
                    <asp:BoundField DataField="GroupName" HeaderText="<%$ Resources:Report, Sum_GroupName %>" />
                    <asp:BoundField DataField="CostCenter" HeaderText="<%$ Resources:Report, Sum_CostCenter %>" />
                    <asp:BoundField DataField="LogType" HeaderText="<%$ Resources:Report, Sum_LogType %>" />
                    <asp:BoundField DataField="MonoSum" HeaderText="<%$ Resources:Common, Color_M %>" />
                    <asp:BoundField DataField="ColorSum" HeaderText="<%$ Resources:Common, Color_C %>" />
                    <asp:BoundField DataField="Total" HeaderText="<%$ Resources:Report, Sum_Sum %>" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
