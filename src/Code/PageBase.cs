using System;
using System.Data;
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
        DataTable rights = db.get_table("select can_view,can_add from rights where user_id=" + long.Parse(Session["user_id"].ToString()) + " and page_id=" + page_id);
        if (rights.Rows.Count == 0)
            return;
        pageView = rights.Rows[0]["can_view"].ToString() == "1";
        pageAdd = rights.Rows[0]["can_add"].ToString() == "1";
    }
}
