/*
 * Helpers used by templates: one builds an enum member line whose value comes from a hash of its
 * name, and the other maps data dictionary type names to the names of data reader methods.
 */
using Pegasus.Opera3SE.DataDictionaryHelper.Helpers;
using Pegasus.Opera3SE.DataDictionaryHelper.Models;
using Pegasus.Opera3SE.OperaComponentsGenerator.Constants;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Helpers
{
    static class TemplaterHelper
    {
        /// <summary>
        /// Example: "Customer" gives "Customer = " followed by the result of GetTextHashAsLong for
        /// "Customer", formatted as a number.
        /// </summary>
        public static string GetConstantEnumItem(string enumItemName)
        {
            return string.Format("{0} = {1}", enumItemName, enumItemName.GetTextHashAsLong());
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "date" or any unlisted type returns an empty
        /// string, which callers must be ready for.
        /// </summary>
        public static string GetDataReaderCellCastMethodName(string dataType)
        {
            switch (dataType)
            {
                case "Date":
                    return "GetDateTime";
                case "Integer":
                    return "GetInt32Safe";
                case "Logical":
                    return "GetBoolean";
                case "Text":
                case "Memo":
                case "Time":
                    return "GetStringSafe";
                case "Numeric":
                    return "GetDecimalSafe";
                case "Small integer":
                    return "GetInt16Safe";
                default:
                    return string.Empty;
            }
        }
    }
}
