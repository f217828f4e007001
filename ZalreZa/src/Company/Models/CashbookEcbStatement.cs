/*
 * Maps the keyless ekbstat table and exposes TransactionAmount, derived from the raw amount and
 * the linked exchange-rate row, as a property that queries can use.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using ZalreZa.Entity;
using EntityFrameworkCore.Projectables;
using ZalreZa.Data.Entities;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Models;

[Keyless]
[Table("ekbstat")]
public partial class CashbookEcbStatement : IPGEntityModel
{
    /// <summary>
    /// Rewrite turns the ?. accesses into explicit null checks so the expression can run in a
    /// query; with no rate row, "" and 1 are passed.
    /// </summary>
    [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
    public decimal TransactionAmount => OperaServiceHelper.PgfnFormatVal(TransactionAmount_INNER, SystemExchangeRateMinimal?.CurrencyCode ?? "",
            SystemExchangeRateMinimal?.DecPlaces ?? 1, 2);
}
