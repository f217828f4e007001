/*
 * Hooks Entity Framework Core materialization with a single shared interceptor instance; each
 * materialized entity is handed back unchanged, and both connection-closed handlers route to one
 * ResetAll method.
 */
using System.Data.Common;
using System.Threading.Tasks;

using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Context 
{
    class EFSystemMinimalInterceptor : IMaterializationInterceptor, ISingletonInterceptor
    {
        private void ResetAll() 
        {
        }

        public virtual void ConnectionClosed(
            DbConnection connection,
            ConnectionEndEventData eventData)
        {
            ResetAll();
        }

        public virtual Task ConnectionClosedAsync(
            DbConnection connection,
            ConnectionEndEventData eventData)
        {
            ResetAll();
            // Nothing here awaits, so the async handler returns an already completed task.
            return Task.CompletedTask;
        }

        public virtual object InitializedInstance(MaterializationInterceptionData materializationData, object entity)
        {
            return entity;
        }
    }
}
