/*
 * Returns a fixed list of seven analysis field definitions, each pairing a display name with a
 * CUSTOM code. Only the supplier type entry reads the company database. It becomes mandatory when
 * OperaHelper returns any supplier types for TargetCompanyContext.
 */
using RENLETIX.Commands.Caching.Helpers;
using Renletix.Connectors.Opera.DTO.Enums;
using Renletix.Connectors.Opera.DTO;
using Pegasus.Opera3SE.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace RENLETIX
{
	[Export(typeof(IServerCommand))]
	[ServerCommand(Name = "Renletix_CacheAnalysisDefinitions",
				   Description = "Cache analysis definitions.",
				   Author = "Renletix Software Limited",
				   AllowCallerRoles = "ClientDLL",
				   AllowUserTypes = "Renletix",
				   AllowRunModes = "Sync,Async",
				   AllowDetailTypes = "NamedStringsMessage",
				   AllowOverride = true,
				   AllowWhenNotActivated = false)]
	public class Renletix_CacheAnalysisDefinitions : RenletixCacheServerCommand<AnalysisDefinitionDTO>
	{
		public override IEnumerable<AnalysisDefinitionDTO> GetCachedData()
		{
			// A new list is built on every call, in the order the entries are added.
			List<AnalysisDefinitionDTO> analysisDefinitions = new List<AnalysisDefinitionDTO>();

			analysisDefinitions.Add(new AnalysisDefinitionDTO
			{
				Name = "Job Code",
				Code = "CUSTOM1"
			});

			// LinkedFieldName refers to the Code of the job code entry above, so the two strings
			// must change together.
			analysisDefinitions.Add(new AnalysisDefinitionDTO
			{
				Name = "Job Cost Code",
				Code = "CUSTOM2",
				LinkedFieldName = "CUSTOM1"
			});

			analysisDefinitions.Add(new AnalysisDefinitionDTO
			{
				Name = "Supply Code",
				Code = "CUSTOM3",
				Mandatory = true
			});

			// Any() stops at the first supplier type found. If the company has none, the field
			// stays optional instead of demanding a value that cannot be chosen.
			analysisDefinitions.Add(new AnalysisDefinitionDTO
			{
				Name = "Supplier Type",
				Code = "CUSTOM4",
				Mandatory = OperaHelper.GetSupplierTypes(this.TargetCompanyContext).Any()
			});

			analysisDefinitions.Add(new AnalysisDefinitionDTO
			{
				Name = "Tax Point Date",
				Code = "CUSTOM6"
			});

			// Marked read-only, unlike every other entry here.
			analysisDefinitions.Add(new AnalysisDefinitionDTO
			{
				Name = "Supplier Stock Reference",
				Code = "CUSTOM7",
				ReadOnly = true
			});

			analysisDefinitions.Add(new AnalysisDefinitionDTO
			{
				Name = "Advanced Posting",
				Code = "CUSTOM8"
			});

			return analysisDefinitions;
		}
	}
}
