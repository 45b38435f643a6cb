/*
 * On first load, checks permission 25 and redirects to login, with this page's encoded URL, when
 * pageView is false.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class pages_report_other_template : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip the check; only the initial GET is tested.
        if (!IsPostBack)
        {
            VerifyPermission(25);
            if (!pageView)
                Response.Redirect("../Account/Login.aspx?url=" + Server.UrlEncode(Request.Url.AbsoluteUri));
        }
    }
}
