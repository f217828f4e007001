/*
 * Maps the keyless rectran table and derives Amount, Discount and VatValue from their raw columns
 * with the same PgfnFormatVal call, all sharing one decimal-place column.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using ZalreZa.Entity;
using EntityFrameworkCore.Projectables;
using ZalreZa.Data.Entities;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Models;

[Keyless]
[Table("rectran")]
public partial class CashbookRecurringTransaction : IPGEntityModel
{
    /// <summary>
    /// Projectable lets this expression be inlined into LINQ queries; a null
    /// ForeignCurrencyDecimalPlaces passes 0.
    /// </summary>
    [Projectable] public decimal Amount => OperaServiceHelper.PgfnFormatVal(Amount_INNER, "y", ForeignCurrencyDecimalPlaces ?? 0, 2);

    /// <summary>
    /// Same arguments as Amount; only the source column differs.
    /// </summary>
    [Projectable] public decimal Discount => OperaServiceHelper.PgfnFormatVal(Discount_INNER, "y", ForeignCurrencyDecimalPlaces ?? 0, 2);

    [Projectable] public decimal VatValue => OperaServiceHelper.PgfnFormatVal(VatValue_INNER, "y", ForeignCurrencyDecimalPlaces ?? 0, 2);
}
