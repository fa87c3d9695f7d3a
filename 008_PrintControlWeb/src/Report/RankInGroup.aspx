<%@ Page Title="" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="RankInGroup.aspx.cs" Inherits="PrintControl.Web.Report.RankInGroup" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <h2><asp:Label ID="lblRankInGroupTitle" runat="server" /></h2>
    <div><asp:Label ID="lblDate" runat="server" /></div>
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <asp:Chart ID="chart" runat="server">
                <Series>
                    <asp:Series Name="MonoPages" ChartArea="chartArea" XValueMember="Criteria" YValueMembers="TotalMonoPages" />
                    <asp:Series Name="TotalPages" ChartArea="chartArea" XValueMember="Criteria" YValueMembers="TotalPages" />
                    <asp:Series Name="ColorPages" ChartArea="chartArea" XValueMember="Criteria" YValueMembers="TotalColorPages" />
                </Series>
                <ChartAreas>
                    <asp:ChartArea Name="chartArea" />
                </ChartAreas>
            </asp:Chart>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <asp:GridView ID="gvData" runat="server" AutoGenerateColumns="false" ShowFooter="true" AllowSorting="true" AllowPaging="true" PageSize="20"
                OnRowDataBound="gvData_RowDataBound" OnSorting="gvData_Sorting" OnDataBound="gvData_DataBound" OnPageIndexChanging="gvData_PageIndexChanging">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:HyperLink ID="hylName" runat="server" Text='<%# Eval("Criteria") %>' />
                            <asp:Label ID="lblID" runat="server" Text='<%# Eval("ID") %>' Visible="false" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="TotalPages" SortExpression="Pu_TotalPages" HeaderText="<%$ Resources:Report, Rank_List_TotalPages %>" />
                    <asp:BoundField DataField="TotalMonoPages" SortExpression="Pu_MonoPages" HeaderText="<%$ Resources:Report, Report_List_TotalMonoPages %>" />
                    <asp:BoundField DataField="TotalColorPages" SortExpression="Pu_ColorPages" HeaderText="<%$ Resources:Report, Report_List_TotalColorPages %>" />
                    <asp:BoundField DataField="TotalCost" SortExpression="Pu_TotalCost" HeaderText="<%$ Resources:Report, Rank_List_TotalCost %>" DataFormatString="{0:F3}" />
                    <asp:BoundField DataField="TotalJobs" SortExpression="Pu_TotalJobs" HeaderText="<%$ Resources:Report, Rank_List_TotalJobs %>" DataFormatString="{0:F0}" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="btnSubmit" runat="server" Text="Refresh" />
    <asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>...</ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
