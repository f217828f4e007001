/*
 * Loads SalesAnalysis rows into memory and attaches the matching NominalDepartment or
 * NominalProject to each row by code, in place of a navigation eager load. Each overload runs its
 * source with ToList, collects the distinct codes from the loaded rows, and fetches the related
 * rows with one filtered query. It then gives each sales row the first related row with its code.
 * Overloads without a sub-query read from SalesToNominalCompany, reached through the first row's
 * ParentContext, and throw if that database is null. Overloads with a sub-query read from the
 * caller's query instead. Each row's entity state is saved before the assignment and written back
 * after it.
 */
#pragma warning disable 1591

using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// System generated Extension class to for SalesAnalysis.cs
    /// This class has been created to contain all the code portions related to the 'SalesAnalysis' entity.
    /// 
    /// If any virtual properties are needed to be added to SalesAnalysis.cs, 
    /// then you can use this class, so that your changes will not be overwritten by a future code generation 
    /// </summary>
    public static class SalesAnalysisExtensionMethods
    {
        /// <summary>
        /// The receiver is the whole SalesAnalysis set, so every row of the table is loaded with no
        /// filter, and departments come from the linked nominal company database.
        /// </summary>
        public static System.Collections.Generic.List<SalesAnalysis> IncludeNominalDepartment(this System.Data.Entity.DbSet<SalesAnalysis> ___query)
		{
			// The query runs once, here. Everything after works on this in-memory list, so any
			// filtering must be done before the call, not on the returned list.
			var ___list = ___query.ToList();
			// Distinct drops repeated codes so each is asked for once: rows coded D1, D2, D1 give
			// {D1, D2}. The sequence is deferred and is enumerated when the Where below is turned
			// into SQL.
			var ___NominalDepartmentCodes = ___list.Select(i => i.NominalDepartmentCode).Distinct();
			// Stays null when the list is empty, because the related query is then skipped.
			var ___related = default(System.Collections.Generic.List<NominalDepartment>);
			// An empty source returns an empty list with no second query and no check of the
			// nominal database.
			if (___list.Count > 0)
			{
				// Only the first row's ParentContext is read, so every row's department comes from
				// that one context's linked database. The cast requires the context to be a
				// CompanyDatabase.
				if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___list[0].ParentContext).SalesToNominalCompany == null)
				{
					// Thrown before any navigation property is assigned, so on this path no row in
					// the list has been touched.
					throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
				// A single round trip: Contains over the in-memory codes becomes an IN filter, so
				// with {D1, D2} only departments coded D1 or D2 come back.
				___related = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___list[0].ParentContext).SalesToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				foreach(var loopItem in ___list)
				{
					var entityState = System.Data.Entity.EntityState.Unchanged;
					// Reads the tracked state before the assignment, whatever it is (Unchanged,
					// Modified, Added), so that exact state is what gets written back.
					if (loopItem.ParentContext != null)
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					{ loopItem.NominalDepartment = ___related.FirstOrDefault(p => p.NominalDepartmentCode == loopItem.NominalDepartmentCode); }
					// Writing the saved state back means loading the department does not by itself
					// change how a later SaveChanges treats the row. Rows without a ParentContext
					// are skipped, so their Unchanged placeholder is never written.
					if (loopItem.ParentContext != null)
						loopItem.ParentContext.Entry(loopItem).State = entityState;
				}
			}
			// The list holds the same row instances the query produced. With rows D1, D2, D1, both
			// D1 rows point at the same department instance. A row whose code matched nothing gets
			// null, even if it had a value before.
			return ___list;
        }

        /// <summary>
        /// Takes any SalesAnalysis query, so the caller can filter or order rows first, and only
        /// those rows are loaded, matched and returned.
        /// </summary>
        public static System.Collections.Generic.List<SalesAnalysis> IncludeNominalDepartment(this System.Linq.IQueryable<SalesAnalysis> ___query)
		{
			// Runs the caller's query, including any Where or OrderBy built before the call, and
			// the returned list keeps that order.
			var ___list = ___query.ToList();
			var ___NominalDepartmentCodes = ___list.Select(i => i.NominalDepartmentCode).Distinct();
			var ___related = default(System.Collections.Generic.List<NominalDepartment>);
			if (___list.Count > 0)
			{
				// A query filtered down to zero rows never reaches this check, so a closed nominal
				// database only raises an error when there is at least one row.
				if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___list[0].ParentContext).SalesToNominalCompany == null)
				{
					throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
				___related = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___list[0].ParentContext).SalesToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				foreach(var loopItem in ___list)
				{
					// The default stands only for rows that have no context.
					var entityState = System.Data.Entity.EntityState.Unchanged;
					if (loopItem.ParentContext != null)
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					{ loopItem.NominalDepartment = ___related.FirstOrDefault(p => p.NominalDepartmentCode == loopItem.NominalDepartmentCode); }
					if (loopItem.ParentContext != null)
						loopItem.ParentContext.Entry(loopItem).State = entityState;
				}
			}
			return ___list;
        }

        /// <summary>
        /// The department source comes from the caller, so there is no cast of ParentContext and no
        /// SalesToNominalCompany check. The sub-query decides which database and which extra
        /// filters apply.
        /// </summary>
        public static System.Collections.Generic.List<SalesAnalysis> IncludeNominalDepartment(this System.Data.Entity.DbSet<SalesAnalysis> ___query, System.Linq.IQueryable<NominalDepartment> ___subQuery)
		{
			var ___list = ___query.ToList();
			var ___NominalDepartmentCodes = ___list.Select(i => i.NominalDepartmentCode).Distinct();
			var ___related = default(System.Collections.Generic.List<NominalDepartment>);
			if (___list.Count > 0)
			{
				// The code filter is added on top of the sub-query. If the sub-query already
				// excludes a department, rows with that code get null even though the code exists
				// elsewhere.
				___related = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				foreach(var loopItem in ___list)
				{
					var entityState = System.Data.Entity.EntityState.Unchanged;
					if (loopItem.ParentContext != null)
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					{ loopItem.NominalDepartment = ___related.FirstOrDefault(p => p.NominalDepartmentCode == loopItem.NominalDepartmentCode); }
					if (loopItem.ParentContext != null)
						loopItem.ParentContext.Entry(loopItem).State = entityState;
				}
			}
			return ___list;
        }

        /// <summary>
        /// With a DbSet as the department source, the whole department set is searched, narrowed
        /// only by the code filter.
        /// </summary>
        public static System.Collections.Generic.List<SalesAnalysis> IncludeNominalDepartment(this System.Data.Entity.DbSet<SalesAnalysis> ___query, System.Data.Entity.DbSet<NominalDepartment> ___subQuery)
		{
			var ___list = ___query.ToList();
			var ___NominalDepartmentCodes = ___list.Select(i => i.NominalDepartmentCode).Distinct();
			var ___related = default(System.Collections.Generic.List<NominalDepartment>);
			if (___list.Count > 0)
			{
				// Runs as the second query, after the sales rows are loaded. Its results must be
				// in memory before the loop, since each row is matched against this list.
				___related = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				foreach(var loopItem in ___list)
				{
					var entityState = System.Data.Entity.EntityState.Unchanged;
					if (loopItem.ParentContext != null)
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					{ loopItem.NominalDepartment = ___related.FirstOrDefault(p => p.NominalDepartmentCode == loopItem.NominalDepartmentCode); }
					if (loopItem.ParentContext != null)
						loopItem.ParentContext.Entry(loopItem).State = entityState;
				}
			}
			return ___list;
        }

        /// <summary>
        /// Both sides are queries, so the caller can narrow the sales rows and the departments
        /// separately. Two queries run, one for each ToList.
        /// </summary>
        public static System.Collections.Generic.List<SalesAnalysis> IncludeNominalDepartment(this System.Linq.IQueryable<SalesAnalysis> ___query, System.Linq.IQueryable<NominalDepartment> ___subQuery)
		{
			var ___list = ___query.ToList();
			var ___NominalDepartmentCodes = ___list.Select(i => i.NominalDepartmentCode).Distinct();
			var ___related = default(System.Collections.Generic.List<NominalDepartment>);
			if (___list.Count > 0)
			{
				// Each lookup below scans this whole list. For n sales rows and m departments,
				// matching costs about n times m comparisons in memory.
				___related = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				foreach(var loopItem in ___list)
				{
					var entityState = System.Data.Entity.EntityState.Unchanged;
					if (loopItem.ParentContext != null)
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					{ loopItem.NominalDepartment = ___related.FirstOrDefault(p => p.NominalDepartmentCode == loopItem.NominalDepartmentCode); }
					if (loopItem.ParentContext != null)
						loopItem.ParentContext.Entry(loopItem).State = entityState;
				}
			}
			return ___list;
        }

        /// <summary>
        /// Pairs a filtered sales query with the full department set. Only sales rows are narrowed
        /// by the caller, and departments are narrowed by code alone.
        /// </summary>
        public static System.Collections.Generic.List<SalesAnalysis> IncludeNominalDepartment(this System.Linq.IQueryable<SalesAnalysis> ___query, System.Data.Entity.DbSet<NominalDepartment> ___subQuery)
		{
			var ___list = ___query.ToList();
			var ___NominalDepartmentCodes = ___list.Select(i => i.NominalDepartmentCode).Distinct();
			var ___related = default(System.Collections.Generic.List<NominalDepartment>);
			if (___list.Count > 0)
			{
				___related = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				foreach(var loopItem in ___list)
				{
					var entityState = System.Data.Entity.EntityState.Unchanged;
					if (loopItem.ParentContext != null)
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					{ loopItem.NominalDepartment = ___related.FirstOrDefault(p => p.NominalDepartmentCode == loopItem.NominalDepartmentCode); }
					if (loopItem.ParentContext != null)
						loopItem.ParentContext.Entry(loopItem).State = entityState;
				}
			}
			return ___list;
        }

        /// <summary>
        /// The receiver is a collection already in memory, so ToList runs no database query. It
        /// builds a new list of the same references, so the rows in the caller's collection are the
        /// ones given departments.
        /// </summary>
        public static System.Collections.Generic.List<SalesAnalysis> IncludeNominalDepartment(this System.Collections.Generic.ICollection<SalesAnalysis> ___query)
		{
			var ___list = ___query.ToList();
			var ___NominalDepartmentCodes = ___list.Select(i => i.NominalDepartmentCode).Distinct();
			var ___related = default(System.Collections.Generic.List<NominalDepartment>);
			if (___list.Count > 0)
			{
				// Rows in the collection may come from different contexts, but only the first
				// row's context is cast and consulted.
				if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___list[0].ParentContext).SalesToNominalCompany == null)
				{
					throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
				// The department query still hits the database even though the sales rows did not.
				___related = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___list[0].ParentContext).SalesToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				foreach(var loopItem in ___list)
				{
					var entityState = System.Data.Entity.EntityState.Unchanged;
					if (loopItem.ParentContext != null)
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					{ loopItem.NominalDepartment = ___related.FirstOrDefault(p => p.NominalDepartmentCode == loopItem.NominalDepartmentCode); }
					if (loopItem.ParentContext != null)
						loopItem.ParentContext.Entry(loopItem).State = entityState;
				}
			}
			return ___list;
        }

        /// <summary>
        /// An in-memory collection matched against a caller-supplied department query. The only
        /// database call is the sub-query.
        /// </summary>
        public static System.Collections.Generic.List<SalesAnalysis> IncludeNominalDepartment(this System.Collections.Generic.ICollection<SalesAnalysis> ___query, System.Linq.IQueryable<NominalDepartment> ___subQuery)
		{
			var ___list = ___query.ToList();
			var ___NominalDepartmentCodes = ___list.Select(i => i.NominalDepartmentCode).Distinct();
			var ___related = default(System.Collections.Generic.List<NominalDepartment>);
			if (___list.Count > 0)
			{
				// With no rows there is no call at all, and the collection is returned as an empty
				// list.
				___related = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				foreach(var loopItem in ___list)
				{
					var entityState = System.Data.Entity.EntityState.Unchanged;
					if (loopItem.ParentContext != null)
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					{ loopItem.NominalDepartment = ___related.FirstOrDefault(p => p.NominalDepartmentCode == loopItem.NominalDepartmentCode); }
					if (loopItem.ParentContext != null)
						loopItem.ParentContext.Entry(loopItem).State = entityState;
				}
			}
			return ___list;
        }

        /// <summary>
        /// An in-memory collection matched against a full department set. The only database call is
        /// the code-filtered set query.
        /// </summary>
        public static System.Collections.Generic.List<SalesAnalysis> IncludeNominalDepartment(this System.Collections.Generic.ICollection<SalesAnalysis> ___query, System.Data.Entity.DbSet<NominalDepartment> ___subQuery)
		{
			var ___list = ___query.ToList();
			var ___NominalDepartmentCodes = ___list.Select(i => i.NominalDepartmentCode).Distinct();
			var ___related = default(System.Collections.Generic.List<NominalDepartment>);
			if (___list.Count > 0)
			{
				___related = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				foreach(var loopItem in ___list)
				{
					var entityState = System.Data.Entity.EntityState.Unchanged;
					if (loopItem.ParentContext != null)
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					{ loopItem.NominalDepartment = ___related.FirstOrDefault(p => p.NominalDepartmentCode == loopItem.NominalDepartmentCode); }
					if (loopItem.ParentContext != null)
						loopItem.ParentContext.Entry(loopItem).State = entityState;
				}
			}
			return ___list;
        }

        /// <summary>
        /// The project version of the DbSet form. It follows the same steps, keyed on
        /// NominalProjectCode, and reads NominalProjects from the linked nominal company database.
        /// </summary>
        public static System.Collections.Generic.List<SalesAnalysis> IncludeNominalProject(this System.Data.Entity.DbSet<SalesAnalysis> ___query)
		{
			var ___list = ___query.ToList();
			// With codes P1, P1, P1 there is one distinct code, so one project query for P1 runs,
			// and all three rows share the first matching instance.
			var ___NominalProjectCodes = ___list.Select(i => i.NominalProjectCode).Distinct();
			var ___related = default(System.Collections.Generic.List<NominalProject>);
			if (___list.Count > 0)
			{
				// The same precondition as for departments: the nominal company database must be
				// open on the first row's context before projects can be read.
				if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___list[0].ParentContext).SalesToNominalCompany == null)
				{
					throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
				// Any project whose code is not in the loaded rows is never fetched, so the query
				// size follows the distinct codes, not the project table.
				___related = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___list[0].ParentContext).SalesToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				foreach(var loopItem in ___list)
				{
					var entityState = System.Data.Entity.EntityState.Unchanged;
					if (loopItem.ParentContext != null)
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					{ loopItem.NominalProject = ___related.FirstOrDefault(p => p.NominalProjectCode == loopItem.NominalProjectCode); }
					// Restores the state read before NominalProject was set. A row that was
					// Modified stays Modified, and an Unchanged row stays Unchanged.
					if (loopItem.ParentContext != null)
						loopItem.ParentContext.Entry(loopItem).State = entityState;
				}
			}
			// A row whose project code matched nothing has NominalProject set to null.
			return ___list;
        }

        /// <summary>
        /// Project loading for a filtered or ordered SalesAnalysis query. The rows come back in the
        /// order the query gives.
        /// </summary>
        public static System.Collections.Generic.List<SalesAnalysis> IncludeNominalProject(this System.Linq.IQueryable<SalesAnalysis> ___query)
		{
			var ___list = ___query.ToList();
			var ___NominalProjectCodes = ___list.Select(i => i.NominalProjectCode).Distinct();
			var ___related = default(System.Collections.Generic.List<NominalProject>);
			if (___list.Count > 0)
			{
				if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___list[0].ParentContext).SalesToNominalCompany == null)
				{
					throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
				// The codes sent here come only from the rows this query returned, not from the
				// whole table.
				___related = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___list[0].ParentContext).SalesToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				foreach(var loopItem in ___list)
				{
					var entityState = System.Data.Entity.EntityState.Unchanged;
					if (loopItem.ParentContext != null)
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					{ loopItem.NominalProject = ___related.FirstOrDefault(p => p.NominalProjectCode == loopItem.NominalProjectCode); }
					if (loopItem.ParentContext != null)
						loopItem.ParentContext.Entry(loopItem).State = entityState;
				}
			}
			return ___list;
        }

        /// <summary>
        /// Reads projects from the caller's query instead of SalesToNominalCompany, so no cast of
        /// ParentContext is done and no open-database check is made.
        /// </summary>
        public static System.Collections.Generic.List<SalesAnalysis> IncludeNominalProject(this System.Data.Entity.DbSet<SalesAnalysis> ___query, System.Linq.IQueryable<NominalProject> ___subQuery)
		{
			var ___list = ___query.ToList();
			var ___NominalProjectCodes = ___list.Select(i => i.NominalProjectCode).Distinct();
			var ___related = default(System.Collections.Generic.List<NominalProject>);
			if (___list.Count > 0)
			{
				// The code filter is combined with whatever the sub-query already restricts, so
				// the sub-query can exclude projects by other conditions.
				___related = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				foreach(var loopItem in ___list)
				{
					var entityState = System.Data.Entity.EntityState.Unchanged;
					if (loopItem.ParentContext != null)
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					{ loopItem.NominalProject = ___related.FirstOrDefault(p => p.NominalProjectCode == loopItem.NominalProjectCode); }
					if (loopItem.ParentContext != null)
						loopItem.ParentContext.Entry(loopItem).State = entityState;
				}
			}
			return ___list;
        }

        /// <summary>
        /// The whole project set is searched, limited only by the codes of the loaded sales rows.
        /// </summary>
        public static System.Collections.Generic.List<SalesAnalysis> IncludeNominalProject(this System.Data.Entity.DbSet<SalesAnalysis> ___query, System.Data.Entity.DbSet<NominalProject> ___subQuery)
		{
			var ___list = ___query.ToList();
			var ___NominalProjectCodes = ___list.Select(i => i.NominalProjectCode).Distinct();
			var ___related = default(System.Collections.Generic.List<NominalProject>);
			if (___list.Count > 0)
			{
				___related = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				foreach(var loopItem in ___list)
				{
					var entityState = System.Data.Entity.EntityState.Unchanged;
					if (loopItem.ParentContext != null)
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					{ loopItem.NominalProject = ___related.FirstOrDefault(p => p.NominalProjectCode == loopItem.NominalProjectCode); }
					if (loopItem.ParentContext != null)
						loopItem.ParentContext.Entry(loopItem).State = entityState;
				}
			}
			return ___list;
        }

        /// <summary>
        /// Both sales rows and projects come from caller queries, so each can be narrowed
        /// independently. Two queries run.
        /// </summary>
        public static System.Collections.Generic.List<SalesAnalysis> IncludeNominalProject(this System.Linq.IQueryable<SalesAnalysis> ___query, System.Linq.IQueryable<NominalProject> ___subQuery)
		{
			var ___list = ___query.ToList();
			var ___NominalProjectCodes = ___list.Select(i => i.NominalProjectCode).Distinct();
			var ___related = default(System.Collections.Generic.List<NominalProject>);
			if (___list.Count > 0)
			{
				// When duplicate project codes exist in the result, FirstOrDefault below picks the
				// first one in this list's order.
				___related = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				foreach(var loopItem in ___list)
				{
					var entityState = System.Data.Entity.EntityState.Unchanged;
					if (loopItem.ParentContext != null)
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					{ loopItem.NominalProject = ___related.FirstOrDefault(p => p.NominalProjectCode == loopItem.NominalProjectCode); }
					if (loopItem.ParentContext != null)
						loopItem.ParentContext.Entry(loopItem).State = entityState;
				}
			}
			return ___list;
        }

        /// <summary>
        /// Pairs a filtered sales query with the full project set.
        /// </summary>
        public static System.Collections.Generic.List<SalesAnalysis> IncludeNominalProject(this System.Linq.IQueryable<SalesAnalysis> ___query, System.Data.Entity.DbSet<NominalProject> ___subQuery)
		{
			var ___list = ___query.ToList();
			var ___NominalProjectCodes = ___list.Select(i => i.NominalProjectCode).Distinct();
			var ___related = default(System.Collections.Generic.List<NominalProject>);
			if (___list.Count > 0)
			{
				___related = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				foreach(var loopItem in ___list)
				{
					var entityState = System.Data.Entity.EntityState.Unchanged;
					if (loopItem.ParentContext != null)
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					{ loopItem.NominalProject = ___related.FirstOrDefault(p => p.NominalProjectCode == loopItem.NominalProjectCode); }
					if (loopItem.ParentContext != null)
						loopItem.ParentContext.Entry(loopItem).State = entityState;
				}
			}
			return ___list;
        }

        /// <summary>
        /// Project loading for rows already in memory. No sales query runs, and projects are read
        /// through the first row's ParentContext.
        /// </summary>
        public static System.Collections.Generic.List<SalesAnalysis> IncludeNominalProject(this System.Collections.Generic.ICollection<SalesAnalysis> ___query)
		{
			var ___list = ___query.ToList();
			var ___NominalProjectCodes = ___list.Select(i => i.NominalProjectCode).Distinct();
			var ___related = default(System.Collections.Generic.List<NominalProject>);
			if (___list.Count > 0)
			{
				if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___list[0].ParentContext).SalesToNominalCompany == null)
				{
					throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
				// Only the first row's context supplies the projects, even when the collection
				// holds rows from several contexts.
				___related = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)___list[0].ParentContext).SalesToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				foreach(var loopItem in ___list)
				{
					var entityState = System.Data.Entity.EntityState.Unchanged;
					if (loopItem.ParentContext != null)
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					{ loopItem.NominalProject = ___related.FirstOrDefault(p => p.NominalProjectCode == loopItem.NominalProjectCode); }
					if (loopItem.ParentContext != null)
						loopItem.ParentContext.Entry(loopItem).State = entityState;
				}
			}
			return ___list;
        }

        /// <summary>
        /// Matches in-memory rows against a caller-supplied project query, with no open-database
        /// check.
        /// </summary>
        public static System.Collections.Generic.List<SalesAnalysis> IncludeNominalProject(this System.Collections.Generic.ICollection<SalesAnalysis> ___query, System.Linq.IQueryable<NominalProject> ___subQuery)
		{
			var ___list = ___query.ToList();
			var ___NominalProjectCodes = ___list.Select(i => i.NominalProjectCode).Distinct();
			var ___related = default(System.Collections.Generic.List<NominalProject>);
			if (___list.Count > 0)
			{
				// Skipped for an empty collection, which returns an empty list without touching
				// the sub-query.
				___related = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				foreach(var loopItem in ___list)
				{
					var entityState = System.Data.Entity.EntityState.Unchanged;
					if (loopItem.ParentContext != null)
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					{ loopItem.NominalProject = ___related.FirstOrDefault(p => p.NominalProjectCode == loopItem.NominalProjectCode); }
					if (loopItem.ParentContext != null)
						loopItem.ParentContext.Entry(loopItem).State = entityState;
				}
			}
			return ___list;
        }

        /// <summary>
        /// Matches in-memory rows against the full project set. The one database call is the
        /// filtered set query.
        /// </summary>
        public static System.Collections.Generic.List<SalesAnalysis> IncludeNominalProject(this System.Collections.Generic.ICollection<SalesAnalysis> ___query, System.Data.Entity.DbSet<NominalProject> ___subQuery)
		{
			var ___list = ___query.ToList();
			var ___NominalProjectCodes = ___list.Select(i => i.NominalProjectCode).Distinct();
			var ___related = default(System.Collections.Generic.List<NominalProject>);
			if (___list.Count > 0)
			{
				// The filter is built from codes held in memory, so the set query returns only
				// projects those rows refer to.
				___related = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				foreach(var loopItem in ___list)
				{
					var entityState = System.Data.Entity.EntityState.Unchanged;
					if (loopItem.ParentContext != null)
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					{ loopItem.NominalProject = ___related.FirstOrDefault(p => p.NominalProjectCode == loopItem.NominalProjectCode); }
					if (loopItem.ParentContext != null)
						loopItem.ParentContext.Entry(loopItem).State = entityState;
				}
			}
			// Returns a new list of the caller's row instances. The caller's collection is not
			// replaced, but its rows now carry their projects.
			return ___list;
        }

    }
}
#pragma warning restore 1591
