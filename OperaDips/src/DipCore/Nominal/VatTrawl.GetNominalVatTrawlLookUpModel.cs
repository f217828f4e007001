/*
 * Builds the VAT trawl's lookup list in a single database query. Each live nominal VAT entry is
 * left-joined to its VAT rate, so it carries that rate's return-box flags. It also gets a flag for
 * whether a reversing journal posted it. AsNoTracking keeps the rows read out of the context's
 * change tracker, and ToList runs the query at once.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal
{
    public partial class VatTrawl
    {
        /// <summary>
        /// Written here from RunVatTrawl, its caller (no file held it): the live (state 1) nominal
        /// VAT entries, each with the return boxes of its VAT code (matched on country type,
        /// transaction type and code) and whether a reversing journal posted it.
        /// </summary>
        public List<NominalVatTrawlLookUpModel> GetNominalVatTrawlLookUpModel(CompanyDatabase companyContext)
        {
            // This is a left join on the three-part key. An entry with no matching rate still
            // appears, with every box flag false. An entry that matches two rate rows appears
            // twice.
            return (from nv in companyContext.NominalVatTransfers.AsNoTracking()
                    where nv.RecordStatus == Enums.OperaRecordStatusEnum.Alive
                    join rate in companyContext.SystemVatRates.AsNoTracking()
                        on new { Country = nv.VatCountry, Type = nv.VatType, Code = nv.VatCode }
                        equals new { Country = rate.CountryTypeCode, Type = rate.TransactionTypeCode, Code = rate.Code } into rates
                    from rate in rates.DefaultIfEmpty()
                    select new NominalVatTrawlLookUpModel
                    {
                        // This is evaluated inside the same SQL as a correlated existence test. It
                        // is true when any nominal transaction with the same reference and account
                        // code is marked as a reversing journal.
                        ReversingJournal = companyContext.NominalTransactions.Any(n => n.TransReference == nv.Reference && n.NominalAccountCode == nv.AccountCode && n.ReversingJournal),
                        AccountCode = nv.AccountCode,
                        VatCode = nv.VatCode,
                        TaxPointDate = nv.TaxPointDate,
                        PostingDate = nv.PostingDate,
                        Reference = nv.Reference,
                        Type = nv.Type,
                        GoodsValue = nv.GoodsValue,
                        VatValue = nv.VatValue,
                        VatCountry = nv.VatCountry,
                        VatRate = nv.VatRate,
                        VatType = nv.VatType,
                        Box1Indicator = rate != null && rate.Box1Indicator,
                        Box2Indicator = rate != null && rate.Box2Indicator,
                        Box4Indicator = rate != null && rate.Box4Indicator,
                        Box6Indicator = rate != null && rate.Box6Indicator,
                        Box7Indicator = rate != null && rate.Box7Indicator,
                        Box8Indicator = rate != null && rate.Box8Indicator,
                        Box9Indicator = rate != null && rate.Box9Indicator
                    }).ToList();
        }
    }
}
