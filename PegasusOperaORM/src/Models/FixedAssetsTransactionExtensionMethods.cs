/*
 * Fills one of three nominal-account references on fixed-asset transactions
 * (OrgDespThisPeriodAccount, OldNominalAccount or NewNominalAccount) by loading the transactions
 * into a list and then running one batched query for the matching NominalAccount rows. Each method
 * cuts the first twelve characters of a code field into an 8-character nominal account code and a
 * 4-character cost centre. It queries the accounts whose codes fall in both distinct sets, then
 * pairs each transaction with the first fetched row that matches its exact pair. The overloads
 * without a sub-query read accounts from the FixedAssetsToNominalCompany database of the first
 * transaction's CompanyDatabase context, which must already be opened; the sub-query overloads
 * read from a NominalAccount source the caller passes in. Around each assignment the transaction's
 * change-tracking state is saved and put back, and the filled list is returned.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Extenion Methods for FixedAssetsTransaction Active Record Class
    /// </summary>
    public static class FixedAssetsTransactionExtensionMethods
    {
        /// <summary>
        /// Include OrgDespThisPeriodAccount Linked Table
        /// </summary>
        /// <param name="___query">The Database Table / IQueryable Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeOrgDespThisPeriodAccount(this DbSet<FixedAssetsTransaction> ___query)
        {
            // Runs the whole query against the database here; every later step works on this
            // in-memory list, and anything the caller chains onto the returned List runs in memory
            // rather than as SQL.
            var _List = ___query.ToList();

            // Characters 0-7 of the code are taken as the nominal account code and characters 8-11
            // as the cost centre, so a code "ABCDEFGH0010" gives "ABCDEFGH" and "0010". Both
            // sequences are deferred, so nothing is cut on this line: the substrings are taken
            // when the account query below runs, and a null code or one shorter than 12 characters
            // throws at that point. When the list is empty the whole block is skipped, no account
            // query is made and the empty list is returned.
            var OrgDeprThisPeriodAccountCode1s = _List.Select(i => i.OrgDeprThisPeriodAccountCode.Substring(0, 8)).Distinct(); var OrgDeprThisPeriodAccountCode2s = _List.Select(i => i.OrgDeprThisPeriodAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {
                // Only the first transaction's ParentContext is consulted, and it must be a
                // CompanyDatabase for the cast to succeed; every transaction in the list is
                // matched against that one context's linked database.
                if (((CompanyDatabase)_List[0].ParentContext).FixedAssetsToNominalCompany == null)
                {
                    // Thrown before any account query runs and before any transaction is touched,
                    // so a failure here leaves all references and tracking states as they were.
                    throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // One round trip fetches the candidate accounts. The two code sets are filtered
                // independently, so the result can hold more than the needed pairs: transactions
                // coded ABCDEFGH0001 and IJKLMNOP0002 give the sets {ABCDEFGH, IJKLMNOP} and
                // {0001, 0002}, which also admit ABCDEFGH/0002 and IJKLMNOP/0001 if those rows
                // exist. The exact pair is picked per transaction in the loop below.
                var _Parent = ((CompanyDatabase)_List[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where(i => OrgDeprThisPeriodAccountCode1s.Contains(i.NominalAccountCode) && OrgDeprThisPeriodAccountCode2s.Contains(i.CostCentreCode)).ToList();

                // Every transaction in the list gets the property assigned, including those whose
                // pair was not fetched, which receive null.
                foreach (var _LoopItem in _List)
                {
                    // Unchanged is only a placeholder for a transaction without a context; it is
                    // never written back, because the restore below has the same null check.
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        // Captures the tracking state before the navigation property is set, so it
                        // can be written back once the assignment is done.
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.OrgDespThisPeriodAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.OrgDeprThisPeriodAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.OrgDeprThisPeriodAccountCode.Substring(8, 4));


                    // The assignment just above matches on the full pair, both the first 8 and the
                    // next 4 characters, with ordinal string equality in memory; with no match it
                    // stores null, replacing any value the property held, and when the fetched
                    // rows hold the same pair twice the first one in fetch order wins. Two
                    // transactions with the same code receive the same NominalAccount object.
                    if (_LoopItem.ParentContext != null)
                    {
                        // Writing the captured state back undoes whatever the change tracker
                        // recorded for the assignment, so a transaction that was Unchanged stays
                        // Unchanged for a later SaveChanges, and one that was Added or Modified
                        // keeps that state.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            // The list loaded at the top is returned as-is, now carrying the account references;
            // no new list is built.
            return _Package;
        }

        /// <summary>
        /// Include OrgDespThisPeriodAccount Linked Table
        /// </summary>
        /// <param name="___query">The Database Table / IQueryable Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeOrgDespThisPeriodAccount(this IQueryable<FixedAssetsTransaction> ___query)
        {
            // Same steps as the DbSet overload above; a DbSet argument binds to that overload
            // instead, because DbSet<T> is the more specific parameter type. Any Where, OrderBy or
            // Include already composed on the query runs here, and only the rows it returns get
            // the reference.
            var _List = ___query.ToList();

            // The code sets come only from the rows the query returned, so accounts are looked up
            // just for transactions that passed its filters. Example: rows coded X12345670001,
            // X12345670002 and Y76543210001 give two distinct account codes and two distinct cost
            // centres.
            var OrgDeprThisPeriodAccountCode1s = _List.Select(i => i.OrgDeprThisPeriodAccountCode.Substring(0, 8)).Distinct(); var OrgDeprThisPeriodAccountCode2s = _List.Select(i => i.OrgDeprThisPeriodAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {
                // The lookup does not go through the query's own provider; the account source is
                // taken from the first loaded row's context, which must be a CompanyDatabase.
                if (((CompanyDatabase)_List[0].ParentContext).FixedAssetsToNominalCompany == null)
                {
                    // Reached only when at least one row was loaded; an empty result returns
                    // before this check.
                    throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // Accounts come from the NominalAccounts set of the FixedAssetsToNominalCompany
                // database, filtered by both code sets in a single query.
                var _Parent = ((CompanyDatabase)_List[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where(i => OrgDeprThisPeriodAccountCode1s.Contains(i.NominalAccountCode) && OrgDeprThisPeriodAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    // State is saved per transaction because each row carries its own
                    // ParentContext reference, which may be null.
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.OrgDespThisPeriodAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.OrgDeprThisPeriodAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.OrgDeprThisPeriodAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Restoring per row keeps the reference assignment from changing what
                        // SaveChanges would write for this transaction.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            // Returns the materialised list; the IQueryable passed in is not changed and would
            // query again if enumerated.
            return _Package;
        }

        /// <summary>
        /// Include OrgDespThisPeriodAccount Sub Query
        /// </summary>
        /// <param name="___subQuery">The Sub Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeOrgDespThisPeriodAccount(this DbSet<FixedAssetsTransaction> ___query, IQueryable<NominalAccount> ___subQuery)
        {
            // Loads every transaction in the set, as the overload without a sub-query does.
            var _List = ___query.ToList();

            // Same cut as above on OrgDeprThisPeriodAccountCode: positions 0-7 as account, 8-11 as
            // cost centre; nothing is evaluated until the query below runs.
            var OrgDeprThisPeriodAccountCode1s = _List.Select(i => i.OrgDeprThisPeriodAccountCode.Substring(0, 8)).Distinct(); var OrgDeprThisPeriodAccountCode2s = _List.Select(i => i.OrgDeprThisPeriodAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {

                // The caller's sub-query replaces the FixedAssetsToNominalCompany lookup, so this
                // overload has no opened-database check and no cast of ParentContext. The code-set
                // filter is appended to the sub-query, so any filter the caller already applied
                // narrows the candidates further, and an account it excludes leaves that
                // transaction's reference null.
                var _Parent = ___subQuery.Where(i => OrgDeprThisPeriodAccountCode1s.Contains(i.NominalAccountCode) && OrgDeprThisPeriodAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        // Tracking state still comes from each transaction's own context, even
                        // though the accounts may come from another context or source.
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.OrgDespThisPeriodAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.OrgDeprThisPeriodAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.OrgDeprThisPeriodAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Put back after the assignment so that joining data from a separate
                        // account source does not alter how this transaction is tracked.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            // Same list instance as loaded at the top.
            return _Package;
        }

        /// <summary>
        /// Include OrgDespThisPeriodAccount Sub Query
        /// </summary>
        /// <param name="___subQuery">The Sub Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeOrgDespThisPeriodAccount(this DbSet<FixedAssetsTransaction> ___query, DbSet<NominalAccount> ___subQuery)
        {
            // A DbSet<NominalAccount> argument binds here rather than to the
            // IQueryable<NominalAccount> overload, as the more specific type; the body is the
            // same.
            var _List = ___query.ToList();

            var OrgDeprThisPeriodAccountCode1s = _List.Select(i => i.OrgDeprThisPeriodAccountCode.Substring(0, 8)).Distinct(); var OrgDeprThisPeriodAccountCode2s = _List.Select(i => i.OrgDeprThisPeriodAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {

                // Filters the whole NominalAccounts set of whichever context the caller passed, so
                // the accounts need not come from the database that FixedAssetsToNominalCompany
                // points to.
                var _Parent = ___subQuery.Where(i => OrgDeprThisPeriodAccountCode1s.Contains(i.NominalAccountCode) && OrgDeprThisPeriodAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        // Captured before the assignment, restored after it.
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.OrgDespThisPeriodAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.OrgDeprThisPeriodAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.OrgDeprThisPeriodAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Restores the captured state so the assignment does not leave this
                        // transaction tracked differently than before.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            return _Package;
        }

        /// <summary>
        /// Include OrgDespThisPeriodAccount Sub Query
        /// </summary>
        /// <param name="___subQuery">The Sub Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeOrgDespThisPeriodAccount(this IQueryable<FixedAssetsTransaction> ___query, IQueryable<NominalAccount> ___subQuery)
        {
            // Executes the composed transaction query once; both the transaction source and the
            // account source here are arbitrary queries supplied by the caller.
            var _List = ___query.ToList();

            var OrgDeprThisPeriodAccountCode1s = _List.Select(i => i.OrgDeprThisPeriodAccountCode.Substring(0, 8)).Distinct(); var OrgDeprThisPeriodAccountCode2s = _List.Select(i => i.OrgDeprThisPeriodAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {

                // Candidate accounts are the sub-query's rows whose account code is in the first
                // set and whose cost centre is in the second; a row that passes both tests but
                // pairs with no transaction is fetched and then left unused.
                var _Parent = ___subQuery.Where(i => OrgDeprThisPeriodAccountCode1s.Contains(i.NominalAccountCode) && OrgDeprThisPeriodAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        // Read before the navigation property is assigned, so the exact earlier
                        // state can be written back.
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.OrgDespThisPeriodAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.OrgDeprThisPeriodAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.OrgDeprThisPeriodAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            // Returns the loaded list; the sub-query passed in is not changed.
            return _Package;
        }

        /// <summary>
        /// Include OrgDespThisPeriodAccount Sub Query
        /// </summary>
        /// <param name="___subQuery">The Sub Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeOrgDespThisPeriodAccount(this IQueryable<FixedAssetsTransaction> ___query, DbSet<NominalAccount> ___subQuery)
        {
            // IQueryable transactions with a DbSet of accounts; a DbSet argument binds here rather
            // than to the IQueryable<NominalAccount> form.
            var _List = ___query.ToList();

            var OrgDeprThisPeriodAccountCode1s = _List.Select(i => i.OrgDeprThisPeriodAccountCode.Substring(0, 8)).Distinct(); var OrgDeprThisPeriodAccountCode2s = _List.Select(i => i.OrgDeprThisPeriodAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {

                // One query over the passed account set; if no transactions were loaded this never
                // runs.
                var _Parent = ___subQuery.Where(i => OrgDeprThisPeriodAccountCode1s.Contains(i.NominalAccountCode) && OrgDeprThisPeriodAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.OrgDespThisPeriodAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.OrgDeprThisPeriodAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.OrgDeprThisPeriodAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Puts back the state saved before the assignment, keeping the lookup from
                        // affecting a later SaveChanges for this row.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            return _Package;
        }

        /// <summary>
        /// Include OrgDespThisPeriodAccount Linked Table
        /// </summary>
        /// <param name="___query">The Collection</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeOrgDespThisPeriodAccount(this ICollection<FixedAssetsTransaction> ___query)
        {
            // ToList copies the collection's references into a new List, so the returned list is a
            // different object from ___query, but the transactions in it are the same instances
            // and the references assigned below are visible through the original collection as
            // well. No database query is made for the transactions themselves.
            var _List = ___query.ToList();

            var OrgDeprThisPeriodAccountCode1s = _List.Select(i => i.OrgDeprThisPeriodAccountCode.Substring(0, 8)).Distinct(); var OrgDeprThisPeriodAccountCode2s = _List.Select(i => i.OrgDeprThisPeriodAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {
                // All transactions in the collection are matched through the first one's context,
                // even if others were loaded by a different context; that context must be a
                // CompanyDatabase.
                if (((CompanyDatabase)_List[0].ParentContext).FixedAssetsToNominalCompany == null)
                {
                    throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // The linked database is queried once for the whole collection; a collection of 50
                // transactions sharing 3 account codes and 2 cost centres sends just those 5
                // values.
                var _Parent = ((CompanyDatabase)_List[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where(i => OrgDeprThisPeriodAccountCode1s.Contains(i.NominalAccountCode) && OrgDeprThisPeriodAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.OrgDespThisPeriodAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.OrgDeprThisPeriodAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.OrgDeprThisPeriodAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Restored per item so that tracked entities in the caller's collection
                        // keep their earlier state.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            // A new List holding the same transactions as the collection passed in.
            return _Package;
        }

        /// <summary>
        /// Include OrgDespThisPeriodAccount Sub Query
        /// </summary>
        /// <param name="___subQuery">The Sub Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeOrgDespThisPeriodAccount(this ICollection<FixedAssetsTransaction> ___query, IQueryable<NominalAccount> ___subQuery)
        {
            // Copies the collection's references into a new list; the transactions themselves are
            // shared with the caller's collection.
            var _List = ___query.ToList();

            var OrgDeprThisPeriodAccountCode1s = _List.Select(i => i.OrgDeprThisPeriodAccountCode.Substring(0, 8)).Distinct(); var OrgDeprThisPeriodAccountCode2s = _List.Select(i => i.OrgDeprThisPeriodAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {

                // Only the caller's sub-query is consulted, so no CompanyDatabase context is
                // required on the collection's items here.
                var _Parent = ___subQuery.Where(i => OrgDeprThisPeriodAccountCode1s.Contains(i.NominalAccountCode) && OrgDeprThisPeriodAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.OrgDespThisPeriodAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.OrgDeprThisPeriodAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.OrgDeprThisPeriodAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Items whose ParentContext is null were assigned without any state
                        // capture or restore.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            return _Package;
        }

        /// <summary>
        /// Include OrgDespThisPeriodAccount Sub Query
        /// </summary>
        /// <param name="___subQuery">The Sub Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeOrgDespThisPeriodAccount(this ICollection<FixedAssetsTransaction> ___query, DbSet<NominalAccount> ___subQuery)
        {
            // Collection plus a DbSet of accounts: the collection is copied, then the passed
            // account set is queried once.
            var _List = ___query.ToList();

            var OrgDeprThisPeriodAccountCode1s = _List.Select(i => i.OrgDeprThisPeriodAccountCode.Substring(0, 8)).Distinct(); var OrgDeprThisPeriodAccountCode2s = _List.Select(i => i.OrgDeprThisPeriodAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {

                // Accounts are fetched from the given set only, filtered by the two independent
                // code sets, so extra cross-pairs may be fetched.
                var _Parent = ___subQuery.Where(i => OrgDeprThisPeriodAccountCode1s.Contains(i.NominalAccountCode) && OrgDeprThisPeriodAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.OrgDespThisPeriodAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.OrgDeprThisPeriodAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.OrgDeprThisPeriodAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Restoring the state keeps the account assignment from changing this
                        // item's tracking.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            return _Package;
        }

        /// <summary>
        /// Include OldNominalAccount Linked Table
        /// </summary>
        /// <param name="___query">The Database Table / IQueryable Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeOldNominalAccount(this DbSet<FixedAssetsTransaction> ___query)
        {
            // Same approach as the OrgDespThisPeriodAccount methods, now reading
            // OldNominalAccountCode and filling OldNominalAccount; the whole set is loaded here.
            var _List = ___query.ToList();

            // OldNominalAccountCode must be at least 12 characters and not null; for
            // "10001000CC01" the account part is "10001000" and the cost centre "CC01". An empty
            // set skips the lookup.
            var OldNominalAccountCode1s = _List.Select(i => i.OldNominalAccountCode.Substring(0, 8)).Distinct(); var OldNominalAccountCode2s = _List.Select(i => i.OldNominalAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {
                if (((CompanyDatabase)_List[0].ParentContext).FixedAssetsToNominalCompany == null)
                {
                    throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // The first transaction's context decides which FixedAssetsToNominalCompany
                // database is read for every transaction; one query fetches all candidates.
                var _Parent = ((CompanyDatabase)_List[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where(i => OldNominalAccountCode1s.Contains(i.NominalAccountCode) && OldNominalAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        // Saving the state first lets the assignment below be done without leaving
                        // a trace in the change tracker.
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.OldNominalAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.OldNominalAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.OldNominalAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // If the exact pair is missing from the fetched rows, OldNominalAccount is
                        // set to null; the captured state is then restored either way.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            // Same list as loaded, with OldNominalAccount filled where a match was found.
            return _Package;
        }

        /// <summary>
        /// Include OldNominalAccount Linked Table
        /// </summary>
        /// <param name="___query">The Database Table / IQueryable Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeOldNominalAccount(this IQueryable<FixedAssetsTransaction> ___query)
        {
            // Any filters already on the query run here; an IQueryable that is a DbSet binds to
            // the overload above instead.
            var _List = ___query.ToList();

            // Two transactions with codes "10001000CC01" and "10001000CC02" give one account code
            // and two cost centres, so the IN lists hold 1 and 2 values.
            var OldNominalAccountCode1s = _List.Select(i => i.OldNominalAccountCode.Substring(0, 8)).Distinct(); var OldNominalAccountCode2s = _List.Select(i => i.OldNominalAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {
                if (((CompanyDatabase)_List[0].ParentContext).FixedAssetsToNominalCompany == null)
                {
                    throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // Accounts are drawn from the FixedAssetsToNominalCompany database reached through
                // the first row's CompanyDatabase context.
                var _Parent = ((CompanyDatabase)_List[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where(i => OldNominalAccountCode1s.Contains(i.NominalAccountCode) && OldNominalAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.OldNominalAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.OldNominalAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.OldNominalAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Writes back the state read before the assignment.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            return _Package;
        }

        /// <summary>
        /// Include OldNominalAccount Sub Query
        /// </summary>
        /// <param name="___subQuery">The Sub Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeOldNominalAccount(this DbSet<FixedAssetsTransaction> ___query, IQueryable<NominalAccount> ___subQuery)
        {
            // Loads all transactions; the OldNominalAccount accounts come from the sub-query
            // instead of the linked database.
            var _List = ___query.ToList();

            var OldNominalAccountCode1s = _List.Select(i => i.OldNominalAccountCode.Substring(0, 8)).Distinct(); var OldNominalAccountCode2s = _List.Select(i => i.OldNominalAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {

                // The code-set filter is added on top of the caller's sub-query; an account the
                // sub-query already excludes cannot be matched, and the transaction gets null.
                var _Parent = ___subQuery.Where(i => OldNominalAccountCode1s.Contains(i.NominalAccountCode) && OldNominalAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.OldNominalAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.OldNominalAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.OldNominalAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Restores the tracking state captured before OldNominalAccount was set.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            return _Package;
        }

        /// <summary>
        /// Include OldNominalAccount Sub Query
        /// </summary>
        /// <param name="___subQuery">The Sub Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeOldNominalAccount(this DbSet<FixedAssetsTransaction> ___query, DbSet<NominalAccount> ___subQuery)
        {
            // DbSet of transactions with a DbSet of accounts; the more specific overload for two
            // DbSet arguments.
            var _List = ___query.ToList();

            var OldNominalAccountCode1s = _List.Select(i => i.OldNominalAccountCode.Substring(0, 8)).Distinct(); var OldNominalAccountCode2s = _List.Select(i => i.OldNominalAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {

                // The passed account set is queried once with both code sets; there is no
                // opened-database check in this overload.
                var _Parent = ___subQuery.Where(i => OldNominalAccountCode1s.Contains(i.NominalAccountCode) && OldNominalAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.OldNominalAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.OldNominalAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.OldNominalAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Keeps the transaction's earlier tracking state after the reference has
                        // been set.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            return _Package;
        }

        /// <summary>
        /// Include OldNominalAccount Sub Query
        /// </summary>
        /// <param name="___subQuery">The Sub Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeOldNominalAccount(this IQueryable<FixedAssetsTransaction> ___query, IQueryable<NominalAccount> ___subQuery)
        {
            // Both sources are caller-composed queries; the transaction query runs first and the
            // account query runs only if it returned rows.
            var _List = ___query.ToList();

            var OldNominalAccountCode1s = _List.Select(i => i.OldNominalAccountCode.Substring(0, 8)).Distinct(); var OldNominalAccountCode2s = _List.Select(i => i.OldNominalAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {

                // Fetched accounts are matched per transaction on the full pair, so a cross-pair
                // fetched by the independent IN filters is ignored unless some transaction has
                // exactly that code.
                var _Parent = ___subQuery.Where(i => OldNominalAccountCode1s.Contains(i.NominalAccountCode) && OldNominalAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.OldNominalAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.OldNominalAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.OldNominalAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Restored so the lookup leaves tracking unchanged.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            return _Package;
        }

        /// <summary>
        /// Include OldNominalAccount Sub Query
        /// </summary>
        /// <param name="___subQuery">The Sub Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeOldNominalAccount(this IQueryable<FixedAssetsTransaction> ___query, DbSet<NominalAccount> ___subQuery)
        {
            // Transaction query plus a DbSet of accounts; the query runs here.
            var _List = ___query.ToList();

            var OldNominalAccountCode1s = _List.Select(i => i.OldNominalAccountCode.Substring(0, 8)).Distinct(); var OldNominalAccountCode2s = _List.Select(i => i.OldNominalAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {

                // A single query against the given account set; duplicates of a pair in it resolve
                // to the first row returned.
                var _Parent = ___subQuery.Where(i => OldNominalAccountCode1s.Contains(i.NominalAccountCode) && OldNominalAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.OldNominalAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.OldNominalAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.OldNominalAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Writes back the state saved before OldNominalAccount was assigned.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            return _Package;
        }

        /// <summary>
        /// Include OldNominalAccount Linked Table
        /// </summary>
        /// <param name="___query">The Collection</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeOldNominalAccount(this ICollection<FixedAssetsTransaction> ___query)
        {
            // Copies the collection into a new list of the same transaction instances; no
            // transaction query runs.
            var _List = ___query.ToList();

            var OldNominalAccountCode1s = _List.Select(i => i.OldNominalAccountCode.Substring(0, 8)).Distinct(); var OldNominalAccountCode2s = _List.Select(i => i.OldNominalAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {
                // Requires the first item's CompanyDatabase to have FixedAssetsToNominalCompany
                // opened; otherwise this throws before any item is changed.
                if (((CompanyDatabase)_List[0].ParentContext).FixedAssetsToNominalCompany == null)
                {
                    throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // One query to the linked database covers the whole collection, filtered by the
                // distinct account codes and cost centres.
                var _Parent = ((CompanyDatabase)_List[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where(i => OldNominalAccountCode1s.Contains(i.NominalAccountCode) && OldNominalAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.OldNominalAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.OldNominalAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.OldNominalAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Restores each item's tracking state so assigning OldNominalAccount does
                        // not change what SaveChanges would write.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            return _Package;
        }

        /// <summary>
        /// Include OldNominalAccount Sub Query
        /// </summary>
        /// <param name="___subQuery">The Sub Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeOldNominalAccount(this ICollection<FixedAssetsTransaction> ___query, IQueryable<NominalAccount> ___subQuery)
        {
            // Copies the collection; OldNominalAccount accounts come from the caller's sub-query.
            var _List = ___query.ToList();

            var OldNominalAccountCode1s = _List.Select(i => i.OldNominalAccountCode.Substring(0, 8)).Distinct(); var OldNominalAccountCode2s = _List.Select(i => i.OldNominalAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {

                // The sub-query is extended with the code-set filter and executed once.
                var _Parent = ___subQuery.Where(i => OldNominalAccountCode1s.Contains(i.NominalAccountCode) && OldNominalAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.OldNominalAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.OldNominalAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.OldNominalAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Puts back the state read before the assignment.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            return _Package;
        }

        /// <summary>
        /// Include OldNominalAccount Sub Query
        /// </summary>
        /// <param name="___subQuery">The Sub Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeOldNominalAccount(this ICollection<FixedAssetsTransaction> ___query, DbSet<NominalAccount> ___subQuery)
        {
            // Collection of transactions with a DbSet of accounts; the collection is copied first.
            var _List = ___query.ToList();

            var OldNominalAccountCode1s = _List.Select(i => i.OldNominalAccountCode.Substring(0, 8)).Distinct(); var OldNominalAccountCode2s = _List.Select(i => i.OldNominalAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {

                // Queries the passed account set once; only rows matching a transaction's exact
                // pair are used.
                var _Parent = ___subQuery.Where(i => OldNominalAccountCode1s.Contains(i.NominalAccountCode) && OldNominalAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.OldNominalAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.OldNominalAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.OldNominalAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Restores the state captured before OldNominalAccount was set.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            // A new List of the collection's transactions with OldNominalAccount filled in.
            return _Package;
        }

        /// <summary>
        /// Include NewNominalAccount Linked Table
        /// </summary>
        /// <param name="___query">The Database Table / IQueryable Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeNewNominalAccount(this DbSet<FixedAssetsTransaction> ___query)
        {
            // Same approach again, now reading NewNominalAccountCode and filling
            // NewNominalAccount; the whole set is loaded here.
            var _List = ___query.ToList();

            // NewNominalAccountCode is cut at positions 0-7 and 8-11; "20002000B001" gives
            // "20002000" and "B001". Characters after the twelfth play no part in the match.
            var NewNominalAccountCode1s = _List.Select(i => i.NewNominalAccountCode.Substring(0, 8)).Distinct(); var NewNominalAccountCode2s = _List.Select(i => i.NewNominalAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {
                if (((CompanyDatabase)_List[0].ParentContext).FixedAssetsToNominalCompany == null)
                {
                    throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // One query against the first row's FixedAssetsToNominalCompany database fetches
                // all candidate accounts for NewNominalAccount.
                var _Parent = ((CompanyDatabase)_List[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where(i => NewNominalAccountCode1s.Contains(i.NominalAccountCode) && NewNominalAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        // Captures the state so the NewNominalAccount assignment can be undone in
                        // the change tracker.
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.NewNominalAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.NewNominalAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.NewNominalAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // With no exact match NewNominalAccount becomes null; either way the
                        // earlier tracking state is written back.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            // The loaded list, now with NewNominalAccount set on each transaction.
            return _Package;
        }

        /// <summary>
        /// Include NewNominalAccount Linked Table
        /// </summary>
        /// <param name="___query">The Database Table / IQueryable Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeNewNominalAccount(this IQueryable<FixedAssetsTransaction> ___query)
        {
            // Filters composed on the query run here; DbSet arguments bind to the overload above.
            var _List = ___query.ToList();

            var NewNominalAccountCode1s = _List.Select(i => i.NewNominalAccountCode.Substring(0, 8)).Distinct(); var NewNominalAccountCode2s = _List.Select(i => i.NewNominalAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {
                // Checked only when rows were loaded; a missing linked database causes an
                // exception rather than null references.
                if (((CompanyDatabase)_List[0].ParentContext).FixedAssetsToNominalCompany == null)
                {
                    throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // Fetches NewNominalAccount candidates from the linked company database in a
                // single round trip.
                var _Parent = ((CompanyDatabase)_List[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where(i => NewNominalAccountCode1s.Contains(i.NominalAccountCode) && NewNominalAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.NewNominalAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.NewNominalAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.NewNominalAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Restores the tracking state read before the assignment.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            return _Package;
        }

        /// <summary>
        /// Include NewNominalAccount Sub Query
        /// </summary>
        /// <param name="___subQuery">The Sub Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeNewNominalAccount(this DbSet<FixedAssetsTransaction> ___query, IQueryable<NominalAccount> ___subQuery)
        {
            // Loads all transactions; NewNominalAccount accounts come from the sub-query passed
            // in.
            var _List = ___query.ToList();

            var NewNominalAccountCode1s = _List.Select(i => i.NewNominalAccountCode.Substring(0, 8)).Distinct(); var NewNominalAccountCode2s = _List.Select(i => i.NewNominalAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {

                // The code-set filter is appended to the caller's sub-query, so the candidates
                // must satisfy both the caller's conditions and the code sets.
                var _Parent = ___subQuery.Where(i => NewNominalAccountCode1s.Contains(i.NominalAccountCode) && NewNominalAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.NewNominalAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.NewNominalAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.NewNominalAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Writes back the state captured before NewNominalAccount was assigned.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            return _Package;
        }

        /// <summary>
        /// Include NewNominalAccount Sub Query
        /// </summary>
        /// <param name="___subQuery">The Sub Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeNewNominalAccount(this DbSet<FixedAssetsTransaction> ___query, DbSet<NominalAccount> ___subQuery)
        {
            // DbSet of transactions with a DbSet of accounts; the body matches the sub-query
            // overload.
            var _List = ___query.ToList();

            var NewNominalAccountCode1s = _List.Select(i => i.NewNominalAccountCode.Substring(0, 8)).Distinct(); var NewNominalAccountCode2s = _List.Select(i => i.NewNominalAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {

                // The passed account set is queried once; accounts from any context can be
                // attached this way.
                var _Parent = ___subQuery.Where(i => NewNominalAccountCode1s.Contains(i.NominalAccountCode) && NewNominalAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.NewNominalAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.NewNominalAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.NewNominalAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Keeps the transaction's tracking state as it was before the lookup.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            return _Package;
        }

        /// <summary>
        /// Include NewNominalAccount Sub Query
        /// </summary>
        /// <param name="___subQuery">The Sub Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeNewNominalAccount(this IQueryable<FixedAssetsTransaction> ___query, IQueryable<NominalAccount> ___subQuery)
        {
            // Both sources are caller-composed queries; the transactions are materialised first.
            var _List = ___query.ToList();

            var NewNominalAccountCode1s = _List.Select(i => i.NewNominalAccountCode.Substring(0, 8)).Distinct(); var NewNominalAccountCode2s = _List.Select(i => i.NewNominalAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {

                // The account query runs only when at least one transaction was returned.
                var _Parent = ___subQuery.Where(i => NewNominalAccountCode1s.Contains(i.NominalAccountCode) && NewNominalAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.NewNominalAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.NewNominalAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.NewNominalAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Restores the captured state after NewNominalAccount is set.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            return _Package;
        }

        /// <summary>
        /// Include NewNominalAccount Sub Query
        /// </summary>
        /// <param name="___subQuery">The Sub Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeNewNominalAccount(this IQueryable<FixedAssetsTransaction> ___query, DbSet<NominalAccount> ___subQuery)
        {
            // Transaction query plus a DbSet of accounts.
            var _List = ___query.ToList();

            var NewNominalAccountCode1s = _List.Select(i => i.NewNominalAccountCode.Substring(0, 8)).Distinct(); var NewNominalAccountCode2s = _List.Select(i => i.NewNominalAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {

                // Single filtered query over the given account set for NewNominalAccount.
                var _Parent = ___subQuery.Where(i => NewNominalAccountCode1s.Contains(i.NominalAccountCode) && NewNominalAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.NewNominalAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.NewNominalAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.NewNominalAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Puts back the tracking state read before the assignment.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            return _Package;
        }

        /// <summary>
        /// Include NewNominalAccount Linked Table
        /// </summary>
        /// <param name="___query">The Collection</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeNewNominalAccount(this ICollection<FixedAssetsTransaction> ___query)
        {
            // Copies the collection into a new list that shares the same transaction instances; no
            // transaction query runs.
            var _List = ___query.ToList();

            // Codes come from every item in the collection, so a collection of 10 items with one
            // shared code sends one account code and one cost centre.
            var NewNominalAccountCode1s = _List.Select(i => i.NewNominalAccountCode.Substring(0, 8)).Distinct(); var NewNominalAccountCode2s = _List.Select(i => i.NewNominalAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {
                if (((CompanyDatabase)_List[0].ParentContext).FixedAssetsToNominalCompany == null)
                {
                    throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
                }

                // Candidate accounts are read from the FixedAssetsToNominalCompany database of the
                // first item's context.
                var _Parent = ((CompanyDatabase)_List[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where(i => NewNominalAccountCode1s.Contains(i.NominalAccountCode) && NewNominalAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.NewNominalAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.NewNominalAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.NewNominalAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Restores each item's state so the NewNominalAccount assignment does not
                        // change it.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            return _Package;
        }

        /// <summary>
        /// Include NewNominalAccount Sub Query
        /// </summary>
        /// <param name="___subQuery">The Sub Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeNewNominalAccount(this ICollection<FixedAssetsTransaction> ___query, IQueryable<NominalAccount> ___subQuery)
        {
            // Copies the collection; NewNominalAccount accounts come from the caller's sub-query.
            var _List = ___query.ToList();

            var NewNominalAccountCode1s = _List.Select(i => i.NewNominalAccountCode.Substring(0, 8)).Distinct(); var NewNominalAccountCode2s = _List.Select(i => i.NewNominalAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {

                // Extends the sub-query with the code-set filter and runs it once.
                var _Parent = ___subQuery.Where(i => NewNominalAccountCode1s.Contains(i.NominalAccountCode) && NewNominalAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.NewNominalAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.NewNominalAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.NewNominalAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Writes back the state captured before the assignment.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            return _Package;
        }

        /// <summary>
        /// Include NewNominalAccount Sub Query
        /// </summary>
        /// <param name="___subQuery">The Sub Query</param>
        /// <returns>Result</returns>
        public static List<FixedAssetsTransaction> IncludeNewNominalAccount(this ICollection<FixedAssetsTransaction> ___query, DbSet<NominalAccount> ___subQuery)
        {
            // Collection of transactions with a DbSet of accounts; the collection is copied first.
            var _List = ___query.ToList();

            var NewNominalAccountCode1s = _List.Select(i => i.NewNominalAccountCode.Substring(0, 8)).Distinct(); var NewNominalAccountCode2s = _List.Select(i => i.NewNominalAccountCode.Substring(8, 4)).Distinct(); if (_List.Count > 0)
            {

                // Queries the passed account set once for all items in the collection.
                var _Parent = ___subQuery.Where(i => NewNominalAccountCode1s.Contains(i.NominalAccountCode) && NewNominalAccountCode2s.Contains(i.CostCentreCode)).ToList();

                foreach (var _LoopItem in _List)
                {
                    var _ParentState = EntityState.Unchanged;
                    if (_LoopItem.ParentContext != null)
                    {
                        _ParentState = _LoopItem.ParentContext.Entry(_LoopItem).State;
                    }


                    //Assign Parent Record
                    _LoopItem.NewNominalAccount = _Parent.FirstOrDefault(p => p.NominalAccountCode == _LoopItem.NewNominalAccountCode.Substring(0, 8) && p.CostCentreCode == _LoopItem.NewNominalAccountCode.Substring(8, 4));


                    if (_LoopItem.ParentContext != null)
                    {
                        // Restores each item's tracking state after NewNominalAccount is set.
                        _LoopItem.ParentContext.Entry(_LoopItem).State = _ParentState;
                    }
                }
            }
            var _Package = _List;
            // A new List of the collection's transactions with NewNominalAccount filled where a
            // match was found.
            return _Package;
        }

    }
}
