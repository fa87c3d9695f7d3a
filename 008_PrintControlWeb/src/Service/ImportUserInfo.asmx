<%@ WebService Language="C#" CodeBehind="ImportUserInfo.asmx.cs" Class="PrintControl.Web.Service.ImportUserInfo" %>
