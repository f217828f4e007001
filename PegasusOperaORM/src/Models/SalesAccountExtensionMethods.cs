/*
 * Loads nominal department or nominal project records for a batch of sales accounts and attaches
 * each one to its account's navigation property, using one child query for the whole batch rather
 * than one per account. Every overload takes the same path: it turns the accounts into a list,
 * collects their distinct codes, runs one query filtered by those codes, then matches each account
 * to its child in memory while keeping the account's change-tracking state. Overloads differ by
 * input type (DbSet, IQueryable or ICollection of accounts) and by where the child rows come from:
 * the SalesToNominalCompany database reached through the first account's ParentContext, or a DbSet
 * or IQueryable the caller passes in. Each returns the list it filled, and an empty input returns
 * an empty list without touching the child source.
 */
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models {
    using System = global::System;
    using QueryModel = Pegasus.Opera3SE.Data.OperaORM.Company.Models;
    
    
    /// <summary>
    /// A static extension class with no fields, so each call works only on its arguments and on the
    /// contexts the accounts carry; the department and project overloads share one body shape, so a
    /// change to one usually needs the same change in all eighteen.
    /// </summary>
    public static class SalesAccountExtensionMethods {
        
        /// <summary>
        /// Fills NominalDepartment for every account in the set, taking the departments from the
        /// SalesToNominalCompany database. Calling it on a DbSet runs the query over the whole
        /// table with no filter.
        /// </summary>
        public static System.Collections.Generic.List<SalesAccount> IncludeNominalDepartment(this System.Data.Entity.DbSet<SalesAccount> ___query) {
            // ToList runs the account query exactly once; every later step, including the returned
            // value, uses these instances, so the loop sets properties on the same objects the
            // caller gets back.
            System.Collections.Generic.List<SalesAccount> records = System.Linq.Enumerable.ToList(___query);
            // Distinct and Select are lazy, so the codes are only read when the child query below
            // runs, which happens inside the non-empty branch. Example: accounts with codes "A",
            // "B", "A" give the code list "A", "B", so the child query filters on two codes for
            // three accounts.
            System.Collections.Generic.IEnumerable<string> ___NominalDepartmentCodes = System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(records, i => i.NominalDepartmentCode));
            System.Collections.Generic.List<NominalDepartment> childRecords_NominalDepartment;
            System.Data.Entity.EntityState initialState;
            // With no accounts the method returns the empty list at once: the database check and
            // the child query are skipped, so no exception is raised even if SalesToNominalCompany
            // was never opened.
            if ((records.Count > 0)) {
                // Only the first record's ParentContext is used, and it is cast to CompanyDatabase
                // for the whole batch, so all accounts are assumed to come from the same company
                // database; a context of another type makes the cast throw InvalidCastException.
                if ((((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)(records[0].ParentContext)).SalesToNominalCompany == null)) {
                    // Callers must open the SalesToNominalCompany database on the company context
                    // before calling this overload; the error is a plain System.Exception, so it
                    // can't be caught by a more specific type.
                    throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying" +
                            " data from this database.");
                }
                // The Contains over the captured code list becomes part of the query on
                // NominalDepartments, so the provider filters by the codes in one round trip;
                // ToList then brings the matches into memory so the loop below runs no further
                // queries.
                childRecords_NominalDepartment = System.Linq.Enumerable.ToList(System.Linq.Queryable.Where(((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)(records[0].ParentContext)).SalesToNominalCompany.NominalDepartments, i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)));
                foreach (SalesAccount ___loopItem in records) {
                    // Unchanged is only a placeholder: when ParentContext is null the state is
                    // neither read nor written back, so this value is never used in that case.
                    initialState = System.Data.Entity.EntityState.Unchanged;
                    if ((___loopItem.ParentContext != null)) {
                        // The state must be read before the navigation property is assigned, since
                        // the assignment itself can change what the tracker reports for this
                        // account.
                        initialState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Matching uses C# string equality, which is ordinal and case-sensitive, and
                    // takes the first department in list order; an account whose code has no
                    // loaded department gets null, replacing any value it held before. Each
                    // account scans the whole list, so the cost grows with accounts times
                    // departments.
                    ___loopItem.NominalDepartment = System.Linq.Enumerable.FirstOrDefault(childRecords_NominalDepartment, p => (p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode));
                    if ((___loopItem.ParentContext != null)) {
                        // Writing the saved state back keeps the lookup from looking like an edit:
                        // an account that was Unchanged before stays Unchanged, so a later save
                        // does not treat it as modified because of this method.
                        ___loopItem.ParentContext.Entry(___loopItem).State = initialState;
                    }
                }
            }
            // The returned list is new, but its elements are the tracked account objects with
            // NominalDepartment now set.
            return records;
        }
        
        /// <summary>
        /// Same steps as the DbSet overload, but the caller's query can carry filters or ordering;
        /// those apply in ToList, so only accounts that pass them get a department and are
        /// returned.
        /// </summary>
        public static System.Collections.Generic.List<SalesAccount> IncludeNominalDepartment(this System.Linq.IQueryable<SalesAccount> ___query) {
            System.Collections.Generic.List<SalesAccount> records = System.Linq.Enumerable.ToList(___query);
            System.Collections.Generic.IEnumerable<string> ___NominalDepartmentCodes = System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(records, i => i.NominalDepartmentCode));
            System.Collections.Generic.List<NominalDepartment> childRecords_NominalDepartment;
            System.Data.Entity.EntityState initialState;
            if ((records.Count > 0)) {
                // As in the other overloads, the check and the child query use the first account's
                // context for every account in the list.
                if ((((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)(records[0].ParentContext)).SalesToNominalCompany == null)) {
                    throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying" +
                            " data from this database.");
                }
                // One filtered query against NominalDepartments in SalesToNominalCompany; the
                // whole result is loaded before matching starts.
                childRecords_NominalDepartment = System.Linq.Enumerable.ToList(System.Linq.Queryable.Where(((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)(records[0].ParentContext)).SalesToNominalCompany.NominalDepartments, i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)));
                foreach (SalesAccount ___loopItem in records) {
                    initialState = System.Data.Entity.EntityState.Unchanged;
                    if ((___loopItem.ParentContext != null)) {
                        initialState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Several accounts with the same code receive the same department instance
                    // from the loaded list.
                    ___loopItem.NominalDepartment = System.Linq.Enumerable.FirstOrDefault(childRecords_NominalDepartment, p => (p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode));
                    if ((___loopItem.ParentContext != null)) {
                        ___loopItem.ParentContext.Entry(___loopItem).State = initialState;
                    }
                }
            }
            return records;
        }
        
        /// <summary>
        /// Takes the departments from the caller's query rather than SalesToNominalCompany, so the
        /// open-database check is skipped; accounts whose department is left out of the sub-query
        /// end up with NominalDepartment set to null.
        /// </summary>
        public static System.Collections.Generic.List<SalesAccount> IncludeNominalDepartment(this System.Data.Entity.DbSet<SalesAccount> ___query, System.Linq.IQueryable<NominalDepartment> ___subQuery) {
            System.Collections.Generic.List<SalesAccount> records = System.Linq.Enumerable.ToList(___query);
            System.Collections.Generic.IEnumerable<string> ___NominalDepartmentCodes = System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(records, i => i.NominalDepartmentCode));
            System.Collections.Generic.List<NominalDepartment> childRecords_NominalDepartment;
            System.Data.Entity.EntityState initialState;
            if ((records.Count > 0)) {
                // The code filter is added onto the caller's query, so it narrows the sub-query
                // rather than replacing it; with the sub-query limited to two departments and the
                // codes "A", "B", "C", at most two rows return.
                childRecords_NominalDepartment = System.Linq.Enumerable.ToList(System.Linq.Queryable.Where(___subQuery, i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)));
                foreach (SalesAccount ___loopItem in records) {
                    initialState = System.Data.Entity.EntityState.Unchanged;
                    if ((___loopItem.ParentContext != null)) {
                        initialState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // If the sub-query yields more than one row with the same code, the first in
                    // its order wins and the rest are ignored.
                    ___loopItem.NominalDepartment = System.Linq.Enumerable.FirstOrDefault(childRecords_NominalDepartment, p => (p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode));
                    if ((___loopItem.ParentContext != null)) {
                        // The state is restored even though the department came from a source
                        // outside the account's context.
                        ___loopItem.ParentContext.Entry(___loopItem).State = initialState;
                    }
                }
            }
            return records;
        }
        
        /// <summary>
        /// Same as the IQueryable sub-query overload; passing a whole DbSet means the only filter
        /// applied to the departments is the code list.
        /// </summary>
        public static System.Collections.Generic.List<SalesAccount> IncludeNominalDepartment(this System.Data.Entity.DbSet<SalesAccount> ___query, System.Data.Entity.DbSet<NominalDepartment> ___subQuery) {
            System.Collections.Generic.List<SalesAccount> records = System.Linq.Enumerable.ToList(___query);
            System.Collections.Generic.IEnumerable<string> ___NominalDepartmentCodes = System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(records, i => i.NominalDepartmentCode));
            System.Collections.Generic.List<NominalDepartment> childRecords_NominalDepartment;
            System.Data.Entity.EntityState initialState;
            if ((records.Count > 0)) {
                // No ParentContext is needed to fetch children here, so this step works even for
                // accounts not attached to a context.
                childRecords_NominalDepartment = System.Linq.Enumerable.ToList(System.Linq.Queryable.Where(___subQuery, i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)));
                foreach (SalesAccount ___loopItem in records) {
                    initialState = System.Data.Entity.EntityState.Unchanged;
                    if ((___loopItem.ParentContext != null)) {
                        initialState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // First match by code or null, as in the other department overloads.
                    ___loopItem.NominalDepartment = System.Linq.Enumerable.FirstOrDefault(childRecords_NominalDepartment, p => (p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode));
                    if ((___loopItem.ParentContext != null)) {
                        ___loopItem.ParentContext.Entry(___loopItem).State = initialState;
                    }
                }
            }
            return records;
        }
        
        /// <summary>
        /// Both sources are queries: the account query runs first, and its results supply the codes
        /// for the department query, so the two queries always run in that order.
        /// </summary>
        public static System.Collections.Generic.List<SalesAccount> IncludeNominalDepartment(this System.Linq.IQueryable<SalesAccount> ___query, System.Linq.IQueryable<NominalDepartment> ___subQuery) {
            System.Collections.Generic.List<SalesAccount> records = System.Linq.Enumerable.ToList(___query);
            System.Collections.Generic.IEnumerable<string> ___NominalDepartmentCodes = System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(records, i => i.NominalDepartmentCode));
            System.Collections.Generic.List<NominalDepartment> childRecords_NominalDepartment;
            System.Data.Entity.EntityState initialState;
            if ((records.Count > 0)) {
                // The sub-query only runs after the accounts are loaded, since the code list is
                // built from them.
                childRecords_NominalDepartment = System.Linq.Enumerable.ToList(System.Linq.Queryable.Where(___subQuery, i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)));
                foreach (SalesAccount ___loopItem in records) {
                    initialState = System.Data.Entity.EntityState.Unchanged;
                    if ((___loopItem.ParentContext != null)) {
                        initialState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // The lookup is in memory, so the department query has already finished by
                    // this point.
                    ___loopItem.NominalDepartment = System.Linq.Enumerable.FirstOrDefault(childRecords_NominalDepartment, p => (p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode));
                    if ((___loopItem.ParentContext != null)) {
                        ___loopItem.ParentContext.Entry(___loopItem).State = initialState;
                    }
                }
            }
            return records;
        }
        
        /// <summary>
        /// Account query plus a whole department DbSet; only the code filter limits which
        /// departments are loaded.
        /// </summary>
        public static System.Collections.Generic.List<SalesAccount> IncludeNominalDepartment(this System.Linq.IQueryable<SalesAccount> ___query, System.Data.Entity.DbSet<NominalDepartment> ___subQuery) {
            System.Collections.Generic.List<SalesAccount> records = System.Linq.Enumerable.ToList(___query);
            System.Collections.Generic.IEnumerable<string> ___NominalDepartmentCodes = System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(records, i => i.NominalDepartmentCode));
            System.Collections.Generic.List<NominalDepartment> childRecords_NominalDepartment;
            System.Data.Entity.EntityState initialState;
            if ((records.Count > 0)) {
                // One query against the given set, filtered by the distinct account codes.
                childRecords_NominalDepartment = System.Linq.Enumerable.ToList(System.Linq.Queryable.Where(___subQuery, i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)));
                foreach (SalesAccount ___loopItem in records) {
                    initialState = System.Data.Entity.EntityState.Unchanged;
                    if ((___loopItem.ParentContext != null)) {
                        initialState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Accounts with no matching department get null.
                    ___loopItem.NominalDepartment = System.Linq.Enumerable.FirstOrDefault(childRecords_NominalDepartment, p => (p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode));
                    if ((___loopItem.ParentContext != null)) {
                        ___loopItem.ParentContext.Entry(___loopItem).State = initialState;
                    }
                }
            }
            return records;
        }
        
        /// <summary>
        /// For accounts already in memory: ToList copies the collection into a new list, so the
        /// caller's collection keeps the same members, but its account objects still get
        /// NominalDepartment set.
        /// </summary>
        public static System.Collections.Generic.List<SalesAccount> IncludeNominalDepartment(this System.Collections.Generic.ICollection<SalesAccount> ___query) {
            System.Collections.Generic.List<SalesAccount> records = System.Linq.Enumerable.ToList(___query);
            System.Collections.Generic.IEnumerable<string> ___NominalDepartmentCodes = System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(records, i => i.NominalDepartmentCode));
            System.Collections.Generic.List<NominalDepartment> childRecords_NominalDepartment;
            System.Data.Entity.EntityState initialState;
            if ((records.Count > 0)) {
                // Even for an in-memory collection this overload needs the first account's context
                // to be a CompanyDatabase with SalesToNominalCompany open.
                if ((((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)(records[0].ParentContext)).SalesToNominalCompany == null)) {
                    throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying" +
                            " data from this database.");
                }
                // The departments are still fetched from the database, filtered by the codes of
                // the accounts in the collection.
                childRecords_NominalDepartment = System.Linq.Enumerable.ToList(System.Linq.Queryable.Where(((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)(records[0].ParentContext)).SalesToNominalCompany.NominalDepartments, i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)));
                foreach (SalesAccount ___loopItem in records) {
                    initialState = System.Data.Entity.EntityState.Unchanged;
                    if ((___loopItem.ParentContext != null)) {
                        initialState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // A null NominalDepartmentCode only matches a loaded department whose code is
                    // also null, because == treats two null strings as equal.
                    ___loopItem.NominalDepartment = System.Linq.Enumerable.FirstOrDefault(childRecords_NominalDepartment, p => (p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode));
                    if ((___loopItem.ParentContext != null)) {
                        ___loopItem.ParentContext.Entry(___loopItem).State = initialState;
                    }
                }
            }
            return records;
        }
        
        /// <summary>
        /// In-memory accounts with a caller-supplied department query; no context is needed to
        /// fetch children.
        /// </summary>
        public static System.Collections.Generic.List<SalesAccount> IncludeNominalDepartment(this System.Collections.Generic.ICollection<SalesAccount> ___query, System.Linq.IQueryable<NominalDepartment> ___subQuery) {
            System.Collections.Generic.List<SalesAccount> records = System.Linq.Enumerable.ToList(___query);
            System.Collections.Generic.IEnumerable<string> ___NominalDepartmentCodes = System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(records, i => i.NominalDepartmentCode));
            System.Collections.Generic.List<NominalDepartment> childRecords_NominalDepartment;
            System.Data.Entity.EntityState initialState;
            if ((records.Count > 0)) {
                // Composes the code filter onto the given query and loads the result.
                childRecords_NominalDepartment = System.Linq.Enumerable.ToList(System.Linq.Queryable.Where(___subQuery, i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)));
                foreach (SalesAccount ___loopItem in records) {
                    initialState = System.Data.Entity.EntityState.Unchanged;
                    if ((___loopItem.ParentContext != null)) {
                        initialState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Each account is matched against the loaded list alone, with no further
                    // queries.
                    ___loopItem.NominalDepartment = System.Linq.Enumerable.FirstOrDefault(childRecords_NominalDepartment, p => (p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode));
                    if ((___loopItem.ParentContext != null)) {
                        ___loopItem.ParentContext.Entry(___loopItem).State = initialState;
                    }
                }
            }
            return records;
        }
        
        /// <summary>
        /// In-memory accounts and a whole department DbSet filtered only by the accounts' codes.
        /// </summary>
        public static System.Collections.Generic.List<SalesAccount> IncludeNominalDepartment(this System.Collections.Generic.ICollection<SalesAccount> ___query, System.Data.Entity.DbSet<NominalDepartment> ___subQuery) {
            System.Collections.Generic.List<SalesAccount> records = System.Linq.Enumerable.ToList(___query);
            System.Collections.Generic.IEnumerable<string> ___NominalDepartmentCodes = System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(records, i => i.NominalDepartmentCode));
            System.Collections.Generic.List<NominalDepartment> childRecords_NominalDepartment;
            System.Data.Entity.EntityState initialState;
            if ((records.Count > 0)) {
                // A single query covering every distinct code in the collection.
                childRecords_NominalDepartment = System.Linq.Enumerable.ToList(System.Linq.Queryable.Where(___subQuery, i => ___NominalDepartmentCodes.Contains(i.NominalDepartmentCode)));
                foreach (SalesAccount ___loopItem in records) {
                    initialState = System.Data.Entity.EntityState.Unchanged;
                    if ((___loopItem.ParentContext != null)) {
                        initialState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // An account whose code has no match ends up with null.
                    ___loopItem.NominalDepartment = System.Linq.Enumerable.FirstOrDefault(childRecords_NominalDepartment, p => (p.NominalDepartmentCode == ___loopItem.NominalDepartmentCode));
                    if ((___loopItem.ParentContext != null)) {
                        ___loopItem.ParentContext.Entry(___loopItem).State = initialState;
                    }
                }
            }
            return records;
        }
        
        /// <summary>
        /// Same flow as the department overloads, keyed on NominalProjectCode and filling
        /// NominalProject from the NominalProjects set in SalesToNominalCompany.
        /// </summary>
        public static System.Collections.Generic.List<SalesAccount> IncludeNominalProject(this System.Data.Entity.DbSet<SalesAccount> ___query) {
            System.Collections.Generic.List<SalesAccount> records = System.Linq.Enumerable.ToList(___query);
            // Distinct project codes, read lazily when the project query runs.
            System.Collections.Generic.IEnumerable<string> ___NominalProjectCodes = System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(records, i => i.NominalProjectCode));
            System.Collections.Generic.List<NominalProject> childRecords_NominalProject;
            System.Data.Entity.EntityState initialState;
            if ((records.Count > 0)) {
                // The first account's context decides whether the project database is available
                // for the whole batch.
                if ((((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)(records[0].ParentContext)).SalesToNominalCompany == null)) {
                    throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying" +
                            " data from this database.");
                }
                // One filtered query for all the needed projects, loaded into memory.
                childRecords_NominalProject = System.Linq.Enumerable.ToList(System.Linq.Queryable.Where(((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)(records[0].ParentContext)).SalesToNominalCompany.NominalProjects, i => ___NominalProjectCodes.Contains(i.NominalProjectCode)));
                foreach (SalesAccount ___loopItem in records) {
                    initialState = System.Data.Entity.EntityState.Unchanged;
                    if ((___loopItem.ParentContext != null)) {
                        initialState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // First project with an equal code, or null when none was loaded.
                    ___loopItem.NominalProject = System.Linq.Enumerable.FirstOrDefault(childRecords_NominalProject, p => (p.NominalProjectCode == ___loopItem.NominalProjectCode));
                    if ((___loopItem.ParentContext != null)) {
                        // Restoring the state keeps the account from being saved just because
                        // NominalProject was assigned.
                        ___loopItem.ParentContext.Entry(___loopItem).State = initialState;
                    }
                }
            }
            return records;
        }
        
        /// <summary>
        /// Applies the caller's account filters in ToList before collecting project codes.
        /// </summary>
        public static System.Collections.Generic.List<SalesAccount> IncludeNominalProject(this System.Linq.IQueryable<SalesAccount> ___query) {
            System.Collections.Generic.List<SalesAccount> records = System.Linq.Enumerable.ToList(___query);
            System.Collections.Generic.IEnumerable<string> ___NominalProjectCodes = System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(records, i => i.NominalProjectCode));
            System.Collections.Generic.List<NominalProject> childRecords_NominalProject;
            System.Data.Entity.EntityState initialState;
            if ((records.Count > 0)) {
                // An empty result skips this check, so the exception only fires when there are
                // accounts to fill.
                if ((((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)(records[0].ParentContext)).SalesToNominalCompany == null)) {
                    throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying" +
                            " data from this database.");
                }
                // The project query uses the code list built from the loaded accounts.
                childRecords_NominalProject = System.Linq.Enumerable.ToList(System.Linq.Queryable.Where(((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)(records[0].ParentContext)).SalesToNominalCompany.NominalProjects, i => ___NominalProjectCodes.Contains(i.NominalProjectCode)));
                foreach (SalesAccount ___loopItem in records) {
                    initialState = System.Data.Entity.EntityState.Unchanged;
                    if ((___loopItem.ParentContext != null)) {
                        initialState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Accounts sharing a project code share one NominalProject instance.
                    ___loopItem.NominalProject = System.Linq.Enumerable.FirstOrDefault(childRecords_NominalProject, p => (p.NominalProjectCode == ___loopItem.NominalProjectCode));
                    if ((___loopItem.ParentContext != null)) {
                        ___loopItem.ParentContext.Entry(___loopItem).State = initialState;
                    }
                }
            }
            return records;
        }
        
        /// <summary>
        /// Takes projects from the caller's query, so no SalesToNominalCompany check is made;
        /// projects left out of the sub-query leave their accounts with null.
        /// </summary>
        public static System.Collections.Generic.List<SalesAccount> IncludeNominalProject(this System.Data.Entity.DbSet<SalesAccount> ___query, System.Linq.IQueryable<NominalProject> ___subQuery) {
            System.Collections.Generic.List<SalesAccount> records = System.Linq.Enumerable.ToList(___query);
            System.Collections.Generic.IEnumerable<string> ___NominalProjectCodes = System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(records, i => i.NominalProjectCode));
            System.Collections.Generic.List<NominalProject> childRecords_NominalProject;
            System.Data.Entity.EntityState initialState;
            if ((records.Count > 0)) {
                // Narrows the caller's project query by the account codes and loads it.
                childRecords_NominalProject = System.Linq.Enumerable.ToList(System.Linq.Queryable.Where(___subQuery, i => ___NominalProjectCodes.Contains(i.NominalProjectCode)));
                foreach (SalesAccount ___loopItem in records) {
                    initialState = System.Data.Entity.EntityState.Unchanged;
                    if ((___loopItem.ParentContext != null)) {
                        initialState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // With duplicate codes in the sub-query result, the first row wins.
                    ___loopItem.NominalProject = System.Linq.Enumerable.FirstOrDefault(childRecords_NominalProject, p => (p.NominalProjectCode == ___loopItem.NominalProjectCode));
                    if ((___loopItem.ParentContext != null)) {
                        ___loopItem.ParentContext.Entry(___loopItem).State = initialState;
                    }
                }
            }
            return records;
        }
        
        /// <summary>
        /// A whole project DbSet, filtered only by the account codes.
        /// </summary>
        public static System.Collections.Generic.List<SalesAccount> IncludeNominalProject(this System.Data.Entity.DbSet<SalesAccount> ___query, System.Data.Entity.DbSet<NominalProject> ___subQuery) {
            System.Collections.Generic.List<SalesAccount> records = System.Linq.Enumerable.ToList(___query);
            System.Collections.Generic.IEnumerable<string> ___NominalProjectCodes = System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(records, i => i.NominalProjectCode));
            System.Collections.Generic.List<NominalProject> childRecords_NominalProject;
            System.Data.Entity.EntityState initialState;
            if ((records.Count > 0)) {
                // One query, run only when there is at least one account.
                childRecords_NominalProject = System.Linq.Enumerable.ToList(System.Linq.Queryable.Where(___subQuery, i => ___NominalProjectCodes.Contains(i.NominalProjectCode)));
                foreach (SalesAccount ___loopItem in records) {
                    initialState = System.Data.Entity.EntityState.Unchanged;
                    if ((___loopItem.ParentContext != null)) {
                        initialState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Matching is done in memory against the loaded projects.
                    ___loopItem.NominalProject = System.Linq.Enumerable.FirstOrDefault(childRecords_NominalProject, p => (p.NominalProjectCode == ___loopItem.NominalProjectCode));
                    if ((___loopItem.ParentContext != null)) {
                        ___loopItem.ParentContext.Entry(___loopItem).State = initialState;
                    }
                }
            }
            return records;
        }
        
        /// <summary>
        /// The account query runs first and supplies the codes for the project query.
        /// </summary>
        public static System.Collections.Generic.List<SalesAccount> IncludeNominalProject(this System.Linq.IQueryable<SalesAccount> ___query, System.Linq.IQueryable<NominalProject> ___subQuery) {
            System.Collections.Generic.List<SalesAccount> records = System.Linq.Enumerable.ToList(___query);
            System.Collections.Generic.IEnumerable<string> ___NominalProjectCodes = System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(records, i => i.NominalProjectCode));
            System.Collections.Generic.List<NominalProject> childRecords_NominalProject;
            System.Data.Entity.EntityState initialState;
            if ((records.Count > 0)) {
                // The code filter is added onto the caller's project query.
                childRecords_NominalProject = System.Linq.Enumerable.ToList(System.Linq.Queryable.Where(___subQuery, i => ___NominalProjectCodes.Contains(i.NominalProjectCode)));
                foreach (SalesAccount ___loopItem in records) {
                    initialState = System.Data.Entity.EntityState.Unchanged;
                    if ((___loopItem.ParentContext != null)) {
                        initialState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // No match gives null, replacing any earlier NominalProject.
                    ___loopItem.NominalProject = System.Linq.Enumerable.FirstOrDefault(childRecords_NominalProject, p => (p.NominalProjectCode == ___loopItem.NominalProjectCode));
                    if ((___loopItem.ParentContext != null)) {
                        ___loopItem.ParentContext.Entry(___loopItem).State = initialState;
                    }
                }
            }
            return records;
        }
        
        /// <summary>
        /// Account query plus a whole project DbSet.
        /// </summary>
        public static System.Collections.Generic.List<SalesAccount> IncludeNominalProject(this System.Linq.IQueryable<SalesAccount> ___query, System.Data.Entity.DbSet<NominalProject> ___subQuery) {
            System.Collections.Generic.List<SalesAccount> records = System.Linq.Enumerable.ToList(___query);
            System.Collections.Generic.IEnumerable<string> ___NominalProjectCodes = System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(records, i => i.NominalProjectCode));
            System.Collections.Generic.List<NominalProject> childRecords_NominalProject;
            System.Data.Entity.EntityState initialState;
            if ((records.Count > 0)) {
                // Projects are fetched in one query filtered by the distinct codes.
                childRecords_NominalProject = System.Linq.Enumerable.ToList(System.Linq.Queryable.Where(___subQuery, i => ___NominalProjectCodes.Contains(i.NominalProjectCode)));
                foreach (SalesAccount ___loopItem in records) {
                    initialState = System.Data.Entity.EntityState.Unchanged;
                    if ((___loopItem.ParentContext != null)) {
                        initialState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // First matching project by ordinal string equality.
                    ___loopItem.NominalProject = System.Linq.Enumerable.FirstOrDefault(childRecords_NominalProject, p => (p.NominalProjectCode == ___loopItem.NominalProjectCode));
                    if ((___loopItem.ParentContext != null)) {
                        ___loopItem.ParentContext.Entry(___loopItem).State = initialState;
                    }
                }
            }
            return records;
        }
        
        /// <summary>
        /// Copies the in-memory accounts into a new list; the project source is
        /// SalesToNominalCompany on the first account's context.
        /// </summary>
        public static System.Collections.Generic.List<SalesAccount> IncludeNominalProject(this System.Collections.Generic.ICollection<SalesAccount> ___query) {
            System.Collections.Generic.List<SalesAccount> records = System.Linq.Enumerable.ToList(___query);
            System.Collections.Generic.IEnumerable<string> ___NominalProjectCodes = System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(records, i => i.NominalProjectCode));
            System.Collections.Generic.List<NominalProject> childRecords_NominalProject;
            System.Data.Entity.EntityState initialState;
            if ((records.Count > 0)) {
                // Needs the first account's context to be a CompanyDatabase with the project
                // database open.
                if ((((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)(records[0].ParentContext)).SalesToNominalCompany == null)) {
                    throw new System.Exception("SalesToNominalCompany database has not been opened. This must be opened before querying" +
                            " data from this database.");
                }
                // Loads the needed projects from the database for the in-memory accounts.
                childRecords_NominalProject = System.Linq.Enumerable.ToList(System.Linq.Queryable.Where(((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)(records[0].ParentContext)).SalesToNominalCompany.NominalProjects, i => ___NominalProjectCodes.Contains(i.NominalProjectCode)));
                foreach (SalesAccount ___loopItem in records) {
                    initialState = System.Data.Entity.EntityState.Unchanged;
                    if ((___loopItem.ParentContext != null)) {
                        initialState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Each account gets the first project with its code, or null.
                    ___loopItem.NominalProject = System.Linq.Enumerable.FirstOrDefault(childRecords_NominalProject, p => (p.NominalProjectCode == ___loopItem.NominalProjectCode));
                    if ((___loopItem.ParentContext != null)) {
                        ___loopItem.ParentContext.Entry(___loopItem).State = initialState;
                    }
                }
            }
            return records;
        }
        
        /// <summary>
        /// In-memory accounts with a caller-supplied project query; no context is needed to fetch
        /// projects.
        /// </summary>
        public static System.Collections.Generic.List<SalesAccount> IncludeNominalProject(this System.Collections.Generic.ICollection<SalesAccount> ___query, System.Linq.IQueryable<NominalProject> ___subQuery) {
            System.Collections.Generic.List<SalesAccount> records = System.Linq.Enumerable.ToList(___query);
            System.Collections.Generic.IEnumerable<string> ___NominalProjectCodes = System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(records, i => i.NominalProjectCode));
            System.Collections.Generic.List<NominalProject> childRecords_NominalProject;
            System.Data.Entity.EntityState initialState;
            if ((records.Count > 0)) {
                // The sub-query is narrowed to the collected codes and loaded.
                childRecords_NominalProject = System.Linq.Enumerable.ToList(System.Linq.Queryable.Where(___subQuery, i => ___NominalProjectCodes.Contains(i.NominalProjectCode)));
                foreach (SalesAccount ___loopItem in records) {
                    initialState = System.Data.Entity.EntityState.Unchanged;
                    if ((___loopItem.ParentContext != null)) {
                        initialState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // Accounts whose project is left out of the sub-query get null.
                    ___loopItem.NominalProject = System.Linq.Enumerable.FirstOrDefault(childRecords_NominalProject, p => (p.NominalProjectCode == ___loopItem.NominalProjectCode));
                    if ((___loopItem.ParentContext != null)) {
                        ___loopItem.ParentContext.Entry(___loopItem).State = initialState;
                    }
                }
            }
            return records;
        }
        
        /// <summary>
        /// In-memory accounts and a whole project DbSet filtered by their codes.
        /// </summary>
        public static System.Collections.Generic.List<SalesAccount> IncludeNominalProject(this System.Collections.Generic.ICollection<SalesAccount> ___query, System.Data.Entity.DbSet<NominalProject> ___subQuery) {
            System.Collections.Generic.List<SalesAccount> records = System.Linq.Enumerable.ToList(___query);
            System.Collections.Generic.IEnumerable<string> ___NominalProjectCodes = System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(records, i => i.NominalProjectCode));
            System.Collections.Generic.List<NominalProject> childRecords_NominalProject;
            System.Data.Entity.EntityState initialState;
            if ((records.Count > 0)) {
                // One query for all the needed projects.
                childRecords_NominalProject = System.Linq.Enumerable.ToList(System.Linq.Queryable.Where(___subQuery, i => ___NominalProjectCodes.Contains(i.NominalProjectCode)));
                foreach (SalesAccount ___loopItem in records) {
                    initialState = System.Data.Entity.EntityState.Unchanged;
                    if ((___loopItem.ParentContext != null)) {
                        initialState = ___loopItem.ParentContext.Entry(___loopItem).State;
                    }
                    // First match by code, or null when there is none.
                    ___loopItem.NominalProject = System.Linq.Enumerable.FirstOrDefault(childRecords_NominalProject, p => (p.NominalProjectCode == ___loopItem.NominalProjectCode));
                    if ((___loopItem.ParentContext != null)) {
                        // The account's tracked state goes back to what it was before the
                        // assignment.
                        ___loopItem.ParentContext.Entry(___loopItem).State = initialState;
                    }
                }
            }
            // Returns the new list holding the same account objects that were passed in.
            return records;
        }
    }
}
