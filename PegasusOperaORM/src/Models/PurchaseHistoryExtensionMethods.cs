using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Include-style helpers for links that cross two contexts. EF6 cannot join or Include across
    /// contexts, so each method first loads the purchase history records, then fetches the related
    /// nominal records with a separate query. It then sets the navigation property by matching
    /// codes in memory. Every method runs its queries when called and returns a List, not a
    /// deferred query.
    /// </summary>
    public static class PurchaseHistoryExtensionMethods
    {
        #region Include methods
        /// <summary>
        /// Loads every purchase history row in the set. It then fetches the nominal departments
        /// whose codes occur among them from the PurchaseToNominalCompany database of the first
        /// record's context. The distinct codes go to that database as a Contains filter, which EF6
        /// turns into an IN list: records with codes A, A and B ask for two codes. With no rows,
        /// the foreign database is not queried and an empty list is returned.
        /// </summary>
        public static List<PurchaseHistory> IncludeNominalDepartment(this DbSet<PurchaseHistory> _query)
        {
            //We need to fetch the raw data first before manually wiring up the related data
            //This is due to Entity frameworks inability to work with multiple contexts
            List<PurchaseHistory> originalQueryResults = _query.ToList();

            //Fetch all matched items from the sub query into memory
            IEnumerable<string> _NominalDepartmentCodes = (from i in originalQueryResults select i.NominalDepartmentCode).Distinct();

            // Only the first record's ParentContext is inspected, so every record is assumed to
            // share one context, and that context must be a CompanyDatabase or the cast throws.
            // The check is skipped for an empty result, so an unopened nominal database is only
            // reported once there are records to match.
            if (originalQueryResults.Count > 0 && ((CompanyDatabase)originalQueryResults[0].ParentContext).PurchaseToNominalCompany == null)
                throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");

            //Fetch related data from foreign context
            List<NominalDepartment> _foreignQuery = originalQueryResults
                                                .Count > 0 ?
                                                ((CompanyDatabase)originalQueryResults[0].ParentContext).PurchaseToNominalCompany.NominalDepartments.Where(i => _NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList()
                                                : new List<NominalDepartment>();

            //Select matching items in memory and wire them up to the original sucontext by setting the sub query property
            foreach (PurchaseHistory _loopItem in originalQueryResults)
            {
                //Get original state
                EntityState _originalState = _loopItem.ParentContext != null ? _loopItem.ParentContext.Entry(_loopItem).State : EntityState.Unchanged;

                // This assignment must stay between the state read above and the restore below.
                // Outside them, the change tracker could keep the record marked as changed, and a
                // later SaveChanges would write it. FirstOrDefault gives null when no department
                // has the code, and the first match wins if the fetched list holds the code twice.
                // Matching uses C# string equality, which is ordinal and case-sensitive. Each
                // record scans the whole fetched list, so 1,000 records against 50 departments is
                // up to 50,000 comparisons.
                _loopItem.NominalDepartment = _foreignQuery.FirstOrDefault(p => p.NominalDepartmentCode == _loopItem.NominalDepartmentCode);

                //Re-set the state after the change - preventing entity state updates
                if (_loopItem.ParentContext != null) _loopItem.ParentContext.Entry(_loopItem).State = _originalState;
            }

            // A record whose code matched nothing now has NominalDepartment set to null,
            // overwriting any value it held before. The fetched departments belong to the nominal
            // context, not to the record's context.
            return originalQueryResults;
        }
        /// <summary>
        /// The caller's filters, ordering and paging run in the database before the records are
        /// loaded. The rest works as in the DbSet overload above.
        /// </summary>
        public static List<PurchaseHistory> IncludeNominalDepartment(this IQueryable<PurchaseHistory> _query)
        {
            //We need to fetch the raw data first before manually wiring up the related data
            //This is due to Entity frameworks inability to work with multiple contexts
            List<PurchaseHistory> originalQueryResults = _query.ToList();

            //Fetch all matched items from the sub query into memory
            IEnumerable<string> _NominalDepartmentCodes = (from i in originalQueryResults select i.NominalDepartmentCode).Distinct();

            // As above, the first record's context stands for all of them and must be a
            // CompanyDatabase with the nominal database opened.
            if (originalQueryResults.Count > 0 && ((CompanyDatabase)originalQueryResults[0].ParentContext).PurchaseToNominalCompany == null)
                throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");

            //Fetch related data from foreign context
            List<NominalDepartment> _foreignQuery = originalQueryResults
                                                .Count > 0 ?
                                                ((CompanyDatabase)originalQueryResults[0].ParentContext).PurchaseToNominalCompany.NominalDepartments.Where(i => _NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList()
                                                : new List<NominalDepartment>();

            //Select matching items in memory and wire them up to the original sucontext by setting the sub query property
            foreach (PurchaseHistory _loopItem in originalQueryResults)
            {
                //Get original state
                EntityState _originalState = _loopItem.ParentContext != null ? _loopItem.ParentContext.Entry(_loopItem).State : EntityState.Unchanged;

                // Keep this between the state read and the restore. Null means no department in
                // the fetched list has the code.
                _loopItem.NominalDepartment = _foreignQuery.FirstOrDefault(p => p.NominalDepartmentCode == _loopItem.NominalDepartmentCode);

                //Re-set the state after the change - preventing entity state updates
                if (_loopItem.ParentContext != null) _loopItem.ParentContext.Entry(_loopItem).State = _originalState;
            }

            return originalQueryResults;
        }
        /// <summary>
        /// The departments come from the caller's query, not the nominal database, so no
        /// opened-database check is made. Any filter in _subQuery narrows what can match, and
        /// records whose code it leaves out get null. _subQuery only runs when at least one record
        /// was loaded.
        /// </summary>
        public static List<PurchaseHistory> IncludeNominalDepartment(this DbSet<PurchaseHistory> _query, IQueryable<NominalDepartment> _subQuery)
        {
            //We need to fetch the raw data first before manually wiring up the related data
            //This is due to Entity frameworks inability to work with multiple contexts
            List<PurchaseHistory> originalQueryResults = _query.ToList();

            //Fetch all matched items from the sub query into memory
            IEnumerable<string> _NominalDepartmentCodes = (from i in originalQueryResults select i.NominalDepartmentCode).Distinct();

            //Fetch related data from foreign context
            List<NominalDepartment> _foreignQuery = originalQueryResults
                                                .Count > 0 ?
                                                _subQuery.Where(i => _NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList()
                                                : new List<NominalDepartment>();

            //Select matching items in memory and wire them up to the original sucontext by setting the sub query property
            foreach (PurchaseHistory _loopItem in originalQueryResults)
            {
                //Get original state
                EntityState _originalState = _loopItem.ParentContext != null ? _loopItem.ParentContext.Entry(_loopItem).State : EntityState.Unchanged;

                // Same rule as the overloads without a sub query: the state read and restore must
                // surround this assignment.
                _loopItem.NominalDepartment = _foreignQuery.FirstOrDefault(p => p.NominalDepartmentCode == _loopItem.NominalDepartmentCode);

                //Re-set the state after the change - preventing entity state updates
                if (_loopItem.ParentContext != null) _loopItem.ParentContext.Entry(_loopItem).State = _originalState;
            }

            return originalQueryResults;
        }
        /// <summary>
        /// Reads departments from whichever context owns the given set. The set is filtered by the
        /// loaded codes in the database, never loaded in full.
        /// </summary>
        public static List<PurchaseHistory> IncludeNominalDepartment(this DbSet<PurchaseHistory> _query, DbSet<NominalDepartment> _subQuery)
        {
            //We need to fetch the raw data first before manually wiring up the related data
            //This is due to Entity frameworks inability to work with multiple contexts
            List<PurchaseHistory> originalQueryResults = _query.ToList();

            //Fetch all matched items from the sub query into memory
            IEnumerable<string> _NominalDepartmentCodes = (from i in originalQueryResults select i.NominalDepartmentCode).Distinct();

            //Fetch related data from foreign context
            List<NominalDepartment> _foreignQuery = originalQueryResults
                                                .Count > 0 ?
                                                _subQuery.Where(i => _NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList()
                                                : new List<NominalDepartment>();

            //Select matching items in memory and wire them up to the original sucontext by setting the sub query property
            foreach (PurchaseHistory _loopItem in originalQueryResults)
            {
                //Get original state
                EntityState _originalState = _loopItem.ParentContext != null ? _loopItem.ParentContext.Entry(_loopItem).State : EntityState.Unchanged;

                // Null when the given set has no department with the code.
                _loopItem.NominalDepartment = _foreignQuery.FirstOrDefault(p => p.NominalDepartmentCode == _loopItem.NominalDepartmentCode);

                //Re-set the state after the change - preventing entity state updates
                if (_loopItem.ParentContext != null) _loopItem.ParentContext.Entry(_loopItem).State = _originalState;
            }

            return originalQueryResults;
        }
        /// <summary>
        /// The caller shapes both sides: _query picks the records in the database, and _subQuery
        /// limits which departments can match.
        /// </summary>
        public static List<PurchaseHistory> IncludeNominalDepartment(this IQueryable<PurchaseHistory> _query, IQueryable<NominalDepartment> _subQuery)
        {
            //We need to fetch the raw data first before manually wiring up the related data
            //This is due to Entity frameworks inability to work with multiple contexts
            List<PurchaseHistory> originalQueryResults = _query.ToList();

            //Fetch all matched items from the sub query into memory
            IEnumerable<string> _NominalDepartmentCodes = (from i in originalQueryResults select i.NominalDepartmentCode).Distinct();

            //Fetch related data from foreign context
            List<NominalDepartment> _foreignQuery = originalQueryResults
                                                .Count > 0 ?
                                                _subQuery.Where(i => _NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList()
                                                : new List<NominalDepartment>();

            //Select matching items in memory and wire them up to the original sucontext by setting the sub query property
            foreach (PurchaseHistory _loopItem in originalQueryResults)
            {
                //Get original state
                EntityState _originalState = _loopItem.ParentContext != null ? _loopItem.ParentContext.Entry(_loopItem).State : EntityState.Unchanged;

                // Null when _subQuery yields no department with the code; an earlier value on the
                // record is overwritten.
                _loopItem.NominalDepartment = _foreignQuery.FirstOrDefault(p => p.NominalDepartmentCode == _loopItem.NominalDepartmentCode);

                //Re-set the state after the change - preventing entity state updates
                if (_loopItem.ParentContext != null) _loopItem.ParentContext.Entry(_loopItem).State = _originalState;
            }

            return originalQueryResults;
        }
        /// <summary>
        /// Filtered records from the caller's query, with departments looked up in the given set.
        /// </summary>
        public static List<PurchaseHistory> IncludeNominalDepartment(this IQueryable<PurchaseHistory> _query, DbSet<NominalDepartment> _subQuery)
        {
            //We need to fetch the raw data first before manually wiring up the related data
            //This is due to Entity frameworks inability to work with multiple contexts
            List<PurchaseHistory> originalQueryResults = _query.ToList();

            //Fetch all matched items from the sub query into memory
            IEnumerable<string> _NominalDepartmentCodes = (from i in originalQueryResults select i.NominalDepartmentCode).Distinct();

            //Fetch related data from foreign context
            List<NominalDepartment> _foreignQuery = originalQueryResults
                                                .Count > 0 ?
                                                _subQuery.Where(i => _NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList()
                                                : new List<NominalDepartment>();

            //Select matching items in memory and wire them up to the original sucontext by setting the sub query property
            foreach (PurchaseHistory _loopItem in originalQueryResults)
            {
                //Get original state
                EntityState _originalState = _loopItem.ParentContext != null ? _loopItem.ParentContext.Entry(_loopItem).State : EntityState.Unchanged;

                // Keep this between the state read and the restore so the record's tracked state
                // does not change.
                _loopItem.NominalDepartment = _foreignQuery.FirstOrDefault(p => p.NominalDepartmentCode == _loopItem.NominalDepartmentCode);

                //Re-set the state after the change - preventing entity state updates
                if (_loopItem.ParentContext != null) _loopItem.ParentContext.Entry(_loopItem).State = _originalState;
            }

            return originalQueryResults;
        }
        #endregion
        #region Include methods
        /// <summary>
        /// List&lt;PurchaseHistory&gt; is an ICollection but not an IQueryable. So calling
        /// IncludeNominalProject on the result of IncludeNominalDepartment lands on the ICollection
        /// overloads and works on the records already in memory instead of querying again. The
        /// caller's collection keeps its members, but its records are changed in place, and the
        /// returned list is a new list over the same instances.
        /// </summary>
        public static List<PurchaseHistory> IncludeNominalDepartment(this ICollection<PurchaseHistory> _query)
        {
            //We need to fetch the raw data first before manually wiring up the related data
            //This is due to Entity frameworks inability to work with multiple contexts
            List<PurchaseHistory> originalQueryResults = _query.ToList();

            //Fetch all matched items from the sub query into memory
            IEnumerable<string> _NominalDepartmentCodes = (from i in originalQueryResults select i.NominalDepartmentCode).Distinct();

            // The records may already be in memory, but the first one must still carry a
            // CompanyDatabase context with the nominal database opened. An empty collection skips
            // this and returns an empty list.
            if (originalQueryResults.Count > 0 && ((CompanyDatabase)originalQueryResults[0].ParentContext).PurchaseToNominalCompany == null)
                throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");

            //Fetch related data from foreign context
            List<NominalDepartment> _foreignQuery = originalQueryResults
                                                .Count > 0 ?
                                                ((CompanyDatabase)originalQueryResults[0].ParentContext).PurchaseToNominalCompany.NominalDepartments.Where(i => _NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList()
                                                : new List<NominalDepartment>();

            //Select matching items in memory and wire them up to the original sucontext by setting the sub query property
            foreach (PurchaseHistory _loopItem in originalQueryResults)
            {
                //Get original state
                EntityState _originalState = _loopItem.ParentContext != null ? _loopItem.ParentContext.Entry(_loopItem).State : EntityState.Unchanged;

                // Records with no ParentContext still get the department set; only their state
                // handling is skipped.
                _loopItem.NominalDepartment = _foreignQuery.FirstOrDefault(p => p.NominalDepartmentCode == _loopItem.NominalDepartmentCode);

                //Re-set the state after the change - preventing entity state updates
                if (_loopItem.ParentContext != null) _loopItem.ParentContext.Entry(_loopItem).State = _originalState;
            }

            // The returned list is not the caller's collection; adding to or removing from it
            // leaves the original untouched.
            return originalQueryResults;
        }
        /// <summary>
        /// Works on records already in memory, with departments taken from the caller's query; no
        /// nominal database check is made.
        /// </summary>
        public static List<PurchaseHistory> IncludeNominalDepartment(this ICollection<PurchaseHistory> _query, IQueryable<NominalDepartment> _subQuery)
        {
            //We need to fetch the raw data first before manually wiring up the related data
            //This is due to Entity frameworks inability to work with multiple contexts
            List<PurchaseHistory> originalQueryResults = _query.ToList();

            //Fetch all matched items from the sub query into memory
            IEnumerable<string> _NominalDepartmentCodes = (from i in originalQueryResults select i.NominalDepartmentCode).Distinct();

            //Fetch related data from foreign context
            List<NominalDepartment> _foreignQuery = originalQueryResults
                                                .Count > 0 ?
                                                _subQuery.Where(i => _NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList()
                                                : new List<NominalDepartment>();

            //Select matching items in memory and wire them up to the original sucontext by setting the sub query property
            foreach (PurchaseHistory _loopItem in originalQueryResults)
            {
                //Get original state
                EntityState _originalState = _loopItem.ParentContext != null ? _loopItem.ParentContext.Entry(_loopItem).State : EntityState.Unchanged;

                // Null when _subQuery has no department with the code.
                _loopItem.NominalDepartment = _foreignQuery.FirstOrDefault(p => p.NominalDepartmentCode == _loopItem.NominalDepartmentCode);

                //Re-set the state after the change - preventing entity state updates
                if (_loopItem.ParentContext != null) _loopItem.ParentContext.Entry(_loopItem).State = _originalState;
            }

            return originalQueryResults;
        }
        /// <summary>
        /// Works on records already in memory, with departments filtered from the given set in its
        /// own context.
        /// </summary>
        public static List<PurchaseHistory> IncludeNominalDepartment(this ICollection<PurchaseHistory> _query, DbSet<NominalDepartment> _subQuery)
        {
            //We need to fetch the raw data first before manually wiring up the related data
            //This is due to Entity frameworks inability to work with multiple contexts
            List<PurchaseHistory> originalQueryResults = _query.ToList();

            //Fetch all matched items from the sub query into memory
            IEnumerable<string> _NominalDepartmentCodes = (from i in originalQueryResults select i.NominalDepartmentCode).Distinct();

            //Fetch related data from foreign context
            List<NominalDepartment> _foreignQuery = originalQueryResults
                                                .Count > 0 ?
                                                _subQuery.Where(i => _NominalDepartmentCodes.Contains(i.NominalDepartmentCode)).ToList()
                                                : new List<NominalDepartment>();

            //Select matching items in memory and wire them up to the original sucontext by setting the sub query property
            foreach (PurchaseHistory _loopItem in originalQueryResults)
            {
                //Get original state
                EntityState _originalState = _loopItem.ParentContext != null ? _loopItem.ParentContext.Entry(_loopItem).State : EntityState.Unchanged;

                // Keep this between the state read and the restore.
                _loopItem.NominalDepartment = _foreignQuery.FirstOrDefault(p => p.NominalDepartmentCode == _loopItem.NominalDepartmentCode);

                //Re-set the state after the change - preventing entity state updates
                if (_loopItem.ParentContext != null) _loopItem.ParentContext.Entry(_loopItem).State = _originalState;
            }

            return originalQueryResults;
        }
        #endregion
        #region Include methods
        /// <summary>
        /// Project counterpart of the department overload on DbSet. It loads every row, then
        /// fetches the projects whose NominalProjectCode occurs among them from the first record's
        /// nominal database. With no rows, nothing is fetched and an empty list is returned.
        /// </summary>
        public static List<PurchaseHistory> IncludeNominalProject(this DbSet<PurchaseHistory> _query)
        {
            //We need to fetch the raw data first before manually wiring up the related data
            //This is due to Entity frameworks inability to work with multiple contexts
            List<PurchaseHistory> originalQueryResults = _query.ToList();

            //Fetch all matched items from the sub query into memory
            IEnumerable<string> _NominalProjectCodes = (from i in originalQueryResults select i.NominalProjectCode).Distinct();

            // The first record's context stands for all records; it must be a CompanyDatabase with
            // PurchaseToNominalCompany opened.
            if (originalQueryResults.Count > 0 && ((CompanyDatabase)originalQueryResults[0].ParentContext).PurchaseToNominalCompany == null)
                throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");

            //Fetch related data from foreign context
            List<NominalProject> _foreignQuery = originalQueryResults
                                                .Count > 0 ?
                                                ((CompanyDatabase)originalQueryResults[0].ParentContext).PurchaseToNominalCompany.NominalProjects.Where(i => _NominalProjectCodes.Contains(i.NominalProjectCode)).ToList()
                                                : new List<NominalProject>();

            //Select matching items in memory and wire them up to the original sucontext by setting the sub query property
            foreach (PurchaseHistory _loopItem in originalQueryResults)
            {
                //Get original state
                EntityState _originalState = _loopItem.ParentContext != null ? _loopItem.ParentContext.Entry(_loopItem).State : EntityState.Unchanged;

                // Keep this between the state read and the restore. Null when no project has the
                // code, overwriting any NominalProject the record held.
                _loopItem.NominalProject = _foreignQuery.FirstOrDefault(p => p.NominalProjectCode == _loopItem.NominalProjectCode);

                //Re-set the state after the change - preventing entity state updates
                if (_loopItem.ParentContext != null) _loopItem.ParentContext.Entry(_loopItem).State = _originalState;
            }

            // The project entities are tracked by the nominal context, not by the records'
            // context.
            return originalQueryResults;
        }
        /// <summary>
        /// The caller's filters run in the database before the records load; projects then come
        /// from the first record's nominal database.
        /// </summary>
        public static List<PurchaseHistory> IncludeNominalProject(this IQueryable<PurchaseHistory> _query)
        {
            //We need to fetch the raw data first before manually wiring up the related data
            //This is due to Entity frameworks inability to work with multiple contexts
            List<PurchaseHistory> originalQueryResults = _query.ToList();

            //Fetch all matched items from the sub query into memory
            IEnumerable<string> _NominalProjectCodes = (from i in originalQueryResults select i.NominalProjectCode).Distinct();

            // Skipped for an empty result, so an unopened nominal database only fails once there
            // are records.
            if (originalQueryResults.Count > 0 && ((CompanyDatabase)originalQueryResults[0].ParentContext).PurchaseToNominalCompany == null)
                throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");

            //Fetch related data from foreign context
            List<NominalProject> _foreignQuery = originalQueryResults
                                                .Count > 0 ?
                                                ((CompanyDatabase)originalQueryResults[0].ParentContext).PurchaseToNominalCompany.NominalProjects.Where(i => _NominalProjectCodes.Contains(i.NominalProjectCode)).ToList()
                                                : new List<NominalProject>();

            //Select matching items in memory and wire them up to the original sucontext by setting the sub query property
            foreach (PurchaseHistory _loopItem in originalQueryResults)
            {
                //Get original state
                EntityState _originalState = _loopItem.ParentContext != null ? _loopItem.ParentContext.Entry(_loopItem).State : EntityState.Unchanged;

                // Same matching as for departments: first project with an equal code, otherwise
                // null.
                _loopItem.NominalProject = _foreignQuery.FirstOrDefault(p => p.NominalProjectCode == _loopItem.NominalProjectCode);

                //Re-set the state after the change - preventing entity state updates
                if (_loopItem.ParentContext != null) _loopItem.ParentContext.Entry(_loopItem).State = _originalState;
            }

            return originalQueryResults;
        }
        /// <summary>
        /// Projects come from the caller's query, so no opened-database check is made. Records
        /// whose code _subQuery excludes get null.
        /// </summary>
        public static List<PurchaseHistory> IncludeNominalProject(this DbSet<PurchaseHistory> _query, IQueryable<NominalProject> _subQuery)
        {
            //We need to fetch the raw data first before manually wiring up the related data
            //This is due to Entity frameworks inability to work with multiple contexts
            List<PurchaseHistory> originalQueryResults = _query.ToList();

            //Fetch all matched items from the sub query into memory
            IEnumerable<string> _NominalProjectCodes = (from i in originalQueryResults select i.NominalProjectCode).Distinct();

            //Fetch related data from foreign context
            List<NominalProject> _foreignQuery = originalQueryResults
                                                .Count > 0 ?
                                                _subQuery.Where(i => _NominalProjectCodes.Contains(i.NominalProjectCode)).ToList()
                                                : new List<NominalProject>();

            //Select matching items in memory and wire them up to the original sucontext by setting the sub query property
            foreach (PurchaseHistory _loopItem in originalQueryResults)
            {
                //Get original state
                EntityState _originalState = _loopItem.ParentContext != null ? _loopItem.ParentContext.Entry(_loopItem).State : EntityState.Unchanged;

                // Keep this between the state read and the restore.
                _loopItem.NominalProject = _foreignQuery.FirstOrDefault(p => p.NominalProjectCode == _loopItem.NominalProjectCode);

                //Re-set the state after the change - preventing entity state updates
                if (_loopItem.ParentContext != null) _loopItem.ParentContext.Entry(_loopItem).State = _originalState;
            }

            return originalQueryResults;
        }
        /// <summary>
        /// Projects are filtered from the given set in its own context; that set is never loaded in
        /// full.
        /// </summary>
        public static List<PurchaseHistory> IncludeNominalProject(this DbSet<PurchaseHistory> _query, DbSet<NominalProject> _subQuery)
        {
            //We need to fetch the raw data first before manually wiring up the related data
            //This is due to Entity frameworks inability to work with multiple contexts
            List<PurchaseHistory> originalQueryResults = _query.ToList();

            //Fetch all matched items from the sub query into memory
            IEnumerable<string> _NominalProjectCodes = (from i in originalQueryResults select i.NominalProjectCode).Distinct();

            //Fetch related data from foreign context
            List<NominalProject> _foreignQuery = originalQueryResults
                                                .Count > 0 ?
                                                _subQuery.Where(i => _NominalProjectCodes.Contains(i.NominalProjectCode)).ToList()
                                                : new List<NominalProject>();

            //Select matching items in memory and wire them up to the original sucontext by setting the sub query property
            foreach (PurchaseHistory _loopItem in originalQueryResults)
            {
                //Get original state
                EntityState _originalState = _loopItem.ParentContext != null ? _loopItem.ParentContext.Entry(_loopItem).State : EntityState.Unchanged;

                // Null when the given set has no project with the code.
                _loopItem.NominalProject = _foreignQuery.FirstOrDefault(p => p.NominalProjectCode == _loopItem.NominalProjectCode);

                //Re-set the state after the change - preventing entity state updates
                if (_loopItem.ParentContext != null) _loopItem.ParentContext.Entry(_loopItem).State = _originalState;
            }

            return originalQueryResults;
        }
        /// <summary>
        /// The caller's queries decide both which records load and which projects can match.
        /// </summary>
        public static List<PurchaseHistory> IncludeNominalProject(this IQueryable<PurchaseHistory> _query, IQueryable<NominalProject> _subQuery)
        {
            //We need to fetch the raw data first before manually wiring up the related data
            //This is due to Entity frameworks inability to work with multiple contexts
            List<PurchaseHistory> originalQueryResults = _query.ToList();

            //Fetch all matched items from the sub query into memory
            IEnumerable<string> _NominalProjectCodes = (from i in originalQueryResults select i.NominalProjectCode).Distinct();

            //Fetch related data from foreign context
            List<NominalProject> _foreignQuery = originalQueryResults
                                                .Count > 0 ?
                                                _subQuery.Where(i => _NominalProjectCodes.Contains(i.NominalProjectCode)).ToList()
                                                : new List<NominalProject>();

            //Select matching items in memory and wire them up to the original sucontext by setting the sub query property
            foreach (PurchaseHistory _loopItem in originalQueryResults)
            {
                //Get original state
                EntityState _originalState = _loopItem.ParentContext != null ? _loopItem.ParentContext.Entry(_loopItem).State : EntityState.Unchanged;

                // Null when _subQuery yields no project with the code; an earlier value is
                // overwritten.
                _loopItem.NominalProject = _foreignQuery.FirstOrDefault(p => p.NominalProjectCode == _loopItem.NominalProjectCode);

                //Re-set the state after the change - preventing entity state updates
                if (_loopItem.ParentContext != null) _loopItem.ParentContext.Entry(_loopItem).State = _originalState;
            }

            return originalQueryResults;
        }
        /// <summary>
        /// Filtered records from the caller's query, with projects looked up in the given set.
        /// </summary>
        public static List<PurchaseHistory> IncludeNominalProject(this IQueryable<PurchaseHistory> _query, DbSet<NominalProject> _subQuery)
        {
            //We need to fetch the raw data first before manually wiring up the related data
            //This is due to Entity frameworks inability to work with multiple contexts
            List<PurchaseHistory> originalQueryResults = _query.ToList();

            //Fetch all matched items from the sub query into memory
            IEnumerable<string> _NominalProjectCodes = (from i in originalQueryResults select i.NominalProjectCode).Distinct();

            //Fetch related data from foreign context
            List<NominalProject> _foreignQuery = originalQueryResults
                                                .Count > 0 ?
                                                _subQuery.Where(i => _NominalProjectCodes.Contains(i.NominalProjectCode)).ToList()
                                                : new List<NominalProject>();

            //Select matching items in memory and wire them up to the original sucontext by setting the sub query property
            foreach (PurchaseHistory _loopItem in originalQueryResults)
            {
                //Get original state
                EntityState _originalState = _loopItem.ParentContext != null ? _loopItem.ParentContext.Entry(_loopItem).State : EntityState.Unchanged;

                // Keep this between the state read and the restore.
                _loopItem.NominalProject = _foreignQuery.FirstOrDefault(p => p.NominalProjectCode == _loopItem.NominalProjectCode);

                //Re-set the state after the change - preventing entity state updates
                if (_loopItem.ParentContext != null) _loopItem.ParentContext.Entry(_loopItem).State = _originalState;
            }

            return originalQueryResults;
        }
        #endregion
        #region Include methods
        /// <summary>
        /// This is the overload reached when chaining after IncludeNominalDepartment, since that
        /// returns a List. The records are reused without another query on their own context, and
        /// their departments stay as set.
        /// </summary>
        public static List<PurchaseHistory> IncludeNominalProject(this ICollection<PurchaseHistory> _query)
        {
            //We need to fetch the raw data first before manually wiring up the related data
            //This is due to Entity frameworks inability to work with multiple contexts
            List<PurchaseHistory> originalQueryResults = _query.ToList();

            //Fetch all matched items from the sub query into memory
            IEnumerable<string> _NominalProjectCodes = (from i in originalQueryResults select i.NominalProjectCode).Distinct();

            // Even for records already in memory, the first one must carry a CompanyDatabase
            // context with the nominal database opened.
            if (originalQueryResults.Count > 0 && ((CompanyDatabase)originalQueryResults[0].ParentContext).PurchaseToNominalCompany == null)
                throw new Exception("PurchaseToNominalCompany database has not been opened. This must be opened before querying data from this database.");

            //Fetch related data from foreign context
            List<NominalProject> _foreignQuery = originalQueryResults
                                                .Count > 0 ?
                                                ((CompanyDatabase)originalQueryResults[0].ParentContext).PurchaseToNominalCompany.NominalProjects.Where(i => _NominalProjectCodes.Contains(i.NominalProjectCode)).ToList()
                                                : new List<NominalProject>();

            //Select matching items in memory and wire them up to the original sucontext by setting the sub query property
            foreach (PurchaseHistory _loopItem in originalQueryResults)
            {
                //Get original state
                EntityState _originalState = _loopItem.ParentContext != null ? _loopItem.ParentContext.Entry(_loopItem).State : EntityState.Unchanged;

                // Records with no ParentContext still get the project set; only their state
                // handling is skipped.
                _loopItem.NominalProject = _foreignQuery.FirstOrDefault(p => p.NominalProjectCode == _loopItem.NominalProjectCode);

                //Re-set the state after the change - preventing entity state updates
                if (_loopItem.ParentContext != null) _loopItem.ParentContext.Entry(_loopItem).State = _originalState;
            }

            return originalQueryResults;
        }
        /// <summary>
        /// Works on records already in memory, with projects from the caller's query; no nominal
        /// database check is made.
        /// </summary>
        public static List<PurchaseHistory> IncludeNominalProject(this ICollection<PurchaseHistory> _query, IQueryable<NominalProject> _subQuery)
        {
            //We need to fetch the raw data first before manually wiring up the related data
            //This is due to Entity frameworks inability to work with multiple contexts
            List<PurchaseHistory> originalQueryResults = _query.ToList();

            //Fetch all matched items from the sub query into memory
            IEnumerable<string> _NominalProjectCodes = (from i in originalQueryResults select i.NominalProjectCode).Distinct();

            //Fetch related data from foreign context
            List<NominalProject> _foreignQuery = originalQueryResults
                                                .Count > 0 ?
                                                _subQuery.Where(i => _NominalProjectCodes.Contains(i.NominalProjectCode)).ToList()
                                                : new List<NominalProject>();

            //Select matching items in memory and wire them up to the original sucontext by setting the sub query property
            foreach (PurchaseHistory _loopItem in originalQueryResults)
            {
                //Get original state
                EntityState _originalState = _loopItem.ParentContext != null ? _loopItem.ParentContext.Entry(_loopItem).State : EntityState.Unchanged;

                // Null when _subQuery has no project with the code.
                _loopItem.NominalProject = _foreignQuery.FirstOrDefault(p => p.NominalProjectCode == _loopItem.NominalProjectCode);

                //Re-set the state after the change - preventing entity state updates
                if (_loopItem.ParentContext != null) _loopItem.ParentContext.Entry(_loopItem).State = _originalState;
            }

            return originalQueryResults;
        }
        /// <summary>
        /// Works on records already in memory, with projects filtered from the given set in its own
        /// context.
        /// </summary>
        public static List<PurchaseHistory> IncludeNominalProject(this ICollection<PurchaseHistory> _query, DbSet<NominalProject> _subQuery)
        {
            //We need to fetch the raw data first before manually wiring up the related data
            //This is due to Entity frameworks inability to work with multiple contexts
            List<PurchaseHistory> originalQueryResults = _query.ToList();

            //Fetch all matched items from the sub query into memory
            IEnumerable<string> _NominalProjectCodes = (from i in originalQueryResults select i.NominalProjectCode).Distinct();

            //Fetch related data from foreign context
            List<NominalProject> _foreignQuery = originalQueryResults
                                                .Count > 0 ?
                                                _subQuery.Where(i => _NominalProjectCodes.Contains(i.NominalProjectCode)).ToList()
                                                : new List<NominalProject>();

            //Select matching items in memory and wire them up to the original sucontext by setting the sub query property
            foreach (PurchaseHistory _loopItem in originalQueryResults)
            {
                //Get original state
                EntityState _originalState = _loopItem.ParentContext != null ? _loopItem.ParentContext.Entry(_loopItem).State : EntityState.Unchanged;

                // Keep this between the state read and the restore.
                _loopItem.NominalProject = _foreignQuery.FirstOrDefault(p => p.NominalProjectCode == _loopItem.NominalProjectCode);

                //Re-set the state after the change - preventing entity state updates
                if (_loopItem.ParentContext != null) _loopItem.ParentContext.Entry(_loopItem).State = _originalState;
            }

            // A new list over the caller's record instances; the caller's collection keeps its
            // members.
            return originalQueryResults;
        }
        #endregion
    }
}
