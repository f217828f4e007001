/*
 * Extension methods that describe the columns of an open IDataReader. One returns the names of all
 * columns. The other returns, for one named column, its ordinal, its .NET type name and a broad
 * GeneralDataTypes category. The category comes from matching the short .NET type name against the
 * three DotNetDataTypes constants.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Pegasus.Opera3SE.OperaMigrator.Helpers
{
    public static class DataReaderHelper
    {
        // Types
        private static class DotNetDataTypes
        {
            public const string String = "String";
            public const string DateTime = "DateTime";
            public const string Boolean = "Boolean";
        }

        internal class DataReaderFieldDetails
        {
            // Properties
            public string DataType { get; set; }
            public GeneralDataTypes GeneralDataType { get; set; }
            public int FieldOrdinal { get; set; }
        }

        // Methods
        internal static string[] GetAllFieldNames(this IDataReader reader)
        {
            var fieldNames = new List<string>();

            for (int i = 0; i < reader.FieldCount; i++)
            {
                fieldNames.Add(reader.GetName(i));
            }

            // Distinct drops repeated column names, so the array can be shorter than FieldCount
            // when a query returns two columns with the same name.
            return fieldNames.Distinct().ToArray();
        }

        internal static DataReaderFieldDetails GetFieldDetails(this IDataReader reader, string fieldName)
        {
            var details = new DataReaderFieldDetails();

            // The loop does not stop at a match, so with duplicate names the last matching column
            // is kept. When no column matches, FieldOrdinal stays 0 and DataType stays null.
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i) == fieldName)
                {
                    details.FieldOrdinal = i;
                    details.DataType = reader.GetFieldType(i).ToString();
                    details.GeneralDataType = DataReaderHelper.GetGeneralDataType(reader.GetFieldType(i).Name);
                }
            }

            return details;
        }

        private static GeneralDataTypes GetGeneralDataType(string typeName)
        {
            switch (typeName)
            {
                case DotNetDataTypes.String:
                    return GeneralDataTypes.Text;
                case DotNetDataTypes.Boolean:
                    return GeneralDataTypes.Boolean;
                case DotNetDataTypes.DateTime:
                    return GeneralDataTypes.DateTime;
                // Every other type name lands here, for example Int32 or Decimal, and also Guid or
                // Byte[].
                default:
                    return GeneralDataTypes.Numeric;
            }
        }
    }
}
