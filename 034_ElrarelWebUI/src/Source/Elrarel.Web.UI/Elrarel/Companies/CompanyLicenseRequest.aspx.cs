/*
 * Code-behind for the company license request page. On load it writes a fixed numeric code into
 * each hidden input, one per required document, so the page's markup and client script can read
 * which document type each upload slot stands for.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Elrarel.Share;
using Elrarel.Utility;
using Elrarel.Web.Share;
using Elrarel.Web.Share.Security;
using Newtonsoft.Json;

namespace Elrarel.Web.UI.Elrarel.Companies
{
    public partial class CompanyLicenseRequest : System.Web.UI.Page
    {
        /// <summary>
        /// Each field is a hidden form input whose Value is set in Page_Load. Each name pairs a
        /// required document with its type code.
        /// </summary>
        protected HtmlInputHidden NationalCardType;
        protected HtmlInputHidden BirthCertificateType;
        protected HtmlInputHidden LastEducationalCertificateType;
        protected HtmlInputHidden NonAddictionImageType;
        protected HtmlInputHidden PoliceClearanceCertificateImageType;
        protected HtmlInputHidden ManagerPersonalImageType;
        protected HtmlInputHidden StatuteType;
        protected HtmlInputHidden AnnouncementOfTheLatestChangesInTheOfficialNewspaperType;
        protected HtmlInputHidden CompanyOwnershipDocumentOrLeaseImageType;
        protected HtmlInputHidden LatestInsuranceListPaymentReceiptType;
        protected HtmlInputHidden SampleCarContractType;
        protected HtmlInputHidden LastCompanyMemberEducationalCertificateType;
        protected HtmlInputHidden CompanyNotarizedPledgeType;
        protected HtmlInputHidden CompanyAllowdSignType;
        protected HtmlInputHidden InsuranceListImageType;
        protected HtmlInputHidden CompanyGuaranteeDocsType;
        protected HtmlInputHidden CompanyNavyListType;

        /// <summary>
        /// Declared apart from the others but filled the same way in Page_Load.
        /// </summary>
        protected HtmlInputHidden CompanyManagerEndOfMilitaryServiceCardType;

        /// <summary>
        /// There is no IsPostBack check, so these values are written again on every request,
        /// postbacks included.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The codes are string literals and no two fields share one. The assignment order
            // differs from the declaration order and does not matter, since each line sets a
            // separate control.
            ManagerPersonalImageType.Value = "99";
            NationalCardType.Value = "104";
            BirthCertificateType.Value = "105";
            LastEducationalCertificateType.Value = "116";
            NonAddictionImageType.Value = "106";
            PoliceClearanceCertificateImageType.Value = "102";
            StatuteType.Value = "111";
            AnnouncementOfTheLatestChangesInTheOfficialNewspaperType.Value = "112";
            CompanyOwnershipDocumentOrLeaseImageType.Value = "113";
            LatestInsuranceListPaymentReceiptType.Value = "114";
            SampleCarContractType.Value = "115";
            InsuranceListImageType.Value = "136";
            LastCompanyMemberEducationalCertificateType.Value = "117";
            CompanyNotarizedPledgeType.Value = "142";
            CompanyAllowdSignType.Value = "164";
            CompanyGuaranteeDocsType.Value = "165";
            CompanyManagerEndOfMilitaryServiceCardType.Value = "166";
            CompanyNavyListType.Value = "167";

        }
    }
}
