// Stand-in for the DelegateDecompiler package (not served here): the Decompile extension methods.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace DelegateDecompiler
{
    public static class DecompileExtensions
    {
        public static LambdaExpression Decompile(this Delegate @delegate)
        {
            return MethodBodyDecompiler.Decompile(@delegate.Method);
        }

        public static LambdaExpression Decompile(this MethodInfo method)
        {
            return MethodBodyDecompiler.Decompile(method);
        }

        public static IQueryable<T> Decompile<T>(this IQueryable<T> self)
        {
            return new DecompiledQueryProvider(self.Provider).CreateQuery<T>(self.Expression);
        }
    }
}
