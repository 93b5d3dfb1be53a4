/*
 * Writes the numeric ids of six DocTypeEnum document types into hidden inputs, so the rendered
 * registration form carries each id under a fixed field. Each protected HtmlInputHidden binds to
 * the runat=server control with the same ID in the markup, and Page_Load needs all six to be
 * present.
 */
using System;
using Elrarel.Web.DAL;
using System.Web.UI;

namespace Elrarel.Web.UI.Elrarel.Trolley
{
    public class RegisterIranianPersons : Page
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden NationalCardImage;
        protected System.Web.UI.HtmlControls.HtmlInputHidden BirthCertificateImage;
        protected System.Web.UI.HtmlControls.HtmlInputHidden NonAddictionImageTypeId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PoliceClearanceCertificateImage;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PersonalImageTypeId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ReagentGuaranteeImageTypeId;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Convert.ToInt32 yields each enum member's underlying integer, rewritten on every
            // load including postbacks; NonAddictionImageTypeId receives the IllnesCertificate
            // value.
            NationalCardImage.Value = Convert.ToInt32(DocTypeEnum.NationalCard).ToString();
            BirthCertificateImage.Value = Convert.ToInt32(DocTypeEnum.BirthCertificate).ToString();
            NonAddictionImageTypeId.Value = Convert.ToInt32(DocTypeEnum.IllnesCertificate).ToString();
            PoliceClearanceCertificateImage.Value = Convert.ToInt32(DocTypeEnum.PoliceClearanceCertificate).ToString();
            PersonalImageTypeId.Value = Convert.ToInt32(DocTypeEnum.PersonalImage).ToString();
            ReagentGuaranteeImageTypeId.Value = Convert.ToInt32(DocTypeEnum.ReagentGuarantee).ToString();
        }
    }
}
