#region GeneratedCode
using System;
using System.Data.Entity;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Migrations;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Linq.Expressions;
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	using Pegasus.Opera3SE.Data.OperaORM.Company.Context; 
	using Pegasus.Opera3SE.Data.OperaORM;
	
 	
	/// <summary>
	/// Convenience methods for <see cref="POPModelOrderLine"/>.
	/// </summary>
	public static class POPModelOrderLineExtensionMethods
	{
		/// <summary>
		/// Include referenced <see cref="NominalDepartment"/>.
		/// </summary>
		/// <returns>Query enumerable with related <see cref="NominalDepartment"/> loaded.</returns>
		public static System.Collections.Generic.List<POPModelOrderLine> IncludeNominalDepartment(this System.Data.Entity.DbSet<POPModelOrderLine> ___query)
		{
			// The lines are loaded first, so the codes to look up come from the rows actually
			// returned. The return value is a list, so any filtering after this call runs in
			// memory.
			var ___result = ___query.ToList();

			// This is deferred. It is evaluated over the already loaded rows when the department
			// query below is translated.
			var ___NominalDepartmentCodes	= ___result.Select(i => i.NominalDepartmentCode).Distinct();
			
			List<NominalDepartment> ___NominalDepartmentList = null;
			
			// With no lines, no second query is sent and the linked database is not checked, so an
			// empty list comes back without error.
			if (___result.Count	> 0)
			{
				// Only the first line's context is consulted, so every line is expected to come
				// from the same CompanyDatabase. If the cast yields null, the check on the next
				// line throws a NullReferenceException instead of the message below.
				CompanyDatabase ___companyDatabase = ___result[0].ParentContext as CompanyDatabase;
				
				// Departments are read from the linked nominal company database, not from the
				// purchase one, so that database must already be open. This check runs only when
				// at least one line was loaded.
				if (___companyDatabase.PurchaseToNominalCompany == null)
				{
					// A plain Exception is thrown, so callers can only catch it as Exception.
					throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
				
				// This sends a single query for all lines, because Entity Framework turns Contains
				// over a local list into an IN list. For lines with codes A, A and B, it asks for
				// A and B once.
				___NominalDepartmentList = ___companyDatabase.PurchaseToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				
				foreach (var ___loopItem in ___result)
				{
					// Unchanged is only a starting value. It is never written back, because the
					// restore below runs only when the line has a context.
					var ___originalState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						// The state is read before the navigation property is set, because setting
						// it can change how the context tracks the line. Putting the old state
						// back afterwards keeps the attached department from being treated as an
						// edit to the line when the context is saved.
						___originalState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					// If no record matches, the property is left null. Lines that share a code get
					// the same department instance. If the lookup holds more than one row with a
					// code, the first one wins.
					___loopItem.NominalDepartment = 
						___NominalDepartmentList.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
						
						
					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___originalState;
					}
				}
			}
			return ___result;
		}
	
		/// <summary>
		/// Include referenced <see cref="NominalDepartment"/>.
		/// </summary>
		/// <returns>Query enumerable with related <see cref="NominalDepartment"/> loaded.</returns>
		public static System.Collections.Generic.List<POPModelOrderLine> IncludeNominalDepartment(this System.Linq.IQueryable<POPModelOrderLine> ___query)
		{
			// Same steps as the DbSet overload. Any filters already on the query run in the first
			// round trip, so only departments for the filtered lines are fetched.
			var ___result = ___query.ToList();

			var ___NominalDepartmentCodes	= ___result.Select(i => i.NominalDepartmentCode).Distinct();
			
			List<NominalDepartment> ___NominalDepartmentList = null;
			
			if (___result.Count	> 0)
			{
				CompanyDatabase ___companyDatabase = ___result[0].ParentContext as CompanyDatabase;
				
				if (___companyDatabase.PurchaseToNominalCompany == null)
				{
					throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
				
				___NominalDepartmentList = ___companyDatabase.PurchaseToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				
				foreach (var ___loopItem in ___result)
				{
					var ___originalState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___originalState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalDepartment = 
						___NominalDepartmentList.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
						
						
					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___originalState;
					}
				}
			}
			return ___result;
		}
	
		/// <summary>
		/// Include referenced <see cref="NominalDepartment"/>.
		/// </summary>
		/// <param name="___subQuery">Query enumerable with code paramter that includes all required (Included) entities. Ensure Include is added with the initializer as the filtering is applied to this query.</param>
		/// <returns>Query enumerable with related <see cref="NominalDepartment"/> loaded.</returns>
		public static System.Collections.Generic.List<POPModelOrderLine> IncludeNominalDepartment(this System.Data.Entity.DbSet<POPModelOrderLine> ___query, System.Linq.IQueryable<NominalDepartment> ___subQuery)
		{
			// This uses the caller's department query instead of the linked database. There is no
			// open check and no need for the lines to belong to a CompanyDatabase. The code filter
			// is added on top of the supplied query, so Include calls made on it still apply to
			// the loaded departments.
			var ___result = ___query.ToList();

			var ___NominalDepartmentCodes	= ___result.Select(i => i.NominalDepartmentCode).Distinct();
			
			List<NominalDepartment> ___NominalDepartmentList = null;
			
			if (___result.Count	> 0)
			{
				// One query is sent: the supplied query, narrowed to the distinct codes on the
				// loaded lines. A filter in the supplied query that excludes a code leaves that
				// line's department null.
				___NominalDepartmentList = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				
				foreach (var ___loopItem in ___result)
				{
					var ___originalState = EntityState.Unchanged;
					
					if (___loopItem.ParentContext != null)
					{
						___originalState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalDepartment = 
						___NominalDepartmentList.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___originalState;
					}
				}
			}
			return ___result;
		}

		/// <summary>
		/// Include referenced <see cref="NominalDepartment"/>.
		/// </summary>
		/// <param name="___subQuery">Query enumerable with code paramter that includes all required (Included) entities. Ensure Include is added with the initializer as the filtering is applied to this query.</param>
		/// <returns>Query enumerable with related <see cref="NominalDepartment"/> loaded.</returns>
		public static System.Collections.Generic.List<POPModelOrderLine> IncludeNominalDepartment(this System.Data.Entity.DbSet<POPModelOrderLine> ___query, System.Data.Entity.DbSet<NominalDepartment> ___subQuery)
		{
			// Same as the overload taking an IQueryable of departments. A bare DbSet brings no
			// Include calls, so only the department rows themselves are loaded.
			var ___result = ___query.ToList();

			var ___NominalDepartmentCodes	= ___result.Select(i => i.NominalDepartmentCode).Distinct();
			
			List<NominalDepartment> ___NominalDepartmentList = null;
			
			if (___result.Count	> 0)
			{
				___NominalDepartmentList = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				
				foreach (var ___loopItem in ___result)
				{
					var ___originalState = EntityState.Unchanged;
					
					if (___loopItem.ParentContext != null)
					{
						___originalState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalDepartment = 
						___NominalDepartmentList.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___originalState;
					}
				}
			}
			return ___result;
		}

		/// <summary>
		/// Include referenced <see cref="NominalDepartment"/>.
		/// </summary>
		/// <param name="___subQuery">Query enumerable with code paramter that includes all required (Included) entities. Ensure Include is added with the initializer as the filtering is applied to this query.</param>
		/// <returns>Query enumerable with related <see cref="NominalDepartment"/> loaded.</returns>
		public static System.Collections.Generic.List<POPModelOrderLine> IncludeNominalDepartment(this System.Linq.IQueryable<POPModelOrderLine> ___query, System.Linq.IQueryable<NominalDepartment> ___subQuery)
		{
			// Both sides are caller-supplied queries. The lines are read first, then departments
			// from the second query, in two round trips.
			var ___result = ___query.ToList();

			var ___NominalDepartmentCodes	= ___result.Select(i => i.NominalDepartmentCode).Distinct();
			
			List<NominalDepartment> ___NominalDepartmentList = null;
			
			if (___result.Count	> 0)
			{
				___NominalDepartmentList = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				
				foreach (var ___loopItem in ___result)
				{
					var ___originalState = EntityState.Unchanged;
					
					if (___loopItem.ParentContext != null)
					{
						___originalState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalDepartment = 
						___NominalDepartmentList.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___originalState;
					}
				}
			}
			return ___result;
		}

		/// <summary>
		/// Include referenced <see cref="NominalDepartment"/>.
		/// </summary>
		/// <param name="___subQuery">Query enumerable with code paramter that includes all required (Included) entities. Ensure Include is added with the initializer as the filtering is applied to this query.</param>
		/// <returns>Query enumerable with related <see cref="NominalDepartment"/> loaded.</returns>
		public static System.Collections.Generic.List<POPModelOrderLine> IncludeNominalDepartment(this System.Linq.IQueryable<POPModelOrderLine> ___query, System.Data.Entity.DbSet<NominalDepartment> ___subQuery)
		{
			// Lines come from the caller's filtered query and departments from the whole set,
			// narrowed only by the codes found.
			var ___result = ___query.ToList();

			var ___NominalDepartmentCodes	= ___result.Select(i => i.NominalDepartmentCode).Distinct();
			
			List<NominalDepartment> ___NominalDepartmentList = null;
			
			if (___result.Count	> 0)
			{
				___NominalDepartmentList = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				
				foreach (var ___loopItem in ___result)
				{
					var ___originalState = EntityState.Unchanged;
					
					if (___loopItem.ParentContext != null)
					{
						___originalState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalDepartment = 
						___NominalDepartmentList.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___originalState;
					}
				}
			}
			return ___result;
		}
	
		/// <summary>
		/// Include referenced <see cref="NominalDepartment"/>.
		/// </summary>
		/// <returns>Query enumerable with related <see cref="NominalDepartment"/> loaded.</returns>
		public static System.Collections.Generic.List<POPModelOrderLine> IncludeNominalDepartment(this System.Collections.Generic.ICollection<POPModelOrderLine> ___query)
		{
			// ToList copies the collection into a new list holding the same line instances, so the
			// attached departments are visible through the source collection as well. The source's
			// membership is not changed.
			var ___result = ___query.ToList();

			var ___NominalDepartmentCodes	= ___result.Select(i => i.NominalDepartmentCode).Distinct();
			
			List<NominalDepartment> ___NominalDepartmentList = null;
			
			if (___result.Count	> 0)
			{
				// The lines may be in memory, but the first one must still carry a CompanyDatabase
				// context for the lookup to run.
				CompanyDatabase ___companyDatabase = ___result[0].ParentContext as CompanyDatabase;
				
				if (___companyDatabase.PurchaseToNominalCompany == null)
				{
					throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
				
				___NominalDepartmentList = ___companyDatabase.PurchaseToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				
				foreach (var ___loopItem in ___result)
				{
					var ___originalState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___originalState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalDepartment = 
						___NominalDepartmentList.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);
						
						
					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___originalState;
					}
				}
			}
			return ___result;
		}
	
		/// <summary>
		/// Include referenced <see cref="NominalDepartment"/>.
		/// </summary>
		/// <param name="___subQuery">Query enumerable with code paramter that includes all required (Included) entities. Ensure Include is added with the initializer as the filtering is applied to this query.</param>
		/// <returns>Query enumerable with related <see cref="NominalDepartment"/> loaded.</returns>
		public static System.Collections.Generic.List<POPModelOrderLine> IncludeNominalDepartment(this System.Collections.Generic.ICollection<POPModelOrderLine> ___query, System.Linq.IQueryable<NominalDepartment> ___subQuery)
		{
			// The in-memory lines are matched against the caller's department query. No context is
			// needed here except to save and restore each line's state.
			var ___result = ___query.ToList();

			var ___NominalDepartmentCodes	= ___result.Select(i => i.NominalDepartmentCode).Distinct();
			
			List<NominalDepartment> ___NominalDepartmentList = null;
			
			if (___result.Count	> 0)
			{
				___NominalDepartmentList = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				
				foreach (var ___loopItem in ___result)
				{
					var ___originalState = EntityState.Unchanged;
					
					if (___loopItem.ParentContext != null)
					{
						___originalState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalDepartment = 
						___NominalDepartmentList.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___originalState;
					}
				}
			}
			return ___result;
		}

		/// <summary>
		/// Include referenced <see cref="NominalDepartment"/>.
		/// </summary>
		/// <param name="___subQuery">Query enumerable with code paramter that includes all required (Included) entities. Ensure Include is added with the initializer as the filtering is applied to this query.</param>
		/// <returns>Query enumerable with related <see cref="NominalDepartment"/> loaded.</returns>
		public static System.Collections.Generic.List<POPModelOrderLine> IncludeNominalDepartment(this System.Collections.Generic.ICollection<POPModelOrderLine> ___query, System.Data.Entity.DbSet<NominalDepartment> ___subQuery)
		{
			// Same as the overload above, with an unfiltered department set.
			var ___result = ___query.ToList();

			var ___NominalDepartmentCodes	= ___result.Select(i => i.NominalDepartmentCode).Distinct();
			
			List<NominalDepartment> ___NominalDepartmentList = null;
			
			if (___result.Count	> 0)
			{
				___NominalDepartmentList = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();
				
				foreach (var ___loopItem in ___result)
				{
					var ___originalState = EntityState.Unchanged;
					
					if (___loopItem.ParentContext != null)
					{
						___originalState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalDepartment = 
						___NominalDepartmentList.FirstOrDefault(p => p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___originalState;
					}
				}
			}
			return ___result;
		}
	
		/// <summary>
		/// Include referenced <see cref="NominalProject"/>.
		/// </summary>
		/// <returns>Query enumerable with related <see cref="NominalProject"/> loaded.</returns>
		public static System.Collections.Generic.List<POPModelOrderLine> IncludeNominalProject(this System.Data.Entity.DbSet<POPModelOrderLine> ___query)
		{
			// The same steps as IncludeNominalDepartment, keyed on NominalProjectCode and reading
			// NominalProjects from the linked nominal company database.
			var ___result = ___query.ToList();

			var ___NominalProjectCodes	= ___result.Select(i => i.NominalProjectCode).Distinct();
			
			List<NominalProject> ___NominalProjectList = null;
			
			if (___result.Count	> 0)
			{
				// Only the first line's context is consulted. It must be a CompanyDatabase with
				// its linked database open.
				CompanyDatabase ___companyDatabase = ___result[0].ParentContext as CompanyDatabase;
				
				if (___companyDatabase.PurchaseToNominalCompany == null)
				{
					throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
				
				// One IN-list query for the distinct project codes. For lines with codes P1, P1
				// and P2, two codes are sent.
				___NominalProjectList = ___companyDatabase.PurchaseToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				
				foreach (var ___loopItem in ___result)
				{
					var ___originalState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						// Read before the project is attached and restored after, so the
						// assignment is not saved as a change to the line.
						___originalState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					// A code with no matching project leaves the property null. Lines sharing a
					// code share one project instance.
					___loopItem.NominalProject = 
						___NominalProjectList.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
						
						
					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___originalState;
					}
				}
			}
			return ___result;
		}
	
		/// <summary>
		/// Include referenced <see cref="NominalProject"/>.
		/// </summary>
		/// <returns>Query enumerable with related <see cref="NominalProject"/> loaded.</returns>
		public static System.Collections.Generic.List<POPModelOrderLine> IncludeNominalProject(this System.Linq.IQueryable<POPModelOrderLine> ___query)
		{
			// Same as the DbSet overload, with the caller's filters applied to the lines.
			var ___result = ___query.ToList();

			var ___NominalProjectCodes	= ___result.Select(i => i.NominalProjectCode).Distinct();
			
			List<NominalProject> ___NominalProjectList = null;
			
			if (___result.Count	> 0)
			{
				CompanyDatabase ___companyDatabase = ___result[0].ParentContext as CompanyDatabase;
				
				if (___companyDatabase.PurchaseToNominalCompany == null)
				{
					throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
				
				___NominalProjectList = ___companyDatabase.PurchaseToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				
				foreach (var ___loopItem in ___result)
				{
					var ___originalState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___originalState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalProject = 
						___NominalProjectList.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
						
						
					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___originalState;
					}
				}
			}
			return ___result;
		}
	
		/// <summary>
		/// Include referenced <see cref="NominalProject"/>.
		/// </summary>
		/// <param name="___subQuery">Query enumerable with code paramter that includes all required (Included) entities. Ensure Include is added with the initializer as the filtering is applied to this query.</param>
		/// <returns>Query enumerable with related <see cref="NominalProject"/> loaded.</returns>
		public static System.Collections.Generic.List<POPModelOrderLine> IncludeNominalProject(this System.Data.Entity.DbSet<POPModelOrderLine> ___query, System.Linq.IQueryable<NominalProject> ___subQuery)
		{
			// Projects come from the caller's query, so the linked database is neither checked nor
			// used. Include calls on that query carry through, because the code filter is added on
			// top of it.
			var ___result = ___query.ToList();

			var ___NominalProjectCodes	= ___result.Select(i => i.NominalProjectCode).Distinct();
			
			List<NominalProject> ___NominalProjectList = null;
			
			if (___result.Count	> 0)
			{
				___NominalProjectList = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				
				foreach (var ___loopItem in ___result)
				{
					var ___originalState = EntityState.Unchanged;
					
					if (___loopItem.ParentContext != null)
					{
						___originalState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalProject = 
						___NominalProjectList.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___originalState;
					}
				}
			}
			return ___result;
		}

		/// <summary>
		/// Include referenced <see cref="NominalProject"/>.
		/// </summary>
		/// <param name="___subQuery">Query enumerable with code paramter that includes all required (Included) entities. Ensure Include is added with the initializer as the filtering is applied to this query.</param>
		/// <returns>Query enumerable with related <see cref="NominalProject"/> loaded.</returns>
		public static System.Collections.Generic.List<POPModelOrderLine> IncludeNominalProject(this System.Data.Entity.DbSet<POPModelOrderLine> ___query, System.Data.Entity.DbSet<NominalProject> ___subQuery)
		{
			// Same as above, with an unfiltered project set.
			var ___result = ___query.ToList();

			var ___NominalProjectCodes	= ___result.Select(i => i.NominalProjectCode).Distinct();
			
			List<NominalProject> ___NominalProjectList = null;
			
			if (___result.Count	> 0)
			{
				___NominalProjectList = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				
				foreach (var ___loopItem in ___result)
				{
					var ___originalState = EntityState.Unchanged;
					
					if (___loopItem.ParentContext != null)
					{
						___originalState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalProject = 
						___NominalProjectList.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___originalState;
					}
				}
			}
			return ___result;
		}

		/// <summary>
		/// Include referenced <see cref="NominalProject"/>.
		/// </summary>
		/// <param name="___subQuery">Query enumerable with code paramter that includes all required (Included) entities. Ensure Include is added with the initializer as the filtering is applied to this query.</param>
		/// <returns>Query enumerable with related <see cref="NominalProject"/> loaded.</returns>
		public static System.Collections.Generic.List<POPModelOrderLine> IncludeNominalProject(this System.Linq.IQueryable<POPModelOrderLine> ___query, System.Linq.IQueryable<NominalProject> ___subQuery)
		{
			// Two caller-supplied queries, read in order: lines first, then projects for the codes
			// found.
			var ___result = ___query.ToList();

			var ___NominalProjectCodes	= ___result.Select(i => i.NominalProjectCode).Distinct();
			
			List<NominalProject> ___NominalProjectList = null;
			
			if (___result.Count	> 0)
			{
				___NominalProjectList = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				
				foreach (var ___loopItem in ___result)
				{
					var ___originalState = EntityState.Unchanged;
					
					if (___loopItem.ParentContext != null)
					{
						___originalState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalProject = 
						___NominalProjectList.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___originalState;
					}
				}
			}
			return ___result;
		}

		/// <summary>
		/// Include referenced <see cref="NominalProject"/>.
		/// </summary>
		/// <param name="___subQuery">Query enumerable with code paramter that includes all required (Included) entities. Ensure Include is added with the initializer as the filtering is applied to this query.</param>
		/// <returns>Query enumerable with related <see cref="NominalProject"/> loaded.</returns>
		public static System.Collections.Generic.List<POPModelOrderLine> IncludeNominalProject(this System.Linq.IQueryable<POPModelOrderLine> ___query, System.Data.Entity.DbSet<NominalProject> ___subQuery)
		{
			// Filtered lines matched against the whole project set, narrowed only by the codes
			// found.
			var ___result = ___query.ToList();

			var ___NominalProjectCodes	= ___result.Select(i => i.NominalProjectCode).Distinct();
			
			List<NominalProject> ___NominalProjectList = null;
			
			if (___result.Count	> 0)
			{
				___NominalProjectList = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				
				foreach (var ___loopItem in ___result)
				{
					var ___originalState = EntityState.Unchanged;
					
					if (___loopItem.ParentContext != null)
					{
						___originalState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalProject = 
						___NominalProjectList.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___originalState;
					}
				}
			}
			return ___result;
		}
	
		/// <summary>
		/// Include referenced <see cref="NominalProject"/>.
		/// </summary>
		/// <returns>Query enumerable with related <see cref="NominalProject"/> loaded.</returns>
		public static System.Collections.Generic.List<POPModelOrderLine> IncludeNominalProject(this System.Collections.Generic.ICollection<POPModelOrderLine> ___query)
		{
			// The collection is copied into a new list of the same instances. The first line must
			// still have a CompanyDatabase context with its linked database open.
			var ___result = ___query.ToList();

			var ___NominalProjectCodes	= ___result.Select(i => i.NominalProjectCode).Distinct();
			
			List<NominalProject> ___NominalProjectList = null;
			
			if (___result.Count	> 0)
			{
				CompanyDatabase ___companyDatabase = ___result[0].ParentContext as CompanyDatabase;
				
				if (___companyDatabase.PurchaseToNominalCompany == null)
				{
					throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
				
				___NominalProjectList = ___companyDatabase.PurchaseToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				
				foreach (var ___loopItem in ___result)
				{
					var ___originalState = EntityState.Unchanged;

					if (___loopItem.ParentContext != null)
					{
						___originalState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalProject = 
						___NominalProjectList.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);
						
						
					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___originalState;
					}
				}
			}
			return ___result;
		}
	
		/// <summary>
		/// Include referenced <see cref="NominalProject"/>.
		/// </summary>
		/// <param name="___subQuery">Query enumerable with code paramter that includes all required (Included) entities. Ensure Include is added with the initializer as the filtering is applied to this query.</param>
		/// <returns>Query enumerable with related <see cref="NominalProject"/> loaded.</returns>
		public static System.Collections.Generic.List<POPModelOrderLine> IncludeNominalProject(this System.Collections.Generic.ICollection<POPModelOrderLine> ___query, System.Linq.IQueryable<NominalProject> ___subQuery)
		{
			// In-memory lines matched against the caller's project query. No linked database is
			// involved.
			var ___result = ___query.ToList();

			var ___NominalProjectCodes	= ___result.Select(i => i.NominalProjectCode).Distinct();
			
			List<NominalProject> ___NominalProjectList = null;
			
			if (___result.Count	> 0)
			{
				___NominalProjectList = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				
				foreach (var ___loopItem in ___result)
				{
					var ___originalState = EntityState.Unchanged;
					
					if (___loopItem.ParentContext != null)
					{
						___originalState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalProject = 
						___NominalProjectList.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___originalState;
					}
				}
			}
			return ___result;
		}

		/// <summary>
		/// Include referenced <see cref="NominalProject"/>.
		/// </summary>
		/// <param name="___subQuery">Query enumerable with code paramter that includes all required (Included) entities. Ensure Include is added with the initializer as the filtering is applied to this query.</param>
		/// <returns>Query enumerable with related <see cref="NominalProject"/> loaded.</returns>
		public static System.Collections.Generic.List<POPModelOrderLine> IncludeNominalProject(this System.Collections.Generic.ICollection<POPModelOrderLine> ___query, System.Data.Entity.DbSet<NominalProject> ___subQuery)
		{
			// Same as above, with an unfiltered project set.
			var ___result = ___query.ToList();

			var ___NominalProjectCodes	= ___result.Select(i => i.NominalProjectCode).Distinct();
			
			List<NominalProject> ___NominalProjectList = null;
			
			if (___result.Count	> 0)
			{
				___NominalProjectList = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();
				
				foreach (var ___loopItem in ___result)
				{
					var ___originalState = EntityState.Unchanged;
					
					if (___loopItem.ParentContext != null)
					{
						___originalState = ___loopItem.ParentContext.Entry(___loopItem).State;
					}

					___loopItem.NominalProject = 
						___NominalProjectList.FirstOrDefault(p => p.NominalProjectCode == ___loopItem.NominalProjectCode);

					if (___loopItem.ParentContext != null)
					{
						___loopItem.ParentContext.Entry(___loopItem).State = ___originalState;
					}
				}
			}
			return ___result;
		}
	
	}
}
#endregion
