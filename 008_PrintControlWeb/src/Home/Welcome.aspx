<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Welcome.aspx.cs" Inherits="PrintControl.Web.Home.Welcome" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:Timer ID="Timer1" runat="server" Enabled="false" Interval="10000" OnTick="Timer1_Tick" />
            <asp:Panel ID="pnlServiceDeadlineNotify" runat="server" Visible="false">
                <asp:Label ID="lblSdnTitle" runat="server" Text="<%$ Resources:Welcome, Welcome_SdnotifyTitle %>" /><br />
                <asp:Label ID="lblSdnContent1" runat="server" Text="<%$ Resources:Welcome, Welcome_SdnotifyContent %>" />
                <asp:Label ID="lblSdnContent2" runat="server" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <h3><asp:Literal runat="server" Text="<%$ Resources:Welcome, Welcome_List_Caption %>" /></h3>
    <asp:GridView ID="gvPrinters" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:BoundField DataField="PrinterName" HeaderText="<%$ Resources:Welcome, Welcome_List_PrinterName %>" />
            <asp:BoundField DataField="ServerName" HeaderText="<%$ Resources:Welcome, Welcome_List_ServerName %>" />
            <asp:BoundField DataField="TotalJobs" HeaderText="<%$ Resources:Welcome, Welcome_List_TotalJobs %>" DataFormatString="{0:F0}" />
            <asp:BoundField DataField="TotalPages" HeaderText="<%$ Resources:Welcome, Welcome_List_TotalPages %>" DataFormatString="{0:F0}" />
            <asp:BoundField DataField="TotalCost" HeaderText="<%$ Resources:Welcome, Welcome_List_TotalCost %>" DataFormatString="{0:F3}" />
        </Columns>
    </asp:GridView>
    <table id="divSummary" runat="server">
        <tr>
            <th colspan="2"><asp:Literal runat="server" Text="<%$ Resources:Welcome, Welcome_Sum %>" /></th>
        </tr>
        <tr>
            <td><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Welcome, Welcome_Sum_UserCount %>" /></td>
            <td><asp:Label ID="lblUserCount" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Welcome, Welcome_Sum_GroupCount %>" /></td>
            <td><asp:Label ID="lblGroupCount" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Welcome, Welcome_Sum_ServerCount %>" /></td>
            <td><asp:Label ID="lblServerCount" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Welcome, Welcome_Sum_PrinterCount %>" /></td>
            <td><asp:Label ID="lblPrinterCount" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Welcome, Welcome_Sum_TotalJobs %>" /></td>
            <td><asp:Label ID="lblTotalJobs" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label6" runat="server" Text="<%$ Resources:Welcome, Welcome_Sum_TotalPages %>" /></td>
            <td><asp:Label ID="lblTotalPages" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label7" runat="server" Text="<%$ Resources:Welcome, Welcome_Sum_TotalCost %>" /></td>
            <td><asp:Label ID="lblTotalCost" runat="server" /></td>
        </tr>
    </table>
    <h3><asp:Literal runat="server" Text="<%$ Resources:Welcome, Welcome_TopUser %>" /></h3>
    <asp:Chart ID="chartUsers" runat="server">
        <ChartAreas><asp:ChartArea Name="ChartArea" /></ChartAreas>
    </asp:Chart>
    <asp:GridView ID="gvUser" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:BoundField DataField="UserName" HeaderText="<%$ Resources:Welcome, Welcome_UserName %>" />
            <asp:BoundField DataField="TotalPages" HeaderText="<%$ Resources:Welcome, Welcome_TotalPages %>" DataFormatString="{0:F0}" />
        </Columns>
    </asp:GridView>
    <h3><asp:Literal runat="server" Text="<%$ Resources:Welcome, Welcome_TopGroup %>" /></h3>
    <asp:Chart ID="chartGroups" runat="server">
        <ChartAreas><asp:ChartArea Name="ChartArea" /></ChartAreas>
    </asp:Chart>
    <asp:GridView ID="gvGroup" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:BoundField DataField="GroupName" HeaderText="<%$ Resources:Welcome, Welcome_GroupName %>" />
            <asp:BoundField DataField="TotalPages" HeaderText="<%$ Resources:Welcome, Welcome_TotalPages %>" DataFormatString="{0:F0}" />
        </Columns>
    </asp:GridView>
    <h3><asp:Literal runat="server" Text="<%$ Resources:Welcome, Welcome_TopPrinter %>" /></h3>
    <asp:Chart ID="chartPrinters" runat="server">
        <ChartAreas><asp:ChartArea Name="ChartArea" /></ChartAreas>
    </asp:Chart>
    <asp:GridView ID="gvPrinter" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:BoundField DataField="PrinterName" HeaderText="<%$ Resources:Welcome, Welcome_PrinterName %>" />
            <asp:BoundField DataField="TotalPages" HeaderText="<%$ Resources:Welcome, Welcome_TotalPages %>" DataFormatString="{0:F0}" />
        </Columns>
    </asp:GridView>
</asp:Content>
