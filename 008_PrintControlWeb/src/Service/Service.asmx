<%@ WebService Language="C#" CodeBehind="Service.asmx.cs" Class="PrintControl.Web.Service.Service" %>
