// Written for this build: the helper's extension methods that its models and helpers call and no file of
// the first commit holds (text conversions, data type names, words, folders, adding to dictionaries).
// Only the members the callers use; the behaviour follows their names, comments and the DataTypes constants.
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods
{
    public static class DataDictionaryExtensionMethods
    {
        #region Text

        public static string EmptyIfNull(this string text)
        {
            return text ?? string.Empty;
        }

        /// <summary>
        /// The text as a whole number, or the default when it is not one.
        /// </summary>
        public static int ToInt(this string text, int defaultValue = 0)
        {
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number) ? number : defaultValue;
        }

        /// <summary>
        /// The text as a number, or the default when it is not one.
        /// </summary>
        public static decimal ToNumeric(this string text, decimal defaultValue = 0)
        {
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal number) ? number : defaultValue;
        }

        /// <summary>
        /// Only the letters and digits of the text.
        /// </summary>
        public static string ToAlphaNumeric(this string text)
        {
            return new string(text.EmptyIfNull().Where(char.IsLetterOrDigit).ToArray());
        }

        /// <summary>
        /// True when the word stands in the text on its own, not as part of a longer word.
        /// </summary>
        public static bool ContainsWholeWord(this string text, string word)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(word))
                return false;

            return Regex.IsMatch(text, @"(?<![A-Za-z0-9_])" + Regex.Escape(word) + @"(?![A-Za-z0-9_])");
        }

        /// <summary>
        /// The text before the first delimiter, or all of it when there is none.
        /// </summary>
        public static string BeforeDelimiter(this string text, string delimiter)
        {
            int position = text.EmptyIfNull().IndexOf(delimiter, StringComparison.Ordinal);
            return position < 0 ? text.EmptyIfNull() : text.Substring(0, position);
        }

        /// <summary>
        /// Adds the value after the delimiter; an empty text takes the value alone.
        /// </summary>
        public static string Append(this string text, string value, string delimiter)
        {
            return string.IsNullOrEmpty(text) ? value : text + delimiter + value;
        }

        public static string WithPrefix(this string text, string prefix)
        {
            return prefix + text;
        }

        /// <summary>
        /// Joins the values with the first of the usual delimiters that none of them contains.
        /// </summary>
        public static string JoinWithFirstDelimiter(this string[] values)
        {
            string[] delimiters = { "|", "~", "^", "¬" };
            string delimiter = delimiters.FirstOrDefault(d => !values.Any(v => v.EmptyIfNull().Contains(d))) ?? delimiters[0];
            return string.Join(delimiter, values);
        }

        /// <summary>
        /// English plural of a name: "Category" gives "Categories", "Batch" gives "Batches", "Item" gives "Items".
        /// </summary>
        public static string Plural(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return text.EmptyIfNull();

            string lower = text.ToLowerInvariant();
            if (lower.EndsWith("y") && lower.Length > 1 && "aeiou".IndexOf(lower[lower.Length - 2]) < 0)
                return text.Substring(0, text.Length - 1) + "ies";
            if (lower.EndsWith("s") || lower.EndsWith("x") || lower.EndsWith("z") || lower.EndsWith("ch") || lower.EndsWith("sh"))
                return text + "es";
            return text + "s";
        }

        /// <summary>
        /// English singular of a name: "Categories" gives "Category", "Batches" gives "Batch", "Items" gives "Item".
        /// </summary>
        public static string Singular(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return text.EmptyIfNull();

            string lower = text.ToLowerInvariant();
            if (lower.EndsWith("ies") && lower.Length > 3)
                return text.Substring(0, text.Length - 3) + "y";
            if (lower.EndsWith("sses") || lower.EndsWith("xes") || lower.EndsWith("zes") || lower.EndsWith("ches") || lower.EndsWith("shes"))
                return text.Substring(0, text.Length - 2);
            if (lower.EndsWith("s") && !lower.EndsWith("ss") && lower.Length > 1)
                return text.Substring(0, text.Length - 1);
            return text;
        }

        #endregion

        #region Data types

        /// <summary>
        /// The .NET type name for a dictionary data type; value types take "?" when nullable.
        /// </summary>
        public static string FromDataTypeToDotNetType(this string dataType, bool nullable = false)
        {
            string suffix = nullable ? "?" : string.Empty;
            switch (dataType)
            {
                case DataTypes.Text:
                case DataTypes.Memo:
                case DataTypes.Time:
                    return "string";
                case DataTypes.Date:
                    return "DateTime" + suffix;
                case DataTypes.Logical:
                    return "bool" + suffix;
                case DataTypes.Numeric:
                    return "decimal" + suffix;
                case DataTypes.Integer:
                    return "int" + suffix;
                case DataTypes.SmallInteger:
                    return "short" + suffix;
                default:
                    return "object";
            }
        }

        /// <summary>
        /// The dictionary data type of a .NET type name ("System.Int32?", "int", "string" and so on).
        /// </summary>
        public static string FromDotNetTypeToDataType(this string dotNetType)
        {
            string name = dotNetType.EmptyIfNull().Trim().ToLowerInvariant().Replace("?", string.Empty);
            if (name.StartsWith("system."))
                name = name.Substring(7);

            switch (name)
            {
                case "string":
                case "char":
                    return DataTypes.Text;
                case "datetime":
                    return DataTypes.Date;
                case "bool":
                case "boolean":
                    return DataTypes.Logical;
                case "decimal":
                case "double":
                case "single":
                case "float":
                    return DataTypes.Numeric;
                case "int":
                case "int32":
                case "long":
                case "int64":
                    return DataTypes.Integer;
                case "short":
                case "int16":
                case "byte":
                    return DataTypes.SmallInteger;
                case "timespan":
                    return DataTypes.Time;
                default:
                    return DataTypes.Unknown;
            }
        }

        /// <summary>
        /// The SQL Server type for a dictionary data type, sized to the dictionary's maximum lengths.
        /// </summary>
        public static string FromDataTypeToSqlDataType(this string dataType)
        {
            switch (dataType)
            {
                case DataTypes.Text:
                    return "varchar(" + DataTypes.GetMaximumLength(DataTypes.Text) + ")";
                case DataTypes.Memo:
                    return "varchar(max)";
                case DataTypes.Date:
                    return "datetime";
                case DataTypes.Logical:
                    return "bit";
                case DataTypes.Numeric:
                    return "decimal(" + DataTypes.GetMaximumLength(DataTypes.Numeric) + ",12)";
                case DataTypes.Integer:
                    return "int";
                case DataTypes.SmallInteger:
                    return "smallint";
                case DataTypes.Time:
                    return "varchar(" + DataTypes.GetMaximumLength(DataTypes.Time) + ")";
                default:
                    return "sql_variant";
            }
        }

        /// <summary>
        /// The dictionary data type of a SQL Server type name, with or without its size.
        /// </summary>
        public static string FromSqlDataTypeToDataType(this string sqlType)
        {
            string name = sqlType.EmptyIfNull().Trim().ToLowerInvariant().Replace(" ", string.Empty);
            if (name.EndsWith("(max)") || name == "text" || name == "ntext")
                return DataTypes.Memo;

            switch (name.BeforeDelimiter("("))
            {
                case "char":
                case "nchar":
                case "varchar":
                case "nvarchar":
                    return DataTypes.Text;
                case "date":
                case "datetime":
                case "datetime2":
                case "smalldatetime":
                    return DataTypes.Date;
                case "bit":
                    return DataTypes.Logical;
                case "decimal":
                case "numeric":
                case "money":
                case "float":
                case "real":
                    return DataTypes.Numeric;
                case "int":
                case "bigint":
                    return DataTypes.Integer;
                case "smallint":
                case "tinyint":
                    return DataTypes.SmallInteger;
                case "time":
                    return DataTypes.Time;
                default:
                    return DataTypes.Unknown;
            }
        }

        public static bool TryParseTo(this string text, string dataType, bool convertSpecialValues = false)
        {
            string message = string.Empty;
            return text.TryParseTo(dataType, 0, 0, ref message, convertSpecialValues);
        }

        /// <summary>
        /// True when the text is a value of the data type (within the length and decimals when they are
        /// given); an empty text always is. With convertSpecialValues the special values "&lt;&lt;Empty&gt;&gt;",
        /// "&lt;&lt;True&gt;&gt;" and "&lt;&lt;False&gt;&gt;" stand for their values. The reason for a failure goes in message.
        /// </summary>
        public static bool TryParseTo(this string text, string dataType, int length, int decimals, ref string message, bool convertSpecialValues = false)
        {
            if (convertSpecialValues)
            {
                if (text == ElementCommonValues.Empty) text = string.Empty;
                else if (text == ElementCommonValues.LogicalTrue) text = "true";
                else if (text == ElementCommonValues.LogicalFalse) text = "false";
            }

            if (string.IsNullOrEmpty(text))
                return true;

            switch (dataType)
            {
                case DataTypes.Text:
                    if (length > 0 && text.Length > length)
                    {
                        message = $"Value '{text}' is longer than {length} characters";
                        return false;
                    }
                    return true;
                case DataTypes.Memo:
                    return true;
                case DataTypes.Date:
                    if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out _)
                        || DateTime.TryParseExact(text, new[] { "dd/MM/yyyy", "dd/MM/yyyy HH:mm", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                        return true;
                    message = $"Value '{text}' is not a date";
                    return false;
                case DataTypes.Logical:
                    if (bool.TryParse(text, out _) || text == "1" || text == "0")
                        return true;
                    message = $"Value '{text}' is not a logical value";
                    return false;
                case DataTypes.Numeric:
                    if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal number))
                    {
                        message = $"Value '{text}' is not a number";
                        return false;
                    }
                    string[] parts = Math.Abs(number).ToString(CultureInfo.InvariantCulture).Split('.');
                    int decimalDigits = parts.Length > 1 ? parts[1].TrimEnd('0').Length : 0;
                    if (length > 0 && (decimalDigits > decimals || parts[0].TrimStart('0').Length > length - decimals - (decimals > 0 ? 1 : 0)))
                    {
                        message = $"Value '{text}' does not fit {length} digits with {decimals} decimals";
                        return false;
                    }
                    return true;
                case DataTypes.Integer:
                    if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out _))
                        return true;
                    message = $"Value '{text}' is not an integer";
                    return false;
                case DataTypes.SmallInteger:
                    if (short.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out _))
                        return true;
                    message = $"Value '{text}' is not a small integer";
                    return false;
                case DataTypes.Time:
                    if (TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out _))
                        return true;
                    message = $"Value '{text}' is not a time";
                    return false;
                default:
                    return true;
            }
        }

        #endregion

        #region Folders

        /// <summary>
        /// Removes every file and subfolder, keeping the folder itself. A failure is reported in
        /// errorMessage and gives false.
        /// </summary>
        public static bool DeleteContents(this DirectoryInfo directory, ref string errorMessage)
        {
            try
            {
                if (!directory.Exists)
                    return true;

                foreach (FileInfo file in directory.GetFiles())
                {
                    file.Attributes = FileAttributes.Normal;
                    file.Delete();
                }

                foreach (DirectoryInfo subDirectory in directory.GetDirectories())
                {
                    subDirectory.Delete(true);
                }

                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Copies the files matching the pattern (and, when recursive, the subfolders) from source into
        /// this folder. Existing files are kept unless overwriteIfExists. A failure is reported in
        /// errorMessage and gives false.
        /// </summary>
        public static bool CopyContentsFrom(this DirectoryInfo destination, string source, bool recursive, ref string errorMessage, string searchPattern = "*.*", bool overwriteIfExists = false)
        {
            try
            {
                if (!destination.Exists)
                    destination.Create();

                var sourceInfo = new DirectoryInfo(source);
                foreach (FileInfo file in sourceInfo.GetFiles(searchPattern))
                {
                    string target = Path.Combine(destination.FullName, file.Name);
                    if (overwriteIfExists || !File.Exists(target))
                        file.CopyTo(target, overwriteIfExists);
                }

                if (recursive)
                {
                    foreach (DirectoryInfo subDirectory in sourceInfo.GetDirectories())
                    {
                        var subDestination = new DirectoryInfo(Path.Combine(destination.FullName, subDirectory.Name));
                        if (!subDestination.CopyContentsFrom(subDirectory.FullName, true, ref errorMessage, searchPattern, overwriteIfExists))
                            return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        #endregion

        #region Collections

        /// <summary>
        /// Adds the entry, or for a key already there keeps or overwrites it as the option says.
        /// </summary>
        public static void Add<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value, DictionaryAddOptions options)
        {
            if (!dictionary.ContainsKey(key))
                dictionary.Add(key, value);
            else if (options == DictionaryAddOptions.OverwriteIfItemExists)
                dictionary[key] = value;
        }

        #endregion
    }
}
