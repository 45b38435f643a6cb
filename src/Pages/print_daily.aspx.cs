/*
 * Checks permission 3 on the first request and sends users without pageView to login. It has no
 * mobile master-page switch.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class pages_print_daily : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks are not rechecked.
        if (!IsPostBack)
        {
            VerifyPermission(3);
            if (!pageView)
                Response.Redirect("../Account/Login.aspx?url=" + Server.UrlEncode(Request.Url.AbsoluteUri));
        }
    }
}
