/*
 * Loads FixedAssetsNominalTransfer rows and sets each row's IntendedNominalAccount to the
 * NominalAccount whose nominal account code and cost centre code both match it, using one lookup
 * query per call rather than one per row. The nine IncludeIntendedNominalAccount overloads have
 * the same body and differ only in their input types. The source can be a DbSet, an IQueryable or
 * an ICollection. The accounts come from an explicit DbSet or IQueryable argument or, when none is
 * passed, from the FixedAssetsToNominalCompany database on the first row's context. Each overload
 * turns the source into a List, narrows the candidate accounts by the distinct codes, matches
 * pairs in memory, and restores each row's change-tracking state.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;

    /// <summary>
    /// Extension methods bind by the compile-time types of the receiver and argument, so a DbSet
    /// source binds to a DbSet overload rather than the IQueryable one even though a DbSet is also
    /// an IQueryable; since the bodies match, the choice changes nothing observable.
    /// </summary>
    public static class FixedAssetsNominalTransferExtensionMethods
    {
        /// <summary>
        /// Takes accounts from the FixedAssetsToNominalCompany database reached through the first
        /// row's ParentContext, which must be a Context.CompanyDatabase; only the first row is
        /// inspected, so every row is matched against that one context's linked database.
        /// </summary>
        public static List<FixedAssetsNominalTransfer> IncludeIntendedNominalAccount(this DbSet<FixedAssetsNominalTransfer> query)
        {
            // Runs the source query once; all later steps work on this in-memory list, and this
            // same list is returned so callers see the filled navigation properties.
            List<FixedAssetsNominalTransfer> items = query.ToList();
            // The two code sets are kept apart rather than as pairs, so the database filter is a
            // cross-product: rows (A, X) and (B, Y) fetch any account with code A or B and cost
            // centre X or Y, which also admits (A, Y) and (B, X); the exact-pair test at the
            // assignment below discards those.
            IEnumerable<string> NominalAccountCodes = items.Select(i => i.NominalAccountCode).Distinct();
            IEnumerable<string> CostCentreCodes = items.Select(i => i.CostCentreCode).Distinct();
            // An empty source returns an empty list at once, without checking the account database
            // or running the second query.
            if (items.Count > 0)
            {
                // Throws instead of returning rows with no account attached when the linked
                // database has not been opened on the context.
                if (((Context.CompanyDatabase)items[0].ParentContext).FixedAssetsToNominalCompany == null)
                {
                    throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // One query serves all rows: the query provider turns the Contains calls over the
                // distinct code lists into set-membership conditions, and ToList brings the
                // candidates into memory so the loop below makes no further database calls.
                List<NominalAccount> subQueryItems = ((Context.CompanyDatabase)items[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts
                    .Where(i => NominalAccountCodes.Contains(i.NominalAccountCode) && CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (FixedAssetsNominalTransfer loopItem in items)
                {
                    // Unchanged is only a fallback for rows with no parent context, and it is
                    // written back only when a context exists, so it is never applied to an
                    // untracked row.
                    EntityState previousState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        previousState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    // FirstOrDefault requires both codes to match exactly; a row with no matching
                    // account gets null, and if several accounts share the same pair, the first
                    // one returned by the query wins.
                    loopItem.IntendedNominalAccount =
                        subQueryItems.FirstOrDefault(p => p.NominalAccountCode == loopItem.NominalAccountCode && p.CostCentreCode == loopItem.CostCentreCode);
                    // Restoring the earlier state means that attaching the lookup does not leave
                    // the row marked as changed, so a later save does not treat it as edited; a
                    // row that was Added or Modified keeps that state.
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = previousState;
                    }
                }
            }
            // Never null; the list holds the same entity objects the source produced, in the same
            // order.
            return items;
        }

        /// <summary>
        /// Same as the DbSet overload above, for any IQueryable source such as a filtered or
        /// ordered query; ToList runs it, so any Where or OrderBy already on it is applied in the
        /// database.
        /// </summary>
        public static List<FixedAssetsNominalTransfer> IncludeIntendedNominalAccount(this IQueryable<FixedAssetsNominalTransfer> query)
        {
            List<FixedAssetsNominalTransfer> items = query.ToList();
            IEnumerable<string> NominalAccountCodes = items.Select(i => i.NominalAccountCode).Distinct();
            IEnumerable<string> CostCentreCodes = items.Select(i => i.CostCentreCode).Distinct();
            if (items.Count > 0)
            {
                if (((Context.CompanyDatabase)items[0].ParentContext).FixedAssetsToNominalCompany == null)
                {
                    throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                List<NominalAccount> subQueryItems = ((Context.CompanyDatabase)items[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts
                    .Where(i => NominalAccountCodes.Contains(i.NominalAccountCode) && CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (FixedAssetsNominalTransfer loopItem in items)
                {
                    EntityState previousState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        previousState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    loopItem.IntendedNominalAccount =
                        subQueryItems.FirstOrDefault(p => p.NominalAccountCode == loopItem.NominalAccountCode && p.CostCentreCode == loopItem.CostCentreCode);
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = previousState;
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// The caller supplies the account query, so there is no FixedAssetsToNominalCompany check
        /// and the first row's context is never cast; the accounts may come from any source,
        /// including one the caller has already filtered.
        /// </summary>
        public static List<FixedAssetsNominalTransfer> IncludeIntendedNominalAccount(this DbSet<FixedAssetsNominalTransfer> query, IQueryable<NominalAccount> subQuery)
        {
            List<FixedAssetsNominalTransfer> items = query.ToList();
            IEnumerable<string> NominalAccountCodes = items.Select(i => i.NominalAccountCode).Distinct();
            IEnumerable<string> CostCentreCodes = items.Select(i => i.CostCentreCode).Distinct();
            if (items.Count > 0)
            {
                // Any conditions already on subQuery are combined with the code filter here, so an
                // account the caller excluded is treated like a missing one and the row gets null.
                List<NominalAccount> subQueryItems = subQuery
                    .Where(i => NominalAccountCodes.Contains(i.NominalAccountCode) && CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (FixedAssetsNominalTransfer loopItem in items)
                {
                    EntityState previousState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        previousState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    loopItem.IntendedNominalAccount =
                        subQueryItems.FirstOrDefault(p => p.NominalAccountCode == loopItem.NominalAccountCode && p.CostCentreCode == loopItem.CostCentreCode);
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = previousState;
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// Takes accounts straight from a DbSet, so every NominalAccount in that set is a candidate
        /// before the code filter is applied.
        /// </summary>
        public static List<FixedAssetsNominalTransfer> IncludeIntendedNominalAccount(this DbSet<FixedAssetsNominalTransfer> query, DbSet<NominalAccount> subQuery)
        {
            List<FixedAssetsNominalTransfer> items = query.ToList();
            IEnumerable<string> NominalAccountCodes = items.Select(i => i.NominalAccountCode).Distinct();
            IEnumerable<string> CostCentreCodes = items.Select(i => i.CostCentreCode).Distinct();
            if (items.Count > 0)
            {
                List<NominalAccount> subQueryItems = subQuery
                    .Where(i => NominalAccountCodes.Contains(i.NominalAccountCode) && CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (FixedAssetsNominalTransfer loopItem in items)
                {
                    EntityState previousState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        previousState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    loopItem.IntendedNominalAccount =
                        subQueryItems.FirstOrDefault(p => p.NominalAccountCode == loopItem.NominalAccountCode && p.CostCentreCode == loopItem.CostCentreCode);
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = previousState;
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// An IQueryable source with an IQueryable account query; each runs once, the source first
        /// and the accounts only when the source returned rows.
        /// </summary>
        public static List<FixedAssetsNominalTransfer> IncludeIntendedNominalAccount(this IQueryable<FixedAssetsNominalTransfer> query, IQueryable<NominalAccount> subQuery)
        {
            List<FixedAssetsNominalTransfer> items = query.ToList();
            IEnumerable<string> NominalAccountCodes = items.Select(i => i.NominalAccountCode).Distinct();
            IEnumerable<string> CostCentreCodes = items.Select(i => i.CostCentreCode).Distinct();
            if (items.Count > 0)
            {
                List<NominalAccount> subQueryItems = subQuery
                    .Where(i => NominalAccountCodes.Contains(i.NominalAccountCode) && CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (FixedAssetsNominalTransfer loopItem in items)
                {
                    EntityState previousState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        previousState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    loopItem.IntendedNominalAccount =
                        subQueryItems.FirstOrDefault(p => p.NominalAccountCode == loopItem.NominalAccountCode && p.CostCentreCode == loopItem.CostCentreCode);
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = previousState;
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// An IQueryable source with a DbSet of accounts; otherwise identical to the overloads
        /// above.
        /// </summary>
        public static List<FixedAssetsNominalTransfer> IncludeIntendedNominalAccount(this IQueryable<FixedAssetsNominalTransfer> query, DbSet<NominalAccount> subQuery)
        {
            List<FixedAssetsNominalTransfer> items = query.ToList();
            IEnumerable<string> NominalAccountCodes = items.Select(i => i.NominalAccountCode).Distinct();
            IEnumerable<string> CostCentreCodes = items.Select(i => i.CostCentreCode).Distinct();
            if (items.Count > 0)
            {
                List<NominalAccount> subQueryItems = subQuery
                    .Where(i => NominalAccountCodes.Contains(i.NominalAccountCode) && CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (FixedAssetsNominalTransfer loopItem in items)
                {
                    EntityState previousState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        previousState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    loopItem.IntendedNominalAccount =
                        subQueryItems.FirstOrDefault(p => p.NominalAccountCode == loopItem.NominalAccountCode && p.CostCentreCode == loopItem.CostCentreCode);
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = previousState;
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// For a collection already in memory, such as a loaded navigation collection; the account
        /// source is again the first row's linked database, so the same opened-database
        /// precondition and throw apply.
        /// </summary>
        public static List<FixedAssetsNominalTransfer> IncludeIntendedNominalAccount(this ICollection<FixedAssetsNominalTransfer> query)
        {
            // ToList copies the references into a new list, so the returned list is separate from
            // the collection while holding the same entity objects; no database call happens here,
            // only in the account lookup below.
            List<FixedAssetsNominalTransfer> items = query.ToList();
            IEnumerable<string> NominalAccountCodes = items.Select(i => i.NominalAccountCode).Distinct();
            IEnumerable<string> CostCentreCodes = items.Select(i => i.CostCentreCode).Distinct();
            if (items.Count > 0)
            {
                if (((Context.CompanyDatabase)items[0].ParentContext).FixedAssetsToNominalCompany == null)
                {
                    throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                List<NominalAccount> subQueryItems = ((Context.CompanyDatabase)items[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts
                    .Where(i => NominalAccountCodes.Contains(i.NominalAccountCode) && CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (FixedAssetsNominalTransfer loopItem in items)
                {
                    EntityState previousState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        previousState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    loopItem.IntendedNominalAccount =
                        subQueryItems.FirstOrDefault(p => p.NominalAccountCode == loopItem.NominalAccountCode && p.CostCentreCode == loopItem.CostCentreCode);
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = previousState;
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// An in-memory collection with a caller-supplied account query; no context cast or
        /// opened-database check takes place.
        /// </summary>
        public static List<FixedAssetsNominalTransfer> IncludeIntendedNominalAccount(this ICollection<FixedAssetsNominalTransfer> query, IQueryable<NominalAccount> subQuery)
        {
            List<FixedAssetsNominalTransfer> items = query.ToList();
            IEnumerable<string> NominalAccountCodes = items.Select(i => i.NominalAccountCode).Distinct();
            IEnumerable<string> CostCentreCodes = items.Select(i => i.CostCentreCode).Distinct();
            if (items.Count > 0)
            {
                List<NominalAccount> subQueryItems = subQuery
                    .Where(i => NominalAccountCodes.Contains(i.NominalAccountCode) && CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (FixedAssetsNominalTransfer loopItem in items)
                {
                    EntityState previousState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        previousState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    loopItem.IntendedNominalAccount =
                        subQueryItems.FirstOrDefault(p => p.NominalAccountCode == loopItem.NominalAccountCode && p.CostCentreCode == loopItem.CostCentreCode);
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = previousState;
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// An in-memory collection with a DbSet of accounts; an empty collection returns an empty
        /// list without querying that set.
        /// </summary>
        public static List<FixedAssetsNominalTransfer> IncludeIntendedNominalAccount(this ICollection<FixedAssetsNominalTransfer> query, DbSet<NominalAccount> subQuery)
        {
            List<FixedAssetsNominalTransfer> items = query.ToList();
            IEnumerable<string> NominalAccountCodes = items.Select(i => i.NominalAccountCode).Distinct();
            IEnumerable<string> CostCentreCodes = items.Select(i => i.CostCentreCode).Distinct();
            if (items.Count > 0)
            {
                List<NominalAccount> subQueryItems = subQuery
                    .Where(i => NominalAccountCodes.Contains(i.NominalAccountCode) && CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (FixedAssetsNominalTransfer loopItem in items)
                {
                    EntityState previousState = EntityState.Unchanged;
                    if (loopItem.ParentContext != null)
                    {
                        previousState = loopItem.ParentContext.Entry(loopItem).State;
                    }
                    // When the same code and cost centre pair appears on several rows, each row
                    // receives the same NominalAccount instance from subQueryItems, so a change
                    // made through one row's navigation property is visible through the others.
                    loopItem.IntendedNominalAccount =
                        subQueryItems.FirstOrDefault(p => p.NominalAccountCode == loopItem.NominalAccountCode && p.CostCentreCode == loopItem.CostCentreCode);
                    if (loopItem.ParentContext != null)
                    {
                        loopItem.ParentContext.Entry(loopItem).State = previousState;
                    }
                }
            }
            return items;
        }
    }
}
