using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// Represents the object NominalAccountMinimal.
/// </summary>
[PrimaryKey(nameof(NominalAccountCode), nameof(CostCentreCode))]
[Table("nacnt")]
public class NominalAccountMinimal
{    
    /// <summary>
    /// Gets or sets the nominal account code.
    /// </summary>
    [Key]
    [Column(@"na_acnt")]
    [Display(Name = "NominalAccountCode")]
    public virtual string NominalAccountCode { get; set; }

    /// <summary>
    /// Gets or sets the cost centre code.
    /// </summary>
    [Key]
    [Column(@"na_cntr")]
    [Display(Name = "CostCentreCode")]
    public virtual string CostCentreCode { get; set; }

    /// <summary>
    /// Gets or sets the private account.
    /// </summary>
    [Column(@"sq_private")]
    [Display(Name = "PrivateAccount")]
    public virtual bool PrivateAccount { get; set; }
}
