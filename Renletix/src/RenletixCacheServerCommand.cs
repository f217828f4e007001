/*
 * Base for server commands that return a sequence of cache items. The subclass supplies the data,
 * and MainBody returns it as a JSON success message. Subclasses can page their queries from the
 * optional PageNo and PageSize request parameters.
 */
using System.Collections.Generic;
using RENLETIX.Extensions;
using Renletix.Connectors.Opera.DTO;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;
using System.Linq;
using RENLETIX.Querying;

namespace RENLETIX
{
    public abstract class RenletixCacheServerCommand<T> : RenletixServerCommand, IServerCommand where T : ICacheItem
    {
        public abstract IEnumerable<T> GetCachedData();

        public override SimpleMessage MainBody()
        {
            return Success(GetCachedData());
        }

        protected IQueryable<TResult> ExecutePaging<TResult>(IQueryable<TResult> query)
        {
            var pageNo = GetCommandParameter<int?>("PageNo");
            var pageSize = GetCommandParameter<int?>("PageSize");

            // Without PageNo the whole query comes back, even if PageSize is set.
            if (pageNo.HasValue)
            {
                return query.Page(pageNo.Value, pageSize);
            }
            
            return query;
        }
    }
}
