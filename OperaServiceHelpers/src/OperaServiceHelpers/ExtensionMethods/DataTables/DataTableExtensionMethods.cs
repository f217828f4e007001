/*
 * Lists a DataTable's column names in column order as an array, where Distinct drops repeated
 * names and keeps the first position of each.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace OperaServiceHelpers.ExtensionMethods.DataTables
{
    internal static class DataTableExtensionMethods
    {
        internal static string[] GetAllFieldNames(this DataTable table)
        {
            List<string> names = new List<string>();
            foreach (DataColumn item in table.Columns)
            { 
                names.Add(item.ColumnName);
            }

            return names.Distinct().ToArray();
        }
    }
}
