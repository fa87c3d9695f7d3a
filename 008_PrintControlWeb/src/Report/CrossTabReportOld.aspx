<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="CrossTabReportOld.aspx.cs" Inherits="PrintControl.Web.Report.CrossTabReportOld" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label6" runat="server" Text="<%$ Resources:Report, CrossTabReport_Title %>" /></h2>
    <table>
        <tr>
            <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Report, Cross_Filter_SumType %>" /></td>
            <td>
                <asp:UpdatePanel ID="x" runat="server">
                    <ContentTemplate>
                        <asp:DropDownList ID="ddlStyle" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStyle_SelectedIndexChanged">
                            <asp:ListItem Value="TU" Text="<%$ Resources:Report, Cross_Filter_Style_TU %>" />
                            <asp:ListItem Value="TD" Text="<%$ Resources:Report, Cross_Filter_Style_TD %>" />
                        </asp:DropDownList>
                        <asp:CheckBox ID="chkIsAdvGroup" runat="server" Text="<%$ Resources:Report, Rank_Filter_SumType_SelectReportGroups %>" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" AssociatedControlID="ddlCriteria" Text="<%$ Resources:Report, Cross_Filter_Criteria %>" /></td>
            <td>
                <asp:DropDownList ID="ddlCriteria" runat="server">
                    <asp:ListItem Value="Pages" Text="<%$ Resources:Report, Cross_Filter_Criteria_Pages %>" />
                    <asp:ListItem Value="Jobs" Text="<%$ Resources:Report, Cross_Filter_Criteria_Jobs %>" />
                    <asp:ListItem Value="Cost" Text="<%$ Resources:Report, Cross_Filter_Criteria_Cost %>" />
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Report, Cross_Filter_Time_Range %>" /></td>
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
                <asp:DropDownList ID="ddlSelType" runat="server">
                    <asp:ListItem Value="Day" Text="<%$ Resources:Report, Cross_Filter_Criteria_Day %>" />
                    <asp:ListItem Value="Week" Text="<%$ Resources:Report, Cross_Filter_Criteria_Week %>" />
                    <asp:ListItem Value="Month" Text="<%$ Resources:Report, Cross_Filter_Criteria_Month %>" Selected="True" />
                    <asp:ListItem Value="Quarter" Text="<%$ Resources:Report, Cross_Filter_Criteria_Quarter %>" />
                    <asp:ListItem Value="Year" Text="<%$ Resources:Report, Cross_Filter_Criteria_Year %>" />
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Report, Rank_Filter_JobType %>" /></td>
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
            <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Report, Cross_Filter_Status %>" /></td>
            <td>
                <asp:CheckBoxList ID="chkStatus" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="P" Selected="True" Text="<%$ Resources:Report, Cross_Filter_Status_Allow %>" />
                    <asp:ListItem Value="D" Text="<%$ Resources:Report, Cross_Filter_Status_Deny %>" />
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
            <asp:GridView ID="gvData" runat="server" AutoGenerateColumns="true" OnRowDataBound="gvData_RowDataBound" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>...</ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
