/*
 * Maps one row of the database table lihead to an Entity Framework Core entity, with one property
 * per column and no behaviour of its own. Each property pairs a Column attribute, which fixes the
 * database column name, with a Display attribute whose Name repeats the property name. The id, the
 * two record timestamps and the state are non-nullable value types, while every other date,
 * decimal and flag is nullable so database NULLs can be read. Data moves only through EF Core
 * reading and writing these properties, so there is no shared state and no required order of
 * calls.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The Table attribute overrides EF Core's naming convention, so the class can be renamed
    /// without changing which table it reads.
    /// </summary>
    [Table("lihead")]
    [PrimaryKey("RecordId", new string[] { })]
    public class EditionHeader
    {
        // Primary key from column id; as an int key it is treated by EF Core convention as
        // generated on insert unless configured otherwise, so new entities normally leave it at 0.
        [Key, Column("id"), Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        // Non-nullable DateTime, so a NULL in datecreated makes EF Core fail when reading the row;
        // the lh_ dates further down are nullable and have no such failure.
        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        // Read as a 16-bit short, so the column's values must lie within -32768 to 32767.
        [Column("state"), Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        // The Column name keeps the database's lh_ prefix while the property name is free, so a
        // property rename needs no schema change as long as this attribute stays; the Display Name
        // string is a literal and does not follow a rename.
        [Column("lh_doc"), Display(Name = "DocumentNumber")]
        public virtual string DocumentNumber { get; set; }

        [Column("lh_account"), Display(Name = "SalesAccountCode")]
        public virtual string SalesAccountCode { get; set; }

        [Column("lh_name"), Display(Name = "Name")]
        public virtual string Name { get; set; }

        [Column("lh_addr1"), Display(Name = "AddressLine1")]
        public virtual string AddressLine1 { get; set; }

        [Column("lh_addr2"), Display(Name = "AddressLine2")]
        public virtual string AddressLine2 { get; set; }

        [Column("lh_addr3"), Display(Name = "AddressLine3")]
        public virtual string AddressLine3 { get; set; }

        [Column("lh_addr4"), Display(Name = "AddressLine4")]
        public virtual string AddressLine4 { get; set; }

        // Nullable DateTime, so a missing date comes back as null rather than DateTime.MinValue;
        // readers must handle null here and for every DateTime? below.
        [Column("lh_date"), Display(Name = "Date")]
        public virtual DateTime? Date { get; set; }

        [Column("lh_custref"), Display(Name = "CustomerReference")]
        public virtual string CustomerReference { get; set; }

        [Column("lh_desp"), Display(Name = "DespatchedMethod")]
        public virtual string DespatchedMethod { get; set; }

        [Column("lh_delad1"), Display(Name = "DeliveryAddressL1")]
        public virtual string DeliveryAddressL1 { get; set; }

        [Column("lh_delad2"), Display(Name = "DeliveryAddressL2")]
        public virtual string DeliveryAddressL2 { get; set; }

        [Column("lh_delad3"), Display(Name = "DeliveryAddressL3")]
        public virtual string DeliveryAddressL3 { get; set; }

        [Column("lh_delad4"), Display(Name = "DeliveryAddressL4")]
        public virtual string DeliveryAddressL4 { get; set; }

        [Column("lh_delad5"), Display(Name = "DeliveryAddressL5")]
        public virtual string DeliveryAddressL5 { get; set; }

        [Column("lh_deladpc"), Display(Name = "DeliveryPostCode")]
        public virtual string DeliveryPostCode { get; set; }

        [Column("lh_ignore"), Display(Name = "Ignore")]
        public virtual string Ignore { get; set; }

        // A null discount means the column held NULL, which is not the same as 0 when values are
        // compared or summed.
        [Column("lh_sdis1"), Display(Name = "Sett1Discount")]
        public virtual decimal? Sett1Discount { get; set; }

        [Column("lh_sdis2"), Display(Name = "Sett2Discount")]
        public virtual decimal? Sett2Discount { get; set; }

        [Column("lh_odisc"), Display(Name = "OverallDiscount")]
        public virtual decimal? OverallDiscount { get; set; }

        [Column("lh_narr1"), Display(Name = "NarrativeLine1")]
        public virtual string NarrativeLine1 { get; set; }

        [Column("lh_narr2"), Display(Name = "NarrativeLine2")]
        public virtual string NarrativeLine2 { get; set; }

        [Column("lh_prodate"), Display(Name = "ProformaDate")]
        public virtual DateTime? ProformaDate { get; set; }

        [Column("lh_quodate"), Display(Name = "QuotationDate")]
        public virtual DateTime? QuotationDate { get; set; }

        [Column("lh_credate"), Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; }

        [Column("lh_invdate"), Display(Name = "InvoiceDate")]
        public virtual DateTime? InvoiceDate { get; set; }

        [Column("lh_deldate"), Display(Name = "DeliveryDate")]
        public virtual DateTime? DeliveryDate { get; set; }

        [Column("lh_orddate"), Display(Name = "OrderDate")]
        public virtual DateTime? OrderDate { get; set; }

        [Column("lh_proform"), Display(Name = "Proforma")]
        public virtual string Proforma { get; set; }

        [Column("lh_quotat"), Display(Name = "Quotation")]
        public virtual string Quotation { get; set; }

        [Column("lh_invoice"), Display(Name = "Invoice")]
        public virtual string Invoice { get; set; }

        [Column("lh_credit"), Display(Name = "Credit")]
        public virtual string Credit { get; set; }

        [Column("lh_deliv"), Display(Name = "Delivery")]
        public virtual string Delivery { get; set; }

        [Column("lh_sorder"), Display(Name = "SalesOrder")]
        public virtual string SalesOrder { get; set; }

        // ExcludingVat and Vat are separate columns and no total is derived here; a caller adding
        // 100.00 and 20.00 gets 120.00, but if either is null the lifted decimal addition yields
        // null.
        [Column("lh_exvat"), Display(Name = "ExcludingVat")]
        public virtual decimal? ExcludingVat { get; set; }

        [Column("lh_vat"), Display(Name = "Vat")]
        public virtual decimal? Vat { get; set; }

        // These day counts are typed decimal? rather than int, so any fractional value stored in
        // the column is read unchanged.
        [Column("lh_sdays1"), Display(Name = "S1DiscountDays")]
        public virtual decimal? S1DiscountDays { get; set; }

        [Column("lh_sdays2"), Display(Name = "S2DiscountDays")]
        public virtual decimal? S2DiscountDays { get; set; }

        [Column("lh_samnt1"), Display(Name = "Settlement1DiscountAmount")]
        public virtual decimal? Settlement1DiscountAmount { get; set; }

        [Column("lh_samnt2"), Display(Name = "Settlement2DiscountAmount")]
        public virtual decimal? Settlement2DiscountAmount { get; set; }

        [Column("lh_overval"), Display(Name = "OverallDiscountValue")]
        public virtual decimal? OverallDiscountValue { get; set; }

        [Column("lh_postacc"), Display(Name = "PostAccountCode")]
        public virtual string PostAccountCode { get; set; }

        [Column("lh_loc"), Display(Name = "WarehouseReference")]
        public virtual string WarehouseReference { get; set; }

        [Column("lh_docstat"), Display(Name = "Status")]
        public virtual string Status { get; set; }

        [Column("lh_memo"), Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        [Column("lh_priorty"), Display(Name = "Priority")]
        public virtual decimal? Priority { get; set; }

        [Column("lh_region"), Display(Name = "Region")]
        public virtual string Region { get; set; }

        [Column("lh_terrtry"), Display(Name = "Territory")]
        public virtual string Territory { get; set; }

        [Column("lh_route"), Display(Name = "Route")]
        public virtual string Route { get; set; }

        [Column("lh_due"), Display(Name = "DueDate")]
        public virtual DateTime? DueDate { get; set; }

        // Each Rev column is a plain string read and written without any conversion or check
        // against the other columns.
        [Column("lh_revquo"), Display(Name = "RevQuotation")]
        public virtual string RevQuotation { get; set; }

        [Column("lh_revpro"), Display(Name = "RevProforma")]
        public virtual string RevProforma { get; set; }

        [Column("lh_revord"), Display(Name = "RevOrder")]
        public virtual string RevOrder { get; set; }

        [Column("lh_revdel"), Display(Name = "RevDeliveryNote")]
        public virtual string RevDeliveryNote { get; set; }

        [Column("lh_revinv"), Display(Name = "RevInvoice")]
        public virtual string RevInvoice { get; set; }

        [Column("lh_revcrn"), Display(Name = "RevCreditNote")]
        public virtual string RevCreditNote { get; set; }

        [Column("lh_prtstat"), Display(Name = "PrnStatus")]
        public virtual string PrnStatus { get; set; }

        [Column("lh_dcontr"), Display(Name = "CiDays")]
        public virtual decimal? CiDays { get; set; }

        [Column("lh_scontr"), Display(Name = "StartContractInvoice")]
        public virtual DateTime? StartContractInvoice { get; set; }

        [Column("lh_econtr"), Display(Name = "EndContractInvoice")]
        public virtual DateTime? EndContractInvoice { get; set; }

        // Currency code, decimal places and exchange rate are independent columns, and nothing
        // here applies the rate or any rounding; ForeignValue and ForeignVat are strings, so
        // arithmetic on them needs parsing first.
        [Column("lh_fcurr"), Display(Name = "CurrencyCode")]
        public virtual string CurrencyCode { get; set; }

        [Column("lh_fcdec"), Display(Name = "ForeignDecimalPlaces")]
        public virtual decimal? ForeignDecimalPlaces { get; set; }

        [Column("lh_fcval"), Display(Name = "ForeignValue")]
        public virtual string ForeignValue { get; set; }

        [Column("lh_fcrate"), Display(Name = "ForeignExchangeRate")]
        public virtual decimal? ForeignExchangeRate { get; set; }

        [Column("lh_fcvat"), Display(Name = "ForeignVat")]
        public virtual string ForeignVat { get; set; }

        [Column("lh_addpc"), Display(Name = "PostCode")]
        public virtual string PostCode { get; set; }

        [Column("lh_delt"), Display(Name = "DeliveryTerms")]
        public virtual string DeliveryTerms { get; set; }

        [Column("lh_ntrn"), Display(Name = "NatureOfTransaction")]
        public virtual string NatureOfTransaction { get; set; }

        [Column("lh_mtrn"), Display(Name = "ModeOfTransport")]
        public virtual string ModeOfTransport { get; set; }

        // A nullable bool gives three states, true, false and null, and code testing it must
        // decide how null is treated.
        [Column("lh_fcmult"), Display(Name = "ForeignMultiply")]
        public virtual bool? ForeignMultiply { get; set; }

        [Column("lh_edi"), Display(Name = "EdiProcessedFlag")]
        public virtual bool? EdiProcessedFlag { get; set; }

        [Column("lh_editx"), Display(Name = "EdiTransactionNumber")]
        public virtual decimal? EdiTransactionNumber { get; set; }

        [Column("lh_edivn"), Display(Name = "EdiTransVersion")]
        public virtual decimal? EdiTransVersion { get; set; }

        [Column("lh_edistat"), Display(Name = "EdiStatusFlag")]
        public virtual string EdiStatusFlag { get; set; }

        // The EDI translate date and time are kept in two columns with the time as a string, so a
        // full timestamp has to be built by parsing the time and combining it with this date.
        [Column("lh_edidate"), Display(Name = "EdiTranslateDate")]
        public virtual DateTime? EdiTranslateDate { get; set; }

        // Stored as text, so its format is whatever was written to the column; nothing here
        // validates it.
        [Column("lh_editime"), Display(Name = "EdiTranslateTime")]
        public virtual string EdiTranslateTime { get; set; }

        [Column("lh_edifile"), Display(Name = "EdiTranslateFile")]
        public virtual string EdiTranslateFile { get; set; }

        [Column("lh_ediref"), Display(Name = "EdiReference")]
        public virtual string EdiReference { get; set; }

        // Without a Column attribute EF Core would expect a column named after the property, which
        // would not match the lh_ names, so each new property here needs its own Column attribute.
        [Column("lh_unique"), Display(Name = "UniqueReference")]
        public virtual string UniqueReference { get; set; }
    }
}
