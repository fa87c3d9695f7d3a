/*
 * Turns any sequence of objects into a DataTable by reflection. Columns come from T's public
 * instance properties, and each item gives one row.
 */
namespace PrintControl.Common.Expansion
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;

    /// <summary>
    /// 扩展方法
    /// </summary>
    public static class ListExpansion
    {
        /// <summary>
        /// A table with one column per public property of T and one row per item
        /// </summary>
        public static DataTable ToDataTable<T>(this IEnumerable<T> list)
        {
            // Properties are read from T, not from each item's runtime type, so members that only
            // a subclass adds are left out.
            PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            DataTable table = new DataTable(typeof(T).Name);
            foreach (PropertyInfo property in properties)
            {
                // A DataColumn cannot have a Nullable type, so int? becomes an int column.
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            }

            foreach (T item in list)
            {
                DataRow row = table.NewRow();
                foreach (PropertyInfo property in properties)
                {
                    // A null value is stored as DBNull.Value, which is how a DataRow marks an
                    // empty cell.
                    row[property.Name] = property.GetValue(item, null) ?? DBNull.Value;
                }

                table.Rows.Add(row);
            }

            return table;
        }
    }
}
