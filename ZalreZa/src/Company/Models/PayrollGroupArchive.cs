/*
 * Maps table wgarc to an EF Core entity whose identity is the pair of payroll group code and
 * archive tax year, not its id column. Each row holds a final pay period, a final usual pay date
 * and a final actual pay date, plus creation stamps. There are no amendment stamps. A PayrollGroup
 * navigation links the row to its group.
 */
namespace ZalreZa.OData.Company.Models;


[System.ComponentModel.DataAnnotations.Schema.Table("wgarc")]
[Microsoft.EntityFrameworkCore.PrimaryKey(nameof(PayrollGroupCode), nameof(TaxYearOfArchive))]
public partial class PayrollGroupArchive
{
    /// <summary>
    /// RecordId maps to the id column but is not part of the key. EF Core therefore ignores it for
    /// identity, so two rows sharing an id but differing in group or year are tracked as separate
    /// entities.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("id")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(RecordId))]
    public virtual int RecordId { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(RecordCreationDate))]
    public virtual global::System.DateTime RecordCreationDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(RecordLastModifiedDate))]
    public virtual global::System.DateTime RecordLastModifiedDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("state")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(RecordStatus))]
    public virtual short RecordStatus { get; set; }

    /// <summary>
    /// The key order is taken from the PrimaryKey attribute, group code first and then year.
    /// DbSet.Find must therefore be called as Find(groupCode, year), because swapping the two
    /// arguments looks up a different key.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wga_group")]
    [System.ComponentModel.DataAnnotations.Key]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(PayrollGroupCode))]
    public virtual string PayrollGroupCode { get; set; } = default!;

    [System.ComponentModel.DataAnnotations.Schema.Column("wga_year")]
    [System.ComponentModel.DataAnnotations.Key]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(TaxYearOfArchive))]
    public virtual string TaxYearOfArchive { get; set; } = default!;

    /// <summary>
    /// The final pay period is a nullable decimal with no range checked here.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wga_fnlpyp")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(FinalPayPeriod))]
    public virtual decimal? FinalPayPeriod { get; set; }

    /// <summary>
    /// The usual and actual final pay dates are independent nullable columns, so they may differ or
    /// either one may be missing.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wga_fnlpyd")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(FinalUsualPayDate))]
    public virtual global::System.DateTime? FinalUsualPayDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wga_fnlapd")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(FinalActualPayDate))]
    public virtual global::System.DateTime? FinalActualPayDate { get; set; }

    /// <summary>
    /// Only creation stamps exist on this entity, with the time held as a string beside the date.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("sq_crdate")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(DateCreated))]
    public virtual global::System.DateTime? DateCreated { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("sq_crtime")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(TimeCreated))]
    public virtual string? TimeCreated { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("sq_cruser")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(UserCreated))]
    public virtual string? UserCreated { get; set; }


    // Relationships

    public virtual PayrollGroup PayrollGroup { get; set; } = default!;
}
