/*
 * Collects a data reader's column names by ordinal into an array, keeping first-seen order and
 * dropping repeated names.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace OperaServiceHelpers.ExtensionMethods.DataReader
{
    internal static class DataReaderExtensionMethods
    {
        internal static string[] GetAllFieldNames(this IDataReader reader)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                names.Add(reader.GetName(i));
            }

            // Distinct keeps each name's first position, so a name shared by two columns appears
            // once.
            return names.Distinct().ToArray();
        }
    }
}
