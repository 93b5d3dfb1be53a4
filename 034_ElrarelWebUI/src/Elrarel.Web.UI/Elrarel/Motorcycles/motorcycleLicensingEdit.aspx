<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="motorcycleLicensingEdit.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Motorcycles.motorcycleLicensingEdit" %>
<asp:Content ContentPlaceHolderID="cContent" runat="server">
    <input type="hidden" id="MotorcycleLicensingImage" runat="server" />
    <input type="hidden" id="MotorcyclePoliceClearanceCertificateImage" runat="server" />
    <input type="hidden" id="MotorcycleHealthCardImage" runat="server" />
    <input type="hidden" id="MotorcycleDriverImage" runat="server" />
</asp:Content>
