<%@ Application Language="C#" CodeBehind="Global.asax.cs" Inherits="PrintControl.Web.Global" %>
