/*
 * Loads PayrollNominalTransfer rows into a list and fills one of three reference properties on
 * each row with a second, batched lookup. NominalDepartment is matched by department code,
 * IntendedNominalAccount by account code plus cost centre code, and NominalProject by project
 * code. Every method follows the same path: materialise the source with ToList, collect the
 * distinct key codes, fetch the candidate reference rows in one query, then match them to each row
 * in memory. Overloads without a second argument read from the PayrollToNominalCompany database of
 * the first row's CompanyDatabase and throw if it is not open. Overloads with one use the caller's
 * set or query instead, and all of them save and restore each row's tracked state around the
 * assignment.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The methods extend three source shapes: a DbSet, any IQueryable and an in-memory
    /// ICollection. They return a List rather than a query, so any filtering of the transfers must
    /// be applied before the call, not after it. Each returned list holds the same entity objects
    /// that were loaded or passed in. On each of them the chosen reference property now holds a
    /// match, or null where none was found.
    /// </summary>
    public static class PayrollNominalTransferExtensionMethods
    {
        /// <summary>
        /// Runs the whole DbSet, so every PayrollNominalTransfer in the set is loaded. Departments
        /// are read from the PayrollToNominalCompany database reached through the first loaded
        /// row's context.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeNominalDepartment(this DbSet<PayrollNominalTransfer> ___query)
        {
            // ToList executes the query once. Everything after this works only on the in-memory
            // list, which is also what the method returns.
            var __collection = ___query.ToList();
            // Distinct is deferred and is evaluated when the lookup filter below runs. Codes
            // shared by several rows appear once, so rows with codes D1, D1 and D2 give the set
            // {D1, D2}.
            var __codes = __collection.Select(i => i.NominalDepartmentCode).Distinct();
            // On an empty result nothing is looked up and the open-database check is skipped. An
            // empty list therefore comes back even when PayrollToNominalCompany is null.
            if (__collection.Count > 0)
            {
                // All rows are taken to share the first row's ParentContext, which must be a
                // CompanyDatabase for this cast. Its PayrollToNominalCompany must already have
                // been opened by the caller.
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)__collection.First().ParentContext).PayrollToNominalCompany == null)
                {
                    // Thrown as a plain Exception, so a caller can only catch it as Exception.
                    throw new System.Exception("PayrollToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // A single query fetches just the departments whose code is in the distinct set,
                // rather than one query per transfer row.
                var __subCollection = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)__collection.First().ParentContext).PayrollToNominalCompany.NominalDepartments.Where(i => __codes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    // The Unchanged default is only an initial value. It is written back only when
                    // ParentContext is non-null, and by then it has been replaced by the entity's
                    // tracked state.
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        // The state is read before the assignment because setting a reference
                        // property on a tracked entity can change what the context records for
                        // that entity.
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // FirstOrDefault sets the property to null when no fetched department has the
                    // row's code, overwriting any earlier value. If several fetched departments
                    // share the code, the first in the fetched list wins.
                    __loopItem.NominalDepartment = __subCollection.FirstOrDefault(p => p.NominalDepartmentCode == __loopItem.NominalDepartmentCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Putting the saved state back keeps the fill from looking like an edit,
                        // so a later SaveChanges does not treat these rows as changed just because
                        // the department was attached.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            // The list is new, but its items are the entity objects loaded above.
            return __collection;
        }

        /// <summary>
        /// Same steps as the DbSet form, but it accepts an already composed query. Only the rows
        /// that query yields are loaded and given a department.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeNominalDepartment(this IQueryable<PayrollNominalTransfer> ___query)
        {
            // The caller's query executes here, so any Where, OrderBy or paging applied before the
            // call decides which transfers come back.
            var __collection = ___query.ToList();
            var __codes = __collection.Select(i => i.NominalDepartmentCode).Distinct();
            if (__collection.Count > 0)
            {
                // Only the first row's context is consulted. Every row is matched against the
                // departments of that one context's PayrollToNominalCompany.
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)__collection.First().ParentContext).PayrollToNominalCompany == null)
                {
                    throw new System.Exception("PayrollToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // Departments are fetched in one batch, restricted to the distinct codes gathered
                // from the loaded rows.
                var __subCollection = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)__collection.First().ParentContext).PayrollToNominalCompany.NominalDepartments.Where(i => __codes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    // Replaced by the tracked state when the row has a context; otherwise it is
                    // never used.
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // A row whose code has no fetched department ends up with a null
                    // NominalDepartment.
                    __loopItem.NominalDepartment = __subCollection.FirstOrDefault(p => p.NominalDepartmentCode == __loopItem.NominalDepartmentCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Restores the state captured before the assignment, so the context does
                        // not see the fill as a change.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// Takes departments from the caller's query instead of the PayrollToNominalCompany
        /// database. No open-database check is made, and ParentContext matters only for saving and
        /// restoring each row's tracked state.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeNominalDepartment(this DbSet<PayrollNominalTransfer> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            // Loads every transfer in the set; the department source passed in does not narrow
            // which transfers are returned.
            var __collection = ___query.ToList();
            var __codes = __collection.Select(i => i.NominalDepartmentCode).Distinct();
            if (__collection.Count > 0)
            {
                // The caller's department query is narrowed by the distinct codes and executed
                // once. Any filter it already carries also applies, so a department it excludes
                // leaves the matching rows with null.
                var __subCollection = ___subQuery.Where(i => __codes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    // Rows without a ParentContext are just assigned; only rows with one have
                    // their state read and restored.
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // Matching is done in memory against the fetched list with the == operator of
                    // the code's type.
                    __loopItem.NominalDepartment = __subCollection.FirstOrDefault(p => p.NominalDepartmentCode == __loopItem.NominalDepartmentCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Writes back the state read before the assignment.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// DbSet source with a DbSet of departments. The whole department set is searched, narrowed
        /// only by the codes of the loaded transfers.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeNominalDepartment(this DbSet<PayrollNominalTransfer> ___query, DbSet<NominalDepartment> ___subQuery)
        {
            // Every transfer in the set is loaded before any department is read.
            var __collection = ___query.ToList();
            var __codes = __collection.Select(i => i.NominalDepartmentCode).Distinct();
            if (__collection.Count > 0)
            {
                // The code filter runs against the department set, so only departments used by at
                // least one loaded transfer are brought into memory.
                var __subCollection = ___subQuery.Where(i => __codes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    // Used only as a starting value until the tracked state is read.
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // A transfer keeps a null department when its code matches none of the fetched
                    // rows.
                    __loopItem.NominalDepartment = __subCollection.FirstOrDefault(p => p.NominalDepartmentCode == __loopItem.NominalDepartmentCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Re-applies the pre-assignment state for tracked rows.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// Both the transfers and the departments come from caller-supplied queries. The first
        /// decides which transfers are loaded; the second decides which departments can be matched.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeNominalDepartment(this IQueryable<PayrollNominalTransfer> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            // Executes the transfer query; nothing is looked up if it yields no rows.
            var __collection = ___query.ToList();
            var __codes = __collection.Select(i => i.NominalDepartmentCode).Distinct();
            if (__collection.Count > 0)
            {
                // One execution of the department query, combined with the code filter.
                var __subCollection = ___subQuery.Where(i => __codes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    // Starting value only; overwritten for rows that have a context.
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // Picks the first fetched department whose code equals the row's, or null.
                    __loopItem.NominalDepartment = __subCollection.FirstOrDefault(p => p.NominalDepartmentCode == __loopItem.NominalDepartmentCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Restores the captured state so attaching the department is not recorded
                        // as a change.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// Caller-composed transfer query matched against an entire department DbSet; no
        /// PayrollToNominalCompany check is made.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeNominalDepartment(this IQueryable<PayrollNominalTransfer> ___query, DbSet<NominalDepartment> ___subQuery)
        {
            // The transfer query runs once here.
            var __collection = ___query.ToList();
            var __codes = __collection.Select(i => i.NominalDepartmentCode).Distinct();
            if (__collection.Count > 0)
            {
                // Only departments whose codes occur among the loaded transfers are fetched.
                var __subCollection = ___subQuery.Where(i => __codes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        // The state is read through the row's own ParentContext, which may differ
                        // from the context behind the department set.
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // Null when no fetched department carries the row's code.
                    __loopItem.NominalDepartment = __subCollection.FirstOrDefault(p => p.NominalDepartmentCode == __loopItem.NominalDepartmentCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Writes the saved state back after the assignment.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// Works on transfers already in memory, such as a previously loaded collection, rather
        /// than running a transfer query.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeNominalDepartment(this ICollection<PayrollNominalTransfer> ___query)
        {
            // ToList copies the item references into a new list. The caller's collection is not
            // changed apart from the properties of its items, which are the same objects.
            var __collection = ___query.ToList();
            // Codes come from the in-memory items, so unsaved edits to a code are what get looked
            // up.
            var __codes = __collection.Select(i => i.NominalDepartmentCode).Distinct();
            if (__collection.Count > 0)
            {
                // The first item must carry a CompanyDatabase ParentContext with
                // PayrollToNominalCompany opened. An item created in memory without a context
                // cannot pass this check.
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)__collection.First().ParentContext).PayrollToNominalCompany == null)
                {
                    throw new System.Exception("PayrollToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // Departments are read from the first item's company context in a single query.
                var __subCollection = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)__collection.First().ParentContext).PayrollToNominalCompany.NominalDepartments.Where(i => __codes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    // Only used as an initial value; rows with a context replace it before use.
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // Overwrites any department already set on the item, including with null when
                    // no match is fetched.
                    __loopItem.NominalDepartment = __subCollection.FirstOrDefault(p => p.NominalDepartmentCode == __loopItem.NominalDepartmentCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Restores the item's tracked state as it was before the assignment.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            // An empty input collection yields an empty list with no query made.
            return __collection;
        }

        /// <summary>
        /// In-memory transfers with a caller-supplied department query; no context check is needed
        /// for the lookup itself.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeNominalDepartment(this ICollection<PayrollNominalTransfer> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            // Copies the caller's items into a new list; the entities are shared.
            var __collection = ___query.ToList();
            var __codes = __collection.Select(i => i.NominalDepartmentCode).Distinct();
            if (__collection.Count > 0)
            {
                // The department query, narrowed by the distinct codes, runs once when the
                // collection is not empty.
                var __subCollection = ___subQuery.Where(i => __codes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        // Read from the item's own context when it has one.
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // First matching department by code, or null.
                    __loopItem.NominalDepartment = __subCollection.FirstOrDefault(p => p.NominalDepartmentCode == __loopItem.NominalDepartmentCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Puts the tracked state back so the assignment leaves the entry's state
                        // as it was.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// In-memory transfers matched against a whole department DbSet, narrowed only by the codes
        /// present.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeNominalDepartment(this ICollection<PayrollNominalTransfer> ___query, DbSet<NominalDepartment> ___subQuery)
        {
            // Copying to a list lets the method return a List whatever ICollection was passed.
            var __collection = ___query.ToList();
            var __codes = __collection.Select(i => i.NominalDepartmentCode).Distinct();
            if (__collection.Count > 0)
            {
                // Only departments whose codes occur among the items are loaded.
                var __subCollection = ___subQuery.Where(i => __codes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // The in-memory match uses the code type's == operator against the fetched
                    // departments.
                    __loopItem.NominalDepartment = __subCollection.FirstOrDefault(p => p.NominalDepartmentCode == __loopItem.NominalDepartmentCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // The saved state is re-applied for items with a context.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// Fills IntendedNominalAccount, keyed by the pair of NominalAccountCode and
        /// CostCentreCode, from the NominalAccounts of PayrollToNominalCompany.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeIntendedNominalAccount(this DbSet<PayrollNominalTransfer> ___query)
        {
            var __collection = ___query.ToList();
            // The account codes and cost centre codes are gathered as two separate sets. The
            // pairing between them is lost here and recovered in the loop below.
            var __accountCodes = __collection.Select(i => i.NominalAccountCode).Distinct();
            var __costCentreCodes = __collection.Select(i => i.CostCentreCode).Distinct();
            // An empty result skips both the open-database check and the account query.
            if (__collection.Count > 0)
            {
                // The first row's context must be a CompanyDatabase whose PayrollToNominalCompany
                // is already open.
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)__collection.First().ParentContext).PayrollToNominalCompany == null)
                {
                    throw new System.Exception("PayrollToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // Each code is tested only against its own set, so more accounts can be fetched
                // than needed. Rows (A, C1) and (B, C2) give sets {A, B} and {C1, C2}, which also
                // admit accounts (A, C2) and (B, C1).
                var __subCollection = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)__collection.First().ParentContext).PayrollToNominalCompany.NominalAccounts.Where(i => __accountCodes.Contains(i.NominalAccountCode) && __costCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    // Starting value only; replaced by the tracked state when the row has a
                    // context.
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // Both codes must match here, so in that example row (A, C1) gets only the
                    // account with code A and cost centre C1. It gets null if no such account was
                    // fetched.
                    __loopItem.IntendedNominalAccount = __subCollection.FirstOrDefault(p => p.NominalAccountCode == __loopItem.NominalAccountCode && p.CostCentreCode == __loopItem.CostCentreCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Restores the state so attaching the account is not recorded as an edit.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// Same pair-keyed account lookup for a caller-composed transfer query; only the rows it
        /// yields are loaded.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeIntendedNominalAccount(this IQueryable<PayrollNominalTransfer> ___query)
        {
            // The transfer query runs here, once.
            var __collection = ___query.ToList();
            var __accountCodes = __collection.Select(i => i.NominalAccountCode).Distinct();
            var __costCentreCodes = __collection.Select(i => i.CostCentreCode).Distinct();
            if (__collection.Count > 0)
            {
                // Checked against the first row's context only; all rows are matched against that
                // context's accounts.
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)__collection.First().ParentContext).PayrollToNominalCompany == null)
                {
                    throw new System.Exception("PayrollToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // The fetch may include account and cost centre combinations that no row uses; the
                // loop ignores them.
                var __subCollection = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)__collection.First().ParentContext).PayrollToNominalCompany.NominalAccounts.Where(i => __accountCodes.Contains(i.NominalAccountCode) && __costCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // Null when no fetched account has both the row's account code and its cost
                    // centre code.
                    __loopItem.IntendedNominalAccount = __subCollection.FirstOrDefault(p => p.NominalAccountCode == __loopItem.NominalAccountCode && p.CostCentreCode == __loopItem.CostCentreCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Writes back the state captured before the assignment.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// Takes accounts from the caller's query instead of PayrollToNominalCompany, so no
        /// open-database check is made.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeIntendedNominalAccount(this DbSet<PayrollNominalTransfer> ___query, IQueryable<NominalAccount> ___subQuery)
        {
            // Loads every transfer in the set.
            var __collection = ___query.ToList();
            var __accountCodes = __collection.Select(i => i.NominalAccountCode).Distinct();
            var __costCentreCodes = __collection.Select(i => i.CostCentreCode).Distinct();
            if (__collection.Count > 0)
            {
                // Adds the two independent code filters to the caller's query. Any filter it
                // already has can leave rows with no matching account.
                var __subCollection = ___subQuery.Where(i => __accountCodes.Contains(i.NominalAccountCode) && __costCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        // Only rows attached to a context have their state read and restored.
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // The exact pair is matched in memory; the first fetched account with both
                    // codes wins.
                    __loopItem.IntendedNominalAccount = __subCollection.FirstOrDefault(p => p.NominalAccountCode == __loopItem.NominalAccountCode && p.CostCentreCode == __loopItem.CostCentreCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Re-applies the pre-assignment state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// DbSet transfers matched by code pair against an entire account DbSet.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeIntendedNominalAccount(this DbSet<PayrollNominalTransfer> ___query, DbSet<NominalAccount> ___subQuery)
        {
            // Every transfer in the set is loaded first.
            var __collection = ___query.ToList();
            var __accountCodes = __collection.Select(i => i.NominalAccountCode).Distinct();
            var __costCentreCodes = __collection.Select(i => i.CostCentreCode).Distinct();
            if (__collection.Count > 0)
            {
                // One query returns accounts whose account code and cost centre code each occur
                // somewhere among the loaded rows.
                var __subCollection = ___subQuery.Where(i => __accountCodes.Contains(i.NominalAccountCode) && __costCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // Pairs are matched here, since the query above only filtered each code on its
                    // own.
                    __loopItem.IntendedNominalAccount = __subCollection.FirstOrDefault(p => p.NominalAccountCode == __loopItem.NominalAccountCode && p.CostCentreCode == __loopItem.CostCentreCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Restores the tracked state for rows with a context.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// Both transfers and accounts come from caller-supplied queries; neither is checked
        /// against PayrollToNominalCompany.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeIntendedNominalAccount(this IQueryable<PayrollNominalTransfer> ___query, IQueryable<NominalAccount> ___subQuery)
        {
            // Executes the transfer query; with no rows, the account query is never run.
            var __collection = ___query.ToList();
            var __accountCodes = __collection.Select(i => i.NominalAccountCode).Distinct();
            var __costCentreCodes = __collection.Select(i => i.CostCentreCode).Distinct();
            if (__collection.Count > 0)
            {
                // The account query runs once, with the two code-set filters added.
                var __subCollection = ___subQuery.Where(i => __accountCodes.Contains(i.NominalAccountCode) && __costCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    // Used only if replaced by a tracked state; detached rows never read it.
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // Null when the pair has no fetched account.
                    __loopItem.IntendedNominalAccount = __subCollection.FirstOrDefault(p => p.NominalAccountCode == __loopItem.NominalAccountCode && p.CostCentreCode == __loopItem.CostCentreCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Puts the captured state back after the assignment.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// Caller-composed transfer query matched against a whole account DbSet.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeIntendedNominalAccount(this IQueryable<PayrollNominalTransfer> ___query, DbSet<NominalAccount> ___subQuery)
        {
            // Runs the transfer query once.
            var __collection = ___query.ToList();
            var __accountCodes = __collection.Select(i => i.NominalAccountCode).Distinct();
            var __costCentreCodes = __collection.Select(i => i.CostCentreCode).Distinct();
            if (__collection.Count > 0)
            {
                // Narrows the account set by the two code sets before loading it.
                var __subCollection = ___subQuery.Where(i => __accountCodes.Contains(i.NominalAccountCode) && __costCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        // The row's own context supplies its state, independently of the account
                        // set's source.
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // Requires equality on both codes; matching on one alone does not attach an
                    // account.
                    __loopItem.IntendedNominalAccount = __subCollection.FirstOrDefault(p => p.NominalAccountCode == __loopItem.NominalAccountCode && p.CostCentreCode == __loopItem.CostCentreCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Re-applies the state read before the assignment.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// In-memory transfers filled with their account from the first item's
        /// PayrollToNominalCompany.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeIntendedNominalAccount(this ICollection<PayrollNominalTransfer> ___query)
        {
            // Copies the references into a new list; the caller's items are the objects that get
            // updated.
            var __collection = ___query.ToList();
            var __accountCodes = __collection.Select(i => i.NominalAccountCode).Distinct();
            var __costCentreCodes = __collection.Select(i => i.CostCentreCode).Distinct();
            // No lookup for an empty collection.
            if (__collection.Count > 0)
            {
                // The first item must have been loaded through a CompanyDatabase with
                // PayrollToNominalCompany opened.
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)__collection.First().ParentContext).PayrollToNominalCompany == null)
                {
                    throw new System.Exception("PayrollToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // Single query over NominalAccounts using both code sets, which may return extra
                // combinations.
                var __subCollection = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)__collection.First().ParentContext).PayrollToNominalCompany.NominalAccounts.Where(i => __accountCodes.Contains(i.NominalAccountCode) && __costCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // Replaces any existing IntendedNominalAccount, with null when the pair is not
                    // found.
                    __loopItem.IntendedNominalAccount = __subCollection.FirstOrDefault(p => p.NominalAccountCode == __loopItem.NominalAccountCode && p.CostCentreCode == __loopItem.CostCentreCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Restores the tracked state so the item is not seen as changed.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// In-memory transfers with a caller-supplied account query; PayrollToNominalCompany is not
        /// needed.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeIntendedNominalAccount(this ICollection<PayrollNominalTransfer> ___query, IQueryable<NominalAccount> ___subQuery)
        {
            // The copy is what is returned; the entities are shared with the caller's collection.
            var __collection = ___query.ToList();
            var __accountCodes = __collection.Select(i => i.NominalAccountCode).Distinct();
            var __costCentreCodes = __collection.Select(i => i.CostCentreCode).Distinct();
            if (__collection.Count > 0)
            {
                // Filters and runs the caller's account query once.
                var __subCollection = ___subQuery.Where(i => __accountCodes.Contains(i.NominalAccountCode) && __costCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // The first fetched account matching both codes is chosen.
                    __loopItem.IntendedNominalAccount = __subCollection.FirstOrDefault(p => p.NominalAccountCode == __loopItem.NominalAccountCode && p.CostCentreCode == __loopItem.CostCentreCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Writes back the saved state for items with a context.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// In-memory transfers matched by code pair against a whole account DbSet.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeIntendedNominalAccount(this ICollection<PayrollNominalTransfer> ___query, DbSet<NominalAccount> ___subQuery)
        {
            // Produces the list that is both iterated and returned.
            var __collection = ___query.ToList();
            var __accountCodes = __collection.Select(i => i.NominalAccountCode).Distinct();
            var __costCentreCodes = __collection.Select(i => i.CostCentreCode).Distinct();
            if (__collection.Count > 0)
            {
                // Only accounts whose codes appear in the two sets are loaded.
                var __subCollection = ___subQuery.Where(i => __accountCodes.Contains(i.NominalAccountCode) && __costCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // Null when no fetched account has this item's exact account and cost centre
                    // pair.
                    __loopItem.IntendedNominalAccount = __subCollection.FirstOrDefault(p => p.NominalAccountCode == __loopItem.NominalAccountCode && p.CostCentreCode == __loopItem.CostCentreCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Re-applies the pre-assignment state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// Same pattern as the department lookup, keyed by NominalProjectCode against the
        /// NominalProjects of PayrollToNominalCompany.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeNominalProject(this DbSet<PayrollNominalTransfer> ___query)
        {
            // Loads every transfer in the set.
            var __collection = ___query.ToList();
            // Project codes are deduplicated, so many rows on one project add one value to the
            // filter.
            var __codes = __collection.Select(i => i.NominalProjectCode).Distinct();
            if (__collection.Count > 0)
            {
                // The first row's context must be a CompanyDatabase with PayrollToNominalCompany
                // open. An empty set never reaches this check.
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)__collection.First().ParentContext).PayrollToNominalCompany == null)
                {
                    throw new System.Exception("PayrollToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // One query fetches the projects whose codes appear among the loaded rows.
                var __subCollection = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)__collection.First().ParentContext).PayrollToNominalCompany.NominalProjects.Where(i => __codes.Contains(i.NominalProjectCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // Null when no fetched project has the row's code; otherwise the first match.
                    __loopItem.NominalProject = __subCollection.FirstOrDefault(p => p.NominalProjectCode == __loopItem.NominalProjectCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Restores the state so attaching the project is not recorded as an edit.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// Project lookup for a caller-composed transfer query; only the rows it yields are filled.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeNominalProject(this IQueryable<PayrollNominalTransfer> ___query)
        {
            // The caller's query executes here.
            var __collection = ___query.ToList();
            var __codes = __collection.Select(i => i.NominalProjectCode).Distinct();
            if (__collection.Count > 0)
            {
                // Only the first row's context is checked and used for every row.
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)__collection.First().ParentContext).PayrollToNominalCompany == null)
                {
                    throw new System.Exception("PayrollToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // Batch fetch of projects restricted to the distinct codes.
                var __subCollection = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)__collection.First().ParentContext).PayrollToNominalCompany.NominalProjects.Where(i => __codes.Contains(i.NominalProjectCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // Overwrites any project already set on the row.
                    __loopItem.NominalProject = __subCollection.FirstOrDefault(p => p.NominalProjectCode == __loopItem.NominalProjectCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Re-applies the captured state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// Takes projects from the caller's query, so no open-database check is made.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeNominalProject(this DbSet<PayrollNominalTransfer> ___query, IQueryable<NominalProject> ___subQuery)
        {
            // Loads every transfer in the set.
            var __collection = ___query.ToList();
            var __codes = __collection.Select(i => i.NominalProjectCode).Distinct();
            if (__collection.Count > 0)
            {
                // The caller's project query, narrowed by the distinct codes, runs once. Its own
                // filters can leave rows with no project.
                var __subCollection = ___subQuery.Where(i => __codes.Contains(i.NominalProjectCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        // State is read only for rows attached to a context.
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // In-memory match on project code; the first fetched project wins.
                    __loopItem.NominalProject = __subCollection.FirstOrDefault(p => p.NominalProjectCode == __loopItem.NominalProjectCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Writes back the saved state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// DbSet transfers matched against a whole project DbSet.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeNominalProject(this DbSet<PayrollNominalTransfer> ___query, DbSet<NominalProject> ___subQuery)
        {
            var __collection = ___query.ToList();
            var __codes = __collection.Select(i => i.NominalProjectCode).Distinct();
            if (__collection.Count > 0)
            {
                // Only projects used by at least one loaded transfer are loaded.
                var __subCollection = ___subQuery.Where(i => __codes.Contains(i.NominalProjectCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // Null when the row's code matches no fetched project.
                    __loopItem.NominalProject = __subCollection.FirstOrDefault(p => p.NominalProjectCode == __loopItem.NominalProjectCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Restores the pre-assignment state.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// Both transfers and projects come from caller-supplied queries.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeNominalProject(this IQueryable<PayrollNominalTransfer> ___query, IQueryable<NominalProject> ___subQuery)
        {
            var __collection = ___query.ToList();
            var __codes = __collection.Select(i => i.NominalProjectCode).Distinct();
            if (__collection.Count > 0)
            {
                // Runs the project query once, with the code filter added.
                var __subCollection = ___subQuery.Where(i => __codes.Contains(i.NominalProjectCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // First fetched project with the row's code, or null.
                    __loopItem.NominalProject = __subCollection.FirstOrDefault(p => p.NominalProjectCode == __loopItem.NominalProjectCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Re-applies the state captured before the assignment.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// Caller-composed transfer query matched against a whole project DbSet.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeNominalProject(this IQueryable<PayrollNominalTransfer> ___query, DbSet<NominalProject> ___subQuery)
        {
            var __collection = ___query.ToList();
            var __codes = __collection.Select(i => i.NominalProjectCode).Distinct();
            if (__collection.Count > 0)
            {
                // Narrows the project set by the distinct codes before loading it.
                var __subCollection = ___subQuery.Where(i => __codes.Contains(i.NominalProjectCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // Match by code equality in memory.
                    __loopItem.NominalProject = __subCollection.FirstOrDefault(p => p.NominalProjectCode == __loopItem.NominalProjectCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Puts the saved state back for rows with a context.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// In-memory transfers filled with their project from the first item's
        /// PayrollToNominalCompany.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeNominalProject(this ICollection<PayrollNominalTransfer> ___query)
        {
            // The returned list is a new copy holding the caller's own entity objects.
            var __collection = ___query.ToList();
            var __codes = __collection.Select(i => i.NominalProjectCode).Distinct();
            if (__collection.Count > 0)
            {
                // The first item must carry a CompanyDatabase context with PayrollToNominalCompany
                // opened.
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)__collection.First().ParentContext).PayrollToNominalCompany == null)
                {
                    throw new System.Exception("PayrollToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // One query over NominalProjects for the distinct codes.
                var __subCollection = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)__collection.First().ParentContext).PayrollToNominalCompany.NominalProjects.Where(i => __codes.Contains(i.NominalProjectCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // Replaces any existing project, with null when none is found.
                    __loopItem.NominalProject = __subCollection.FirstOrDefault(p => p.NominalProjectCode == __loopItem.NominalProjectCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Restores the tracked state so the item is not seen as edited.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// In-memory transfers with a caller-supplied project query; no context check is made for
        /// the lookup.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeNominalProject(this ICollection<PayrollNominalTransfer> ___query, IQueryable<NominalProject> ___subQuery)
        {
            var __collection = ___query.ToList();
            var __codes = __collection.Select(i => i.NominalProjectCode).Distinct();
            if (__collection.Count > 0)
            {
                // The project query runs once, and only if the collection has items.
                var __subCollection = ___subQuery.Where(i => __codes.Contains(i.NominalProjectCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // First matching project by code, or null.
                    __loopItem.NominalProject = __subCollection.FirstOrDefault(p => p.NominalProjectCode == __loopItem.NominalProjectCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Re-applies the state read before the assignment.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            return __collection;
        }

        /// <summary>
        /// In-memory transfers matched against a whole project DbSet.
        /// </summary>
        public static List<PayrollNominalTransfer> IncludeNominalProject(this ICollection<PayrollNominalTransfer> ___query, DbSet<NominalProject> ___subQuery)
        {
            var __collection = ___query.ToList();
            var __codes = __collection.Select(i => i.NominalProjectCode).Distinct();
            if (__collection.Count > 0)
            {
                // Only projects whose codes appear among the items are loaded.
                var __subCollection = ___subQuery.Where(i => __codes.Contains(i.NominalProjectCode)).ToList();
                foreach (var __loopItem in __collection)
                {
                    var __state = System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __state = __loopItem.ParentContext.Entry(__loopItem).State;
                    }
                    // Null when no fetched project has the item's code.
                    __loopItem.NominalProject = __subCollection.FirstOrDefault(p => p.NominalProjectCode == __loopItem.NominalProjectCode);
                    if (__loopItem.ParentContext != null)
                    {
                        // Writes back the saved state for items with a context.
                        __loopItem.ParentContext.Entry(__loopItem).State = __state;
                    }
                }
            }
            // Returns the copied list, now with each item's NominalProject set.
            return __collection;
        }

    }
}
