<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Log_GroupTree.ascx.cs" Inherits="PrintControl.Web.Control.DepartTreeWithCheckbox" %>
<asp:TextBox ID="treetext" runat="server" ReadOnly="true" />
<input type="hidden" id="treeid" runat="server" />
<div id="resizable" runat="server">
    <div id="InnerTreediv" runat="server">
        <asp:UpdatePanel ID="UpdatePanel7" runat="server">
            <ContentTemplate>
                <asp:TreeView ID="TreeView1" runat="server" ShowCheckBoxes="All" ShowLines="true" ExpandDepth="0"
                    EnableClientScript="false" OnTreeNodeExpanded="TreeView1_TreeNodeExpanded" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </div>
</div>
