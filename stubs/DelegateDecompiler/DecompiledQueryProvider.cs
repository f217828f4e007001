// Stand-in for the DelegateDecompiler package (not served here): the query wrapper behind
// IQueryable.Decompile(). Before a query runs, every member marked [Computed] whose body the
// MethodBodyDecompiler can read is replaced by that body, so the query provider sees plain
// expressions it can translate; a member whose body cannot be read is left as it is.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace DelegateDecompiler
{
    internal sealed class DecompiledQueryProvider : IQueryProvider
    {
        private readonly IQueryProvider inner;

        public DecompiledQueryProvider(IQueryProvider inner)
        {
            this.inner = inner;
        }

        public IQueryable CreateQuery(Expression expression)
        {
            var elementType = expression.Type.GetInterfaces().Concat(new[] { expression.Type })
                .First(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IQueryable<>)).GetGenericArguments()[0];
            return (IQueryable)Activator.CreateInstance(typeof(DecompiledQueryable<>).MakeGenericType(elementType), this, inner.CreateQuery(expression));
        }

        public IQueryable<TElement> CreateQuery<TElement>(Expression expression)
        {
            return new DecompiledQueryable<TElement>(this, inner.CreateQuery<TElement>(expression));
        }

        public object Execute(Expression expression)
        {
            return inner.Execute(ComputedInliner.Inline(expression));
        }

        public TResult Execute<TResult>(Expression expression)
        {
            return inner.Execute<TResult>(ComputedInliner.Inline(expression));
        }

        internal IEnumerator<T> Enumerate<T>(Expression expression)
        {
            return inner.CreateQuery<T>(ComputedInliner.Inline(expression)).GetEnumerator();
        }
    }

    internal sealed class DecompiledQueryable<T> : IOrderedQueryable<T>
    {
        private readonly DecompiledQueryProvider provider;
        private readonly IQueryable<T> inner;

        public DecompiledQueryable(DecompiledQueryProvider provider, IQueryable<T> inner)
        {
            this.provider = provider;
            this.inner = inner;
        }

        public Type ElementType => typeof(T);
        public Expression Expression => inner.Expression;
        public IQueryProvider Provider => provider;
        public IEnumerator<T> GetEnumerator() => provider.Enumerate<T>(inner.Expression);
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public override string ToString() => inner.ToString();
    }

    /// <summary>Replaces uses of [Computed] properties and methods by their decompiled bodies.</summary>
    internal sealed class ComputedInliner : ExpressionVisitor
    {
        public static Expression Inline(Expression expression)
        {
            return new ComputedInliner().Visit(expression);
        }

        protected override Expression VisitMember(MemberExpression node)
        {
            if (node.Member is PropertyInfo property && IsComputed(property, property.GetGetMethod(true)))
            {
                var body = TryDecompile(property.GetGetMethod(true));
                if (body != null)
                    return Visit(Substitute(body, node.Expression == null ? new Expression[0] : new[] { node.Expression }));
            }
            return base.VisitMember(node);
        }

        protected override Expression VisitMethodCall(MethodCallExpression node)
        {
            if (IsComputed(node.Method, node.Method))
            {
                var body = TryDecompile(node.Method);
                if (body != null)
                    return Visit(Substitute(body, (node.Object == null ? node.Arguments : new[] { node.Object }.Concat(node.Arguments)).ToArray()));
            }
            return base.VisitMethodCall(node);
        }

        private static bool IsComputed(MemberInfo member, MethodInfo method)
        {
            return member.IsDefined(typeof(ComputedAttribute), true) || (method != null && method.IsDefined(typeof(ComputedAttribute), true));
        }

        private static LambdaExpression TryDecompile(MethodInfo method)
        {
            try
            {
                return method == null ? null : MethodBodyDecompiler.Decompile(method);
            }
            catch (NotSupportedException)
            {
                return null;
            }
        }

        private static Expression Substitute(LambdaExpression lambda, IList<Expression> arguments)
        {
            var map = new Dictionary<ParameterExpression, Expression>();
            for (int i = 0; i < lambda.Parameters.Count; i++)
            {
                var argument = arguments[i];
                var type = lambda.Parameters[i].Type;
                map[lambda.Parameters[i]] = argument.Type == type || (!type.IsValueType && type.IsAssignableFrom(argument.Type)) ? argument : Expression.Convert(argument, type);
            }
            return new ParameterReplacer(map).Visit(lambda.Body);
        }

        private sealed class ParameterReplacer : ExpressionVisitor
        {
            private readonly Dictionary<ParameterExpression, Expression> map;

            public ParameterReplacer(Dictionary<ParameterExpression, Expression> map)
            {
                this.map = map;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                return map.TryGetValue(node, out var value) ? value : node;
            }
        }
    }
}
