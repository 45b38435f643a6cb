using System;
using System.Web.UI;

/// <summary>The base of every screen: the signed-in user's rights on the screen's page number.</summary>
public class PageBase : Page
{
    protected bool pageView;
    protected bool pageAdd;

    protected void VerifyPermission(int page_id)
    {
        pageView = false;
        pageAdd = false;
        if (Session["user_id"] == null)
            return;
        DB.fun db = mohaseb.ControlBase.define_db2();
        string rights = " from rights where user_id=" + long.Parse(Session["user_id"].ToString()) + " and page_id=" + page_id;
        pageView = db.excute_query("select can_view" + rights) == "1";
        pageAdd = db.excute_query("select can_add" + rights) == "1";
    }
}
