/*
 * Maps table wesqds to an EF Core entity keyed by RecordId that assigns a qualifying-day pattern
 * code to an employee in a payroll group, with an optional start date. Each row also holds a memo
 * and creation and amendment stamps. Navigations reach the PayrollSspQdsProfHeader through
 * SspQualifyingDayPattern and the PayrollEmployee through Employee. All properties are virtual, so
 * EF Core proxies can override them.
 */
namespace ZalreZa.OData.Company.Models;


[System.ComponentModel.DataAnnotations.Schema.Table("wesqds")]
[Microsoft.EntityFrameworkCore.PrimaryKey("RecordId")]
public partial class PayrollSspEmployeeQualifyingDay
{
    [System.ComponentModel.DataAnnotations.Schema.Column("id")]
    [System.ComponentModel.DataAnnotations.Key]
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
    /// The employee reference, group code and pattern code are all non-nullable strings that hold
    /// null until set, and EF Core treats all three columns as required.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wq_ref")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(EmployeeReference))]
    public virtual string EmployeeReference { get; set; } = default!;

    [System.ComponentModel.DataAnnotations.Schema.Column("wq_group")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(PayrollGroupCode))]
    public virtual string PayrollGroupCode { get; set; } = default!;

    /// <summary>
    /// The pattern code is required but its start date is nullable. Nothing here prevents several
    /// rows for one employee with overlapping or missing starts, so choosing which pattern is in
    /// force happens outside this class.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wq_code")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(SspQualifyingDayPatternCode))]
    public virtual string SspQualifyingDayPatternCode { get; set; } = default!;

    /// <summary>
    /// A null start date is stored as null, not as a default date, so date comparisons in queries
    /// skip such rows.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wq_qdstdt")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(SspQualifyingDayPattStart))]
    public virtual global::System.DateTime? SspQualifyingDayPattStart { get; set; }

    /// <summary>
    /// The creation and amendment stamps keep the date and the time in separate columns, with the
    /// time as an unparsed string.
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

    /// <summary>
    /// The memo is optional free text.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wq_memo")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(Memo))]
    public virtual string? Memo { get; set; }


    // Relationships

    public virtual PayrollSspQdsProfHeader SspQualifyingDayPattern { get; set; } = default!;

    /// <summary>
    /// Like SspQualifyingDayPattern, this navigation is null on a queried entity unless it was
    /// loaded through Include or lazy-loading proxies are in use.
    /// </summary>
    public virtual PayrollEmployee Employee { get; set; } = default!;
}
