/*
 * Pages a query with one-based page numbers and uses the default page size when none is given, so
 * page 3 of size 10 skips 20 rows.
 */
using System.Linq;

namespace RENLETIX.Extensions
{
    internal static class QueryableExtensions
    {
        internal static IQueryable<T> Page<T>(this IQueryable<T> query, int pageNo, int? pageSize)
        {
            pageSize = pageSize ?? Constants.Opera.Parameters.Paging.DefaultPageSize;

            return query
                .Skip(pageSize.Value * (pageNo - 1))
                .Take(pageSize.Value);
        }
    }
}
