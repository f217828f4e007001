/*
 * Loads purchase accounts into a list and sets each one's NominalDepartment or NominalProject
 * reference by matching codes, using one extra query for all the codes rather than one per
 * account. Each method takes the same path: run or copy the source into a new list, gather the
 * distinct codes, fetch the matching department or project rows in one go, then assign each
 * account its match while keeping its tracked entity state as it was. Overloads without a second
 * argument read from the PurchaseToNominalCompany database reached through the first account's
 * ParentContext, which must already be open. Overloads given a DbSet or IQueryable read from that
 * source instead. The returned List is an ICollection, so a department call can be chained
 * straight into a project call.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The overloads differ only in the account source type (DbSet, IQueryable, ICollection) and in
    /// whether the lookup source is passed in; otherwise the bodies match, so a change to the
    /// pattern has to be repeated in each copy to keep them alike.
    /// </summary>
    public static class PurchaseAccountExtensionMethods
    {
        /// <summary>
        /// Department lookup for a whole DbSet: ToList loads every purchase account in the set
        /// before the department query runs, so the cost grows with the table. When called on a
        /// DbSet directly, overload resolution picks this one over the IQueryable version because
        /// DbSet is the more specific type.
        /// </summary>
        public static List<PurchaseAccount> IncludeNominalDepartment(this DbSet<PurchaseAccount> ___query)
        {
            // Materialising first gives a fixed list whose items can be updated in place and whose
            // codes can feed the second query.
            List<PurchaseAccount> ___list = ___query.ToList();
            // Distinct is deferred and is only read when the department query below is built; with
            // account codes "A", "B", "A" it yields "A" and "B", so each department is fetched
            // once.
            IEnumerable<string> ___NominalDepartmentCodes = ___list.Select(i => i.NominalDepartmentCode).Distinct();

            // On an empty result the method returns the empty list without touching the companion
            // database, so no exception is thrown even if it is not open.
            if (___list.Count > 0)
            {
                // The companion database comes from the first account's ParentContext, which must
                // be a CompanyDatabase; every account in the list is served from that one
                // database.
                if (((Context.CompanyDatabase)___list[0].ParentContext).PurchaseToNominalCompany == null)
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");

                // Contains over the in-memory codes keeps the lookup to a single query limited to
                // those codes; ToList runs it now, so the loop below searches memory rather than
                // the database.
                List<NominalDepartment> ___subQuery = ((Context.CompanyDatabase)___list[0].ParentContext).PurchaseToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (PurchaseAccount ___loopItem in ___list)
                {
                    // Unchanged is only a placeholder for accounts without a ParentContext; for
                    // those the state is neither read nor written back.
                    EntityState ___entityState = EntityState.Unchanged;
                    // The state is read before the reference is assigned, because setting a
                    // navigation property on a tracked entity can change the state the context
                    // reports for it.
                    if (___loopItem.ParentContext != null)
                        ___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    // FirstOrDefault gives null when no fetched department has the account's code,
                    // and the first one when several do; accounts sharing a code get the same
                    // department object, e.g. both "A" accounts above.
                    ___loopItem.NominalDepartment = ___subQuery.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    // Writing the saved state back leaves each account's change-tracking state the
                    // same after this method as before it, so the lookup is not treated as an
                    // edit.
                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
                }
            }

            // The list is new, but its items are the same entity objects that came from the
            // source, now carrying their departments.
            return ___list;
        }

        /// <summary>
        /// Same steps as the DbSet version, but for a query that may already be filtered or
        /// ordered; only the accounts that query returns are loaded, and only their codes are
        /// looked up.
        /// </summary>
        public static List<PurchaseAccount> IncludeNominalDepartment(this IQueryable<PurchaseAccount> ___query)
        {
            List<PurchaseAccount> ___list = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = ___list.Select(i => i.NominalDepartmentCode).Distinct();

            if (___list.Count > 0)
            {
                // Same precondition here: the PurchaseToNominalCompany database must be opened
                // first, or a plain Exception is thrown before any department query runs.
                if (((Context.CompanyDatabase)___list[0].ParentContext).PurchaseToNominalCompany == null)
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");

                List<NominalDepartment> ___subQuery = ((Context.CompanyDatabase)___list[0].ParentContext).PurchaseToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (PurchaseAccount ___loopItem in ___list)
                {
                    EntityState ___entityState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                        ___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalDepartment = ___subQuery.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
                }
            }

            return ___list;
        }

        /// <summary>
        /// Takes the departments from a query supplied by the caller instead of the companion
        /// database, so the open check is skipped and the caller chooses which rows can match.
        /// </summary>
        public static List<PurchaseAccount> IncludeNominalDepartment(this DbSet<PurchaseAccount> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            List<PurchaseAccount> ___list = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = ___list.Select(i => i.NominalDepartmentCode).Distinct();

            if (___list.Count > 0)
            {
                // The code filter is added on top of the supplied query, so departments that query
                // already excludes are never matched, and the accounts that needed them get null.
                List<NominalDepartment> ___subQueryList = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (PurchaseAccount ___loopItem in ___list)
                {
                    EntityState ___entityState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                        ___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalDepartment = ___subQueryList.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
                }
            }

            return ___list;
        }

        /// <summary>
        /// With two DbSets as arguments, this is the closest match; the whole department set is
        /// searched, limited only by the gathered codes.
        /// </summary>
        public static List<PurchaseAccount> IncludeNominalDepartment(this DbSet<PurchaseAccount> ___query, DbSet<NominalDepartment> ___subQuery)
        {
            List<PurchaseAccount> ___list = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = ___list.Select(i => i.NominalDepartmentCode).Distinct();

            if (___list.Count > 0)
            {
                // Where on the DbSet builds a single query against that set; nothing else limits
                // which rows are considered.
                List<NominalDepartment> ___subQueryList = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (PurchaseAccount ___loopItem in ___list)
                {
                    EntityState ___entityState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                        ___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalDepartment = ___subQueryList.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
                }
            }

            return ___list;
        }

        /// <summary>
        /// Filtered accounts are matched against a filtered department source; both queries run,
        /// accounts first, before any assignment.
        /// </summary>
        public static List<PurchaseAccount> IncludeNominalDepartment(this IQueryable<PurchaseAccount> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            List<PurchaseAccount> ___list = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = ___list.Select(i => i.NominalDepartmentCode).Distinct();

            if (___list.Count > 0)
            {
                // If the supplied query is empty or none of its rows match, every account ends up
                // with a null NominalDepartment and no error is raised.
                List<NominalDepartment> ___subQueryList = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (PurchaseAccount ___loopItem in ___list)
                {
                    EntityState ___entityState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                        ___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalDepartment = ___subQueryList.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
                }
            }

            return ___list;
        }

        /// <summary>
        /// IQueryable accounts with a DbSet of departments; the set is queried as given, with only
        /// the code filter applied.
        /// </summary>
        public static List<PurchaseAccount> IncludeNominalDepartment(this IQueryable<PurchaseAccount> ___query, DbSet<NominalDepartment> ___subQuery)
        {
            List<PurchaseAccount> ___list = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = ___list.Select(i => i.NominalDepartmentCode).Distinct();

            if (___list.Count > 0)
            {
                List<NominalDepartment> ___subQueryList = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (PurchaseAccount ___loopItem in ___list)
                {
                    EntityState ___entityState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                        ___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalDepartment = ___subQueryList.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    // State is restored per account, straight after its own assignment, so
                    // handling one account never alters another's saved state.
                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
                }
            }

            return ___list;
        }

        /// <summary>
        /// Works on accounts already in memory, such as a loaded navigation collection or the list
        /// returned by another Include call; ToList copies the references into a new list, so the
        /// entities in the source collection are the ones updated.
        /// </summary>
        public static List<PurchaseAccount> IncludeNominalDepartment(this ICollection<PurchaseAccount> ___query)
        {
            List<PurchaseAccount> ___list = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = ___list.Select(i => i.NominalDepartmentCode).Distinct();

            if (___list.Count > 0)
            {
                // The first element must still have a ParentContext that casts to CompanyDatabase,
                // so a collection of accounts without a context cannot use this overload; the
                // supplied-source overloads do not need one.
                if (((Context.CompanyDatabase)___list[0].ParentContext).PurchaseToNominalCompany == null)
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");

                List<NominalDepartment> ___subQuery = ((Context.CompanyDatabase)___list[0].ParentContext).PurchaseToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (PurchaseAccount ___loopItem in ___list)
                {
                    EntityState ___entityState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                        ___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalDepartment = ___subQuery.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
                }
            }

            return ___list;
        }

        /// <summary>
        /// In-memory accounts with a department query supplied by the caller; the department fetch
        /// is the only database round trip here.
        /// </summary>
        public static List<PurchaseAccount> IncludeNominalDepartment(this ICollection<PurchaseAccount> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            List<PurchaseAccount> ___list = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = ___list.Select(i => i.NominalDepartmentCode).Distinct();

            if (___list.Count > 0)
            {
                // The supplied query runs once, limited to the codes of the accounts in the
                // collection.
                List<NominalDepartment> ___subQueryList = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (PurchaseAccount ___loopItem in ___list)
                {
                    EntityState ___entityState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                        ___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalDepartment = ___subQueryList.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
                }
            }

            return ___list;
        }

        /// <summary>
        /// In-memory accounts with a DbSet of departments; the set is filtered by the gathered
        /// codes and loaded in one query.
        /// </summary>
        public static List<PurchaseAccount> IncludeNominalDepartment(this ICollection<PurchaseAccount> ___query, DbSet<NominalDepartment> ___subQuery)
        {
            List<PurchaseAccount> ___list = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = ___list.Select(i => i.NominalDepartmentCode).Distinct();

            if (___list.Count > 0)
            {
                // An empty collection skips this fetch entirely, so the DbSet is never queried.
                List<NominalDepartment> ___subQueryList = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (PurchaseAccount ___loopItem in ___list)
                {
                    EntityState ___entityState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                        ___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalDepartment = ___subQueryList.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
                }
            }

            return ___list;
        }

        /// <summary>
        /// Project counterpart of the department overloads: NominalProjectCode drives the lookup
        /// and NominalProject is assigned, with the same open check, state handling and empty-list
        /// shortcut.
        /// </summary>
        public static List<PurchaseAccount> IncludeNominalProject(this DbSet<PurchaseAccount> ___query)
        {
            List<PurchaseAccount> ___list = ___query.ToList();
            // Codes come from NominalProjectCode alone, independently of any department code the
            // account holds.
            IEnumerable<string> ___NominalProjectCodes = ___list.Select(i => i.NominalProjectCode).Distinct();

            if (___list.Count > 0)
            {
                if (((Context.CompanyDatabase)___list[0].ParentContext).PurchaseToNominalCompany == null)
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");

                // Projects come from the NominalProjects set of the same companion database that
                // supplies departments.
                List<NominalProject> ___subQuery = ((Context.CompanyDatabase)___list[0].ParentContext).PurchaseToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (PurchaseAccount ___loopItem in ___list)
                {
                    EntityState ___entityState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                        ___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    // An account whose project code matches no loaded project gets null; with
                    // codes "P1" and "P2" and only "P1" found, the "P2" account's NominalProject
                    // is null.
                    ___loopItem.NominalProject = ___subQuery.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
                }
            }

            return ___list;
        }

        /// <summary>
        /// Project lookup for a composed account query; the query runs once here, and the returned
        /// list does not query it again.
        /// </summary>
        public static List<PurchaseAccount> IncludeNominalProject(this IQueryable<PurchaseAccount> ___query)
        {
            List<PurchaseAccount> ___list = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = ___list.Select(i => i.NominalProjectCode).Distinct();

            if (___list.Count > 0)
            {
                // The check needs the list to be non-empty, because it reads the context from the
                // first account.
                if (((Context.CompanyDatabase)___list[0].ParentContext).PurchaseToNominalCompany == null)
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");

                List<NominalProject> ___subQuery = ((Context.CompanyDatabase)___list[0].ParentContext).PurchaseToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (PurchaseAccount ___loopItem in ___list)
                {
                    EntityState ___entityState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                        ___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalProject = ___subQuery.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
                }
            }

            return ___list;
        }

        /// <summary>
        /// Project lookup against a project query supplied by the caller, which skips the companion
        /// database and its open check.
        /// </summary>
        public static List<PurchaseAccount> IncludeNominalProject(this DbSet<PurchaseAccount> ___query, IQueryable<NominalProject> ___subQuery)
        {
            List<PurchaseAccount> ___list = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = ___list.Select(i => i.NominalProjectCode).Distinct();

            if (___list.Count > 0)
            {
                // Any filter already on the supplied query is combined with the code filter, so it
                // can only narrow which projects match.
                List<NominalProject> ___subQueryList = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (PurchaseAccount ___loopItem in ___list)
                {
                    EntityState ___entityState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                        ___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalProject = ___subQueryList.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
                }
            }

            return ___list;
        }

        /// <summary>
        /// With two DbSets, every account row is read, along with every project whose code appears
        /// among them.
        /// </summary>
        public static List<PurchaseAccount> IncludeNominalProject(this DbSet<PurchaseAccount> ___query, DbSet<NominalProject> ___subQuery)
        {
            List<PurchaseAccount> ___list = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = ___list.Select(i => i.NominalProjectCode).Distinct();

            if (___list.Count > 0)
            {
                List<NominalProject> ___subQueryList = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (PurchaseAccount ___loopItem in ___list)
                {
                    EntityState ___entityState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                        ___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalProject = ___subQueryList.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
                }
            }

            return ___list;
        }

        /// <summary>
        /// Filtered accounts with a filtered project source; each query runs once, one after the
        /// other.
        /// </summary>
        public static List<PurchaseAccount> IncludeNominalProject(this IQueryable<PurchaseAccount> ___query, IQueryable<NominalProject> ___subQuery)
        {
            List<PurchaseAccount> ___list = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = ___list.Select(i => i.NominalProjectCode).Distinct();

            if (___list.Count > 0)
            {
                List<NominalProject> ___subQueryList = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (PurchaseAccount ___loopItem in ___list)
                {
                    EntityState ___entityState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                        ___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    // Matching is a linear search of the fetched projects for each account, so the
                    // work grows with accounts times projects.
                    ___loopItem.NominalProject = ___subQueryList.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
                }
            }

            return ___list;
        }

        /// <summary>
        /// IQueryable accounts with a DbSet of projects; apart from the target property, this is
        /// the same as the department pairing.
        /// </summary>
        public static List<PurchaseAccount> IncludeNominalProject(this IQueryable<PurchaseAccount> ___query, DbSet<NominalProject> ___subQuery)
        {
            List<PurchaseAccount> ___list = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = ___list.Select(i => i.NominalProjectCode).Distinct();

            if (___list.Count > 0)
            {
                List<NominalProject> ___subQueryList = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (PurchaseAccount ___loopItem in ___list)
                {
                    EntityState ___entityState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                        ___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalProject = ___subQueryList.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
                }
            }

            return ___list;
        }

        /// <summary>
        /// Chaining target for project lookups: calling IncludeNominalDepartment and then
        /// IncludeNominalProject on its result ends up here, so both references are set on the same
        /// entity objects.
        /// </summary>
        public static List<PurchaseAccount> IncludeNominalProject(this ICollection<PurchaseAccount> ___query)
        {
            List<PurchaseAccount> ___list = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = ___list.Select(i => i.NominalProjectCode).Distinct();

            if (___list.Count > 0)
            {
                // As in the department version, a closed companion database raises the plain
                // Exception only when there is at least one account.
                if (((Context.CompanyDatabase)___list[0].ParentContext).PurchaseToNominalCompany == null)
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");

                List<NominalProject> ___subQuery = ((Context.CompanyDatabase)___list[0].ParentContext).PurchaseToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (PurchaseAccount ___loopItem in ___list)
                {
                    EntityState ___entityState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                        ___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalProject = ___subQuery.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
                }
            }

            return ___list;
        }

        /// <summary>
        /// In-memory accounts with a project query supplied by the caller; no ParentContext is
        /// needed to find the lookup source.
        /// </summary>
        public static List<PurchaseAccount> IncludeNominalProject(this ICollection<PurchaseAccount> ___query, IQueryable<NominalProject> ___subQuery)
        {
            List<PurchaseAccount> ___list = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = ___list.Select(i => i.NominalProjectCode).Distinct();

            if (___list.Count > 0)
            {
                List<NominalProject> ___subQueryList = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (PurchaseAccount ___loopItem in ___list)
                {
                    EntityState ___entityState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                        ___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalProject = ___subQueryList.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
                }
            }

            return ___list;
        }

        /// <summary>
        /// In-memory accounts with a DbSet of projects, filtered by the gathered codes and loaded
        /// in one query.
        /// </summary>
        public static List<PurchaseAccount> IncludeNominalProject(this ICollection<PurchaseAccount> ___query, DbSet<NominalProject> ___subQuery)
        {
            List<PurchaseAccount> ___list = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = ___list.Select(i => i.NominalProjectCode).Distinct();

            if (___list.Count > 0)
            {
                List<NominalProject> ___subQueryList = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (PurchaseAccount ___loopItem in ___list)
                {
                    EntityState ___entityState = EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                        ___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalProject = ___subQueryList.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    // Accounts without a ParentContext still get their project assigned; only the
                    // state save and restore is skipped for them.
                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
                }
            }

            // The returned list holds the same entities as the source collection, each now with
            // its NominalProject set or null.
            return ___list;
        }
    }
}
