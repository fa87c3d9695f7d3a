<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="SysLog.aspx.cs" Inherits="PrintControl.Web.Log.SysLog" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Log, SysLog_Title %>" /></h2>
    <table>
        <tr>
            <td><asp:Label ID="Label4" runat="server" AssociatedControlID="txtKeyWord" Text="<%$ Resources:Log, SysLog_Filter_KeyWord %>" /></td>
            <td><asp:TextBox ID="txtKeyWord" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Log, PrintLog_Filter_Date %>" /></td>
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
    </table>
    <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
    <asp:GridView ID="gvSysLog" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
        OnPageIndexChanging="gvSysLog_PageIndexChanging">
        <Columns>
            <asp:BoundField DataField="LogDate" HeaderText="<%$ Resources:Log, SysLog_Date %>" />
            <asp:BoundField DataField="ActionDesc" HeaderText="<%$ Resources:Log, SysLog_Desc %>" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
</asp:Content>
