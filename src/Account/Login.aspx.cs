using System;
using System.Data;
using System.Security.Cryptography;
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
        // The user name reaches SQL only through DB.fun.text, so a quote in it stays inside one
        // string literal.
        DataTable user = db.get_table("select id,comp_id,password from users where user_name=" + DB.fun.text(txt_user.Text));
        // An unknown user gets the same message as a wrong password, and password_matches is never
        // reached with an empty table.
        if (user.Rows.Count == 0 || !password_matches(txt_pass.Text, user.Rows[0]["password"].ToString()))
        {
            lbl_msg.Text = "Wrong user name or password.";
            return;
        }
        // PageBase.user_rights reads user_id from the session, and without it every screen
        // refuses.
        Session["user_id"] = user.Rows[0]["id"].ToString();
        Session["comp_id"] = user.Rows[0]["comp_id"].ToString();
        // the company's stock per branch in each item's base unit, read by the stock screens' ProcessRequest_qty
        Session["item_balance"] = db.get_table("select s.item_id,s.br_id,s.qty as item_qty from stock s,items i where s.item_id=i.id and i.comp_id=" + Session["comp_id"]);
        Uri url;
        // back to the page asked for only when it is on this site
        if (Uri.TryCreate(Request.Url, Request.QueryString["url"], out url) && url.Authority == Request.Url.Authority)
            Response.Redirect(url.AbsoluteUri);
        else
            Response.Redirect("~/Pages/account_tree2.aspx");
    }

    /// <summary>users.password holds base64 salt:hash, the hash being 32 bytes of PBKDF2-SHA256 (10000 rounds) of the password.</summary>
    static bool password_matches(string password, string stored)
    {
        // A stored value without exactly one colon counts as a mismatch.
        string[] salt_hash = stored.Split(':');
        if (salt_hash.Length != 2)
            return false;
        // Both sides are base64 of 32 bytes, which is 44 characters.
        using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, Convert.FromBase64String(salt_hash[0]), 10000, HashAlgorithmName.SHA256))
            return Convert.ToBase64String(pbkdf2.GetBytes(32)) == salt_hash[1];
    }
}
