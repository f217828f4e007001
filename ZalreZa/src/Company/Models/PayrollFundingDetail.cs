/*
 * Maps table wfund to an EF Core entity keyed by RecordId that records a funding entry. Each entry
 * holds a required tax year string, a numeric type, the date received, an amount, a reference and
 * a memo, plus creation and amendment stamps. All properties are virtual, so EF Core proxies can
 * override them. The class has no navigation properties, so it is read and written on its own.
 */
namespace ZalreZa.OData.Company.Models;


[System.ComponentModel.DataAnnotations.Schema.Table("wfund")]
[Microsoft.EntityFrameworkCore.PrimaryKey("RecordId")]
public partial class PayrollFundingDetail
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
    /// TaxYear is a required string rather than a number, so ordering and comparisons work
    /// character by character. Values written in different formats or widths will not sort in
    /// numeric order.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wv_year")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(TaxYear))]
    public virtual string TaxYear { get; set; } = default!;

    /// <summary>
    /// The funding type is a nullable decimal with no allowed values defined in this class, and
    /// null and 0 count as different values.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wv_type")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(FundingType))]
    public virtual decimal? FundingType { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wv_dterec")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(DateFundingReceived))]
    public virtual global::System.DateTime? DateFundingReceived { get; set; }

    /// <summary>
    /// A null amount means nothing was recorded, not zero. A LINQ to Entities Sum skips nulls, so
    /// rows holding 100, null and 50 add up to 150.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Column("wv_amount")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(FundingAmount))]
    public virtual decimal? FundingAmount { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wv_ref")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(Reference))]
    public virtual string? Reference { get; set; }

    [System.ComponentModel.DataAnnotations.Schema.Column("wv_memo")]
    [System.ComponentModel.DataAnnotations.Display(Name = nameof(Memo))]
    public virtual string? Memo { get; set; }

    /// <summary>
    /// Date and time sit in separate columns, and the time is an unparsed string; the amendment
    /// stamps below follow the same split.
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
}
