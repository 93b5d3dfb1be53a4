<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="RegisterIranianPersons.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Trolley.RegisterIranianPersons" %>
<asp:Content ContentPlaceHolderID="cContent" runat="server">
    <input type="hidden" id="NationalCardImage" runat="server" />
    <input type="hidden" id="BirthCertificateImage" runat="server" />
    <input type="hidden" id="NonAddictionImageTypeId" runat="server" />
    <input type="hidden" id="PoliceClearanceCertificateImage" runat="server" />
    <input type="hidden" id="PersonalImageTypeId" runat="server" />
    <input type="hidden" id="ReagentGuaranteeImageTypeId" runat="server" />
</asp:Content>
