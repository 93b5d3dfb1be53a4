<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="DriverLicenseEdit.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Drivers.DriverLicenseEdit" %>
<asp:Content ContentPlaceHolderID="cContent" runat="server">
    <input type="text" id="DriverUserName" runat="server" />
    <input type="text" id="DriverNationalCode" runat="server" />
    <input type="text" id="dtpBirthDate" runat="server" />
</asp:Content>
