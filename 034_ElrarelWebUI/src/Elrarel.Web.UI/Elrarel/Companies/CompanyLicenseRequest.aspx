<%@ Page Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" CodeBehind="../../../Source/Elrarel.Web.UI/Elrarel/Companies/CompanyLicenseRequest.aspx.cs" Inherits="Elrarel.Web.UI.Elrarel.Companies.CompanyLicenseRequest" %>
<asp:Content ContentPlaceHolderID="cContent" runat="server">
    <input type="hidden" id="NationalCardType" runat="server" />
    <input type="hidden" id="BirthCertificateType" runat="server" />
    <input type="hidden" id="LastEducationalCertificateType" runat="server" />
    <input type="hidden" id="NonAddictionImageType" runat="server" />
    <input type="hidden" id="PoliceClearanceCertificateImageType" runat="server" />
    <input type="hidden" id="ManagerPersonalImageType" runat="server" />
    <input type="hidden" id="StatuteType" runat="server" />
    <input type="hidden" id="AnnouncementOfTheLatestChangesInTheOfficialNewspaperType" runat="server" />
    <input type="hidden" id="CompanyOwnershipDocumentOrLeaseImageType" runat="server" />
    <input type="hidden" id="LatestInsuranceListPaymentReceiptType" runat="server" />
    <input type="hidden" id="SampleCarContractType" runat="server" />
    <input type="hidden" id="LastCompanyMemberEducationalCertificateType" runat="server" />
    <input type="hidden" id="CompanyNotarizedPledgeType" runat="server" />
    <input type="hidden" id="CompanyAllowdSignType" runat="server" />
    <input type="hidden" id="InsuranceListImageType" runat="server" />
    <input type="hidden" id="CompanyGuaranteeDocsType" runat="server" />
    <input type="hidden" id="CompanyNavyListType" runat="server" />
    <input type="hidden" id="CompanyManagerEndOfMilitaryServiceCardType" runat="server" />
</asp:Content>
