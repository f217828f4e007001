/*
 * Small extension helpers: a null-to-empty string guard, and three IncludeCalculatedValues
 * overloads. The overloads hand a delegate, a method or a query to the imported library's
 * extension, which rebuilds member bodies as expression trees so LINQ providers can translate
 * calculated values.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Core
{
    public static class CoreExtensionMethods
    {
        /// <summary>
        /// Returns the same instance when it is not null, so callers can use string methods without
        /// a null check.
        /// </summary>
        internal static string EmptyIfNull(this string text)
        {
            if (text == null)
                return string.Empty;
            else
                return text;
        }

        public static LambdaExpression IncludeCalculatedValues(this Delegate @delegate)
        {
            return @delegate.Decompile();
        }

        public static LambdaExpression IncludeCalculatedValues(this MethodInfo method)
        {
            return method.Decompile();
        }

        /// <summary>
        /// Only members the imported library can expand are rewritten; the rest of the query is
        /// passed through.
        /// </summary>
        public static IQueryable<T> IncludeCalculatedValues<T>(this IQueryable<T> self)
        {
            return self.Decompile();
        }
    

    }
}
