// Stand-in for EntityFramework.Extended's batch extension Delete(): deletes every row the query
// selects, at once, and returns how many. Done with EF6 itself: the query's ObjectContext loads the
// rows, marks them deleted and saves.
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;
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
                return (ObjectQuery<TEntity>)((IQueryProvider)((IQueryable)objectContext.CreateObjectSet<TEntity>()).Provider).CreateQuery<TEntity>(source.Expression);
            }

            throw new InvalidOperationException("Delete() needs an Entity Framework query.");
        }
    }
}
