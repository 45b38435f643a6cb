/*
 * Lists an item's unit names, smallest u_val first, from the database define_db2 picks; an item
 * with no units gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;

public class DataProvider
{
    /// <summary>The names of the item's units.</summary>
    public static System.Collections.IEnumerable GetUnits(int item_id)
    {
        DB.fun db = mohaseb.ControlBase.define_db2();
        List<string> units = new List<string>();
        // item_id is an int, so joining it into the SQL adds only digits.
        foreach (DataRow dr in db.get_table("select b.name from unit_item a,units b where a.unit_id=b.id and a.item_id=" + item_id + " order by a.u_val").Rows)
            units.Add(dr[0].ToString());
        return units;
    }
}
