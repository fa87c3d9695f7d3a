<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PropFileType.ascx.cs" Inherits="PrintControl.Web.Control.PropFileType" %>
<asp:UpdatePanel ID="UpdatePanel4" runat="server">
    <ContentTemplate>
        <asp:Label ID="lblMsg" runat="server" CssClass="message" />
        <h3><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Control, PropFileType_Title %>" /> <asp:Label ID="lblTemplateName" runat="server" /></h3>
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel6" runat="server">
    <ContentTemplate>
        <asp:Label ID="Label2" runat="server" Text="<%$ Resources:Control, PropFileType_ByDefault %>" />
        <asp:RadioButton ID="radioAllow" runat="server" GroupName="AllowOrDeny" Text="<%$ Resources:Control, PropFileType_Allow %>" />
        <asp:RadioButton ID="radioDeny" runat="server" GroupName="AllowOrDeny" Text="<%$ Resources:Control, PropFileType_Deny %>" />
        <br />
        <asp:Label ID="Label3" runat="server" Text="<%$ Resources:Control, PropFileType_Except %>" />
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <asp:GridView ID="gvFileTypes" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
            OnPageIndexChanging="gvFileTypes_PageIndexChanging" OnRowDataBound="gvFileTypes_RowDataBound">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkAll_CheckedChanged" /></HeaderTemplate>
                    <ItemTemplate>
                        <asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelect_CheckedChanged" />
                        <asp:Label ID="lblFileTypeID" runat="server" Text='<%# Eval("FileTypeID") %>' Visible="false" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="FileTypeName" HeaderText="<%$ Resources:Control, PropFileType_List_FileTypeName %>" />
                <asp:BoundField DataField="FileTypeSuffix" HeaderText="<%$ Resources:Control, PropFileType_List_Extension %>" />
                <asp:BoundField DataField="FileTypeDesc" HeaderText="<%$ Resources:Control, PropFileType_List_Description %>" />
            </Columns>
        </asp:GridView>
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel7" runat="server">
    <ContentTemplate>
        <table>
            <tr>
                <td><asp:Label ID="Label7" runat="server" AssociatedControlID="txtMaxFileSize" Text="<%$ Resources:Control, PropFileType_Input_Size %>" /></td>
                <td><asp:TextBox ID="txtMaxFileSize" runat="server" Width="80px" /> <asp:Literal runat="server" Text="<%$ Resources:Control, PropFileType_Input_Size_Comm %>" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="Label8" runat="server" AssociatedControlID="txtMaxPages" Text="<%$ Resources:Control, PropFileType_Input_Pages %>" /></td>
                <td><asp:TextBox ID="txtMaxPages" runat="server" Width="80px" /> <asp:Literal runat="server" Text="<%$ Resources:Control, PropFileType_Input_Pages_Comm %>" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="Label9" runat="server" AssociatedControlID="txtMaxCost" Text="<%$ Resources:Control, PropFileType_Input_Cost %>" /></td>
                <td><asp:TextBox ID="txtMaxCost" runat="server" Width="80px" /> <asp:Literal runat="server" Text="<%$ Resources:Control, PropFileType_Input_Cost_Comm %>" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="Label10" runat="server" AssociatedControlID="txtDenyKeywords" Text="<%$ Resources:Control, PropFileType_Input_Title %>" /></td>
                <td><asp:TextBox ID="txtDenyKeywords" runat="server" Width="300px" /> <asp:Literal runat="server" Text="<%$ Resources:Control, PropFileType_Input_Title_Comm %>" /><br />
                    <asp:Literal runat="server" Text="<%$ Resources:Control, PropFileType_Input_Title_Comm2 %>" /></td>
            </tr>
        </table>
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel5" runat="server">
    <ContentTemplate>
        <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
        <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
        <asp:CheckBox ID="chkInherit" runat="server" AutoPostBack="true" Text="<%$ Resources:Control, PropUsers_Inherit %>" OnCheckedChanged="chkInherit_CheckedChanged" />
        <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel3" runat="server">
    <ContentTemplate>
        <asp:Panel ID="pnlFileTypes" runat="server" Visible="false" CssClass="dialog">
            <asp:Label ID="Label14" runat="server" Text="<%$ Resources:Control, PropFileType_Dialog_Title %>" />
            <asp:ImageButton ID="btnClose" runat="server" AlternateText="X" OnClick="btnClose_Click" />
            <br />
            <asp:Label ID="Label5" runat="server" AssociatedControlID="txtFileTypeName" Text="<%$ Resources:Control, PropFileType_Search_FileTypeName %>" />
            <asp:TextBox ID="txtFileTypeName" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                <ContentTemplate>
                    <asp:GridView ID="gvFilterFileTypes" runat="server" AutoGenerateColumns="false">
                        <Columns>
                            <asp:TemplateField>
                                <HeaderTemplate><asp:CheckBox ID="chkFilterAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkFilterAll_CheckedChanged" /></HeaderTemplate>
                                <ItemTemplate>
                                    <asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="chkFilterSelect_CheckedChanged" />
                                    <asp:Label ID="lblFileTypeID" runat="server" Text='<%# Eval("FileTypeID") %>' Visible="false" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:BoundField DataField="FileTypeName" HeaderText="<%$ Resources:Control, PropFileType_List_FileTypeName %>" />
                            <asp:BoundField DataField="FileTypeSuffix" HeaderText="<%$ Resources:Control, PropFileType_List_Extension %>" />
                            <asp:BoundField DataField="FileTypeDesc" HeaderText="<%$ Resources:Control, PropFileType_List_Description %>" />
                        </Columns>
                    </asp:GridView>
                    <asp:Button ID="btnAddFileType" runat="server" Text="Add" OnClick="btnAddFileType_Click" />
                </ContentTemplate>
            </asp:UpdatePanel>
        </asp:Panel>
    </ContentTemplate>
</asp:UpdatePanel>
