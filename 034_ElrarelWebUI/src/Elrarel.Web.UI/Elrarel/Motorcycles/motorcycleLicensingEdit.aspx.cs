/*
 * Page class that gives server code four hidden input fields, each holding an image value. Its
 * load handler does nothing.
 */
using System;
using System.Web.UI;
using Elrarel.Web.Share;
using Elrarel.Share;

namespace Elrarel.Web.UI.Elrarel.Motorcycles
{
    public class motorcycleLicensingEdit : Page
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden MotorcycleLicensingImage;
        protected System.Web.UI.HtmlControls.HtmlInputHidden MotorcyclePoliceClearanceCertificateImage;
        protected System.Web.UI.HtmlControls.HtmlInputHidden MotorcycleHealthCardImage;
        protected System.Web.UI.HtmlControls.HtmlInputHidden MotorcycleDriverImage;

        /// <summary>
        /// Because this handler is empty, the hidden fields keep only what the markup and postback
        /// supply.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
