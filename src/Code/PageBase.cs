using System;
using System.Data;
using System.Web;
using System.Web.UI;

/// <summary>The base of every screen: the signed-in user's rights on the screen's page number.</summary>
public class PageBase : Page
{
    protected bool pageView;
    protected bool pageAdd;

    protected void VerifyPermission(int page_id)
    {
        bool[] rights = user_rights(page_id);
        pageView = rights[0];
        pageAdd = rights[1];
    }

    /// <summary>May the signed-in user view and add on the page number; the screens' page methods ask it too.</summary>
    protected static bool[] user_rights(int page_id)
    {
        // Every right defaults to refused, both when no one is signed in and when the user has no
        // row for the page.
        bool[] can = { false, false };
        object user_id = HttpContext.Current.Session["user_id"];
        if (user_id == null)
            return can;
        DB.fun db = mohaseb.ControlBase.define_db2();
        // user_id is parsed as a number before it reaches SQL, and only the first matching row is
        // read.
        DataTable rights = db.get_table("select can_view,can_add from rights where user_id=" + long.Parse(user_id.ToString()) + " and page_id=" + page_id);
        if (rights.Rows.Count == 0)
            return can;
        // A right is granted only by the value 1. Anything else, including null, refuses it.
        can[0] = rights.Rows[0]["can_view"].ToString() == "1";
        can[1] = rights.Rows[0]["can_add"].ToString() == "1";
        return can;
    }
}
