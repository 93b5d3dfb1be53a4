namespace Elrarel.Web.UI
{
    public partial class MainMaster
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead masterHeader;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl navContent;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder cContent;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SupportContact;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl txtVersion;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder cScripts;
    }
}
