<%@ Page Title="" Language="C#" MasterPageFile="~/UserEntrance/UserSite.Master" AutoEventWireup="true" CodeBehind="PrintLogDetail.aspx.cs" Inherits="PrintControl.Web.UserEntrance.PrintLogDetail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Log, PrintLogList_Title %>" /></h2>
    <table>
        <tr>
            <th><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Log, PrintLogDetail_JobID %>" /></th>
            <td><asp:Label ID="lblJobID" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Index %>" /></th>
            <td><asp:Label ID="lblIndex" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Printer %>" /></th>
            <td><asp:Label ID="lblPrinter" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Log, PrintLogDetail_PrinterPort %>" /></th>
            <td><asp:Label ID="lblPrinterPort" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label6" runat="server" Text="<%$ Resources:Log, PrintLogDetail_PrinterServerName %>" /></th>
            <td><asp:Label ID="lblPrinterServerName" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label7" runat="server" Text="<%$ Resources:Log, PrintLogDetail_PrinterShareName %>" /></th>
            <td><asp:Label ID="lblPrinterShareName" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label8" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Computer %>" /></th>
            <td><asp:Label ID="lblComputer" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label9" runat="server" Text="<%$ Resources:Log, PrintLogDetail_User %>" /></th>
            <td><asp:Label ID="lblUser" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label11" runat="server" Text="<%$ Resources:Log, PrintLogDetail_UserFullName %>" /></th>
            <td><asp:Label ID="lblUserFullName" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label10" runat="server" Text="<%$ Resources:Log, PrintLogDetail_GroupName %>" /></th>
            <td><asp:Label ID="lblGroupName" runat="server" /></td>
        </tr>
        <tr id="divProject" runat="server">
            <th><asp:Label ID="Label46" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Project %>" /></th>
            <td><asp:Label ID="lblProject" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label12" runat="server" Text="<%$ Resources:Log, PrintLogDetail_IP %>" /></th>
            <td><asp:Label ID="lblIP" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label13" runat="server" Text="<%$ Resources:Log, PrintLogDetail_MAC %>" /></th>
            <td><asp:Label ID="lblMAC" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label14" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Document %>" /></th>
            <td><asp:Label ID="lblDocument" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label42" runat="server" Text="<%$ Resources:Log, PrintLogDetail_FileType %>" /></th>
            <td><asp:Label ID="lblFileType" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label15" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Content %>" /></th>
            <td><asp:LinkButton ID="lbtnContent" runat="server" OnClick="lbtnContent_Click" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label45" runat="server" Text="<%$ Resources:Log, PrintLogDetail_DriverType %>" /></th>
            <td><asp:Label ID="lblDriverType" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label16" runat="server" Text="<%$ Resources:Log, PrintLogDetail_TotalBytes %>" /></th>
            <td><asp:Label ID="lblTotalBytes" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label17" runat="server" Text="<%$ Resources:Log, PrintLogDetail_TotalPages %>" /></th>
            <td><asp:Label ID="lblTotalPages" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label18" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Bytes %>" /></th>
            <td><asp:Label ID="lblBytes" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label19" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Pages %>" /></th>
            <td><asp:Label ID="lblPages" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label20" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Copies %>" /></th>
            <td><asp:Label ID="lblCopies" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label37" runat="server" Text="<%$ Resources:Log, PrintLogDetail_UnitCost %>" /></th>
            <td><asp:Label ID="lblUnitCost" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label38" runat="server" Text="<%$ Resources:Log, PrintLogDetail_TotalCost %>" /></th>
            <td><asp:Label ID="lblTotalCost" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label21" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Notify %>" /></th>
            <td><asp:Label ID="lblNotify" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label22" runat="server" Text="<%$ Resources:Log, PrintLogDetail_DataType %>" /></th>
            <td><asp:Label ID="lblDataType" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label23" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Processor %>" /></th>
            <td><asp:Label ID="lblProcessor" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label24" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Parameters %>" /></th>
            <td><asp:Label ID="lblParameters" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label25" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Driver %>" /></th>
            <td><asp:Label ID="lblDriver" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label26" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Priority %>" /></th>
            <td><asp:Label ID="lblPriority" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label27" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Position %>" /></th>
            <td><asp:Label ID="lblPosition" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label28" runat="server" Text="<%$ Resources:Log, PrintLogDetail_StartTime %>" /></th>
            <td><asp:Label ID="lblStartTime" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label29" runat="server" Text="<%$ Resources:Log, PrintLogDetail_UntilTime %>" /></th>
            <td><asp:Label ID="lblUntilTime" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label30" runat="server" Text="<%$ Resources:Log, PrintLogDetail_SubmitTime %>" /></th>
            <td><asp:Label ID="lblSubmitTime" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label31" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Orientation %>" /></th>
            <td><asp:Label ID="lblOrientation" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label32" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Paper %>" /></th>
            <td><asp:Label ID="lblPaper" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label33" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Color %>" /></th>
            <td><asp:Label ID="lblColor" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label34" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Duplex %>" /></th>
            <td><asp:Label ID="lblDuplex" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label35" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Status %>" /></th>
            <td><asp:Label ID="lblStatus" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label36" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Result %>" /></th>
            <td><asp:Label ID="lblResult" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label39" runat="server" Text="<%$ Resources:Log, PrintLogDetail_AuditBy %>" /></th>
            <td><asp:Label ID="lblAuditBy" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label41" runat="server" Text="<%$ Resources:Log, PrintLogDetail_AuditTime %>" /></th>
            <td><asp:Label ID="lblAuditTime" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label43" runat="server" Text="<%$ Resources:Log, PrintLogDetail_AuditIP %>" /></th>
            <td><asp:Label ID="lblAuditIP" runat="server" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label40" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Download %>" /></th>
            <td><asp:LinkButton ID="lbtnDownloadSpl" runat="server" Text="<%$ Resources:Log, PrintLogDetail_DownloadSpl %>" OnClick="lbtnDownloadSpl_Click" /></td>
        </tr>
        <tr>
            <th><asp:Label ID="Label44" runat="server" Text="<%$ Resources:Log, PrintLogDetail_Download %>" /></th>
            <td><asp:LinkButton ID="lbtnDownloadShd" runat="server" Text="<%$ Resources:Log, PrintLogDetail_DownloadShd %>" OnClick="lbtnDownloadShd_Click" /></td>
        </tr>
    </table>
</asp:Content>
