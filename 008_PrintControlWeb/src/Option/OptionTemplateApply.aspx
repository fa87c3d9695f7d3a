<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="OptionTemplateApply.aspx.cs" Inherits="PrintControl.Web.Option.OptionTemplateApply" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript">
        // A check box of the group tree posts back, so TreeNodeCheckChanged moves the group.
        function CheckEvent(e) { var o = e.target || e.srcElement; if (o && o.type == 'checkbox') { __doPostBack('', ''); } }
        // Called by the page's own attributes and startup script; nothing to do here.
        function GetNode(e) { }
        function SetScrollTop(n, divId, panelId) { }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="Label1" runat="server" Text="<%$ Resources:Option, OptionTemplate_Apply %>" /></h2>
    <div>
        <asp:Label ID="Label2" runat="server" Text="<%$ Resources:Option, OptionTemplate_ConfigName %>" />:
        <asp:Label ID="lblTempName" runat="server" />
    </div>
    <table>
        <tr>
            <th colspan="2"><asp:Label ID="Label3" runat="server" Text="<%$ Resources:Option, OptionTemplate_SelectObject %>" /></th>
            <th></th>
            <th><asp:Label ID="Label4" runat="server" Text="<%$ Resources:Option, OptionTemplate_ObjectList %>" /></th>
        </tr>
        <tr>
            <td>
                <asp:ListBox ID="lstMainSelect" runat="server" Rows="15" Width="200px" AutoPostBack="true" OnSelectedIndexChanged="lstMainSelect_SelectedIndexChanged" />
                <div id="tviewGroupDiv" runat="server" visible="false">
                    <asp:TreeView ID="tviewGroupCollection" runat="server" OnSelectedNodeChanged="tviewGroupCollection_SelectedNodeChanged" />
                </div>
            </td>
            <td>
                <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                    <ContentTemplate>
                        <asp:ListBox ID="lstSubSelect" runat="server" Rows="15" Width="200px" SelectionMode="Multiple" OnDataBound="lstSubSelect_DataBound" />
                        <div id="treeviewDiv" runat="server" visible="false">
                            <asp:TreeView ID="tviewGroup" runat="server" ShowCheckBoxes="All" OnTreeNodeCheckChanged="tviewGroup_TreeNodeCheckChanged" />
                        </div>
                    </ContentTemplate>
                </asp:UpdatePanel>
            </td>
            <td>
                <asp:Button ID="btnAdd" runat="server" Text="&gt;&gt;" OnClick="btnAdd_Click" /><br />
                <asp:Button ID="btnRemove" runat="server" Text="&lt;&lt;" OnClick="btnRemove_Click" />
            </td>
            <td>
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <ContentTemplate>
                        <asp:ListBox ID="lstApplyList" runat="server" Rows="15" Width="200px" SelectionMode="Multiple" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </td>
        </tr>
    </table>
    <div>
        <asp:Label ID="Label5" runat="server" Text="<%$ Resources:Option, OptionTemplate_ApplyWarning %>" />
    </div>
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <asp:Button ID="btnSave" runat="server" Text="<%$ Resources:Option, OptionReg_Submit %>" OnClick="btnSave_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="<%$ Resources:Option, OptionReg_Cancel %>" OnClick="btnCancel_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>...</ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
