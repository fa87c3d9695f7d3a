<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" EnableEventValidation="false" CodeBehind="MasterDetailReport.aspx.cs" Inherits="PrintControl.Web.Report.MasterDetailReport" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Report, MasterDetailReport_Title %>" /></h2>
    <table>
        <tr>
            <td><asp:Label ID="Label1" runat="server" AssociatedControlID="ddlMaster" Text="<%$ Resources:Report, MasterDetailReport_Master %>" /></td>
            <td>
                <asp:DropDownList ID="ddlMaster" runat="server">
                    <asp:ListItem Value="Server" Text="<%$ Resources:Report, MasterDetailReport_Server %>" />
                    <asp:ListItem Value="Printer" Text="<%$ Resources:Report, MasterDetailReport_Printer %>" />
                    <asp:ListItem Value="Group" Text="<%$ Resources:Report, MasterDetailReport_Group %>" Selected="True" />
                    <asp:ListItem Value="User" Text="<%$ Resources:Report, MasterDetailReport_User %>" />
                    <asp:ListItem Value="Paper" Text="<%$ Resources:Report, MasterDetailReport_Paper %>" />
                    <asp:ListItem Value="File" Text="<%$ Resources:Report, MasterDetailReport_File %>" />
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Report, Report_Filter_Date %>" /></td>
            <td>
                <asp:TextBox ID="txtStart" runat="server" />
                <asp:TextBox ID="txtStartTime" runat="server" Text="00:00:00" />
                --
                <asp:TextBox ID="txtEnd" runat="server" />
                <asp:TextBox ID="txtEndtime" runat="server" Text="23:59:59" />
                <ajaxToolkit:CalendarExtender ID="calStart" runat="server" TargetControlID="txtStart" />
                <ajaxToolkit:CalendarExtender ID="calEnd" runat="server" TargetControlID="txtEnd" />
                <ajaxToolkit:MaskedEditExtender ID="maskStart" runat="server" TargetControlID="txtStartTime" Mask="99:99:99" MaskType="Time" />
                <ajaxToolkit:MaskedEditExtender ID="maskEnd" runat="server" TargetControlID="txtEndtime" Mask="99:99:99" MaskType="Time" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label2" runat="server" AssociatedControlID="ddlDetail" Text="<%$ Resources:Report, MasterDetailReport_Detail %>" /></td>
            <td>
                <asp:DropDownList ID="ddlDetail" runat="server">
                    <asp:ListItem Value="Server" Text="<%$ Resources:Report, MasterDetailReport_Server %>" />
                    <asp:ListItem Value="Printer" Text="<%$ Resources:Report, MasterDetailReport_Printer %>" />
                    <asp:ListItem Value="Group" Text="<%$ Resources:Report, MasterDetailReport_Group %>" />
                    <asp:ListItem Value="User" Text="<%$ Resources:Report, MasterDetailReport_User %>" Selected="True" />
                    <asp:ListItem Value="Paper" Text="<%$ Resources:Report, MasterDetailReport_Paper %>" />
                    <asp:ListItem Value="File" Text="<%$ Resources:Report, MasterDetailReport_File %>" />
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label6" runat="server" Text="<%$ Resources:Report, Rank_Filter_JobType %>" /></td>
            <td>
                <asp:CheckBoxList ID="chkJobType" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="P" Selected="True" Text="<%$ Resources:Common, LogType_P %>" />
                    <asp:ListItem Value="C" Selected="True" Text="<%$ Resources:Common, LogType_C %>" />
                    <asp:ListItem Value="S" Selected="True" Text="<%$ Resources:Common, LogType_S %>" />
                    <asp:ListItem Value="F" Selected="True" Text="<%$ Resources:Common, LogType_F %>" />
                </asp:CheckBoxList>
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Report, Report_Filter_Status %>" /></td>
            <td>
                <asp:CheckBoxList ID="chkStatus" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="P" Selected="True" Text="<%$ Resources:Report, Report_Filter_Status_Allow %>" />
                    <asp:ListItem Value="D" Text="<%$ Resources:Report, Report_Filter_Status_Deny %>" />
                </asp:CheckBoxList>
            </td>
        </tr>
    </table>
    <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate><asp:Label ID="lblDate" runat="server" /></ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvData" runat="server" AutoGenerateColumns="false" AllowSorting="true"
                OnSorting="gvData_Sorting" OnRowDataBound="gvData_RowDataBound" OnDataBound="gvData_DataBound">
                <Columns>
                    <asp:BoundField DataField="Name" />
                    <asp:BoundField DataField="TotalPages" SortExpression="Pu_TotalPages" HeaderText="<%$ Resources:Report, Rank_List_TotalPages %>" />
                    <asp:BoundField DataField="TotalMonoPages" SortExpression="Pu_TotalMonoPages" HeaderText="<%$ Resources:Report, Report_List_TotalMonoPages %>" />
                    <asp:BoundField DataField="TotalColorPages" SortExpression="Pu_TotalColorPages" HeaderText="<%$ Resources:Report, Report_List_TotalColorPages %>" />
                    <asp:BoundField DataField="TotalCost" SortExpression="Pu_TotalCost" HeaderText="<%$ Resources:Report, Rank_List_TotalCost %>" DataFormatString="{0:F3}" />
                    <asp:BoundField DataField="TotalJobs" SortExpression="Pu_TotalJobs" HeaderText="<%$ Resources:Report, Rank_List_TotalJobs %>" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>...</ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
