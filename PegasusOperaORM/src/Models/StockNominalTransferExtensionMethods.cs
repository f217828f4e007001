/*
 * Attaches related lookup records to stock-to-nominal transfer records by hand. Each method loads
 * its receiver into a list and collects the distinct codes the records carry. It then fetches the
 * matching department, account or project rows in one second query and sets the matching
 * navigation property on every record. Each of the three relations has nine overloads, crossing
 * the receiver kind (DbSet, IQueryable, ICollection) with the lookup source: the company database
 * reached through the first record's context, or a caller-supplied IQueryable or DbSet. Every
 * method returns a List, which is an ICollection, so a result can go straight into another Include
 * method here, for example IncludeNominalDepartment() then IncludeNominalProject(), without
 * querying transfers again. Each property assignment is wrapped by saving and restoring the
 * record's change-tracking state.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The class is static and holds no fields, so nothing is cached between calls and every call
    /// issues its own lookup query.
    /// </summary>
    public static class StockNominalTransferExtensionMethods
    {
        /// <summary>
        /// The whole DbSet is run with no filter, so every transfer row in the table is loaded
        /// before any department is looked up; the IQueryable overloads take an already narrowed
        /// query instead.
        /// </summary>
        public static List<StockNominalTransfer> IncludeNominalDepartment(this DbSet<StockNominalTransfer> ___query)
        {
            // ToList executes the query here, and the list returned at the end is this
            // materialised copy; the department lookup below is a separate second round trip.
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            // Distinct is deferred, so the codes are read from the list only when the lookup query
            // is built, and repeats collapse: records with codes D1, D1, D2 send just D1 and D2 to
            // the database.
            IEnumerable<string> ___NominalDepartmentCodes = ___amlist.Select(i => i.NominalDepartmentCode).Distinct();
            // With no records the empty list comes back at once: no lookup query runs and the
            // open-database check is never reached, so an empty result does not throw even when
            // StockToNominalCompany is not open.
            if (___amlist.Count > 0)
            {
                // Only the first record's context is inspected. It must be a CompanyDatabase, and
                // its StockToNominalCompany supplies the departments for the whole list, so every
                // record is treated as belonging to that one company.
                if (((CompanyDatabase)___amlist[0].ParentContext).StockToNominalCompany == null)
                {
                    // This is a plain System.Exception, so callers cannot catch it by a narrower
                    // type, and the records already loaded are not returned.
                    throw new global::System.Exception("StockToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // One query fetches every needed department: Contains over the code set becomes a
                // set-membership filter in the database query, so there is no separate query per
                // transfer.
                List<NominalDepartment> ___subQueryRecords = ((CompanyDatabase)___amlist[0].ParentContext).StockToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                // Every record is assigned, even one that already held a department; a record
                // whose code matches no fetched department is set to null, overwriting any earlier
                // value.
                foreach (var ___loopItem in ___amlist)
                {
                    // This default is never written back, because the read and the write of the
                    // state sit behind the same null check; without a context the state is simply
                    // not touched.
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        // The state is captured before the property changes, so that whatever the
                        // assignment does to the tracked state can be undone straight after it.
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // FirstOrDefault scans the whole fetched list for each record, so the work
                    // grows with records times departments; if two fetched rows share a code, the
                    // first in the unordered query result wins.
                    ___loopItem.NominalDepartment = ___subQueryRecords.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
                    if (___loopItem.ParentContext != null)
                    {
                        // Writing the saved state back keeps the lookup from changing how the
                        // record is tracked, so a later SaveChanges does not treat it as modified
                        // because of this call alone.
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            // The caller gets a List, not a query, so any further LINQ runs in memory; the List
            // can be passed to the ICollection overloads to attach another relation.
            return ___amlist;
        }

        /// <summary>
        /// This overload accepts any query over transfers, so the caller's filters and ordering run
        /// in the database before loading, and the returned list keeps that order.
        /// </summary>
        public static List<StockNominalTransfer> IncludeNominalDepartment(this IQueryable<StockNominalTransfer> ___query)
        {
            // A query that yields no rows takes the empty-list path below and returns without a
            // lookup.
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = ___amlist.Select(i => i.NominalDepartmentCode).Distinct();
            if (___amlist.Count > 0)
            {
                // The first record must have a CompanyDatabase as its ParentContext; the cast and
                // the property read depend on it before the open-database test can even run.
                if (((CompanyDatabase)___amlist[0].ParentContext).StockToNominalCompany == null)
                {
                    throw new global::System.Exception("StockToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // The department source is the first record's StockToNominalCompany, whichever
                // context the receiving query was built on.
                List<NominalDepartment> ___subQueryRecords = ((CompanyDatabase)___amlist[0].ParentContext).StockToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // C# string == is ordinal and case-sensitive, so a department is attached only
                    // when its code matches the record's code character for character.
                    ___loopItem.NominalDepartment = ___subQueryRecords.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
                    if (___loopItem.ParentContext != null)
                    {
                        // The state is restored only for records that have a context, matching the
                        // guarded read above.
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// Here the caller supplies the department source, so there is no StockToNominalCompany
        /// check and the records need no CompanyDatabase context; the records still come from the
        /// whole DbSet.
        /// </summary>
        public static List<StockNominalTransfer> IncludeNominalDepartment(this DbSet<StockNominalTransfer> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = ___amlist.Select(i => i.NominalDepartmentCode).Distinct();
            if (___amlist.Count > 0)
            {
                // The code filter is appended to the caller's query, so any condition already on
                // it can only shrink the result; a record whose department was excluded that way
                // is given null.
                List<NominalDepartment> ___subQueryRecords = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // The match is still made in memory against the fetched list, so departments
                    // fetched but referenced by no record are never attached anywhere.
                    ___loopItem.NominalDepartment = ___subQueryRecords.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
                    if (___loopItem.ParentContext != null)
                    {
                        // The saved state is put back so the record's tracking state is the same
                        // after the assignment as before it.
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// When a DbSet of departments is passed, C# picks this overload over the IQueryable one
        /// because it is the more specific match; the body is the same.
        /// </summary>
        public static List<StockNominalTransfer> IncludeNominalDepartment(this DbSet<StockNominalTransfer> ___query, DbSet<NominalDepartment> ___subQuery)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = ___amlist.Select(i => i.NominalDepartmentCode).Distinct();
            if (___amlist.Count > 0)
            {
                // Only the code condition filters the DbSet, so every department in it whose code
                // occurs among the records is fetched.
                List<NominalDepartment> ___subQueryRecords = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // A record without a matching department code is set to null.
                    ___loopItem.NominalDepartment = ___subQueryRecords.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// Both sides are queries: the caller's transfer query runs first, and the department query
        /// then runs once with the codes from those results.
        /// </summary>
        public static List<StockNominalTransfer> IncludeNominalDepartment(this IQueryable<StockNominalTransfer> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = ___amlist.Select(i => i.NominalDepartmentCode).Distinct();
            if (___amlist.Count > 0)
            {
                // The code set comes from the loaded records, so however wide the sub-query is,
                // only departments whose code occurs among those records are fetched.
                List<NominalDepartment> ___subQueryRecords = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Duplicated department codes in the fetched rows resolve to whichever row
                    // comes first in the result list.
                    ___loopItem.NominalDepartment = ___subQueryRecords.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// This is the query-receiver form for a DbSet of departments, chosen over the
        /// IQueryable-lookup overload when a DbSet is passed.
        /// </summary>
        public static List<StockNominalTransfer> IncludeNominalDepartment(this IQueryable<StockNominalTransfer> ___query, DbSet<NominalDepartment> ___subQuery)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = ___amlist.Select(i => i.NominalDepartmentCode).Distinct();
            if (___amlist.Count > 0)
            {
                // With a DbSet source the only filter is the code set built from the query
                // results.
                List<NominalDepartment> ___subQueryRecords = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Setting the property inside the saved-and-restored state keeps the record's
                    // tracked state as it was before the call.
                    ___loopItem.NominalDepartment = ___subQueryRecords.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// This overload works on records already in memory, such as a List from another Include
        /// method here. ToList copies the references, so the department is set on the caller's own
        /// objects as well as in the returned list.
        /// </summary>
        public static List<StockNominalTransfer> IncludeNominalDepartment(this ICollection<StockNominalTransfer> ___query)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = ___amlist.Select(i => i.NominalDepartmentCode).Distinct();
            // An empty collection returns a new empty list without touching either database.
            if (___amlist.Count > 0)
            {
                // In-memory records still need a CompanyDatabase as the first element's
                // ParentContext to reach StockToNominalCompany; the sub-query overloads have no
                // such requirement.
                if (((CompanyDatabase)___amlist[0].ParentContext).StockToNominalCompany == null)
                {
                    throw new global::System.Exception("StockToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // The lookup runs against the first record's company even when the collection was
                // assembled from several sources.
                List<NominalDepartment> ___subQueryRecords = ((CompanyDatabase)___amlist[0].ParentContext).StockToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // A record whose context is null still gets its department; only the saving
                    // and restoring of its state is skipped.
                    ___loopItem.NominalDepartment = ___subQueryRecords.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// For in-memory records with a caller-supplied department query, the records are not read
        /// again, and no record's context is used to pick the lookup source.
        /// </summary>
        public static List<StockNominalTransfer> IncludeNominalDepartment(this ICollection<StockNominalTransfer> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = ___amlist.Select(i => i.NominalDepartmentCode).Distinct();
            if (___amlist.Count > 0)
            {
                // This is the only database read in this overload: the sub-query narrowed to the
                // codes found in the collection.
                List<NominalDepartment> ___subQueryRecords = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Records sharing a code receive the same fetched department object.
                    ___loopItem.NominalDepartment = ___subQueryRecords.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// This is the DbSet-source variant of the in-memory overload; C# selects it over the
        /// IQueryable form when a DbSet of departments is passed.
        /// </summary>
        public static List<StockNominalTransfer> IncludeNominalDepartment(this ICollection<StockNominalTransfer> ___query, DbSet<NominalDepartment> ___subQuery)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = ___amlist.Select(i => i.NominalDepartmentCode).Distinct();
            if (___amlist.Count > 0)
            {
                // An unfiltered DbSet means every department with a code found in the collection
                // is fetched.
                List<NominalDepartment> ___subQueryRecords = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Records with no matching code are set to null, overwriting what they held.
                    ___loopItem.NominalDepartment = ___subQueryRecords.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }
        /// <summary>
        /// Attaches the nominal account identified by a pair of codes, account code and cost-centre
        /// code; unlike the department and project lookups, a match needs both codes equal.
        /// </summary>
        public static List<StockNominalTransfer> IncludeIntendedNominalAccount(this DbSet<StockNominalTransfer> ___query)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            // The two code sets are collected separately, which loses which account code went with
            // which cost centre; the in-memory match below restores the pairing.
            IEnumerable<string> ___NominalAccountCodes = ___amlist.Select(i => i.NominalAccountCode).Distinct();
            IEnumerable<string> ___CostCentreCodes = ___amlist.Select(i => i.CostCentreCode).Distinct();
            // An empty result returns immediately, so neither code set is ever enumerated and no
            // account query runs.
            if (___amlist.Count > 0)
            {
                // The account source is again the first record's CompanyDatabase, and it must have
                // StockToNominalCompany open.
                if (((CompanyDatabase)___amlist[0].ParentContext).StockToNominalCompany == null)
                {
                    throw new global::System.Exception("StockToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // Each code is tested against its own set, so the query can return pairs no record
                // has: records (A, X) and (B, Y) send {A, B} and {X, Y}, and accounts (A, Y) and
                // (B, X) are fetched too but never attached.
                List<NominalAccount> ___subQueryRecords = ((CompanyDatabase)___amlist[0].ParentContext).StockToNominalCompany.NominalAccounts.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Matching both fields picks the exact pair, so record (A, X) gets only
                    // account (A, X); if that pair does not exist, null is set even though
                    // accounts with code A were fetched.
                    ___loopItem.IntendedNominalAccount = ___subQueryRecords.FirstOrDefault(p => p.NominalAccountCode == ___loopItem.NominalAccountCode && p.CostCentreCode == ___loopItem.CostCentreCode);
                    if (___loopItem.ParentContext != null)
                    {
                        // Restoring the state keeps attaching the account from marking the record
                        // as changed.
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// With a query receiver, the caller's filter decides which records load, and so which
        /// account and cost-centre codes enter the two sets.
        /// </summary>
        public static List<StockNominalTransfer> IncludeIntendedNominalAccount(this IQueryable<StockNominalTransfer> ___query)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalAccountCodes = ___amlist.Select(i => i.NominalAccountCode).Distinct();
            IEnumerable<string> ___CostCentreCodes = ___amlist.Select(i => i.CostCentreCode).Distinct();
            if (___amlist.Count > 0)
            {
                if (((CompanyDatabase)___amlist[0].ParentContext).StockToNominalCompany == null)
                {
                    throw new global::System.Exception("StockToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // Fewer loaded records give smaller code sets and a narrower account query, but
                // the cross-pairing of the two sets still applies.
                List<NominalAccount> ___subQueryRecords = ((CompanyDatabase)___amlist[0].ParentContext).StockToNominalCompany.NominalAccounts.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Equality on both codes is ordinal string comparison, so codes must match
                    // exactly, case included.
                    ___loopItem.IntendedNominalAccount = ___subQueryRecords.FirstOrDefault(p => p.NominalAccountCode == ___loopItem.NominalAccountCode && p.CostCentreCode == ___loopItem.CostCentreCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// With a caller-supplied account source there is no open-database check; the whole
        /// transfer DbSet is still loaded first.
        /// </summary>
        public static List<StockNominalTransfer> IncludeIntendedNominalAccount(this DbSet<StockNominalTransfer> ___query, IQueryable<NominalAccount> ___subQuery)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalAccountCodes = ___amlist.Select(i => i.NominalAccountCode).Distinct();
            IEnumerable<string> ___CostCentreCodes = ___amlist.Select(i => i.CostCentreCode).Distinct();
            if (___amlist.Count > 0)
            {
                // Both set conditions are added to the caller's query with AND, so any filter
                // already on it stays in force and an account it excludes leaves the record with
                // null.
                List<NominalAccount> ___subQueryRecords = ___subQuery.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Pairs fetched only because of the cross-product of the two sets match no
                    // record and are dropped.
                    ___loopItem.IntendedNominalAccount = ___subQueryRecords.FirstOrDefault(p => p.NominalAccountCode == ___loopItem.NominalAccountCode && p.CostCentreCode == ___loopItem.CostCentreCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// This is the DbSet-of-accounts variant, selected over the IQueryable-source overload when
        /// a DbSet is passed; the body is the same.
        /// </summary>
        public static List<StockNominalTransfer> IncludeIntendedNominalAccount(this DbSet<StockNominalTransfer> ___query, DbSet<NominalAccount> ___subQuery)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalAccountCodes = ___amlist.Select(i => i.NominalAccountCode).Distinct();
            IEnumerable<string> ___CostCentreCodes = ___amlist.Select(i => i.CostCentreCode).Distinct();
            if (___amlist.Count > 0)
            {
                // Only the two code-set conditions filter the account DbSet.
                List<NominalAccount> ___subQueryRecords = ___subQuery.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Each record scans the fetched accounts once, so cost grows with records
                    // times accounts.
                    ___loopItem.IntendedNominalAccount = ___subQueryRecords.FirstOrDefault(p => p.NominalAccountCode == ___loopItem.NominalAccountCode && p.CostCentreCode == ___loopItem.CostCentreCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// Both transfers and accounts are caller queries; the account query runs after the
        /// transfers load, using the codes found in them.
        /// </summary>
        public static List<StockNominalTransfer> IncludeIntendedNominalAccount(this IQueryable<StockNominalTransfer> ___query, IQueryable<NominalAccount> ___subQuery)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalAccountCodes = ___amlist.Select(i => i.NominalAccountCode).Distinct();
            IEnumerable<string> ___CostCentreCodes = ___amlist.Select(i => i.CostCentreCode).Distinct();
            if (___amlist.Count > 0)
            {
                // Accounts whose account code and cost-centre code both occur somewhere in the
                // records are fetched, even when no single record holds that pair.
                List<NominalAccount> ___subQueryRecords = ___subQuery.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // When several fetched rows share the same pair, the first in the unordered
                    // result is attached.
                    ___loopItem.IntendedNominalAccount = ___subQueryRecords.FirstOrDefault(p => p.NominalAccountCode == ___loopItem.NominalAccountCode && p.CostCentreCode == ___loopItem.CostCentreCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// This query receiver takes a DbSet of accounts; C# prefers it to the IQueryable-source
        /// form for a DbSet argument.
        /// </summary>
        public static List<StockNominalTransfer> IncludeIntendedNominalAccount(this IQueryable<StockNominalTransfer> ___query, DbSet<NominalAccount> ___subQuery)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalAccountCodes = ___amlist.Select(i => i.NominalAccountCode).Distinct();
            IEnumerable<string> ___CostCentreCodes = ___amlist.Select(i => i.CostCentreCode).Distinct();
            if (___amlist.Count > 0)
            {
                // The account query is filtered only by the two code sets taken from the loaded
                // records.
                List<NominalAccount> ___subQueryRecords = ___subQuery.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // A record whose exact pair is absent is set to null.
                    ___loopItem.IntendedNominalAccount = ___subQueryRecords.FirstOrDefault(p => p.NominalAccountCode == ___loopItem.NominalAccountCode && p.CostCentreCode == ___loopItem.CostCentreCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// For in-memory records with the company lookup, the first element's ParentContext must be
        /// a CompanyDatabase with StockToNominalCompany open.
        /// </summary>
        public static List<StockNominalTransfer> IncludeIntendedNominalAccount(this ICollection<StockNominalTransfer> ___query)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalAccountCodes = ___amlist.Select(i => i.NominalAccountCode).Distinct();
            // Both sets come from the copied list, so later changes to the caller's collection do
            // not affect them.
            IEnumerable<string> ___CostCentreCodes = ___amlist.Select(i => i.CostCentreCode).Distinct();
            if (___amlist.Count > 0)
            {
                if (((CompanyDatabase)___amlist[0].ParentContext).StockToNominalCompany == null)
                {
                    throw new global::System.Exception("StockToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // One query fetches every candidate account for the whole collection from the
                // first record's company.
                List<NominalAccount> ___subQueryRecords = ((CompanyDatabase)___amlist[0].ParentContext).StockToNominalCompany.NominalAccounts.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Records in the collection share the fetched account objects, so two records
                    // with the same pair point at one instance.
                    ___loopItem.IntendedNominalAccount = ___subQueryRecords.FirstOrDefault(p => p.NominalAccountCode == ___loopItem.NominalAccountCode && p.CostCentreCode == ___loopItem.CostCentreCode);
                    if (___loopItem.ParentContext != null)
                    {
                        // Records without a context skip this restore and keep whatever tracking
                        // they had.
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// For in-memory records with a caller-supplied account query, no record's context is
        /// needed to reach the lookup.
        /// </summary>
        public static List<StockNominalTransfer> IncludeIntendedNominalAccount(this ICollection<StockNominalTransfer> ___query, IQueryable<NominalAccount> ___subQuery)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalAccountCodes = ___amlist.Select(i => i.NominalAccountCode).Distinct();
            IEnumerable<string> ___CostCentreCodes = ___amlist.Select(i => i.CostCentreCode).Distinct();
            if (___amlist.Count > 0)
            {
                // This is the only query the overload issues: the caller's account query narrowed
                // by the two code sets.
                List<NominalAccount> ___subQueryRecords = ___subQuery.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // The exact-pair match in memory discards accounts fetched only through the
                    // cross-product.
                    ___loopItem.IntendedNominalAccount = ___subQueryRecords.FirstOrDefault(p => p.NominalAccountCode == ___loopItem.NominalAccountCode && p.CostCentreCode == ___loopItem.CostCentreCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// This is the DbSet-of-accounts form for in-memory records, picked when a DbSet is passed
        /// as the source.
        /// </summary>
        public static List<StockNominalTransfer> IncludeIntendedNominalAccount(this ICollection<StockNominalTransfer> ___query, DbSet<NominalAccount> ___subQuery)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalAccountCodes = ___amlist.Select(i => i.NominalAccountCode).Distinct();
            IEnumerable<string> ___CostCentreCodes = ___amlist.Select(i => i.CostCentreCode).Distinct();
            if (___amlist.Count > 0)
            {
                // Every account in the DbSet whose two codes both appear among the records is
                // fetched.
                List<NominalAccount> ___subQueryRecords = ___subQuery.Where(i => ___NominalAccountCodes.Contains(i.NominalAccountCode) && ___CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // A record with no exact pair is set to null, overwriting any account it
                    // already held.
                    ___loopItem.IntendedNominalAccount = ___subQueryRecords.FirstOrDefault(p => p.NominalAccountCode == ___loopItem.NominalAccountCode && p.CostCentreCode == ___loopItem.CostCentreCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// Attaches the nominal project by single-code match, following the same pattern as the
        /// department lookup, and loads every transfer row in the DbSet first.
        /// </summary>
        public static List<StockNominalTransfer> IncludeNominalProject(this DbSet<StockNominalTransfer> ___query)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            // Repeated project codes collapse, so records with codes P1, P1, P2 send only P1 and
            // P2.
            IEnumerable<string> ___NominalProjectCodes = ___amlist.Select(i => i.NominalProjectCode).Distinct();
            if (___amlist.Count > 0)
            {
                // The project source is the first record's StockToNominalCompany, which must be
                // open; an empty result never reaches this check.
                if (((CompanyDatabase)___amlist[0].ParentContext).StockToNominalCompany == null)
                {
                    throw new global::System.Exception("StockToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // One query fetches the projects for every distinct code among the records.
                List<NominalProject> ___subQueryRecords = ((CompanyDatabase)___amlist[0].ParentContext).StockToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // A record whose code matches no project is set to null, overwriting any
                    // project it held.
                    ___loopItem.NominalProject = ___subQueryRecords.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
                    if (___loopItem.ParentContext != null)
                    {
                        // Restoring the saved state keeps the lookup from changing how the record
                        // is tracked.
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// The caller's query decides which records load, and so which project codes are fetched.
        /// </summary>
        public static List<StockNominalTransfer> IncludeNominalProject(this IQueryable<StockNominalTransfer> ___query)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = ___amlist.Select(i => i.NominalProjectCode).Distinct();
            if (___amlist.Count > 0)
            {
                if (((CompanyDatabase)___amlist[0].ParentContext).StockToNominalCompany == null)
                {
                    throw new global::System.Exception("StockToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // The project lookup still goes through the first record's company database,
                // whatever query produced the records.
                List<NominalProject> ___subQueryRecords = ((CompanyDatabase)___amlist[0].ParentContext).StockToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Matching uses ordinal string equality, so the project code must match
                    // exactly, case included.
                    ___loopItem.NominalProject = ___subQueryRecords.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// The caller supplies the project source, so there is no open-database check, but the
        /// whole transfer DbSet is still loaded.
        /// </summary>
        public static List<StockNominalTransfer> IncludeNominalProject(this DbSet<StockNominalTransfer> ___query, IQueryable<NominalProject> ___subQuery)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = ___amlist.Select(i => i.NominalProjectCode).Distinct();
            if (___amlist.Count > 0)
            {
                // Any condition already on the caller's project query stays in force, so a project
                // it excludes leaves the record with null.
                List<NominalProject> ___subQueryRecords = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // When two fetched projects share a code, the first in the unordered result is
                    // attached.
                    ___loopItem.NominalProject = ___subQueryRecords.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// This DbSet-of-projects variant is chosen over the IQueryable-source overload when a
        /// DbSet is passed.
        /// </summary>
        public static List<StockNominalTransfer> IncludeNominalProject(this DbSet<StockNominalTransfer> ___query, DbSet<NominalProject> ___subQuery)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = ___amlist.Select(i => i.NominalProjectCode).Distinct();
            if (___amlist.Count > 0)
            {
                // The project DbSet is filtered only by the codes found among the records.
                List<NominalProject> ___subQueryRecords = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Records that share a code are given the same project object.
                    ___loopItem.NominalProject = ___subQueryRecords.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// Both transfers and projects are caller queries; projects are queried second, with the
        /// codes of the loaded transfers.
        /// </summary>
        public static List<StockNominalTransfer> IncludeNominalProject(this IQueryable<StockNominalTransfer> ___query, IQueryable<NominalProject> ___subQuery)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = ___amlist.Select(i => i.NominalProjectCode).Distinct();
            if (___amlist.Count > 0)
            {
                // Projects whose codes occur among no loaded record are never fetched, however
                // wide the sub-query is.
                List<NominalProject> ___subQueryRecords = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Each record scans the fetched projects once, so cost grows with records
                    // times projects.
                    ___loopItem.NominalProject = ___subQueryRecords.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// This is the query-receiver form with a DbSet of projects, preferred by C# for a DbSet
        /// argument.
        /// </summary>
        public static List<StockNominalTransfer> IncludeNominalProject(this IQueryable<StockNominalTransfer> ___query, DbSet<NominalProject> ___subQuery)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = ___amlist.Select(i => i.NominalProjectCode).Distinct();
            if (___amlist.Count > 0)
            {
                // A DbSet source means every project with a matching code is a candidate.
                List<NominalProject> ___subQueryRecords = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // A record without a matching project code is set to null.
                    ___loopItem.NominalProject = ___subQueryRecords.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// For in-memory records, such as a List from another Include method here, the properties
        /// are set on the caller's own objects because ToList copies only references.
        /// </summary>
        public static List<StockNominalTransfer> IncludeNominalProject(this ICollection<StockNominalTransfer> ___query)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = ___amlist.Select(i => i.NominalProjectCode).Distinct();
            // An empty collection returns a new empty list with no check and no query.
            if (___amlist.Count > 0)
            {
                // The first element's ParentContext must be a CompanyDatabase with
                // StockToNominalCompany open, even though the records are already in memory.
                if (((CompanyDatabase)___amlist[0].ParentContext).StockToNominalCompany == null)
                {
                    throw new global::System.Exception("StockToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                List<NominalProject> ___subQueryRecords = ((CompanyDatabase)___amlist[0].ParentContext).StockToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // A record whose context is null still gets its project; only the saving and
                    // restoring of its state is skipped.
                    ___loopItem.NominalProject = ___subQueryRecords.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// For in-memory records with a caller-supplied project query, no record's context is used
        /// for the lookup.
        /// </summary>
        public static List<StockNominalTransfer> IncludeNominalProject(this ICollection<StockNominalTransfer> ___query, IQueryable<NominalProject> ___subQuery)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = ___amlist.Select(i => i.NominalProjectCode).Distinct();
            if (___amlist.Count > 0)
            {
                // The only database read here is the caller's project query narrowed to the
                // collection's codes.
                List<NominalProject> ___subQueryRecords = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Every record is reassigned, so a project attached earlier is replaced, or
                    // cleared to null when its code no longer matches.
                    ___loopItem.NominalProject = ___subQueryRecords.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            return ___amlist;
        }

        /// <summary>
        /// This is the DbSet-of-projects form for in-memory records, chosen when a DbSet is passed
        /// as the source.
        /// </summary>
        public static List<StockNominalTransfer> IncludeNominalProject(this ICollection<StockNominalTransfer> ___query, DbSet<NominalProject> ___subQuery)
        {
            List<StockNominalTransfer> ___amlist = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = ___amlist.Select(i => i.NominalProjectCode).Distinct();
            if (___amlist.Count > 0)
            {
                // The project DbSet is filtered only by the distinct codes taken from the
                // collection.
                List<NominalProject> ___subQueryRecords = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach (var ___loopItem in ___amlist)
                {
                    EntityState ___originalLastState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        ___originalLastState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // When several fetched projects share a code, the first in the result list is
                    // attached.
                    ___loopItem.NominalProject = ___subQueryRecords.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___originalLastState;
                    }
                }
            }
            // The returned list holds the same record objects as the input collection, now with
            // their projects attached.
            return ___amlist;
        }
    }
}
