/*
 * Drives the running site over HTTP as a browser would. Each test makes its own client, signs in
 * by posting the login form, then checks status codes, Location headers, page HTML and the JSON
 * answers of page methods. A client keeps its session cookie, so everything it asks after signing
 * in runs as that user, while a fresh client is a stranger. The numbers asserted depend on the
 * seeded users admin and clerk and their company's items and stock.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

/// <summary>The site as a browser uses it, started by test.sh on its own port and database (tests/data.sql).</summary>
public class SiteTests
{
    /// <summary>
    /// The trailing slash makes BaseAddress end in a directory, so a relative path such as
    /// "Pages/users.aspx" is appended to it rather than replacing its last segment.
    /// </summary>
    static readonly string site = Environment.GetEnvironmentVariable("MOHASEB_URL") + "/";

    /// <summary>
    /// Screens a signed-out client must be sent to sign in from and that admin may open;
    /// "add_bill.aspx?t=2" keeps its query, since page() leaves names with a dot as they are.
    /// </summary>
    static readonly string[] guarded = {
        "account_tree2", "add_account_tree", "report_accounts", "report_customer_details", "add_doc", "excel_import", "report_docs",
        "add_daily", "print_daily", "report_opening", "add_move", "report_move", "add_adj", "add_inv_check", "report_inv", "items",
        "print_offer", "report_offer", "add_bill", "add_bill.aspx?t=2", "report_customer_details2", "report_trail_balance",
        "report_balance_sheet", "report_other_template", "Excel_Import_account", "users", "others" };

    static HttpClient browser()
    {
        // Redirects are not followed so the tests can read the 302 and its Location themselves;
        // the cookie container carries the session between requests of one client.
        return new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { BaseAddress = new Uri(site) };
    }

    static string page(string name)
    {
        // "users" becomes "Pages/users.aspx", while "add_bill.aspx?t=2" or
        // "add_bill.aspx/ProcessRequest_qty" only get the "Pages/" prefix.
        return "Pages/" + (name.Contains(".") ? name : name + ".aspx");
    }

    static async Task<HttpResponseMessage> sign_in(HttpClient client, string user, string password, string url = null)
    {
        // The form is fetched first because ASP.NET Web Forms only raise the button's click on a
        // postback that carries the page's __VIEWSTATE and __EVENTVALIDATION values.
        string form = await client.GetStringAsync("Account/Login.aspx");
        Dictionary<string, string> fields = new Dictionary<string, string> {
            { "ctl00$body$txt_user", user }, { "ctl00$body$txt_pass", password }, { "ctl00$body$btn_login", "Sign in" } };
        // The pattern expects the attributes in the order name, id, value; an empty value still
        // matches.
        foreach (Match m in Regex.Matches(form, "name=\"(__VIEWSTATE|__EVENTVALIDATION)\" id=\"\\w+\" value=\"([^\"]*)\""))
            fields[m.Groups[1].Value] = m.Groups[2].Value;
        // The url is escaped so it reaches the login page's query string intact.
        return await client.PostAsync("Account/Login.aspx" + (url == null ? "" : "?url=" + Uri.EscapeDataString(url)), new FormUrlEncodedContent(fields));
    }

    static async Task<string> call(HttpClient client, string method, string json)
    {
        // Page methods are posted a JSON body, and ASP.NET wraps what they return in {"d": ...},
        // which the tests compare as exact strings.
        HttpResponseMessage answer = await client.PostAsync(page(method), new StringContent(json, Encoding.UTF8, "application/json"));
        return await answer.Content.ReadAsStringAsync();
    }

    static async Task<HttpStatusCode> open(HttpClient client, string name)
    {
        return (await client.GetAsync(page(name))).StatusCode;
    }

    [Fact]
    public async Task sign_in_refuses_a_wrong_password_and_goes_back_to_the_page()
    {
        HttpClient client = browser();
        // A refused sign-in answers 200 with the form and its message instead of redirecting, and
        // the client stays signed out, so report_inv still redirects.
        HttpResponseMessage refused = await sign_in(client, "admin", "wrong");
        Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
        Assert.Contains("Wrong user name or password.", await refused.Content.ReadAsStringAsync());
        Assert.Equal(HttpStatusCode.Redirect, (await client.GetAsync(page("report_inv"))).StatusCode);

        // a url on another site is not followed
        Assert.Equal("/" + page("account_tree2"), (await sign_in(browser(), "admin", "admin", "http://example.com/x")).Headers.Location.ToString());
        // A url on this site is followed back exactly, here straight to the inventory screen.
        HttpResponseMessage signed = await sign_in(client, "admin", "admin", site + page("report_inv"));
        Assert.Equal(site + page("report_inv"), signed.Headers.Location.ToString());
        string screen = await client.GetStringAsync(page("report_inv"));
        Assert.Contains("Inventory report", screen);
        Assert.Contains("/Pages/add_bill.aspx?t=2", screen);
    }

    [Fact]
    public async Task guarded_screens_send_a_stranger_to_sign_in_and_open_for_the_seeded_user()
    {
        HttpClient stranger = browser();
        foreach (string name in guarded)
        {
            HttpResponseMessage answer = await stranger.GetAsync(page(name));
            Assert.Equal(HttpStatusCode.Redirect, answer.StatusCode);
            // The Location is unescaped before comparing, because the url query value carries the
            // full escaped address of the screen asked for.
            Assert.EndsWith("/Account/Login.aspx?url=" + site + page(name), Uri.UnescapeDataString(answer.Headers.Location.ToString()));
        }
        // These pages answer 200 without signing in.
        foreach (string name in new[] { "contact_us", "logs", "upgrade" })
            Assert.Equal(HttpStatusCode.OK, await open(stranger, name));

        HttpClient admin = browser();
        // The answer to signing in is not checked; the 200s that follow show it worked.
        await sign_in(admin, "admin", "admin");
        foreach (string name in guarded)
            Assert.Equal(HttpStatusCode.OK, await open(admin, name));
    }

    [Fact]
    public async Task each_screen_asks_for_its_own_right()
    {
        // the clerk may view 15 and 22 and add on 1, nothing else
        HttpClient clerk = browser();
        await sign_in(clerk, "clerk", "clerk");
        Assert.Equal(HttpStatusCode.OK, await open(clerk, "add_bill"));
        // add_bill with t=1 opens for the clerk like add_bill with no t, while t=2 asks for a
        // right the clerk lacks.
        Assert.Equal(HttpStatusCode.OK, await open(clerk, "add_bill.aspx?t=1"));
        Assert.Equal(HttpStatusCode.Redirect, await open(clerk, "add_bill.aspx?t=2"));
        Assert.Equal(HttpStatusCode.Redirect, await open(clerk, "users"));
        Assert.Equal(HttpStatusCode.OK, await open(clerk, "Excel_Import_account"));
        Assert.Equal(HttpStatusCode.Redirect, await open(clerk, "account_tree2"));
    }

    [Fact]
    public async Task items_are_found_by_name_in_the_users_company_only()
    {
        HttpClient client = browser();
        await sign_in(client, "admin", "admin");
        // Item 1 is pen; no match, including an empty name, answers null rather than an empty
        // array.
        Assert.Equal("{\"d\":[\"1\"]}", await call(client, "add_bill.aspx/ProcessRequest_item_id", "{\"item_name_\":\"pen\"}"));
        Assert.Equal("{\"d\":null}", await call(client, "add_adj.aspx/ProcessRequest_item_id", "{\"item_name_\":\"\"}"));
        Assert.Equal("{\"d\":null}", await call(client, "add_move.aspx/ProcessRequest_item_id", "{\"item_name_\":\"ink\"}"));
        // Units come smallest u_val first, so piece precedes box.
        Assert.Equal("{\"d\":[\"piece\",\"box\"]}", await call(client, "add_bill.aspx/ProcessRequest_units", "{\"item_id_\":1}"));
    }

    /// <summary>
    /// Builds the JSON for ProcessRequest_qty on item 1; is_back is a JSON boolean while the rest
    /// are strings, and b_tr_id has no trailing underscore.
    /// </summary>
    static string qty(string unit, string currency, string tr_type, bool is_back, string branch, string b_tr_id)
    {
        return "{\"item_id_\":\"1\",\"unit_name_\":\"" + unit + "\",\"curr_name_\":\"" + currency + "\",\"tr_type_\":\"" + tr_type
            + "\",\"is_back_\":" + (is_back ? "true" : "false") + ",\"branch_id_\":\"" + branch + "\",\"b_tr_id\":\"" + b_tr_id + "\"}";
    }

    [Fact]
    public async Task stock_screens_give_price_cost_and_balance_in_the_unit_at_the_branch()
    {
        HttpClient client = browser();
        await sign_in(client, "admin", "admin");
        // sale price 3 and purchase price 2.5 a piece, a box of 10, 4 to the USD; 40 pieces at branch 1, 5 at branch 2
        Assert.Equal("{\"d\":[\"7.5\",\"4\",\"6.25\"]}", await call(client, "add_bill.aspx/ProcessRequest_qty", qty("box", "USD", "1", false, "1", "0")));
        // Purchase bill (t=2) by the piece with no currency: purchase price 2.5 over rate 1, and
        // branch 2's 5 pieces.
        Assert.Equal("{\"d\":[\"2.5\",\"5\",\"2.5\"]}", await call(client, "add_bill.aspx/ProcessRequest_qty", qty("piece", "", "2", false, "2", "0")));
        // a return of sales bill 9 takes the price it holds
        Assert.Equal("{\"d\":[\"2.75\",\"4\",\"6.25\"]}", await call(client, "add_bill.aspx/ProcessRequest_qty", qty("box", "USD", "1", true, "1", "9")));
        // Adjustments answer two values; the 4 is branch 1's 40 pieces in boxes.
        Assert.Equal("{\"d\":[\"2\",\"4\"]}", await call(client, "add_adj.aspx/ProcessRequest_qty", qty("box", "", "0", false, "1", "0")));
        // The move screen at branch 3 answers zeros.
        Assert.Equal("{\"d\":[\"0\",\"0\"]}", await call(client, "add_move.aspx/ProcessRequest_qty", qty("box", "", "0", false, "3", "0")));

        // the page methods answer only a user who may view the screen: the clerk views bills, not adjustments
        HttpClient clerk = browser();
        await sign_in(clerk, "clerk", "clerk");
        Assert.Equal("{\"d\":[\"7.5\",\"4\",\"6.25\"]}", await call(clerk, "add_bill.aspx/ProcessRequest_qty", qty("box", "USD", "1", false, "1", "0")));
        // The clerk gets null from the adjustment screen and a fresh signed-out client gets null
        // from the bill screen.
        Assert.Equal("{\"d\":null}", await call(clerk, "add_adj.aspx/ProcessRequest_qty", qty("box", "", "0", false, "1", "0")));
        Assert.Equal("{\"d\":null}", await call(browser(), "add_bill.aspx/ProcessRequest_qty", qty("box", "USD", "1", false, "1", "0")));
    }

    [Fact]
    public async Task a_phone_gets_the_phone_layout()
    {
        HttpClient client = browser();
        await sign_in(client, "admin", "admin");
        foreach (string agent in new[] { "Mozilla/5.0 (iPhone; CPU iPhone OS 17_0 like Mac OS X) AppleWebKit/605.1.15 (KHTML, like Gecko) Version/17.0 Mobile/15E148 Safari/604.1",
            "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0.0.0 Safari/537.36" })
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, page("add_daily"));
            // The agent is set per request without validation, so the long browser string is sent
            // exactly as written.
            request.Headers.TryAddWithoutValidation("User-Agent", agent);
            string screen = await (await client.SendAsync(request)).Content.ReadAsStringAsync();
            // Only the iPhone agent's page carries a viewport meta tag.
            Assert.Equal(agent.Contains("iPhone"), screen.Contains("name=\"viewport\""));
        }
    }
}
