/*
 * Lists open costing jobs from the target company as name and code pairs for an exported server
 * command, joining each job number and its phase into one code.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Renletix.Connectors.Opera.DTO;
using Pegasus.Opera3SE.Commands;


namespace RENLETIX
{
    [Export(typeof(IServerCommand))]
    [ServerCommand
    (
        Name                    = "Renletix_CacheJobCodes",
        Description             = "Cache job codes.",
        Author                  = "Renletix Software Limited",
        AllowCallerRoles        = "ClientDLL",
        AllowUserTypes          = "Renletix",
        AllowRunModes           = "Sync,Async",
        AllowDetailTypes        = "NamedStringsMessage",
        AllowOverride           = true,
        AllowWhenNotActivated   = false
    )]
    public class Renletix_CacheJobCodes : RenletixCacheServerCommand<JobCodeDTO>
    {
        public override IEnumerable<JobCodeDTO> GetCachedData()
        {
            // Only jobs not marked deleted and with no actual completion date are kept, so
            // completed jobs drop out.
            var entities = TargetCompanyContext.CostingJobHeaders.Where(x => x.RecordStatus != Constants.Opera.RecordStatus.Deleted).Where(x => !x.ActualCompletion.HasValue);

            // Fields are trimmed first, then AsEnumerable switches to in-memory LINQ before the
            // codes are joined. A job "J100" with phase "P2" becomes "J100-P2", and one with an
            // empty phase becomes "J100-N/A".
            return entities.Select(s => new
            {
                Name = s.Description.Trim(),
                Code = s.JobNumber.Trim(),
                Phase = s.Phase.Trim()
            }).AsEnumerable()
            .Select(s => new JobCodeDTO
            {
                Name = s.Name, 
                Code = string.IsNullOrEmpty(s.Phase) ? s.Code + "-N/A" : s.Code + "-" + s.Phase
            });
        }
    }
}
