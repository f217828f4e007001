/*
 * Links SalesNominalTransfer rows to their NominalAccount, NominalDepartment and NominalProject
 * records in two batched steps. Each method first runs or copies its source into a list and
 * gathers the distinct key codes from those rows. It then loads every candidate reference row in
 * one filtered query and attaches each transfer's match in memory. Reference rows come from one of
 * two places: the SalesToNominalCompany database reached through the first row's ParentContext,
 * which must already be open, or a DbSet or query the caller passes in. Around each assignment the
 * row's tracked entity state is read and then written back. Empty sources return an empty list and
 * run no second query.
 */
#pragma warning disable CS1591

using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// Holds only static extension methods. Each one returns a new List rather than its source, so
    /// callers must use the returned list to see the filled references.
    /// </summary>
    public static class SalesNominalTransferExtensionMethods
    {
        /// <summary>
        /// Runs the set, then loads in one query every NominalAccount whose account code and cost
        /// centre both occur among the loaded transfers. Each transfer's IntendedNominalAccount is
        /// set to the account matching its own pair, or to null when none matches. The accounts
        /// come from the SalesToNominalCompany database of the first transfer's context, so that
        /// database must be open before the call.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeIntendedNominalAccount(this System.Data.Entity.DbSet<SalesNominalTransfer> ___query)
        {
            // ToList executes the query here. All later filtering and matching works on these rows
            // in memory, and changes to the set after this point do not reach the list.
            var ___result = ___query.ToList();
            // Both code sequences are lazy Select and Distinct views over the list. They are
            // enumerated only when the account query below is built and run, and by then the list
            // is complete.
            var ___NominalAccountCodes = ___result.Select(i => i.NominalAccountCode).Distinct();
            var ___CostCentreCodes = ___result.Select(i => i.CostCentreCode).Distinct();

            System.Collections.Generic.List<NominalAccount> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            // With no transfers there is nothing to link and no first row to take a context from.
            // The method then returns the empty list without touching the reference database.
            if (___result.Count > 0)
            {
                // Check the SalesToNominalCompany database has been opened
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___result[0].ParentContext).SalesToNominalCompany == null)
                {
                    // Thrown as a plain System.Exception before any reference query runs, so the
                    // transfers already loaded are not returned. Callers must open
                    // SalesToNominalCompany on the company context first.
                    throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // The two code filters are independent, so this can fetch extra accounts:
                // transfers with pairs (A, X) and (B, Y) also pull in (A, Y) and (B, X) if those
                // exist. The exact pair is chosen per transfer below. Only the first transfer's
                // context is used, and it must be a CompanyDatabase.
                ___referenceItems = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___result[0].ParentContext).SalesToNominalCompany.NominalAccounts.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    // Unchanged is only an initial value. It is read back only when the row has a
                    // context, so rows without one are never given a state.
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        // Recording the state before the assignment lets the loop put it back
                        // afterwards. Setting the reference therefore leaves the entry in the
                        // state the caller had.
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    // Searches the loaded accounts linearly for the transfer's exact code and cost
                    // centre. With several matches the first in list order wins; with none the
                    // property is set to null, replacing any value it held.
                    ___loopItem.IntendedNominalAccount = ___referenceItems.FirstOrDefault(p => p.NominalAccountCode == ___loopItem.NominalAccountCode && p.CostCentreCode == ___loopItem.CostCentreCode);

                    if (___loopItem.ParentContext != null)
                    {
                        // Writing the saved state back means this lookup does not count as an
                        // edit, so a later save treats a transfer that was Unchanged as still
                        // unchanged.
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// Same steps as the DbSet overload, for any query over transfers, such as one already
        /// narrowed with Where. The query runs once, here, and the accounts are again read from the
        /// SalesToNominalCompany database of the first row's context.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeIntendedNominalAccount(this System.Linq.IQueryable<SalesNominalTransfer> ___query)
        {
            var ___result = ___query.ToList();
            var ___NominalAccountCodes = ___result.Select(i => i.NominalAccountCode).Distinct();
            var ___CostCentreCodes = ___result.Select(i => i.CostCentreCode).Distinct();

            System.Collections.Generic.List<NominalAccount> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            // An empty result skips both the open-database check and the account query, so this
            // case never throws.
            if (___result.Count > 0)
            {
                // Check the SalesToNominalCompany database has been opened
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___result[0].ParentContext).SalesToNominalCompany == null)
                {
                    throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // Filters on each code separately, as the DbSet version does, so the list may hold
                // accounts whose pair no transfer has. The per-row match below leaves those
                // unused.
                ___referenceItems = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___result[0].ParentContext).SalesToNominalCompany.NominalAccounts.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    // No match leaves IntendedNominalAccount null; the saved entity state is
                    // restored just after.
                    ___loopItem.IntendedNominalAccount = ___referenceItems.FirstOrDefault(p => p.NominalAccountCode == ___loopItem.NominalAccountCode && p.CostCentreCode == ___loopItem.CostCentreCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// Takes the accounts from the caller's query instead of the company context. No
        /// open-database check is made, and the first row's ParentContext is not cast for the
        /// lookup. The code filter is added on top of whatever the given query already selects, so
        /// the caller decides the source and can narrow it further.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeIntendedNominalAccount(this System.Data.Entity.DbSet<SalesNominalTransfer> ___query, System.Linq.IQueryable<NominalAccount> ___subQuery)
        {
            var ___result = ___query.ToList();
            var ___NominalAccountCodes = ___result.Select(i => i.NominalAccountCode).Distinct();
            var ___CostCentreCodes = ___result.Select(i => i.CostCentreCode).Distinct();

            System.Collections.Generic.List<NominalAccount> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                // Adding Where narrows the caller's query to the transfers' account codes and cost
                // centres, and ToList runs it once. Matching afterwards compares code values, not
                // object identity.
                ___referenceItems = ___subQuery.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    // A row without a ParentContext still gets its reference set, but no entity
                    // state is read or written for it.
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.IntendedNominalAccount = ___referenceItems.FirstOrDefault(p => p.NominalAccountCode == ___loopItem.NominalAccountCode && p.CostCentreCode == ___loopItem.CostCentreCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// The whole given DbSet is the candidate source, narrowed only by the transfers' codes.
        /// The caller picks which database the accounts come from by choosing whose set to pass.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeIntendedNominalAccount(this System.Data.Entity.DbSet<SalesNominalTransfer> ___query, System.Data.Entity.DbSet<NominalAccount> ___subQuery)
        {
            var ___result = ___query.ToList();
            var ___NominalAccountCodes = ___result.Select(i => i.NominalAccountCode).Distinct();
            var ___CostCentreCodes = ___result.Select(i => i.CostCentreCode).Distinct();

            System.Collections.Generic.List<NominalAccount> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            // Empty input returns at once, and the given set is never queried.
            if (___result.Count > 0)
            {
                ___referenceItems = ___subQuery.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    // Each transfer gets the first loaded account that has both its code and its
                    // cost centre, or null.
                    ___loopItem.IntendedNominalAccount = ___referenceItems.FirstOrDefault(p => p.NominalAccountCode == ___loopItem.NominalAccountCode && p.CostCentreCode == ___loopItem.CostCentreCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// Pairs a transfer query with an account query, and each runs exactly once. The transfer
        /// query runs first because its codes feed the account filter.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeIntendedNominalAccount(this System.Linq.IQueryable<SalesNominalTransfer> ___query, System.Linq.IQueryable<NominalAccount> ___subQuery)
        {
            var ___result = ___query.ToList();
            var ___NominalAccountCodes = ___result.Select(i => i.NominalAccountCode).Distinct();
            var ___CostCentreCodes = ___result.Select(i => i.CostCentreCode).Distinct();

            System.Collections.Generic.List<NominalAccount> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                // The codes used here come from the already materialised list, so the account
                // query sees a fixed set of values.
                ___referenceItems = ___subQuery.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    // For a transfer with code A and cost centre X, only an account with exactly A
                    // and X is taken. An account with A and Y, loaded for another transfer, is
                    // passed over.
                    ___loopItem.IntendedNominalAccount = ___referenceItems.FirstOrDefault(p => p.NominalAccountCode == ___loopItem.NominalAccountCode && p.CostCentreCode == ___loopItem.CostCentreCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// An IQueryable of transfers with a DbSet of accounts. Apart from the parameter types it
        /// does what the other subquery overloads do, with no check on SalesToNominalCompany.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeIntendedNominalAccount(this System.Linq.IQueryable<SalesNominalTransfer> ___query, System.Data.Entity.DbSet<NominalAccount> ___subQuery)
        {
            var ___result = ___query.ToList();
            var ___NominalAccountCodes = ___result.Select(i => i.NominalAccountCode).Distinct();
            var ___CostCentreCodes = ___result.Select(i => i.CostCentreCode).Distinct();

            System.Collections.Generic.List<NominalAccount> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                // One query loads all accounts rather than one per transfer. With n transfers and
                // m loaded accounts, the matching loop below then makes up to n times m
                // comparisons in memory.
                ___referenceItems = ___subQuery.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.IntendedNominalAccount = ___referenceItems.FirstOrDefault(p => p.NominalAccountCode == ___loopItem.NominalAccountCode && p.CostCentreCode == ___loopItem.CostCentreCode);

                    if (___loopItem.ParentContext != null)
                    {
                        // Restoring inside the loop means each transfer keeps its own earlier
                        // state, whether Unchanged, Modified or Added.
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// Works on transfers already in memory, such as a navigation collection. ToList copies
        /// them into a new list, so the caller's collection keeps its members. The transfer objects
        /// are shared, though, and gain their account reference in place.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeIntendedNominalAccount(this System.Collections.Generic.ICollection<SalesNominalTransfer> ___query)
        {
            var ___result = ___query.ToList();
            var ___NominalAccountCodes = ___result.Select(i => i.NominalAccountCode).Distinct();
            var ___CostCentreCodes = ___result.Select(i => i.CostCentreCode).Distinct();

            System.Collections.Generic.List<NominalAccount> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            // Reading the first element needs a non-empty list; an empty collection yields an
            // empty new list.
            if (___result.Count > 0)
            {
                // Check the SalesToNominalCompany database has been opened
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___result[0].ParentContext).SalesToNominalCompany == null)
                {
                    throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // The account source is again the first transfer's SalesToNominalCompany. A
                // collection mixing transfers from different contexts is linked only from the
                // first one's database.
                ___referenceItems = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___result[0].ParentContext).SalesToNominalCompany.NominalAccounts.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    // Transfers whose pair is missing from that database end with a null account.
                    ___loopItem.IntendedNominalAccount = ___referenceItems.FirstOrDefault(p => p.NominalAccountCode == ___loopItem.NominalAccountCode && p.CostCentreCode == ___loopItem.CostCentreCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// In-memory transfers linked against accounts from the caller's query. ParentContext is
        /// not used to find the accounts, only for the state bookkeeping.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeIntendedNominalAccount(this System.Collections.Generic.ICollection<SalesNominalTransfer> ___query, System.Linq.IQueryable<NominalAccount> ___subQuery)
        {
            var ___result = ___query.ToList();
            var ___NominalAccountCodes = ___result.Select(i => i.NominalAccountCode).Distinct();
            var ___CostCentreCodes = ___result.Select(i => i.CostCentreCode).Distinct();

            System.Collections.Generic.List<NominalAccount> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                // This is the only database query in the method; the transfer collection itself is
                // not queried again.
                ___referenceItems = ___subQuery.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    // Pair match as above: first matching account, or null.
                    ___loopItem.IntendedNominalAccount = ___referenceItems.FirstOrDefault(p => p.NominalAccountCode == ___loopItem.NominalAccountCode && p.CostCentreCode == ___loopItem.CostCentreCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// In-memory transfers linked against a DbSet of accounts, using the same code filter and
        /// per-row pair match as the overloads above.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeIntendedNominalAccount(this System.Collections.Generic.ICollection<SalesNominalTransfer> ___query, System.Data.Entity.DbSet<NominalAccount> ___subQuery)
        {
            var ___result = ___query.ToList();
            var ___NominalAccountCodes = ___result.Select(i => i.NominalAccountCode).Distinct();
            var ___CostCentreCodes = ___result.Select(i => i.CostCentreCode).Distinct();

            System.Collections.Generic.List<NominalAccount> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                // Code and cost centre are tested independently here and matched as a pair below.
                ___referenceItems = ___subQuery.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.IntendedNominalAccount = ___referenceItems.FirstOrDefault(p => p.NominalAccountCode == ___loopItem.NominalAccountCode && p.CostCentreCode == ___loopItem.CostCentreCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// Runs the set and links each transfer to the NominalDepartment whose code equals its
        /// NominalDepartmentCode. All needed departments are loaded in one query from the first
        /// row's SalesToNominalCompany database. This key is a single code, so every loaded
        /// department is one some transfer refers to.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeNominalDepartment(this System.Data.Entity.DbSet<SalesNominalTransfer> ___query)
        {
            var ___result = ___query.ToList();
            // Distinct drops repeated codes: ten transfers sharing one department code put one
            // value in the filter.
            var ___NominalDepartmentCodes = ___result.Select(i => i.NominalDepartmentCode).Distinct();

            System.Collections.Generic.List<NominalDepartment> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                // Check the SalesToNominalCompany database has been opened
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___result[0].ParentContext).SalesToNominalCompany == null)
                {
                    // Same precondition as the account loaders: SalesToNominalCompany must be open
                    // on the first transfer's context, or this exception ends the call.
                    throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // Casts the first row's ParentContext to CompanyDatabase, so that row must carry a
                // context of that type. The Contains filter is part of the department query and
                // limits what it loads.
                ___referenceItems = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___result[0].ParentContext).SalesToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    // A transfer whose department code has no department row gets null. If several
                    // loaded rows share a code, the first one in the list is used.
                    ___loopItem.NominalDepartment = ___referenceItems.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                    {
                        // Puts back the state read before the assignment, so linking the
                        // department is not treated as a change to the transfer.
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// IQueryable form of the department loader. The steps are identical, and the query
        /// executes at ToList.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeNominalDepartment(this System.Linq.IQueryable<SalesNominalTransfer> ___query)
        {
            var ___result = ___query.ToList();
            var ___NominalDepartmentCodes = ___result.Select(i => i.NominalDepartmentCode).Distinct();

            System.Collections.Generic.List<NominalDepartment> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            // Guards the first-row read and avoids the database check when the result is empty.
            if (___result.Count > 0)
            {
                // Check the SalesToNominalCompany database has been opened
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___result[0].ParentContext).SalesToNominalCompany == null)
                {
                    throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                ___referenceItems = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___result[0].ParentContext).SalesToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    // Only the department reference changes; the stored code and other fields are
                    // left as loaded.
                    ___loopItem.NominalDepartment = ___referenceItems.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// Departments come from the caller's query, filtered to the transfers' department codes.
        /// No SalesToNominalCompany check is made.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeNominalDepartment(this System.Data.Entity.DbSet<SalesNominalTransfer> ___query, System.Linq.IQueryable<NominalDepartment> ___subQuery)
        {
            var ___result = ___query.ToList();
            var ___NominalDepartmentCodes = ___result.Select(i => i.NominalDepartmentCode).Distinct();

            System.Collections.Generic.List<NominalDepartment> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                // The caller's own conditions stay in force. A department they exclude leaves its
                // transfers with a null department even when such a row exists.
                ___referenceItems = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalDepartment = ___referenceItems.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// The whole given set of departments is the candidate source, narrowed only by the code
        /// filter.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeNominalDepartment(this System.Data.Entity.DbSet<SalesNominalTransfer> ___query, System.Data.Entity.DbSet<NominalDepartment> ___subQuery)
        {
            var ___result = ___query.ToList();
            var ___NominalDepartmentCodes = ___result.Select(i => i.NominalDepartmentCode).Distinct();

            System.Collections.Generic.List<NominalDepartment> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                // Runs once against the given set, after the transfers are in memory.
                ___referenceItems = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalDepartment = ___referenceItems.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// Both transfers and departments come from queries, and each query runs a single time.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeNominalDepartment(this System.Linq.IQueryable<SalesNominalTransfer> ___query, System.Linq.IQueryable<NominalDepartment> ___subQuery)
        {
            var ___result = ___query.ToList();
            var ___NominalDepartmentCodes = ___result.Select(i => i.NominalDepartmentCode).Distinct();

            System.Collections.Generic.List<NominalDepartment> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                // The department query is built from codes already fixed by the list above.
                ___referenceItems = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalDepartment = ___referenceItems.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// An IQueryable of transfers with a DbSet of departments. The matching and state handling
        /// are the same as in the other department overloads.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeNominalDepartment(this System.Linq.IQueryable<SalesNominalTransfer> ___query, System.Data.Entity.DbSet<NominalDepartment> ___subQuery)
        {
            var ___result = ___query.ToList();
            var ___NominalDepartmentCodes = ___result.Select(i => i.NominalDepartmentCode).Distinct();

            System.Collections.Generic.List<NominalDepartment> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                ___referenceItems = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                // The loop visits transfers in list order, which is the order the transfer query
                // returned them.
                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalDepartment = ___referenceItems.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// Works on transfers already in memory. A new list is built from the collection, and the
        /// shared transfer objects receive their department in place.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeNominalDepartment(this System.Collections.Generic.ICollection<SalesNominalTransfer> ___query)
        {
            var ___result = ___query.ToList();
            var ___NominalDepartmentCodes = ___result.Select(i => i.NominalDepartmentCode).Distinct();

            System.Collections.Generic.List<NominalDepartment> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                // Check the SalesToNominalCompany database has been opened
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___result[0].ParentContext).SalesToNominalCompany == null)
                {
                    throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // Departments come from the first transfer's context only, so transfers from other
                // contexts are linked against that database.
                ___referenceItems = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___result[0].ParentContext).SalesToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalDepartment = ___referenceItems.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// In-memory transfers with departments from the caller's query; ParentContext is needed
        /// only for the state save and restore.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeNominalDepartment(this System.Collections.Generic.ICollection<SalesNominalTransfer> ___query, System.Linq.IQueryable<NominalDepartment> ___subQuery)
        {
            var ___result = ___query.ToList();
            var ___NominalDepartmentCodes = ___result.Select(i => i.NominalDepartmentCode).Distinct();

            System.Collections.Generic.List<NominalDepartment> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                // The only database round trip in this method.
                ___referenceItems = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalDepartment = ___referenceItems.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// In-memory transfers with departments from a given DbSet. An empty collection returns an
        /// empty list without querying the set.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeNominalDepartment(this System.Collections.Generic.ICollection<SalesNominalTransfer> ___query, System.Data.Entity.DbSet<NominalDepartment> ___subQuery)
        {
            var ___result = ___query.ToList();
            var ___NominalDepartmentCodes = ___result.Select(i => i.NominalDepartmentCode).Distinct();

            System.Collections.Generic.List<NominalDepartment> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                ___referenceItems = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    // Single-code match: the first loaded department whose code equals the
                    // transfer's, else null.
                    ___loopItem.NominalDepartment = ___referenceItems.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// Runs the set and links each transfer to the NominalProject whose code equals its
        /// NominalProjectCode. The projects are loaded in one query from the first row's
        /// SalesToNominalCompany database, which must be open.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeNominalProject(this System.Data.Entity.DbSet<SalesNominalTransfer> ___query)
        {
            var ___result = ___query.ToList();
            // Each code appears once in the filter however many transfers share it.
            var ___NominalProjectCodes = ___result.Select(i => i.NominalProjectCode).Distinct();

            System.Collections.Generic.List<NominalProject> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                // Check the SalesToNominalCompany database has been opened
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___result[0].ParentContext).SalesToNominalCompany == null)
                {
                    // Raised before any project query when SalesToNominalCompany is not open on
                    // the first transfer's context.
                    throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // Loads only projects whose code some transfer carries; the first row's context
                // must be a CompanyDatabase.
                ___referenceItems = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___result[0].ParentContext).SalesToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    // With no project for the code, NominalProject becomes null, overwriting any
                    // earlier value.
                    ___loopItem.NominalProject = ___referenceItems.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                    {
                        // Restoring the state keeps a previously Unchanged transfer Unchanged
                        // after its project is attached.
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// IQueryable form of the project loader. Any Where or ordering the caller applied is kept,
        /// since the query runs as given at ToList.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeNominalProject(this System.Linq.IQueryable<SalesNominalTransfer> ___query)
        {
            var ___result = ___query.ToList();
            var ___NominalProjectCodes = ___result.Select(i => i.NominalProjectCode).Distinct();

            System.Collections.Generic.List<NominalProject> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            // An empty result returns before the context is examined.
            if (___result.Count > 0)
            {
                // Check the SalesToNominalCompany database has been opened
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___result[0].ParentContext).SalesToNominalCompany == null)
                {
                    throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                ___referenceItems = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___result[0].ParentContext).SalesToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalProject = ___referenceItems.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// Projects come from the caller's query, filtered to the transfers' project codes, with no
        /// SalesToNominalCompany check.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeNominalProject(this System.Data.Entity.DbSet<SalesNominalTransfer> ___query, System.Linq.IQueryable<NominalProject> ___subQuery)
        {
            var ___result = ___query.ToList();
            var ___NominalProjectCodes = ___result.Select(i => i.NominalProjectCode).Distinct();

            System.Collections.Generic.List<NominalProject> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                // Projects excluded by the caller's query leave matching transfers with a null
                // project.
                ___referenceItems = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalProject = ___referenceItems.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// The whole given set of projects is the candidate source, narrowed only by the transfers'
        /// codes.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeNominalProject(this System.Data.Entity.DbSet<SalesNominalTransfer> ___query, System.Data.Entity.DbSet<NominalProject> ___subQuery)
        {
            var ___result = ___query.ToList();
            var ___NominalProjectCodes = ___result.Select(i => i.NominalProjectCode).Distinct();

            System.Collections.Generic.List<NominalProject> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                // One query for all projects; each transfer is then matched in memory.
                ___referenceItems = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalProject = ___referenceItems.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// Transfers and projects both come from queries; the transfer query runs first because its
        /// codes drive the project filter.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeNominalProject(this System.Linq.IQueryable<SalesNominalTransfer> ___query, System.Linq.IQueryable<NominalProject> ___subQuery)
        {
            var ___result = ___query.ToList();
            var ___NominalProjectCodes = ___result.Select(i => i.NominalProjectCode).Distinct();

            System.Collections.Generic.List<NominalProject> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                // The project filter uses code values already held in memory.
                ___referenceItems = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalProject = ___referenceItems.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// An IQueryable of transfers with a DbSet of projects; the matching and state handling are
        /// as in the other project overloads.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeNominalProject(this System.Linq.IQueryable<SalesNominalTransfer> ___query, System.Data.Entity.DbSet<NominalProject> ___subQuery)
        {
            var ___result = ___query.ToList();
            var ___NominalProjectCodes = ___result.Select(i => i.NominalProjectCode).Distinct();

            System.Collections.Generic.List<NominalProject> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                // Runs against the given set once, after the transfers are loaded.
                ___referenceItems = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalProject = ___referenceItems.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// Works on transfers already in memory. A new list is returned, and the shared transfer
        /// objects receive their project in place.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeNominalProject(this System.Collections.Generic.ICollection<SalesNominalTransfer> ___query)
        {
            var ___result = ___query.ToList();
            var ___NominalProjectCodes = ___result.Select(i => i.NominalProjectCode).Distinct();

            System.Collections.Generic.List<NominalProject> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                // Check the SalesToNominalCompany database has been opened
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___result[0].ParentContext).SalesToNominalCompany == null)
                {
                    throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // Projects come from the first transfer's context alone, so every transfer in the
                // collection is linked from that database.
                ___referenceItems = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___result[0].ParentContext).SalesToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalProject = ___referenceItems.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// In-memory transfers with projects from the caller's query; ParentContext matters only
        /// for the entity-state bookkeeping.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeNominalProject(this System.Collections.Generic.ICollection<SalesNominalTransfer> ___query, System.Linq.IQueryable<NominalProject> ___subQuery)
        {
            var ___result = ___query.ToList();
            var ___NominalProjectCodes = ___result.Select(i => i.NominalProjectCode).Distinct();

            System.Collections.Generic.List<NominalProject> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                // The only database query in this method.
                ___referenceItems = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalProject = ___referenceItems.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }

        /// <summary>
        /// In-memory transfers with projects from a given DbSet. An empty collection returns an
        /// empty list and the set is never queried.
        /// </summary>
        public static System.Collections.Generic.List<SalesNominalTransfer> IncludeNominalProject(this System.Collections.Generic.ICollection<SalesNominalTransfer> ___query, System.Data.Entity.DbSet<NominalProject> ___subQuery)
        {
            var ___result = ___query.ToList();
            var ___NominalProjectCodes = ___result.Select(i => i.NominalProjectCode).Distinct();

            System.Collections.Generic.List<NominalProject> ___referenceItems;
            System.Data.Entity.EntityState ___loopItemEntityState;

            if (___result.Count > 0)
            {
                ___referenceItems = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (SalesNominalTransfer ___loopItem in ___result)
                {
                    ___loopItemEntityState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItemEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    // The first loaded project with the same code, else null; the saved state is
                    // written back just after.
                    ___loopItem.NominalProject = ___referenceItems.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___loopItemEntityState;
                    }
                }
            }

            return ___result;
        }
    }
}
#pragma warning restore CS1591
