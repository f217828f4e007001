/*
 * Compares data type names, using .NET rules when the language is exactly "c#" and plain string
 * equality otherwise. .NET names are normalised by lower-casing, stripping "system.", treating a
 * trailing "?" as nullable, and aliasing int16, int32 and boolean. Two .NET types match when their
 * base names agree and either the target is nullable or both have the same nullability.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;
using System;
using System.Linq;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Helpers
{
    public static class DataTypesHelper
    {
        /// <summary>
        /// Any language other than the exact, case-sensitive string "c#" is treated as SQL.
        /// </summary>
        public static string FromLanguageToDataType(this string languageSpecificDataType, string language)
        {
            if (language == "c#")
            {
                return languageSpecificDataType.FromDotNetTypeToDataType();
            }
            return languageSpecificDataType.FromSqlDataTypeToDataType();
        }

        public static bool DataTypesMatch(string fromDataType, string toDataType, string language)
        {
            if (language == "c#")
            {
                return DotNetDataTypesMatch(fromDataType, toDataType);
            }
            return SqlDataTypesMatch(fromDataType, toDataType);
        }

        public static bool DotNetDataTypesMatch(string fromDataType, string toDataType)
        {
            bool match = false;

            DotNetDataType fromBaseDotNetType = GetBaseDotNetDataType(fromDataType);
            DotNetDataType toBaseDotNetType = GetBaseDotNetDataType(toDataType);

            if (fromBaseDotNetType.DataTypeName == toBaseDotNetType.DataTypeName)
            {
                // A match occurs when both the from and to DataTypes are the same or the to is nullable

                match = (toBaseDotNetType.Nullable == true || fromBaseDotNetType.Nullable == toBaseDotNetType.Nullable);
            }

            return match;
        }

        public static bool SqlDataTypesMatch(string fromDataType, string toDataType)
        {
            // This is an ordinal, case-sensitive comparison, so "INT" and "int" do not match.
            return fromDataType == toDataType;
        }

        private static DotNetDataType GetBaseDotNetDataType(string fullDotNetDataType)
        {
            DotNetDataType dotNetDataType = new DotNetDataType();

            fullDotNetDataType = fullDotNetDataType.ToLower();

            if (fullDotNetDataType.StartsWith("system."))
            {
                // 7 is the length of "system.".
                fullDotNetDataType = fullDotNetDataType.Substring(7);
            }

            if (fullDotNetDataType.EndsWith("?"))
            {
                dotNetDataType.Nullable = true;
            }

            // Every "?" is removed, but Nullable is set only when the name ended with one.
            fullDotNetDataType = fullDotNetDataType.Replace("?", string.Empty);

            // Replace all different forms of the same DataType with a simple text DataType

            switch (fullDotNetDataType)
            {
                // Only these three names are aliased. Others such as "int64" and "long" stay
                // distinct and do not match each other.
                case "int16":
                    fullDotNetDataType = "short";
                    break;
                case "int32":
                    fullDotNetDataType = "int";
                    break;
                case "boolean":
                    fullDotNetDataType = "bool";
                    break;
            }

            dotNetDataType.DataTypeName = fullDotNetDataType;

            return dotNetDataType;
        }

        private class DotNetDataType
        {
            public string DataTypeName { get; set; }
            public bool Nullable { get; set; }
        }
    }
}
