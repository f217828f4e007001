/*
 * Fills in a summary object on entities as EF Core materializes them. The registered instance
 * looks up a per-context instance in a ConditionalWeakTable keyed on the entity's DbContext and
 * forwards the entity to it, so each context gets its own set of 60-second TimedCaches. There are
 * seven summary interfaces. For each one an entity implements, its ConversionSource text is
 * resolved first from the matching cache and otherwise by scanning the related entity set of the
 * same CompanyContext. A summary that is found is stored in both ConversionTarget and the cache.
 * ResetAll, reached from the connection-closed hooks, empties every cache of the instance those
 * hooks run on.
 */
using System.Data.Common;
using ZalreZa.OData.Company.Models;
using Microsoft.EntityFrameworkCore.Diagnostics;
using System.Linq;
using EntityFrameworkCore.Projectables.Extensions;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace ZalreZa.OData.Company.Context
{
    /// <summary>
    /// Fills each loaded entity's ConversionTarget with a short summary of a related record, found
    /// by matching the entity's ConversionSource text against that record's key. One instance is
    /// registered with every context; it hands each entity to an instance of the entity's own
    /// context, so the caches below are kept per context, as one request at a time uses them.
    /// </summary>
    internal class EFCompanyMinimalInterceptor : IMaterializationInterceptor, ISingletonInterceptor
    {
        /// <summary>
        /// Maps each DbContext to its own interceptor; the table holds contexts weakly, so an entry
        /// and its caches go away once the context is collected, with no explicit removal.
        /// </summary>
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Microsoft.EntityFrameworkCore.DbContext, EFCompanyMinimalInterceptor> PerContext = new();

        /// <summary>
        /// Each cache keeps one summary type, keyed by ConversionSource text; the seven caches
        /// mirror the seven lookup blocks in InitializedInstance, so adding a summary type needs a
        /// cache here, a Reset call in ResetAll and a block there.
        /// </summary>
        private readonly DataConnector.TimedCache<StockProfileMinimal> cacheStockProfileMinimal = new(TimeSpan.FromSeconds(60));
        private readonly DataConnector.TimedCache<StockGRNLineMinimal> cacheStockGRNLineMinimal = new(TimeSpan.FromSeconds(60));
        private readonly DataConnector.TimedCache<StockItemMinimal> cacheStockItemMinimal = new(TimeSpan.FromSeconds(60));
        private readonly DataConnector.TimedCache<NominalAccountMinimal> cacheNominalAccountMinimal = new(TimeSpan.FromSeconds(60));
        private readonly DataConnector.TimedCache<NominalBankMinimal> cacheNominalBankMinimal = new(TimeSpan.FromSeconds(60));
        private readonly DataConnector.TimedCache<PurchasePirLinesDetailMinimal> cachePurchasePirLinesDetailMinimal = new(TimeSpan.FromSeconds(60));
        private readonly DataConnector.TimedCache<SystemExchangeRateMinimal> cacheSystemExchangeRateMinimal = new(TimeSpan.FromSeconds(60));

        /// <summary>
        /// Clears all seven caches together so no cached summary survives the reset; a new cache
        /// field must be added here as well.
        /// </summary>
        private void ResetAll()
        {
            cacheStockProfileMinimal.Reset();
            cacheStockGRNLineMinimal.Reset();
            cacheStockItemMinimal.Reset();
            cacheNominalAccountMinimal.Reset();
            cacheNominalBankMinimal.Reset();
            cachePurchasePirLinesDetailMinimal.Reset();
            cacheSystemExchangeRateMinimal.Reset();
        }

        /// <summary>
        /// Drops cached summaries when a connection closes, so later lookups on this instance go
        /// back to the database.
        /// </summary>
        public virtual void ConnectionClosed(DbConnection connection, ConnectionEndEventData eventData)
        {
            ResetAll();
        }

        /// <summary>
        ///  This is executed when the database connection is closed.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="eventData">Contextual information about the connection.</param>
        /// <returns>
        ///     A completed task.
        /// </returns>
        public virtual Task ConnectionClosedAsync(DbConnection connection, ConnectionEndEventData eventData)
        {
            ResetAll();
            // Return a completed task so the method will complete.
            return Task.CompletedTask;
        }

        // This is called for each entity immediately after it is constructed and
        // has its state set to the tracked state.
        public virtual object InitializedInstance(
            MaterializationInterceptionData materializationData, object entity)
        {
            // GetValue creates the per-context instance on the first entity a context materializes
            // and returns that same instance afterwards; the factory ignores its argument, so
            // instances differ only in their caches.
            var contextInterceptor = PerContext.GetValue(materializationData.Context, _ => new EFCompanyMinimalInterceptor());
            // The registered instance forwards to the per-context one; that instance finds itself
            // in the table, so the forward happens once and the recursion stops at depth one.
            if (contextInterceptor != this) return contextInterceptor.InitializedInstance(materializationData, entity);
            // The seven blocks below are independent, so an entity implementing several interfaces
            // gets every matching target filled; an entity whose target is already set, or whose
            // source is null, empty or whitespace, is left alone for that interface.
            var stockProfileUser = entity as IUserStockProfileMinimal;
            if (stockProfileUser != null && stockProfileUser.ConversionTarget == null && !string.IsNullOrWhiteSpace(stockProfileUser.ConversionSource))
            {
                var itemKey = stockProfileUser.ConversionSource;
                // The null-forgiving mark is backed by the blank check above; a cache hit skips
                // the database entirely.
                if (cacheStockProfileMinimal.TryGetItem(itemKey!, out StockProfileMinimal? cachedResult))
                {
                    stockProfileUser.ConversionTarget = cachedResult;
                }
                else
                {
                    // AsEnumerable moves the match into memory: rows of the set are read, each
                    // StockProfileCode is turned into text and compared exactly with the key, and
                    // reading stops at the first match. For example a source of "42" matches a row
                    // whose code's ToString yields "42" but not one yielding "042". The query runs
                    // through the same context whose entity is being materialized.
                    var conversionTarget = ((CompanyContext)materializationData.Context).StockProfiles.AsEnumerable().FirstOrDefault(x => x.StockProfileCode.ToString() == itemKey)?.ToStockProfileMinimal();
                    // Only found summaries are cached; a key with no match is not remembered, so
                    // every later entity with that key scans the set again.
                    if (conversionTarget != null)
                    {
                        stockProfileUser.ConversionTarget = conversionTarget;
                        cacheStockProfileMinimal.AddItem(itemKey, conversionTarget);
                    }
                }
            }

            var stockGRNLineUser = entity as IUserStockGRNLineMinimal;
            if (stockGRNLineUser != null && stockGRNLineUser.ConversionTarget == null && !string.IsNullOrWhiteSpace(stockGRNLineUser.ConversionSource))
            {
                var itemKey = stockGRNLineUser.ConversionSource;
                if (cacheStockGRNLineMinimal.TryGetItem(itemKey!, out StockGRNLineMinimal? cachedResult))
                {
                    stockGRNLineUser.ConversionTarget = cachedResult;
                }
                else
                {
                    // Same pattern as the stock profile block, keyed on GrnReference text.
                    var conversionTarget = ((CompanyContext)materializationData.Context).StockGRNLines.AsEnumerable().FirstOrDefault(x => x.GrnReference.ToString() == itemKey)?.ToStockGRNLineMinimal();
                    if (conversionTarget != null)
                    {
                        stockGRNLineUser.ConversionTarget = conversionTarget;
                        cacheStockGRNLineMinimal.AddItem(itemKey, conversionTarget);
                    }
                }
            }

            var stockItemUser = entity as IUserStockItemMinimal;
            if (stockItemUser != null && stockItemUser.ConversionTarget == null && !string.IsNullOrWhiteSpace(stockItemUser.ConversionSource))
            {
                var itemKey = stockItemUser.ConversionSource;
                if (cacheStockItemMinimal.TryGetItem(itemKey!, out StockItemMinimal? cachedResult))
                {
                    stockItemUser.ConversionTarget = cachedResult;
                }
                else
                {
                    // Keyed on StockReference text; a reference that differs from the source only
                    // in case or padding does not match, since string equality here is ordinal and
                    // exact.
                    var conversionTarget = ((CompanyContext)materializationData.Context).StockItems.AsEnumerable().FirstOrDefault(x => x.StockReference.ToString() == itemKey)?.ToStockItemMinimal();
                    if (conversionTarget != null)
                    {
                        stockItemUser.ConversionTarget = conversionTarget;
                        cacheStockItemMinimal.AddItem(itemKey, conversionTarget);
                    }
                }
            }

            var nomAccountUser = entity as IUserNominalAccountMinimal;
            if (nomAccountUser != null && nomAccountUser.ConversionTarget == null && !string.IsNullOrWhiteSpace(nomAccountUser.ConversionSource))
            {
                var itemKey = nomAccountUser.ConversionSource;
                if (cacheNominalAccountMinimal.TryGetItem(itemKey!, out NominalAccountMinimal? cachedResult))
                {
                    nomAccountUser.ConversionTarget = cachedResult;
                }
                else
                {
                    // Keyed on NominalAccountCode text, with the same in-memory scan and
                    // first-match rule.
                    var conversionTarget = ((CompanyContext)materializationData.Context).NominalAccounts.AsEnumerable().FirstOrDefault(x => x.NominalAccountCode.ToString() == itemKey)?.ToNominalAccountMinimal();
                    if (conversionTarget != null)
                    {
                        nomAccountUser.ConversionTarget = conversionTarget;
                        cacheNominalAccountMinimal.AddItem(itemKey, conversionTarget);
                    }
                }
            }

            var nomBankUser = entity as IUserNominalBankMinimal;
            if (nomBankUser != null && nomBankUser.ConversionTarget == null && !string.IsNullOrWhiteSpace(nomBankUser.ConversionSource))
            {
                var itemKey = nomBankUser.ConversionSource;
                if (cacheNominalBankMinimal.TryGetItem(itemKey!, out NominalBankMinimal? cachedResult))
                {
                    nomBankUser.ConversionTarget = cachedResult;
                }
                else
                {
                    // Keyed on BankAccountCode text; if several banks share the code, the first
                    // row the query yields wins and is cached for that key.
                    var conversionTarget = ((CompanyContext)materializationData.Context).NominalBanks.AsEnumerable().FirstOrDefault(x => x.BankAccountCode.ToString() == itemKey)?.ToNominalBankMinimal();
                    if (conversionTarget != null)
                    {
                        nomBankUser.ConversionTarget = conversionTarget;
                        cacheNominalBankMinimal.AddItem(itemKey, conversionTarget);
                    }
                }
            }

            var purPirLinesDetailUser = entity as IUserPurchasePirLinesDetailMinimal;
            if (purPirLinesDetailUser != null && purPirLinesDetailUser.ConversionTarget == null && !string.IsNullOrWhiteSpace(purPirLinesDetailUser.ConversionSource))
            {
                var itemKey = purPirLinesDetailUser.ConversionSource;
                if (cachePurchasePirLinesDetailMinimal.TryGetItem(itemKey!, out PurchasePirLinesDetailMinimal? cachedResult))
                {
                    purPirLinesDetailUser.ConversionTarget = cachedResult;
                }
                else
                {
                    // Keyed on RecordId text, so the source must be written exactly as
                    // RecordId.ToString renders it.
                    var conversionTarget = ((CompanyContext)materializationData.Context).PurchasePirLinesDetails.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == itemKey)?.ToPurchasePirLinesDetailMinimal();
                    if (conversionTarget != null)
                    {
                        purPirLinesDetailUser.ConversionTarget = conversionTarget;
                        cachePurchasePirLinesDetailMinimal.AddItem(itemKey, conversionTarget);
                    }
                }
            }

            var sysExchRateMasterUser = entity as IUserSystemExchangeRateMinimal;
            if (sysExchRateMasterUser != null && sysExchRateMasterUser.ConversionTarget == null && !string.IsNullOrWhiteSpace(sysExchRateMasterUser.ConversionSource))
            {
                var itemKey = sysExchRateMasterUser.ConversionSource;
                if (cacheSystemExchangeRateMinimal.TryGetItem(itemKey!, out SystemExchangeRateMinimal? cachedResult))
                {
                    sysExchRateMasterUser.ConversionTarget = cachedResult;
                }
                else
                {
                    // Keyed on CurrencyCode text; once cached, later entities naming that currency
                    // take the cached summary without a query.
                    var conversionTarget = ((CompanyContext)materializationData.Context).SystemExchangeRates.AsEnumerable().FirstOrDefault(x => x.CurrencyCode.ToString() == itemKey)?.ToSystemExchangeRateMinimal();
                    if (conversionTarget != null)
                    {
                        sysExchRateMasterUser.ConversionTarget = conversionTarget;
                        cacheSystemExchangeRateMinimal.AddItem(itemKey, conversionTarget);
                    }
                }
            }
            // The same instance is returned, so EF Core keeps the object whose targets were just
            // set.
            return entity;
        }
    }
}
