/*
 * Extension methods attach the related NominalDepartment or NominalProject to each SOPTransaction
 * in a batch. Each overload first turns its source into a List and gathers the distinct codes from
 * it. It then fetches all matching related rows in one query and walks the list, setting the
 * navigation property by matching code. The lookup source is either a caller-supplied set or, when
 * none is given, the SalesToNominalCompany database reached through the first row's ParentContext,
 * which must already be open. Around each assignment the row's tracked entity state is read and
 * written back, so loading the relation leaves change tracking where it was.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Every overload returns a materialised List rather than a query, so anything chained after it
    /// runs in memory, not in the database.
    /// </summary>
    public static class SOPTransactionExtensionMethods
    {
		/// <summary>
		/// Runs the whole set as a query, so every SOPTransaction row is read before any department
		/// lookup. The rows returned are the same entity objects the query produced, each with
		/// NominalDepartment set to its match, or to null where no department has that code.
		/// </summary>
		public static List<SOPTransaction> IncludeNominalDepartment(this DbSet<SOPTransaction> ___query)
		{
		    var list = ___query.ToList();

		    // Distinct is deferred and is evaluated only when the lookup query below uses it; for
		    // rows coded A, B, A it yields A and B, one lookup value per department.
		    var ___NominalDepartmentCodes = list.Select(i => i.NominalDepartmentCode).Distinct();

		    // Stays null when the list is empty; the loop that reads it is skipped in that case.
		    List<NominalDepartment> ___NominalDepartmentCollection = null;

            // An empty source returns an empty list without a lookup query or any context access,
            // so the open-database check is not reached.
            if (list.Count > 0)
            {
                // Only the first row's ParentContext is consulted for the whole list. It must be a
                // CompanyDatabase, because the cast throws otherwise, and its
                // SalesToNominalCompany must have been opened beforehand.
                if (((CompanyDatabase)list[0].ParentContext).SalesToNominalCompany == null)
                {
                    throw (new Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database."));
                }

                // One query fetches every department whose code is among the distinct codes,
                // instead of one query per row; the results are held in memory for the matching
                // loop.
                ___NominalDepartmentCollection = ((CompanyDatabase)list[0].ParentContext).SalesToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

		        // Get all change data in the list and back it up
		        foreach (var ___loopItem in list)
		        {
		            // Default used only when the row has no ParentContext, and in that case it is
		            // never written back.
		            EntityState ___state = EntityState.Unchanged;

		            if (___loopItem.ParentContext != null)
		            {
		                // Records the state before the navigation property is touched, e.g.
		                // Unchanged for a freshly read row or Modified for one the caller has
		                // already edited.
		                ___state = ___loopItem.ParentContext.Entry(___loopItem).State;
		            }

		            // Assign values
		            ___loopItem.NominalDepartment = ___NominalDepartmentCollection.FirstOrDefault(p => (p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode));

		            // Revert back to the chanced data
		            if (___loopItem.ParentContext != null)
		            {
		                // Writing the saved state back means a row that was Unchanged before the
		                // assignment is Unchanged after it, so a later save does not treat the
		                // lookup as an edit to the transaction.
		                ___loopItem.ParentContext.Entry(___loopItem).State = ___state;
		            }

		        }
            }

		    // The list is returned even when empty; it holds the same objects that were
		    // materialised above.
		    return list;
		}
		/// <summary>
		/// Same steps as the DbSet overload, but the caller's query runs first, so only the rows it
		/// selects are read and given departments. A DbSet argument binds to the DbSet overload
		/// instead, as the closer match.
		/// </summary>
		public static List<SOPTransaction> IncludeNominalDepartment(this IQueryable<SOPTransaction> ___query)
		{
		    // Executes the caller's query with any Where or OrderBy already applied; the list
		    // keeps that order.
		    var list = ___query.ToList();

		    // Codes from duplicate rows collapse here, so ten transactions sharing one department
		    // cause a single lookup value.
		    var ___NominalDepartmentCodes = list.Select(i => i.NominalDepartmentCode).Distinct();

		    List<NominalDepartment> ___NominalDepartmentCollection = null;

            if (list.Count > 0)
            {
                // The check reads only list[0]; rows tracked by other contexts in the same list
                // still get departments from the first row's company database.
                if (((CompanyDatabase)list[0].ParentContext).SalesToNominalCompany == null)
                {
                    throw (new Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database."));
                }

                // If two departments share a code, both come back here and the loop below takes
                // the first one FirstOrDefault finds.
                ___NominalDepartmentCollection = ((CompanyDatabase)list[0].ParentContext).SalesToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

		        // Get all change data in the list and back it up
		        foreach (var ___loopItem in list)
		        {
		            EntityState ___state = EntityState.Unchanged;

		            if (___loopItem.ParentContext != null)
		            {
		                // Each row is checked against its own ParentContext, which need not be the
		                // one used for the lookup.
		                ___state = ___loopItem.ParentContext.Entry(___loopItem).State;
		            }

		            // Assign values
		            ___loopItem.NominalDepartment = ___NominalDepartmentCollection.FirstOrDefault(p => (p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode));

		            // Revert back to the chanced data
		            if (___loopItem.ParentContext != null)
		            {
		                // A row whose code matched nothing has been given null, and its state is
		                // restored just the same.
		                ___loopItem.ParentContext.Entry(___loopItem).State = ___state;
		            }

		        }
            }

		    return list;
		}
		/// <summary>
		/// Takes departments from a caller-supplied query instead of the company database, so no
		/// open-database check is made and ParentContext is not needed for the lookup. Any filter
		/// on the sub-query narrows which rows can match, and unmatched transactions get null.
		/// </summary>
		public static List<SOPTransaction> IncludeNominalDepartment(this DbSet<SOPTransaction> ___query, IQueryable<NominalDepartment> ___subQuery)
		{
		    var list = ___query.ToList();

		    var ___NominalDepartmentCodes = list.Select(i => i.NominalDepartmentCode).Distinct();

		    List<NominalDepartment> ___NominalDepartmentCollection = null;

            if (list.Count > 0)
            {
		        // The code filter is added on top of the caller's sub-query, so both conditions
		        // apply in one query; for codes A and B and a sub-query already limited to A, only
		        // A comes back and rows coded B get null.
		        ___NominalDepartmentCollection = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

		        // Get all change data in the list and back it up
		        foreach (var ___loopItem in list)
		        {
		            EntityState ___state = EntityState.Unchanged;

		            if (___loopItem.ParentContext != null)
		            {
		                // Captured so the assignment below can be undone in terms of tracking
		                // state.
		                ___state = ___loopItem.ParentContext.Entry(___loopItem).State;
		            }

		            // Assign values
		            ___loopItem.NominalDepartment = ___NominalDepartmentCollection.FirstOrDefault(p => (p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode));

		            // Revert back to the chanced data
		            if (___loopItem.ParentContext != null)
		            {
		                // Restoring here keeps the department assignment from registering as a
		                // change to the transaction.
		                ___loopItem.ParentContext.Entry(___loopItem).State = ___state;
		            }

		        }
            }

		    return list;
		}
		/// <summary>
		/// A DbSet passed as the lookup source binds here; the whole department table is the source
		/// and only the code filter narrows it.
		/// </summary>
		public static List<SOPTransaction> IncludeNominalDepartment(this DbSet<SOPTransaction> ___query, DbSet<NominalDepartment> ___subQuery)
		{
		    var list = ___query.ToList();

		    var ___NominalDepartmentCodes = list.Select(i => i.NominalDepartmentCode).Distinct();

		    List<NominalDepartment> ___NominalDepartmentCollection = null;

            if (list.Count > 0)
            {
		        // The sub-query comes from the caller, so it may belong to a different context
		        // than the transactions.
		        ___NominalDepartmentCollection = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

		        // Get all change data in the list and back it up
		        foreach (var ___loopItem in list)
		        {
		            EntityState ___state = EntityState.Unchanged;

		            if (___loopItem.ParentContext != null)
		            {
		                // Rows without a ParentContext skip both the read and the restore of
		                // state.
		                ___state = ___loopItem.ParentContext.Entry(___loopItem).State;
		            }

		            // Assign values
		            ___loopItem.NominalDepartment = ___NominalDepartmentCollection.FirstOrDefault(p => (p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode));

		            // Revert back to the chanced data
		            if (___loopItem.ParentContext != null)
		            {
		                ___loopItem.ParentContext.Entry(___loopItem).State = ___state;
		            }

		        }
            }

		    // An empty source returns an empty list without running the department query.
		    return list;
		}
		/// <summary>
		/// Both sides can be filtered queries: the outer one decides which transactions are read,
		/// the inner one which departments are eligible to match.
		/// </summary>
		public static List<SOPTransaction> IncludeNominalDepartment(this IQueryable<SOPTransaction> ___query, IQueryable<NominalDepartment> ___subQuery)
		{
		    var list = ___query.ToList();
		    // Computed from the materialised rows, so the lookup covers exactly the transactions
		    // just read.
		    var ___NominalDepartmentCodes = list.Select(i => i.NominalDepartmentCode).Distinct();

		    List<NominalDepartment> ___NominalDepartmentCollection = null;

            if (list.Count > 0)
            {
		        // Runs once, after the transactions are in memory, because the code set depends on
		        // them.
		        ___NominalDepartmentCollection = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

		        // Get all change data in the list and back it up
		        foreach (var ___loopItem in list)
		        {
		            EntityState ___state = EntityState.Unchanged;

		            if (___loopItem.ParentContext != null)
		            {
		                // Reading the state before the assignment is what allows it to be put back
		                // unchanged afterwards.
		                ___state = ___loopItem.ParentContext.Entry(___loopItem).State;
		            }

		            // Assign values
		            ___loopItem.NominalDepartment = ___NominalDepartmentCollection.FirstOrDefault(p => (p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode));

		            // Revert back to the chanced data
		            if (___loopItem.ParentContext != null)
		            {
		                ___loopItem.ParentContext.Entry(___loopItem).State = ___state;
		            }

		        }
            }

		    return list;
		}
		/// <summary>
		/// Filtered transactions with the full department table as the source; no database-open
		/// check is made.
		/// </summary>
		public static List<SOPTransaction> IncludeNominalDepartment(this IQueryable<SOPTransaction> ___query, DbSet<NominalDepartment> ___subQuery)
		{
		    var list = ___query.ToList();

		    var ___NominalDepartmentCodes = list.Select(i => i.NominalDepartmentCode).Distinct();

		    List<NominalDepartment> ___NominalDepartmentCollection = null;

            if (list.Count > 0)
            {
		        // Only departments whose code appears in the transactions are loaded, not the
		        // whole table.
		        ___NominalDepartmentCollection = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

		        // Get all change data in the list and back it up
		        foreach (var ___loopItem in list)
		        {
		            EntityState ___state = EntityState.Unchanged;

		            if (___loopItem.ParentContext != null)
		            {
		                ___state = ___loopItem.ParentContext.Entry(___loopItem).State;
		            }

		            // Assign values
		            ___loopItem.NominalDepartment = ___NominalDepartmentCollection.FirstOrDefault(p => (p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode));

		            // Revert back to the chanced data
		            if (___loopItem.ParentContext != null)
		            {
		                // Restores the state per row, so rows that were Added or Modified keep
		                // that state after the lookup.
		                ___loopItem.ParentContext.Entry(___loopItem).State = ___state;
		            }

		        }
            }

		    return list;
		}
		/// <summary>
		/// Works on rows already in memory, such as a loaded child collection; ToList copies the
		/// references into a new list, so no transaction query runs, and the caller's items
		/// themselves gain NominalDepartment.
		/// </summary>
		public static List<SOPTransaction> IncludeNominalDepartment(this ICollection<SOPTransaction> ___query)
		{
		    var list = ___query.ToList();

		    var ___NominalDepartmentCodes = list.Select(i => i.NominalDepartmentCode).Distinct();

		    List<NominalDepartment> ___NominalDepartmentCollection = null;

            if (list.Count > 0)
            {
                // The first row decides the company database for the whole collection, so it must
                // have a ParentContext that is a CompanyDatabase with SalesToNominalCompany open.
                if (((CompanyDatabase)list[0].ParentContext).SalesToNominalCompany == null)
                {
                    throw (new Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database."));
                }

                // Collections loaded from several contexts still use only the first row's database
                // for this lookup.
                ___NominalDepartmentCollection = ((CompanyDatabase)list[0].ParentContext).SalesToNominalCompany.NominalDepartments.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

		        // Get all change data in the list and back it up
		        foreach (var ___loopItem in list)
		        {
		            EntityState ___state = EntityState.Unchanged;

		            if (___loopItem.ParentContext != null)
		            {
		                // Each row is checked against its own ParentContext, so rows tracked by
		                // different contexts are each restored correctly.
		                ___state = ___loopItem.ParentContext.Entry(___loopItem).State;
		            }

		            // Assign values
		            ___loopItem.NominalDepartment = ___NominalDepartmentCollection.FirstOrDefault(p => (p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode));

		            // Revert back to the chanced data
		            if (___loopItem.ParentContext != null)
		            {
		                ___loopItem.ParentContext.Entry(___loopItem).State = ___state;
		            }

		        }
            }

		    // The new list is returned; adding or removing items in it does not change the
		    // caller's collection.
		    return list;
		}
		/// <summary>
		/// In-memory transactions with departments from a caller-supplied query; no ParentContext
		/// is needed for the lookup.
		/// </summary>
		public static List<SOPTransaction> IncludeNominalDepartment(this ICollection<SOPTransaction> ___query, IQueryable<NominalDepartment> ___subQuery)
		{
		    var list = ___query.ToList();

		    var ___NominalDepartmentCodes = list.Select(i => i.NominalDepartmentCode).Distinct();

		    List<NominalDepartment> ___NominalDepartmentCollection = null;

            if (list.Count > 0)
            {
		        // Only this query touches the database; the transactions came from memory.
		        ___NominalDepartmentCollection = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

		        // Get all change data in the list and back it up
		        foreach (var ___loopItem in list)
		        {
		            EntityState ___state = EntityState.Unchanged;

		            if (___loopItem.ParentContext != null)
		            {
		                // Rows detached from any context keep the default, which is then left
		                // unused.
		                ___state = ___loopItem.ParentContext.Entry(___loopItem).State;
		            }

		            // Assign values
		            ___loopItem.NominalDepartment = ___NominalDepartmentCollection.FirstOrDefault(p => (p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode));

		            // Revert back to the chanced data
		            if (___loopItem.ParentContext != null)
		            {
		                ___loopItem.ParentContext.Entry(___loopItem).State = ___state;
		            }

		        }
            }

		    // Returned rows are the caller's own objects, now carrying the matched department or
		    // null.
		    return list;
		}
		/// <summary>
		/// In-memory transactions with the full department table as the lookup source.
		/// </summary>
		public static List<SOPTransaction> IncludeNominalDepartment(this ICollection<SOPTransaction> ___query, DbSet<NominalDepartment> ___subQuery)
		{
		    var list = ___query.ToList();

		    var ___NominalDepartmentCodes = list.Select(i => i.NominalDepartmentCode).Distinct();

		    List<NominalDepartment> ___NominalDepartmentCollection = null;

            if (list.Count > 0)
            {
		        // With no transactions this line is skipped and no department query is made.
		        ___NominalDepartmentCollection = ___subQuery.Where(i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList();

		        // Get all change data in the list and back it up
		        foreach (var ___loopItem in list)
		        {
		            EntityState ___state = EntityState.Unchanged;

		            if (___loopItem.ParentContext != null)
		            {
		                ___state = ___loopItem.ParentContext.Entry(___loopItem).State;
		            }

		            // Assign values
		            ___loopItem.NominalDepartment = ___NominalDepartmentCollection.FirstOrDefault(p => (p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode));

		            // Revert back to the chanced data
		            if (___loopItem.ParentContext != null)
		            {
		                // Puts back the tracked state read before the assignment.
		                ___loopItem.ParentContext.Entry(___loopItem).State = ___state;
		            }

		        }
            }

		    return list;
		}
		/// <summary>
		/// Project counterpart of the department overloads: the same steps, keyed on
		/// NominalProjectCode and filling NominalProject from
		/// SalesToNominalCompany.NominalProjects. Reads every transaction in the set.
		/// </summary>
		public static List<SOPTransaction> IncludeNominalProject(this DbSet<SOPTransaction> ___query)
		{
		    var list = ___query.ToList();

		    // Distinct codes, so many transactions on one project give a single lookup value.
		    var ___NominalProjectCodes = list.Select(i => i.NominalProjectCode).Distinct();

		    List<NominalProject> ___NominalProjectCollection = null;

            if (list.Count > 0)
            {
                // Only list[0] is checked, and its ParentContext must be a CompanyDatabase or the
                // cast throws.
                if (((CompanyDatabase)list[0].ParentContext).SalesToNominalCompany == null)
                {
                    throw (new Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database."));
                }

                // Fetches in one query every project whose code appears in the list.
                ___NominalProjectCollection = ((CompanyDatabase)list[0].ParentContext).SalesToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

		        // Get all change data in the list and back it up
		        foreach (var ___loopItem in list)
		        {
		            EntityState ___state = EntityState.Unchanged;

		            if (___loopItem.ParentContext != null)
		            {
		                // State is read before the project is attached so it can be restored.
		                ___state = ___loopItem.ParentContext.Entry(___loopItem).State;
		            }

		            // Assign values
		            ___loopItem.NominalProject = ___NominalProjectCollection.FirstOrDefault(p => (p.NominalProjectCode == ___loopItem.NominalProjectCode));

		            // Revert back to the chanced data
		            if (___loopItem.ParentContext != null)
		            {
		                // Keeps the project assignment from showing up as an edit to the
		                // transaction.
		                ___loopItem.ParentContext.Entry(___loopItem).State = ___state;
		            }

		        }
            }

		    return list;
		}
		/// <summary>
		/// Runs the caller's filtered transaction query, then loads projects from the first row's
		/// company database.
		/// </summary>
		public static List<SOPTransaction> IncludeNominalProject(this IQueryable<SOPTransaction> ___query)
		{
		    var list = ___query.ToList();

		    var ___NominalProjectCodes = list.Select(i => i.NominalProjectCode).Distinct();

		    List<NominalProject> ___NominalProjectCollection = null;

            if (list.Count > 0)
            {
                if (((CompanyDatabase)list[0].ParentContext).SalesToNominalCompany == null)
                {
                    throw (new Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database."));
                }

                // Projects are loaded for the distinct codes only, not the whole table.
                ___NominalProjectCollection = ((CompanyDatabase)list[0].ParentContext).SalesToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

		        // Get all change data in the list and back it up
		        foreach (var ___loopItem in list)
		        {
		            EntityState ___state = EntityState.Unchanged;

		            if (___loopItem.ParentContext != null)
		            {
		                ___state = ___loopItem.ParentContext.Entry(___loopItem).State;
		            }

		            // Assign values
		            ___loopItem.NominalProject = ___NominalProjectCollection.FirstOrDefault(p => (p.NominalProjectCode == ___loopItem.NominalProjectCode));

		            // Revert back to the chanced data
		            if (___loopItem.ParentContext != null)
		            {
		                // Rows that match no project get null and keep their original state.
		                ___loopItem.ParentContext.Entry(___loopItem).State = ___state;
		            }

		        }
            }

		    return list;
		}
		/// <summary>
		/// Projects come from the caller's query, so no open-database check is made.
		/// </summary>
		public static List<SOPTransaction> IncludeNominalProject(this DbSet<SOPTransaction> ___query, IQueryable<NominalProject> ___subQuery)
		{
		    var list = ___query.ToList();

		    var ___NominalProjectCodes = list.Select(i => i.NominalProjectCode).Distinct();

		    List<NominalProject> ___NominalProjectCollection = null;

            if (list.Count > 0)
            {
		        // The code filter combines with any filter already on the sub-query; codes it
		        // excludes leave those transactions with null.
		        ___NominalProjectCollection = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

		        // Get all change data in the list and back it up
		        foreach (var ___loopItem in list)
		        {
		            EntityState ___state = EntityState.Unchanged;

		            if (___loopItem.ParentContext != null)
		            {
		                ___state = ___loopItem.ParentContext.Entry(___loopItem).State;
		            }

		            // Assign values
		            ___loopItem.NominalProject = ___NominalProjectCollection.FirstOrDefault(p => (p.NominalProjectCode == ___loopItem.NominalProjectCode));

		            // Revert back to the chanced data
		            if (___loopItem.ParentContext != null)
		            {
		                // Restores each row's state after NominalProject is set.
		                ___loopItem.ParentContext.Entry(___loopItem).State = ___state;
		            }

		        }
            }

		    return list;
		}
		/// <summary>
		/// Full project table as the lookup source for every transaction in the set.
		/// </summary>
		public static List<SOPTransaction> IncludeNominalProject(this DbSet<SOPTransaction> ___query, DbSet<NominalProject> ___subQuery)
		{
		    var list = ___query.ToList();

		    var ___NominalProjectCodes = list.Select(i => i.NominalProjectCode).Distinct();

		    List<NominalProject> ___NominalProjectCollection = null;

            if (list.Count > 0)
            {
		        // Skipped for an empty list, so no project query runs.
		        ___NominalProjectCollection = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

		        // Get all change data in the list and back it up
		        foreach (var ___loopItem in list)
		        {
		            EntityState ___state = EntityState.Unchanged;

		            if (___loopItem.ParentContext != null)
		            {
		                ___state = ___loopItem.ParentContext.Entry(___loopItem).State;
		            }

		            // Assign values
		            ___loopItem.NominalProject = ___NominalProjectCollection.FirstOrDefault(p => (p.NominalProjectCode == ___loopItem.NominalProjectCode));

		            // Revert back to the chanced data
		            if (___loopItem.ParentContext != null)
		            {
		                ___loopItem.ParentContext.Entry(___loopItem).State = ___state;
		            }

		        }
            }

		    return list;
		}
		/// <summary>
		/// Filtered transactions and a filtered project query, each narrowing its own side.
		/// </summary>
		public static List<SOPTransaction> IncludeNominalProject(this IQueryable<SOPTransaction> ___query, IQueryable<NominalProject> ___subQuery)
		{
		    var list = ___query.ToList();
		    // Evaluated only when the project query below uses it.
		    var ___NominalProjectCodes = list.Select(i => i.NominalProjectCode).Distinct();

		    List<NominalProject> ___NominalProjectCollection = null;

            if (list.Count > 0)
            {
		        // One project query for the whole batch after the transactions are in memory.
		        ___NominalProjectCollection = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

		        // Get all change data in the list and back it up
		        foreach (var ___loopItem in list)
		        {
		            EntityState ___state = EntityState.Unchanged;

		            if (___loopItem.ParentContext != null)
		            {
		                ___state = ___loopItem.ParentContext.Entry(___loopItem).State;
		            }

		            // Assign values
		            ___loopItem.NominalProject = ___NominalProjectCollection.FirstOrDefault(p => (p.NominalProjectCode == ___loopItem.NominalProjectCode));

		            // Revert back to the chanced data
		            if (___loopItem.ParentContext != null)
		            {
		                ___loopItem.ParentContext.Entry(___loopItem).State = ___state;
		            }

		        }
            }

		    return list;
		}
		/// <summary>
		/// Filtered transactions with the whole project table as the lookup source.
		/// </summary>
		public static List<SOPTransaction> IncludeNominalProject(this IQueryable<SOPTransaction> ___query, DbSet<NominalProject> ___subQuery)
		{
		    var list = ___query.ToList();

		    var ___NominalProjectCodes = list.Select(i => i.NominalProjectCode).Distinct();

		    List<NominalProject> ___NominalProjectCollection = null;

            if (list.Count > 0)
            {
		        // Where two projects share a code, the loop takes the first one FirstOrDefault
		        // finds.
		        ___NominalProjectCollection = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

		        // Get all change data in the list and back it up
		        foreach (var ___loopItem in list)
		        {
		            EntityState ___state = EntityState.Unchanged;

		            if (___loopItem.ParentContext != null)
		            {
		                ___state = ___loopItem.ParentContext.Entry(___loopItem).State;
		            }

		            // Assign values
		            ___loopItem.NominalProject = ___NominalProjectCollection.FirstOrDefault(p => (p.NominalProjectCode == ___loopItem.NominalProjectCode));

		            // Revert back to the chanced data
		            if (___loopItem.ParentContext != null)
		            {
		                ___loopItem.ParentContext.Entry(___loopItem).State = ___state;
		            }

		        }
            }

		    return list;
		}
		/// <summary>
		/// In-memory transactions whose projects come from the first row's company database.
		/// </summary>
		public static List<SOPTransaction> IncludeNominalProject(this ICollection<SOPTransaction> ___query)
		{
		    var list = ___query.ToList();

		    var ___NominalProjectCodes = list.Select(i => i.NominalProjectCode).Distinct();

		    List<NominalProject> ___NominalProjectCollection = null;

            if (list.Count > 0)
            {
                // The collection's first item must carry a CompanyDatabase context with
                // SalesToNominalCompany open.
                if (((CompanyDatabase)list[0].ParentContext).SalesToNominalCompany == null)
                {
                    throw (new Exception("SalesToNominalCompany database has not been opened. This must be opened before querying data from this database."));
                }

                // Only this query touches the database; the transactions were already loaded.
                ___NominalProjectCollection = ((CompanyDatabase)list[0].ParentContext).SalesToNominalCompany.NominalProjects.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

		        // Get all change data in the list and back it up
		        foreach (var ___loopItem in list)
		        {
		            EntityState ___state = EntityState.Unchanged;

		            if (___loopItem.ParentContext != null)
		            {
		                ___state = ___loopItem.ParentContext.Entry(___loopItem).State;
		            }

		            // Assign values
		            ___loopItem.NominalProject = ___NominalProjectCollection.FirstOrDefault(p => (p.NominalProjectCode == ___loopItem.NominalProjectCode));

		            // Revert back to the chanced data
		            if (___loopItem.ParentContext != null)
		            {
		                ___loopItem.ParentContext.Entry(___loopItem).State = ___state;
		            }

		        }
            }

		    return list;
		}
		/// <summary>
		/// In-memory transactions with projects from a caller-supplied query.
		/// </summary>
		public static List<SOPTransaction> IncludeNominalProject(this ICollection<SOPTransaction> ___query, IQueryable<NominalProject> ___subQuery)
		{
		    var list = ___query.ToList();

		    var ___NominalProjectCodes = list.Select(i => i.NominalProjectCode).Distinct();

		    List<NominalProject> ___NominalProjectCollection = null;

            if (list.Count > 0)
            {
		        // The sub-query may belong to any context, since only its results are used for
		        // matching.
		        ___NominalProjectCollection = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

		        // Get all change data in the list and back it up
		        foreach (var ___loopItem in list)
		        {
		            EntityState ___state = EntityState.Unchanged;

		            if (___loopItem.ParentContext != null)
		            {
		                ___state = ___loopItem.ParentContext.Entry(___loopItem).State;
		            }

		            // Assign values
		            ___loopItem.NominalProject = ___NominalProjectCollection.FirstOrDefault(p => (p.NominalProjectCode == ___loopItem.NominalProjectCode));

		            // Revert back to the chanced data
		            if (___loopItem.ParentContext != null)
		            {
		                ___loopItem.ParentContext.Entry(___loopItem).State = ___state;
		            }

		        }
            }

		    return list;
		}
		/// <summary>
		/// In-memory transactions with the full project table as the lookup source.
		/// </summary>
		public static List<SOPTransaction> IncludeNominalProject(this ICollection<SOPTransaction> ___query, DbSet<NominalProject> ___subQuery)
		{
		    var list = ___query.ToList();

		    var ___NominalProjectCodes = list.Select(i => i.NominalProjectCode).Distinct();

		    List<NominalProject> ___NominalProjectCollection = null;

            if (list.Count > 0)
            {
		        // For codes P1, P1, P2 this fetches at most two projects.
		        ___NominalProjectCollection = ___subQuery.Where(i => ___NominalProjectCodes.Contains(i.NominalProjectCode)).ToList();

		        // Get all change data in the list and back it up
		        foreach (var ___loopItem in list)
		        {
		            EntityState ___state = EntityState.Unchanged;

		            if (___loopItem.ParentContext != null)
		            {
		                // Rows with no ParentContext are assigned a project without any state
		                // handling.
		                ___state = ___loopItem.ParentContext.Entry(___loopItem).State;
		            }

		            // Assign values
		            ___loopItem.NominalProject = ___NominalProjectCollection.FirstOrDefault(p => (p.NominalProjectCode == ___loopItem.NominalProjectCode));

		            // Revert back to the chanced data
		            if (___loopItem.ParentContext != null)
		            {
		                // Puts back the state read before the assignment, row by row.
		                ___loopItem.ParentContext.Entry(___loopItem).State = ___state;
		            }

		        }
            }

		    // The returned list is new, but its items are the caller's objects with NominalProject
		    // filled in.
		    return list;
		}
    }
}
