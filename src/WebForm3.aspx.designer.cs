namespace WebApplication4
{


    public partial class WebForm3
    {

        protected global::System.Web.UI.HtmlControls.HtmlForm form3;
    }
}
