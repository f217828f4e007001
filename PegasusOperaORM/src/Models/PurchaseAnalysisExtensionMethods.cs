/*
 * Loads purchase analysis rows and fills in their NominalDepartment or NominalProject reference
 * with a separate lookup query, instead of a database join. Each method first turns its source
 * into a list, then gathers the distinct codes from those rows. Next it fetches the matching
 * lookup records in one filtered query and gives each row its match by code. The entity state of
 * each row is saved before that assignment and put back after it. Overloads with no lookup
 * argument read the lookup set from the PurchaseToNominalCompany object on the first row's
 * context, and the others use the set or query the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// Static extension methods, so a call reads like an eager-load step on a query or collection.
    /// Every overload returns a fully loaded List rather than a deferred query, so it must be the
    /// last step in a query chain.
    /// </summary>
    public static class PurchaseAnalysisExtensionMethods
    {
        /// <summary>
        /// Used when called directly on the DbSet; a DbSet argument binds here rather than to the
        /// IQueryable overload because DbSet is the more specific type. The lookup source is the
        /// NominalDepartments set of the PurchaseToNominalCompany object on the first row's
        /// context, so all rows are expected to share that context.
        /// </summary>
        public static List<PurchaseAnalysis> IncludeNominalDepartment(this System.Data.Entity.DbSet<PurchaseAnalysis> ___query)
        {
            // Runs the query now; every later step works on these rows in memory.
            var __dataItems = ___query.ToList();
            // Distinct is deferred and is read only when the lookup query is built. Codes "A",
            // "A", "B" give two values, so the lookup filter lists each code once.
            var __NominalDepartmentCodes = __dataItems.Select(i => i.NominalDepartmentCode).Distinct();

            List<NominalDepartment> __lookups;

            // With no rows the lookup query is skipped entirely and the empty list is returned, so
            // no database check is made in that case.
            if (__dataItems.Count > 0)
            {
                // Only the first row's context is checked, and that one check covers the whole
                // batch. A null PurchaseToNominalCompany means the linked database was not opened,
                // and the method stops before any row is changed.
                if (((Context.CompanyDatabase)__dataItems[0].ParentContext).PurchaseToNominalCompany == null)
		        {
                    throw new System.Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // A single query pulls every needed department at once; the Contains over the code
                // list filters the set to those codes, so the number of queries does not grow with
                // the number of rows.
                __lookups = ((Context.CompanyDatabase)__dataItems[0].ParentContext).PurchaseToNominalCompany.NominalDepartments.Where(i => __NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                // The state is read before the assignment and written back after it. Without this,
                // setting the navigation property could leave a tracked row in a different state
                // than before. A later save might then treat a row that was only loaded as edited.
                foreach (var ___loopItem in __dataItems)
                {   var entryState = System.Data.Entity.EntityState.Unchanged;
                    // Rows with no context are not tracked, so there is no state to read and the
                    // Unchanged default is never used.
                    if (___loopItem.ParentContext != null)
                    {
                        entryState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // This is an in-memory match against the loaded list. A code with no lookup
                    // record sets the reference to null, which replaces any value the row already
                    // held. If two lookup records share a code, the first one in the list wins.
                    ___loopItem.NominalDepartment = __lookups.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
                    if (___loopItem.ParentContext != null)
                    {
                        // Puts back the state saved before the assignment, so tracking sees only
                        // what the caller had already done to the row.
                        ___loopItem.ParentContext.Entry(___loopItem).State = entryState;
                    }
                }
            }

            // The same row objects that were matched are returned, now with their
            // NominalDepartment set, in the order the query gave them.
            return __dataItems;
        }

        /// <summary>
        /// Takes any query over purchase analysis rows, such as one already filtered with Where,
        /// and runs it once at the start. It then follows the same first-row context path and the
        /// same opened-database check as the DbSet overload.
        /// </summary>
        public static List<PurchaseAnalysis> IncludeNominalDepartment(this IQueryable<PurchaseAnalysis> ___query)
        {
            // ToList here executes the composed query, including any filters the caller added
            // before this call.
            var __dataItems = ___query.ToList();
            var __NominalDepartmentCodes = __dataItems.Select(i => i.NominalDepartmentCode).Distinct();

            List<NominalDepartment> __lookups;

            if (__dataItems.Count > 0)
            {
                // If this throws, the caller's query has already run, but no row has been changed
                // yet.
                if (((Context.CompanyDatabase)__dataItems[0].ParentContext).PurchaseToNominalCompany == null)
		        {
                    throw new System.Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // The code filter is built from the rows just loaded, so only departments these
                // rows refer to are fetched.
                __lookups = ((Context.CompanyDatabase)__dataItems[0].ParentContext).PurchaseToNominalCompany.NominalDepartments.Where(i => __NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var ___loopItem in __dataItems)
                {   var entryState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        entryState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // A row whose code has no match ends up with a null NominalDepartment, not the
                    // value it held before.
                    ___loopItem.NominalDepartment = __lookups.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = entryState;
                    }
                }
            }

            return __dataItems;
        }

        /// <summary>
        /// The caller supplies the department source, so the PurchaseToNominalCompany object is
        /// never read and no opened check is made. This lets the lookup come from any query the
        /// caller chooses, for example one already narrowed by extra conditions.
        /// </summary>
        public static List<PurchaseAnalysis> IncludeNominalDepartment(this System.Data.Entity.DbSet<PurchaseAnalysis> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            var __dataItems = ___query.ToList();
            var __NominalDepartmentCodes = __dataItems.Select(i => i.NominalDepartmentCode).Distinct();

            List<NominalDepartment> __lookups;

            if (__dataItems.Count > 0)
            {
                // The caller's query is further filtered by the collected codes and run once. A
                // department the caller's query leaves out is treated as missing, so rows pointing
                // to it get null.
                __lookups = ___subQuery.Where(i => __NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var ___loopItem in __dataItems)
                {   var entryState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        entryState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Matching uses only the list the caller's query returned, so its filters
                    // decide which rows can receive a department.
                    ___loopItem.NominalDepartment = __lookups.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = entryState;
                    }
                }
            }

            return __dataItems;
        }

        /// <summary>
        /// Both the rows and the lookups come in as DbSets, and the lookup filter is placed
        /// directly on the caller's set. The opened-database check does not apply.
        /// </summary>
        public static List<PurchaseAnalysis> IncludeNominalDepartment(this System.Data.Entity.DbSet<PurchaseAnalysis> ___query, System.Data.Entity.DbSet<NominalDepartment> ___subQuery)
        {
            var __dataItems = ___query.ToList();
            var __NominalDepartmentCodes = __dataItems.Select(i => i.NominalDepartmentCode).Distinct();

            List<NominalDepartment> __lookups;

            if (__dataItems.Count > 0)
            {
                // Passing the department set from a different context is allowed, since the rows'
                // own context is used only for state tracking.
                __lookups = ___subQuery.Where(i => __NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var ___loopItem in __dataItems)
                {   var entryState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        entryState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Rows whose code is missing from that set get a null reference.
                    ___loopItem.NominalDepartment = __lookups.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
                    if (___loopItem.ParentContext != null)
                    {
                        // Restoring the state matters here too, because the department may come
                        // from a context other than the one tracking the row.
                        ___loopItem.ParentContext.Entry(___loopItem).State = entryState;
                    }
                }
            }

            return __dataItems;
        }

        /// <summary>
        /// Takes a composed row query and a composed lookup query. Each runs exactly once, the
        /// lookup only when at least one row came back.
        /// </summary>
        public static List<PurchaseAnalysis> IncludeNominalDepartment(this IQueryable<PurchaseAnalysis> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            var __dataItems = ___query.ToList();
            var __NominalDepartmentCodes = __dataItems.Select(i => i.NominalDepartmentCode).Distinct();

            List<NominalDepartment> __lookups;

            if (__dataItems.Count > 0)
            {
                // The Contains filter is added on top of whatever conditions the lookup query
                // already carries, so both sets of conditions apply.
                __lookups = ___subQuery.Where(i => __NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var ___loopItem in __dataItems)
                {   var entryState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        entryState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // For rows "A" and "B" where the lookup query returns only "A", the first row
                    // gets that department and the second gets null.
                    ___loopItem.NominalDepartment = __lookups.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
                    if (___loopItem.ParentContext != null)
                    {
                        // The state is written back only for rows with a context, matching the
                        // earlier read.
                        ___loopItem.ParentContext.Entry(___loopItem).State = entryState;
                    }
                }
            }

            return __dataItems;
        }

        /// <summary>
        /// The row query is composed and the department source is a plain set. Apart from the
        /// argument types it behaves like the overload that takes two queries.
        /// </summary>
        public static List<PurchaseAnalysis> IncludeNominalDepartment(this IQueryable<PurchaseAnalysis> ___query, System.Data.Entity.DbSet<NominalDepartment> ___subQuery)
        {
            var __dataItems = ___query.ToList();
            var __NominalDepartmentCodes = __dataItems.Select(i => i.NominalDepartmentCode).Distinct();

            List<NominalDepartment> __lookups;

            if (__dataItems.Count > 0)
            {
                // The code filter is the only condition placed on the set.
                __lookups = ___subQuery.Where(i => __NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var ___loopItem in __dataItems)
                {   var entryState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        entryState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // The reference is set for every row, including rows whose code has no match.
                    ___loopItem.NominalDepartment = __lookups.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = entryState;
                    }
                }
            }

            return __dataItems;
        }

        /// <summary>
        /// Works on rows already held in memory, such as a navigation collection. ToList copies
        /// them into a new list without touching the database, and only the lookup step issues a
        /// query.
        /// </summary>
        public static List<PurchaseAnalysis> IncludeNominalDepartment(this ICollection<PurchaseAnalysis> ___query)
        {
            // The returned list is a new list, so adding to or removing from it does not change
            // the caller's collection, while the row objects are shared.
            var __dataItems = ___query.ToList();
            var __NominalDepartmentCodes = __dataItems.Select(i => i.NominalDepartmentCode).Distinct();

            List<NominalDepartment> __lookups;

            if (__dataItems.Count > 0)
            {
                // The context still comes from the first row, so an in-memory collection mixed
                // from several contexts is checked and looked up through that row's context only.
                if (((Context.CompanyDatabase)__dataItems[0].ParentContext).PurchaseToNominalCompany == null)
		        {
                    throw new System.Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // Even for an in-memory collection this is a real query against the department
                // set.
                __lookups = ((Context.CompanyDatabase)__dataItems[0].ParentContext).PurchaseToNominalCompany.NominalDepartments.Where(i => __NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var ___loopItem in __dataItems)
                {   var entryState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        entryState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // The assignment changes the row objects the caller's collection holds, since
                    // the list shares them.
                    ___loopItem.NominalDepartment = __lookups.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = entryState;
                    }
                }
            }

            return __dataItems;
        }

        /// <summary>
        /// Combines an in-memory collection with a caller-given lookup query. This path never reads
        /// the PurchaseToNominalCompany object, so it works even when that database is not open.
        /// </summary>
        public static List<PurchaseAnalysis> IncludeNominalDepartment(this ICollection<PurchaseAnalysis> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            var __dataItems = ___query.ToList();
            var __NominalDepartmentCodes = __dataItems.Select(i => i.NominalDepartmentCode).Distinct();

            List<NominalDepartment> __lookups;

            if (__dataItems.Count > 0)
            {
                // This is the only database round trip in this overload, and it is skipped when
                // the collection is empty.
                __lookups = ___subQuery.Where(i => __NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var ___loopItem in __dataItems)
                {   var entryState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        entryState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Matches by exact code equality in memory.
                    ___loopItem.NominalDepartment = __lookups.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = entryState;
                    }
                }
            }

            return __dataItems;
        }

        /// <summary>
        /// Takes an in-memory collection and a department set. No opened-database check is made,
        /// and the set is queried only for the codes found in the collection.
        /// </summary>
        public static List<PurchaseAnalysis> IncludeNominalDepartment(this ICollection<PurchaseAnalysis> ___query, System.Data.Entity.DbSet<NominalDepartment> ___subQuery)
        {
            var __dataItems = ___query.ToList();
            var __NominalDepartmentCodes = __dataItems.Select(i => i.NominalDepartmentCode).Distinct();

            List<NominalDepartment> __lookups;

            if (__dataItems.Count > 0)
            {
                // One filtered query covers all the distinct codes in the collection.
                __lookups = ___subQuery.Where(i => __NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (var ___loopItem in __dataItems)
                {   var entryState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        entryState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // When there is no match, the row's department is cleared to null.
                    ___loopItem.NominalDepartment = __lookups.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = entryState;
                    }
                }
            }

            return __dataItems;
        }

        /// <summary>
        /// Same flow as the department overloads, but the lookup is NominalProjects and the value
        /// set is NominalProject, matched on NominalProjectCode. Calling this after
        /// IncludeNominalDepartment would need a fresh source, since both return a List rather than
        /// a query.
        /// </summary>
        public static List<PurchaseAnalysis> IncludeNominalProject(this System.Data.Entity.DbSet<PurchaseAnalysis> ___query)
        {
            // Running the DbSet with no filter loads every purchase analysis row before any
            // project lookup.
            var __dataItems = ___query.ToList();
            // The project codes are collected separately from the department codes, and each
            // project code goes into the lookup filter only once.
            var __NominalProjectCodes = __dataItems.Select(i => i.NominalProjectCode).Distinct();

            List<NominalProject> __lookups;

            if (__dataItems.Count > 0)
            {
                // Projects come from the same PurchaseToNominalCompany object as departments, so
                // the same opened check applies.
                if (((Context.CompanyDatabase)__dataItems[0].ParentContext).PurchaseToNominalCompany == null)
		        {
                    throw new System.Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // One query fetches every project these rows refer to.
                __lookups = ((Context.CompanyDatabase)__dataItems[0].ParentContext).PurchaseToNominalCompany.NominalProjects.Where(i => __NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach (var ___loopItem in __dataItems)
                {   var entryState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        entryState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // A missing project code leaves NominalProject null, and a duplicate project
                    // code in the lookups resolves to the first one.
                    ___loopItem.NominalProject = __lookups.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
                    if (___loopItem.ParentContext != null)
                    {
                        // Restores the state so that loading the project reference does not count
                        // as an edit.
                        ___loopItem.ParentContext.Entry(___loopItem).State = entryState;
                    }
                }
            }

            return __dataItems;
        }

        /// <summary>
        /// Runs a composed row query, then looks up projects through the first row's context.
        /// </summary>
        public static List<PurchaseAnalysis> IncludeNominalProject(this IQueryable<PurchaseAnalysis> ___query)
        {
            var __dataItems = ___query.ToList();
            var __NominalProjectCodes = __dataItems.Select(i => i.NominalProjectCode).Distinct();

            List<NominalProject> __lookups;

            if (__dataItems.Count > 0)
            {
                // This check runs after the row query has already executed.
                if (((Context.CompanyDatabase)__dataItems[0].ParentContext).PurchaseToNominalCompany == null)
		        {
                    throw new System.Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // The filter is built from codes in the loaded rows, not from the caller's query
                // expression.
                __lookups = ((Context.CompanyDatabase)__dataItems[0].ParentContext).PurchaseToNominalCompany.NominalProjects.Where(i => __NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach (var ___loopItem in __dataItems)
                {   var entryState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        entryState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // The project reference is overwritten for every row, with null where nothing
                    // matched.
                    ___loopItem.NominalProject = __lookups.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = entryState;
                    }
                }
            }

            return __dataItems;
        }

        /// <summary>
        /// The project source is given by the caller, so the PurchaseToNominalCompany object and
        /// its opened check are skipped.
        /// </summary>
        public static List<PurchaseAnalysis> IncludeNominalProject(this System.Data.Entity.DbSet<PurchaseAnalysis> ___query, IQueryable<NominalProject> ___subQuery)
        {
            var __dataItems = ___query.ToList();
            var __NominalProjectCodes = __dataItems.Select(i => i.NominalProjectCode).Distinct();

            List<NominalProject> __lookups;

            if (__dataItems.Count > 0)
            {
                // The caller's project query, narrowed to the needed codes, runs once.
                __lookups = ___subQuery.Where(i => __NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach (var ___loopItem in __dataItems)
                {   var entryState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        entryState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Projects left out by the caller's query count as missing and give null.
                    ___loopItem.NominalProject = __lookups.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = entryState;
                    }
                }
            }

            return __dataItems;
        }

        /// <summary>
        /// Both rows and projects come from sets, and the project set's own context is not involved
        /// in state tracking.
        /// </summary>
        public static List<PurchaseAnalysis> IncludeNominalProject(this System.Data.Entity.DbSet<PurchaseAnalysis> ___query, System.Data.Entity.DbSet<NominalProject> ___subQuery)
        {
            var __dataItems = ___query.ToList();
            var __NominalProjectCodes = __dataItems.Select(i => i.NominalProjectCode).Distinct();

            List<NominalProject> __lookups;

            if (__dataItems.Count > 0)
            {
                // The code list becomes the only condition on the project set.
                __lookups = ___subQuery.Where(i => __NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach (var ___loopItem in __dataItems)
                {   var entryState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        entryState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // This is a linear search of the loaded projects for each row.
                    ___loopItem.NominalProject = __lookups.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = entryState;
                    }
                }
            }

            return __dataItems;
        }

        /// <summary>
        /// Takes two composed queries, each run at most once; the project query is skipped when
        /// there are no rows.
        /// </summary>
        public static List<PurchaseAnalysis> IncludeNominalProject(this IQueryable<PurchaseAnalysis> ___query, IQueryable<NominalProject> ___subQuery)
        {
            var __dataItems = ___query.ToList();
            var __NominalProjectCodes = __dataItems.Select(i => i.NominalProjectCode).Distinct();

            List<NominalProject> __lookups;

            if (__dataItems.Count > 0)
            {
                // The code filter is added on top of the caller's project conditions.
                __lookups = ___subQuery.Where(i => __NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach (var ___loopItem in __dataItems)
                {   var entryState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        entryState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // A row whose code is excluded by the caller's conditions gets null.
                    ___loopItem.NominalProject = __lookups.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = entryState;
                    }
                }
            }

            return __dataItems;
        }

        /// <summary>
        /// A composed row query paired with a plain project set.
        /// </summary>
        public static List<PurchaseAnalysis> IncludeNominalProject(this IQueryable<PurchaseAnalysis> ___query, System.Data.Entity.DbSet<NominalProject> ___subQuery)
        {
            var __dataItems = ___query.ToList();
            var __NominalProjectCodes = __dataItems.Select(i => i.NominalProjectCode).Distinct();

            List<NominalProject> __lookups;

            if (__dataItems.Count > 0)
            {
                // One round trip fetches only the referenced projects.
                __lookups = ___subQuery.Where(i => __NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach (var ___loopItem in __dataItems)
                {   var entryState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        entryState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // The reference is cleared where no project matches.
                    ___loopItem.NominalProject = __lookups.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = entryState;
                    }
                }
            }

            return __dataItems;
        }

        /// <summary>
        /// For an in-memory collection of rows, the project set is reached through the first row's
        /// context, so the collection itself is never queried again.
        /// </summary>
        public static List<PurchaseAnalysis> IncludeNominalProject(this ICollection<PurchaseAnalysis> ___query)
        {
            var __dataItems = ___query.ToList();
            var __NominalProjectCodes = __dataItems.Select(i => i.NominalProjectCode).Distinct();

            List<NominalProject> __lookups;

            if (__dataItems.Count > 0)
            {
                // The check runs only when the collection has rows, so an empty collection returns
                // without touching the linked database.
                if (((Context.CompanyDatabase)__dataItems[0].ParentContext).PurchaseToNominalCompany == null)
		        {
                    throw new System.Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                // This is the only database query in this overload.
                __lookups = ((Context.CompanyDatabase)__dataItems[0].ParentContext).PurchaseToNominalCompany.NominalProjects.Where(i => __NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach (var ___loopItem in __dataItems)
                {   var entryState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        entryState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // The change lands on the row objects shared with the caller's collection.
                    ___loopItem.NominalProject = __lookups.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = entryState;
                    }
                }
            }

            return __dataItems;
        }

        /// <summary>
        /// An in-memory collection with a caller-given project query needs no opened
        /// PurchaseToNominalCompany object.
        /// </summary>
        public static List<PurchaseAnalysis> IncludeNominalProject(this ICollection<PurchaseAnalysis> ___query, IQueryable<NominalProject> ___subQuery)
        {
            var __dataItems = ___query.ToList();
            var __NominalProjectCodes = __dataItems.Select(i => i.NominalProjectCode).Distinct();

            List<NominalProject> __lookups;

            if (__dataItems.Count > 0)
            {
                // The lookup runs only when the collection has at least one row.
                __lookups = ___subQuery.Where(i => __NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach (var ___loopItem in __dataItems)
                {   var entryState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        entryState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Only records the caller's query returns can be matched.
                    ___loopItem.NominalProject = __lookups.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = entryState;
                    }
                }
            }

            return __dataItems;
        }

        /// <summary>
        /// An in-memory collection with a project set; state handling is the same as in every other
        /// overload.
        /// </summary>
        public static List<PurchaseAnalysis> IncludeNominalProject(this ICollection<PurchaseAnalysis> ___query, System.Data.Entity.DbSet<NominalProject> ___subQuery)
        {
            var __dataItems = ___query.ToList();
            var __NominalProjectCodes = __dataItems.Select(i => i.NominalProjectCode).Distinct();

            List<NominalProject> __lookups;

            if (__dataItems.Count > 0)
            {
                // One query returns all matching projects for the collected codes.
                __lookups = ___subQuery.Where(i => __NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach (var ___loopItem in __dataItems)
                {   var entryState = System.Data.Entity.EntityState.Unchanged;
                    if (___loopItem.ParentContext != null)
                    {
                        entryState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Rows whose project code is not found are left with a null NominalProject.
                    ___loopItem.NominalProject = __lookups.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = entryState;
                    }
                }
            }

            // Returns the new list holding the same row objects, now with projects assigned.
            return __dataItems;
        }
    }
}
