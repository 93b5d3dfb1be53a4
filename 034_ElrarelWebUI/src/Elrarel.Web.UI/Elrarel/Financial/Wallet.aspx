<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="../../../Source/Elrarel.Web.UI/Elrarel/Financial/Wallet.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Financial.Wallet" %>
<asp:Content ContentPlaceHolderID="cContent" runat="server">
    <div id="announce" runat="server"></div>
</asp:Content>
