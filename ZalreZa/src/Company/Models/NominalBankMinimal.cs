using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// Represents the object NominalBankMinimal.
/// </summary>
[PrimaryKey(nameof(BankAccountCode), nameof(CostCentreCode))]
[Table("nbank")]
public class NominalBankMinimal
{    
    /// <summary>
    /// Gets or sets the nominal account code.
    /// </summary>
    [Key]
    [Column(@"nk_acnt")]
    [Display(Name = "BankAccountCode")]
    public virtual string BankAccountCode { get; set; }

    /// <summary>
    /// Gets or sets the cost centre code.
    /// </summary>
    [Key]
    [Column(@"nk_cntr")]
    [Display(Name = "CostCentreCode")]
    public virtual string CostCentreCode { get; set; }

    /// <summary>
    /// Gets or sets the private account.
    /// </summary>
    [Column(@"nk_private")]
    [Display(Name = "PrivateAccount")]
    public virtual bool PrivateAccount { get; set; }

    /// <summary>
    /// Gets or sets the currency code.
    /// </summary>
    [Column(@"nk_fcurr")]
    [Display(Name = "CurrencyCode")]
    public virtual string? CurrencyCode { get; set; }

    /// <summary>
    /// Gets or sets the foreign currency decimal places.
    /// </summary>
    [Column(@"nk_fcdec")]
    [Display(Name = "ForeignCurrencyDecimalPlaces")]
    public virtual decimal ForeignCurrencyDecimalPlaces { get; set; }
}
