/*
 * Routes each SQL-fragment builder to either the Foxpro or the SQL set of extension methods from
 * the data dictionary helper, choosing by the databaseVariant string passed on every call. Each
 * method compares that string to "Foxpro" with ordinal, case-sensitive equality, so any other
 * value, including null or "foxpro", takes the SQL branch. No state is kept between calls.
 */
using System;
using Pegasus.Opera3SE.DataDictionaryHelper.ExtensionMethods;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.ExtensionMethods
{
    public static class DbmsTranslationExtensionMethods
    {
        public static string ToDbmsSqlFieldList(this string fieldNames, string databaseVariant)
        {
            if (databaseVariant == "Foxpro")
            {
                return fieldNames.ToFoxproFieldList();
            }
            else
            {
                return fieldNames.ToSqlFieldList();
            }
        }

        /// <summary>
        /// The optional length of 0 is passed unchanged to both builders, which decide what zero
        /// means.
        /// </summary>
        public static string ToDbmsSubstring(this string text, string databaseVariant, int startPosition, int length = 0)
        {
            if (databaseVariant == "Foxpro")
            {
                return text.ToFoxproSubstring(startPosition, length);
            }
            else
            {
                return text.ToSqlSubstring(startPosition, length);
            }
        }

        public static string ToDbmsLiteralValue(this string text, string databaseVariant, string dataType, bool convertSpecialValues = false)
        {
            if (databaseVariant == "Foxpro")
            {
                // Only the Foxpro literal has its double quotes escaped: each " becomes \", so a
                // built result of "abc" comes back as \"abc\", while the SQL literal is returned
                // exactly as built.
                return text.ToFoxproLiteralValue(dataType, convertSpecialValues).Replace("\"", "\\\"");
            }
            else
            {
                return text.ToSqlLiteralValue(dataType, convertSpecialValues);
            }
        }

        public static string ToDbmsEqualsCondition(this string fromExpression, string databaseVariant, string toExpression)
        {
            if (databaseVariant == "Foxpro")
            {
                return fromExpression.ToFoxproEqualsCondition(toExpression);
            }
            else
            {
                return fromExpression.ToSqlEqualsCondition(toExpression);
            }
        }

        public static string ToDbmsNotEqualsCondition(this string fromExpression, string databaseVariant, string toExpression)
        {
            if (databaseVariant == "Foxpro")
            {
                return fromExpression.ToFoxproNotEqualsCondition(toExpression);
            }
            else
            {
                return fromExpression.ToSqlNotEqualsCondition(toExpression);
            }
        }

        /// <summary>
        /// variableName goes straight to the chosen builder, with no check here for null or empty
        /// text.
        /// </summary>
        public static string ToDbmsIsNull(this string variableName, string databaseVariant)
        {
            if (databaseVariant == "Foxpro")
            {
                return variableName.ToFoxproIsNull();
            }
            else
            {
                return variableName.ToSqlIsNull();
            }
        }
    }
}
