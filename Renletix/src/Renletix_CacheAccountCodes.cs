/*
 * Builds the account code list for caching by pairing each nominal account with its cost centre
 * and turning each pair into a display name and a combined code. GetCachedData composes the query
 * over TargetCompanyContext and passes it to the inherited ExecutePaging method before returning
 * it as an enumerable.
 */
using Renletix.Connectors.Opera.DTO;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace RENLETIX
{
	[Export(typeof(IServerCommand))]
	[ServerCommand(Name = "Renletix_CacheAccountCodes",
				   Description = "Cache account codes.",
				   Author = "Renletix Software Limited",
				   AllowCallerRoles = "ClientDLL",
				   AllowUserTypes = "Renletix",
				   AllowRunModes = "Sync,Async",
				   AllowDetailTypes = "NamedStringsMessage",
				   AllowOverride = true,
				   AllowWhenNotActivated = false)]
	public class Renletix_CacheAccountCodes : RenletixCacheServerCommand<AccountCodeDTO>
	{
		public override IEnumerable<AccountCodeDTO> GetCachedData()
		{
			// This is an inner join, so an account whose cost centre code has no row in
			// NominalCostCentres is left out, and an account matching several rows appears once
			// per match. Rows are sorted by account code before paging.
			var query = from nominalAccount in this.TargetCompanyContext.NominalAccounts
						join nominalCostCentre in this.TargetCompanyContext.NominalCostCentres
						on nominalAccount.CostCentreCode equals nominalCostCentre.CostCentreCode
						orderby nominalAccount.NominalAccountCode
						select new
						{
							nominalAccount,
							nominalCostCentre
						};

			return this.ExecutePaging(from combined in query
									  select new AccountCodeDTO
									  {
										  // Trailing spaces are trimmed from each part. For
										  // example, "Rent " with cost centre "North " gives "Rent
										  // North", and an empty cost centre description gives
										  // just "Rent". The code joins its parts with no
										  // separator, so "4000 " and "N1" give "4000N1".
										  Name = combined.nominalAccount.Description.Trim() + (string.IsNullOrEmpty(combined.nominalCostCentre.Description) ? string.Empty : " " + combined.nominalCostCentre.Description.Trim()),
										  Code = combined.nominalAccount.NominalAccountCode.Trim() + combined.nominalCostCentre.CostCentreCode.Trim()
									  }).AsEnumerable();
		}
	}
}
