<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionReg.aspx.cs" Inherits="PrintControl.Web.Option.OptionReg" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Option, OptionReg_Title %>" /></h2>
    <table>
        <tr>
            <td><asp:Label ID="Label2" runat="server" Text="<%$ Resources:Option, OptionReg_LicensedTo %>" /></td>
            <td><asp:Label ID="lblLisensedTo" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label6" runat="server" Text="<%$ Resources:Option, OptionReg_MaxUsers %>" /></td>
            <td><asp:Label ID="lblMaxUsers" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Option, OptionReg_MaxPrinters %>" /></td>
            <td><asp:Label ID="lbMaxPrinter" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label7" runat="server" Text="<%$ Resources:Option, OptionReg_SupportMFP %>" /></td>
            <td><asp:Label ID="lblSupportMFP" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label10" runat="server" Text="<%$ Resources:Option, OptionReg_ReaderCount %>" /></td>
            <td><asp:Label ID="lblReaderCount" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label5" runat="server" Text="<%$ Resources:Option, OptionReg_ExpirationAt %>" /></td>
            <td><asp:Label ID="lbExpirationDate" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Option, OptionReg_IsManualAudit %>" /></td>
            <td><asp:Label ID="lblManualAudit" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label8" runat="server" Text="<%$ Resources:Option, OptionReg_SupportCard %>" /></td>
            <td><asp:Label ID="lblSupportCard" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label11" runat="server" Text="<%$ Resources:Option, OptionReg_SupportFollowMe %>" /></td>
            <td><asp:Label ID="lblSupportFollowMe" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label12" runat="server" Text="<%$ Resources:Option, OptionReg_MachineCode %>" /></td>
            <td><asp:Label ID="lblMachineCode" runat="server" /> <asp:Label ID="lblMachineCodeValid" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="Label13" runat="server" Text="<%$ Resources:Option, OptionReg_GenMachineCode %>" /></td>
            <td><asp:Label ID="lblGenMachineCode" runat="server" /></td>
        </tr>
    </table>
    <div>
        <asp:Label ID="Label14" runat="server" Text="<%$ Resources:Option, OptionReg_MachineCodeDesc %>" />
    </div>
    <div>
        <asp:TextBox ID="txtRegCode" runat="server" TextMode="MultiLine" Rows="6" Columns="60" Visible="false" />
        <asp:RequiredFieldValidator ID="rfvRegCodeValidator" runat="server" ControlToValidate="txtRegCode" Display="Dynamic" ErrorMessage="*" />
    </div>
    <asp:Button ID="btnSubmit" runat="server" Text="<%$ Resources:Option, OptionReg_Submit %>" OnClick="btnSubmit_Click" Visible="false" />
    <asp:Button ID="btnCancel" runat="server" Text="<%$ Resources:Option, OptionReg_Cancel %>" OnClick="btnCancel_Click" CausesValidation="false" Visible="false" />
    <asp:Button ID="btnEnterRegCode" runat="server" Text="<%$ Resources:Option, OptionReg_EnterReg %>" OnClick="btnEnterRegCode_Click" CausesValidation="false" />
    <div>
        <asp:Label ID="lbRegInfo" runat="server" ForeColor="Red" />
    </div>
</asp:Content>
