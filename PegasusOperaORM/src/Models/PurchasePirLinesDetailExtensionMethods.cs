/*
 * Fills in the NominalDepartment and NominalProject references on PurchasePirLinesDetail lines,
 * using one lookup query per call instead of one per line. Every overload turns its input into a
 * list, gathers the distinct codes, loads the matching lookup rows in one filtered query, and then
 * gives each line its match by code. Overloads without a lookup argument read the rows from
 * PurchaseToNominalCompany on the first line's CompanyDatabase and throw if that is null. The
 * others query the DbSet or IQueryable the caller passes. Around each assignment the line's
 * EntityState is saved and put back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Mapping;
using System.Linq;
using System.Linq.Expressions;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// Holds 18 extension methods: nine for departments and nine for projects. Each set covers
	/// DbSet, IQueryable and ICollection receivers, with no lookup source or with an IQueryable or
	/// DbSet one. Every method returns a List, so the query ends here and later filtering runs in
	/// memory. Two calls can still be chained, because List&lt;T&gt; implements
	/// ICollection&lt;T&gt; and so picks up the ICollection overloads.
	/// </summary>
	public static class PurchasePirLinesDetailExtensionMethods
	{
		/// <summary>
		/// Runs the whole set, so every line in the table is loaded. The lines' own context must be
		/// a CompanyDatabase whose PurchaseToNominalCompany is set.
		/// </summary>
		public static List<PurchasePirLinesDetail> IncludeNominalDepartment(this DbSet<PurchasePirLinesDetail> ___query)
		{
			// The database query runs once, here. Everything below works on objects in memory.
			var ___pirLines = ___query.ToList();
			// Distinct is deferred and is only enumerated when the lookup query below is built.
			// Entity Framework turns Contains over this local sequence into a SQL IN list. For
			// example, codes "A", "B", "A" become "A", "B".
			IEnumerable<string> ___NominalDepartmentCodes = ___pirLines.Select(i => i.NominalDepartmentCode).Distinct();
			List<NominalDepartment> ___NominalDepartments;

			// An empty input returns an empty list without a lookup query and without checking the
			// nominal database. So an unopened database only throws when there are lines to fill.
			if (___pirLines.Count > 0)
			{
				// Only the first line's context is read, and all lines are taken to share it. The
				// cast throws InvalidCastException if ParentContext is another type. A null
				// ParentContext casts to null, so the property read throws NullReferenceException
				// rather than the message below.
				if (((CompanyDatabase)___pirLines[0].ParentContext).PurchaseToNominalCompany == null)
				{
					throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
				else
				{
					// The departments come from the PurchaseToNominalCompany context, not from the
					// context that loaded the lines. They are fetched once as a list and searched
					// by the loop.
					___NominalDepartments = ((CompanyDatabase)___pirLines[0].ParentContext).PurchaseToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				}

				foreach (var ___loopItem in ___pirLines)
				{
					// Unchanged is only a placeholder for lines with no ParentContext. It is never
					// written back, because the restore below checks the same null condition.
					EntityState ___entityState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						// The state is captured before the reference is set so it can be restored
						// afterwards. This way, filling in a lookup leaves the line as the context
						// saw it, for example Unchanged stays Unchanged for a later SaveChanges.
						___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					// A linear search that takes the first department with an equal code. If none
					// was fetched, the reference is set to null and overwrites any earlier value.
					// With lines "A", "B", "A" and only "A" found, the first and third lines share
					// one department object and the second gets null.
					___loopItem.NominalDepartment = ___NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

					if (___loopItem.ParentContext != null)
					{
						// Puts back the state read before the assignment, looking the entry up
						// again through Entry.
						___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
					}
				}
			}

			// The returned lines keep the input order and count, and they are the same entity
			// instances the query produced.
			return ___pirLines;
		}

		/// <summary>
		/// Works like the DbSet version but runs the caller's composed query, so only the filtered
		/// lines and their departments are loaded. The first line's context supplies the department
		/// source.
		/// </summary>
		public static List<PurchasePirLinesDetail> IncludeNominalDepartment(this IQueryable<PurchasePirLinesDetail> ___query)
		{
			var ___pirLines = ___query.ToList();
			IEnumerable<string> ___NominalDepartmentCodes = ___pirLines.Select(i => i.NominalDepartmentCode).Distinct();
			List<NominalDepartment> ___NominalDepartments;

			if (___pirLines.Count > 0)
			{
				if (((CompanyDatabase)___pirLines[0].ParentContext).PurchaseToNominalCompany == null)
				{
					throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
				else
				{
					___NominalDepartments = ((CompanyDatabase)___pirLines[0].ParentContext).PurchaseToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				}

				foreach (var ___loopItem in ___pirLines)
				{
					EntityState ___entityState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalDepartment = ___NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
					}
				}
			}

			return ___pirLines;
		}
		/// <summary>
		/// The caller supplies the department source, so PurchaseToNominalCompany is never checked
		/// and the lines' ParentContext is only used to save and restore state.
		/// </summary>
		public static List<PurchasePirLinesDetail> IncludeNominalDepartment(this DbSet<PurchasePirLinesDetail> ___query, IQueryable<NominalDepartment> ___subQuery)
		{
			var ___invoices = ___query.ToList();
			IEnumerable<string> ___NominalDepartmentCodes = ___invoices.Select(i => i.NominalDepartmentCode).Distinct();
			List<NominalDepartment> ___NominalDepartments;

			if (___invoices.Count > 0)
			{
				// The code filter is composed onto the caller's query. Any condition already on
				// ___subQuery narrows the result further, and lines whose department it excludes
				// end up with null.
				___NominalDepartments = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

				foreach (var ___loopItem in ___invoices)
				{
					EntityState ___entityState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					// The in-memory match uses C# string equality, which is ordinal and
					// case-sensitive, whatever comparison the database applied when fetching.
					___loopItem.NominalDepartment = ___NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
					}
				}
			}

			return ___invoices;
		}
		/// <summary>
		/// Loads every line and matches against the given department set. There are two queries in
		/// total: the lines, then the departments for their codes.
		/// </summary>
		public static List<PurchasePirLinesDetail> IncludeNominalDepartment(this DbSet<PurchasePirLinesDetail> ___query, DbSet<NominalDepartment> ___subQuery)
		{
			var ___invoices = ___query.ToList();
			IEnumerable<string> ___NominalDepartmentCodes = ___invoices.Select(i => i.NominalDepartmentCode).Distinct();
			List<NominalDepartment> ___NominalDepartments;

			if (___invoices.Count > 0)
			{
				___NominalDepartments = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

				foreach (var ___loopItem in ___invoices)
				{
					EntityState ___entityState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalDepartment = ___NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
					}
				}
			}

			return ___invoices;
		}
		/// <summary>
		/// Both sides can carry the caller's filters. The lines query runs first, because its codes
		/// feed the department query.
		/// </summary>
		public static List<PurchasePirLinesDetail> IncludeNominalDepartment(this IQueryable<PurchasePirLinesDetail> ___query, IQueryable<NominalDepartment> ___subQuery)
		{
			var ___invoices = ___query.ToList();
			IEnumerable<string> ___NominalDepartmentCodes = ___invoices.Select(i => i.NominalDepartmentCode).Distinct();
			List<NominalDepartment> ___NominalDepartments;

			if (___invoices.Count > 0)
			{
				___NominalDepartments = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

				foreach (var ___loopItem in ___invoices)
				{
					EntityState ___entityState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalDepartment = ___NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
					}
				}
			}

			return ___invoices;
		}
		/// <summary>
		/// Filtered lines matched against a whole department set, narrowed to the gathered codes.
		/// </summary>
		public static List<PurchasePirLinesDetail> IncludeNominalDepartment(this IQueryable<PurchasePirLinesDetail> ___query, DbSet<NominalDepartment> ___subQuery)
		{
			var ___invoices = ___query.ToList();
			IEnumerable<string> ___NominalDepartmentCodes = ___invoices.Select(i => i.NominalDepartmentCode).Distinct();
			List<NominalDepartment> ___NominalDepartments;

			if (___invoices.Count > 0)
			{
				___NominalDepartments = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

				foreach (var ___loopItem in ___invoices)
				{
					EntityState ___entityState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalDepartment = ___NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
					}
				}
			}

			return ___invoices;
		}
		/// <summary>
		/// Takes lines already in memory, such as a loaded navigation collection or the result of
		/// another Include call. No query for lines is made here.
		/// </summary>
		public static List<PurchasePirLinesDetail> IncludeNominalDepartment(this ICollection<PurchasePirLinesDetail> ___query)
		{
			// ToList copies into a new list. The list returned differs from the collection passed
			// in but holds the same line objects, so the assigned references are also visible
			// through the original collection.
			var ___pirLines = ___query.ToList();
			IEnumerable<string> ___NominalDepartmentCodes = ___pirLines.Select(i => i.NominalDepartmentCode).Distinct();
			List<NominalDepartment> ___NominalDepartments;

			if (___pirLines.Count > 0)
			{
				if (((CompanyDatabase)___pirLines[0].ParentContext).PurchaseToNominalCompany == null)
				{
					throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
				else
				{
					___NominalDepartments = ((CompanyDatabase)___pirLines[0].ParentContext).PurchaseToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				}

				foreach (var ___loopItem in ___pirLines)
				{
					EntityState ___entityState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalDepartment = ___NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
					}
				}
			}

			return ___pirLines;
		}
		/// <summary>
		/// In-memory lines with a caller-supplied department query. Only the department lookup
		/// touches a database.
		/// </summary>
		public static List<PurchasePirLinesDetail> IncludeNominalDepartment(this ICollection<PurchasePirLinesDetail> ___query, IQueryable<NominalDepartment> ___subQuery)
		{
			var ___invoices = ___query.ToList();
			IEnumerable<string> ___NominalDepartmentCodes = ___invoices.Select(i => i.NominalDepartmentCode).Distinct();
			List<NominalDepartment> ___NominalDepartments;

			if (___invoices.Count > 0)
			{
				___NominalDepartments = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

				foreach (var ___loopItem in ___invoices)
				{
					EntityState ___entityState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalDepartment = ___NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
					}
				}
			}

			return ___invoices;
		}
		/// <summary>
		/// In-memory lines matched against a department DbSet. The first line's ParentContext is
		/// not needed to find the source.
		/// </summary>
		public static List<PurchasePirLinesDetail> IncludeNominalDepartment(this ICollection<PurchasePirLinesDetail> ___query, DbSet<NominalDepartment> ___subQuery)
		{
			var ___invoices = ___query.ToList();
			IEnumerable<string> ___NominalDepartmentCodes = ___invoices.Select(i => i.NominalDepartmentCode).Distinct();
			List<NominalDepartment> ___NominalDepartments;

			if (___invoices.Count > 0)
			{
				___NominalDepartments = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

				foreach (var ___loopItem in ___invoices)
				{
					EntityState ___entityState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalDepartment = ___NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
					}
				}
			}

			return ___invoices;
		}
		/// <summary>
		/// Mirrors the department overloads, keyed on NominalProjectCode and filling
		/// NominalProject. The 18 methods share no helper, so a change to the pattern has to be
		/// repeated in each one.
		/// </summary>
		public static List<PurchasePirLinesDetail> IncludeNominalProject(this DbSet<PurchasePirLinesDetail> ___query)
		{
			var ___pirLines = ___query.ToList();
			IEnumerable<string> ___NominalProjectCodes = ___pirLines.Select(i => i.NominalProjectCode).Distinct();
			List<NominalProject> ___NominalProjects;

			if (___pirLines.Count > 0)
			{
				if (((CompanyDatabase)___pirLines[0].ParentContext).PurchaseToNominalCompany == null)
				{
					throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
				else
				{
					// Projects are read from NominalProjects on the same PurchaseToNominalCompany
					// context used for departments, so the same opening requirement applies.
					___NominalProjects = ((CompanyDatabase)___pirLines[0].ParentContext).PurchaseToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				}

				foreach (var ___loopItem in ___pirLines)
				{
					EntityState ___entityState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					// For example, lines with project codes "P1", "P1", "P2" and only "P2"
					// fetched: the first two lines get null and the third gets the P2 project.
					___loopItem.NominalProject = ___NominalProjects.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
					}
				}
			}

			return ___pirLines;
		}

		/// <summary>
		/// Runs the caller's filtered line query, then resolves projects through the first line's
		/// CompanyDatabase.
		/// </summary>
		public static List<PurchasePirLinesDetail> IncludeNominalProject(this IQueryable<PurchasePirLinesDetail> ___query)
		{
			var ___pirLines = ___query.ToList();
			IEnumerable<string> ___NominalProjectCodes = ___pirLines.Select(i => i.NominalProjectCode).Distinct();
			List<NominalProject> ___NominalProjects;

			if (___pirLines.Count > 0)
			{
				if (((CompanyDatabase)___pirLines[0].ParentContext).PurchaseToNominalCompany == null)
				{
					throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
				else
				{
					___NominalProjects = ((CompanyDatabase)___pirLines[0].ParentContext).PurchaseToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				}

				foreach (var ___loopItem in ___pirLines)
				{
					EntityState ___entityState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalProject = ___NominalProjects.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
					}
				}
			}

			return ___pirLines;
		}
		/// <summary>
		/// Whole lines table with a caller-supplied project query. No check is made on
		/// PurchaseToNominalCompany.
		/// </summary>
		public static List<PurchasePirLinesDetail> IncludeNominalProject(this DbSet<PurchasePirLinesDetail> ___query, IQueryable<NominalProject> ___subQuery)
		{
			var ___invoices = ___query.ToList();
			IEnumerable<string> ___NominalProjectCodes = ___invoices.Select(i => i.NominalProjectCode).Distinct();
			List<NominalProject> ___NominalProjects;

			if (___invoices.Count > 0)
			{
				___NominalProjects = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

				foreach (var ___loopItem in ___invoices)
				{
					EntityState ___entityState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					// If the project list holds two rows with the same code, the first in query
					// order is used for every matching line.
					___loopItem.NominalProject = ___NominalProjects.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
					}
				}
			}

			return ___invoices;
		}
		/// <summary>
		/// Whole lines table matched against a project DbSet, narrowed to the codes found on the
		/// lines.
		/// </summary>
		public static List<PurchasePirLinesDetail> IncludeNominalProject(this DbSet<PurchasePirLinesDetail> ___query, DbSet<NominalProject> ___subQuery)
		{
			var ___invoices = ___query.ToList();
			IEnumerable<string> ___NominalProjectCodes = ___invoices.Select(i => i.NominalProjectCode).Distinct();
			List<NominalProject> ___NominalProjects;

			if (___invoices.Count > 0)
			{
				___NominalProjects = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

				foreach (var ___loopItem in ___invoices)
				{
					EntityState ___entityState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalProject = ___NominalProjects.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
					}
				}
			}

			return ___invoices;
		}
		/// <summary>
		/// Both the line query and the project query come from the caller. The line query runs
		/// first because its codes shape the project filter.
		/// </summary>
		public static List<PurchasePirLinesDetail> IncludeNominalProject(this IQueryable<PurchasePirLinesDetail> ___query, IQueryable<NominalProject> ___subQuery)
		{
			var ___invoices = ___query.ToList();
			IEnumerable<string> ___NominalProjectCodes = ___invoices.Select(i => i.NominalProjectCode).Distinct();
			List<NominalProject> ___NominalProjects;

			if (___invoices.Count > 0)
			{
				___NominalProjects = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

				foreach (var ___loopItem in ___invoices)
				{
					EntityState ___entityState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalProject = ___NominalProjects.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
					}
				}
			}

			return ___invoices;
		}
		/// <summary>
		/// Filtered lines matched against a project DbSet.
		/// </summary>
		public static List<PurchasePirLinesDetail> IncludeNominalProject(this IQueryable<PurchasePirLinesDetail> ___query, DbSet<NominalProject> ___subQuery)
		{
			var ___invoices = ___query.ToList();
			IEnumerable<string> ___NominalProjectCodes = ___invoices.Select(i => i.NominalProjectCode).Distinct();
			List<NominalProject> ___NominalProjects;

			if (___invoices.Count > 0)
			{
				___NominalProjects = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

				foreach (var ___loopItem in ___invoices)
				{
					EntityState ___entityState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalProject = ___NominalProjects.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
					}
				}
			}

			return ___invoices;
		}
		/// <summary>
		/// In-memory lines, for example the list returned by IncludeNominalDepartment, resolved
		/// through the first line's CompanyDatabase. This overload is what makes a
		/// department-then-project chain work.
		/// </summary>
		public static List<PurchasePirLinesDetail> IncludeNominalProject(this ICollection<PurchasePirLinesDetail> ___query)
		{
			var ___pirLines = ___query.ToList();
			IEnumerable<string> ___NominalProjectCodes = ___pirLines.Select(i => i.NominalProjectCode).Distinct();
			List<NominalProject> ___NominalProjects;

			if (___pirLines.Count > 0)
			{
				if (((CompanyDatabase)___pirLines[0].ParentContext).PurchaseToNominalCompany == null)
				{
					throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
				else
				{
					___NominalProjects = ((CompanyDatabase)___pirLines[0].ParentContext).PurchaseToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				}

				foreach (var ___loopItem in ___pirLines)
				{
					EntityState ___entityState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalProject = ___NominalProjects.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
					}
				}
			}

			return ___pirLines;
		}
		/// <summary>
		/// In-memory lines with a caller-filtered project query. Lines whose project is excluded by
		/// that query get null.
		/// </summary>
		public static List<PurchasePirLinesDetail> IncludeNominalProject(this ICollection<PurchasePirLinesDetail> ___query, IQueryable<NominalProject> ___subQuery)
		{
			var ___invoices = ___query.ToList();
			IEnumerable<string> ___NominalProjectCodes = ___invoices.Select(i => i.NominalProjectCode).Distinct();
			List<NominalProject> ___NominalProjects;

			if (___invoices.Count > 0)
			{
				___NominalProjects = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

				foreach (var ___loopItem in ___invoices)
				{
					EntityState ___entityState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalProject = ___NominalProjects.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
					}
				}
			}

			return ___invoices;
		}
		/// <summary>
		/// In-memory lines matched against a project DbSet. With an empty collection, no query is
		/// made at all.
		/// </summary>
		public static List<PurchasePirLinesDetail> IncludeNominalProject(this ICollection<PurchasePirLinesDetail> ___query, DbSet<NominalProject> ___subQuery)
		{
			var ___invoices = ___query.ToList();
			IEnumerable<string> ___NominalProjectCodes = ___invoices.Select(i => i.NominalProjectCode).Distinct();
			List<NominalProject> ___NominalProjects;

			if (___invoices.Count > 0)
			{
				___NominalProjects = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

				foreach (var ___loopItem in ___invoices)
				{
					EntityState ___entityState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___entityState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					// Replaces any NominalProject already on the line, including with null when no
					// fetched project has its code.
					___loopItem.NominalProject = ___NominalProjects.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___entityState;
					}
				}
			}

			// A new list of the same line objects is returned, even when the input was already a
			// List.
			return ___invoices;
		}
	}
}
