/*
 * Code-behind for a page whose load handler does nothing and whose markup holds only a form.
 */
using System;
using System.Collections.Concurrent;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebApplication4
{
    public partial class WebForm3 : System.Web.UI.Page
    {
        protected void Page_Load(object sender,EventArgs e)
        {
        }
    }
}
