/*
 * Maps each row of the dmsrvpo table to an entity holding supplier, reference, licence, note and
 * date details tied to a service contract id. Unlike CRMSalesProject, CRMSalesStage and
 * CRMSalesOppResultReason, it is keyed by the id column itself. It declares no navigation
 * properties, so related rows must be matched by value in queries.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("dmsrvpo")]
    [PrimaryKey("RecordId")]public class ZaltatoServiceContractPo
	{

[Column("id"), Display(Name = "RecordId")]
[Key]
public virtual System.Int32 RecordId { get; set; }


[Column("datecreated"), Display(Name = "RecordCreationDate")]
public virtual System.DateTime RecordCreationDate { get; set; }


[Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
public virtual System.DateTime RecordLastModifiedDate { get; set; }


[Column("state"), Display(Name = "RecordStatus")]
public virtual System.Int16 RecordStatus { get; set; }


/// <summary>
/// The contract id is nullable, so a row may exist without one, and joins on it must allow for
/// null.
/// </summary>
[Column("servid"), Display(Name = "dmsrvpoContractId")]
public virtual System.Int32? dmsrvpoContractId { get; set; }


[Column("supplier"), Display(Name = "dmsrvpoSupplierRef")]
public virtual System.String dmsrvpoSupplierRef { get; set; }


[Column("trref"), Display(Name = "OurReference")]
public virtual System.String OurReference { get; set; }


[Column("supref"), Display(Name = "dmsrvpoSupplierReference")]
public virtual System.String dmsrvpoSupplierReference { get; set; }


[Column("licence"), Display(Name = "LicenceReference")]
public virtual System.String LicenceReference { get; set; }


/// <summary>
/// Both the start and expiry dates are nullable, so either may be unset, and the class itself does
/// not compare them.
/// </summary>
[Column("startdate"), Display(Name = "dmsrvpoStartDate")]
public virtual System.DateTime? dmsrvpoStartDate { get; set; }


[Column("expiry"), Display(Name = "ExpiryDate")]
public virtual System.DateTime? ExpiryDate { get; set; }


[Column("cnotes"), Display(Name = "dmsrvpoNotes")]
public virtual System.String dmsrvpoNotes { get; set; }


[Column("descript"), Display(Name = "dmsrvpoDescription")]
public virtual System.String dmsrvpoDescription { get; set; }
		}
    
}
