/*
 * Maps table zwximtse to an entity keyed by the integer id column, holding a period (StartDate to
 * ToDate), hours, status and comment. It is the parent of the timesheet group: one collection
 * holds PegasusWebXchangeTimesheetPaymentDeduction rows and one holds
 * PegasusWebXchangeTimesheetSectionDetail rows, and each of those classes has a reference back to
 * this type. A reference to SystemPwxBatchHeader completes its links.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;



[Table("zwximtse")]
[PrimaryKey(nameof(RecordId))]
public class PegasusWebXchangeTimesheetEmployeeDetail
{

	[Column("id")]
	[Key]
	[Display(Name="RecordId")]
	public virtual int RecordId
	{
		get;
		set;
	}

	[Column("datecreated")]
	[Display(Name="RecordCreationDate")]
	public virtual DateTime RecordCreationDate
	{
		get;
		set;
	}

	[Column("datemodified")]
	[Display(Name="RecordLastModifiedDate")]
	public virtual DateTime RecordLastModifiedDate
	{
		get;
		set;
	}

	[Column("state")]
	[Display(Name="RecordStatus")]
	public virtual short RecordStatus
	{
		get;
		set;
	}

	[Column("ze_comment")]
	[Display(Name="TimesheetComment")]
	public virtual string? TimesheetComment
	{
		get;
		set;
	}

	/// <summary>
	/// Nullable, so an entry can be stored with no batch value.
	/// </summary>
	[Column("ze_batchid")]
	[Display(Name="TimesheetSubmissionBatchId")]
	public virtual int? TimesheetSubmissionBatchId
	{
		get;
		set;
	}

	[Column("ze_eepwxid")]
	[Display(Name="PwxId")]
	public virtual string? PwxId
	{
		get;
		set;
	}

	[Column("ze_fmdate")]
	[Display(Name="StartDate")]
	public virtual DateTime? StartDate
	{
		get;
		set;
	}

	[Column("ze_todate")]
	[Display(Name="ToDate")]
	public virtual DateTime? ToDate
	{
		get;
		set;
	}

	[Column("ze_hours")]
	[Display(Name="Hours")]
	public virtual decimal? Hours
	{
		get;
		set;
	}

	[Column("ze_status")]
	[Display(Name="Status")]
	public virtual string? Status
	{
		get;
		set;
	}

	/// <summary>
	/// Mapped to its own column and never derived from Status in this class, so the two values are
	/// read and written independently.
	/// </summary>
	[Column("_Calculation_enumdisplay_zwximtse_StatusDisplayText")]
	[Display(Name="StatusDisplayText")]
	public virtual string? StatusDisplayText
	{
		get;
		set;
	}

	/// <summary>
	/// Null, not empty, until EF Core loads the related rows or code assigns a collection, so
	/// callers must check for null before iterating.
	/// </summary>
	public virtual ICollection<PegasusWebXchangeTimesheetPaymentDeduction>? PegasusWebXchangeTimesheetPaymentDeductions
	{
		get;
		set;
	}

	public virtual ICollection<PegasusWebXchangeTimesheetSectionDetail>? PegasusWebXchangeTimesheetSectionDetails
	{
		get;
		set;
	}

	/// <summary>
	/// Null until EF Core loads it or code assigns it.
	/// </summary>
	public virtual SystemPwxBatchHeader? SystemPwxBatchHeader
	{
		get;
		set;
	}

}
