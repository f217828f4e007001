/*
 * Fills the NominalDepartment or NominalProject reference on PayrollTransactionHistory rows as a
 * batch lookup instead of a join. Each overload first turns its rows into a list and collects the
 * distinct codes they hold. It then loads every matching department or project in one filtered
 * query and gives each row the first match, saving and restoring that row's change-tracking state
 * around the assignment. Overloads with no second argument read from the PayrollToNominalCompany
 * database, reached through the first row's ParentContext. Overloads with a second argument read
 * from the set or query the caller passes.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// Holds two sets of nine overloads, one for departments and one for projects. In each set the
    /// rows come from a DbSet, an IQueryable or an ICollection, and the lookup comes from the
    /// linked database, an IQueryable or a DbSet. Every overload returns a List, and a List can be
    /// passed to the ICollection overloads.
    /// </summary>
    public static class PayrollTransactionHistoryExtensionMethods
    {
		/// <summary>
		/// Because DbSet&lt;T&gt; is more specific than IQueryable&lt;T&gt;, a call on a DbSet
		/// binds here rather than to the IQueryable overload. The steps are the same, so the result
		/// is too.
		/// </summary>
		public static System.Collections.Generic.List<PayrollTransactionHistory> IncludeNominalDepartment(this System.Data.Entity.DbSet<PayrollTransactionHistory> __query)
        {
				// ToList runs the query at this point, and every later step works on these
				// in-memory objects. Any filtering of the rows must be applied before this call.
				var ___queryResult = __query.ToList();
				// Distinct is deferred and is only enumerated when the lookup query below is
				// built. For rows with codes A, A and B it yields A and B, so each code is
				// requested once.
				var ___modelIds = ___queryResult.Select(i => i.NominalDepartmentCode).Distinct();

				// With no rows, nothing is looked up and the empty list comes back. The check for
				// an opened PayrollToNominalCompany is then never reached, so it cannot throw.
				if (___queryResult.Count > 0)
				{
						// The first row's context stands for every row. The linked database is
						// reached through it rather than passed in.
						var ___parentContext = (CompanyDatabase)___queryResult[0].ParentContext;
						// The linked database must be opened on the context before this call.
						// Otherwise the method stops here with a plain Exception, and no row has
						// been changed yet.
						if(___parentContext.PayrollToNominalCompany == null){
								throw new Exception("PayrollToNominalCompany database has not been opened. This must be opened before querying data from this database.");
						}

						// One query fetches every department whose code is in the distinct set,
						// instead of one query per row. The Contains call becomes a membership
						// filter in the query that Entity Framework builds.
						var ___loadedModels = ___parentContext.PayrollToNominalCompany
							.NominalDepartments
							.Where(i => ___modelIds.Contains(i.NominalDepartmentCode))
							.ToList();

						foreach (var loopItem in ___queryResult)
						{
								// Unchanged is only a starting value. It is read only when the row
								// has a context, and in that case it is overwritten first.
								var ___previousState = System.Data.Entity.EntityState.Unchanged;
								if (loopItem.ParentContext != null)
								{
										// Records the row's tracked state before the reference is
										// set, so it can be put back afterwards.
										___previousState = loopItem.ParentContext.Entry(loopItem).State;
								}

								// FirstOrDefault scans the loaded list once per row. Rows with the
								// same code share one department instance, a code with no match
								// sets the reference to null, and if two departments share a code
								// the first one loaded wins.
								loopItem.NominalDepartment = ___loadedModels.FirstOrDefault(p => p.NominalDepartmentCode == loopItem.NominalDepartmentCode);

								if (loopItem.ParentContext != null)
								{
										// Putting the earlier state back means filling the
										// reference does not by itself leave the row marked as
										// changed. A row that was already Modified stays Modified.
										loopItem.ParentContext.Entry(loopItem).State = ___previousState;
								}
						}
				}

				// The list holds the tracked objects the query produced, now with their references
				// filled.
				return ___queryResult;
        }
		

		/// <summary>
		/// Any Where or OrderBy the caller adds to the rows runs in the database before they are
		/// loaded, which makes this the way to limit how many rows are read.
		/// </summary>
		public static System.Collections.Generic.List<PayrollTransactionHistory> IncludeNominalDepartment(this System.Linq.IQueryable<PayrollTransactionHistory> __query)
        {
				var ___queryResult = __query.ToList();
				var ___modelIds = ___queryResult.Select(i => i.NominalDepartmentCode).Distinct();

				if (___queryResult.Count > 0)
				{
						// The cast expects the context to be a CompanyDatabase, since only that
						// type exposes PayrollToNominalCompany.
						var ___parentContext = (CompanyDatabase)___queryResult[0].ParentContext;
						if(___parentContext.PayrollToNominalCompany == null){
								throw new Exception("PayrollToNominalCompany database has not been opened. This must be opened before querying data from this database.");
						}

						// Departments come from the linked company database, not from the context
						// the rows were loaded through.
						var ___loadedModels = ___parentContext.PayrollToNominalCompany
							.NominalDepartments
							.Where(i => ___modelIds.Contains(i.NominalDepartmentCode))
							.ToList();

						foreach (var loopItem in ___queryResult)
						{
								var ___previousState = System.Data.Entity.EntityState.Unchanged;
								if (loopItem.ParentContext != null)
								{
										___previousState = loopItem.ParentContext.Entry(loopItem).State;
								}

								// A department outside the loaded set is never consulted, so a row
								// whose code was not found ends up with a null reference, not its
								// earlier value.
								loopItem.NominalDepartment = ___loadedModels.FirstOrDefault(p => p.NominalDepartmentCode == loopItem.NominalDepartmentCode);

								if (loopItem.ParentContext != null)
								{
										loopItem.ParentContext.Entry(loopItem).State = ___previousState;
								}
						}
				}

				return ___queryResult;
        }
		

		/// <summary>
		/// Takes departments from the caller's query instead of the linked database, so
		/// PayrollToNominalCompany need not be opened and its check is absent. A filter on
		/// __subQuery narrows the candidates, and rows whose department it leaves out get null.
		/// </summary>
		public static System.Collections.Generic.List<PayrollTransactionHistory> IncludeNominalDepartment(this System.Data.Entity.DbSet<PayrollTransactionHistory> __query, System.Linq.IQueryable<NominalDepartment> __subQuery)
        {
				var ___queryResult = __query.ToList();
				var ___modelIds = ___queryResult.Select(i => i.NominalDepartmentCode).Distinct();

				if (___queryResult.Count > 0)
				{
						// Where returns a new query, so the caller's subquery is extended with the
						// code filter and run once without being changed.
						var ___loadedModels = __subQuery
							.Where(i => ___modelIds.Contains(i.NominalDepartmentCode))
							.ToList();

						foreach (var loopItem in ___queryResult)
						{
								var ___previousState = System.Data.Entity.EntityState.Unchanged;
								if (loopItem.ParentContext != null)
								{
										___previousState = loopItem.ParentContext.Entry(loopItem).State;
								}

								// Matching happens in memory against the list just loaded, so a
								// department the subquery returns twice is used only once.
								loopItem.NominalDepartment = ___loadedModels.FirstOrDefault(p => p.NominalDepartmentCode == loopItem.NominalDepartmentCode);

								if (loopItem.ParentContext != null)
								{
										loopItem.ParentContext.Entry(loopItem).State = ___previousState;
								}
						}
				}

				return ___queryResult;
        }
		
		/// <summary>
		/// Overload for passing a whole DbSet of departments, such as a set on another opened
		/// context, with no extra filter.
		/// </summary>
		public static System.Collections.Generic.List<PayrollTransactionHistory> IncludeNominalDepartment(this System.Data.Entity.DbSet<PayrollTransactionHistory> __query, System.Data.Entity.DbSet<NominalDepartment> __subQuery)
        {
				var ___queryResult = __query.ToList();
				var ___modelIds = ___queryResult.Select(i => i.NominalDepartmentCode).Distinct();

				if (___queryResult.Count > 0)
				{
						// Every department in the given set with a code among the rows is loaded;
						// the rest of the set is not read.
						var ___loadedModels = __subQuery
							.Where(i => ___modelIds.Contains(i.NominalDepartmentCode))
							.ToList();

						foreach (var loopItem in ___queryResult)
						{
								var ___previousState = System.Data.Entity.EntityState.Unchanged;
								if (loopItem.ParentContext != null)
								{
										___previousState = loopItem.ParentContext.Entry(loopItem).State;
								}

								loopItem.NominalDepartment = ___loadedModels.FirstOrDefault(p => p.NominalDepartmentCode == loopItem.NominalDepartmentCode);

								if (loopItem.ParentContext != null)
								{
										loopItem.ParentContext.Entry(loopItem).State = ___previousState;
								}
						}
				}

				return ___queryResult;
		}
		

		/// <summary>
		/// Combines a caller-filtered query of rows with a caller-chosen query of departments; both
		/// run once, rows first.
		/// </summary>
		public static System.Collections.Generic.List<PayrollTransactionHistory> IncludeNominalDepartment(this System.Linq.IQueryable<PayrollTransactionHistory> __query, System.Linq.IQueryable<NominalDepartment> __subQuery)
        {
				var ___queryResult = __query.ToList();
				var ___modelIds = ___queryResult.Select(i => i.NominalDepartmentCode).Distinct();

				if (___queryResult.Count > 0)
				{
						// The lookup query can only be built after the rows are loaded, because it
						// depends on the codes they hold.
						var ___loadedModels = __subQuery
							.Where(i => ___modelIds.Contains(i.NominalDepartmentCode))
							.ToList();

						foreach (var loopItem in ___queryResult)
						{
								var ___previousState = System.Data.Entity.EntityState.Unchanged;
								if (loopItem.ParentContext != null)
								{
										___previousState = loopItem.ParentContext.Entry(loopItem).State;
								}

								loopItem.NominalDepartment = ___loadedModels.FirstOrDefault(p => p.NominalDepartmentCode == loopItem.NominalDepartmentCode);

								if (loopItem.ParentContext != null)
								{
										loopItem.ParentContext.Entry(loopItem).State = ___previousState;
								}
						}
				}

				return ___queryResult;
		}
		
		/// <summary>
		/// Same as the previous overload, but the departments come from a whole DbSet.
		/// </summary>
		public static System.Collections.Generic.List<PayrollTransactionHistory> IncludeNominalDepartment(this System.Linq.IQueryable<PayrollTransactionHistory> __query, System.Data.Entity.DbSet<NominalDepartment> __subQuery)
        {
				var ___queryResult = __query.ToList();
				var ___modelIds = ___queryResult.Select(i => i.NominalDepartmentCode).Distinct();

				if (___queryResult.Count > 0)
				{
						var ___loadedModels = __subQuery
							.Where(i => ___modelIds.Contains(i.NominalDepartmentCode))
							.ToList();

						foreach (var loopItem in ___queryResult)
						{
								var ___previousState = System.Data.Entity.EntityState.Unchanged;
								if (loopItem.ParentContext != null)
								{
										___previousState = loopItem.ParentContext.Entry(loopItem).State;
								}

								// Rows with no context are still filled, but their state is
								// neither read nor restored.
								loopItem.NominalDepartment = ___loadedModels.FirstOrDefault(p => p.NominalDepartmentCode == loopItem.NominalDepartmentCode);

								if (loopItem.ParentContext != null)
								{
										loopItem.ParentContext.Entry(loopItem).State = ___previousState;
								}
						}
				}

				return ___queryResult;
		}
		
		/// <summary>
		/// For rows already in memory, such as a list returned by another overload here. ToList
		/// copies the references into a new list, so the caller's collection keeps its items while
		/// those objects are filled in place.
		/// </summary>
		public static System.Collections.Generic.List<PayrollTransactionHistory> IncludeNominalDepartment(this System.Collections.Generic.ICollection<PayrollTransactionHistory> __query)
        {
				var ___queryResult = __query.ToList();
				var ___modelIds = ___queryResult.Select(i => i.NominalDepartmentCode).Distinct();

				if (___queryResult.Count > 0)
				{
						// Rows here can come from anywhere, but the first one must still carry a
						// CompanyDatabase context for the linked database to be found.
						var ___parentContext = (CompanyDatabase)___queryResult[0].ParentContext;
						if(___parentContext.PayrollToNominalCompany == null){
								throw new Exception("PayrollToNominalCompany database has not been opened. This must be opened before querying data from this database.");
						}

						var ___loadedModels = ___parentContext.PayrollToNominalCompany
							.NominalDepartments
							.Where(i => ___modelIds.Contains(i.NominalDepartmentCode))
							.ToList();

						foreach (var loopItem in ___queryResult)
						{
								var ___previousState = System.Data.Entity.EntityState.Unchanged;
								if (loopItem.ParentContext != null)
								{
										___previousState = loopItem.ParentContext.Entry(loopItem).State;
								}

								loopItem.NominalDepartment = ___loadedModels.FirstOrDefault(p => p.NominalDepartmentCode == loopItem.NominalDepartmentCode);

								if (loopItem.ParentContext != null)
								{
										loopItem.ParentContext.Entry(loopItem).State = ___previousState;
								}
						}
				}

				return ___queryResult;
        }
		

		/// <summary>
		/// Fills rows already in memory from a caller-supplied department query, with no need for
		/// any row to have a context.
		/// </summary>
		public static System.Collections.Generic.List<PayrollTransactionHistory> IncludeNominalDepartment(this System.Collections.Generic.ICollection<PayrollTransactionHistory> __query, System.Linq.IQueryable<NominalDepartment> __subQuery)
        {
				var ___queryResult = __query.ToList();
				var ___modelIds = ___queryResult.Select(i => i.NominalDepartmentCode).Distinct();

				if (___queryResult.Count > 0)
				{
						var ___loadedModels = __subQuery
							.Where(i => ___modelIds.Contains(i.NominalDepartmentCode))
							.ToList();

						foreach (var loopItem in ___queryResult)
						{
								var ___previousState = System.Data.Entity.EntityState.Unchanged;
								if (loopItem.ParentContext != null)
								{
										___previousState = loopItem.ParentContext.Entry(loopItem).State;
								}

								// The same row object may also sit in the caller's collection, so
								// the change is visible there too.
								loopItem.NominalDepartment = ___loadedModels.FirstOrDefault(p => p.NominalDepartmentCode == loopItem.NominalDepartmentCode);

								if (loopItem.ParentContext != null)
								{
										loopItem.ParentContext.Entry(loopItem).State = ___previousState;
								}
						}
				}

				return ___queryResult;
		}
		
		/// <summary>
		/// Rows already in memory plus a whole DbSet of departments; neither the rows nor the set
		/// need the linked database.
		/// </summary>
		public static System.Collections.Generic.List<PayrollTransactionHistory> IncludeNominalDepartment(this System.Collections.Generic.ICollection<PayrollTransactionHistory> __query, System.Data.Entity.DbSet<NominalDepartment> __subQuery)
        {
				var ___queryResult = __query.ToList();
				var ___modelIds = ___queryResult.Select(i => i.NominalDepartmentCode).Distinct();

				if (___queryResult.Count > 0)
				{
						var ___loadedModels = __subQuery
							.Where(i => ___modelIds.Contains(i.NominalDepartmentCode))
							.ToList();

						foreach (var loopItem in ___queryResult)
						{
								var ___previousState = System.Data.Entity.EntityState.Unchanged;
								if (loopItem.ParentContext != null)
								{
										___previousState = loopItem.ParentContext.Entry(loopItem).State;
								}

								loopItem.NominalDepartment = ___loadedModels.FirstOrDefault(p => p.NominalDepartmentCode == loopItem.NominalDepartmentCode);

								if (loopItem.ParentContext != null)
								{
										// The state is restored before the next row is handled, so
										// each row keeps its own state.
										loopItem.ParentContext.Entry(loopItem).State = ___previousState;
								}
						}
				}

				return ___queryResult;
		}
		
		/// <summary>
		/// Project counterpart of the department overloads. The steps are the same, keyed on
		/// NominalProjectCode and filling NominalProject from the linked database's NominalProjects
		/// set.
		/// </summary>
		public static System.Collections.Generic.List<PayrollTransactionHistory> IncludeNominalProject(this System.Data.Entity.DbSet<PayrollTransactionHistory> __query)
        {
				var ___queryResult = __query.ToList();
				// For rows with project codes P1, null and P1, the distinct set is P1 and null; a
				// null code is passed to the filter along with the others.
				var ___modelIds = ___queryResult.Select(i => i.NominalProjectCode).Distinct();

				if (___queryResult.Count > 0)
				{
						var ___parentContext = (CompanyDatabase)___queryResult[0].ParentContext;
						// Projects need the same opened linked database as departments, so an
						// unopened one fails here as well.
						if(___parentContext.PayrollToNominalCompany == null){
								throw new Exception("PayrollToNominalCompany database has not been opened. This must be opened before querying data from this database.");
						}

						var ___loadedModels = ___parentContext.PayrollToNominalCompany
							.NominalProjects
							.Where(i => ___modelIds.Contains(i.NominalProjectCode))
							.ToList();

						foreach (var loopItem in ___queryResult)
						{
								var ___previousState = System.Data.Entity.EntityState.Unchanged;
								if (loopItem.ParentContext != null)
								{
										___previousState = loopItem.ParentContext.Entry(loopItem).State;
								}

								// With loaded projects P1 and P2, rows coded P1, P3 and P1 get P1,
								// null and the same P1 instance.
								loopItem.NominalProject = ___loadedModels.FirstOrDefault(p => p.NominalProjectCode == loopItem.NominalProjectCode);

								if (loopItem.ParentContext != null)
								{
										loopItem.ParentContext.Entry(loopItem).State = ___previousState;
								}
						}
				}

				return ___queryResult;
        }
		

		/// <summary>
		/// Project lookup for a query of rows; the query runs once here, and later changes to it
		/// have no effect on the returned list.
		/// </summary>
		public static System.Collections.Generic.List<PayrollTransactionHistory> IncludeNominalProject(this System.Linq.IQueryable<PayrollTransactionHistory> __query)
        {
				var ___queryResult = __query.ToList();
				var ___modelIds = ___queryResult.Select(i => i.NominalProjectCode).Distinct();

				if (___queryResult.Count > 0)
				{
						var ___parentContext = (CompanyDatabase)___queryResult[0].ParentContext;
						if(___parentContext.PayrollToNominalCompany == null){
								throw new Exception("PayrollToNominalCompany database has not been opened. This must be opened before querying data from this database.");
						}

						var ___loadedModels = ___parentContext.PayrollToNominalCompany
							.NominalProjects
							.Where(i => ___modelIds.Contains(i.NominalProjectCode))
							.ToList();

						foreach (var loopItem in ___queryResult)
						{
								var ___previousState = System.Data.Entity.EntityState.Unchanged;
								if (loopItem.ParentContext != null)
								{
										___previousState = loopItem.ParentContext.Entry(loopItem).State;
								}

								// Existing NominalProject values are overwritten, including with
								// null when no project matches.
								loopItem.NominalProject = ___loadedModels.FirstOrDefault(p => p.NominalProjectCode == loopItem.NominalProjectCode);

								if (loopItem.ParentContext != null)
								{
										loopItem.ParentContext.Entry(loopItem).State = ___previousState;
								}
						}
				}

				return ___queryResult;
        }
		

		/// <summary>
		/// Takes projects from a caller query instead of the linked database, so the
		/// opened-database check is absent.
		/// </summary>
		public static System.Collections.Generic.List<PayrollTransactionHistory> IncludeNominalProject(this System.Data.Entity.DbSet<PayrollTransactionHistory> __query, System.Linq.IQueryable<NominalProject> __subQuery)
        {
				var ___queryResult = __query.ToList();
				var ___modelIds = ___queryResult.Select(i => i.NominalProjectCode).Distinct();

				if (___queryResult.Count > 0)
				{
						var ___loadedModels = __subQuery
							.Where(i => ___modelIds.Contains(i.NominalProjectCode))
							.ToList();

						foreach (var loopItem in ___queryResult)
						{
								var ___previousState = System.Data.Entity.EntityState.Unchanged;
								if (loopItem.ParentContext != null)
								{
										___previousState = loopItem.ParentContext.Entry(loopItem).State;
								}

								loopItem.NominalProject = ___loadedModels.FirstOrDefault(p => p.NominalProjectCode == loopItem.NominalProjectCode);

								if (loopItem.ParentContext != null)
								{
										loopItem.ParentContext.Entry(loopItem).State = ___previousState;
								}
						}
				}

				return ___queryResult;
        }
		
		/// <summary>
		/// Takes a whole DbSet of projects, for example one from another context, without a further
		/// filter.
		/// </summary>
		public static System.Collections.Generic.List<PayrollTransactionHistory> IncludeNominalProject(this System.Data.Entity.DbSet<PayrollTransactionHistory> __query, System.Data.Entity.DbSet<NominalProject> __subQuery)
        {
				var ___queryResult = __query.ToList();
				var ___modelIds = ___queryResult.Select(i => i.NominalProjectCode).Distinct();

				if (___queryResult.Count > 0)
				{
						var ___loadedModels = __subQuery
							.Where(i => ___modelIds.Contains(i.NominalProjectCode))
							.ToList();

						foreach (var loopItem in ___queryResult)
						{
								var ___previousState = System.Data.Entity.EntityState.Unchanged;
								if (loopItem.ParentContext != null)
								{
										___previousState = loopItem.ParentContext.Entry(loopItem).State;
								}

								loopItem.NominalProject = ___loadedModels.FirstOrDefault(p => p.NominalProjectCode == loopItem.NominalProjectCode);

								if (loopItem.ParentContext != null)
								{
										loopItem.ParentContext.Entry(loopItem).State = ___previousState;
								}
						}
				}

				return ___queryResult;
        }
		

		/// <summary>
		/// Both the rows and the projects come from caller queries; each is run once.
		/// </summary>
		public static System.Collections.Generic.List<PayrollTransactionHistory> IncludeNominalProject(this System.Linq.IQueryable<PayrollTransactionHistory> __query, System.Linq.IQueryable<NominalProject> __subQuery)
        {
				var ___queryResult = __query.ToList();
				var ___modelIds = ___queryResult.Select(i => i.NominalProjectCode).Distinct();

				if (___queryResult.Count > 0)
				{
						var ___loadedModels = __subQuery
							.Where(i => ___modelIds.Contains(i.NominalProjectCode))
							.ToList();

						foreach (var loopItem in ___queryResult)
						{
								var ___previousState = System.Data.Entity.EntityState.Unchanged;
								if (loopItem.ParentContext != null)
								{
										___previousState = loopItem.ParentContext.Entry(loopItem).State;
								}

								loopItem.NominalProject = ___loadedModels.FirstOrDefault(p => p.NominalProjectCode == loopItem.NominalProjectCode);

								if (loopItem.ParentContext != null)
								{
										loopItem.ParentContext.Entry(loopItem).State = ___previousState;
								}
						}
				}

				return ___queryResult;
		}
		
		/// <summary>
		/// Rows from a query, projects from a whole DbSet.
		/// </summary>
		public static System.Collections.Generic.List<PayrollTransactionHistory> IncludeNominalProject(this System.Linq.IQueryable<PayrollTransactionHistory> __query, System.Data.Entity.DbSet<NominalProject> __subQuery)
        {
				var ___queryResult = __query.ToList();
				var ___modelIds = ___queryResult.Select(i => i.NominalProjectCode).Distinct();

				if (___queryResult.Count > 0)
				{
						var ___loadedModels = __subQuery
							.Where(i => ___modelIds.Contains(i.NominalProjectCode))
							.ToList();

						foreach (var loopItem in ___queryResult)
						{
								var ___previousState = System.Data.Entity.EntityState.Unchanged;
								if (loopItem.ParentContext != null)
								{
										___previousState = loopItem.ParentContext.Entry(loopItem).State;
								}

								loopItem.NominalProject = ___loadedModels.FirstOrDefault(p => p.NominalProjectCode == loopItem.NominalProjectCode);

								if (loopItem.ParentContext != null)
								{
										loopItem.ParentContext.Entry(loopItem).State = ___previousState;
								}
						}
				}

				return ___queryResult;
		}
		
		/// <summary>
		/// Lets lookups be chained. Passing the list from IncludeNominalDepartment here fills
		/// NominalProject on the same objects, so each row ends up with both references.
		/// </summary>
		public static System.Collections.Generic.List<PayrollTransactionHistory> IncludeNominalProject(this System.Collections.Generic.ICollection<PayrollTransactionHistory> __query)
        {
				var ___queryResult = __query.ToList();
				var ___modelIds = ___queryResult.Select(i => i.NominalProjectCode).Distinct();

				if (___queryResult.Count > 0)
				{
						// The context is taken from the first row of the copied list, which is the
						// first item the collection enumerates.
						var ___parentContext = (CompanyDatabase)___queryResult[0].ParentContext;
						if(___parentContext.PayrollToNominalCompany == null){
								throw new Exception("PayrollToNominalCompany database has not been opened. This must be opened before querying data from this database.");
						}

						var ___loadedModels = ___parentContext.PayrollToNominalCompany
							.NominalProjects
							.Where(i => ___modelIds.Contains(i.NominalProjectCode))
							.ToList();

						foreach (var loopItem in ___queryResult)
						{
								var ___previousState = System.Data.Entity.EntityState.Unchanged;
								if (loopItem.ParentContext != null)
								{
										___previousState = loopItem.ParentContext.Entry(loopItem).State;
								}

								loopItem.NominalProject = ___loadedModels.FirstOrDefault(p => p.NominalProjectCode == loopItem.NominalProjectCode);

								if (loopItem.ParentContext != null)
								{
										loopItem.ParentContext.Entry(loopItem).State = ___previousState;
								}
						}
				}

				return ___queryResult;
        }
		

		/// <summary>
		/// Fills in-memory rows from a caller query of projects; an empty collection returns an
		/// empty list without running that query.
		/// </summary>
		public static System.Collections.Generic.List<PayrollTransactionHistory> IncludeNominalProject(this System.Collections.Generic.ICollection<PayrollTransactionHistory> __query, System.Linq.IQueryable<NominalProject> __subQuery)
        {
				var ___queryResult = __query.ToList();
				var ___modelIds = ___queryResult.Select(i => i.NominalProjectCode).Distinct();

				if (___queryResult.Count > 0)
				{
						var ___loadedModels = __subQuery
							.Where(i => ___modelIds.Contains(i.NominalProjectCode))
							.ToList();

						foreach (var loopItem in ___queryResult)
						{
								var ___previousState = System.Data.Entity.EntityState.Unchanged;
								if (loopItem.ParentContext != null)
								{
										___previousState = loopItem.ParentContext.Entry(loopItem).State;
								}

								loopItem.NominalProject = ___loadedModels.FirstOrDefault(p => p.NominalProjectCode == loopItem.NominalProjectCode);

								if (loopItem.ParentContext != null)
								{
										loopItem.ParentContext.Entry(loopItem).State = ___previousState;
								}
						}
				}

				return ___queryResult;
		}
		
		/// <summary>
		/// Fills in-memory rows from a whole DbSet of projects; rows without a context are filled
		/// but their state is left alone.
		/// </summary>
		public static System.Collections.Generic.List<PayrollTransactionHistory> IncludeNominalProject(this System.Collections.Generic.ICollection<PayrollTransactionHistory> __query, System.Data.Entity.DbSet<NominalProject> __subQuery)
        {
				var ___queryResult = __query.ToList();
				var ___modelIds = ___queryResult.Select(i => i.NominalProjectCode).Distinct();

				if (___queryResult.Count > 0)
				{
						var ___loadedModels = __subQuery
							.Where(i => ___modelIds.Contains(i.NominalProjectCode))
							.ToList();

						foreach (var loopItem in ___queryResult)
						{
								var ___previousState = System.Data.Entity.EntityState.Unchanged;
								if (loopItem.ParentContext != null)
								{
										___previousState = loopItem.ParentContext.Entry(loopItem).State;
								}

								loopItem.NominalProject = ___loadedModels.FirstOrDefault(p => p.NominalProjectCode == loopItem.NominalProjectCode);

								if (loopItem.ParentContext != null)
								{
										loopItem.ParentContext.Entry(loopItem).State = ___previousState;
								}
						}
				}

				// A new list is returned even for ICollection input, though it holds the same row
				// objects.
				return ___queryResult;
		}
		
    }
}
