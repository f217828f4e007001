using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Fill-in helpers for the navigation properties of PurchaseNominalTransfer. Every overload
    /// follows the same steps. It runs the source into a list and collects the distinct codes. It
    /// fetches all matching related rows in one query, then gives each record its match while
    /// keeping its change-tracking state. The overloads differ only in where the records and the
    /// related rows come from. The result is always a new list, never a queryable, so any later
    /// filtering runs in memory.
    /// </summary>
    public static class PurchaseNominalTransferExtensionMethods
    {
        /// <summary>
        /// Includes all of the associated <see cref="NominalAccount"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalAccount"/> entities on.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalAccount"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalAccountCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeIntendedNominalAccount(this DbSet<PurchaseNominalTransfer> __query)
        {
            // Runs the whole DbSet, so every transfer record in the table is loaded before any
            // related data is fetched.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            // Distinct is deferred. The codes are only enumerated when the related query below is
            // built, where Entity Framework turns Contains into a list of values in the SQL
            // filter.
            IEnumerable<string> ___NominalAccountCodes = __currentQueryResult.Select(i => i.NominalAccountCode).Distinct();
// Account code and cost centre are filtered as two separate sets, not as pairs. Example: records
// (A, X) and (B, Y) give account codes {A, B} and cost centres {X, Y}, so rows (A, Y) and (B, X)
// may also be fetched. The exact pairing is made in memory further down.
IEnumerable<string> ___CostCentreCodes = __currentQueryResult.Select(i => i.CostCentreCode).Distinct();


            // With no records there is nothing to match and no first record to read the context
            // from. The empty list is returned, and the linked database is neither checked nor
            // queried.
            if(__currentQueryResult.Count > 0)
            {
                // The linked database comes from the first record's context and is used for all
                // records, so every record is expected to belong to the same CompanyDatabase. The
                // cast throws InvalidCastException if the context is of another type.
                if (((CompanyDatabase)__currentQueryResult[0].ParentContext).PurchaseToNominalCompany is null)
                {
                    // Raised only when there is at least one record; an empty source never reaches
                    // this check.
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // One round trip for all records, however many there are, rather than one lookup
                // per record.
                List<NominalAccount> __relatedQueryData = ((CompanyDatabase)__currentQueryResult[0].ParentContext).PurchaseToNominalCompany.NominalAccounts.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    // This default only matters when there is no context, and in that case the
                    // restore below is skipped as well.
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Read before the navigation property is set, because setting it can
                        // change the state the context reports for this entry.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Both codes must match. With no match the property is set to null, replacing
                    // whatever it held. With several matches the first fetched row wins.
                    __loopItem.IntendedNominalAccount = __relatedQueryData.FirstOrDefault(p => p.NominalAccountCode == __loopItem.NominalAccountCode && p.CostCentreCode == __loopItem.CostCentreCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Puts the entry back into the state read above, so filling in the
                        // navigation property does not leave the transfer record marked as changed
                        // for the next save.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            // The same record objects as loaded, each now holding its matching account or null.
            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalAccount"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalAccount"/> entities on.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalAccount"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalAccountCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeIntendedNominalAccount(this IQueryable<PurchaseNominalTransfer> __query)
        {
            // Same steps as the DbSet overload, but only the records the caller's query selects
            // are loaded.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalAccountCodes = __currentQueryResult.Select(i => i.NominalAccountCode).Distinct();
// Separate sets, not pairs, so extra rows may be fetched; the pair is matched exactly in the loop.
IEnumerable<string> ___CostCentreCodes = __currentQueryResult.Select(i => i.CostCentreCode).Distinct();


            // An empty result returns at once without touching the linked database.
            if(__currentQueryResult.Count > 0)
            {
                // The first record's context must be a CompanyDatabase whose linked nominal
                // company has been opened.
                if (((CompanyDatabase)__currentQueryResult[0].ParentContext).PurchaseToNominalCompany is null)
                {
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // One query for every record's account.
                List<NominalAccount> __relatedQueryData = ((CompanyDatabase)__currentQueryResult[0].ParentContext).PurchaseToNominalCompany.NominalAccounts.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment so the restore below can undo any state
                        // change it causes.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null when no row has both codes; the first row wins on duplicates.
                    __loopItem.IntendedNominalAccount = __relatedQueryData.FirstOrDefault(p => p.NominalAccountCode == __loopItem.NominalAccountCode && p.CostCentreCode == __loopItem.CostCentreCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Keeps the fill-in from marking the record as changed.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalAccount"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalAccount"/> entities on.</param>
        /// <param name="__subQuery">IQueryable object to retreive the <see cref="NominalAccount"/> entities from.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalAccount"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalAccountCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeIntendedNominalAccount(this DbSet<PurchaseNominalTransfer> __query, IQueryable<NominalAccount> __subQuery)
        {
            // Related rows come from __subQuery instead of the linked company.
            // PurchaseToNominalCompany need not be open, and no record's context is cast.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalAccountCodes = __currentQueryResult.Select(i => i.NominalAccountCode).Distinct();
// Separate sets, not pairs; the in-memory match below picks the exact combination.
IEnumerable<string> ___CostCentreCodes = __currentQueryResult.Select(i => i.CostCentreCode).Distinct();


            // With an empty source __subQuery is never run.
            if(__currentQueryResult.Count > 0)
            {
                // Any filter already on __subQuery also applies. A record whose account is
                // filtered out there ends up with null.
                List<NominalAccount> __relatedQueryData = __subQuery.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Read before the assignment changes anything.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match; first fetched row on duplicates.
                    __loopItem.IntendedNominalAccount = __relatedQueryData.FirstOrDefault(p => p.NominalAccountCode == __loopItem.NominalAccountCode && p.CostCentreCode == __loopItem.CostCentreCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state so the record is not saved as edited.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalAccount"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalAccount"/> entities on.</param>
        /// <param name="__subQuery">IQueryable object to retreive the <see cref="NominalAccount"/> entities from.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalAccount"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalAccountCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeIntendedNominalAccount(this DbSet<PurchaseNominalTransfer> __query, DbSet<NominalAccount> __subQuery)
        {
            // DbSet source with a DbSet of accounts. This behaves like the IQueryable overloads,
            // but both tables are read unfiltered apart from the code filter.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalAccountCodes = __currentQueryResult.Select(i => i.NominalAccountCode).Distinct();
// Separate sets, not pairs; pairing happens in the loop.
IEnumerable<string> ___CostCentreCodes = __currentQueryResult.Select(i => i.CostCentreCode).Distinct();


            // Empty source: the accounts table is not queried.
            if(__currentQueryResult.Count > 0)
            {
                // Single query for all records' accounts.
                List<NominalAccount> __relatedQueryData = __subQuery.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null when no row matches both codes.
                    __loopItem.IntendedNominalAccount = __relatedQueryData.FirstOrDefault(p => p.NominalAccountCode == __loopItem.NominalAccountCode && p.CostCentreCode == __loopItem.CostCentreCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Keeps the record's tracked state as it was before the fill-in.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalAccount"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalAccount"/> entities on.</param>
        /// <param name="__subQuery">IQueryable object to retreive the <see cref="NominalAccount"/> entities from.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalAccount"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalAccountCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeIntendedNominalAccount(this IQueryable<PurchaseNominalTransfer> __query, IQueryable<NominalAccount> __subQuery)
        {
            // Both sides are caller-supplied queries. The source's filters decide which records
            // are loaded, and __subQuery's filters decide which accounts can be matched.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalAccountCodes = __currentQueryResult.Select(i => i.NominalAccountCode).Distinct();
// Separate sets, not pairs; pairing happens in the loop.
IEnumerable<string> ___CostCentreCodes = __currentQueryResult.Select(i => i.CostCentreCode).Distinct();


            // Empty source: __subQuery is not run.
            if(__currentQueryResult.Count > 0)
            {
                // One query for all records.
                List<NominalAccount> __relatedQueryData = __subQuery.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match; first row wins on duplicates.
                    __loopItem.IntendedNominalAccount = __relatedQueryData.FirstOrDefault(p => p.NominalAccountCode == __loopItem.NominalAccountCode && p.CostCentreCode == __loopItem.CostCentreCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalAccount"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalAccount"/> entities on.</param>
        /// <param name="__subQuery">IQueryable object to retreive the <see cref="NominalAccount"/> entities from.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalAccount"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalAccountCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeIntendedNominalAccount(this IQueryable<PurchaseNominalTransfer> __query, DbSet<NominalAccount> __subQuery)
        {
            // Filtered source with the whole accounts DbSet as the lookup; no linked company is
            // needed.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalAccountCodes = __currentQueryResult.Select(i => i.NominalAccountCode).Distinct();
// Separate sets, not pairs; pairing happens in the loop.
IEnumerable<string> ___CostCentreCodes = __currentQueryResult.Select(i => i.CostCentreCode).Distinct();


            // Empty source: nothing is queried.
            if(__currentQueryResult.Count > 0)
            {
                // One query for all records.
                List<NominalAccount> __relatedQueryData = __subQuery.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match.
                    __loopItem.IntendedNominalAccount = __relatedQueryData.FirstOrDefault(p => p.NominalAccountCode == __loopItem.NominalAccountCode && p.CostCentreCode == __loopItem.CostCentreCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalAccount"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalAccount"/> entities on.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalAccount"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalAccountCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeIntendedNominalAccount(this ICollection<PurchaseNominalTransfer> __query)
        {
            // ToList copies only the references. The records themselves are updated in place, so
            // the caller's collection sees the new values too, although the returned list is a
            // separate list. No database query runs for the source.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalAccountCodes = __currentQueryResult.Select(i => i.NominalAccountCode).Distinct();
// Separate sets, not pairs; pairing happens in the loop.
IEnumerable<string> ___CostCentreCodes = __currentQueryResult.Select(i => i.CostCentreCode).Distinct();


            // An empty collection returns an empty list without checking the linked database.
            if(__currentQueryResult.Count > 0)
            {
                // Every record is assumed to share the first record's CompanyDatabase, whose
                // linked company must be open.
                if (((CompanyDatabase)__currentQueryResult[0].ParentContext).PurchaseToNominalCompany is null)
                {
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // One query for all records.
                List<NominalAccount> __relatedQueryData = ((CompanyDatabase)__currentQueryResult[0].ParentContext).PurchaseToNominalCompany.NominalAccounts.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match; first row wins on duplicates.
                    __loopItem.IntendedNominalAccount = __relatedQueryData.FirstOrDefault(p => p.NominalAccountCode == __loopItem.NominalAccountCode && p.CostCentreCode == __loopItem.CostCentreCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalAccount"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalAccount"/> entities on.</param>
        /// <param name="__subQuery">IQueryable object to retreive the <see cref="NominalAccount"/> entities from.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalAccount"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalAccountCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeIntendedNominalAccount(this ICollection<PurchaseNominalTransfer> __query, IQueryable<NominalAccount> __subQuery)
        {
            // In-memory records with a caller-supplied account query. Records are updated in
            // place, and no linked company is needed.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalAccountCodes = __currentQueryResult.Select(i => i.NominalAccountCode).Distinct();
// Separate sets, not pairs; pairing happens in the loop.
IEnumerable<string> ___CostCentreCodes = __currentQueryResult.Select(i => i.CostCentreCode).Distinct();


            // Empty collection: __subQuery is not run.
            if(__currentQueryResult.Count > 0)
            {
                // Filters already on __subQuery also limit which accounts can be matched.
                List<NominalAccount> __relatedQueryData = __subQuery.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match.
                    __loopItem.IntendedNominalAccount = __relatedQueryData.FirstOrDefault(p => p.NominalAccountCode == __loopItem.NominalAccountCode && p.CostCentreCode == __loopItem.CostCentreCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalAccount"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalAccount"/> entities on.</param>
        /// <param name="__subQuery">IQueryable object to retreive the <see cref="NominalAccount"/> entities from.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalAccount"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalAccountCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeIntendedNominalAccount(this ICollection<PurchaseNominalTransfer> __query, DbSet<NominalAccount> __subQuery)
        {
            // In-memory records with the whole accounts DbSet as the lookup; records are updated
            // in place.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalAccountCodes = __currentQueryResult.Select(i => i.NominalAccountCode).Distinct();
// Separate sets, not pairs; pairing happens in the loop.
IEnumerable<string> ___CostCentreCodes = __currentQueryResult.Select(i => i.CostCentreCode).Distinct();


            // Empty collection: the accounts table is not queried.
            if(__currentQueryResult.Count > 0)
            {
                // One query for all records.
                List<NominalAccount> __relatedQueryData = __subQuery.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match.
                    __loopItem.IntendedNominalAccount = __relatedQueryData.FirstOrDefault(p => p.NominalAccountCode == __loopItem.NominalAccountCode && p.CostCentreCode == __loopItem.CostCentreCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalDepartment"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalDepartment"/> entities on.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalDepartment"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalDepartmentCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeNominalDepartment(this DbSet<PurchaseNominalTransfer> __query)
        {
            // Department fill-in. It matches on NominalDepartmentCode alone, so the fetched rows
            // are exactly the departments the records name, with no extra combinations as in the
            // account fill-in. The whole DbSet is loaded first.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            // Deferred; enumerated when the query below is translated into a value-list filter.
            IEnumerable<string> ___NominalDepartmentCodes = __currentQueryResult.Select(i => i.NominalDepartmentCode).Distinct();


            // With no records, the linked database is neither checked nor queried.
            if(__currentQueryResult.Count > 0)
            {
                // The first record's context must be a CompanyDatabase with the linked nominal
                // company opened. All records are served from that one database.
                if (((CompanyDatabase)__currentQueryResult[0].ParentContext).PurchaseToNominalCompany is null)
                {
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // One round trip for all records' departments.
                List<NominalDepartment> __relatedQueryData = ((CompanyDatabase)__currentQueryResult[0].ParentContext).PurchaseToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    // Only used when there is a context; otherwise the restore is skipped too.
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Read before the assignment, which can change the reported state.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null when no department has the code, replacing any earlier value; first row
                    // wins on duplicates.
                    __loopItem.NominalDepartment = __relatedQueryData.FirstOrDefault(p => p.NominalDepartmentCode == __loopItem.NominalDepartmentCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Keeps the fill-in from marking the record as changed.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalDepartment"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalDepartment"/> entities on.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalDepartment"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalDepartmentCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeNominalDepartment(this IQueryable<PurchaseNominalTransfer> __query)
        {
            // Department fill-in for the caller's filtered query, read from the linked nominal
            // company.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalDepartmentCodes = __currentQueryResult.Select(i => i.NominalDepartmentCode).Distinct();


            // An empty result skips the linked database.
            if(__currentQueryResult.Count > 0)
            {
                // Requires the first record's CompanyDatabase to have its linked company opened.
                if (((CompanyDatabase)__currentQueryResult[0].ParentContext).PurchaseToNominalCompany is null)
                {
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // One query for all departments.
                List<NominalDepartment> __relatedQueryData = ((CompanyDatabase)__currentQueryResult[0].ParentContext).PurchaseToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match.
                    __loopItem.NominalDepartment = __relatedQueryData.FirstOrDefault(p => p.NominalDepartmentCode == __loopItem.NominalDepartmentCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalDepartment"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalDepartment"/> entities on.</param>
        /// <param name="__subQuery">IQueryable object to retreive the <see cref="NominalDepartment"/> entities from.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalDepartment"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalDepartmentCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeNominalDepartment(this DbSet<PurchaseNominalTransfer> __query, IQueryable<NominalDepartment> __subQuery)
        {
            // Departments come from __subQuery. The linked company need not be open, and no
            // context is cast.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalDepartmentCodes = __currentQueryResult.Select(i => i.NominalDepartmentCode).Distinct();


            // Empty source: __subQuery is not run.
            if(__currentQueryResult.Count > 0)
            {
                // Filters on __subQuery also limit which departments can be matched.
                List<NominalDepartment> __relatedQueryData = __subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match; first row wins on duplicates.
                    __loopItem.NominalDepartment = __relatedQueryData.FirstOrDefault(p => p.NominalDepartmentCode == __loopItem.NominalDepartmentCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalDepartment"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalDepartment"/> entities on.</param>
        /// <param name="__subQuery">IQueryable object to retreive the <see cref="NominalDepartment"/> entities from.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalDepartment"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalDepartmentCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeNominalDepartment(this DbSet<PurchaseNominalTransfer> __query, DbSet<NominalDepartment> __subQuery)
        {
            // Whole transfer table with the whole departments DbSet as the lookup.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalDepartmentCodes = __currentQueryResult.Select(i => i.NominalDepartmentCode).Distinct();


            // Empty source: nothing is queried.
            if(__currentQueryResult.Count > 0)
            {
                // One query for all records.
                List<NominalDepartment> __relatedQueryData = __subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match.
                    __loopItem.NominalDepartment = __relatedQueryData.FirstOrDefault(p => p.NominalDepartmentCode == __loopItem.NominalDepartmentCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalDepartment"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalDepartment"/> entities on.</param>
        /// <param name="__subQuery">IQueryable object to retreive the <see cref="NominalDepartment"/> entities from.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalDepartment"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalDepartmentCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeNominalDepartment(this IQueryable<PurchaseNominalTransfer> __query, IQueryable<NominalDepartment> __subQuery)
        {
            // Both the records and the departments come from caller-supplied queries.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalDepartmentCodes = __currentQueryResult.Select(i => i.NominalDepartmentCode).Distinct();


            // Empty source: __subQuery is not run.
            if(__currentQueryResult.Count > 0)
            {
                // One query; filters on __subQuery still apply.
                List<NominalDepartment> __relatedQueryData = __subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match.
                    __loopItem.NominalDepartment = __relatedQueryData.FirstOrDefault(p => p.NominalDepartmentCode == __loopItem.NominalDepartmentCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalDepartment"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalDepartment"/> entities on.</param>
        /// <param name="__subQuery">IQueryable object to retreive the <see cref="NominalDepartment"/> entities from.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalDepartment"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalDepartmentCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeNominalDepartment(this IQueryable<PurchaseNominalTransfer> __query, DbSet<NominalDepartment> __subQuery)
        {
            // Filtered source with the whole departments DbSet as the lookup.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalDepartmentCodes = __currentQueryResult.Select(i => i.NominalDepartmentCode).Distinct();


            // Empty source: nothing is queried.
            if(__currentQueryResult.Count > 0)
            {
                // One query for all records.
                List<NominalDepartment> __relatedQueryData = __subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match.
                    __loopItem.NominalDepartment = __relatedQueryData.FirstOrDefault(p => p.NominalDepartmentCode == __loopItem.NominalDepartmentCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalDepartment"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalDepartment"/> entities on.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalDepartment"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalDepartmentCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeNominalDepartment(this ICollection<PurchaseNominalTransfer> __query)
        {
            // In-memory records are updated in place. The linked company of the first record's
            // CompanyDatabase is the department source.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalDepartmentCodes = __currentQueryResult.Select(i => i.NominalDepartmentCode).Distinct();


            // An empty collection skips the linked database.
            if(__currentQueryResult.Count > 0)
            {
                // That linked company must have been opened before this call.
                if (((CompanyDatabase)__currentQueryResult[0].ParentContext).PurchaseToNominalCompany is null)
                {
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // One query for all records.
                List<NominalDepartment> __relatedQueryData = ((CompanyDatabase)__currentQueryResult[0].ParentContext).PurchaseToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match.
                    __loopItem.NominalDepartment = __relatedQueryData.FirstOrDefault(p => p.NominalDepartmentCode == __loopItem.NominalDepartmentCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalDepartment"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalDepartment"/> entities on.</param>
        /// <param name="__subQuery">IQueryable object to retreive the <see cref="NominalDepartment"/> entities from.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalDepartment"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalDepartmentCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeNominalDepartment(this ICollection<PurchaseNominalTransfer> __query, IQueryable<NominalDepartment> __subQuery)
        {
            // In-memory records with a caller-supplied department query; no linked company is
            // needed.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalDepartmentCodes = __currentQueryResult.Select(i => i.NominalDepartmentCode).Distinct();


            // Empty collection: __subQuery is not run.
            if(__currentQueryResult.Count > 0)
            {
                // Filters on __subQuery also limit the matches.
                List<NominalDepartment> __relatedQueryData = __subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match.
                    __loopItem.NominalDepartment = __relatedQueryData.FirstOrDefault(p => p.NominalDepartmentCode == __loopItem.NominalDepartmentCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalDepartment"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalDepartment"/> entities on.</param>
        /// <param name="__subQuery">IQueryable object to retreive the <see cref="NominalDepartment"/> entities from.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalDepartment"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalDepartmentCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeNominalDepartment(this ICollection<PurchaseNominalTransfer> __query, DbSet<NominalDepartment> __subQuery)
        {
            // In-memory records with the whole departments DbSet as the lookup.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalDepartmentCodes = __currentQueryResult.Select(i => i.NominalDepartmentCode).Distinct();


            // Empty collection: nothing is queried.
            if(__currentQueryResult.Count > 0)
            {
                // One query for all records.
                List<NominalDepartment> __relatedQueryData = __subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match.
                    __loopItem.NominalDepartment = __relatedQueryData.FirstOrDefault(p => p.NominalDepartmentCode == __loopItem.NominalDepartmentCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalProject"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalProject"/> entities on.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalProject"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalProjectCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeNominalProject(this DbSet<PurchaseNominalTransfer> __query)
        {
            // Project fill-in. It matches on NominalProjectCode alone and follows the same steps
            // as the department fill-in. The whole DbSet is loaded first.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            // Deferred; enumerated when the query below is translated.
            IEnumerable<string> ___NominalProjectCodes = __currentQueryResult.Select(i => i.NominalProjectCode).Distinct();


            // With no records, the linked database is neither checked nor queried.
            if(__currentQueryResult.Count > 0)
            {
                // The first record's CompanyDatabase must have its linked nominal company opened,
                // and it serves all records.
                if (((CompanyDatabase)__currentQueryResult[0].ParentContext).PurchaseToNominalCompany is null)
                {
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // One round trip for all records' projects.
                List<NominalProject> __relatedQueryData = ((CompanyDatabase)__currentQueryResult[0].ParentContext).PurchaseToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    // Only used when there is a context.
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Read before the assignment, which can change the reported state.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null when no project has the code, replacing any earlier value; first row
                    // wins on duplicates.
                    __loopItem.NominalProject = __relatedQueryData.FirstOrDefault(p => p.NominalProjectCode == __loopItem.NominalProjectCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Keeps the fill-in from marking the record as changed.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalProject"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalProject"/> entities on.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalProject"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalProjectCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeNominalProject(this IQueryable<PurchaseNominalTransfer> __query)
        {
            // Project fill-in for the caller's filtered query, read from the linked nominal
            // company.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalProjectCodes = __currentQueryResult.Select(i => i.NominalProjectCode).Distinct();


            // An empty result skips the linked database.
            if(__currentQueryResult.Count > 0)
            {
                // Requires the linked company to be open.
                if (((CompanyDatabase)__currentQueryResult[0].ParentContext).PurchaseToNominalCompany is null)
                {
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // One query for all projects.
                List<NominalProject> __relatedQueryData = ((CompanyDatabase)__currentQueryResult[0].ParentContext).PurchaseToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match.
                    __loopItem.NominalProject = __relatedQueryData.FirstOrDefault(p => p.NominalProjectCode == __loopItem.NominalProjectCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalProject"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalProject"/> entities on.</param>
        /// <param name="__subQuery">IQueryable object to retreive the <see cref="NominalProject"/> entities from.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalProject"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalProjectCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeNominalProject(this DbSet<PurchaseNominalTransfer> __query, IQueryable<NominalProject> __subQuery)
        {
            // Projects come from __subQuery; the linked company need not be open.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalProjectCodes = __currentQueryResult.Select(i => i.NominalProjectCode).Distinct();


            // Empty source: __subQuery is not run.
            if(__currentQueryResult.Count > 0)
            {
                // Filters on __subQuery also limit the matches.
                List<NominalProject> __relatedQueryData = __subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match.
                    __loopItem.NominalProject = __relatedQueryData.FirstOrDefault(p => p.NominalProjectCode == __loopItem.NominalProjectCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalProject"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalProject"/> entities on.</param>
        /// <param name="__subQuery">IQueryable object to retreive the <see cref="NominalProject"/> entities from.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalProject"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalProjectCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeNominalProject(this DbSet<PurchaseNominalTransfer> __query, DbSet<NominalProject> __subQuery)
        {
            // Whole transfer table with the whole projects DbSet as the lookup.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalProjectCodes = __currentQueryResult.Select(i => i.NominalProjectCode).Distinct();


            // Empty source: nothing is queried.
            if(__currentQueryResult.Count > 0)
            {
                // One query for all records.
                List<NominalProject> __relatedQueryData = __subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match.
                    __loopItem.NominalProject = __relatedQueryData.FirstOrDefault(p => p.NominalProjectCode == __loopItem.NominalProjectCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalProject"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalProject"/> entities on.</param>
        /// <param name="__subQuery">IQueryable object to retreive the <see cref="NominalProject"/> entities from.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalProject"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalProjectCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeNominalProject(this IQueryable<PurchaseNominalTransfer> __query, IQueryable<NominalProject> __subQuery)
        {
            // Both the records and the projects come from caller-supplied queries.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalProjectCodes = __currentQueryResult.Select(i => i.NominalProjectCode).Distinct();


            // Empty source: __subQuery is not run.
            if(__currentQueryResult.Count > 0)
            {
                // One query; filters on __subQuery still apply.
                List<NominalProject> __relatedQueryData = __subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match.
                    __loopItem.NominalProject = __relatedQueryData.FirstOrDefault(p => p.NominalProjectCode == __loopItem.NominalProjectCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalProject"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalProject"/> entities on.</param>
        /// <param name="__subQuery">IQueryable object to retreive the <see cref="NominalProject"/> entities from.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalProject"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalProjectCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeNominalProject(this IQueryable<PurchaseNominalTransfer> __query, DbSet<NominalProject> __subQuery)
        {
            // Filtered source with the whole projects DbSet as the lookup.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalProjectCodes = __currentQueryResult.Select(i => i.NominalProjectCode).Distinct();


            // Empty source: nothing is queried.
            if(__currentQueryResult.Count > 0)
            {
                // One query for all records.
                List<NominalProject> __relatedQueryData = __subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match.
                    __loopItem.NominalProject = __relatedQueryData.FirstOrDefault(p => p.NominalProjectCode == __loopItem.NominalProjectCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalProject"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalProject"/> entities on.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalProject"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalProjectCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeNominalProject(this ICollection<PurchaseNominalTransfer> __query)
        {
            // In-memory records are updated in place, with projects read from the first record's
            // linked company.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalProjectCodes = __currentQueryResult.Select(i => i.NominalProjectCode).Distinct();


            // An empty collection skips the linked database.
            if(__currentQueryResult.Count > 0)
            {
                // That linked company must have been opened before this call.
                if (((CompanyDatabase)__currentQueryResult[0].ParentContext).PurchaseToNominalCompany is null)
                {
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // One query for all records.
                List<NominalProject> __relatedQueryData = ((CompanyDatabase)__currentQueryResult[0].ParentContext).PurchaseToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match.
                    __loopItem.NominalProject = __relatedQueryData.FirstOrDefault(p => p.NominalProjectCode == __loopItem.NominalProjectCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalProject"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalProject"/> entities on.</param>
        /// <param name="__subQuery">IQueryable object to retreive the <see cref="NominalProject"/> entities from.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalProject"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalProjectCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeNominalProject(this ICollection<PurchaseNominalTransfer> __query, IQueryable<NominalProject> __subQuery)
        {
            // In-memory records with a caller-supplied project query; no linked company is needed.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalProjectCodes = __currentQueryResult.Select(i => i.NominalProjectCode).Distinct();


            // Empty collection: __subQuery is not run.
            if(__currentQueryResult.Count > 0)
            {
                // Filters on __subQuery also limit the matches.
                List<NominalProject> __relatedQueryData = __subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match.
                    __loopItem.NominalProject = __relatedQueryData.FirstOrDefault(p => p.NominalProjectCode == __loopItem.NominalProjectCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }

        /// <summary>
        /// Includes all of the associated <see cref="NominalProject"/> entities on one of the custom queryables underpinning the database.
        /// </summary>
        /// <param name="__query">Custom DbSet on the database to include the <see cref="NominalProject"/> entities on.</param>
        /// <param name="__subQuery">IQueryable object to retreive the <see cref="NominalProject"/> entities from.</param>
        /// <returns>The original queryable, with all the included <see cref="NominalProject"/> entities that are associated with the <see cref="PurchaseNominalTransfer.NominalProjectCode"/> field.</returns>
        public static List<PurchaseNominalTransfer> IncludeNominalProject(this ICollection<PurchaseNominalTransfer> __query, DbSet<NominalProject> __subQuery)
        {
            // In-memory records with the whole projects DbSet as the lookup.
            List<PurchaseNominalTransfer> __currentQueryResult = __query.ToList();

            IEnumerable<string> ___NominalProjectCodes = __currentQueryResult.Select(i => i.NominalProjectCode).Distinct();


            // Empty collection: nothing is queried.
            if(__currentQueryResult.Count > 0)
            {
                // One query for all records.
                List<NominalProject> __relatedQueryData = __subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach(var __loopItem in __currentQueryResult)
                {
                    var __initialState = EntityState.Unchanged;
                    if(!(__loopItem.ParentContext is null))
                    {
                        // Captured before the assignment.
                        __initialState = __loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Null on no match.
                    __loopItem.NominalProject = __relatedQueryData.FirstOrDefault(p => p.NominalProjectCode == __loopItem.NominalProjectCode);

                    if(!(__loopItem.ParentContext is null))
                    {
                        // Restores the earlier state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __initialState;
                    }
                }
            }

            return __currentQueryResult;
        }
    }
}
