/*
 * Writes the numeric ids of six DocTypeEnum document types into hidden inputs of the non-Iranian
 * registration form. It covers passport first page and work permit instead of national card and
 * birth certificate. Each field binds to the markup control with the same ID, and all six must
 * exist for Page_Load to complete.
 */
using System;
using System.Web.UI;
using Elrarel.Web.DAL;

namespace Elrarel.Web.UI.Elrarel.Trolley
{
    public class RegisterNonIranianNationals : Page
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden PersonalImageTypeId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ReagentGuaranteeImageTypeId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden FirstPageOfPassportImageTypeId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden WorkPermitImageTypeId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden NonAddictionImageTypeId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PoliceClearanceCertificateImageTypeId;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Each value is the enum member's underlying integer as text, set on every load;
            // NonAddictionImageTypeId receives the IllnesCertificate value.
            WorkPermitImageTypeId.Value = Convert.ToInt32(DocTypeEnum.WorkPermit).ToString();
            NonAddictionImageTypeId.Value = Convert.ToInt32(DocTypeEnum.IllnesCertificate).ToString();
            PoliceClearanceCertificateImageTypeId.Value = Convert.ToInt32(DocTypeEnum.PoliceClearanceCertificate).ToString();
            PersonalImageTypeId.Value = Convert.ToInt32(DocTypeEnum.PersonalImage).ToString();
            ReagentGuaranteeImageTypeId.Value = Convert.ToInt32(DocTypeEnum.ReagentGuarantee).ToString();
            FirstPageOfPassportImageTypeId.Value = Convert.ToInt32(DocTypeEnum.FirstPageOfPassport).ToString();
        }
    }
}
