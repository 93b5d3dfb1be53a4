namespace Elrarel.Web.UI
{
    public partial class Information
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
