/*
 * Maps each row of the wnoml table to a PayrollNominalTransfer entity for Entity Framework Core,
 * keyed on RecordId. A row describes one nominal posting: account and cost centre codes, type,
 * date, value, reference, a transferred flag and optional foreign-currency details. ForeignValue
 * is not a stored column; it is computed from the raw ForeignValue_INNER column and
 * ForeignCurrencyDecimalPlaces. Its Projectable attribute lets the computation be used inside LINQ
 * queries as well as on loaded objects.
 */
namespace ZalreZa.OData.Company.Models;

using Microsoft.EntityFrameworkCore;
using EntityFrameworkCore.Projectables;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZalreZa.Helpers;

[Table("wnoml"), PrimaryKey(nameof(RecordId))]
public class PayrollNominalTransfer
{
	[Column("id")]
	[Display(Name = "RecordId")]
    [Key]
	public virtual int RecordId { get; set; }
																													
	[Column("datecreated")]
	[Display(Name = "RecordCreationDate")]
    
	public virtual DateTime RecordCreationDate { get; set; }
																													
	[Column("datemodified")]
	[Display(Name = "RecordLastModifiedDate")]
    
	public virtual DateTime RecordLastModifiedDate { get; set; }
																													
	[Column("state")]
	[Display(Name = "RecordStatus")]
    
	public virtual short RecordStatus { get; set; }
																													
	[Column("wx_nacnt")]
	[Display(Name = "NominalAccountCode")]
    
	public virtual string NominalAccountCode { get; set; }
																													
	[Column("wx_ncntr")]
	[Display(Name = "CostCentreCode")]
    
	public virtual string CostCentreCode { get; set; }
																													
	/// <summary>
	/// Type is stored as a code string, and its readable form comes from the separate
	/// TypeDisplayText column rather than being computed here.
	/// </summary>
	[Column("wx_type")]
	[Display(Name = "Type")]
    
	public virtual string Type { get; set; }
																													
	/// <summary>
	/// Read from its own column, so it only matches Type when the database supplies both together;
	/// nothing in this class keeps them in step.
	/// </summary>
	[Column("_Calculation_enumdisplay_wnoml_TypeDisplayText")]
	[Display(Name = "TypeDisplayText")]
    
	public virtual string TypeDisplayText { get; set; }
																													
	[Column("wx_date")]
	[Display(Name = "Date")]
    
	public virtual DateTime? Date { get; set; }
																													
	[Column("wx_value")]
	[Display(Name = "Value")]
    
	public virtual decimal? Value { get; set; }
																													
	[Column("wx_tref")]
	[Display(Name = "Reference")]
    
	public virtual string Reference { get; set; }
																													
	[Column("wx_comment")]
	[Display(Name = "Comment")]
    
	public virtual string Comment { get; set; }
																													
	/// <summary>
	/// Kept as a string rather than a bool, so filters must compare against the stored code values.
	/// </summary>
	[Column("wx_done")]
	[Display(Name = "Transferred")]
    
	public virtual string Transferred { get; set; }
																													
	[Column("_Calculation_enumdisplay_wnoml_TransferredDisplayText")]
	[Display(Name = "TransferredDisplayText")]
    
	public virtual string TransferredDisplayText { get; set; }
																													
	[Column("wx_fcurr")]
	[Display(Name = "CurrencyCode")]
    
	public virtual string CurrencyCode { get; set; }
																													
	/// <summary>
	/// Precision(12, 0) gives this column no scale, so it holds the raw whole-number value that
	/// ForeignValue then passes through PgfnFormatVal.
	/// </summary>
	[Column("wx_fvalue")]
	[Display(Name = "ForeignValue")]
	[Precision(12, 0)]
	public virtual decimal ForeignValue_INNER { get; set; }

	/// <summary>
	/// Projectables rewrites this expression body so the call can be translated in queries, and
	/// Rewrite also handles null-conditional operators in it. When ForeignCurrencyDecimalPlaces is
	/// null, GetValueOrDefault passes 0 as the decimal places.
	/// </summary>
	[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
	public virtual decimal ForeignValue => OperaServiceHelper.PgfnFormatVal(this.ForeignValue_INNER, "y", ForeignCurrencyDecimalPlaces.GetValueOrDefault(), 2m);
																									
	[Column("wx_fcrate")]
	[Display(Name = "ExchangeRate")]
    
	public virtual decimal? ExchangeRate { get; set; }
																													
	[Column("wx_fcmult")]
	[Display(Name = "ForeignCurrencyMultiply")]
    
	public virtual bool? ForeignCurrencyMultiply { get; set; }
																													
	/// <summary>
	/// Nullable; a missing value reaches ForeignValue as 0 through GetValueOrDefault.
	/// </summary>
	[Column("wx_fcdec")]
	[Display(Name = "ForeignCurrencyDecimalPlaces")]
    
	public virtual decimal? ForeignCurrencyDecimalPlaces { get; set; }
																													
	[Column("wx_srcco")]
	[Display(Name = "SourceCompany")]
    
	public virtual string SourceCompany { get; set; }
																													
	[Column("wx_project")]
	[Display(Name = "NominalProjectCode")]
    
	public virtual string NominalProjectCode { get; set; }
																													
	[Column("wx_job")]
	[Display(Name = "NominalDepartmentCode")]
    
	public virtual string NominalDepartmentCode { get; set; }
																													
	[Column("wx_jrnl")]
	[Display(Name = "JournalNumber")]
    
	public virtual decimal? JournalNumber { get; set; }
																													
	/// <summary>
	/// A string identifier held apart from the integer RecordId key; EF Core does not treat it as a
	/// key here.
	/// </summary>
	[Column("wx_unique")]
	[Display(Name = "UniqueId")]
    
	public virtual string UniqueId { get; set; }
																													
	[Column("wx_nlpdate")]
	[Display(Name = "NominalLedgerPostingDate")]
    
	public virtual DateTime? NominalLedgerPostingDate { get; set; }
}
