// Written for this build: the extension methods the component generator (022) calls on dictionary values
// and no file of the first commit holds: literals, field lists, conditions and substrings in SQL Server,
// FoxPro and C# form, doc comments, and adding a folder to a zip. Only the members the callers use; the
// forms follow their callers and the health checker sources (e.g. child.[f] = parent.[g], IsNull(x)).
using Pegasus.Opera3SE.DataDictionaryHelper.Constants;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;

namespace Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods
{
    public static class StringExtensionMethods
    {
        /// <summary>
        /// The first letter upper case and the rest lower case: "aalog" gives "Aalog".
        /// </summary>
        public static string ToSentenceCase(string text)
        {
            text = text.EmptyIfNull();
            return text.Length == 0 ? text : char.ToUpperInvariant(text[0]) + text.Substring(1).ToLowerInvariant();
        }
    }

    public static class CodeGenerationExtensionMethods
    {
        #region Special values

        /// <summary>
        /// An element's value as it is written out: its special values turned into what they stand for.
        /// </summary>
        public static string ToElementOutputValue(this string text)
        {
            return ConvertSpecialValue(text, true);
        }

        /// <summary>
        /// With convertSpecialValues "&lt;&lt;Empty&gt;&gt;", "&lt;&lt;True&gt;&gt;" and "&lt;&lt;False&gt;&gt;" stand for their values.
        /// </summary>
        private static string ConvertSpecialValue(string text, bool convertSpecialValues)
        {
            text = text.EmptyIfNull();
            if (!convertSpecialValues)
                return text;
            switch (text)
            {
                case ElementCommonValues.Empty: return string.Empty;
                case ElementCommonValues.LogicalTrue: return "true";
                case ElementCommonValues.LogicalFalse: return "false";
                default: return text;
            }
        }

        private static bool IsTrue(string text)
        {
            switch (text.Trim().ToLowerInvariant())
            {
                case "true": case "yes": case "y": case "1": case ".t.": return true;
                default: return false;
            }
        }

        private static bool TryGetDate(string text, out DateTime date)
        {
            return DateTime.TryParseExact(text, DateFormats.GetAllMetadataFormats(), CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        private static string Number(string text)
        {
            return decimal.TryParse(text.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out decimal value)
                ? value.ToString(CultureInfo.InvariantCulture) : "0";
        }

        #endregion

        #region C#

        /// <summary>
        /// The value as a C# literal of the data type's .NET type: "abc" gives "\"abc\"", Numeric 1.5 gives
        /// "1.5m", Logical gives true/false, a date new DateTime(y, m, d). An empty value gives the type's
        /// empty value, or null when forceIncludeNullInType is set.
        /// </summary>
        public static string ToDotNetLiteralValue(this string text, string dataType = DataTypes.Text, bool forceIncludeNullInType = false, bool convertSpecialValues = false)
        {
            text = ConvertSpecialValue(text, convertSpecialValues);
            bool isText = dataType == DataTypes.Text || dataType == DataTypes.Memo || dataType == DataTypes.Time;
            if (text.Length == 0 && forceIncludeNullInType && !isText)
                return "null";

            switch (dataType)
            {
                case DataTypes.Numeric:
                    return Number(text) + "m";
                case DataTypes.Integer:
                case DataTypes.SmallInteger:
                    return Number(text).Split('.')[0];
                case DataTypes.Logical:
                    return IsTrue(text) ? "true" : "false";
                case DataTypes.Date:
                    return TryGetDate(text, out DateTime date) ? $"new DateTime({date.Year}, {date.Month}, {date.Day})" : "new DateTime(1, 1, 1)";
                default:
                    return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t") + "\"";
            }
        }

        /// <summary>
        /// The C# literal a property of the data type starts with: null when nullable, else the type's
        /// empty value.
        /// </summary>
        public static string ToDotNetDefaultValue(this string dataType, bool isNullable)
        {
            return string.Empty.ToDotNetLiteralValue(dataType, isNullable);
        }

        /// <summary>
        /// True when the text can name a C# member; otherwise reason says why.
        /// </summary>
        public static bool IsValidDotNetVariableName(this string text, ref string reason)
        {
            if (string.IsNullOrEmpty(text))
            {
                reason = "is empty";
                return false;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(text, "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                reason = $"'{text}' is not a valid name: it must start with a letter or underscore and hold only letters, digits and underscores";
                return false;
            }
            return true;
        }

        /// <summary>
        /// "orderNumber" style: the first letter lower case.
        /// </summary>
        public static string ToCamelCase(this string text)
        {
            text = text.EmptyIfNull();
            return text.Length == 0 ? text : char.ToLowerInvariant(text[0]) + text.Substring(1);
        }

        public static string WithSuffix(this string text, string suffix)
        {
            return text + suffix;
        }

        /// <summary>
        /// Adds the item, or for one already there keeps or replaces it as the option says.
        /// </summary>
        public static void Add<T>(this ICollection<T> collection, T item, CollectionAddOptions options)
        {
            if (options != CollectionAddOptions.None && collection.Contains(item))
            {
                if (options == CollectionAddOptions.IgnoreIfItemExists)
                    return;
                collection.Remove(item);
            }
            collection.Add(item);
        }

        /// <summary>
        /// The text for an XML doc comment: markup characters escaped and line breaks joined with spaces.
        /// </summary>
        public static string ToComment(this string text)
        {
            var lines = text.EmptyIfNull().Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim());
            return SecurityElement.Escape(string.Join(" ", lines));
        }

        #endregion

        #region SQL Server

        /// <summary>
        /// The value as a SQL Server literal: text quoted with quotes doubled, numbers as they are (0 when
        /// empty), Logical 1/0, dates 'yyyy-MM-dd HH:mm:ss'.
        /// </summary>
        public static string ToSqlLiteralValue(this string text, string dataType = DataTypes.Text, bool convertSpecialValues = false)
        {
            text = ConvertSpecialValue(text, convertSpecialValues);
            switch (dataType)
            {
                case DataTypes.Numeric:
                    return Number(text);
                case DataTypes.Integer:
                case DataTypes.SmallInteger:
                    return Number(text).Split('.')[0];
                case DataTypes.Logical:
                    return IsTrue(text) ? "1" : "0";
                case DataTypes.Date:
                    return TryGetDate(text, out DateTime date) ? "'" + date.ToString(DateFormats.SqlServerDate, CultureInfo.InvariantCulture) + "'" : "'1900-01-01 00:00:00'";
                default:
                    return "'" + text.Replace("'", "''") + "'";
            }
        }

        /// <summary>
        /// "sname" gives "[sname]".
        /// </summary>
        public static string ToSqlTableName(this string tableName)
        {
            return "[" + tableName.EmptyIfNull().Trim() + "]";
        }

        /// <summary>
        /// The field bracketed and, when a table or alias is given, prefixed with it: "sn_account" with
        /// "sname" gives "[sname].[sn_account]"; a placeholder alias such as &lt;&lt;alias&gt;&gt; is kept as it is.
        /// </summary>
        public static string ToSqlFieldName(this string fieldName, string tableAlias = "")
        {
            string field = "[" + fieldName.EmptyIfNull().Trim() + "]";
            if (string.IsNullOrEmpty(tableAlias))
                return field;
            string alias = tableAlias.StartsWith("<<") || tableAlias.StartsWith("[") ? tableAlias : "[" + tableAlias + "]";
            return alias + "." + field;
        }

        /// <summary>
        /// A pipe-separated field list as a SQL Server select list: "a|b" gives "[a], [b]".
        /// </summary>
        public static string ToSqlFieldList(this string fieldNames)
        {
            return string.Join(", ", fieldNames.EmptyIfNull().Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Select(f => f.ToSqlFieldName()));
        }

        /// <summary>
        /// Characters from the 1-based start; a length of 0 takes the rest of the text.
        /// </summary>
        public static string ToSqlSubstring(this string text, int startPosition, int length = 0)
        {
            return length > 0 ? $"SUBSTRING({text}, {startPosition}, {length})" : $"SUBSTRING({text}, {startPosition}, LEN({text}))";
        }

        /// <summary>
        /// CASE alias.[field] WHEN value THEN text ... ELSE default END, one WHEN per pair.
        /// </summary>
        public static string ToSqlCaseStatement(this KeyValuePair<string, string>[] valuesAndResults, string tableAlias, string fieldName, string defaultValue)
        {
            return $"CASE {fieldName.ToSqlFieldName(tableAlias)} " + string.Concat(valuesAndResults.Select(v => $"WHEN {v.Key} THEN {v.Value} ")) + $"ELSE {defaultValue} END";
        }

        public static string ToSqlEqualsCondition(this string fromExpression, string toExpression)
        {
            return $"{fromExpression} = {toExpression}";
        }

        public static string ToSqlNotEqualsCondition(this string fromExpression, string toExpression)
        {
            return $"{fromExpression} <> {toExpression}";
        }

        public static string ToSqlIsNull(this string expression)
        {
            return $"{expression} is null";
        }

        #endregion

        #region FoxPro

        /// <summary>
        /// The value as a FoxPro literal: text in double quotes (a text holding a double quote goes in
        /// square brackets), numbers as they are, Logical .T./.F., dates {^yyyy-MM-dd} or the empty date.
        /// </summary>
        public static string ToFoxproLiteralValue(this string text, string dataType, bool convertSpecialValues = false)
        {
            text = ConvertSpecialValue(text, convertSpecialValues);
            switch (dataType)
            {
                case DataTypes.Numeric:
                    return Number(text);
                case DataTypes.Integer:
                case DataTypes.SmallInteger:
                    return Number(text).Split('.')[0];
                case DataTypes.Logical:
                    return IsTrue(text) ? ".T." : ".F.";
                case DataTypes.Date:
                    return TryGetDate(text, out DateTime date) ? date.ToString(DateFormats.FoxproDate, CultureInfo.InvariantCulture) : Foxpro.EmptyDate;
                default:
                    return text.Contains("\"") ? "[" + text + "]" : "\"" + text + "\"";
            }
        }

        /// <summary>
        /// A pipe-separated field list as a FoxPro select list: "a|b" gives "a, b".
        /// </summary>
        public static string ToFoxproFieldList(this string fieldNames)
        {
            return string.Join(", ", fieldNames.EmptyIfNull().Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Select(f => f.Trim()));
        }

        public static string ToFoxproSubstring(this string text, int startPosition, int length = 0)
        {
            return length > 0 ? $"SUBSTR({text}, {startPosition}, {length})" : $"SUBSTR({text}, {startPosition})";
        }

        public static string ToFoxproEqualsCondition(this string fromExpression, string toExpression)
        {
            return $"{fromExpression} == {toExpression}";
        }

        public static string ToFoxproNotEqualsCondition(this string fromExpression, string toExpression)
        {
            return $"{fromExpression} != {toExpression}";
        }

        public static string ToFoxproIsNull(this string expression)
        {
            return $"IsNull({expression})";
        }

        /// <summary>
        /// A memo too long for an insert is filled after it: the last row of the table gets the text in
        /// pieces short enough for FoxPro literals ("Replace field With field + "...").
        /// </summary>
        public static string ToFoxproMemoReplaceStatement(this string text, string tableName, string fieldName)
        {
            const int pieceLength = 250;
            var pieces = Enumerable.Range(0, (text.Length + pieceLength - 1) / pieceLength)
                .Select(i => text.Substring(i * pieceLength, Math.Min(pieceLength, text.Length - i * pieceLength)).ToFoxproLiteralValue(DataTypes.Text));
            return $"Go Bottom In {tableName}\r\n" + string.Join("\r\n", pieces.Select(p => $"Replace {fieldName} With {fieldName} + {p} In {tableName}"));
        }

        #endregion

        #region SQL Server names

        /// <summary>
        /// The SQL Server role of a user role: "SalesProcessor" gives "opera_se_role_salesprocessor".
        /// </summary>
        public static string GetSqlServerRoleName(this DDUserRoleModel userRole)
        {
            return "opera_se_role_" + userRole[UserRoleElement.Name].Value.ToAlphaNumeric().ToLowerInvariant();
        }

        /// <summary>
        /// The SQL Server view of a data query: "XRL companies" gives "opera_se_view_xrlcompanies".
        /// </summary>
        public static string GetSqlServerViewName(this DDDataQueryModel dataQuery)
        {
            return "opera_se_view_" + dataQuery[DataQueryElement.Name].Value.ToAlphaNumeric().ToLowerInvariant();
        }

        #endregion

        #region Zip

        /// <summary>
        /// Adds the folder's files as entries under entryPrefix (subfolders too when recursive); an entry
        /// already there is replaced. A failure goes in errorMessage and gives false.
        /// </summary>
        public static bool CreateEntriesForFolder(this ZipArchive archive, string sourceFolder, string entryPrefix, bool recursive, ref string errorMessage)
        {
            try
            {
                foreach (string file in Directory.GetFiles(sourceFolder))
                {
                    string entryName = string.IsNullOrEmpty(entryPrefix) ? Path.GetFileName(file) : entryPrefix + "/" + Path.GetFileName(file);
                    if (archive.Mode == ZipArchiveMode.Update)
                        archive.Entries.Where(e => e.FullName == entryName).ToList().ForEach(e => e.Delete());
                    archive.CreateEntryFromFile(file, entryName);
                }
                if (recursive)
                {
                    foreach (string folder in Directory.GetDirectories(sourceFolder))
                    {
                        string prefix = string.IsNullOrEmpty(entryPrefix) ? Path.GetFileName(folder) : entryPrefix + "/" + Path.GetFileName(folder);
                        if (!archive.CreateEntriesForFolder(folder, prefix, true, ref errorMessage))
                            return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = $"Could not add '{sourceFolder}' to the zip file. Reason: {ex.Message}";
                return false;
            }
        }

        #endregion
    }
}
