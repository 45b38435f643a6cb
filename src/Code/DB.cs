using System;
using System.Data;
using Mono.Data.Sqlite;

namespace DB
{
    /// <summary>The site's queries on its SQLite database.</summary>
    public class fun
    {
        string conn_str;

        public fun(string conn_str)
        {
            this.conn_str = conn_str;
        }

        public DataTable get_table(string sql)
        {
            // Each call opens its own connection, which Fill opens and closes, and disposing it
            // releases the file.
            using (SqliteConnection conn = new SqliteConnection(conn_str))
            using (SqliteDataAdapter da = new SqliteDataAdapter(sql, conn))
            {
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
        }

        /// <summary>The first value of the query's first row, null when there is none.</summary>
        public string excute_query(string sql)
        {
            DataTable dt = get_table(sql);
            // A null first value gives null like a missing row, so callers can use one ?? default
            // for both.
            if (dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value)
                return null;
            return dt.Rows[0][0].ToString();
        }

        public static string text(string value)
        {
            // Doubling quotes keeps the value a single SQL literal, so O'Neil becomes 'O''Neil',
            // and null becomes ''.
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }

        public string[] get_item_id(string item_name, string comp_id)
        {
            // long.Parse throws on a comp_id that is not a number. The answer is null when no item
            // matches and several ids when the company has the name twice.
            DataTable dt = get_table("select id from items where name=" + text(item_name) + " and comp_id=" + long.Parse(comp_id));
            if (dt.Rows.Count == 0)
                return null;
            string[] ids = new string[dt.Rows.Count];
            for (int i = 0; i < ids.Length; i++)
                ids[i] = dt.Rows[i][0].ToString();
            return ids;
        }

        /// <summary>The item's cost per base unit.</summary>
        public double get_item_cost(string item_id)
        {
            // A missing item or a null cost gives 0.
            return double.Parse(excute_query("select cost from items where id=" + long.Parse(item_id)) ?? "0");
        }

        /// <summary>kind 1: the sale price, 2: the purchase price, in the unit and currency named;
        /// a return (is_back, b_tr_id not "0") takes the price that bill b_tr_id of type tr_type holds for the item.</summary>
        public double get_item_price(string item_id, string curr_name, int kind, bool is_back, string b_tr_id, int tr_type, string unit_name)
        {
            string price = null;
            // A b_tr_id of "0" means there is no bill to take the price from. A bill without the
            // item falls through to the list price below.
            if (is_back && b_tr_id != "0")
                price = excute_query("select price from bill_items where tr_id=" + long.Parse(b_tr_id) + " and tr_type=" + tr_type + " and item_id=" + long.Parse(item_id));
            if (price == null)
                price = excute_query("select " + (kind == 1 ? "sale_price" : "purchase_price") + " * a.u_val / coalesce((select rate from currencies where name=" + text(curr_name) + "), 1)"
                    + " from items i,unit_item a,units b where a.item_id=i.id and a.unit_id=b.id and i.id=" + long.Parse(item_id) + " and b.name=" + text(unit_name));
            return double.Parse(price ?? "0");
        }
    }
}
