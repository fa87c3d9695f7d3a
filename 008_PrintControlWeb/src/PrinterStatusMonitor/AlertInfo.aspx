<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="AlertInfo.aspx.cs" Inherits="PrintControl.Web.PrinterStatusMonitor.AlertInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <div id="titleDiv" runat="server">
        <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:PrinterStatusMonitor, AlertInfo %>" /></h2>
    </div>
    <div id="searchDiv" runat="server">
        <asp:Label ID="Label4" runat="server" AssociatedControlID="txtPrinterIp" Text="<%$ Resources:PrinterStatusMonitor, IPAddress %>" />
        <asp:TextBox ID="txtPrinterIp" runat="server" />
        <asp:Label ID="Label2" runat="server" AssociatedControlID="txtStart" Text="<%$ Resources:Report, Cross_Filter_Time_Range %>" />
        <asp:TextBox ID="txtStart" runat="server" Width="90px" />
        <asp:TextBox ID="txtStartTime" runat="server" Width="70px" />
        -
        <asp:TextBox ID="txtEnd" runat="server" Width="90px" />
        <asp:TextBox ID="txtEndtime" runat="server" Width="70px" />
        <ajaxToolkit:CalendarExtender ID="calStart" runat="server" TargetControlID="txtStart" />
        <ajaxToolkit:CalendarExtender ID="calEnd" runat="server" TargetControlID="txtEnd" />
        <ajaxToolkit:MaskedEditExtender ID="maskStart" runat="server" TargetControlID="txtStartTime" Mask="99:99:99" MaskType="Time" />
        <ajaxToolkit:MaskedEditExtender ID="maskEnd" runat="server" TargetControlID="txtEndtime" Mask="99:99:99" MaskType="Time" />
        <asp:Label ID="Label5" runat="server" AssociatedControlID="txtPrinterName" Text="<%$ Resources:PrinterStatusMonitor, PrinterModel %>" />
        <asp:TextBox ID="txtPrinterName" runat="server" />
        <br />
        <asp:Label ID="Label3" runat="server" AssociatedControlID="ddlStyle" Text="<%$ Resources:PrinterStatusMonitor, PtrAlertSeverityLevel %>" />
        <asp:DropDownList ID="ddlStyle" runat="server">
            <asp:ListItem Value="0" Text="" />
            <asp:ListItem Value="1" Text="<%$ Resources:PrinterStatusMonitor, Other %>" />
            <asp:ListItem Value="3" Text="<%$ Resources:PrinterStatusMonitor, Crital %>" />
            <asp:ListItem Value="4" Text="<%$ Resources:PrinterStatusMonitor, Warning %>" />
        </asp:DropDownList>
        <asp:Label ID="Label6" runat="server" AssociatedControlID="DropDownList3" Text="<%$ Resources:PrinterStatusMonitor, PtrAlertCode %>" />
        <asp:DropDownList ID="DropDownList3" runat="server">
            <asp:ListItem Value="0" Text="" />
            <asp:ListItem Value="1" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_other %>" />
            <asp:ListItem Value="2" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_unknown %>" />
            <asp:ListItem Value="3" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_coverOpen %>" />
            <asp:ListItem Value="4" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_coverClosed %>" />
            <asp:ListItem Value="5" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_interlockOpen %>" />
            <asp:ListItem Value="6" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_interlockClosed %>" />
            <asp:ListItem Value="7" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_configurationChange %>" />
            <asp:ListItem Value="8" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_jam %>" />
            <asp:ListItem Value="501" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_doorOpen %>" />
            <asp:ListItem Value="502" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_doorClosed %>" />
            <asp:ListItem Value="503" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_powerUp %>" />
            <asp:ListItem Value="504" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_powerDown %>" />
            <asp:ListItem Value="801" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_inputMediaTrayMissing %>" />
            <asp:ListItem Value="802" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_inputMediaSizeChange %>" />
            <asp:ListItem Value="803" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_inputMediaWeightChange %>" />
            <asp:ListItem Value="804" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_inputMediaTypeChange %>" />
            <asp:ListItem Value="805" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_inputMediaColorChange %>" />
            <asp:ListItem Value="806" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_inputMediaFormPartsChange %>" />
            <asp:ListItem Value="807" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_inputMediaSupplyLow %>" />
            <asp:ListItem Value="808" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_inputMediaSupplyEmpty %>" />
            <asp:ListItem Value="901" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_outputMediaTrayMissing %>" />
            <asp:ListItem Value="902" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_outputMediaTrayAlmostFull %>" />
            <asp:ListItem Value="903" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_outputMediaTrayFull %>" />
            <asp:ListItem Value="1001" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_markerFuserUnderTemperature %>" />
            <asp:ListItem Value="1002" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_markerFuserOverTemperature %>" />
            <asp:ListItem Value="1101" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_markerTonerEmpty %>" />
            <asp:ListItem Value="1102" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_markerInkEmpty %>" />
            <asp:ListItem Value="1103" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_markerPrintRibbonEmpty %>" />
            <asp:ListItem Value="1104" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_markerTonerAlmostEmpty %>" />
            <asp:ListItem Value="1105" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_markerInkAlmostEmpty %>" />
            <asp:ListItem Value="1106" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_markerPrintRibbonAlmostEmpty %>" />
            <asp:ListItem Value="1107" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_markerWasteTonerReceptacleAlmostFull %>" />
            <asp:ListItem Value="1108" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_markerWasteInkReceptacleAlmostFull %>" />
            <asp:ListItem Value="1109" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_markerWasteTonerReceptacleFull %>" />
            <asp:ListItem Value="1110" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_markerWasteInkReceptacleFull %>" />
            <asp:ListItem Value="1111" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_markerOpcLifeAlmostOver %>" />
            <asp:ListItem Value="1112" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_markerOpcLifeOver %>" />
            <asp:ListItem Value="1113" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_markerDeveloperAlmostEmpty %>" />
            <asp:ListItem Value="1114" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_markerDeveloperEmpty %>" />
            <asp:ListItem Value="1301" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_mediaPathMediaTrayMissing %>" />
            <asp:ListItem Value="1302" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_mediaPathMediaTrayAlmostFull %>" />
            <asp:ListItem Value="1303" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_mediaPathMediaTrayFull %>" />
            <asp:ListItem Value="1501" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_interpreterMemoryIncrease %>" />
            <asp:ListItem Value="1502" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_interpreterMemoryDecrease %>" />
            <asp:ListItem Value="1503" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_interpreterCartridgeAdded %>" />
            <asp:ListItem Value="1504" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_interpreterCartridgeDeleted %>" />
            <asp:ListItem Value="1505" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_interpreterResourceAdded %>" />
            <asp:ListItem Value="1506" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_interpreterResourceDeleted %>" />
            <asp:ListItem Value="1507" Text="<%$ Resources:PrinterStatusMonitor, WarnMsg_interpreterResourceUnavailable %>" />
        </asp:DropDownList>
        <asp:Label ID="Label7" runat="server" AssociatedControlID="DropDownList2" Text="<%$ Resources:PrinterStatusMonitor, PtrAlertGroup %>" />
        <asp:DropDownList ID="DropDownList2" runat="server">
            <asp:ListItem Value="0" Text="" />
            <asp:ListItem Value="1" Text="<%$ Resources:PrinterStatusMonitor, Other %>" />
            <asp:ListItem Value="2" Text="<%$ Resources:PrinterStatusMonitor, Unknown %>" />
            <asp:ListItem Value="3" Text="<%$ Resources:PrinterStatusMonitor, StorageTable %>" />
            <asp:ListItem Value="4" Text="<%$ Resources:PrinterStatusMonitor, DeviceTable %>" />
            <asp:ListItem Value="5" Text="<%$ Resources:PrinterStatusMonitor, GeneralPrinter %>" />
            <asp:ListItem Value="6" Text="<%$ Resources:PrinterStatusMonitor, Cover %>" />
            <asp:ListItem Value="7" Text="<%$ Resources:PrinterStatusMonitor, Localization %>" />
            <asp:ListItem Value="8" Text="<%$ Resources:PrinterStatusMonitor, Input %>" />
            <asp:ListItem Value="9" Text="<%$ Resources:PrinterStatusMonitor, Output %>" />
            <asp:ListItem Value="10" Text="<%$ Resources:PrinterStatusMonitor, Marker %>" />
            <asp:ListItem Value="11" Text="<%$ Resources:PrinterStatusMonitor, MarkerSupplies %>" />
            <asp:ListItem Value="12" Text="<%$ Resources:PrinterStatusMonitor, Colorant %>" />
            <asp:ListItem Value="13" Text="<%$ Resources:PrinterStatusMonitor, MediaPath %>" />
            <asp:ListItem Value="14" Text="<%$ Resources:PrinterStatusMonitor, Channel %>" />
            <asp:ListItem Value="15" Text="<%$ Resources:PrinterStatusMonitor, Interpreter %>" />
            <asp:ListItem Value="16" Text="<%$ Resources:PrinterStatusMonitor, ConsoleDisplayBuffer %>" />
            <asp:ListItem Value="17" Text="<%$ Resources:PrinterStatusMonitor, ConsoleLights %>" />
        </asp:DropDownList>
        <asp:Label ID="Label8" runat="server" AssociatedControlID="DropDownListResovled" Text="<%$ Resources:PrinterStatusMonitor, PtrAlertSolved %>" />
        <asp:DropDownList ID="DropDownListResovled" runat="server">
            <asp:ListItem Value="" Text="" />
            <asp:ListItem Value="Y" Text="<%$ Resources:PrinterStatusMonitor, Resolved %>" />
            <asp:ListItem Value="N" Text="<%$ Resources:PrinterStatusMonitor, UnResolved %>" />
        </asp:DropDownList>
    </div>
    <div id="controlDiv" runat="server">
        <asp:Button ID="btnSubmit" runat="server" Text="Search" OnClick="btnSubmit_Click" />
        <asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
    </div>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewEmptyDataTest" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
                OnPageIndexChanging="GridViewEmptyDataTest_PageIndexChanging" OnSorting="GridViewEmptyDataTest_Sorting">
                <Columns>
                    <asp:BoundField DataField="PtrModel" HeaderText="<%$ Resources:PrinterStatusMonitor, PrinterModel %>" />
                    <asp:BoundField DataField="ip" SortExpression="PrinterIP" HeaderText="<%$ Resources:PrinterStatusMonitor, IPAddress %>" />
                    <asp:BoundField DataField="PtrAlertSeverityLevel" SortExpression="PtrAlertSeverityLevel" HeaderText="<%$ Resources:PrinterStatusMonitor, PtrAlertSeverityLevel %>" />
                    <asp:BoundField DataField="PtrAlertGroup" SortExpression="PtrAlertGroup" HeaderText="<%$ Resources:PrinterStatusMonitor, PtrAlertGroup %>" />
                    <asp:BoundField DataField="PtrAlertCode" SortExpression="PtrAlertCode" HeaderText="<%$ Resources:PrinterStatusMonitor, PtrAlertCode %>" />
                    <asp:BoundField DataField="PtrAlertDescription" SortExpression="PtrAlertDescription" HeaderText="<%$ Resources:PrinterStatusMonitor, PtrAlertDescription %>" />
                    <asp:BoundField DataField="PtrAlertDate" SortExpression="PtrAlertTime" HeaderText="<%$ Resources:PrinterStatusMonitor, PtrAlertDate %>" />
                    <asp:BoundField DataField="PtrAlertTime" HeaderText="<%$ Resources:PrinterStatusMonitor, PtrAlertTime %>" />
                    <asp:BoundField DataField="PtrAlertSolved" HeaderText="<%$ Resources:PrinterStatusMonitor, PtrAlertSolved %>" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
