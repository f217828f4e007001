/*
 * Attaches to each payroll department record its nominal cost centre, matched on cost centre code,
 * using a single query for all needed cost centres rather than one per department. Every overload
 * follows the same path: materialise the departments into a list, collect their distinct codes,
 * fetch the cost centres with those codes, then set each department's NominalCostCentre to the
 * first match. Overloads without a cost centre source read from the PayrollToNominalCompany
 * database reached through the first record's ParentContext, which must already be open; the
 * others query the source passed in. Each record's tracking state is captured before the
 * assignment and restored after it.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// Holds only static extension methods, and each returns a fully loaded List, so anything
    /// chained after them runs in memory rather than in the database.
    /// </summary>
    public static class PayrollDepartmentExtensionMethods
    {
        /// <summary>
        /// Loads from a whole DbSet and uses the cost centres of the database opened as
        /// PayrollToNominalCompany. An empty set returns an empty list without touching that
        /// database, so the open check is only reached when at least one department exists.
        /// </summary>
        public static List<PayrollDepartment> IncludeNominalCostCentre(this System.Data.Entity.DbSet<PayrollDepartment> ___query)
        {
            // ToList runs the department query here; every step after this works on the loaded
            // objects.
            List<PayrollDepartment> records = ___query.ToList();

            // Distinct keeps the code list short, e.g. departments coded A, B, A give the codes A
            // and B. The sequence is deferred, so it is enumerated when the cost centre query is
            // built, over the already loaded records.
            IEnumerable<string> __CostCentreCodes = records.Select(i => i.CostCentreCode).Distinct();

            List<NominalCostCentre> subRecords = null;
            // With no records the lookup is skipped and subRecords stays null, which does no harm
            // because the loop below is skipped as well.
            if (records.Count > 0)
            {
                // The cost centres for every record are taken from the database linked to the
                // first record's context.
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)records[0].ParentContext).PayrollToNominalCompany == null)
                {
                    throw new System.Exception("PayrollToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                else
                {
                    // Contains over the code list lets the provider filter in the database, so all
                    // needed cost centres arrive in one round trip.
                    subRecords = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)records[0].ParentContext).PayrollToNominalCompany.NominalCostCentres.Where(i => __CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                }

                foreach (var __loopItem in records)
                {
                    // Unchanged is only a placeholder: the value is written back only when a
                    // context exists, and in that case it is overwritten by the real state first.
                    var __loopItemState = (int)System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        // The state is read before the navigation property changes so it can be
                        // restored exactly, e.g. a record already marked Modified stays Modified
                        // and an Unchanged one stays Unchanged.
                        __loopItemState = (int)__loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    // Linear search per record: with 50 departments and 10 cost centres that is up
                    // to 500 comparisons. A code with no cost centre leaves NominalCostCentre
                    // null, and if two cost centres share a code the first in the loaded list
                    // wins.
                    __loopItem.NominalCostCentre = subRecords.FirstOrDefault(p => p.CostCentreCode == __loopItem.CostCentreCode);

                    if (__loopItem.ParentContext != null)
                    {
                        // Writing the captured state back stops the attached cost centre from
                        // making the record look like a pending change to its context.
                        __loopItem.ParentContext.Entry(__loopItem).State = (System.Data.Entity.EntityState)__loopItemState;
                    }
                }
            }

            // Returns the loaded department objects, each with NominalCostCentre set or null.
            return (records);
        }

        /// <summary>
        /// Same steps as the DbSet form but for a filtered or ordered query; its filters narrow the
        /// departments only, not the cost centres.
        /// </summary>
        public static List<PayrollDepartment> IncludeNominalCostCentre(this System.Linq.IQueryable<PayrollDepartment> ___query)
        {
            List<PayrollDepartment> records = ___query.ToList();

            IEnumerable<string> __CostCentreCodes = records.Select(i => i.CostCentreCode).Distinct();

            List<NominalCostCentre> subRecords = null;
            if (records.Count > 0)
            {
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)records[0].ParentContext).PayrollToNominalCompany == null)
                {
                    throw new System.Exception("PayrollToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                else
                {
                    subRecords = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)records[0].ParentContext).PayrollToNominalCompany.NominalCostCentres.Where(i => __CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                }

                foreach (var __loopItem in records)
                {
                    var __loopItemState = (int)System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __loopItemState = (int)__loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    __loopItem.NominalCostCentre = subRecords.FirstOrDefault(p => p.CostCentreCode == __loopItem.CostCentreCode);

                    if (__loopItem.ParentContext != null)
                    {
                        __loopItem.ParentContext.Entry(__loopItem).State = (System.Data.Entity.EntityState)__loopItemState;
                    }
                }
            }

            return (records);
        }

        /// <summary>
        /// Takes cost centres from the given query instead of PayrollToNominalCompany, so no
        /// open-database check is made and the caller can narrow the candidates beforehand.
        /// </summary>
        public static List<PayrollDepartment> IncludeNominalCostCentre(this System.Data.Entity.DbSet<PayrollDepartment> ___query, IQueryable<NominalCostCentre> ___subQuery)
        {
            List<PayrollDepartment> records = ___query.ToList();

            IEnumerable<string> __CostCentreCodes = records.Select(i => i.CostCentreCode).Distinct();

            List<NominalCostCentre> subRecords = null;
            if (records.Count > 0)
            {
                // The caller's filters are combined with the code filter; a cost centre excluded
                // by them leaves its departments with a null NominalCostCentre.
                subRecords = ___subQuery.Where(i => __CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (var __loopItem in records)
                {
                    var __loopItemState = (int)System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __loopItemState = (int)__loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    __loopItem.NominalCostCentre = subRecords.FirstOrDefault(p => p.CostCentreCode == __loopItem.CostCentreCode);

                    if (__loopItem.ParentContext != null)
                    {
                        __loopItem.ParentContext.Entry(__loopItem).State = (System.Data.Entity.EntityState)__loopItemState;
                    }
                }
            }

            return (records);
        }

        /// <summary>
        /// Same as the query-source form, but with a DbSet source every cost centre row is a
        /// candidate.
        /// </summary>
        public static List<PayrollDepartment> IncludeNominalCostCentre(this System.Data.Entity.DbSet<PayrollDepartment> ___query, DbSet<NominalCostCentre> ___subQuery)
        {
            List<PayrollDepartment> records = ___query.ToList();

            IEnumerable<string> __CostCentreCodes = records.Select(i => i.CostCentreCode).Distinct();

            List<NominalCostCentre> subRecords = null;
            if (records.Count > 0)
            {
                subRecords = ___subQuery.Where(i => __CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (var __loopItem in records)
                {
                    var __loopItemState = (int)System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __loopItemState = (int)__loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    __loopItem.NominalCostCentre = subRecords.FirstOrDefault(p => p.CostCentreCode == __loopItem.CostCentreCode);

                    if (__loopItem.ParentContext != null)
                    {
                        __loopItem.ParentContext.Entry(__loopItem).State = (System.Data.Entity.EntityState)__loopItemState;
                    }
                }
            }

            return (records);
        }

        /// <summary>
        /// Both sides are queries here: the department query runs first, and its result decides
        /// which codes the cost centre query asks for.
        /// </summary>
        public static List<PayrollDepartment> IncludeNominalCostCentre(this System.Linq.IQueryable<PayrollDepartment> ___query, IQueryable<NominalCostCentre> ___subQuery)
        {
            List<PayrollDepartment> records = ___query.ToList();

            IEnumerable<string> __CostCentreCodes = records.Select(i => i.CostCentreCode).Distinct();

            List<NominalCostCentre> subRecords = null;
            if (records.Count > 0)
            {
                subRecords = ___subQuery.Where(i => __CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (var __loopItem in records)
                {
                    var __loopItemState = (int)System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __loopItemState = (int)__loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    __loopItem.NominalCostCentre = subRecords.FirstOrDefault(p => p.CostCentreCode == __loopItem.CostCentreCode);

                    if (__loopItem.ParentContext != null)
                    {
                        __loopItem.ParentContext.Entry(__loopItem).State = (System.Data.Entity.EntityState)__loopItemState;
                    }
                }
            }

            return (records);
        }


        /// <summary>
        /// Filtered departments matched against a whole DbSet of cost centres.
        /// </summary>
        public static List<PayrollDepartment> IncludeNominalCostCentre(this System.Linq.IQueryable<PayrollDepartment> ___query, DbSet<NominalCostCentre> ___subQuery)
        {
            List<PayrollDepartment> records = ___query.ToList();

            IEnumerable<string> __CostCentreCodes = records.Select(i => i.CostCentreCode).Distinct();

            List<NominalCostCentre> subRecords = null;
            if (records.Count > 0)
            {
                subRecords = ___subQuery.Where(i => __CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (var __loopItem in records)
                {
                    var __loopItemState = (int)System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __loopItemState = (int)__loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    __loopItem.NominalCostCentre = subRecords.FirstOrDefault(p => p.CostCentreCode == __loopItem.CostCentreCode);

                    if (__loopItem.ParentContext != null)
                    {
                        __loopItem.ParentContext.Entry(__loopItem).State = (System.Data.Entity.EntityState)__loopItemState;
                    }
                }
            }

            return (records);
        }

        /// <summary>
        /// Works on a collection already in memory, such as a loaded child collection, which is
        /// copied into a new list rather than queried again.
        /// </summary>
        public static List<PayrollDepartment> IncludeNominalCostCentre(this ICollection<PayrollDepartment> ___query)
        {
            // The new list holds the same department objects, so the caller's collection sees the
            // filled NominalCostCentre values, but items added to it later are not covered.
            List<PayrollDepartment> records = ___query.ToList();

            IEnumerable<string> __CostCentreCodes = records.Select(i => i.CostCentreCode).Distinct();

            List<NominalCostCentre> subRecords = null;
            if (records.Count > 0)
            {
                if (((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)records[0].ParentContext).PayrollToNominalCompany == null)
                {
                    throw new System.Exception("PayrollToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }
                else
                {
                    subRecords = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)records[0].ParentContext).PayrollToNominalCompany.NominalCostCentres.Where(i => __CostCentreCodes.Contains(i.CostCentreCode)).ToList();
                }

                foreach (var __loopItem in records)
                {
                    var __loopItemState = (int)System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __loopItemState = (int)__loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    __loopItem.NominalCostCentre = subRecords.FirstOrDefault(p => p.CostCentreCode == __loopItem.CostCentreCode);

                    if (__loopItem.ParentContext != null)
                    {
                        __loopItem.ParentContext.Entry(__loopItem).State = (System.Data.Entity.EntityState)__loopItemState;
                    }
                }
            }

            return (records);
        }

        /// <summary>
        /// In-memory departments matched against caller-supplied cost centres; no open-database
        /// check is made.
        /// </summary>
        public static List<PayrollDepartment> IncludeNominalCostCentre(this ICollection<PayrollDepartment> ___query, IQueryable<NominalCostCentre> ___subQuery)
        {
            List<PayrollDepartment> records = ___query.ToList();

            IEnumerable<string> __CostCentreCodes = records.Select(i => i.CostCentreCode).Distinct();

            List<NominalCostCentre> subRecords = null;
            if (records.Count > 0)
            {
                subRecords = ___subQuery.Where(i => __CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (var __loopItem in records)
                {
                    var __loopItemState = (int)System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __loopItemState = (int)__loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    __loopItem.NominalCostCentre = subRecords.FirstOrDefault(p => p.CostCentreCode == __loopItem.CostCentreCode);

                    if (__loopItem.ParentContext != null)
                    {
                        __loopItem.ParentContext.Entry(__loopItem).State = (System.Data.Entity.EntityState)__loopItemState;
                    }
                }
            }

            return (records);
        }

        /// <summary>
        /// In-memory departments matched against a whole DbSet of cost centres.
        /// </summary>
        public static List<PayrollDepartment> IncludeNominalCostCentre(this ICollection<PayrollDepartment> ___query, DbSet<NominalCostCentre> ___subQuery)
        {
            List<PayrollDepartment> records = ___query.ToList();

            IEnumerable<string> __CostCentreCodes = records.Select(i => i.CostCentreCode).Distinct();

            List<NominalCostCentre> subRecords = null;
            if (records.Count > 0)
            {
                // Still one database query for the cost centres, even though the departments came
                // from memory.
                subRecords = ___subQuery.Where(i => __CostCentreCodes.Contains(i.CostCentreCode)).ToList();

                foreach (var __loopItem in records)
                {
                    var __loopItemState = (int)System.Data.Entity.EntityState.Unchanged;
                    if (__loopItem.ParentContext != null)
                    {
                        __loopItemState = (int)__loopItem.ParentContext.Entry(__loopItem).State;
                    }

                    __loopItem.NominalCostCentre = subRecords.FirstOrDefault(p => p.CostCentreCode == __loopItem.CostCentreCode);

                    if (__loopItem.ParentContext != null)
                    {
                        __loopItem.ParentContext.Entry(__loopItem).State = (System.Data.Entity.EntityState)__loopItemState;
                    }
                }
            }

            return (records);
        }
    }
}
