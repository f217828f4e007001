/*
 * Turns the company's nominal projects into cached name and code pairs for this server command.
 * Projects not marked deleted are projected to trimmed description and project code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Data.Entity;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Commands;
using Renletix.Connectors.Opera.DTO;

namespace RENLETIX
{
    /// <summary>
    /// <p>Cache Projects data of the Company Database of Opera.</p>
    /// </summary>
    /// <remarks>
    ///	 <para>Version 1.0</para>
    /// </remarks>
    [Export(typeof(IServerCommand))]
    [ServerCommand(
        Name = "Renletix_CacheProjects",
        Description = "Cache projects.",
        Author = "Renletix Software Limited",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Renletix",
        AllowRunModes = "Sync,Async",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = true,
        AllowWhenNotActivated = false
    )]
    public class Renletix_CacheProjects : RenletixCacheServerCommand<ProjectDTO>
    {
        /// <summary>
        /// Yields one DTO per non-deleted project, with no de-duplication, so repeated trimmed
        /// codes stay repeated.
        /// </summary>
        public override IEnumerable<ProjectDTO> GetCachedData()
        {
            // AsEnumerable only switches the sequence to in-memory LINQ; the query still runs when
            // the caller enumerates it.
            return base.TargetCompanyContext.NominalProjects
                   .Where(x => x.RecordStatus != Constants.Opera.RecordStatus.Deleted).Select(s => new ProjectDTO
                   {
                       Name = s.Description.Trim(),
                       Code = s.NominalProjectCode.Trim()
                   })
                   .AsEnumerable();
        }
    }
}
