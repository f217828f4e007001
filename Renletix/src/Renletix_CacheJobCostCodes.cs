/*
 * Builds the list of job cost codes that this server command caches. Job detail lines are joined
 * to their cost codes, and only lines of the chosen cost types, with no stock reference and not
 * marked deleted on either side, are kept. Each survivor is reduced to trimmed fields and
 * de-duplicated, then formatted into a DTO whose Code chains job, phase, line and cost code. The
 * sequence is returned unevaluated, so the query runs only when the caller enumerates it.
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
    /// <p>Cache Job Cost Codes data of the Company Database of Opera.</p>
    /// </summary>
    /// <remarks>
    ///	 <para>Version 1.0</para>
    /// </remarks>
    [Export(typeof(IServerCommand))]
    [ServerCommand(
        Name = "Renletix_CacheJobCostCodes",
        Description = "Cache job cost codes.",
        Author = "Renletix Software Limited",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Renletix",
        AllowRunModes = "Sync,Async",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = true,
        AllowWhenNotActivated = false
    )]
    public class Renletix_CacheJobCostCodes : RenletixCacheServerCommand<JobCostCodeDTO>
    {
        /// <summary>
        /// Returns a deferred sequence, so every enumeration by the caller re-runs the join against
        /// the current company context.
        /// </summary>
        public override IEnumerable<JobCostCodeDTO> GetCachedData()
        {
            // Only cost codes whose CostType is one of these four values pass the filter; a code
            // of any other type drops its job detail lines from the result.
            List<decimal> costTypes = new List<decimal>() { 1, 4, 5, 6};
            // Up to AsEnumerable this is composed as one query over the context's sets. Fields are
            // trimmed before Distinct, so rows that differ only in surrounding spaces count as
            // equal, and rows equal in all five fields collapse into one.
            var cachedJobCostCodes =
               base.TargetCompanyContext.CostingJobDetails.Join(base.TargetCompanyContext.CostingCostCodes,
                                                                costJobDetail => costJobDetail.CostCode,
                                                                costCode => costCode.CostCode,
                                                                (costJobDetail, costCode) => new { costJobDetail, costCode })
                                                          .Where(h => costTypes.Contains(h.costCode.CostType) && string.IsNullOrEmpty(h.costJobDetail.StockReference)
                                                           && (h.costCode.RecordStatus != Constants.Opera.RecordStatus.Deleted && h.costJobDetail.RecordStatus != Constants.Opera.RecordStatus.Deleted))
                                                           .Select(s => new
                                                           {
                                                               Name = s.costJobDetail.Description.Trim(),
                                                               JobNumber = s.costJobDetail.JobNumber.Trim(),
                                                               Phase = s.costJobDetail.Phase.Trim(),
                                                               CostCode = s.costJobDetail.CostCode.Trim(),
                                                               LineNumber = s.costJobDetail.LineNumber.Trim()
                                                           }).Distinct().AsEnumerable().Select(
                                                               s =>
                                                               {
                                                                   // An empty or null phase becomes the literal N/A, so
                                                                   // job J100 with no phase gives J100-N/A, and with
                                                                   // phase P2 gives J100-P2.
                                                                   var linkedCodes = string.IsNullOrEmpty(s.Phase) ? $"{s.JobNumber}-N/A" : $"{s.JobNumber}-{s.Phase}";
                                                                   var code = $"{linkedCodes}-{s.LineNumber}-{s.CostCode}";
                                                                   // LinkedCodes carries the job-phase prefix only,
                                                                   // tied to the field named CUSTOM1.
                                                                   return new JobCostCodeDTO()
                                                                   {
                                                                       Name = s.Name,
                                                                       Code = code,
                                                                       LinkedFieldName = "CUSTOM1",
                                                                       LinkedCodes = linkedCodes
                                                                   };
                                                               });

                      // Still lazy at this point; nothing has been read yet.
                      return cachedJobCostCodes;
        }
    }
}
