<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TiffViewer.ascx.cs" Inherits="PrintControl.Web.Control.TiffViewer" %>
<div>
    <asp:LinkButton ID="btnPre" runat="server" Text="&lt;" OnClick="btnPre_Click" />
    <asp:UpdatePanel ID="UpdatePanel2" runat="server" RenderMode="Inline" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:Label ID="lblCurrentPage" runat="server" /> / <asp:Label ID="lblTotalPage" runat="server" />
        </ContentTemplate>
        <Triggers>
            <asp:AsyncPostBackTrigger ControlID="btnPre" EventName="Click" />
            <asp:AsyncPostBackTrigger ControlID="btnNext" EventName="Click" />
        </Triggers>
    </asp:UpdatePanel>
    <asp:LinkButton ID="btnNext" runat="server" Text="&gt;" OnClick="btnNext_Click" />
</div>
<asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
    <ContentTemplate>
        <asp:Image ID="imgContent" runat="server" />
    </ContentTemplate>
    <Triggers>
        <asp:AsyncPostBackTrigger ControlID="btnPre" EventName="Click" />
        <asp:AsyncPostBackTrigger ControlID="btnNext" EventName="Click" />
    </Triggers>
</asp:UpdatePanel>
