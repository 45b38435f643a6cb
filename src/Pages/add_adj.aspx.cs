/*
 * Protects the page with permission 7 and exposes three static page methods for client script:
 * item cost plus stock balance, item id lookup by name, and the item's units. Each method first
 * tests user_rights(7)[0] and returns null when it is false. Balances are read from a DataTable
 * held in Session["item_balance"], not from the database.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class pages_add_adj : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            VerifyPermission(7);
            if (!pageView)
                Response.Redirect("../Account/Login.aspx?url=" + Server.UrlEncode(Request.Url.AbsoluteUri));
        }
    }
    protected void Page_PreInit(object sender, EventArgs e)
    {
        Session["mobile"] = null;
        if (Request.Browser.IsMobileDevice == true)
        {
            MasterPageFile = "~/Main2.Master";
            Session["mobile"] = "1";
        }

    }
    /// <summary>
    /// Returns [cost, balance] as strings. The balance is the first matching row's item_qty divided
    /// by the unit's u_val; for example, 24 in stock with u_val 12 gives "2". It stays 0 when the
    /// session table is absent or has no row for this item and branch.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static string[] ProcessRequest_qty(string item_id_, string unit_name_, string curr_name_, string tr_type_, bool is_back_, string branch_id_)
    {
        if (!user_rights(7)[0])
            return null;
        DB.fun db = mohaseb.ControlBase.define_db2();

        double item_price_ = db.get_item_cost(item_id_);
        double item_balance_ = 0;
        // item_id_ must parse as a long or long.Parse throws. A null unit name becomes empty and
        // single quotes are doubled before going into the SQL text. The query result must parse as
        // a double.
        double unit_val_ = double.Parse(db.excute_query("select a.u_val from unit_item a,units b where a.unit_id=b.id  and a.item_id=" + long.Parse(item_id_) + " and b.name='" + (unit_name_ ?? "").Replace("'", "''") + "' "));

        System.Data.DataTable item_balance = System.Web.HttpContext.Current.Session["item_balance"] as System.Data.DataTable;
        if (item_balance != null)
        {
            System.Data.DataRow[] dr = item_balance.Select(string.Format("item_id={0} and br_id={1}", item_id_, branch_id_));
            if (dr.Length > 0)
                item_balance_ = double.Parse(dr[0]["item_qty"].ToString()) / unit_val_;
        }

        return new string[] { item_price_.ToString(), item_balance_.ToString() };
    }

    [System.Web.Services.WebMethod]
    public static string[] ProcessRequest_item_id(string item_name_)
    {
        if (!user_rights(7)[0])
            return null;
        // Null and empty names both return null before any database access.
        if (item_name_ == null)
            return null;
        if (item_name_.Length == 0)
            return null;
        DB.fun db = mohaseb.ControlBase.define_db2();
        // Session["comp_id"] must be set before this call, because ToString is called on it
        // directly.
        return db.get_item_id(item_name_, System.Web.HttpContext.Current.Session["comp_id"].ToString());

    }
    [System.Web.Services.WebMethod]
    public static System.Collections.IEnumerable ProcessRequest_units(int item_id_)
    {
        if (!user_rights(7)[0])
            return null;
        return DataProvider.GetUnits(item_id_);
    }
}
