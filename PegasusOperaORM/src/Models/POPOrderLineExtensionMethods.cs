/*
 * Loads purchase order lines into a list and gives each one its nominal department or nominal
 * project, matched by code, using one extra query instead of a join. Every method runs or copies
 * its source, gathers the distinct codes and fetches the matching rows from a lookup set. It then
 * assigns the first match to each line, saving and restoring that line's change-tracking state
 * around the assignment. When no lookup set is passed, the set comes from the
 * PurchaseToNominalCompany of the first line's ParentContext, cast to CompanyDatabase, which must
 * already be open. The methods differ only in source type, lookup type and the property they fill.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Linq.Expressions;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// Holds nine IncludeNominalDepartment and nine IncludeNominalProject overloads. Each covers a
    /// DbSet, IQueryable or ICollection source, with the default lookup set, an IQueryable lookup
    /// or a DbSet lookup. A DbSet implements IQueryable, so a call on a DbSet binds to the DbSet
    /// overload, which runs the same steps.
    /// </summary>
    public static class POPOrderLineExtensionMethods
    {
        /// <summary>
        /// Runs the whole DbSet as a query, so every order line in the set is loaded before any
        /// department is attached. Filtering first and calling the IQueryable overload loads fewer
        /// rows. Lines come back with NominalDepartment set, or set to null where no department
        /// matched.
        /// </summary>
        public static List<POPOrderLine> IncludeNominalDepartment(this System.Data.Entity.DbSet<POPOrderLine> ___query)
        {
            List<POPOrderLine> __res = ___query.ToList();
            // This Distinct sequence is deferred: it is evaluated when the department query below
            // runs, and Contains over it becomes a list of values in that query. For lines with
            // codes A, B, A it yields A and B, so two codes are sent however many lines share
            // them.
            IEnumerable<string> ___NominalDepartmentCodes = __res.Select(i => i.NominalDepartmentCode).Distinct();
            System.Data.Entity.EntityState ___currentState;
            
            // An empty result skips the lookup entirely, so no second query runs, the nominal
            // company is never checked, and an empty list is returned.
            if (__res.Count > 0)
            {
                // Only the first line's context is examined, and it serves the lookup for all
                // lines. That first line must have a ParentContext that is a CompanyDatabase, or
                // the cast or member access fails before this message is reached.
                if(((CompanyDatabase)__res[0].ParentContext).PurchaseToNominalCompany == null)
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");

                // A single query returns only the departments whose code is among the collected
                // codes, and they are held in memory for the per-line matching below.
                List<NominalDepartment> ___SubQuery = ((CompanyDatabase)__res[0].ParentContext).PurchaseToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (var ___loopItem in __res)
                {
                    // Reset on each pass. The Detached value is never written back, because the
                    // restore below also needs a ParentContext, and in that case the real state
                    // has already replaced it.
                    ___currentState = System.Data.Entity.EntityState.Detached;

                    if (___loopItem.ParentContext != null)
                    {
                        // Captures the state the context records for this line, such as Unchanged
                        // or Modified, before the navigation property is assigned.
                        ___currentState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    // Each line makes a linear scan of the fetched departments. If several share a
                    // code, the first one found wins. A code with no department gives null, which
                    // overwrites any department the line held before.
                    ___loopItem.NominalDepartment = ___SubQuery.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                    {
                        // Writes back the captured state, so whatever the context records after
                        // the assignment is replaced by the earlier state; an Unchanged line stays
                        // Unchanged.
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___currentState;
                    }
                }
            }

            // The returned list is a new one built by ToList, but its items are the tracked line
            // objects themselves, now carrying their departments.
            return __res;
        }

        /// <summary>
        /// Runs the caller's query with any filters, ordering or paging already applied. It then
        /// takes the same steps as the DbSet overload, using the default nominal company lookup.
        /// </summary>
        public static List<POPOrderLine> IncludeNominalDepartment(this IQueryable<POPOrderLine> ___query)
        {
            List<POPOrderLine> __res = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = __res.Select(i => i.NominalDepartmentCode).Distinct();
            System.Data.Entity.EntityState ___currentState;

            if (__res.Count > 0)
            {
                // A null PurchaseToNominalCompany raises the general Exception below. Lines are
                // never returned without a lookup attempt.
                if (((CompanyDatabase)__res[0].ParentContext).PurchaseToNominalCompany == null)
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");

                // The departments come from the NominalDepartments of the PurchaseToNominalCompany
                // checked just above, not from a set on the order lines' own context.
                List<NominalDepartment> ___SubQuery = ((CompanyDatabase)__res[0].ParentContext).PurchaseToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (var ___loopItem in __res)
                {
                    ___currentState = System.Data.Entity.EntityState.Detached;

                    if (___loopItem.ParentContext != null)
                    {
                        ___currentState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    // Lines after the first may have no ParentContext, for example entities
                    // created in code. They still get their department, but no state is read or
                    // restored for them.
                    ___loopItem.NominalDepartment = ___SubQuery.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___currentState;
                    }
                }
            }

            return __res;
        }

        /// <summary>
        /// Takes the lookup set from the caller, so no PurchaseToNominalCompany check is made and
        /// the first line's context is not consulted. The caller's set may be pre-filtered; lines
        /// whose code is missing from it receive null.
        /// </summary>
        public static List<POPOrderLine> IncludeNominalDepartment(this System.Data.Entity.DbSet<POPOrderLine> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            List<POPOrderLine> __res = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = __res.Select(i => i.NominalDepartmentCode).Distinct();
            System.Data.Entity.EntityState ___currentState;

            if (__res.Count > 0)
            {
                // The caller's query is further restricted to the collected codes and run once.
                // Any conditions the caller already put on it still apply, so only departments
                // meeting both are fetched.
                List<NominalDepartment> ___SubQuery = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (var ___loopItem in __res)
                {
                    ___currentState = System.Data.Entity.EntityState.Detached;

                    if (___loopItem.ParentContext != null)
                    {
                        ___currentState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalDepartment = ___SubQuery.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___currentState;
                    }
                }
            }

            return __res;
        }

        /// <summary>
        /// Works like the IQueryable lookup variant but accepts a DbSet, so the whole departments
        /// table is the candidate set before the code filter narrows it.
        /// </summary>
        public static List<POPOrderLine> IncludeNominalDepartment(this System.Data.Entity.DbSet<POPOrderLine> ___query, System.Data.Entity.DbSet<NominalDepartment> ___subQuery)
        {
            List<POPOrderLine> __res = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = __res.Select(i => i.NominalDepartmentCode).Distinct();
            System.Data.Entity.EntityState ___currentState;

            if (__res.Count > 0)
            {
                // Filtering the DbSet builds a server-side query, so only departments with
                // matching codes are loaded, not the whole table.
                List<NominalDepartment> ___SubQuery = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (var ___loopItem in __res)
                {
                    ___currentState = System.Data.Entity.EntityState.Detached;

                    if (___loopItem.ParentContext != null)
                    {
                        ___currentState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalDepartment = ___SubQuery.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___currentState;
                    }
                }
            }

            return __res;
        }

        /// <summary>
        /// Both source and lookup are queries. The source runs first, and the lookup runs only if
        /// lines came back, because its filter depends on the codes those lines carry.
        /// </summary>
        public static List<POPOrderLine> IncludeNominalDepartment(this IQueryable<POPOrderLine> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            List<POPOrderLine> __res = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = __res.Select(i => i.NominalDepartmentCode).Distinct();
            System.Data.Entity.EntityState ___currentState;

            if (__res.Count > 0)
            {
                List<NominalDepartment> ___SubQuery = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (var ___loopItem in __res)
                {
                    ___currentState = System.Data.Entity.EntityState.Detached;

                    if (___loopItem.ParentContext != null)
                    {
                        ___currentState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    // Matching uses C# string equality, which is ordinal. Codes that differ only
                    // in case or trailing spaces do not match here, even where the database
                    // comparison would treat them as equal.
                    ___loopItem.NominalDepartment = ___SubQuery.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___currentState;
                    }
                }
            }

            return __res;
        }

        /// <summary>
        /// Takes an IQueryable source and a DbSet of departments as the lookup, following the same
        /// steps as the other lookup overloads.
        /// </summary>
        public static List<POPOrderLine> IncludeNominalDepartment(this IQueryable<POPOrderLine> ___query, System.Data.Entity.DbSet<NominalDepartment> ___subQuery)
        {
            List<POPOrderLine> __res = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = __res.Select(i => i.NominalDepartmentCode).Distinct();
            System.Data.Entity.EntityState ___currentState;

            if (__res.Count > 0)
            {
                // AsQueryable on a DbSet gives back the same query, so this builds the same
                // server-side filter as the other DbSet lookups.
                List<NominalDepartment> ___SubQuery = ___subQuery.AsQueryable().Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (var ___loopItem in __res)
                {
                    ___currentState = System.Data.Entity.EntityState.Detached;

                    if (___loopItem.ParentContext != null)
                    {
                        ___currentState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalDepartment = ___SubQuery.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___currentState;
                    }
                }
            }

            return __res;
        }

        /// <summary>
        /// Serves lines already in memory, such as a loaded navigation collection. ToList copies
        /// references into a new list rather than querying, and the original collection gains only
        /// the department now set on each line.
        /// </summary>
        public static List<POPOrderLine> IncludeNominalDepartment(this ICollection<POPOrderLine> ___query)
        {
            List<POPOrderLine> __res = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = __res.Select(i => i.NominalDepartmentCode).Distinct();
            System.Data.Entity.EntityState ___currentState;

            if (__res.Count > 0)
            {
                // A collection can hold lines from different contexts, but only the first line's
                // context decides which nominal company is searched.
                if(((CompanyDatabase)__res[0].ParentContext).PurchaseToNominalCompany == null)
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");

                // One query serves the whole collection, however many lines it holds.
                List<NominalDepartment> ___SubQuery = ((CompanyDatabase)__res[0].ParentContext).PurchaseToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (var ___loopItem in __res)
                {
                    ___currentState = System.Data.Entity.EntityState.Detached;

                    if (___loopItem.ParentContext != null)
                    {
                        ___currentState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    // Each line object is updated in place, so callers holding the original
                    // collection see the departments too.
                    ___loopItem.NominalDepartment = ___SubQuery.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___currentState;
                    }
                }
            }

            return __res;
        }

        /// <summary>
        /// Combines an in-memory collection with a caller-supplied department query. The lines'
        /// contexts are needed only to save and restore each line's own state.
        /// </summary>
        public static List<POPOrderLine> IncludeNominalDepartment(this ICollection<POPOrderLine> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            List<POPOrderLine> __res = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = __res.Select(i => i.NominalDepartmentCode).Distinct();
            System.Data.Entity.EntityState ___currentState;

            if (__res.Count > 0)
            {
                List<NominalDepartment> ___SubQuery = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (var ___loopItem in __res)
                {
                    ___currentState = System.Data.Entity.EntityState.Detached;

                    if (___loopItem.ParentContext != null)
                    {
                        ___currentState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalDepartment = ___SubQuery.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                    {
                        // When the method returns, each line with a context has the same state it
                        // had on entry.
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___currentState;
                    }
                }
            }

            return __res;
        }

        /// <summary>
        /// Takes a collection source and a DbSet lookup. The department table is filtered by the
        /// collected codes on the server before the lines are matched in memory.
        /// </summary>
        public static List<POPOrderLine> IncludeNominalDepartment(this ICollection<POPOrderLine> ___query, System.Data.Entity.DbSet<NominalDepartment> ___subQuery)
        {
            List<POPOrderLine> __res = ___query.ToList();
            IEnumerable<string> ___NominalDepartmentCodes = __res.Select(i => i.NominalDepartmentCode).Distinct();
            System.Data.Entity.EntityState ___currentState;

            if (__res.Count > 0)
            {
                List<NominalDepartment> ___SubQuery = ___subQuery.AsQueryable().Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

                foreach (var ___loopItem in __res)
                {
                    ___currentState = System.Data.Entity.EntityState.Detached;

                    if (___loopItem.ParentContext != null)
                    {
                        ___currentState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalDepartment = ___SubQuery.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___currentState;
                    }
                }
            }

            return __res;
        }

        /// <summary>
        /// Project counterpart of the first department overload. It loads every order line in the
        /// DbSet and fills NominalProject from the nominal company's NominalProjects, matching on
        /// NominalProjectCode.
        /// </summary>
        public static List<POPOrderLine> IncludeNominalProject(this System.Data.Entity.DbSet<POPOrderLine> ___query)
        {
            List<POPOrderLine> __res = ___query.ToList();
            // Codes come from NominalProjectCode, not the department code. As with departments,
            // the set is evaluated only when the project query runs.
            IEnumerable<string> ___NominalProjectCodes = __res.Select(i => i.NominalProjectCode).Distinct();
            System.Data.Entity.EntityState ___currentState;
            
            if (__res.Count > 0)
            {
                // Throws when the nominal company has not been opened, even if no line has a
                // project code, because the check depends only on there being at least one line.
                if(((CompanyDatabase)__res[0].ParentContext).PurchaseToNominalCompany == null)
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");

                // For example, lines with project codes P1, P1 and P2 send P1 and P2. If only P1
                // exists, the first two lines get that project and the third gets null.
                List<NominalProject> ___SubQuery = ((CompanyDatabase)__res[0].ParentContext).PurchaseToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (var ___loopItem in __res)
                {
                    ___currentState = System.Data.Entity.EntityState.Detached;

                    if (___loopItem.ParentContext != null)
                    {
                        ___currentState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    // Assigning NominalProject leaves NominalDepartment untouched, so both Include
                    // methods can be applied to the same lines, each running its own query.
                    ___loopItem.NominalProject = ___SubQuery.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                    {
                        // Restoring the state stops the project assignment from changing what the
                        // context records for the line.
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___currentState;
                    }
                }
            }

            return __res;
        }

        /// <summary>
        /// Runs the caller's order line query once; the project lookup is a second, separate query.
        /// </summary>
        public static List<POPOrderLine> IncludeNominalProject(this IQueryable<POPOrderLine> ___query)
        {
            List<POPOrderLine> __res = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = __res.Select(i => i.NominalProjectCode).Distinct();
            System.Data.Entity.EntityState ___currentState;

            if (__res.Count > 0)
            {
                if (((CompanyDatabase)__res[0].ParentContext).PurchaseToNominalCompany == null)
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");

                List<NominalProject> ___SubQuery = ((CompanyDatabase)__res[0].ParentContext).PurchaseToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (var ___loopItem in __res)
                {
                    ___currentState = System.Data.Entity.EntityState.Detached;

                    if (___loopItem.ParentContext != null)
                    {
                        ___currentState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalProject = ___SubQuery.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___currentState;
                    }
                }
            }

            return __res;
        }

        /// <summary>
        /// The caller supplies the project query, so the nominal company check is skipped, and
        /// lines with no matching project in that query get null.
        /// </summary>
        public static List<POPOrderLine> IncludeNominalProject(this System.Data.Entity.DbSet<POPOrderLine> ___query, IQueryable<NominalProject> ___subQuery)
        {
            List<POPOrderLine> __res = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = __res.Select(i => i.NominalProjectCode).Distinct();
            System.Data.Entity.EntityState ___currentState;

            if (__res.Count > 0)
            {
                // The collected codes are added to the caller's query. Lines whose project that
                // query filters out end with NominalProject null.
                List<NominalProject> ___SubQuery = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (var ___loopItem in __res)
                {
                    ___currentState = System.Data.Entity.EntityState.Detached;

                    if (___loopItem.ParentContext != null)
                    {
                        ___currentState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalProject = ___SubQuery.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___currentState;
                    }
                }
            }

            return __res;
        }

        /// <summary>
        /// Queries both tables: the lines in full, and the projects narrowed to the codes the lines
        /// carry.
        /// </summary>
        public static List<POPOrderLine> IncludeNominalProject(this System.Data.Entity.DbSet<POPOrderLine> ___query, System.Data.Entity.DbSet<NominalProject> ___subQuery)
        {
            List<POPOrderLine> __res = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = __res.Select(i => i.NominalProjectCode).Distinct();
            System.Data.Entity.EntityState ___currentState;

            if (__res.Count > 0)
            {
                List<NominalProject> ___SubQuery = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (var ___loopItem in __res)
                {
                    ___currentState = System.Data.Entity.EntityState.Detached;

                    if (___loopItem.ParentContext != null)
                    {
                        ___currentState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalProject = ___SubQuery.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___currentState;
                    }
                }
            }

            return __res;
        }

        /// <summary>
        /// Both arguments are queries. The lines query runs before the project query, whose filter
        /// depends on the lines' codes.
        /// </summary>
        public static List<POPOrderLine> IncludeNominalProject(this IQueryable<POPOrderLine> ___query, IQueryable<NominalProject> ___subQuery)
        {
            List<POPOrderLine> __res = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = __res.Select(i => i.NominalProjectCode).Distinct();
            System.Data.Entity.EntityState ___currentState;

            if (__res.Count > 0)
            {
                List<NominalProject> ___SubQuery = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (var ___loopItem in __res)
                {
                    ___currentState = System.Data.Entity.EntityState.Detached;

                    if (___loopItem.ParentContext != null)
                    {
                        ___currentState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalProject = ___SubQuery.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___currentState;
                    }
                }
            }

            return __res;
        }

        public static List<POPOrderLine> IncludeNominalProject(this IQueryable<POPOrderLine> ___query, System.Data.Entity.DbSet<NominalProject> ___subQuery)
        {
            List<POPOrderLine> __res = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = __res.Select(i => i.NominalProjectCode).Distinct();
            System.Data.Entity.EntityState ___currentState;

            if (__res.Count > 0)
            {
                // AsQueryable leaves the DbSet as the same query, so the code filter still runs on
                // the server.
                List<NominalProject> ___SubQuery = ___subQuery.AsQueryable().Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (var ___loopItem in __res)
                {
                    ___currentState = System.Data.Entity.EntityState.Detached;

                    if (___loopItem.ParentContext != null)
                    {
                        ___currentState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalProject = ___SubQuery.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___currentState;
                    }
                }
            }

            return __res;
        }

        /// <summary>
        /// A List returned by another Include call binds here, since List implements ICollection,
        /// so department and project loading can be chained. Each call copies the lines into a
        /// fresh list.
        /// </summary>
        public static List<POPOrderLine> IncludeNominalProject(this ICollection<POPOrderLine> ___query)
        {
            List<POPOrderLine> __res = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = __res.Select(i => i.NominalProjectCode).Distinct();
            System.Data.Entity.EntityState ___currentState;

            if (__res.Count > 0)
            {
                // The first line in the collection must belong to a CompanyDatabase whose nominal
                // company is open.
                if(((CompanyDatabase)__res[0].ParentContext).PurchaseToNominalCompany == null)
                    throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");

                List<NominalProject> ___SubQuery = ((CompanyDatabase)__res[0].ParentContext).PurchaseToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (var ___loopItem in __res)
                {
                    ___currentState = System.Data.Entity.EntityState.Detached;

                    if (___loopItem.ParentContext != null)
                    {
                        ___currentState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    // Lines are updated in place, so the caller's collection sees the projects as
                    // well as the returned copy.
                    ___loopItem.NominalProject = ___SubQuery.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___currentState;
                    }
                }
            }

            return __res;
        }

        /// <summary>
        /// Takes a collection source and a caller-supplied project query; the first line's context
        /// is not used for the lookup.
        /// </summary>
        public static List<POPOrderLine> IncludeNominalProject(this ICollection<POPOrderLine> ___query, IQueryable<NominalProject> ___subQuery)
        {
            List<POPOrderLine> __res = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = __res.Select(i => i.NominalProjectCode).Distinct();
            System.Data.Entity.EntityState ___currentState;

            if (__res.Count > 0)
            {
                List<NominalProject> ___SubQuery = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (var ___loopItem in __res)
                {
                    ___currentState = System.Data.Entity.EntityState.Detached;

                    if (___loopItem.ParentContext != null)
                    {
                        ___currentState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    // Each line scans the fetched projects, so matching costs the length of that
                    // list per line.
                    ___loopItem.NominalProject = ___SubQuery.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___currentState;
                    }
                }
            }

            return __res;
        }

        /// <summary>
        /// Takes a collection source and a DbSet of projects, filtered on the server by the
        /// collected codes.
        /// </summary>
        public static List<POPOrderLine> IncludeNominalProject(this ICollection<POPOrderLine> ___query, System.Data.Entity.DbSet<NominalProject> ___subQuery)
        {
            List<POPOrderLine> __res = ___query.ToList();
            IEnumerable<string> ___NominalProjectCodes = __res.Select(i => i.NominalProjectCode).Distinct();
            System.Data.Entity.EntityState ___currentState;

            if (__res.Count > 0)
            {
                List<NominalProject> ___SubQuery = ___subQuery.AsQueryable().Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

                foreach (var ___loopItem in __res)
                {
                    ___currentState = System.Data.Entity.EntityState.Detached;

                    if (___loopItem.ParentContext != null)
                    {
                        ___currentState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }

                    ___loopItem.NominalProject = ___SubQuery.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                    {
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___currentState;
                    }
                }
            }

            // Returns the new list even when it is empty, never null.
            return __res;
        }

    }
}
