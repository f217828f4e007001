// Stand-in for EntityFramework.Extended's batch extensions Delete() and Update(expr): deletes, or
// sets the members the expression names on, every row the query selects, at once, and returns how
// many. Done with EF6 itself: the query's ObjectContext loads the rows, deletes or changes them and
// saves.
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace EntityFramework.Extensions
{
    public static class BatchExtensions
    {
        public static int Delete<TEntity>(this IQueryable<TEntity> source) where TEntity : class
        {
            ObjectQuery<TEntity> query = ToObjectQuery(source);
            ObjectContext context = query.Context;
            var rows = query.ToList();
            foreach (var row in rows)
            {
                context.DeleteObject(row);
            }
            context.SaveChanges();
            return rows.Count;
        }

        /// <summary>
        /// The expression is a member initialiser (x => new T { A = ..., B = x.C + 1 }); each named
        /// member gets its value worked out from the row it is set on.
        /// </summary>
        public static int Update<TEntity>(this IQueryable<TEntity> source, Expression<Func<TEntity, TEntity>> updateExpression) where TEntity : class
        {
            if (!(updateExpression.Body is MemberInitExpression init))
            {
                throw new ArgumentException("Update() needs a member initialiser expression.", nameof(updateExpression));
            }

            var setters = init.Bindings.OfType<MemberAssignment>()
                .Select(b => new
                {
                    Property = (PropertyInfo)b.Member,
                    Value = Expression.Lambda<Func<TEntity, object>>(Expression.Convert(b.Expression, typeof(object)), updateExpression.Parameters).Compile()
                })
                .ToList();

            ObjectQuery<TEntity> query = ToObjectQuery(source);
            ObjectContext context = query.Context;
            var rows = query.ToList();
            foreach (var row in rows)
            {
                // Values are all worked out from the row as it was before any member is set.
                var values = setters.Select(s => s.Value(row)).ToList();
                for (int i = 0; i < setters.Count; i++)
                {
                    setters[i].Property.SetValue(row, values[i]);
                }
            }
            context.SaveChanges();
            return rows.Count;
        }

        private static ObjectQuery<TEntity> ToObjectQuery<TEntity>(IQueryable<TEntity> source) where TEntity : class
        {
            if (source is ObjectQuery<TEntity> objectQuery)
            {
                return objectQuery;
            }

            // A DbQuery (DbSet or LINQ over one) holds its ObjectQuery in its internal query, or the
            // provider can build one for the expression.
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
            object internalQuery = source.GetType().GetProperty("InternalQuery", flags)?.GetValue(source);
            if (internalQuery?.GetType().GetProperty("ObjectQuery", flags)?.GetValue(internalQuery) is ObjectQuery<TEntity> inner)
            {
                return inner;
            }

            object internalContext = source.Provider.GetType().GetProperty("InternalContext", flags)?.GetValue(source.Provider);
            if (internalContext?.GetType().GetProperty("ObjectContext", flags)?.GetValue(internalContext) is ObjectContext objectContext)
            {
                return (ObjectQuery<TEntity>)((IQueryable)objectContext.CreateObjectSet<TEntity>()).Provider.CreateQuery<TEntity>(source.Expression);
            }

            throw new InvalidOperationException("Delete() and Update() need an Entity Framework query.");
        }
    }
}
