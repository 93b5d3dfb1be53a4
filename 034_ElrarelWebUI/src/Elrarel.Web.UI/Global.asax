<%@ Application Codebehind="Global.asax.cs" Inherits="Elrarel.Web.UI.Global" Language="C#" %>
