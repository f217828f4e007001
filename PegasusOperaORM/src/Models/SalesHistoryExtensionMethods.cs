/*
 * Loads sales history records into a list and fills each record's NominalDepartment or
 * NominalProject reference by matching its code against a second set of nominal rows, which
 * amounts to a join done in memory. Every overload first materializes its source with ToList,
 * gathers the distinct codes, runs one filtered query for the related rows, and then matches each
 * record to them by code. Overloads without a sub-query read the related rows from the
 * SalesToNominalCompany database reached through the first record's context, so that database must
 * be opened before the call. Overloads with a sub-query use the rows the caller supplies instead.
 * Each record's change-tracking state is saved before the reference is assigned and put back
 * afterwards, so that loading references on its own does not mark records as edited.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Offers DbSet, IQueryable and ICollection overloads of each include, so the same loading
    /// works whichever source a caller holds. A DbSet argument binds to the DbSet overload because
    /// it is the more specific match, even though DbSet also implements IQueryable.
    /// </summary>
    public static class SalesHistoryExtensionMethods
    {
		#region NominalDepartment

        /// <summary>
        /// Runs the whole DbSet with ToList, so every row of the set is loaded before any
        /// department is fetched. An empty set returns an empty list without ever touching
        /// SalesToNominalCompany.
        /// </summary>
        public static List<SalesHistory> IncludeNominalDepartment(this DbSet<SalesHistory> ___query)
        {
            List<SalesHistory> ___resultItems = ___query.ToList();

            // Distinct keeps the code filter short: ten records that share only codes A and B
            // produce just A and B. The sequence is deferred and is enumerated when the department
            // query below is built and run.
            IEnumerable<string> ___NominalDepartmentCodes = ___resultItems.Select(i => i.NominalDepartmentCode).Distinct();
            List<NominalDepartment> ___subQueryResult;

            // This guard keeps an empty result from indexing element 0 and from issuing a lookup
            // query with no codes in it.
            if (___resultItems.Count > 0)
            {
                // The first record's ParentContext is cast to CompanyDatabase and stands for the
                // whole list, so all records are expected to share one company context. A context
                // of another type makes the explicit cast throw.
                if (((CompanyDatabase)___resultItems[0].ParentContext).SalesToNominalCompany == null)
                    throw new Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");

                // One round trip fetches only the departments whose code appears among the loaded
                // records, rather than one query per record.
                ___subQueryResult = ((CompanyDatabase)___resultItems[0].ParentContext).SalesToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                // The loop walks the loaded list, so the records handed back are the same objects
                // that now carry the department.
                foreach(SalesHistory ___loopItem in ___resultItems)
                {
                    // Unchanged is only a placeholder. It is read back only when ParentContext is
                    // non-null, and in that case it has already been replaced by the tracked
                    // state.
                    EntityState ___initialEntityState = EntityState.Unchanged;
                    if(___loopItem.ParentContext != null)
                        ___initialEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    // FirstOrDefault leaves NominalDepartment null when no fetched department has
                    // the record's code, and takes the first in list order if several share it.
                    // For example, codes A, B and C with departments only for A and B give the C
                    // record a null reference.
                    ___loopItem.NominalDepartment = ___subQueryResult.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    // Writing the saved state back means a record that was Unchanged before the
                    // assignment is Unchanged afterwards, so the reference load is not treated as
                    // an edit.
                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___initialEntityState;
                }
            }

            // ToList never yields null, so callers always get a list, empty when the source had no
            // rows.
            return ___resultItems;
        }
		
        /// <summary>
        /// Accepts any IQueryable, so filters or ordering the caller composed run in the first
        /// ToList, and only the surviving records get departments. The departments still come from
        /// SalesToNominalCompany.
        /// </summary>
        public static List<SalesHistory> IncludeNominalDepartment(this IQueryable<SalesHistory> ___query)
        {
            // Composed Where or Take clauses execute here, before any department lookup starts.
            List<SalesHistory> ___resultItems = ___query.ToList();

            IEnumerable<string> ___NominalDepartmentCodes = ___resultItems.Select(i => i.NominalDepartmentCode).Distinct();
            List<NominalDepartment> ___subQueryResult;

            if (___resultItems.Count > 0)
            {
                // This is checked only once the list is known to be non-empty, so an unopened
                // SalesToNominalCompany goes unnoticed when the query returns nothing.
                if (((CompanyDatabase)___resultItems[0].ParentContext).SalesToNominalCompany == null)
                    throw new Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");

                // Departments are read through the first record's SalesToNominalCompany, not
                // through the query that produced the sales records.
                ___subQueryResult = ((CompanyDatabase)___resultItems[0].ParentContext).SalesToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach(SalesHistory ___loopItem in ___resultItems)
                {
                    EntityState ___initialEntityState = EntityState.Unchanged;
                    if(___loopItem.ParentContext != null)
                        ___initialEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    // Matching happens in memory with C# string equality, which is ordinal and
                    // case-sensitive. Each record scans the fetched list instead of issuing its
                    // own query.
                    ___loopItem.NominalDepartment = ___subQueryResult.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    // State is restored only for records that have a context; records without one
                    // keep the assignment as made.
                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___initialEntityState;
                }
            }

            return ___resultItems;
        }
		
        /// <summary>
        /// Takes the departments from a query the caller supplies instead of SalesToNominalCompany,
        /// so no open-database check is made and the caller decides which context and conditions
        /// supply them.
        /// </summary>
        public static List<SalesHistory> IncludeNominalDepartment(this DbSet<SalesHistory> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            List<SalesHistory> ___resultItems = ___query.ToList();

            IEnumerable<string> ___NominalDepartmentCodes = ___resultItems.Select(i => i.NominalDepartmentCode).Distinct();
            List<NominalDepartment> ___subQueryResult;

            if (___resultItems.Count > 0)
            {
                // The caller's query is narrowed further to the loaded codes, so its own
                // conditions and the code filter both apply. If the sub-query already excludes
                // code B, records coded B end up with no department.
                ___subQueryResult = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach(SalesHistory ___loopItem in ___resultItems)
                {
                    EntityState ___initialEntityState = EntityState.Unchanged;
                    // Each record reads its own ParentContext here, whereas the first-record cast
                    // is used only to find SalesToNominalCompany in the overloads without a
                    // sub-query.
                    if(___loopItem.ParentContext != null)
                        ___initialEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    // A record whose code is missing from the fetched rows ends with a null
                    // NominalDepartment, which replaces any department it held before.
                    ___loopItem.NominalDepartment = ___subQueryResult.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    // The captured state is restored after the assignment, so the sub-query source
                    // has no effect on whether a record looks edited.
                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___initialEntityState;
                }
            }

            return ___resultItems;
        }
		
        /// <summary>
        /// Takes an unfiltered DbSet of departments and gives the same result as passing that set
        /// as an IQueryable. A DbSet argument binds here as the exact match.
        /// </summary>
        public static List<SalesHistory> IncludeNominalDepartment(this DbSet<SalesHistory> ___query, DbSet<NominalDepartment> ___subQuery)
        {
            List<SalesHistory> ___resultItems = ___query.ToList();

            IEnumerable<string> ___NominalDepartmentCodes = ___resultItems.Select(i => i.NominalDepartmentCode).Distinct();
            List<NominalDepartment> ___subQueryResult;

            if (___resultItems.Count > 0)
            {
                // Filtering the DbSet directly queries that set with only the loaded codes.
                ___subQueryResult = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach(SalesHistory ___loopItem in ___resultItems)
                {
                    EntityState ___initialEntityState = EntityState.Unchanged;
                    if(___loopItem.ParentContext != null)
                        ___initialEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    // When two fetched departments share a code, the first one returned by the
                    // query is the one attached.
                    ___loopItem.NominalDepartment = ___subQueryResult.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___initialEntityState;
                }
            }

            return ___resultItems;
        }
		
        /// <summary>
        /// Both inputs are queries. The sales query runs in full first, and the department query
        /// then runs once with the codes it produced, so the two are never combined into one SQL
        /// join.
        /// </summary>
        public static List<SalesHistory> IncludeNominalDepartment(this IQueryable<SalesHistory> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            List<SalesHistory> ___resultItems = ___query.ToList();

            IEnumerable<string> ___NominalDepartmentCodes = ___resultItems.Select(i => i.NominalDepartmentCode).Distinct();
            List<NominalDepartment> ___subQueryResult;

            if (___resultItems.Count > 0)
            {
                // The code list is fixed from the already-loaded records, so rows added to the
                // sales source after the first ToList do not widen this filter.
                ___subQueryResult = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach(SalesHistory ___loopItem in ___resultItems)
                {
                    EntityState ___initialEntityState = EntityState.Unchanged;
                    if(___loopItem.ParentContext != null)
                        ___initialEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    // Only the NominalDepartment reference is set; NominalDepartmentCode itself is
                    // never changed.
                    ___loopItem.NominalDepartment = ___subQueryResult.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___initialEntityState;
                }
            }

            return ___resultItems;
        }
		
        /// <summary>
        /// Same two-step load with a sales query and a whole department set; no
        /// SalesToNominalCompany check is made.
        /// </summary>
        public static List<SalesHistory> IncludeNominalDepartment(this IQueryable<SalesHistory> ___query, DbSet<NominalDepartment> ___subQuery)
        {
            List<SalesHistory> ___resultItems = ___query.ToList();

            IEnumerable<string> ___NominalDepartmentCodes = ___resultItems.Select(i => i.NominalDepartmentCode).Distinct();
            List<NominalDepartment> ___subQueryResult;

            if (___resultItems.Count > 0)
            {
                // Only departments whose code matches one of the loaded records are brought back,
                // however large the set is.
                ___subQueryResult = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach(SalesHistory ___loopItem in ___resultItems)
                {
                    EntityState ___initialEntityState = EntityState.Unchanged;
                    if(___loopItem.ParentContext != null)
                        ___initialEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    // Records with no matching code receive null here.
                    ___loopItem.NominalDepartment = ___subQueryResult.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___initialEntityState;
                }
            }

            return ___resultItems;
        }
        /// <summary>
        /// Works on records already in memory. The List returned by any include binds here, so
        /// chaining IncludeNominalDepartment().IncludeNominalProject() on a DbSet reruns no sales
        /// query and only fetches the projects.
        /// </summary>
        public static List<SalesHistory> IncludeNominalDepartment(this ICollection<SalesHistory> ___query)
        {
            // ToList copies the references into a new list, so the passed collection is not
            // resized or reordered, but its SalesHistory objects are the ones that receive
            // departments.
            List<SalesHistory> ___resultItems = ___query.ToList();

            IEnumerable<string> ___NominalDepartmentCodes = ___resultItems.Select(i => i.NominalDepartmentCode).Distinct();
            List<NominalDepartment> ___subQueryResult;

            if (___resultItems.Count > 0)
            {
                // Even for a collection already in memory, departments are read from
                // SalesToNominalCompany, so the first item still needs a CompanyDatabase
                // ParentContext.
                if (((CompanyDatabase)___resultItems[0].ParentContext).SalesToNominalCompany == null)
                    throw new Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");

                ___subQueryResult = ((CompanyDatabase)___resultItems[0].ParentContext).SalesToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach(SalesHistory ___loopItem in ___resultItems)
                {
                    EntityState ___initialEntityState = EntityState.Unchanged;
                    // An item that the context does not track reads as Detached, and writing
                    // Detached back keeps it untracked.
                    if(___loopItem.ParentContext != null)
                        ___initialEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalDepartment = ___subQueryResult.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___initialEntityState;
                }
            }

            return ___resultItems;
        }

        /// <summary>
        /// Joins records already in memory to a caller-chosen department query, with no requirement
        /// that SalesToNominalCompany be open.
        /// </summary>
        public static List<SalesHistory> IncludeNominalDepartment(this ICollection<SalesHistory> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            List<SalesHistory> ___resultItems = ___query.ToList();

            IEnumerable<string> ___NominalDepartmentCodes = ___resultItems.Select(i => i.NominalDepartmentCode).Distinct();
            List<NominalDepartment> ___subQueryResult;

            if (___resultItems.Count > 0)
            {
                // A single query is issued per call; the in-memory records themselves cause none.
                ___subQueryResult = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach(SalesHistory ___loopItem in ___resultItems)
                {
                    EntityState ___initialEntityState = EntityState.Unchanged;
                    if(___loopItem.ParentContext != null)
                        ___initialEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalDepartment = ___subQueryResult.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___initialEntityState;
                }
            }

            return ___resultItems;
        }

        /// <summary>
        /// Joins records already in memory to a whole department set, returning a new list that
        /// holds the same objects.
        /// </summary>
        public static List<SalesHistory> IncludeNominalDepartment(this ICollection<SalesHistory> ___query, DbSet<NominalDepartment> ___subQuery)
        {
            List<SalesHistory> ___resultItems = ___query.ToList();

            IEnumerable<string> ___NominalDepartmentCodes = ___resultItems.Select(i => i.NominalDepartmentCode).Distinct();
            List<NominalDepartment> ___subQueryResult;

            if (___resultItems.Count > 0)
            {
                // Only matching codes are requested, so unrelated departments in the set are never
                // loaded.
                ___subQueryResult = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
                foreach(SalesHistory ___loopItem in ___resultItems)
                {
                    EntityState ___initialEntityState = EntityState.Unchanged;
                    if(___loopItem.ParentContext != null)
                        ___initialEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalDepartment = ___subQueryResult.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___initialEntityState;
                }
            }

            // The input collection is left as it was; the returned list is a separate object.
            return ___resultItems;
        }
		#endregion
		
		#region NominalProject

        /// <summary>
        /// Mirrors the department loading for NominalProjectCode and NominalProject, reading
        /// projects from SalesToNominalCompany.NominalProjects and running the whole DbSet first.
        /// </summary>
        public static List<SalesHistory> IncludeNominalProject(this DbSet<SalesHistory> ___query)
        {
            List<SalesHistory> ___resultItems = ___query.ToList();

            // For records coded P1, P1 and P2 the code list is P1 and P2, so the project query
            // asks for two codes.
            IEnumerable<string> ___NominalProjectCodes = ___resultItems.Select(i => i.NominalProjectCode).Distinct();
            List<NominalProject> ___subQueryResult;

            // With no records, the method returns at once, issuing no project query and making no
            // database check.
            if (___resultItems.Count > 0)
            {
                // The first record's context stands for all records, so they must share one
                // CompanyDatabase.
                if (((CompanyDatabase)___resultItems[0].ParentContext).SalesToNominalCompany == null)
                    throw new Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");

                // One query loads every needed project at once.
                ___subQueryResult = ((CompanyDatabase)___resultItems[0].ParentContext).SalesToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach(SalesHistory ___loopItem in ___resultItems)
                {
                    EntityState ___initialEntityState = EntityState.Unchanged;
                    if(___loopItem.ParentContext != null)
                        ___initialEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    // A record whose project code has no match gets NominalProject set to null,
                    // even if one was assigned earlier.
                    ___loopItem.NominalProject = ___subQueryResult.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    // Restoring the state keeps the project assignment from leaving the record
                    // marked as changed.
                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___initialEntityState;
                }
            }

            return ___resultItems;
        }
		
        /// <summary>
        /// Runs the caller's composed project-agnostic sales query, then loads projects from
        /// SalesToNominalCompany for just the records it returned.
        /// </summary>
        public static List<SalesHistory> IncludeNominalProject(this IQueryable<SalesHistory> ___query)
        {
            List<SalesHistory> ___resultItems = ___query.ToList();

            IEnumerable<string> ___NominalProjectCodes = ___resultItems.Select(i => i.NominalProjectCode).Distinct();
            List<NominalProject> ___subQueryResult;

            if (___resultItems.Count > 0)
            {
                // This check is skipped when the query is empty, so a missing database only
                // surfaces once data exists.
                if (((CompanyDatabase)___resultItems[0].ParentContext).SalesToNominalCompany == null)
                    throw new Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");

                // Projects are fetched through the first record's context, whatever the origin of
                // the sales query.
                ___subQueryResult = ((CompanyDatabase)___resultItems[0].ParentContext).SalesToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach(SalesHistory ___loopItem in ___resultItems)
                {
                    EntityState ___initialEntityState = EntityState.Unchanged;
                    if(___loopItem.ParentContext != null)
                        ___initialEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    // Where several fetched projects share a code, the first in the fetched order
                    // is used.
                    ___loopItem.NominalProject = ___subQueryResult.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___initialEntityState;
                }
            }

            return ___resultItems;
        }
		
        /// <summary>
        /// Uses the caller's project query, which lets the project rows be limited beforehand; no
        /// SalesToNominalCompany check applies.
        /// </summary>
        public static List<SalesHistory> IncludeNominalProject(this DbSet<SalesHistory> ___query, IQueryable<NominalProject> ___subQuery)
        {
            List<SalesHistory> ___resultItems = ___query.ToList();

            IEnumerable<string> ___NominalProjectCodes = ___resultItems.Select(i => i.NominalProjectCode).Distinct();
            List<NominalProject> ___subQueryResult;

            if (___resultItems.Count > 0)
            {
                // The caller's conditions and the loaded-code filter combine, so a record is
                // matched only to projects that pass both.
                ___subQueryResult = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach(SalesHistory ___loopItem in ___resultItems)
                {
                    EntityState ___initialEntityState = EntityState.Unchanged;
                    if(___loopItem.ParentContext != null)
                        ___initialEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    // Matching is by exact string equality on NominalProjectCode.
                    ___loopItem.NominalProject = ___subQueryResult.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___initialEntityState;
                }
            }

            return ___resultItems;
        }
		
        /// <summary>
        /// Takes a whole project DbSet as the source of projects; a DbSet argument binds here as
        /// the exact match.
        /// </summary>
        public static List<SalesHistory> IncludeNominalProject(this DbSet<SalesHistory> ___query, DbSet<NominalProject> ___subQuery)
        {
            List<SalesHistory> ___resultItems = ___query.ToList();

            IEnumerable<string> ___NominalProjectCodes = ___resultItems.Select(i => i.NominalProjectCode).Distinct();
            List<NominalProject> ___subQueryResult;

            if (___resultItems.Count > 0)
            {
                // Only projects whose codes occur among the loaded records are fetched from the
                // set.
                ___subQueryResult = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach(SalesHistory ___loopItem in ___resultItems)
                {
                    EntityState ___initialEntityState = EntityState.Unchanged;
                    if(___loopItem.ParentContext != null)
                        ___initialEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalProject = ___subQueryResult.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___initialEntityState;
                }
            }

            return ___resultItems;
        }
		
        /// <summary>
        /// Both sides are queries, executed one after the other: sales records first, then projects
        /// filtered by the resulting codes.
        /// </summary>
        public static List<SalesHistory> IncludeNominalProject(this IQueryable<SalesHistory> ___query, IQueryable<NominalProject> ___subQuery)
        {
            List<SalesHistory> ___resultItems = ___query.ToList();

            IEnumerable<string> ___NominalProjectCodes = ___resultItems.Select(i => i.NominalProjectCode).Distinct();
            List<NominalProject> ___subQueryResult;

            if (___resultItems.Count > 0)
            {
                // The code filter is built from materialized records, so it reflects exactly the
                // rows the sales query returned.
                ___subQueryResult = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach(SalesHistory ___loopItem in ___resultItems)
                {
                    EntityState ___initialEntityState = EntityState.Unchanged;
                    if(___loopItem.ParentContext != null)
                        ___initialEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    // Only the reference is assigned; the code on the record is left untouched.
                    ___loopItem.NominalProject = ___subQueryResult.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___initialEntityState;
                }
            }

            return ___resultItems;
        }
		
        /// <summary>
        /// A sales query paired with a whole project set, loaded in two separate queries.
        /// </summary>
        public static List<SalesHistory> IncludeNominalProject(this IQueryable<SalesHistory> ___query, DbSet<NominalProject> ___subQuery)
        {
            List<SalesHistory> ___resultItems = ___query.ToList();

            IEnumerable<string> ___NominalProjectCodes = ___resultItems.Select(i => i.NominalProjectCode).Distinct();
            List<NominalProject> ___subQueryResult;

            if (___resultItems.Count > 0)
            {
                // The set is filtered by the loaded codes before anything is read.
                ___subQueryResult = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach(SalesHistory ___loopItem in ___resultItems)
                {
                    EntityState ___initialEntityState = EntityState.Unchanged;
                    if(___loopItem.ParentContext != null)
                        ___initialEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalProject = ___subQueryResult.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___initialEntityState;
                }
            }

            return ___resultItems;
        }
        /// <summary>
        /// In-memory counterpart for projects, and the overload a chained call on an earlier
        /// include's List reaches; its projects still come from SalesToNominalCompany.
        /// </summary>
        public static List<SalesHistory> IncludeNominalProject(this ICollection<SalesHistory> ___query)
        {
            List<SalesHistory> ___resultItems = ___query.ToList();

            IEnumerable<string> ___NominalProjectCodes = ___resultItems.Select(i => i.NominalProjectCode).Distinct();
            List<NominalProject> ___subQueryResult;

            if (___resultItems.Count > 0)
            {
                // The first item must carry a CompanyDatabase ParentContext with
                // SalesToNominalCompany open, even though the sales records are already loaded.
                if (((CompanyDatabase)___resultItems[0].ParentContext).SalesToNominalCompany == null)
                    throw new Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");

                // Projects are looked up for the distinct codes of the in-memory items only.
                ___subQueryResult = ((CompanyDatabase)___resultItems[0].ParentContext).SalesToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach(SalesHistory ___loopItem in ___resultItems)
                {
                    EntityState ___initialEntityState = EntityState.Unchanged;
                    if(___loopItem.ParentContext != null)
                        ___initialEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    ___loopItem.NominalProject = ___subQueryResult.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___initialEntityState;
                }
            }

            return ___resultItems;
        }

        /// <summary>
        /// Lets records already in memory be matched against a caller-chosen project query, without
        /// needing SalesToNominalCompany.
        /// </summary>
        public static List<SalesHistory> IncludeNominalProject(this ICollection<SalesHistory> ___query, IQueryable<NominalProject> ___subQuery)
        {
            List<SalesHistory> ___resultItems = ___query.ToList();

            IEnumerable<string> ___NominalProjectCodes = ___resultItems.Select(i => i.NominalProjectCode).Distinct();
            List<NominalProject> ___subQueryResult;

            if (___resultItems.Count > 0)
            {
                // One project query runs per call, whatever the collection size.
                ___subQueryResult = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach(SalesHistory ___loopItem in ___resultItems)
                {
                    EntityState ___initialEntityState = EntityState.Unchanged;
                    if(___loopItem.ParentContext != null)
                        ___initialEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    // A code not covered by the sub-query leaves that record's NominalProject
                    // null.
                    ___loopItem.NominalProject = ___subQueryResult.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___initialEntityState;
                }
            }

            return ___resultItems;
        }

        /// <summary>
        /// Records already in memory are matched against a whole project set.
        /// </summary>
        public static List<SalesHistory> IncludeNominalProject(this ICollection<SalesHistory> ___query, DbSet<NominalProject> ___subQuery)
        {
            List<SalesHistory> ___resultItems = ___query.ToList();

            IEnumerable<string> ___NominalProjectCodes = ___resultItems.Select(i => i.NominalProjectCode).Distinct();
            List<NominalProject> ___subQueryResult;

            if (___resultItems.Count > 0)
            {
                // Only projects that carry one of the collected codes are loaded from the set.
                ___subQueryResult = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
                foreach(SalesHistory ___loopItem in ___resultItems)
                {
                    EntityState ___initialEntityState = EntityState.Unchanged;
                    if(___loopItem.ParentContext != null)
                        ___initialEntityState = ___loopItem.ParentContext.Entry(___loopItem).State;

                    // With no matching project, the reference is set to null, overwriting any
                    // earlier value.
                    ___loopItem.NominalProject = ___subQueryResult.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

                    if (___loopItem.ParentContext != null)
                        ___loopItem.ParentContext.Entry(___loopItem).State = ___initialEntityState;
                }
            }

            // The returned list is a new List object, separate from the collection passed in, but
            // it holds the same records.
            return ___resultItems;
        }
		#endregion
		    }
}
