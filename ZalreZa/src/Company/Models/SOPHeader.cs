/*
 * Maps one row of the ihead table to an Entity Framework Core entity whose identity is the string
 * DocumentNumber, with each property bound by a Column attribute to its database column name.
 * Scalar properties carry the stored values. The collection and reference properties at the end
 * let EF Core load the related allocations, transactions, stock tracking rows, warehouse, account,
 * contact and sales project. Every member is public and virtual, so EF Core can read and write
 * each one and, if the context uses proxies, override the navigations for lazy loading.
 */
using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The entity reads and writes the ihead table rather than a table named after the class. This
    /// attribute and the Key attribute further down both name DocumentNumber, so the primary key is
    /// that single column; keep the two in step if the key is ever changed.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.TableAttribute("ihead")]
    [Microsoft.EntityFrameworkCore.PrimaryKeyAttribute(("DocumentNumber"))]
    public class SOPHeader
    {
        /// <summary>
        /// RecordId maps to the id column but is not part of the key, so EF Core neither identifies
        /// nor tracks rows by it; entities are told apart only by DocumentNumber.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so a NULL in datecreated cannot be materialized and the
        /// query fails. A new entity left unset is written with default(DateTime) rather than
        /// omitted; the same holds for RecordLastModifiedDate below.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// The short type needs a column whose values fit in 16 bits; the meaning of each status
        /// value is not defined in this class.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// As the key, DocumentNumber must be non-null and unique within one context: attaching a
        /// second instance with an equal value throws. EF Core issues updates and deletes by
        /// matching this value and rejects edits to it on a tracked entity, so renumbering a
        /// document is not an ordinary property change.
        /// </summary>
        [Column("ih_doc")]
        [Display(Name = "DocumentNumber")]
        [Key]
        
        public virtual string DocumentNumber { get; set; }
        /// <summary>
        /// The account code is held as a plain string. Nothing in this class declares it as the
        /// foreign key behind the SalesAccount navigation, so which column links them is decided
        /// outside these attributes.
        /// </summary>
        [Column("ih_account")]
        [Display(Name = "SalesAccountCode")]
        public virtual string SalesAccountCode { get; set; }
        [Column("ih_name")]
        [Display(Name = "Name")]
        public virtual string Name { get; set; }
        [Column("ih_addr1")]
        [Display(Name = "AddressLine1")]
        public virtual string AddressLine1 { get; set; }
        [Column("ih_addr2")]
        [Display(Name = "AddressLine2")]
        public virtual string AddressLine2 { get; set; }
        [Column("ih_addr3")]
        [Display(Name = "AddressLine3")]
        public virtual string AddressLine3 { get; set; }
        [Column("ih_addr4")]
        [Display(Name = "AddressLine4")]
        public virtual string AddressLine4 { get; set; }
        /// <summary>
        /// Each nullable DateTime maps a NULL column to null instead of failing, so readers of Date
        /// and the stage dates below must handle the missing case.
        /// </summary>
        [Column("ih_date")]
        [Display(Name = "Date")]
        public virtual System.Nullable<System.DateTime> Date { get; set; }
        [Column("ih_custref")]
        [Display(Name = "CustomerReference")]
        public virtual string CustomerReference { get; set; }
        [Column("ih_desp")]
        [Display(Name = "DespatchedMethod")]
        public virtual string DespatchedMethod { get; set; }
        [Column("ih_delad1")]
        [Display(Name = "DeliveryAddressL1")]
        public virtual string DeliveryAddressL1 { get; set; }
        [Column("ih_delad2")]
        [Display(Name = "DeliveryAddressL2")]
        public virtual string DeliveryAddressL2 { get; set; }
        [Column("ih_delad3")]
        [Display(Name = "DeliveryAddressL3")]
        public virtual string DeliveryAddressL3 { get; set; }
        [Column("ih_delad4")]
        [Display(Name = "DeliveryAddressL4")]
        public virtual string DeliveryAddressL4 { get; set; }
        [Column("ih_delad5")]
        [Display(Name = "DeliveryAddressL5")]
        public virtual string DeliveryAddressL5 { get; set; }
        [Column("ih_deladpc")]
        [Display(Name = "DeliveryPostCode")]
        public virtual string DeliveryPostCode { get; set; }
        [Column("ih_ignore")]
        [Display(Name = "Ignore")]
        public virtual string Ignore { get; set; }
        /// <summary>
        /// This column name is mapped like any other, so every query against the entity selects it
        /// and the table or view behind it must expose a column of exactly this name. It sits
        /// beside the Ignore code, and the Status, PrnStatus and DocumentOrigin codes have matching
        /// DisplayText columns further down.
        /// </summary>
        [Column("_Calculation_enumdisplay_ihead_IgnoreDisplayText")]
        [Display(Name = "IgnoreDisplayText")]
        public virtual string IgnoreDisplayText { get; set; }
        /// <summary>
        /// A null decimal means the column held NULL, which is distinct from zero. C# lifted
        /// arithmetic carries it through, so Sett1Discount + OverallDiscount gives null when either
        /// value is null, not the other value alone.
        /// </summary>
        [Column("ih_sdis1")]
        [Display(Name = "Sett1Discount")]
        public virtual System.Nullable<decimal> Sett1Discount { get; set; }
        [Column("ih_sdis2")]
        [Display(Name = "Sett2Discount")]
        public virtual System.Nullable<decimal> Sett2Discount { get; set; }
        [Column("ih_odisc")]
        [Display(Name = "OverallDiscount")]
        public virtual System.Nullable<decimal> OverallDiscount { get; set; }
        [Column("ih_narr1")]
        [Display(Name = "NarrativeLine1")]
        public virtual string NarrativeLine1 { get; set; }
        [Column("ih_narr2")]
        [Display(Name = "NarrativeLine2")]
        public virtual string NarrativeLine2 { get; set; }
        [Column("ih_prodate")]
        [Display(Name = "ProformaDate")]
        public virtual System.Nullable<System.DateTime> ProformaDate { get; set; }
        [Column("ih_quodate")]
        [Display(Name = "QuotationDate")]
        public virtual System.Nullable<System.DateTime> QuotationDate { get; set; }
        [Column("ih_credate")]
        [Display(Name = "CreditNoteDate")]
        public virtual System.Nullable<System.DateTime> CreditNoteDate { get; set; }
        [Column("ih_invdate")]
        [Display(Name = "InvoiceDate")]
        public virtual System.Nullable<System.DateTime> InvoiceDate { get; set; }
        [Column("ih_deldate")]
        [Display(Name = "DeliveryDate")]
        public virtual System.Nullable<System.DateTime> DeliveryDate { get; set; }
        [Column("ih_orddate")]
        [Display(Name = "OrderDate")]
        public virtual System.Nullable<System.DateTime> OrderDate { get; set; }
        /// <summary>
        /// These document reference strings sit alongside the per-stage dates above (ProformaDate
        /// with Proforma, InvoiceDate with Invoice, and so on). Each pair is stored independently,
        /// and nothing here keeps a reference and its date consistent.
        /// </summary>
        [Column("ih_proform")]
        [Display(Name = "Proforma")]
        public virtual string Proforma { get; set; }
        [Column("ih_quotat")]
        [Display(Name = "Quotation")]
        public virtual string Quotation { get; set; }
        [Column("ih_invoice")]
        [Display(Name = "Invoice")]
        public virtual string Invoice { get; set; }
        [Column("ih_credit")]
        [Display(Name = "Credit")]
        public virtual string Credit { get; set; }
        [Column("ih_deliv")]
        [Display(Name = "Delivery")]
        public virtual string Delivery { get; set; }
        [Column("ih_sorder")]
        [Display(Name = "SalesOrder")]
        public virtual string SalesOrder { get; set; }
        /// <summary>
        /// Both amounts are nullable, so a computed gross such as ExcludingVat + Vat is null
        /// whenever either column is NULL. For example, 100 plus a null Vat yields null rather than
        /// 100.
        /// </summary>
        [Column("ih_exvat")]
        [Display(Name = "ExcludingVat")]
        public virtual System.Nullable<decimal> ExcludingVat { get; set; }
        [Column("ih_vat")]
        [Display(Name = "Vat")]
        public virtual System.Nullable<decimal> Vat { get; set; }
        [Column("ih_sdays1")]
        [Display(Name = "S1DiscountDays")]
        public virtual System.Nullable<decimal> S1DiscountDays { get; set; }
        [Column("ih_sdays2")]
        [Display(Name = "S2DiscountDays")]
        public virtual System.Nullable<decimal> S2DiscountDays { get; set; }
        [Column("ih_samnt1")]
        [Display(Name = "Settlement1DiscountAmount")]
        public virtual System.Nullable<decimal> Settlement1DiscountAmount { get; set; }
        [Column("ih_samnt2")]
        [Display(Name = "Settlement2DiscountAmount")]
        public virtual System.Nullable<decimal> Settlement2DiscountAmount { get; set; }
        [Column("ih_overval")]
        [Display(Name = "OverallDiscountValue")]
        public virtual System.Nullable<decimal> OverallDiscountValue { get; set; }
        [Column("ih_postacc")]
        [Display(Name = "PostAccountCode")]
        public virtual string PostAccountCode { get; set; }
        [Column("ih_loc")]
        [Display(Name = "WarehouseReference")]
        public virtual string WarehouseReference { get; set; }
        [Column("ih_docstat")]
        [Display(Name = "Status")]
        public virtual string Status { get; set; }
        /// <summary>
        /// This display text is read from its own column and is never derived from Status in this
        /// class, so setting Status on an entity leaves StatusDisplayText unchanged.
        /// </summary>
        [Column("_Calculation_enumdisplay_ihead_StatusDisplayText")]
        [Display(Name = "StatusDisplayText")]
        public virtual string StatusDisplayText { get; set; }
        [Column("ih_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }
        [Column("ih_priorty")]
        [Display(Name = "Priority")]
        public virtual System.Nullable<decimal> Priority { get; set; }
        [Column("ih_region")]
        [Display(Name = "Region")]
        public virtual string Region { get; set; }
        [Column("ih_terrtry")]
        [Display(Name = "Territory")]
        public virtual string Territory { get; set; }
        [Column("ih_route")]
        [Display(Name = "Route")]
        public virtual string Route { get; set; }
        [Column("ih_due")]
        [Display(Name = "DueDate")]
        public virtual System.Nullable<System.DateTime> DueDate { get; set; }
        /// <summary>
        /// The six Rev columns are plain strings with no length or format rule declared here; any
        /// limit comes only from the database column.
        /// </summary>
        [Column("ih_revquo")]
        [Display(Name = "RevQuotation")]
        public virtual string RevQuotation { get; set; }
        [Column("ih_revpro")]
        [Display(Name = "RevProforma")]
        public virtual string RevProforma { get; set; }
        [Column("ih_revord")]
        [Display(Name = "RevOrder")]
        public virtual string RevOrder { get; set; }
        [Column("ih_revdel")]
        [Display(Name = "RevDeliveryNote")]
        public virtual string RevDeliveryNote { get; set; }
        [Column("ih_revinv")]
        [Display(Name = "RevInvoice")]
        public virtual string RevInvoice { get; set; }
        [Column("ih_revcrn")]
        [Display(Name = "RevCreditNote")]
        public virtual string RevCreditNote { get; set; }
        [Column("ih_prtstat")]
        [Display(Name = "PrnStatus")]
        public virtual string PrnStatus { get; set; }
        /// <summary>
        /// Paired with PrnStatus in the same way as the other DisplayText columns: it is read as
        /// stored and is not recomputed when PrnStatus changes.
        /// </summary>
        [Column("_Calculation_enumdisplay_ihead_PrnStatusDisplayText")]
        [Display(Name = "PrnStatusDisplayText")]
        public virtual string PrnStatusDisplayText { get; set; }
        [Column("ih_dcontr")]
        [Display(Name = "CiDays")]
        public virtual System.Nullable<decimal> CiDays { get; set; }
        [Column("ih_scontr")]
        [Display(Name = "StartContractInvoice")]
        public virtual System.Nullable<System.DateTime> StartContractInvoice { get; set; }
        [Column("ih_econtr")]
        [Display(Name = "EndContractInvoice")]
        public virtual System.Nullable<System.DateTime> EndContractInvoice { get; set; }
        [Column("ih_fcurr")]
        [Display(Name = "CurrencyCode")]
        public virtual string CurrencyCode { get; set; }
        /// <summary>
        /// The place count is stored as a nullable decimal, not an integer, so using it as a
        /// rounding count, for example with Math.Round, needs a conversion and a null check first.
        /// </summary>
        [Column("ih_fcdec")]
        [Display(Name = "ForeignDecimalPlaces")]
        public virtual System.Nullable<decimal> ForeignDecimalPlaces { get; set; }
        /// <summary>
        /// ForeignValue and ForeignVat are strings, unlike the decimal ForeignExchangeRate and
        /// ForeignDecimalPlaces around them, so any arithmetic combining them with the rate needs a
        /// parse step.
        /// </summary>
        [Column("ih_fcval")]
        [Display(Name = "ForeignValue")]
        public virtual string ForeignValue { get; set; }
        [Column("ih_fcrate")]
        [Display(Name = "ForeignExchangeRate")]
        public virtual System.Nullable<decimal> ForeignExchangeRate { get; set; }
        [Column("ih_fcvat")]
        [Display(Name = "ForeignVat")]
        public virtual string ForeignVat { get; set; }
        [Column("ih_addpc")]
        [Display(Name = "PostCode")]
        public virtual string PostCode { get; set; }
        [Column("ih_delt")]
        [Display(Name = "DeliveryTerms")]
        public virtual string DeliveryTerms { get; set; }
        [Column("ih_ntrn")]
        [Display(Name = "NatureOfTransaction")]
        public virtual string NatureOfTransaction { get; set; }
        [Column("ih_mtrn")]
        [Display(Name = "ModeOfTransport")]
        public virtual string ModeOfTransport { get; set; }
        /// <summary>
        /// Nullable bool columns give three states, true, false and null. A check such as `if
        /// (ForeignMultiply == true)` treats null the same as false, while `!= false` treats it as
        /// true.
        /// </summary>
        [Column("ih_fcmult")]
        [Display(Name = "ForeignMultiply")]
        public virtual System.Nullable<bool> ForeignMultiply { get; set; }
        [Column("ih_edi")]
        [Display(Name = "EdiProcessedFlag")]
        public virtual System.Nullable<bool> EdiProcessedFlag { get; set; }
        [Column("ih_editx")]
        [Display(Name = "EdiTransactionNumber")]
        public virtual System.Nullable<decimal> EdiTransactionNumber { get; set; }
        [Column("ih_edivn")]
        [Display(Name = "EdiTransVersion")]
        public virtual System.Nullable<decimal> EdiTransVersion { get; set; }
        /// <summary>
        /// Unlike most columns here, this one has no ih_ prefix; the Column attribute supplies the
        /// exact name, so renaming the property does not change the mapping.
        /// </summary>
        [Column("sq_user")]
        [Display(Name = "SoftLockUserId")]
        public virtual string SoftLockUserId { get; set; }
        [Column("ih_raised")]
        [Display(Name = "RaisedBy")]
        public virtual string RaisedBy { get; set; }
        [Column("ih_analsys")]
        [Display(Name = "AnalysisCostCentreCode")]
        public virtual string AnalysisCostCentreCode { get; set; }
        [Column("ih_ccard")]
        [Display(Name = "CreditCardNumber")]
        public virtual string CreditCardNumber { get; set; }
        [Column("ih_expiry")]
        [Display(Name = "CcExpiryMmYy")]
        public virtual string CcExpiryMmYy { get; set; }
        [Column("ih_cauth")]
        [Display(Name = "CcAuthoriseNumber")]
        public virtual string CcAuthoriseNumber { get; set; }
        [Column("ih_cname")]
        [Display(Name = "CcName")]
        public virtual string CcName { get; set; }
        [Column("ih_ebridge")]
        [Display(Name = "GatewayDocument")]
        public virtual System.Nullable<bool> GatewayDocument { get; set; }
        [Column("ih_project")]
        [Display(Name = "NominalProjectCode")]
        public virtual string NominalProjectCode { get; set; }
        [Column("ih_job")]
        [Display(Name = "NominalDepartmentCode")]
        public virtual string NominalDepartmentCode { get; set; }
        [Column("ih_taxpoin")]
        [Display(Name = "TaxPointDate")]
        public virtual System.Nullable<System.DateTime> TaxPointDate { get; set; }
        [Column("ih_revchrg")]
        [Display(Name = "ReverseCharge")]
        public virtual System.Nullable<bool> ReverseCharge { get; set; }
        [Column("ih_validto")]
        [Display(Name = "DocumentValidUntil")]
        public virtual System.Nullable<System.DateTime> DocumentValidUntil { get; set; }
        /// <summary>
        /// ContactId and OwnerId are nullable ints, so a row can exist without either. No attribute
        /// here links ContactId to the CRMContact navigation below.
        /// </summary>
        [Column("ih_contid")]
        [Display(Name = "ContactId")]
        public virtual System.Nullable<int> ContactId { get; set; }
        [Column("ih_ownerid")]
        [Display(Name = "OwnerId")]
        public virtual System.Nullable<int> OwnerId { get; set; }
        [Column("ih_sprojid")]
        [Display(Name = "SalesOpportunity")]
        public virtual string SalesOpportunity { get; set; }
        [Column("ih_status")]
        [Display(Name = "SpmDocumentStatus")]
        public virtual string SpmDocumentStatus { get; set; }
        [Column("ih_prospec")]
        [Display(Name = "ProspectDocument")]
        public virtual System.Nullable<bool> ProspectDocument { get; set; }
        [Column("ih_vatonly")]
        [Display(Name = "VatOnly")]
        public virtual System.Nullable<bool> VatOnly { get; set; }
        [Column("ih_origin")]
        [Display(Name = "DocumentOrigin")]
        public virtual System.Nullable<decimal> DocumentOrigin { get; set; }
        /// <summary>
        /// Another mapped display column, paired with the decimal DocumentOrigin code above. It
        /// must exist in the source for queries to succeed, and it is not refreshed when
        /// DocumentOrigin is set in code.
        /// </summary>
        [Column("_Calculation_enumdisplay_ihead_DocumentOriginDisplayText")]
        [Display(Name = "DocumentOriginDisplayText")]
        public virtual string DocumentOriginDisplayText { get; set; }
        [Column("ih_said")]
        [Display(Name = "SalesAppId")]
        public virtual System.Nullable<decimal> SalesAppId { get; set; }
        /// <summary>
        /// The collections have no initializer, so they are null on a new instance and stay null on
        /// a loaded one unless EF Core fills them through Include, explicit loading or a proxy.
        /// Code that adds lines to a new header must create the collection first.
        /// </summary>
        public virtual ICollection<StockTrackingOfItem> StockTrackingOfItems { get; set; }
        public virtual ICollection<SOPAllocation> SOPAllocations { get; set; }
        public virtual ICollection<SOPTransaction> SOPTransactions { get; set; }
        /// <summary>
        /// The reference navigations are likewise null until loaded or assigned. Reading Warehouse
        /// or SalesAccount without loading them yields null even when the matching code columns
        /// hold a value.
        /// </summary>
        public virtual StockWarehouse Warehouse { get; set; }
        public virtual SalesAccount SalesAccount { get; set; }
        public virtual CRMSalesProject CRMSalesProject { get; set; }
        public virtual CRMContact CRMContact { get; set; }
    }
}
