/*
 * Attaches related nominal records to fixed-asset location entities after those entities have been
 * loaded. Every method materialises its source into a List, collects the distinct join keys from
 * the loaded rows, and fetches all matching related rows in one query. It then assigns each item's
 * navigation property from that in-memory result. Overloads differ in where the locations come
 * from (DbSet, IQueryable or ICollection) and where the related rows come from: either the
 * FixedAssetsToNominalCompany database reached through the first item's ParentContext, or a query
 * the caller supplies. Around each assignment the item's tracked entity state is read and written
 * back, so filling in the link leaves that recorded state as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using Database = System.Data.Entity.Database;
using System.Data.Entity.ModelConfiguration.Conventions;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// There are two families of nine overloads. IncludeNominalCostCentre joins on CostCentreCode,
    /// and IncludeNominalAccount joins on two pieces cut out of NominalAccountCode. Each returns a
    /// List, so any filtering or ordering applied after the call runs in memory, not in the
    /// database.
    /// </summary>
    public static class FixedAssetsAssetLocationExtensionMethods
    {
        /// <summary>
        /// Loads every row of the DbSet, then fills NominalCostCentre from the
        /// FixedAssetsToNominalCompany database. Precondition: the first loaded item's
        /// ParentContext must be a CompanyDatabase whose FixedAssetsToNominalCompany has been
        /// opened, and that single context serves the lookup for all items. A row whose code has no
        /// match gets null.
        /// </summary>
        public static List<FixedAssetsAssetLocation> IncludeNominalCostCentre(this DbSet<FixedAssetsAssetLocation> query)
        {
            // ToList runs the query immediately; everything after works on these objects, and the
            // same instances are returned to the caller.
            List<FixedAssetsAssetLocation> list = query.ToList();
            // Distinct keeps the key list short: three locations on cost centre "A1" and one on
            // "B2" give the two-entry list "A1", "B2". It is computed before the empty check,
            // which costs nothing for an empty list.
            List<String> CostCentreCodes = list.Select(i => i.CostCentreCode).Distinct().ToList();
            // With no rows, neither the open check nor the lookup runs, so an empty source returns
            // an empty list without error even when the nominal database is not open.
            if (list.Count > 0)
            {
                // The cast uses as, so this check relies on ParentContext being a CompanyDatabase
                // and only detects an unopened nominal database; it throws a plain Exception
                // rather than a more specific type.
                if ((list[0].ParentContext as CompanyDatabase).FixedAssetsToNominalCompany == null)
                {
                    throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // One round trip serves all items: Contains over the local key list becomes an IN
                // list in the generated query. ToList then brings the matches into memory, so the
                // per-item search below issues no further queries.
                var subQueryResults = (list[0].ParentContext as CompanyDatabase).FixedAssetsToNominalCompany.NominalCostCentres.Where(i => CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var loopItem in list)
                {
                    // Unchanged is only a fallback for items without a ParentContext, and for
                    // those it is never written back.
                    var loopState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        // The state is captured before the navigation property is set, so whatever
                        // the context reports after the assignment can be replaced with this
                        // value.
                        loopState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    {
                        // FirstOrDefault returns null when no fetched cost centre has the item's
                        // code. When several share the code, it returns the first in query result
                        // order.
                        loopItem.NominalCostCentre = subQueryResults.FirstOrDefault(p => p.CostCentreCode == loopItem.CostCentreCode);
                    }
                    if (loopItem.ParentContext != null)
                    {
                        // Writing the saved state back means a location that was Unchanged before
                        // the call is reported Unchanged again afterwards, despite its navigation
                        // property having been set.
                        loopItem.ParentContext.Entry(loopItem).State = loopState;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// This overload first runs the caller's filters and ordering on query in the database, so
        /// only the selected locations load and only their cost centres are fetched. The lookup
        /// then goes through the first item's context, as in the DbSet overload.
        /// </summary>
        public static List<FixedAssetsAssetLocation> IncludeNominalCostCentre(this IQueryable<FixedAssetsAssetLocation> query)
        {
            List<FixedAssetsAssetLocation> list = query.ToList();
            List<String> CostCentreCodes = list.Select(i => i.CostCentreCode).Distinct().ToList();
            if (list.Count > 0)
            {
                // This check happens only once at least one row exists, so a filtered query that
                // returns nothing never touches the nominal database.
                if ((list[0].ParentContext as CompanyDatabase).FixedAssetsToNominalCompany == null)
                {
                    throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                var subQueryResults = (list[0].ParentContext as CompanyDatabase).FixedAssetsToNominalCompany.NominalCostCentres.Where(i => CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var loopItem in list)
                {
                    var loopState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        loopState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    {
                        loopItem.NominalCostCentre = subQueryResults.FirstOrDefault(p => p.CostCentreCode == loopItem.CostCentreCode);
                    }
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = loopState;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// With a caller-supplied cost centre source, the open check on FixedAssetsToNominalCompany
        /// is skipped and ParentContext is used only for state tracking. The items therefore need
        /// not belong to a CompanyDatabase.
        /// </summary>
        public static List<FixedAssetsAssetLocation> IncludeNominalCostCentre(this DbSet<FixedAssetsAssetLocation> query, IQueryable<NominalCostCentre> subQuery)
        {
            List<FixedAssetsAssetLocation> list = query.ToList();
            List<String> CostCentreCodes = list.Select(i => i.CostCentreCode).Distinct().ToList();
            if (list.Count > 0)
            {
                // The key filter is added on top of whatever subQuery already selects. A cost
                // centre that subQuery excludes leaves the matching items with a null
                // NominalCostCentre.
                var subQueryResults = subQuery.Where(i => CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var loopItem in list)
                {
                    // Items with no ParentContext still get their navigation property set; only
                    // the state save and restore are skipped for them.
                    var loopState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        loopState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    {
                        loopItem.NominalCostCentre = subQueryResults.FirstOrDefault(p => p.CostCentreCode == loopItem.CostCentreCode);
                    }
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = loopState;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// This overload takes the cost centre set itself, so the only restriction on the fetched
        /// rows is the collected key list.
        /// </summary>
        public static List<FixedAssetsAssetLocation> IncludeNominalCostCentre(this DbSet<FixedAssetsAssetLocation> query, DbSet<NominalCostCentre> subQuery)
        {
            List<FixedAssetsAssetLocation> list = query.ToList();
            List<String> CostCentreCodes = list.Select(i => i.CostCentreCode).Distinct().ToList();
            if (list.Count > 0)
            {
                // Here the IN filter applies to the whole NominalCostCentre set; no other
                // condition limits the result.
                var subQueryResults = subQuery.Where(i => CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var loopItem in list)
                {
                    var loopState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        loopState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    {
                        loopItem.NominalCostCentre = subQueryResults.FirstOrDefault(p => p.CostCentreCode == loopItem.CostCentreCode);
                    }
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = loopState;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Both sources here are queries, which makes two database queries in all. The location
        /// query runs first, and the cost centre query is then built from the keys it returned.
        /// </summary>
        public static List<FixedAssetsAssetLocation> IncludeNominalCostCentre(this IQueryable<FixedAssetsAssetLocation> query, IQueryable<NominalCostCentre> subQuery)
        {
            List<FixedAssetsAssetLocation> list = query.ToList();
            List<String> CostCentreCodes = list.Select(i => i.CostCentreCode).Distinct().ToList();
            if (list.Count > 0)
            {
                var subQueryResults = subQuery.Where(i => CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var loopItem in list)
                {
                    var loopState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        loopState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    {
                        loopItem.NominalCostCentre = subQueryResults.FirstOrDefault(p => p.CostCentreCode == loopItem.CostCentreCode);
                    }
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = loopState;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// This pairs a composed location query with the full cost centre set. The location filters
        /// run in the database, and the lookup is limited only by the resulting codes.
        /// </summary>
        public static List<FixedAssetsAssetLocation> IncludeNominalCostCentre(this IQueryable<FixedAssetsAssetLocation> query, DbSet<NominalCostCentre> subQuery)
        {
            List<FixedAssetsAssetLocation> list = query.ToList();
            List<String> CostCentreCodes = list.Select(i => i.CostCentreCode).Distinct().ToList();
            if (list.Count > 0)
            {
                // Executed only when at least one location came back, so an empty location query
                // costs a single round trip.
                var subQueryResults = subQuery.Where(i => CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var loopItem in list)
                {
                    var loopState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        loopState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    {
                        loopItem.NominalCostCentre = subQueryResults.FirstOrDefault(p => p.CostCentreCode == loopItem.CostCentreCode);
                    }
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = loopState;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// For an ICollection source, ToList copies the items into a new list. The returned list is
        /// therefore separate from the collection, while its elements are the same objects. The
        /// lookup goes through the first element's ParentContext.
        /// </summary>
        public static List<FixedAssetsAssetLocation> IncludeNominalCostCentre(this ICollection<FixedAssetsAssetLocation> query)
        {
            // When the collection is already in memory, nothing is queried here; the only database
            // access is the cost centre lookup below.
            List<FixedAssetsAssetLocation> list = query.ToList();
            List<String> CostCentreCodes = list.Select(i => i.CostCentreCode).Distinct().ToList();
            if (list.Count > 0)
            {
                // Every element is looked up through the first element's context, even if later
                // elements carry a different ParentContext.
                if ((list[0].ParentContext as CompanyDatabase).FixedAssetsToNominalCompany == null)
                {
                    throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // The fetched cost centres come from that first element's context regardless of
                // which context each later element is tracked by.
                var subQueryResults = (list[0].ParentContext as CompanyDatabase).FixedAssetsToNominalCompany.NominalCostCentres.Where(i => CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var loopItem in list)
                {
                    var loopState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        loopState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    {
                        loopItem.NominalCostCentre = subQueryResults.FirstOrDefault(p => p.CostCentreCode == loopItem.CostCentreCode);
                    }
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = loopState;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// This enriches locations already held in a collection from a caller-filtered cost centre
        /// query, with no dependency on CompanyDatabase or on the nominal database being open.
        /// </summary>
        public static List<FixedAssetsAssetLocation> IncludeNominalCostCentre(this ICollection<FixedAssetsAssetLocation> query, IQueryable<NominalCostCentre> subQuery)
        {
            List<FixedAssetsAssetLocation> list = query.ToList();
            List<String> CostCentreCodes = list.Select(i => i.CostCentreCode).Distinct().ToList();
            if (list.Count > 0)
            {
                var subQueryResults = subQuery.Where(i => CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var loopItem in list)
                {
                    var loopState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        loopState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    {
                        loopItem.NominalCostCentre = subQueryResults.FirstOrDefault(p => p.CostCentreCode == loopItem.CostCentreCode);
                    }
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = loopState;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// This uses a held collection with the full cost centre set: only the cost centre lookup
        /// touches the database, filtered by the collection's distinct codes.
        /// </summary>
        public static List<FixedAssetsAssetLocation> IncludeNominalCostCentre(this ICollection<FixedAssetsAssetLocation> query, DbSet<NominalCostCentre> subQuery)
        {
            List<FixedAssetsAssetLocation> list = query.ToList();
            List<String> CostCentreCodes = list.Select(i => i.CostCentreCode).Distinct().ToList();
            if (list.Count > 0)
            {
                var subQueryResults = subQuery.Where(i => CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var loopItem in list)
                {
                    var loopState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        loopState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    {
                        loopItem.NominalCostCentre = subQueryResults.FirstOrDefault(p => p.CostCentreCode == loopItem.CostCentreCode);
                    }
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = loopState;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Fills NominalAccount by splitting each NominalAccountCode: characters 0–7 are matched to
        /// NominalAccount.NominalAccountCode and characters 8–11 to its CostCentreCode. Every
        /// loaded code must be non-null and at least 12 characters long, or Substring throws before
        /// any lookup; any characters beyond the twelfth are ignored.
        /// </summary>
        public static List<FixedAssetsAssetLocation> IncludeNominalAccount(this DbSet<FixedAssetsAssetLocation> query)
        {
            List<FixedAssetsAssetLocation> list = query.ToList();
            // Substring runs for every row, even before the empty check; for the code
            // "ABCDEFGH0001" this yields "ABCDEFGH".
            List<String> NominalAccountCode1s = list.Select(i => i.NominalAccountCode.Substring(0, 8)).Distinct().ToList();
            // Substring(8, 4) yields "0001" for the same code. The two lists are made distinct
            // separately, not as pairs.
            List<String> NominalAccountCode2s = list.Select(i => i.NominalAccountCode.Substring(8, 4)).Distinct().ToList();
            if (list.Count > 0)
            {
                if ((list[0].ParentContext as CompanyDatabase).FixedAssetsToNominalCompany == null)
                {
                    throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // Each half is tested independently, so the filter can fetch rows no item needs.
                // For items "AAAAAAAA0001" and "BBBBBBBB0002", it also returns the account
                // AAAAAAAA with cost centre 0002 if that row exists; the per-item match below
                // keeps only exact pairs.
                var subQueryResults = (list[0].ParentContext as CompanyDatabase).FixedAssetsToNominalCompany.NominalAccounts.Where(i => NominalAccountCode1s.Contains(i.NominalAccountCode) && NominalAccountCode2s.Contains(i.CostCentreCode)).ToList();
                foreach (var loopItem in list)
                {
                    var loopState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        loopState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    {
                        // Both halves must equal the fetched row's fields, so cross-combination
                        // rows are never assigned. The substrings are recomputed for each
                        // candidate row, and an item whose pair is absent gets null.
                        loopItem.NominalAccount = subQueryResults.FirstOrDefault(p => p.NominalAccountCode == loopItem.NominalAccountCode.Substring(0, 8) && p.CostCentreCode == loopItem.NominalAccountCode.Substring(8, 4));
                    }
                    if (loopItem.ParentContext != null)
                    {
                        // As in the cost centre methods, restoring the captured state keeps this
                        // assignment from changing the item's recorded state.
                        loopItem.ParentContext.Entry(loopItem).State = loopState;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// The caller's query decides which locations load. Once at least one row comes back, the
        /// 12-character code rule applies and FixedAssetsToNominalCompany must be open.
        /// </summary>
        public static List<FixedAssetsAssetLocation> IncludeNominalAccount(this IQueryable<FixedAssetsAssetLocation> query)
        {
            List<FixedAssetsAssetLocation> list = query.ToList();
            List<String> NominalAccountCode1s = list.Select(i => i.NominalAccountCode.Substring(0, 8)).Distinct().ToList();
            List<String> NominalAccountCode2s = list.Select(i => i.NominalAccountCode.Substring(8, 4)).Distinct().ToList();
            if (list.Count > 0)
            {
                if ((list[0].ParentContext as CompanyDatabase).FixedAssetsToNominalCompany == null)
                {
                    throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // The same split-key fetch as the DbSet overload, through the first loaded item's
                // context.
                var subQueryResults = (list[0].ParentContext as CompanyDatabase).FixedAssetsToNominalCompany.NominalAccounts.Where(i => NominalAccountCode1s.Contains(i.NominalAccountCode) && NominalAccountCode2s.Contains(i.CostCentreCode)).ToList();
                foreach (var loopItem in list)
                {
                    var loopState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        loopState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    {
                        loopItem.NominalAccount = subQueryResults.FirstOrDefault(p => p.NominalAccountCode == loopItem.NominalAccountCode.Substring(0, 8) && p.CostCentreCode == loopItem.NominalAccountCode.Substring(8, 4));
                    }
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = loopState;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// With caller-supplied accounts, no CompanyDatabase or open check is involved. Because the
        /// split-key filter is appended to subQuery, accounts it excludes leave their items with a
        /// null NominalAccount.
        /// </summary>
        public static List<FixedAssetsAssetLocation> IncludeNominalAccount(this DbSet<FixedAssetsAssetLocation> query, IQueryable<NominalAccount> subQuery)
        {
            List<FixedAssetsAssetLocation> list = query.ToList();
            List<String> NominalAccountCode1s = list.Select(i => i.NominalAccountCode.Substring(0, 8)).Distinct().ToList();
            List<String> NominalAccountCode2s = list.Select(i => i.NominalAccountCode.Substring(8, 4)).Distinct().ToList();
            if (list.Count > 0)
            {
                // The two IN lists are combined with AND in the database, and ToList moves the
                // candidates into memory for exact pair matching.
                var subQueryResults = subQuery.Where(i => NominalAccountCode1s.Contains(i.NominalAccountCode) && NominalAccountCode2s.Contains(i.CostCentreCode)).ToList();
                foreach (var loopItem in list)
                {
                    var loopState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        loopState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    {
                        loopItem.NominalAccount = subQueryResults.FirstOrDefault(p => p.NominalAccountCode == loopItem.NominalAccountCode.Substring(0, 8) && p.CostCentreCode == loopItem.NominalAccountCode.Substring(8, 4));
                    }
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = loopState;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// This overload takes the full NominalAccount set; the fetched rows are limited only by
        /// the two split-key lists.
        /// </summary>
        public static List<FixedAssetsAssetLocation> IncludeNominalAccount(this DbSet<FixedAssetsAssetLocation> query, DbSet<NominalAccount> subQuery)
        {
            List<FixedAssetsAssetLocation> list = query.ToList();
            List<String> NominalAccountCode1s = list.Select(i => i.NominalAccountCode.Substring(0, 8)).Distinct().ToList();
            List<String> NominalAccountCode2s = list.Select(i => i.NominalAccountCode.Substring(8, 4)).Distinct().ToList();
            if (list.Count > 0)
            {
                // A location code shorter than 12 characters has already thrown at the
                // key-building lines above, before this query is built.
                var subQueryResults = subQuery.Where(i => NominalAccountCode1s.Contains(i.NominalAccountCode) && NominalAccountCode2s.Contains(i.CostCentreCode)).ToList();
                foreach (var loopItem in list)
                {
                    var loopState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        loopState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    {
                        loopItem.NominalAccount = subQueryResults.FirstOrDefault(p => p.NominalAccountCode == loopItem.NominalAccountCode.Substring(0, 8) && p.CostCentreCode == loopItem.NominalAccountCode.Substring(8, 4));
                    }
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = loopState;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Both sources are queries: the location query runs first, and one account query is then
        /// built from the halves of its codes.
        /// </summary>
        public static List<FixedAssetsAssetLocation> IncludeNominalAccount(this IQueryable<FixedAssetsAssetLocation> query, IQueryable<NominalAccount> subQuery)
        {
            List<FixedAssetsAssetLocation> list = query.ToList();
            List<String> NominalAccountCode1s = list.Select(i => i.NominalAccountCode.Substring(0, 8)).Distinct().ToList();
            List<String> NominalAccountCode2s = list.Select(i => i.NominalAccountCode.Substring(8, 4)).Distinct().ToList();
            if (list.Count > 0)
            {
                // The extra rows produced by matching the halves independently are filtered out
                // only by the exact comparison in the loop.
                var subQueryResults = subQuery.Where(i => NominalAccountCode1s.Contains(i.NominalAccountCode) && NominalAccountCode2s.Contains(i.CostCentreCode)).ToList();
                foreach (var loopItem in list)
                {
                    var loopState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        loopState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    {
                        loopItem.NominalAccount = subQueryResults.FirstOrDefault(p => p.NominalAccountCode == loopItem.NominalAccountCode.Substring(0, 8) && p.CostCentreCode == loopItem.NominalAccountCode.Substring(8, 4));
                    }
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = loopState;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// This pairs a composed location query with the full account set, making two queries in
        /// all when any location is returned.
        /// </summary>
        public static List<FixedAssetsAssetLocation> IncludeNominalAccount(this IQueryable<FixedAssetsAssetLocation> query, DbSet<NominalAccount> subQuery)
        {
            List<FixedAssetsAssetLocation> list = query.ToList();
            List<String> NominalAccountCode1s = list.Select(i => i.NominalAccountCode.Substring(0, 8)).Distinct().ToList();
            List<String> NominalAccountCode2s = list.Select(i => i.NominalAccountCode.Substring(8, 4)).Distinct().ToList();
            if (list.Count > 0)
            {
                // With no locations, this query is never sent, because the empty check comes
                // first.
                var subQueryResults = subQuery.Where(i => NominalAccountCode1s.Contains(i.NominalAccountCode) && NominalAccountCode2s.Contains(i.CostCentreCode)).ToList();
                foreach (var loopItem in list)
                {
                    var loopState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        loopState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    {
                        loopItem.NominalAccount = subQueryResults.FirstOrDefault(p => p.NominalAccountCode == loopItem.NominalAccountCode.Substring(0, 8) && p.CostCentreCode == loopItem.NominalAccountCode.Substring(8, 4));
                    }
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = loopState;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// For an ICollection source, the items are copied into a new list and no location query
        /// runs. The account lookup goes through the first item's ParentContext, which must be a
        /// CompanyDatabase with FixedAssetsToNominalCompany opened.
        /// </summary>
        public static List<FixedAssetsAssetLocation> IncludeNominalAccount(this ICollection<FixedAssetsAssetLocation> query)
        {
            List<FixedAssetsAssetLocation> list = query.ToList();
            List<String> NominalAccountCode1s = list.Select(i => i.NominalAccountCode.Substring(0, 8)).Distinct().ToList();
            List<String> NominalAccountCode2s = list.Select(i => i.NominalAccountCode.Substring(8, 4)).Distinct().ToList();
            if (list.Count > 0)
            {
                if ((list[0].ParentContext as CompanyDatabase).FixedAssetsToNominalCompany == null)
                {
                    throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // All elements share this one lookup through the first element's context.
                var subQueryResults = (list[0].ParentContext as CompanyDatabase).FixedAssetsToNominalCompany.NominalAccounts.Where(i => NominalAccountCode1s.Contains(i.NominalAccountCode) && NominalAccountCode2s.Contains(i.CostCentreCode)).ToList();
                foreach (var loopItem in list)
                {
                    var loopState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        loopState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    {
                        loopItem.NominalAccount = subQueryResults.FirstOrDefault(p => p.NominalAccountCode == loopItem.NominalAccountCode.Substring(0, 8) && p.CostCentreCode == loopItem.NominalAccountCode.Substring(8, 4));
                    }
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = loopState;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// This enriches held locations from a caller-filtered account query, without needing
        /// CompanyDatabase. Codes must still be at least 12 characters long.
        /// </summary>
        public static List<FixedAssetsAssetLocation> IncludeNominalAccount(this ICollection<FixedAssetsAssetLocation> query, IQueryable<NominalAccount> subQuery)
        {
            List<FixedAssetsAssetLocation> list = query.ToList();
            List<String> NominalAccountCode1s = list.Select(i => i.NominalAccountCode.Substring(0, 8)).Distinct().ToList();
            List<String> NominalAccountCode2s = list.Select(i => i.NominalAccountCode.Substring(8, 4)).Distinct().ToList();
            if (list.Count > 0)
            {
                var subQueryResults = subQuery.Where(i => NominalAccountCode1s.Contains(i.NominalAccountCode) && NominalAccountCode2s.Contains(i.CostCentreCode)).ToList();
                foreach (var loopItem in list)
                {
                    var loopState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        loopState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    {
                        loopItem.NominalAccount = subQueryResults.FirstOrDefault(p => p.NominalAccountCode == loopItem.NominalAccountCode.Substring(0, 8) && p.CostCentreCode == loopItem.NominalAccountCode.Substring(8, 4));
                    }
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = loopState;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Held locations are matched against the full account set, and the only database access is
        /// this one filtered account query.
        /// </summary>
        public static List<FixedAssetsAssetLocation> IncludeNominalAccount(this ICollection<FixedAssetsAssetLocation> query, DbSet<NominalAccount> subQuery)
        {
            List<FixedAssetsAssetLocation> list = query.ToList();
            List<String> NominalAccountCode1s = list.Select(i => i.NominalAccountCode.Substring(0, 8)).Distinct().ToList();
            List<String> NominalAccountCode2s = list.Select(i => i.NominalAccountCode.Substring(8, 4)).Distinct().ToList();
            if (list.Count > 0)
            {
                var subQueryResults = subQuery.Where(i => NominalAccountCode1s.Contains(i.NominalAccountCode) && NominalAccountCode2s.Contains(i.CostCentreCode)).ToList();
                foreach (var loopItem in list)
                {
                    var loopState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        loopState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    {
                        // When two fetched accounts share both halves, the first in query result
                        // order is assigned. The link is set once here and is not recomputed if
                        // NominalAccountCode later changes.
                        loopItem.NominalAccount = subQueryResults.FirstOrDefault(p => p.NominalAccountCode == loopItem.NominalAccountCode.Substring(0, 8) && p.CostCentreCode == loopItem.NominalAccountCode.Substring(8, 4));
                    }
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = loopState;
                    }
                }
            }
            return list;
        }
    }
}
