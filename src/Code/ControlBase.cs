using System;
using System.Configuration;

namespace mohaseb
{
    public class ControlBase
    {
        /// <summary>The site's database: web.config's connection string, or the file MOHASEB_DB names (the tests' own database).</summary>
        public static DB.fun define_db2()
        {
            // A set, non-empty MOHASEB_DB wins over web.config, and an empty value counts as
            // unset.
            string db_file = Environment.GetEnvironmentVariable("MOHASEB_DB");
            if (!string.IsNullOrEmpty(db_file))
                return new DB.fun("Data Source=" + db_file);
            return new DB.fun(ConfigurationManager.ConnectionStrings["mohaseb"].ConnectionString);
        }
    }
}
