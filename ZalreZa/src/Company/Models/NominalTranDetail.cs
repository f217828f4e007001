/*
 * Maps each row of the ndetail table to one nominal transaction line for Entity Framework Core:
 * account, cost centre, journal, value, period, posting and foreign-currency details. Most
 * properties are direct column mappings, some paired with display-text columns read from the
 * database. ForeignValue is the one computed member: it is built from the stored
 * ForeignValue_INNER and ForeignCurrencyDecimals through OperaServiceHelper.PgfnFormatVal, and
 * marked Projectable so the same expression serves loaded objects and queries.
 */
using ZalreZa.Helpers;
using EntityFrameworkCore.Projectables;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models {
	/// <summary>
	/// RecordId is the only key; account, cost centre and journal are plain values with no
	/// navigation properties, so joins to NominalAccount or NominalCostCentre must be written in
	/// the query.
	/// </summary>
	[PrimaryKey(nameof(RecordId))]
	[Table("ndetail")]
	public class NominalTranDetail {
		[Key]
		[Column("id")]
		[Display(Name = "RecordId")]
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

		[Column("nt_acnt")]
		[Display(Name = "AccountCode")]
		public virtual string AccountCode { get; set; }

		[Column("nt_cntr")]
		[Display(Name = "CostCentreCode")]
		public virtual string CostCentreCode { get; set; }

		[Column("nt_type")]
		[Display(Name = "TypeCode")]
		public virtual string TypeCode { get; set; }

		[Column("nt_subt")]
		[Display(Name = "SubtypeCode")]
		public virtual string SubtypeCode { get; set; }

		[Column("nt_jrnl")]
		[Display(Name = "JournalNumber")]
		public virtual decimal? JournalNumber { get; set; }

		[Column("nt_ref")]
		[Display(Name = "Reference")]
		public virtual string Reference { get; set; }

		[Column("nt_inp")]
		[Display(Name = "InputBy")]
		public virtual string InputBy { get; set; }

		[Column("nt_trtype")]
		[Display(Name = "TransType")]
		public virtual string TransType { get; set; }

		/// <summary>
		/// Read from its own column and not derived from TransType here, so changing TransType on
		/// an object leaves this text as it was.
		/// </summary>
		[Column("_Calculation_enumdisplay_ndetail_TransTypeDisplayText")]
		[Display(Name = "TransTypeDisplayText")]
		public virtual string TransTypeDisplayText { get; set; }

		[Column("nt_cmnt")]
		[Display(Name = "Comment")]
		public virtual string Comment { get; set; }

		[Column("nt_trnref")]
		[Display(Name = "TransReference")]
		public virtual string TransReference { get; set; }

		[Column("nt_entr")]
		[Display(Name = "EntryDate")]
		public virtual DateTime? EntryDate { get; set; }

		[Column("nt_value")]
		[Display(Name = "Value")]
		public virtual decimal? Value { get; set; }

		[Column("nt_year")]
		[Display(Name = "Year")]
		public virtual decimal? Year { get; set; }

		/// <summary>
		/// Period is non-nullable while Year is nullable; a NULL in nt_period makes materializing
		/// the row throw.
		/// </summary>
		[Column("nt_period")]
		[Display(Name = "Period")]
		public virtual decimal Period { get; set; }

		[Column("nt_rvrse")]
		[Display(Name = "ReversingJournal")]
		public virtual bool? ReversingJournal { get; set; }

		[Column("nt_prevyr")]
		[Display(Name = "PrevYearTransaction")]
		public virtual bool? PrevYearTransaction { get; set; }

		[Column("nt_consol")]
		[Display(Name = "Consolidated")]
		public virtual bool? Consolidated { get; set; }

		[Column("nt_fcurr")]
		[Display(Name = "CurrencyCode")]
		public virtual string CurrencyCode { get; set; }

		/// <summary>
		/// Raw stored foreign amount; Precision(12, 0) configures the column with scale 0, so it
		/// holds no fractional digits, and readers normally use ForeignValue, which passes this
		/// value to the helper.
		/// </summary>
		[Column("nt_fvalue")]
		[Display(Name = "ForeignValue")]
		[Precision(12, 0)]
		public virtual decimal ForeignValue_INNER { get; set; }

		/// <summary>
		/// Projectable lets EF Core inline this expression body wherever ForeignValue appears in a
		/// query, so the property needs no column of its own. A null ForeignCurrencyDecimals is
		/// passed as 0; "y" and 2 are fixed arguments. For example, with 3 decimals the call is
		/// PgfnFormatVal(ForeignValue_INNER, "y", 3, 2), and with null decimals it is
		/// PgfnFormatVal(ForeignValue_INNER, "y", 0, 2).
		/// </summary>
		[Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
		public virtual decimal ForeignValue => OperaServiceHelper.PgfnFormatVal(ForeignValue_INNER, "y", ForeignCurrencyDecimals ?? 0, (decimal)2);

		/// <summary>
		/// Rate and the multiply flag are stored as separate columns; nothing in this class applies
		/// the rate to Value or ForeignValue.
		/// </summary>
		[Column("nt_fcrate")]
		[Display(Name = "ExchangeRate")]
		public virtual decimal? ExchangeRate { get; set; }

		[Column("nt_fcmult")]
		[Display(Name = "ForeignCurrencyMultiply")]
		public virtual bool? ForeignCurrencyMultiply { get; set; }

		[Column("nt_fcdec")]
		[Display(Name = "ForeignCurrencyDecimals")]
		public virtual decimal? ForeignCurrencyDecimals { get; set; }

		[Column("nt_srcco")]
		[Display(Name = "SourceCompany")]
		public virtual string SourceCompany { get; set; }

		[Column("nt_cdesc")]
		[Display(Name = "ItemDescription")]
		public virtual string ItemDescription { get; set; }

		[Column("nt_project")]
		[Display(Name = "NominalProjectCode")]
		public virtual string NominalProjectCode { get; set; }

		[Column("nt_job")]
		[Display(Name = "NominalDepartmentCode")]
		public virtual string NominalDepartmentCode { get; set; }

		[Column("nt_posttyp")]
		[Display(Name = "LedgerTransactionType")]
		public virtual string LedgerTransactionType { get; set; }

		[Column("nt_pstgrp")]
		[Display(Name = "PostingGroup")]
		public virtual decimal? PostingGroup { get; set; }

		[Column("nt_pstid")]
		[Display(Name = "PostingId")]
		public virtual string PostingId { get; set; }

		[Column("nt_recurr")]
		[Display(Name = "RecurringJournal")]
		public virtual bool? RecurringJournal { get; set; }

		[Column("nt_perpost")]
		[Display(Name = "PeriodPostedToIndicator")]
		public virtual decimal? PeriodPostedToIndicator { get; set; }

		/// <summary>
		/// Same pattern as TransTypeDisplayText: its own column, not kept in step with
		/// PeriodPostedToIndicator by this class.
		/// </summary>
		[Column("_Calculation_enumdisplay_ndetail_PeriodPostedToIndicatorDisplayText")]
		[Display(Name = "PeriodPostedToIndicatorDisplayText")]
		public virtual string PeriodPostedToIndicatorDisplayText { get; set; }

		[Column("nt_rectify")]
		[Display(Name = "Rectification")]
		public virtual decimal? Rectification { get; set; }

		[Column("_Calculation_enumdisplay_ndetail_RectificationDisplayText")]
		[Display(Name = "RectificationDisplayText")]
		public virtual string RectificationDisplayText { get; set; }

		[Column("nt_recjrnl")]
		[Display(Name = "RectifiedJournalNumber")]
		public virtual decimal? RectifiedJournalNumber { get; set; }

		[Column("nt_vatanal")]
		[Display(Name = "VatAnalysis")]
		public virtual bool? VatAnalysis { get; set; }

		[Column("nt_distrib")]
		[Display(Name = "ByDistribution")]
		public virtual bool? ByDistribution { get; set; }
	}
}
