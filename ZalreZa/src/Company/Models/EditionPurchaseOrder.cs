/*
 * Maps one row of the lphead table to an Entity Framework Core entity keyed by RecordId, with each
 * column exposed as a read-write property whose name differs from its column name. Unlike
 * EditionOrderLine it has no navigation properties and no computed members. Every property
 * therefore corresponds directly to a stored value and can be filtered or sorted in queries as it
 * stands.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Models;

[Table("lphead")]
[PrimaryKey(nameof(RecordId))]
public class EditionPurchaseOrder
{
    /// <summary>
    /// Key and the class-level PrimaryKey attribute both designate this property, and nameof keeps
    /// the class-level one in step if it is renamed.
    /// </summary>
    [Column("id")]
    [Display(Name = "RecordId")]
    [Key]
    public virtual int RecordId { get; set; }

    /// <summary>
    /// Non-nullable DateTime and short here, so a NULL in datecreated, datemodified or state would
    /// make materializing the row fail, whereas the nullable columns below tolerate it.
    /// </summary>
    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate { get; set; }

    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate { get; set; }

    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual short RecordStatus { get; set; }

    [Column("lh_ref")]
    [Display(Name = "PurchaseOrderReference")]
    public virtual string PurchaseOrderReference { get; set; }

    [Column("lh_account")]
    [Display(Name = "SupplierAccountCode")]
    public virtual string SupplierAccountCode { get; set; }

    /// <summary>
    /// Nullable decimal, so a NULL is kept distinct from zero, and C# arithmetic with a null value
    /// yields null rather than treating it as zero.
    /// </summary>
    [Column("lh_odisc")]
    [Display(Name = "OverallDiscount")]
    public virtual decimal? OverallDiscount { get; set; }

    /// <summary>
    /// Nullable bool with three states; a query comparing this to false does not return rows where
    /// the column is NULL.
    /// </summary>
    [Column("lh_cancel")]
    [Display(Name = "CancelledOrder")]
    public virtual bool? CancelledOrder { get; set; }

    [Column("lh_cwcode")]
    [Display(Name = "IntendedWarehouseReference")]
    public virtual string IntendedWarehouseReference { get; set; }

    [Column("lh_delnam")]
    [Display(Name = "DeliveryName")]
    public virtual string DeliveryName { get; set; }

    /// <summary>
    /// The delivery address is split across four line columns plus a postcode, each a separate
    /// string that may be null on its own.
    /// </summary>
    [Column("lh_delad1")]
    [Display(Name = "DeliveryAddress1")]
    public virtual string DeliveryAddress1 { get; set; }

    [Column("lh_delad2")]
    [Display(Name = "DeliveryAddress2")]
    public virtual string DeliveryAddress2 { get; set; }

    [Column("lh_delad3")]
    [Display(Name = "DeliveryAddress3")]
    public virtual string DeliveryAddress3 { get; set; }

    [Column("lh_delad4")]
    [Display(Name = "DeliveryAddress4")]
    public virtual string DeliveryAddress4 { get; set; }

    [Column("lh_deladpc")]
    [Display(Name = "DeliveryPostCode")]
    public virtual string DeliveryPostCode { get; set; }

    [Column("lh_deltele")]
    [Display(Name = "DeliveryPhoneNumber")]
    public virtual string DeliveryPhoneNumber { get; set; }

    [Column("lh_delfax")]
    [Display(Name = "DeliveryFaxNumber")]
    public virtual string DeliveryFaxNumber { get; set; }

    [Column("lh_contact")]
    [Display(Name = "Contact")]
    public virtual string Contact { get; set; }

    [Column("lh_narr1")]
    [Display(Name = "NarrativeLine1")]
    public virtual string NarrativeLine1 { get; set; }

    [Column("lh_narr2")]
    [Display(Name = "NarrativeLine2")]
    public virtual string NarrativeLine2 { get; set; }

    [Column("lh_porder")]
    [Display(Name = "PurchaseOrderImage")]
    public virtual string PurchaseOrderImage { get; set; }

    [Column("lh_currcy")]
    [Display(Name = "CurrencyCode")]
    public virtual string CurrencyCode { get; set; }

    /// <summary>
    /// ExchangeRate is stored next to MultiplyIndicator and DecimalPlaces, but nothing in this
    /// class combines them, so any conversion of TotalValue is left to the code that reads these
    /// fields.
    /// </summary>
    [Column("lh_exrate")]
    [Display(Name = "ExchangeRate")]
    public virtual decimal? ExchangeRate { get; set; }

    [Column("lh_exmult")]
    [Display(Name = "MultiplyIndicator")]
    public virtual bool? MultiplyIndicator { get; set; }

    [Column("lh_dplace")]
    [Display(Name = "DecimalPlaces")]
    public virtual decimal? DecimalPlaces { get; set; }

    [Column("lh_totval")]
    [Display(Name = "TotalValue")]
    public virtual decimal? TotalValue { get; set; }

    /// <summary>
    /// Creation and amendment moments each span a date column and a separate string time column,
    /// independent of RecordCreationDate and RecordLastModifiedDate.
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

    [Column("lh_txtrep")]
    [Display(Name = "TextImage")]
    public virtual string TextImage { get; set; }

    [Column("lh_binrep")]
    [Display(Name = "BinaryImage")]
    public virtual bool? BinaryImage { get; set; }

    [Column("lh_ref2")]
    [Display(Name = "Reference")]
    public virtual string Reference { get; set; }

    /// <summary>
    /// Every EDI field is nullable or a string, so a header that never went through EDI can leave
    /// all of them NULL without failing materialization.
    /// </summary>
    [Column("lh_edi")]
    [Display(Name = "EdiProcessed")]
    public virtual bool? EdiProcessed { get; set; }

    [Column("lh_editx")]
    [Display(Name = "EdiTransmissionNo")]
    public virtual decimal? EdiTransmissionNo { get; set; }

    [Column("lh_edivn")]
    [Display(Name = "EdiVersionNo")]
    public virtual decimal? EdiVersionNo { get; set; }

    [Column("lh_edistat")]
    [Display(Name = "EdiStatus")]
    public virtual string EdiStatus { get; set; }

    [Column("lh_edidate")]
    [Display(Name = "EdiDate")]
    public virtual DateTime? EdiDate { get; set; }

    [Column("lh_editime")]
    [Display(Name = "EdiTime")]
    public virtual string EdiTime { get; set; }

    [Column("lh_edifile")]
    [Display(Name = "EdiFilename")]
    public virtual string EdiFilename { get; set; }

    [Column("lh_ediref")]
    [Display(Name = "EdiReferenceNo")]
    public virtual string EdiReferenceNo { get; set; }

    [Column("lh_unique")]
    [Display(Name = "EdiUniqueIdent")]
    public virtual string EdiUniqueIdent { get; set; }

    [Column("lh_ledger")]
    [Display(Name = "LedgerAccountCode")]
    public virtual string LedgerAccountCode { get; set; }
	
}
