/*
 * Lists the target company's currencies as DTOs for an exported server command. Records marked
 * deleted are skipped, text fields are trimmed, and the multiply flag becomes an operator symbol.
 * When no currency remains, a single sterling entry is returned, so this method never returns an
 * empty sequence.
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
        Name                    = "Renletix_CacheCurrencyCodes",
        Description             = "Cache currency codes.",
        Author                  = "Renletix Software Limited",
        AllowCallerRoles        = "ClientDLL",
        AllowUserTypes          = "Renletix",
        AllowRunModes           = "Sync,Async",
        AllowDetailTypes        = "NamedStringsMessage",
        AllowOverride           = true,
        AllowWhenNotActivated   = false
    )]
    public class Renletix_CacheCurrencyCodes : RenletixCacheServerCommand<CurrencyCodeDTO>
    {
        public override IEnumerable<CurrencyCodeDTO> GetCachedData()
        {
            var entities = TargetCompanyContext.SystemExchangeRates.Where(s => s.RecordStatus != Constants.Opera.RecordStatus.Deleted);

            // ToList runs the query once, so the emptiness check and the return use the same rows.
            // MultiplyRate true gives "*" and false gives "/". The purchase ledger rate is the one
            // taken as Rate.
            var result = entities.Select(s => new CurrencyCodeDTO
            {
                Name = s.Description.Trim(),
                Code = s.CurrencyCode.Trim(),
                Operator = s.MultiplyRate ? "*" : "/",
                Rate = s.PurchaseLedgerExchangeRate,
                DecimalPlaces = s.DecPlaces
            }).ToList();

            if (result.Any())
            {
                return result;
            }

            // The fallback has rate 1 with the multiply operator and two decimal places, so
            // converting by it leaves amounts unchanged.
            return new CurrencyCodeDTO[]
            {
                new CurrencyCodeDTO
                {
                    Name = "Sterling",
                    Code = "GBP",
                    Operator = "*",
                    Rate = 1,
                    DecimalPlaces = 2
                }
            };
        }
    }
}
