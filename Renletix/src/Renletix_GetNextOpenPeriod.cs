/*
 * Server command that takes a TransactionDate parameter and finds the active calendar period
 * containing that date that is open in both the nominal and purchase ledgers. It returns that
 * period's start date, year and period number as JSON. It relies on TargetCompanyContext, which
 * the base Execute opens only when TargetCompanyId is supplied.
 */
using System.ComponentModel.Composition;
using Renletix.Connectors.Opera.DTO;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.Data.Entity;
using System.Linq;

namespace RENLETIX
{
    /// <summary>
    /// MEF export lets the host discover this command as an IServerCommand, and the attribute
    /// limits it to ClientDLL callers with Renletix users sending NamedStringsMessage details.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommandAttribute(Name = "Renletix_GetNextOpenPeriod",
        Description = "Get next open period.",
        Author = "Renletix Software Limited",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Renletix",
        AllowRunModes = "Sync,Async",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = true,
        AllowWhenNotActivated = false)]
    public class Renletix_GetNextOpenPeriod : RenletixServerCommand
    {
        public override SimpleMessage MainBody()
        {
            // Missing or unparsable date gives DateTime.MinValue, which normally matches no
            // period.
            var transactionDate = GetCommandParameter<DateTime>("TransactionDate");

            // Both ledger statuses must be 0 for a period to count as open. If overlapping periods
            // match, ordering by start date picks the earliest; for example, 15 March inside a
            // period starting 1 March returns that period.
            var result = TargetCompanyContext.NominalCalendarDetails
                .Where(x => transactionDate >= x.PeriodStartDate && transactionDate <= x.PeriodEndDate)
                .Where(x => x.NominalLedgerPeriodStatus == 0)
                .Where(x => x.PurchaseLedgerPeriodStatus == 0)
                .Where(x => x.RecordStatus == Constants.Opera.RecordStatus.Active)
                .OrderBy(x => x.PeriodStartDate)
                .Select(s => new OpenPeriodDTO
                {
                    PeriodStartDate = s.PeriodStartDate,
                    Year = s.Year,
                    PeriodNumber = s.PeriodNumber
                })
                .FirstOrDefault();

            // No match gives an empty DTO, not a Failure, since Success rejects null.
            return Success(result ?? new OpenPeriodDTO());
        }
    }
}
