/*
 * Maps each row of table wetxc to an Entity Framework Core entity whose fields are named for an
 * employee tax credit. The fields cover a from, to and stop date span, a stop reason, a daily rate
 * and a total amount. Most of the remaining fields come in to-date and this-period pairs: amount
 * remaining, completion, activity, pay date, pay period, paid total and days. Every property names
 * its column explicitly, so a C# property can be renamed without touching the schema, while each
 * Display name comes from nameof and so follows the property name. RecordId alone is the key, and
 * the Employee navigation ties the row to a PayrollEmployee.
 */
namespace ZalreZa.OData.Company.Models;


[System.ComponentModel.DataAnnotations.Schema.Table("wetxc")]
[Microsoft.EntityFrameworkCore.PrimaryKey("RecordId")]
public partial class PayrollEmpTaxCredit
{
    /// <summary>
    /// RecordId is named as the key by both the class-level PrimaryKey attribute and this Key
    /// attribute, so EF Core tracks one instance per id within a context; attaching a second
    /// instance with an id that is already tracked throws.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("id")]
    [System.ComponentModel.DataAnnotations.Key]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(RecordId))]
    public virtual int RecordId { get; set; }

    /// <summary>
    /// This is a non-nullable DateTime and nothing in this class assigns it, so a new instance
    /// holds DateTime.MinValue until code sets it; RecordLastModifiedDate below behaves the same
    /// way.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(RecordCreationDate))]
    public virtual global::System.DateTime RecordCreationDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(RecordLastModifiedDate))]
    public virtual global::System.DateTime RecordLastModifiedDate { get; set; }

    /// <summary>
    /// The status is a plain short with no named values or range defined here, and a freshly
    /// constructed instance holds 0.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("state")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(RecordStatus))]
    public virtual short RecordStatus { get; set; }

    /// <summary>
    /// The default! initialiser only silences the nullable warning, so the value really is null
    /// until it is set. Because the property is declared non-nullable, EF Core treats the column as
    /// required; PayrollGroupCode below is handled the same way.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wb_ref")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(EmployeeReference))]
    public virtual string EmployeeReference { get; set; } = default!;

    [System.ComponentModel.DataAnnotations.Schema.Column("wb_group")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(PayrollGroupCode))]
    public virtual string PayrollGroupCode { get; set; } = default!;

    /// <summary>
    /// All three dates are nullable and nothing here orders them: FromDate is not checked against
    /// ToDate, and StopDate may fall anywhere or be absent.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wb_tcfrdt")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(FromDate))]
    public virtual global::System.DateTime? FromDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wb_tctodt")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(ToDate))]
    public virtual global::System.DateTime? ToDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wb_tcstpdt")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(StopDate))]
    public virtual global::System.DateTime? StopDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wb_stoprsn")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(StopReason))]
    public virtual string? StopReason { get; set; }

    /// <summary>
    /// Nullable decimals keep null apart from zero, so in an EF Core query DailyRate == 0 matches
    /// only rows that hold 0, not rows where the rate is null.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wb_tcrate")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(DailyRate))]
    public virtual decimal? DailyRate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wb_tctotam")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(TotalAmount))]
    public virtual decimal? TotalAmount { get; set; }

    /// <summary>
    /// The to-date and this-period values are separate columns, and nothing in the class keeps a
    /// pair in step. Code that changes one of them has to set the other itself.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wb_ttcrem")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(AmountRemainToDate))]
    public virtual decimal? AmountRemainToDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wb_ltcrem")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(AmountRemainToDateThisPeriod))]
    public virtual decimal? AmountRemainToDateThisPeriod { get; set; }

    /// <summary>
    /// bool? is three-state. Under EF Core's default null semantics, CompletedToDate == false skips
    /// null rows, while CompletedToDate != true also returns them.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wb_ttccmpl")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(CompletedToDate))]
    public virtual bool? CompletedToDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wb_ltccmpl")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(CompletedToDateThisPeriod))]
    public virtual bool? CompletedToDateThisPeriod { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wb_ttcactv")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(ActiveToDate))]
    public virtual bool? ActiveToDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wb_ltcactv")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(ActiveToDateThisPeriod))]
    public virtual bool? ActiveToDateThisPeriod { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wb_tpaydt")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(PayDateToDate))]
    public virtual global::System.DateTime? PayDateToDate { get; set; }

    /// <summary>
    /// The pay period is a decimal rather than an integer, and nothing here restricts it to whole
    /// numbers.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wb_tpaypd")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(PayPeriodToDate))]
    public virtual decimal? PayPeriodToDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wb_lpaydt")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(PayDateToDateThisPeriod))]
    public virtual global::System.DateTime? PayDateToDateThisPeriod { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wb_lpaypd")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(PayPeriodToDateThisPeriod))]
    public virtual decimal? PayPeriodToDateThisPeriod { get; set; }

    /// <summary>
    /// These creation and amendment stamps are separate from RecordCreationDate and
    /// RecordLastModifiedDate above, and nothing links the two sets. The time is held as a string
    /// of no fixed format, so a full timestamp has to be rebuilt by parsing CreationTime and
    /// combining it with CreationDate.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("sq_crdate")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(CreationDate))]
    public virtual global::System.DateTime? CreationDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("sq_crtime")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(CreationTime))]
    public virtual string? CreationTime { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("sq_cruser")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(CreationUser))]
    public virtual string? CreationUser { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("sq_amdate")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(AmendmentDate))]
    public virtual global::System.DateTime? AmendmentDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("sq_amtime")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(AmendmentTime))]
    public virtual string? AmendmentTime { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("sq_amuser")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(AmendmentUser))]
    public virtual string? AmendmentUser { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wb_memo")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(Memo))]
    public virtual string? Memo { get; set; }

    /// <summary>
    /// This is another to-date and this-period pair with no shared logic. A null total means no
    /// value was stored, which is not the same as a stored 0.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wb_tpaid")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(TotalPaidToDate))]
    public virtual decimal? TotalPaidToDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wb_lpaid")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(TotalPaidToDateThisPeriod))]
    public virtual decimal? TotalPaidToDateThisPeriod { get; set; }

    /// <summary>
    /// Days are decimals, so a fractional count such as 2.5 can be stored as it is.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wb_tdays")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(DaysPaidToDate))]
    public virtual decimal? DaysPaidToDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wb_ldays")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(DaysPaidToDateThisPeriod))]
    public virtual decimal? DaysPaidToDateThisPeriod { get; set; }


    // Relationships

    public virtual PayrollEmployee Employee { get; set; } = default!;
}
