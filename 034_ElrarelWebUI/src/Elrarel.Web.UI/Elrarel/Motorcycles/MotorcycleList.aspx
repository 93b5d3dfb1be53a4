<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="MotorcycleList.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Motorcycles.MotorcycleList" %>
<asp:Content ContentPlaceHolderID="cContent" runat="server">
    <table><tr><th id="th_Facilities" runat="server"></th></tr></table>
</asp:Content>
