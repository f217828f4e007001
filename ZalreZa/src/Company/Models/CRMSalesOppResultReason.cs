/*
 * Maps each row of the dmsreason table to an entity keyed by its text code, with the audit columns
 * shared by the other models and a description. CRMSalesProjects holds the sales projects loaded
 * for a reason; it is a navigation, not a column, and stays null on a new instance until a
 * collection is assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("dmsreason")]
    [PrimaryKey("SalesOppResultReasonCode")]public class CRMSalesOppResultReason
	{

[Column("id"), Display(Name = "RecordId")]
public virtual System.Int32 RecordId { get; set; }


[Column("datecreated"), Display(Name = "RecordCreationDate")]
public virtual System.DateTime RecordCreationDate { get; set; }


[Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
public virtual System.DateTime RecordLastModifiedDate { get; set; }


[Column("state"), Display(Name = "RecordStatus")]
public virtual System.Int16 RecordStatus { get; set; }


/// <summary>
/// Both [Key] and the class-level PrimaryKey attribute name this property, so the id column above
/// is an ordinary value in this entity.
/// </summary>
[Column("code"), Display(Name = "SalesOppResultReasonCode")]
[Key]
public virtual System.String SalesOppResultReasonCode { get; set; }


[Column("descript"), Display(Name = "SalesOppResultReasonDescription")]
public virtual System.String SalesOppResultReasonDescription { get; set; }
		
// Reverse navigation

/// <summary>
/// Gets or sets a collection of CRMSalesProject.
/// </summary>
public virtual ICollection<CRMSalesProject> CRMSalesProjects { get; set; }

		}
    
}
