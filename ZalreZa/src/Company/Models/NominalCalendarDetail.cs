/*
 * Maps each row of the nclndd table to one accounting period of a year for Entity Framework Core,
 * with its dates, description, memo, audit fields and a status for each ledger. Every property is
 * a plain column mapping, so the class holds no logic or state of its own. Each ledger status code
 * sits beside a matching display-text column, so a consumer can read either the raw decimal code
 * or its text without a separate lookup.
 */
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models {
	/// <summary>
	/// The key is declared twice, at class level with PrimaryKey and on the property with Key; both
	/// name RecordId, so any change to the key has to update both attributes together.
	/// </summary>
	[PrimaryKey(nameof(RecordId))]
	[Table("nclndd")]
	public class NominalCalendarDetail {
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

		/// <summary>
		/// Year and period number are nullable decimals, so a row can exist with no year or period;
		/// code that orders, groups or matches periods must handle null in both.
		/// </summary>
		[Column("ncd_year")]
		[Display(Name = "Year")]
		public virtual decimal? Year { get; set; }

		[Column("ncd_period")]
		[Display(Name = "PeriodNumber")]
		public virtual decimal? PeriodNumber { get; set; }

		/// <summary>
		/// Start and end dates are both nullable, and nothing here checks that the start comes
		/// before the end or that periods of one year do not overlap.
		/// </summary>
		[Column("ncd_stdate")]
		[Display(Name = "PeriodStartDate")]
		public virtual DateTime? PeriodStartDate { get; set; }

		[Column("ncd_endate")]
		[Display(Name = "PeriodEndDate")]
		public virtual DateTime? PeriodEndDate { get; set; }

		[Column("ncd_desc")]
		[Display(Name = "PeriodDescription")]
		public virtual string PeriodDescription { get; set; }

		[Column("ncd_nlstat")]
		[Display(Name = "NominalLedgerPeriodStatus")]
		public virtual decimal? NominalLedgerPeriodStatus { get; set; }

		/// <summary>
		/// The display text is read from its own column rather than computed here, so setting
		/// NominalLedgerPeriodStatus on an object does not change this value; the two stay
		/// consistent only as far as the database keeps them so.
		/// </summary>
		[Column("_Calculation_enumdisplay_nclndd_NominalLedgerPeriodStatusDisplayText")]
		[Display(Name = "NominalLedgerPeriodStatusDisplayText")]
		public virtual string NominalLedgerPeriodStatusDisplayText { get; set; }

		[Column("ncd_slstat")]
		[Display(Name = "SalesLedgerPeriodStatus")]
		public virtual decimal? SalesLedgerPeriodStatus { get; set; }

		[Column("_Calculation_enumdisplay_nclndd_SalesLedgerPeriodStatusDisplayText")]
		[Display(Name = "SalesLedgerPeriodStatusDisplayText")]
		public virtual string SalesLedgerPeriodStatusDisplayText { get; set; }

		[Column("ncd_plstat")]
		[Display(Name = "PurchaseLedgerPeriodStatus")]
		public virtual decimal? PurchaseLedgerPeriodStatus { get; set; }

		[Column("_Calculation_enumdisplay_nclndd_PurchaseLedgerPeriodStatusDisplayText")]
		[Display(Name = "PurchaseLedgerPeriodStatusDisplayText")]
		public virtual string PurchaseLedgerPeriodStatusDisplayText { get; set; }

		[Column("ncd_ststat")]
		[Display(Name = "StockPeriodStatus")]
		public virtual decimal? StockPeriodStatus { get; set; }

		[Column("_Calculation_enumdisplay_nclndd_StockPeriodStatusDisplayText")]
		[Display(Name = "StockPeriodStatusDisplayText")]
		public virtual string StockPeriodStatusDisplayText { get; set; }

		[Column("ncd_wgstat")]
		[Display(Name = "PayrollPeriodStatus")]
		public virtual decimal? PayrollPeriodStatus { get; set; }

		[Column("_Calculation_enumdisplay_nclndd_PayrollPeriodStatusDisplayText")]
		[Display(Name = "PayrollPeriodStatusDisplayText")]
		public virtual string PayrollPeriodStatusDisplayText { get; set; }

		[Column("ncd_memo")]
		[Display(Name = "Memo")]
		public virtual string Memo { get; set; }

		/// <summary>
		/// Creation and amendment moments are each split into a nullable date and a separate time
		/// string, so sorting or comparing by full timestamp needs both parts combined.
		/// </summary>
		[Column("sq_crdate")]
		[Display(Name = "CreationDate")]
		public virtual DateTime? CreationDate { get; set; }

		[Column("sq_crtime")]
		[Display(Name = "CreationTime")]
		public virtual string CreationTime { get; set; }

		[Column("sq_cruser")]
		[Display(Name = "CreationUser")]
		public virtual string CreationUser { get; set; }

		[Column("sq_amdate")]
		[Display(Name = "AmendmentDate")]
		public virtual DateTime? AmendmentDate { get; set; }

		[Column("sq_amtime")]
		[Display(Name = "AmendmentTime")]
		public virtual string AmendmentTime { get; set; }

		[Column("sq_amuser")]
		[Display(Name = "AmendmentUser")]
		public virtual string AmendmentUser { get; set; }

		/// <summary>
		/// Follows the same code and display-text pairing as the other ledger statuses, with the
		/// text again held in its own column.
		/// </summary>
		[Column("ncd_fastat")]
		[Display(Name = "FaPeriodStatus")]
		public virtual decimal? FaPeriodStatus { get; set; }

		[Column("_Calculation_enumdisplay_nclndd_FaPeriodStatusDisplayText")]
		[Display(Name = "FaPeriodStatusDisplayText")]
		public virtual string FaPeriodStatusDisplayText { get; set; }

	}
}
