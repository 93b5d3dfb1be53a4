<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="RegisterNonIranianNationals.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Trolley.RegisterNonIranianNationals" %>
<asp:Content ContentPlaceHolderID="cContent" runat="server">
    <input type="hidden" id="PersonalImageTypeId" runat="server" />
    <input type="hidden" id="ReagentGuaranteeImageTypeId" runat="server" />
    <input type="hidden" id="FirstPageOfPassportImageTypeId" runat="server" />
    <input type="hidden" id="WorkPermitImageTypeId" runat="server" />
    <input type="hidden" id="NonAddictionImageTypeId" runat="server" />
    <input type="hidden" id="PoliceClearanceCertificateImageTypeId" runat="server" />
</asp:Content>
