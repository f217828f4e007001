/*
 * Maps one row of the drhead table to an EF Core entity, keyed on the dh_ref text column rather
 * than the integer id column. Each property binds one column through [Column], and [Display]
 * carries its display name. Almost every business column is nullable, so unset values load as null
 * instead of zero or false. Related POPOrderLine rows are reached through a navigation collection.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System;


namespace ZalreZa.OData.Company.Models;

/// <summary>
/// The key is declared twice, here and through [Key] on DocumentReference, but both name the same
/// property, so EF Core sees a single-column key.
/// </summary>
[Table("drhead")]
[PrimaryKey(nameof(DocumentReference))]
public class POPRequisitionHeader
{
	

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


	[Column("dh_ref")]
	[Display(Name = "DocumentReference")]
	[Key]
	public virtual string DocumentReference { get; set; }


	[Column("dh_authed")]
	[Display(Name = "Authorised")]
	public virtual bool? Authorised { get; set; }


	[Column("dh_sfied")]
	[Display(Name = "Satisfied")]
	public virtual bool? Satisfied { get; set; }


	[Column("dh_onorder")]
	[Display(Name = "OnOrder")]
	public virtual decimal? OnOrder { get; set; }


	/// <summary>
	/// This is read from a column like any other, and nothing here derives it from OnOrder.
	/// </summary>
	[Column("_Calculation_enumdisplay_drhead_OnOrderDisplayText")]
	[Display(Name = "OnOrderDisplayText")]
	public virtual string OnOrderDisplayText { get; set; }


	[Column("dh_printed")]
	[Display(Name = "Printed")]
	public virtual bool? Printed { get; set; }


	[Column("dh_dnref")]
	[Display(Name = "ForIndividual")]
	public virtual string ForIndividual { get; set; }


	[Column("dh_ddref")]
	[Display(Name = "POPPurchasingDepartmentCode")]
	public virtual string POPPurchasingDepartmentCode { get; set; }


	[Column("dh_dnrefa")]
	[Display(Name = "AuthorisedBy")]
	public virtual string AuthorisedBy { get; set; }


	[Column("dh_autdate")]
	[Display(Name = "DateAuthorised")]
	public virtual DateTime? DateAuthorised { get; set; }


	[Column("dh_satdate")]
	[Display(Name = "DateSatisfied")]
	public virtual DateTime? DateSatisfied { get; set; }


	[Column("dh_totval")]
	[Display(Name = "TotalValue")]
	public virtual decimal? TotalValue { get; set; }


	/// <summary>
	/// Creation and amendment moments are split into a nullable date and a separate string time, so
	/// a full timestamp needs both columns.
	/// </summary>
	[Column("sq_crdate")]
	[Display(Name = "DateCreated")]
	public virtual DateTime? DateCreated { get; set; }


	[Column("sq_crtime")]
	[Display(Name = "TimeCreated")]
	public virtual string TimeCreated { get; set; }


	[Column("sq_cruser")]
	[Display(Name = "UserCreated")]
	public virtual string UserCreated { get; set; }


	[Column("sq_amdate")]
	[Display(Name = "DateLastAmendment")]
	public virtual DateTime? DateLastAmendment { get; set; }


	[Column("sq_amtime")]
	[Display(Name = "TimeLastAmendment")]
	public virtual string TimeLastAmendment { get; set; }


	[Column("sq_amuser")]
	[Display(Name = "UserLastAmended")]
	public virtual string UserLastAmended { get; set; }


	[Column("sq_memo")]
	[Display(Name = "Comments")]
	public virtual string Comments { get; set; }

	/// <summary>
	/// No foreign key attribute is declared here, so EF Core conventions or model configuration
	/// decide the join column.
	/// </summary>
	public virtual ICollection<POPOrderLine> POPOrderLines { get; set; }
}
