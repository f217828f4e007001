/*
 * Attaches related NominalAccount records to fixed-asset records for four navigation properties:
 * OriginalCostAccount, DepreciationToDateAccount, DisposalAdjustmentAccount and
 * DepreciationAccount. Each property has nine overloads that differ only in where the assets and
 * the accounts come from. Each method loads the assets and splits every 12-character account code
 * into an 8-character nominal code and a 4-character cost-centre code. It then fetches candidate
 * accounts in one query and matches each asset to its exact pair in memory, saving and restoring
 * the asset's tracked state around the assignment. Overloads without an account source read from
 * the first asset's CompanyDatabase, whose FixedAssetsToNominalCompany must already be open.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// Every method returns a List rather than a query, so a call ends query composition and any
	/// Where or OrderBy must be applied to the source beforehand. A returned List binds to the
	/// ICollection overloads, which lets calls chain, e.g.
	/// assets.IncludeOriginalCostAccount().IncludeDepreciationAccount().
	/// </summary>
	public static class FixedAssetsAssetExtensionMethods
	{
		/// <summary>
		/// Whole-DbSet form: ToList loads every row of the set before any account lookup. On
		/// return, OriginalCostAccount on each asset holds the matching NominalAccount, or null
		/// where none matches.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeOriginalCostAccount(this DbSet<FixedAssetsAsset> ___query)
		{
			// Materializing first means the account query runs afterwards as a separate command;
			// this new list is what the method returns.
			var list___query = ___query.ToList();
			// Deferred, so this Distinct is evaluated only when the account query below is built,
			// and never for an empty list. At that point every OriginalCostAccountCode must be
			// non-null and at least 8 characters long, or Substring throws. Example:
			// "401000000010" gives "40100000".
			var list___query1 = list___query.Select( i => i.OriginalCostAccountCode.Substring( 0, 8)).Distinct();
			// Characters 8 to 11 form the cost-centre part, so each code needs at least 12
			// characters or Substring throws ArgumentOutOfRangeException. Example: "401000000010"
			// gives "0010".
			var list___query2 = list___query.Select( i => i.OriginalCostAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myOriginalCostAccount;
		
			// Empty input skips the lookup entirely: there is no cast, no company check and no
			// account query, and an empty list is returned.
			if (list___query.Count > 0)
			{
				// Only the first asset's ParentContext is consulted, and it must be a
				// CompanyDatabase or the cast throws InvalidCastException. Accounts for every
				// asset in the list come from that one company.
				if (((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany == null)
				{
					// Thrown before any account query runs, so no asset receives a navigation
					// value when the company is closed.
					throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
			
				// The two code sets are filtered independently, so the result can be a superset.
				// Assets "401000000010" and "502000000020" fetch whichever of 40100000/0010,
				// 40100000/0020, 50200000/0010 and 50200000/0020 exist. The exact pairing is made
				// per asset in the loop. Each local Contains becomes an IN list in the generated
				// SQL.
				myOriginalCostAccount = ((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				// Each asset scans the fetched accounts linearly, so the cost grows with the
				// number of assets times the number of fetched accounts.
				foreach (var loopItem in list___query)
				{
					// This default applies only when the asset has no context, and in that case it
					// is never written back.
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						// Captured before the navigation property is set so it can be put back
						// afterwards. The lookup should not change what the context reports for
						// the asset.
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					// FirstOrDefault gives null when the pair is absent from the fetched accounts,
					// and the first match when several accounts share a code and cost centre.
					// Substring runs again for each candidate compared.
					loopItem.OriginalCostAccount = myOriginalCostAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.OriginalCostAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.OriginalCostAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						// Re-applied after the assignment, so an asset that was Unchanged,
						// Modified or Added stays in that state rather than taking one caused by
						// filling in the navigation property.
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			// The list holds the same asset objects that were loaded; when it is non-empty,
			// OriginalCostAccount has been assigned on every one, possibly to null.
			return list___query;
		}
		/// <summary>
		/// Same flow as the DbSet form, for a query the caller has already shaped. Only the rows it
		/// returns are loaded, in its order, and only their codes feed the account query. A DbSet
		/// argument binds to the DbSet overload instead.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeOriginalCostAccount(this IQueryable<FixedAssetsAsset> ___query)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.OriginalCostAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.OriginalCostAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myOriginalCostAccount;
		
			if (list___query.Count > 0)
			{
				// A non-empty result still needs a CompanyDatabase context on its first asset,
				// exactly as for the DbSet form.
				if (((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany == null)
				{
					throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
			
				myOriginalCostAccount = ((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.OriginalCostAccount = myOriginalCostAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.OriginalCostAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.OriginalCostAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// Reads accounts from ___subQuery instead of the linked company, so there is no cast and
		/// no open-company check; ParentContext matters only for state tracking. A caller can
		/// pre-filter ___subQuery, and accounts excluded there leave OriginalCostAccount null on
		/// the assets that would have matched them.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeOriginalCostAccount(this DbSet<FixedAssetsAsset> ___query, IQueryable<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.OriginalCostAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.OriginalCostAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myOriginalCostAccount;
		
			if (list___query.Count > 0)
			{
			
				// The code-set filter is appended to whatever ___subQuery already contains and run
				// once by ToList. It does not run at all when there are no assets.
				myOriginalCostAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.OriginalCostAccount = myOriginalCostAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.OriginalCostAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.OriginalCostAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// Same as the IQueryable ___subQuery variant; this signature lets a plain
		/// DbSet&lt;NominalAccount&gt; bind directly. The accounts come from whichever context owns
		/// that set.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeOriginalCostAccount(this DbSet<FixedAssetsAsset> ___query, DbSet<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.OriginalCostAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.OriginalCostAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myOriginalCostAccount;
		
			if (list___query.Count > 0)
			{
			
				// With a whole DbSet, the two code sets are the only narrowing applied.
				myOriginalCostAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.OriginalCostAccount = myOriginalCostAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.OriginalCostAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.OriginalCostAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// Both sides are composable queries. The asset query runs first through ToList, then the
		/// account query runs with the derived code sets, so the two execute as separate commands
		/// with no join in the database.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeOriginalCostAccount(this IQueryable<FixedAssetsAsset> ___query, IQueryable<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.OriginalCostAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.OriginalCostAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myOriginalCostAccount;
		
			if (list___query.Count > 0)
			{
			
				// Any filter already on ___subQuery combines with the code-set test; an account
				// must pass both to be a candidate.
				myOriginalCostAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.OriginalCostAccount = myOriginalCostAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.OriginalCostAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.OriginalCostAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// Shaped asset query with an unfiltered account DbSet; accounts are limited only by the
		/// distinct codes taken from the loaded assets.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeOriginalCostAccount(this IQueryable<FixedAssetsAsset> ___query, DbSet<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.OriginalCostAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.OriginalCostAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myOriginalCostAccount;
		
			if (list___query.Count > 0)
			{
			
				myOriginalCostAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.OriginalCostAccount = myOriginalCostAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.OriginalCostAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.OriginalCostAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// For in-memory collections, including a List returned by another method here. ToList
		/// copies the collection into a new list without querying, but the copy holds the same
		/// objects, so the caller's collection also sees OriginalCostAccount set. A non-empty
		/// collection still needs a CompanyDatabase context on its first item.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeOriginalCostAccount(this ICollection<FixedAssetsAsset> ___query)
		{
			// Copying means the returned list is a different List instance from the argument even
			// though its items are shared.
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.OriginalCostAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.OriginalCostAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myOriginalCostAccount;
		
			if (list___query.Count > 0)
			{
				if (((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany == null)
				{
					throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
			
				myOriginalCostAccount = ((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.OriginalCostAccount = myOriginalCostAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.OriginalCostAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.OriginalCostAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// In-memory assets with an explicit account query; only the accounts are read from a
		/// database here.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeOriginalCostAccount(this ICollection<FixedAssetsAsset> ___query, IQueryable<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.OriginalCostAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.OriginalCostAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myOriginalCostAccount;
		
			if (list___query.Count > 0)
			{
			
				// Runs only when the collection has items; an empty collection returns an empty
				// list without touching ___subQuery.
				myOriginalCostAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.OriginalCostAccount = myOriginalCostAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.OriginalCostAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.OriginalCostAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// In-memory assets with a whole account DbSet; neither a CompanyDatabase context nor an
		/// open FixedAssetsToNominalCompany is needed.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeOriginalCostAccount(this ICollection<FixedAssetsAsset> ___query, DbSet<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.OriginalCostAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.OriginalCostAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myOriginalCostAccount;
		
			if (list___query.Count > 0)
			{
			
				myOriginalCostAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					// Matching both parts keeps an asset from taking a fetched account that shares
					// only its nominal code or only its cost centre.
					loopItem.OriginalCostAccount = myOriginalCostAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.OriginalCostAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.OriginalCostAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// DepreciationToDateAccount counterpart of the whole-DbSet form: loads every asset, then
		/// reads the linked company's NominalAccounts for the DepreciationToDateAccountCode pairs.
		/// Assets without a matching account get null.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDepreciationToDateAccount(this DbSet<FixedAssetsAsset> ___query)
		{
			var list___query = ___query.ToList();
			// Same split as the other codes: "401000000010" yields nominal "40100000" here and
			// cost centre "0010" on the next line. A code shorter than 12 characters makes
			// Substring throw when the account query is built.
			var list___query1 = list___query.Select( i => i.DepreciationToDateAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DepreciationToDateAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDepreciationToDateAccount;
		
			if (list___query.Count > 0)
			{
				// Checked once for the whole batch against the first asset's context; later assets
				// are not examined.
				if (((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany == null)
				{
					throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
			
				myDepreciationToDateAccount = ((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					// FirstOrDefault keeps the first of any duplicates among the fetched accounts
					// and assigns null when the exact pair was not fetched.
					loopItem.DepreciationToDateAccount = myDepreciationToDateAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DepreciationToDateAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DepreciationToDateAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						// Restoring the captured state keeps this lookup from changing how the
						// asset is tracked.
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// Shaped query input with the same rules as the DbSet form: a non-empty result needs a
		/// CompanyDatabase context on its first asset and an open FixedAssetsToNominalCompany.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDepreciationToDateAccount(this IQueryable<FixedAssetsAsset> ___query)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DepreciationToDateAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DepreciationToDateAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDepreciationToDateAccount;
		
			if (list___query.Count > 0)
			{
				if (((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany == null)
				{
					throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
			
				// One query serves the whole batch; its IN lists are bounded by the distinct
				// codes, not by the number of assets.
				myDepreciationToDateAccount = ((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.DepreciationToDateAccount = myDepreciationToDateAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DepreciationToDateAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DepreciationToDateAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// A caller-supplied account query replaces the linked company, so there is no open-company
		/// requirement. An empty asset set returns at once without running ___subQuery.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDepreciationToDateAccount(this DbSet<FixedAssetsAsset> ___query, IQueryable<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DepreciationToDateAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DepreciationToDateAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDepreciationToDateAccount;
		
			if (list___query.Count > 0)
			{
			
				// Accounts are read from whatever context ___subQuery belongs to; the asset's own
				// context is used only for Entry state.
				myDepreciationToDateAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.DepreciationToDateAccount = myDepreciationToDateAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DepreciationToDateAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DepreciationToDateAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// Whole asset DbSet paired with a whole account DbSet: every asset row is loaded, and
		/// accounts are narrowed only by the two code sets.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDepreciationToDateAccount(this DbSet<FixedAssetsAsset> ___query, DbSet<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DepreciationToDateAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DepreciationToDateAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDepreciationToDateAccount;
		
			if (list___query.Count > 0)
			{
			
				myDepreciationToDateAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.DepreciationToDateAccount = myDepreciationToDateAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DepreciationToDateAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DepreciationToDateAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// Both inputs are queries; they run one after the other, asset query first, because the
		/// account filter depends on the loaded codes.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDepreciationToDateAccount(this IQueryable<FixedAssetsAsset> ___query, IQueryable<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DepreciationToDateAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DepreciationToDateAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDepreciationToDateAccount;
		
			if (list___query.Count > 0)
			{
			
				myDepreciationToDateAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					// Recomputes the asset's two code parts for each candidate account, then
					// assigns the first exact match or null.
					loopItem.DepreciationToDateAccount = myDepreciationToDateAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DepreciationToDateAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DepreciationToDateAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// Shaped asset query with an unfiltered account DbSet; the company link on the assets is
		/// never consulted.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDepreciationToDateAccount(this IQueryable<FixedAssetsAsset> ___query, DbSet<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DepreciationToDateAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DepreciationToDateAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDepreciationToDateAccount;
		
			if (list___query.Count > 0)
			{
			
				myDepreciationToDateAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.DepreciationToDateAccount = myDepreciationToDateAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DepreciationToDateAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DepreciationToDateAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// In-memory collection, linked company. ToList copies without a query, and the copy shares
		/// the asset objects, so items in the caller's collection gain DepreciationToDateAccount as
		/// well.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDepreciationToDateAccount(this ICollection<FixedAssetsAsset> ___query)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DepreciationToDateAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DepreciationToDateAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDepreciationToDateAccount;
		
			if (list___query.Count > 0)
			{
				// An empty collection never reaches this check, so a closed company goes unnoticed
				// until a non-empty collection is passed.
				if (((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany == null)
				{
					throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
			
				myDepreciationToDateAccount = ((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.DepreciationToDateAccount = myDepreciationToDateAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DepreciationToDateAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DepreciationToDateAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// In-memory assets with an explicit account query; the assets need no CompanyDatabase
		/// context, only the ___subQuery accounts are read.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDepreciationToDateAccount(this ICollection<FixedAssetsAsset> ___query, IQueryable<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DepreciationToDateAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DepreciationToDateAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDepreciationToDateAccount;
		
			if (list___query.Count > 0)
			{
			
				// The Distinct sequences are enumerated here, so a short or null
				// DepreciationToDateAccountCode surfaces as an exception at this call.
				myDepreciationToDateAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.DepreciationToDateAccount = myDepreciationToDateAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DepreciationToDateAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DepreciationToDateAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// In-memory assets against a whole account DbSet; the company link is not read.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDepreciationToDateAccount(this ICollection<FixedAssetsAsset> ___query, DbSet<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DepreciationToDateAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DepreciationToDateAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDepreciationToDateAccount;
		
			if (list___query.Count > 0)
			{
			
				myDepreciationToDateAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.DepreciationToDateAccount = myDepreciationToDateAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DepreciationToDateAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DepreciationToDateAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// DisposalAdjustmentAccount counterpart of the whole-DbSet form: loads every asset and
		/// fills DisposalAdjustmentAccount from the linked company's accounts, with null where no
		/// pair matches.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDisposalAdjustmentAccount(this DbSet<FixedAssetsAsset> ___query)
		{
			var list___query = ___query.ToList();
			// Nominal part of DisposalAdjustmentAccountCode: for "502000000020" this is
			// "50200000", and the next line takes "0020".
			var list___query1 = list___query.Select( i => i.DisposalAdjustmentAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DisposalAdjustmentAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDisposalAdjustmentAccount;
		
			if (list___query.Count > 0)
			{
				if (((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany == null)
				{
					// Same requirement as the other properties: the linked company must be opened
					// on the first asset's CompanyDatabase before this call.
					throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
			
				myDisposalAdjustmentAccount = ((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					// An account is chosen only when both its NominalAccountCode and
					// CostCentreCode equal the asset's two parts.
					loopItem.DisposalAdjustmentAccount = myDisposalAdjustmentAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DisposalAdjustmentAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DisposalAdjustmentAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// Shaped asset query using the linked company. Only the loaded rows contribute codes, so a
		/// narrower query means smaller IN lists.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDisposalAdjustmentAccount(this IQueryable<FixedAssetsAsset> ___query)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DisposalAdjustmentAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DisposalAdjustmentAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDisposalAdjustmentAccount;
		
			if (list___query.Count > 0)
			{
				if (((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany == null)
				{
					throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
			
				// Filtering happens in the database; the match per asset happens in memory below.
				myDisposalAdjustmentAccount = ((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.DisposalAdjustmentAccount = myDisposalAdjustmentAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DisposalAdjustmentAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DisposalAdjustmentAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// Account source given by the caller; no CompanyDatabase cast and no open-company check.
		/// Accounts filtered out of ___subQuery leave DisposalAdjustmentAccount null on the assets
		/// that need them.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDisposalAdjustmentAccount(this DbSet<FixedAssetsAsset> ___query, IQueryable<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DisposalAdjustmentAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DisposalAdjustmentAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDisposalAdjustmentAccount;
		
			if (list___query.Count > 0)
			{
			
				// Evaluated only for a non-empty asset list, so an empty DbSet never runs
				// ___subQuery.
				myDisposalAdjustmentAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.DisposalAdjustmentAccount = myDisposalAdjustmentAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DisposalAdjustmentAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DisposalAdjustmentAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// Whole asset DbSet with a whole account DbSet; both tables are read, the account table
		/// narrowed only by the code sets.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDisposalAdjustmentAccount(this DbSet<FixedAssetsAsset> ___query, DbSet<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DisposalAdjustmentAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DisposalAdjustmentAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDisposalAdjustmentAccount;
		
			if (list___query.Count > 0)
			{
			
				myDisposalAdjustmentAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.DisposalAdjustmentAccount = myDisposalAdjustmentAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DisposalAdjustmentAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DisposalAdjustmentAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// Two queries, run in order: assets first, then accounts filtered by the assets'
		/// DisposalAdjustmentAccountCode parts.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDisposalAdjustmentAccount(this IQueryable<FixedAssetsAsset> ___query, IQueryable<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DisposalAdjustmentAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DisposalAdjustmentAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDisposalAdjustmentAccount;
		
			if (list___query.Count > 0)
			{
			
				myDisposalAdjustmentAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					// A fetched account matching only one of the two parts is skipped, since the
					// independent IN filters can return such accounts.
					loopItem.DisposalAdjustmentAccount = myDisposalAdjustmentAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DisposalAdjustmentAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DisposalAdjustmentAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// Shaped asset query with an unfiltered account DbSet; no company link is needed.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDisposalAdjustmentAccount(this IQueryable<FixedAssetsAsset> ___query, DbSet<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DisposalAdjustmentAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DisposalAdjustmentAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDisposalAdjustmentAccount;
		
			if (list___query.Count > 0)
			{
			
				myDisposalAdjustmentAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.DisposalAdjustmentAccount = myDisposalAdjustmentAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DisposalAdjustmentAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DisposalAdjustmentAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// In-memory collection, linked company. The copy made by ToList shares its items with the
		/// argument, so DisposalAdjustmentAccount appears on the caller's objects too.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDisposalAdjustmentAccount(this ICollection<FixedAssetsAsset> ___query)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DisposalAdjustmentAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DisposalAdjustmentAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDisposalAdjustmentAccount;
		
			if (list___query.Count > 0)
			{
				// The cast uses the first item's context, so a collection mixing assets from
				// different companies draws all accounts from the first one.
				if (((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany == null)
				{
					throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
			
				myDisposalAdjustmentAccount = ((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.DisposalAdjustmentAccount = myDisposalAdjustmentAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DisposalAdjustmentAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DisposalAdjustmentAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// In-memory assets with an explicit account query; only the account lookup touches a
		/// database.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDisposalAdjustmentAccount(this ICollection<FixedAssetsAsset> ___query, IQueryable<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DisposalAdjustmentAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DisposalAdjustmentAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDisposalAdjustmentAccount;
		
			if (list___query.Count > 0)
			{
			
				myDisposalAdjustmentAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					// Null is assigned when the exact pair is missing, overwriting any earlier
					// value of DisposalAdjustmentAccount.
					loopItem.DisposalAdjustmentAccount = myDisposalAdjustmentAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DisposalAdjustmentAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DisposalAdjustmentAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// In-memory assets with a whole account DbSet; works without any CompanyDatabase context
		/// on the assets.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDisposalAdjustmentAccount(this ICollection<FixedAssetsAsset> ___query, DbSet<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DisposalAdjustmentAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DisposalAdjustmentAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDisposalAdjustmentAccount;
		
			if (list___query.Count > 0)
			{
			
				myDisposalAdjustmentAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.DisposalAdjustmentAccount = myDisposalAdjustmentAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DisposalAdjustmentAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DisposalAdjustmentAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// DepreciationAccount counterpart of the whole-DbSet form: loads every asset, then fills
		/// DepreciationAccount from the linked company's accounts, with null where none match.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDepreciationAccount(this DbSet<FixedAssetsAsset> ___query)
		{
			var list___query = ___query.ToList();
			// Nominal part of DepreciationAccountCode, evaluated lazily when the account query is
			// built; the code must be non-null and at least 12 characters long for both splits.
			var list___query1 = list___query.Select( i => i.DepreciationAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DepreciationAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDepreciationAccount;
		
			if (list___query.Count > 0)
			{
				if (((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany == null)
				{
					// Fails before querying if the linked company has not been opened on the first
					// asset's CompanyDatabase.
					throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
			
				myDepreciationAccount = ((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					// The first fetched account with the same two parts wins; if none was fetched
					// the property becomes null.
					loopItem.DepreciationAccount = myDepreciationAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DepreciationAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DepreciationAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// Shaped asset query using the linked company; same preconditions as the DbSet form once
		/// the query returns any rows.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDepreciationAccount(this IQueryable<FixedAssetsAsset> ___query)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DepreciationAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DepreciationAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDepreciationAccount;
		
			if (list___query.Count > 0)
			{
				if (((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany == null)
				{
					throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
			
				// The candidate list can include accounts no asset uses, because nominal and
				// cost-centre codes are tested separately.
				myDepreciationAccount = ((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.DepreciationAccount = myDepreciationAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DepreciationAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DepreciationAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// Caller-supplied account query in place of the linked company; no open-company
		/// requirement, and ParentContext is used only for tracked state.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDepreciationAccount(this DbSet<FixedAssetsAsset> ___query, IQueryable<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DepreciationAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DepreciationAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDepreciationAccount;
		
			if (list___query.Count > 0)
			{
			
				// Combines ___subQuery's own filter with the two code sets and runs it once.
				myDepreciationAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.DepreciationAccount = myDepreciationAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DepreciationAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DepreciationAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// Whole asset DbSet with a whole account DbSet; accounts are narrowed only by the distinct
		/// code parts of the loaded assets.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDepreciationAccount(this DbSet<FixedAssetsAsset> ___query, DbSet<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DepreciationAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DepreciationAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDepreciationAccount;
		
			if (list___query.Count > 0)
			{
			
				myDepreciationAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.DepreciationAccount = myDepreciationAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DepreciationAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DepreciationAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// Both inputs are queries, run in sequence as separate commands; the account filter cannot
		/// be built until the asset codes are known.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDepreciationAccount(this IQueryable<FixedAssetsAsset> ___query, IQueryable<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DepreciationAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DepreciationAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDepreciationAccount;
		
			if (list___query.Count > 0)
			{
			
				myDepreciationAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					// Substring runs again on each comparison; the asset's code is not cached
					// between candidates.
					loopItem.DepreciationAccount = myDepreciationAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DepreciationAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DepreciationAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// Shaped asset query against an unfiltered account DbSet; no CompanyDatabase cast takes
		/// place.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDepreciationAccount(this IQueryable<FixedAssetsAsset> ___query, DbSet<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DepreciationAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DepreciationAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDepreciationAccount;
		
			if (list___query.Count > 0)
			{
			
				myDepreciationAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.DepreciationAccount = myDepreciationAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DepreciationAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DepreciationAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// In-memory collection, linked company. Chaining ends here naturally: this accepts the
		/// List returned by any other method in this class and sets DepreciationAccount on the same
		/// shared objects.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDepreciationAccount(this ICollection<FixedAssetsAsset> ___query)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DepreciationAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DepreciationAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDepreciationAccount;
		
			if (list___query.Count > 0)
			{
				// A non-empty collection's first item must carry a CompanyDatabase context with an
				// open FixedAssetsToNominalCompany.
				if (((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany == null)
				{
					throw new Exception("FixedAssetsToNominalCompany database has not been opened. This must be opened before querying data from this database.");
				}
			
				myDepreciationAccount = ((CompanyDatabase)list___query[0].ParentContext).FixedAssetsToNominalCompany.NominalAccounts.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.DepreciationAccount = myDepreciationAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DepreciationAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DepreciationAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// In-memory assets with an explicit account query; the assets themselves are not re-read.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDepreciationAccount(this ICollection<FixedAssetsAsset> ___query, IQueryable<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DepreciationAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DepreciationAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDepreciationAccount;
		
			if (list___query.Count > 0)
			{
			
				// Skipped for an empty collection, which returns an empty list without running
				// ___subQuery.
				myDepreciationAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					loopItem.DepreciationAccount = myDepreciationAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DepreciationAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DepreciationAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			return list___query;
		}
		/// <summary>
		/// In-memory assets with a whole account DbSet; no company link is consulted and the
		/// caller's objects receive DepreciationAccount.
		/// </summary>
		public static List<FixedAssetsAsset> IncludeDepreciationAccount(this ICollection<FixedAssetsAsset> ___query, DbSet<NominalAccount> ___subQuery)
		{
			var list___query = ___query.ToList();
			var list___query1 = list___query.Select( i => i.DepreciationAccountCode.Substring( 0, 8)).Distinct();
			var list___query2 = list___query.Select( i => i.DepreciationAccountCode.Substring( 8, 4)).Distinct();
			List<NominalAccount> myDepreciationAccount;
		
			if (list___query.Count > 0)
			{
			
				// A whole DbSet narrowed only by the distinct codes; a code shorter than 12
				// characters throws here when the sequences are enumerated.
				myDepreciationAccount = ___subQuery.Where( i => list___query1.Contains(i.NominalAccountCode) && list___query2.Contains(i.CostCentreCode)).ToList();
				foreach (var loopItem in list___query)
				{
					var entityState = EntityState.Unchanged;
					if (loopItem.ParentContext != null)
					{
						entityState = loopItem.ParentContext.Entry(loopItem).State;
					}
					// Assigns the first exact match, or null when the pair is absent.
					loopItem.DepreciationAccount = myDepreciationAccount.FirstOrDefault ( p => (p.NominalAccountCode == loopItem.DepreciationAccountCode.Substring( 0, 8)) && ( p.CostCentreCode == loopItem.DepreciationAccountCode.Substring( 8, 4)));
					if (loopItem.ParentContext != null)
					{
						// Puts back the state captured before the assignment, so setting
						// DepreciationAccount does not change how the context tracks the asset.
						loopItem.ParentContext.Entry(loopItem).State = entityState;
					}
				}
			}
		
			// The returned list is a copy of the input, but it holds the same asset objects.
			return list___query;
		}
	}
}
