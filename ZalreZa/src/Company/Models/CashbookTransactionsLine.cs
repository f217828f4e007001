/*
 * Adds Value and Discount to the cashbook line entity, each derived from its raw column by
 * PgfnFormatVal using the line's foreign-currency decimal places.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using ZalreZa.Entity;
using EntityFrameworkCore.Projectables;
using ZalreZa.Data.Entities;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Models;

public partial class CashbookTransactionsLine : IPGEntityModel
{
    /// <summary>
    /// A null ForeignCurrencyDecimalPlaces passes 0, and both properties pass the same final 2.
    /// </summary>
    [Projectable] public decimal Value => OperaServiceHelper.PgfnFormatVal(Value_INNER, "y", ForeignCurrencyDecimalPlaces ?? 0, 2);

    [Projectable] public decimal Discount => OperaServiceHelper.PgfnFormatVal(Discount_INNER, "y", ForeignCurrencyDecimalPlaces ?? 0, 2);

}
