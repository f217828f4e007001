/*
 * Turns a list into a DataTable. Each property of T that carries a ColumnAttribute becomes a
 * column named by that attribute, and each item becomes a row. The chosen property indexes are
 * kept so that every row's values are read in the order the columns were added. An empty list
 * gives the columns and no rows.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.OperaDips.DipExtensions
{
    static class ListToDataTableExtension
    {
        public static DataTable ToDataTable<T>(this IList<T> data)
        {
            PropertyDescriptorCollection props =
                TypeDescriptor.GetProperties(typeof(T));

            DataTable dataTable = new DataTable();
            List<int> dataTableProperties = new List<int>();

            for (int i = 0; i < props.Count; i++)
            {
                PropertyDescriptor propertyDescriptor = props[i];

                ColumnAttribute columnAttribute = propertyDescriptor.Attributes.OfType<ColumnAttribute>().FirstOrDefault();
                string COLUMN_NAME = string.Empty;

                if (columnAttribute != null)
                {
                    COLUMN_NAME = columnAttribute.Name;

                    // DataColumn does not accept Nullable<T> as its type. A DateTime? property,
                    // whose type Name is Nullable`1 and whose FullName holds System.DateTime,
                    // becomes a DateTime column, and any other nullable, such as int?, becomes a
                    // string column.
                    if (propertyDescriptor.PropertyType.Name.Contains("Nullable") && propertyDescriptor.PropertyType.FullName.Contains("DateTime"))
                    {
                        dataTable.Columns.Add(COLUMN_NAME, typeof(System.DateTime));
                    }
                    else if (propertyDescriptor.PropertyType.Name.Contains("Nullable"))
                    {
                        dataTable.Columns.Add(COLUMN_NAME, typeof(string));
                    }
                    else
                    {
                        dataTable.Columns.Add(COLUMN_NAME, propertyDescriptor.PropertyType);
                    }

                    // Two properties whose attributes give the same Name make Columns.Add throw
                    // DuplicateNameException.
                    dataTableProperties.Add(i);
                }
            }

            foreach (T item in data)
            {
                object[] values = new object[dataTableProperties.Count];
                int count = 0;

                foreach (int i in dataTableProperties)
                {
                    values[count] = props[i].GetValue(item);
                    count += 1;
                }

                dataTable.Rows.Add(values);
            }
            return dataTable;
        }
    }
}
