/*
 * Maps table zwximtsh to an entity keyed by the integer id column that holds hours against a
 * PaymentDeduction code. It has a nullable int zs_eeid column and a reference to
 * PegasusWebXchangeTimesheetEmployeeDetail, whose PegasusWebXchangeTimesheetPaymentDeductions
 * collection is the other side of that link.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;



[Table("zwximtsh")]
[PrimaryKey(nameof(RecordId))]
public class PegasusWebXchangeTimesheetPaymentDeduction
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

	[Column("zs_eeid")]
	[Display(Name="PwxTimesheetEmployeeId")]
	public virtual int? PwxTimesheetEmployeeId
	{
		get;
		set;
	}

	[Column("zs_payded")]
	[Display(Name="PaymentDeduction")]
	public virtual string? PaymentDeduction
	{
		get;
		set;
	}

	/// <summary>
	/// Nullable decimal, so a row may carry no hours at all rather than zero.
	/// </summary>
	[Column("zs_hours")]
	[Display(Name="Hours")]
	public virtual decimal? Hours
	{
		get;
		set;
	}

	/// <summary>
	/// Null until EF Core loads the parent row or code assigns it.
	/// </summary>
	public virtual PegasusWebXchangeTimesheetEmployeeDetail? PegasusWebXchangeTimesheetEmployeeDetail
	{
		get;
		set;
	}

}
