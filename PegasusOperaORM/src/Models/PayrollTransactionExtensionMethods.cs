/*
 * Attaches nominal departments and projects to payroll transactions, looking them up in the
 * PayrollToNominalCompany database reached through the company context. Each public overload first
 * materializes its source with ToList and passes the list to a private loader. Loaders without a
 * lookup source take one from the first transaction's context, then delegate to the loaders that
 * accept a source. Those run one query for all distinct codes, give each transaction its match,
 * and restore the change-tracking state the transaction had before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.Data.Entity.Validation;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

    // Extension/Helper Methods
    public static class PayrollTransactionExtensionMethods
    {
        /// <summary>
        /// Message for the exception thrown when the first transaction's context has no opened
        /// PayrollToNominalCompany.
        /// </summary>
        private const string PayrollToNominalNotOpened = "PayrollToNominalCompany database has not been opened. This must be opened before querying data from this database.";

        /// <summary>
        /// Calling this on a DbSet materializes every payroll transaction in the table before
        /// departments are looked up.
        /// </summary>
        public static List<PayrollTransaction> IncludeNominalDepartment(this DbSet<PayrollTransaction> ___query)
        {
            return LoadNominalDepartments(___query.ToList());
        }

        public static List<PayrollTransaction> IncludeNominalDepartment(this IQueryable<PayrollTransaction> ___query)
        {
            return LoadNominalDepartments(___query.ToList());
        }

        /// <summary>
        /// The sub-query overloads replace or narrow the source departments come from; the code
        /// filter is added on top of it, so both filters apply when the lookup runs.
        /// </summary>
        public static List<PayrollTransaction> IncludeNominalDepartment(this DbSet<PayrollTransaction> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            return LoadNominalDepartments(___query.ToList(), ___subQuery);
        }

        public static List<PayrollTransaction> IncludeNominalDepartment(this DbSet<PayrollTransaction> ___query, DbSet<NominalDepartment> ___subQuery)
        {
            return LoadNominalDepartments(___query.ToList(), ___subQuery);
        }

        public static List<PayrollTransaction> IncludeNominalDepartment(this IQueryable<PayrollTransaction> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            return LoadNominalDepartments(___query.ToList(), ___subQuery);
        }

        public static List<PayrollTransaction> IncludeNominalDepartment(this IQueryable<PayrollTransaction> ___query, DbSet<NominalDepartment> ___subQuery)
        {
            return LoadNominalDepartments(___query.ToList(), ___subQuery);
        }

        /// <summary>
        /// ToList copies the collection into a new list, and that copy is returned; it holds the
        /// same transaction objects.
        /// </summary>
        public static List<PayrollTransaction> IncludeNominalDepartment(this ICollection<PayrollTransaction> ___query)
        {
            return LoadNominalDepartments(___query.ToList());
        }

        public static List<PayrollTransaction> IncludeNominalDepartment(this ICollection<PayrollTransaction> ___query, IQueryable<NominalDepartment> ___subQuery)
        {
            return LoadNominalDepartments(___query.ToList(), ___subQuery);
        }

        public static List<PayrollTransaction> IncludeNominalDepartment(this ICollection<PayrollTransaction> ___query, DbSet<NominalDepartment> ___subQuery)
        {
            return LoadNominalDepartments(___query.ToList(), ___subQuery);
        }

        /// <summary>
        /// Mirrors the department overloads, but fills NominalProject by NominalProjectCode.
        /// </summary>
        public static List<PayrollTransaction> IncludeNominalProject(this DbSet<PayrollTransaction> ___query)
        {
            return LoadNominalProjects(___query.ToList());
        }

        public static List<PayrollTransaction> IncludeNominalProject(this IQueryable<PayrollTransaction> ___query)
        {
            return LoadNominalProjects(___query.ToList());
        }

        public static List<PayrollTransaction> IncludeNominalProject(this DbSet<PayrollTransaction> ___query, IQueryable<NominalProject> ___subQuery)
        {
            return LoadNominalProjects(___query.ToList(), ___subQuery);
        }

        public static List<PayrollTransaction> IncludeNominalProject(this DbSet<PayrollTransaction> ___query, DbSet<NominalProject> ___subQuery)
        {
            return LoadNominalProjects(___query.ToList(), ___subQuery);
        }

        public static List<PayrollTransaction> IncludeNominalProject(this IQueryable<PayrollTransaction> ___query, IQueryable<NominalProject> ___subQuery)
        {
            return LoadNominalProjects(___query.ToList(), ___subQuery);
        }

        public static List<PayrollTransaction> IncludeNominalProject(this IQueryable<PayrollTransaction> ___query, DbSet<NominalProject> ___subQuery)
        {
            return LoadNominalProjects(___query.ToList(), ___subQuery);
        }

        public static List<PayrollTransaction> IncludeNominalProject(this ICollection<PayrollTransaction> ___query)
        {
            return LoadNominalProjects(___query.ToList());
        }

        public static List<PayrollTransaction> IncludeNominalProject(this ICollection<PayrollTransaction> ___query, IQueryable<NominalProject> ___subQuery)
        {
            return LoadNominalProjects(___query.ToList(), ___subQuery);
        }

        public static List<PayrollTransaction> IncludeNominalProject(this ICollection<PayrollTransaction> ___query, DbSet<NominalProject> ___subQuery)
        {
            return LoadNominalProjects(___query.ToList(), ___subQuery);
        }

        /// <summary>
        /// An empty list is returned as is, without touching any context or database.
        /// </summary>
        private static List<PayrollTransaction> LoadNominalDepartments(List<PayrollTransaction> items)
        {
            if (items.Count > 0)
            {
                // Only the first item's context is consulted; the contexts of the other items are
                // not checked.
                var payrollToNominal = ((CompanyDatabase)items[0].ParentContext).PayrollToNominalCompany;
                // A null PayrollToNominalCompany means that database was not opened, so this
                // throws a plain Exception instead of querying.
                if (payrollToNominal == null)
                {
                    throw new Exception(PayrollToNominalNotOpened);
                }
                return LoadNominalDepartments(items, payrollToNominal.NominalDepartments);
            }
            return items;
        }

        private static List<PayrollTransaction> LoadNominalDepartments(List<PayrollTransaction> items, IQueryable<NominalDepartment> source)
        {
            // codes is deferred and is only evaluated when the Where below runs. Distinct keeps
            // the lookup small: for codes "A", "A", "B", only "A" and "B" are requested.
            IEnumerable<string> codes = items.Select(i => i.NominalDepartmentCode).Distinct();
            // For an empty list, no query runs and codes is never evaluated.
            if (items.Count > 0)
            {
                // A single query fetches every matching department; a transaction whose code has
                // no department gets null below.
                List<NominalDepartment> departments = source.Where(i => codes.Contains(i.NominalDepartmentCode)).ToList();
                foreach (PayrollTransaction item in items)
                {
                    // Unchanged is only a fallback for items without a context, and it is never
                    // written back because the restore also requires a context.
                    EntityState state = EntityState.Unchanged;
                    if (item.ParentContext != null)
                    {
                        // The state is captured before the assignment so that setting the
                        // navigation property does not alter what the context will do with this
                        // transaction on save.
                        state = item.ParentContext.Entry(item).State;
                    }
                    // FirstOrDefault scans the fetched list once per item. Two transactions coded
                    // "A" both receive the same department instance, and an unmatched code yields
                    // null.
                    item.NominalDepartment = departments.FirstOrDefault(p => p.NominalDepartmentCode == item.NominalDepartmentCode);
                    if (item.ParentContext != null)
                    {
                        // Writing back the captured state keeps, for example, an Added transaction
                        // Added and an untouched one Unchanged.
                        item.ParentContext.Entry(item).State = state;
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// Follows the same path as the department loader, but reads NominalProjects from the
        /// PayrollToNominalCompany.
        /// </summary>
        private static List<PayrollTransaction> LoadNominalProjects(List<PayrollTransaction> items)
        {
            if (items.Count > 0)
            {
                var payrollToNominal = ((CompanyDatabase)items[0].ParentContext).PayrollToNominalCompany;
                if (payrollToNominal == null)
                {
                    throw new Exception(PayrollToNominalNotOpened);
                }
                return LoadNominalProjects(items, payrollToNominal.NominalProjects);
            }
            return items;
        }

        /// <summary>
        /// Follows the same steps as the department loader, keyed by NominalProjectCode, including
        /// the state capture and restore around setting NominalProject.
        /// </summary>
        private static List<PayrollTransaction> LoadNominalProjects(List<PayrollTransaction> items, IQueryable<NominalProject> source)
        {
            IEnumerable<string> codes = items.Select(i => i.NominalProjectCode).Distinct();
            if (items.Count > 0)
            {
                List<NominalProject> projects = source.Where(i => codes.Contains(i.NominalProjectCode)).ToList();
                foreach (PayrollTransaction item in items)
                {
                    EntityState state = EntityState.Unchanged;
                    if (item.ParentContext != null)
                    {
                        state = item.ParentContext.Entry(item).State;
                    }
                    // An unmatched project code sets NominalProject to null, replacing any value
                    // assigned earlier.
                    item.NominalProject = projects.FirstOrDefault(p => p.NominalProjectCode == item.NominalProjectCode);
                    if (item.ParentContext != null)
                    {
                        item.ParentContext.Entry(item).State = state;
                    }
                }
            }
            return items;
        }
    }
}
