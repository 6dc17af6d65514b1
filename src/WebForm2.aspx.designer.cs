namespace WebApplication4
{


    public partial class WebForm2
    {

        protected global::System.Web.UI.HtmlControls.HtmlForm form2;

        protected global::System.Web.UI.WebControls.GridView ranklist;

        protected global::System.Web.UI.WebControls.TextBox TextBoxUserName;

        protected global::System.Web.UI.WebControls.TextBox textPassword;

        protected global::System.Web.UI.WebControls.Button ButtonReg;

        protected global::System.Web.UI.WebControls.Button ButtonLog;
    }
}
