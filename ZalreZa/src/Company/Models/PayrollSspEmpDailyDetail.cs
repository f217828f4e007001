/*
 * Maps table wesspt to an EF Core entity keyed by RecordId that holds a sickness date for an
 * employee in a payroll group. Alongside the date it carries a qualifying indicator with its
 * display text, a daily rate, the pay date and period, withhold and committed flags, weeks and
 * qualifying-day counts, a comment, a memo and creation and amendment stamps. Navigation
 * properties reach a PersonnelAbsenceRecord and a PayrollEmployee. ParentId is an ordinary
 * nullable int, and nothing in this class ties it to the absence navigation.
 */
namespace ZalreZa.OData.Company.Models;


[System.ComponentModel.DataAnnotations.Schema.Table("wesspt")]
[Microsoft.EntityFrameworkCore.PrimaryKey("RecordId")]
public partial class PayrollSspEmpDailyDetail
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
    /// The employee reference and group code are non-nullable strings that start out null behind
    /// default!, and EF Core treats both columns as required.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wi_ref")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(EmployeeReference))]
    public virtual string EmployeeReference { get; set; } = default!;

    [System.ComponentModel.DataAnnotations.Schema.Column("wi_group")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(PayrollGroupCode))]
    public virtual string PayrollGroupCode { get; set; } = default!;

    /// <summary>
    /// A null ParentId is allowed, and no rule here requires it to match the PersonnelAbsenceRecord
    /// the navigation points at.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wi_parntid")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(ParentId))]
    public virtual int? ParentId { get; set; }

    /// <summary>
    /// The sickness date is nullable and nothing here makes it unique, so two rows for the same
    /// employee and date can both exist.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wi_sspdt")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(SicknessDate))]
    public virtual global::System.DateTime? SicknessDate { get; set; }

    /// <summary>
    /// The indicator is a free string with no allowed values defined in this class.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wi_sspqual")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(QualifyingIndicator))]
    public virtual string? QualifyingIndicator { get; set; }

    /// <summary>
    /// The display text is its own mapped column. Nothing in this class derives it from
    /// QualifyingIndicator, so the two can disagree when only one of them is changed.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("_Calculation_enumdisplay_wesspt_QualifyingIndicatorDisplayText")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(QualifyingIndicatorDisplayText))]
    public virtual string? QualifyingIndicatorDisplayText { get; set; }

    /// <summary>
    /// A null rate is distinct from a rate of 0, and an EF Core filter on SspDailyRate == 0 leaves
    /// out null rows.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wi_ssprate")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(SspDailyRate))]
    public virtual decimal? SspDailyRate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wi_ssppydt")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(PayDate))]
    public virtual global::System.DateTime? PayDate { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wi_ssppypd")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(PayPeriod))]
    public virtual decimal? PayPeriod { get; set; }

    /// <summary>
    /// WithholdSsp and Committed are three-state. A query for Committed == false skips nulls, while
    /// Committed != true includes them under EF Core's default null semantics.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wi_sspwthl")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(WithholdSsp))]
    public virtual bool? WithholdSsp { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wi_sspcomm")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(Committed))]
    public virtual bool? Committed { get; set; }

    /// <summary>
    /// Weeks and qualifying days are decimals, so fractional values such as 1.5 are kept as they
    /// are.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wi_sspwks")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(WeeksPropPaid))]
    public virtual decimal? WeeksPropPaid { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wi_qdays")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(QualifyingDays))]
    public virtual decimal? QualifyingDays { get; set; }

    /// <summary>
    /// Comment and Memo are separate nullable columns with no length limit set in this class.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wi_sspcmnt")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(Comment))]
    public virtual string? Comment { get; set; }

    /// <summary>
    /// Date and time are split into separate columns here too, and the times are strings.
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

    [System.ComponentModel.DataAnnotations.Schema.Column("wi_memo")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(Memo))]
    public virtual string? Memo { get; set; }


    // Relationships

    public virtual PersonnelAbsenceRecord PersonnelAbsenceRecord { get; set; } = default!;

    /// <summary>
    /// Both navigations start as null despite default!. They are filled only when loaded, for
    /// example through Include, or through lazy-loading proxies if those are enabled.
    /// </summary>
    public virtual PayrollEmployee Employee { get; set; } = default!;
}
