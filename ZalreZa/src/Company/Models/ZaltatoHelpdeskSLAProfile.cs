/*
 * Maps rows of the dmslaprof table to an EF Core entity that describes a helpdesk service-level
 * profile, keyed by the integer RecordId rather than by its text code. Five stages (allocated,
 * planned, travelling, working, completion) each have a maximum-time value and a matching
 * amber-alert value, all stored as nullable decimals whose units the class does not fix. Free-text
 * service terms follow, then nullable flags for free-of-charge time, parts, expenses and
 * consumables, and finally a support window with weekend and bank-holiday switches. The class
 * declares no navigation properties, so loading it brings in no related data.
 */
using System;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models {
	/// <summary>
	/// The special-condition entity is keyed by its code, but this one is keyed by RecordId. As far
	/// as EF Core is concerned, dmslaprofCode may repeat, and finding a profile by code takes a
	/// query rather than DbSet.Find, which looks up only by the key.
	/// </summary>
	[System.ComponentModel.DataAnnotations.Schema.Table("dmslaprof")]
	[PrimaryKey("RecordId")]
	public class ZaltatoHelpdeskSlaProfile {
		[System.ComponentModel.DataAnnotations.Schema.Column("id")]
		[System.ComponentModel.DataAnnotations.Key]
		[System.ComponentModel.DataAnnotations.Display(Name = "RecordId")]
		public virtual int RecordId { get; set; }
		/// <summary>
		/// These DateTime properties are not nullable. A NULL in datecreated or datemodified makes
		/// EF Core throw while it materializes the row, and a newly constructed instance holds
		/// DateTime.MinValue until these properties are set.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
		[System.ComponentModel.DataAnnotations.Display(Name = "RecordCreationDate")]
		public virtual DateTime RecordCreationDate { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
		[System.ComponentModel.DataAnnotations.Display(Name = "RecordLastModifiedDate")]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		/// <summary>
		/// The class gives no meaning to particular short values and carries the raw column value
		/// unchanged.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("state")]
		[System.ComponentModel.DataAnnotations.Display(Name = "RecordStatus")]
		public virtual short RecordStatus { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("code")]
		[System.ComponentModel.DataAnnotations.Display(Name = "dmslaprofCode")]
		public virtual string? dmslaprofCode { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("descript")]
		[System.ComponentModel.DataAnnotations.Display(Name = "dmslaprofDescription")]
		public virtual string? dmslaprofDescription { get; set; }
		/// <summary>
		/// Each of the five MaxTimeTo limits has an amber column below that is named for the same
		/// stage, for example MaxTimeToWorking with AmberAlertWorking. A null means the row holds
		/// no value for that stage. Nothing here checks that a limit is positive or that its amber
		/// value is below it.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("allocated")]
		[System.ComponentModel.DataAnnotations.Display(Name = "MaxTimeToAllocated")]
		public virtual decimal? MaxTimeToAllocated { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("planned")]
		[System.ComponentModel.DataAnnotations.Display(Name = "MaxTimeToPlanned")]
		public virtual decimal? MaxTimeToPlanned { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("travelling")]
		[System.ComponentModel.DataAnnotations.Display(Name = "MaxTimeToTravelling")]
		public virtual decimal? MaxTimeToTravelling { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("working")]
		[System.ComponentModel.DataAnnotations.Display(Name = "MaxTimeToWorking")]
		public virtual decimal? MaxTimeToWorking { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("complete")]
		[System.ComponentModel.DataAnnotations.Display(Name = "MaxTimeToCompletion")]
		public virtual decimal? MaxTimeToCompletion { get; set; }
		/// <summary>
		/// The amber values follow the same stage order as the limits above (allocated, planned,
		/// travelling, working, completion). Like the limits, they are nullable, and no range is
		/// checked.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("amberalloc")]
		[System.ComponentModel.DataAnnotations.Display(Name = "AmberAlertAllocated")]
		public virtual decimal? AmberAlertAllocated { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("amberplan")]
		[System.ComponentModel.DataAnnotations.Display(Name = "AmberAlertPlanned")]
		public virtual decimal? AmberAlertPlanned { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("ambertrav")]
		[System.ComponentModel.DataAnnotations.Display(Name = "AmberAlertTravelling")]
		public virtual decimal? AmberAlertTravelling { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("amberwork")]
		[System.ComponentModel.DataAnnotations.Display(Name = "AmberAlertWorking")]
		public virtual decimal? AmberAlertWorking { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("ambercomp")]
		[System.ComponentModel.DataAnnotations.Display(Name = "AmberAlertCompletion")]
		public virtual decimal? AmberAlertCompletion { get; set; }
		/// <summary>
		/// The name describes a count of visits, but the type is decimal, like the time limits. A
		/// fractional value such as 2.5 is therefore kept exactly, not truncated.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("pmmaintvis")]
		[System.ComponentModel.DataAnnotations.Display(Name = "NumberOfPmMaintVisits")]
		public virtual decimal? NumberOfPmMaintVisits { get; set; }
		/// <summary>
		/// This text column and the others through Premiums reach callers unparsed. No length or
		/// format rule is declared on them, so any limit comes only from the database column
		/// definitions.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("knowaccess")]
		[System.ComponentModel.DataAnnotations.Display(Name = "AccessToKnowledgeBase")]
		public virtual string? AccessToKnowledgeBase { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("partsloan")]
		[System.ComponentModel.DataAnnotations.Display(Name = "PartsLoanBasis")]
		public virtual string? PartsLoanBasis { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("emchgs")]
		[System.ComponentModel.DataAnnotations.Display(Name = "EmergencyCallOutCharges")]
		public virtual string? EmergencyCallOutCharges { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("repparts")]
		[System.ComponentModel.DataAnnotations.Display(Name = "ReplacementParts")]
		public virtual string? ReplacementParts { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("techsupp")]
		[System.ComponentModel.DataAnnotations.Display(Name = "TechnicalSupportBasis")]
		public virtual string? TechnicalSupportBasis { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("remotediag")]
		[System.ComponentModel.DataAnnotations.Display(Name = "RemoteDiagnostics")]
		public virtual string? RemoteDiagnostics { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("suppaccess")]
		[System.ComponentModel.DataAnnotations.Display(Name = "CallOutLineSupportAccess")]
		public virtual string? CallOutLineSupportAccess { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("preftrain")]
		[System.ComponentModel.DataAnnotations.Display(Name = "PreferentialTrainingRates")]
		public virtual string? PreferentialTrainingRates { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("disastrec")]
		[System.ComponentModel.DataAnnotations.Display(Name = "DisasterRecoveryBackup")]
		public virtual string? DisasterRecoveryBackup { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("premiums")]
		[System.ComponentModel.DataAnnotations.Display(Name = "Premiums")]
		public virtual string? Premiums { get; set; }
		/// <summary>
		/// The four free-of-charge flags are nullable, so a row can tell an unset flag (null) apart
		/// from false. Code that tests them needs == true or GetValueOrDefault(), because the value
		/// cannot be used directly as a bool condition.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("wtimefoc")]
		[System.ComponentModel.DataAnnotations.Display(Name = "TimeFreeOfCharge")]
		public virtual bool? TimeFreeOfCharge { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("wpartfoc")]
		[System.ComponentModel.DataAnnotations.Display(Name = "PartsFreeOfCharge")]
		public virtual bool? PartsFreeOfCharge { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("wexpfoc")]
		[System.ComponentModel.DataAnnotations.Display(Name = "ExpensesFreeOfCharge")]
		public virtual bool? ExpensesFreeOfCharge { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("wconsfoc")]
		[System.ComponentModel.DataAnnotations.Display(Name = "ConsumableFreeOfCharge")]
		public virtual bool? ConsumableFreeOfCharge { get; set; }
		/// <summary>
		/// This value is a nullable decimal, so a row without a minimum stays null and is not read
		/// as zero.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("minhours")]
		[System.ComponentModel.DataAnnotations.Display(Name = "MinimumWorksheetHours")]
		public virtual decimal? MinimumWorksheetHours { get; set; }
		/// <summary>
		/// Start and finish are stored as decimals, not as TimeSpan or DateTime values. Whatever
		/// encoding the columns use reaches callers unchanged, and nothing here checks that the
		/// start comes before the finish.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("starttime")]
		[System.ComponentModel.DataAnnotations.Display(Name = "SupportStartTime")]
		public virtual decimal? SupportStartTime { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("finishtime")]
		[System.ComponentModel.DataAnnotations.Display(Name = "SupportFinishTime")]
		public virtual decimal? SupportFinishTime { get; set; }
		/// <summary>
		/// Like the free-of-charge flags, these are nullable, so null leaves weekend or
		/// bank-holiday inclusion unspecified rather than false.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Column("lweekends")]
		[System.ComponentModel.DataAnnotations.Display(Name = "IncludeWeekends")]
		public virtual bool? IncludeWeekends { get; set; }
		[System.ComponentModel.DataAnnotations.Schema.Column("lbankhols")]
		[System.ComponentModel.DataAnnotations.Display(Name = "IncludeBankHolidays")]
		public virtual bool? IncludeBankHolidays { get; set; }
	}
}
