/*
 * Maps the keyless aentry table and derives ForeignValue from its raw column through
 * PgfnFormatVal, as a projectable property that queries can use.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using ZalreZa.Entity;
using EntityFrameworkCore.Projectables;
using ZalreZa.Data.Entities;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Models;

[Keyless]
[Table("aentry")]
public partial class CashbookNominalTransfer : IPGEntityModel
{        
    /// <summary>
    /// When ForeignCurrencyDecimalPlaces is null, 0 is passed.
    /// </summary>
    [Projectable] public decimal ForeignValue => OperaServiceHelper.PgfnFormatVal(ForeignValue_INNER, "y", ForeignCurrencyDecimalPlaces ?? 0, 2
    );
}
