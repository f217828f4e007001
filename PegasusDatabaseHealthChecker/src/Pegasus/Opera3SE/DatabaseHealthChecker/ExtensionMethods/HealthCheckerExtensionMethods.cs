// Written for this build: the reader, value and field-list helpers the checkers call; each does
// what its callers expect of it and no more.
using System;
using System.Data;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods
{
    internal static class HealthCheckerExtensionMethods
    {
        /// <summary>
        /// The column's value as a decimal; a null, or a value that cannot be read or converted
        /// (the checks report those separately), gives 0.
        /// </summary>
        public static decimal GetDecimalSafe(this IDataRecord reader, int index)
        {
            return ReadSafe(reader, index, Convert.ToDecimal, 0m);
        }

        /// <summary>
        /// The column's text without its trailing padding; a null gives an empty string.
        /// </summary>
        public static string GetStringSafe(this IDataRecord reader, int index)
        {
            return reader.IsDBNull(index) ? string.Empty : Convert.ToString(reader.GetValue(index)).TrimEnd();
        }

        public static short GetInt16Safe(this IDataRecord reader, int index)
        {
            return ReadSafe(reader, index, Convert.ToInt16, (short)0);
        }

        public static int GetInt32Safe(this IDataRecord reader, int index)
        {
            return ReadSafe(reader, index, Convert.ToInt32, 0);
        }

        private static T ReadSafe<T>(IDataRecord reader, int index, Func<object, T> convert, T emptyValue)
        {
            try
            {
                return reader.IsDBNull(index) ? emptyValue : convert(reader.GetValue(index));
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is InvalidCastException || ex is FormatException || ex is OverflowException)
            {
                return emptyValue;
            }
        }

        /// <summary>
        /// True when the column holds a value below the given one; a null is never less.
        /// </summary>
        public static bool FieldValueIsLess<T>(this IDataRecord reader, int index, T value) where T : IComparable
        {
            return !reader.IsDBNull(index) && CompareFieldValue(reader, index, value) < 0;
        }

        /// <summary>
        /// True when the column holds a value above the given one; a null is never greater.
        /// </summary>
        public static bool FieldValueIsGreater<T>(this IDataRecord reader, int index, T value) where T : IComparable
        {
            return !reader.IsDBNull(index) && CompareFieldValue(reader, index, value) > 0;
        }

        private static int CompareFieldValue<T>(IDataRecord reader, int index, T value) where T : IComparable
        {
            object fieldValue = reader.GetValue(index);
            try
            {
                return -value.CompareTo((T)Convert.ChangeType(fieldValue, typeof(T)));
            }
            catch (OverflowException)
            {
                // A value too large for T is compared as a double.
                return Convert.ToDouble(fieldValue).CompareTo(Convert.ToDouble(value));
            }
        }

        /// <summary>
        /// The values of the '|' separated fields of the current row, joined by '|'.
        /// </summary>
        public static string GetExpression(this IDataRecord reader, string fields)
        {
            return string.Join("|", fields.Split('|').Select(f => reader[f.Trim()].ToKeyDisplayText()));
        }

        /// <summary>
        /// A key value as it is shown in a message: trimmed, and empty for a null.
        /// </summary>
        public static string ToKeyDisplayText(this object value)
        {
            return value == null || value == DBNull.Value ? string.Empty : value.ToString().Trim();
        }

        public static decimal ToDecimal(this object value)
        {
            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// The position of a field in a field list, ignoring case; -1 when it is not there.
        /// </summary>
        public static int GetArrayIndex(this string[] fields, string field)
        {
            return Array.FindIndex(fields, f => string.Equals(f, field, StringComparison.OrdinalIgnoreCase));
        }

        public static bool ContainsField(this IDataRecord reader, string field)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (string.Equals(reader.GetName(i), field, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
