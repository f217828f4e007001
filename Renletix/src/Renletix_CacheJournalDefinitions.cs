/*
 * Returns three fixed journal definitions, Order, Invoice and Credit Note, each keyed by a
 * single-letter code. Nothing reads the company database, so every call yields the same entries in
 * the same order.
 */
using Renletix.Connectors.Opera.DTO.Enums;
using Renletix.Connectors.Opera.DTO;
using Pegasus.Opera3SE.Commands;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace RENLETIX
{
	[Export(typeof(IServerCommand))]
	[ServerCommand(Name = "Renletix_CacheJournalDefinitions",
				   Description = "Cache journal definitions.",
				   Author = "Renletix Software Limited",
				   AllowCallerRoles = "ClientDLL",
				   AllowUserTypes = "Renletix",
				   AllowRunModes = "Sync,Async",
				   AllowDetailTypes = "NamedStringsMessage",
				   AllowOverride = true,
				   AllowWhenNotActivated = false)]
	public class Renletix_CacheJournalDefinitions : RenletixCacheServerCommand<JournalDefinitionDTO>
	{
		public override IEnumerable<JournalDefinitionDTO> GetCachedData()
		{
			// A fresh list per call means a caller that changes the result does not affect later
			// calls.
			List<JournalDefinitionDTO> journalDefinitions = new List<JournalDefinitionDTO>();

			journalDefinitions.Add(new JournalDefinitionDTO
			{
				Name = "Order",
				Code = "O"
			});

			journalDefinitions.Add(new JournalDefinitionDTO
			{
				Name = "Invoice",
				Code = "I"
			});

			journalDefinitions.Add(new JournalDefinitionDTO
			{
				Name = "Credit Note",
				Code = "C"
			});

			// The order is Order, Invoice, Credit Note, as added.
			return journalDefinitions;
		}
	}
}
