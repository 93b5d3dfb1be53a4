<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="ResetPassword.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Users.ResetPassword" %>
<asp:Content ContentPlaceHolderID="cContent" runat="server">
    <% if (CaptchaIsAllowed) { %><input type="text" id="Captcha" name="Captcha" /><% } %>
</asp:Content>
