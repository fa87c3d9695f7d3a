<%@ WebHandler Language="C#" CodeBehind="GetStatusHandler.ashx.cs" Class="PrintControl.Web.PrinterStatusMonitor.GetStatusHandler" %>
