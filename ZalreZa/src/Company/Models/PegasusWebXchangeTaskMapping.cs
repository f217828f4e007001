/*
 * Maps each row of table zwxtskmp to an entity keyed by the integer id column. Each row pairs a
 * task and a shift, each held both by name and by decimal id, with a PaymentDeductionCode. The
 * class declares no navigation properties, so any match of TaskId or ShiftId against other tables
 * is left to the caller.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;



[Table("zwxtskmp")]
[PrimaryKey(nameof(RecordId))]
public class PegasusWebXchangeTaskMapping
{

	/// <summary>
	/// [Key] here and [PrimaryKey] on the class both name this property, so they agree. By EF Core
	/// convention an int key is generated by the store on insert unless it is configured otherwise.
	/// </summary>
	[Column("id")]
	[Key]
	[Display(Name="RecordId")]
	public virtual int RecordId
	{
		get;
		set;
	}

	/// <summary>
	/// Non-nullable, so an entity created without setting it holds default(DateTime), 0001-01-01,
	/// until it is assigned.
	/// </summary>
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

	[Column("ztm_task")]
	[Display(Name="TaskName")]
	public virtual string? TaskName
	{
		get;
		set;
	}

	[Column("ztm_shift")]
	[Display(Name="ShiftName")]
	public virtual string? ShiftName
	{
		get;
		set;
	}

	[Column("ztm_payded")]
	[Display(Name="PaymentDeductionCode")]
	public virtual string? PaymentDeductionCode
	{
		get;
		set;
	}

	/// <summary>
	/// The sq_ audit columns split each moment into a nullable date and a separate string time, so
	/// comparing full timestamps means combining both values.
	/// </summary>
	[Column("sq_crdate")]
	[Display(Name="CreationDate")]
	public virtual DateTime? CreationDate
	{
		get;
		set;
	}

	[Column("sq_crtime")]
	[Display(Name="CreationTime")]
	public virtual string? CreationTime
	{
		get;
		set;
	}

	[Column("sq_cruser")]
	[Display(Name="CreationUser")]
	public virtual string? CreationUser
	{
		get;
		set;
	}

	[Column("sq_amdate")]
	[Display(Name="UpdateDate")]
	public virtual DateTime? UpdateDate
	{
		get;
		set;
	}

	[Column("sq_amtime")]
	[Display(Name="UpdateTime")]
	public virtual string? UpdateTime
	{
		get;
		set;
	}

	[Column("sq_amuser")]
	[Display(Name="UpdateUser")]
	public virtual string? UpdateUser
	{
		get;
		set;
	}

	[Column("ztm_taskid")]
	[Display(Name="TaskId")]
	public virtual decimal? TaskId
	{
		get;
		set;
	}

	[Column("ztm_shiftid")]
	[Display(Name="ShiftId")]
	public virtual decimal? ShiftId
	{
		get;
		set;
	}

}
