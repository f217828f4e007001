/*
 * Maps each row of the dmsstage table to an entity keyed by its text stage code. Each row carries
 * the shared audit columns, a description, a closure percentage and the sales projects loaded for
 * that stage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("dmsstage")]
    [PrimaryKey("SaleStageCode")]public class CRMSalesStage
	{

[Column("id"), Display(Name = "RecordId")]
public virtual System.Int32 RecordId { get; set; }


[Column("datecreated"), Display(Name = "RecordCreationDate")]
public virtual System.DateTime RecordCreationDate { get; set; }


[Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
public virtual System.DateTime RecordLastModifiedDate { get; set; }


[Column("state"), Display(Name = "RecordStatus")]
public virtual System.Int16 RecordStatus { get; set; }


[Column("code"), Display(Name = "SaleStageCode")]
[Key]
public virtual System.String SaleStageCode { get; set; }


[Column("descript"), Display(Name = "SaleStageDescription")]
public virtual System.String SaleStageDescription { get; set; }


/// <summary>
/// This is held as a string, unlike the decimal? property of the same name on CRMSalesProject, so
/// moving a value between the two needs a parse or format step.
/// </summary>
[Column("percentage"), Display(Name = "PercentageChanceOfClosure")]
public virtual System.String PercentageChanceOfClosure { get; set; }
		
// Reverse navigation

/// <summary>
/// Gets or sets a collection of CRMSalesProject.
/// </summary>
public virtual ICollection<CRMSalesProject> CRMSalesProjects { get; set; }

		}
    
}
