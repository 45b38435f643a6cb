using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Account_Login : Page
{
    protected Label lbl_msg;
    protected TextBox txt_user;
    protected TextBox txt_pass;

    protected void btn_login_Click(object sender, EventArgs e)
    {
        DB.fun db = mohaseb.ControlBase.define_db2();
        DataTable user = db.get_table("select id,comp_id from users where user_name=" + DB.fun.text(txt_user.Text) + " and password=" + DB.fun.text(txt_pass.Text));
        if (user.Rows.Count == 0)
        {
            lbl_msg.Text = "Wrong user name or password.";
            return;
        }
        Session["user_id"] = user.Rows[0]["id"].ToString();
        Session["comp_id"] = user.Rows[0]["comp_id"].ToString();
        // the company's stock per branch in each item's base unit, read by the stock screens' ProcessRequest_qty
        Session["item_balance"] = db.get_table("select s.item_id as item_name,s.br_id,s.qty as item_qty from stock s,items i where s.item_id=i.id and i.comp_id=" + Session["comp_id"]);
        Response.Redirect(Request.QueryString["url"] ?? "~/Pages/account_tree2.aspx");
    }
}
