/*
 * Maps table zwximtss to an entity keyed by the integer id column that records a section id and
 * approval details. The nullable int zo_imtseid column and the reference to
 * PegasusWebXchangeTimesheetEmployeeDetail tie it to a parent whose
 * PegasusWebXchangeTimesheetSectionDetails collection lists these rows.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;



[Table("zwximtss")]
[PrimaryKey(nameof(RecordId))]
public class PegasusWebXchangeTimesheetSectionDetail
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

	/// <summary>
	/// Held as decimal?, while the link column below is int?, so the two ids are not
	/// interchangeable without conversion.
	/// </summary>
	[Column("zo_sectid")]
	[Display(Name="TimesheetSectionId")]
	public virtual decimal? TimesheetSectionId
	{
		get;
		set;
	}

	/// <summary>
	/// ApprovedBy, ApprovedDate and ApprovalComment are each nullable and set independently, so any
	/// one may be present without the others.
	/// </summary>
	[Column("zo_appman")]
	[Display(Name="ApprovedBy")]
	public virtual string? ApprovedBy
	{
		get;
		set;
	}

	[Column("zo_appdte")]
	[Display(Name="ApprovedDate")]
	public virtual DateTime? ApprovedDate
	{
		get;
		set;
	}

	[Column("zo_comment")]
	[Display(Name="ApprovalComment")]
	public virtual string? ApprovalComment
	{
		get;
		set;
	}

	[Column("zo_imtseid")]
	[Display(Name="LinkToPwxTimesheetEmployeeDetails")]
	public virtual int? LinkToPwxTimesheetEmployeeDetails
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
