using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// This entity maps the lihead table. Each mapped property has an obsolete twin named after its
    /// raw column. That twin is NotMapped and Obsolete with error set to true, so any use of it
    /// fails to compile, and callers are pushed onto the named property.
    /// </summary>
    [Table("lihead")]
    public class EditionHeader : CoreModelClass
    {

        #region Properties

        /// <summary>
        /// DocumentNumber has no Range or required attribute. An empty string passes validation
        /// here.
        /// </summary>
        [Column("lh_doc"), Display(Name = "Document Number")]
        public virtual string DocumentNumber { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'DocumentNumber' instead.", true)]
        public virtual string _lh_doc { get; set; }


        [Column("lh_account"), Display(Name = "Account")]
        public virtual string SalesAccountCode { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'SalesAccountCode' instead.", true)]
        public virtual string _lh_account { get; set; }


        [Column("lh_name"), Display(Name = "Name")]
        public virtual string Name { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'Name' instead.", true)]
        public virtual string _lh_name { get; set; }


        [Column("lh_addr1"), Display(Name = "Address Line 1")]
        public virtual string AddressLine1 { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'AddressLine1' instead.", true)]
        public virtual string _lh_addr1 { get; set; }


        [Column("lh_addr2"), Display(Name = "Address Line 2")]
        public virtual string AddressLine2 { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'AddressLine2' instead.", true)]
        public virtual string _lh_addr2 { get; set; }


        [Column("lh_addr3"), Display(Name = "Address Line 3")]
        public virtual string AddressLine3 { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'AddressLine3' instead.", true)]
        public virtual string _lh_addr3 { get; set; }


        [Column("lh_addr4"), Display(Name = "Address Line 4")]
        public virtual string AddressLine4 { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'AddressLine4' instead.", true)]
        public virtual string _lh_addr4 { get; set; }


        [Column("lh_date"), Display(Name = "Date")]
        public virtual DateTime? Date { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'Date' instead.", true)]
        public virtual DateTime? _lh_date { get; set; }


        [Column("lh_custref"), Display(Name = "Customer Reference")]
        public virtual string CustomerReference { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'CustomerReference' instead.", true)]
        public virtual string _lh_custref { get; set; }


        [Column("lh_desp"), Display(Name = "Despatched Method")]
        public virtual string DespatchedMethod { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'DespatchedMethod' instead.", true)]
        public virtual string _lh_desp { get; set; }


        [Column("lh_delad1"), Display(Name = "Delivery Address L1")]
        public virtual string DeliveryAddressL1 { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'DeliveryAddressL1' instead.", true)]
        public virtual string _lh_delad1 { get; set; }


        [Column("lh_delad2"), Display(Name = "Delivery Address L2")]
        public virtual string DeliveryAddressL2 { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'DeliveryAddressL2' instead.", true)]
        public virtual string _lh_delad2 { get; set; }


        [Column("lh_delad3"), Display(Name = "Delivery Address L3")]
        public virtual string DeliveryAddressL3 { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'DeliveryAddressL3' instead.", true)]
        public virtual string _lh_delad3 { get; set; }


        [Column("lh_delad4"), Display(Name = "Delivery Address L4")]
        public virtual string DeliveryAddressL4 { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'DeliveryAddressL4' instead.", true)]
        public virtual string _lh_delad4 { get; set; }


        [Column("lh_delad5"), Display(Name = "Delivery Address L5")]
        public virtual string DeliveryAddressL5 { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'DeliveryAddressL5' instead.", true)]
        public virtual string _lh_delad5 { get; set; }


        [Column("lh_deladpc"), Display(Name = "Post Code")]
        public virtual string DeliveryPostCode { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'DeliveryPostCode' instead.", true)]
        public virtual string _lh_deladpc { get; set; }


        [Column("lh_ignore"), Display(Name = "Ignore")]
        public virtual string Ignore { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'Ignore' instead.", true)]
        public virtual string _lh_ignore { get; set; }


        /// <summary>
        /// The range is checked only by DataAnnotations validation, not by assignment. For example,
        /// 100000 can be assigned but fails validation, while -9999 and 99999 are both accepted.
        /// The bounds are asymmetric: the upper bound has one more digit than the lower.
        /// </summary>
        [Column("lh_sdis1"), Display(Name = "Sett1 Discount"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Sett1Discount { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'Sett1Discount' instead.", true)]
        public virtual decimal _lh_sdis1 { get; set; }


        [Column("lh_sdis2"), Display(Name = "Sett2 Discount"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Sett2Discount { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'Sett2Discount' instead.", true)]
        public virtual decimal _lh_sdis2 { get; set; }


        [Column("lh_odisc"), Display(Name = "Overall Disc."), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OverallDiscount { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'OverallDiscount' instead.", true)]
        public virtual decimal _lh_odisc { get; set; }


        [Column("lh_narr1"), Display(Name = "Narrative Line 1")]
        public virtual string NarrativeLine1 { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'NarrativeLine1' instead.", true)]
        public virtual string _lh_narr1 { get; set; }


        [Column("lh_narr2"), Display(Name = "Narrative Line 2")]
        public virtual string NarrativeLine2 { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'NarrativeLine2' instead.", true)]
        public virtual string _lh_narr2 { get; set; }


        [Column("lh_prodate"), Display(Name = "Proforma Date")]
        public virtual DateTime? ProformaDate { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'ProformaDate' instead.", true)]
        public virtual DateTime? _lh_prodate { get; set; }


        [Column("lh_quodate"), Display(Name = "Quotation Date")]
        public virtual DateTime? QuotationDate { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'QuotationDate' instead.", true)]
        public virtual DateTime? _lh_quodate { get; set; }


        [Column("lh_credate"), Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _lh_credate { get; set; }


        [Column("lh_invdate"), Display(Name = "Invoice Date")]
        public virtual DateTime? InvoiceDate { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'InvoiceDate' instead.", true)]
        public virtual DateTime? _lh_invdate { get; set; }


        [Column("lh_deldate"), Display(Name = "Delivery Date")]
        public virtual DateTime? DeliveryDate { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'DeliveryDate' instead.", true)]
        public virtual DateTime? _lh_deldate { get; set; }


        [Column("lh_orddate"), Display(Name = "Order Date")]
        public virtual DateTime? OrderDate { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'OrderDate' instead.", true)]
        public virtual DateTime? _lh_orddate { get; set; }


        [Column("lh_proform"), Display(Name = "Proforma")]
        public virtual string Proforma { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'Proforma' instead.", true)]
        public virtual string _lh_proform { get; set; }


        [Column("lh_quotat"), Display(Name = "Quotation")]
        public virtual string Quotation { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'Quotation' instead.", true)]
        public virtual string _lh_quotat { get; set; }


        [Column("lh_invoice"), Display(Name = "Invoice")]
        public virtual string Invoice { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'Invoice' instead.", true)]
        public virtual string _lh_invoice { get; set; }


        [Column("lh_credit"), Display(Name = "Credit")]
        public virtual string Credit { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'Credit' instead.", true)]
        public virtual string _lh_credit { get; set; }


        [Column("lh_deliv"), Display(Name = "Delivery")]
        public virtual string Delivery { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'Delivery' instead.", true)]
        public virtual string _lh_deliv { get; set; }


        [Column("lh_sorder"), Display(Name = "Sales Order")]
        public virtual string SalesOrder { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'SalesOrder' instead.", true)]
        public virtual string _lh_sorder { get; set; }


        /// <summary>
        /// Allowed values run from -999999999 to 9999999999, and the bounds are inclusive. This is
        /// the same range used by Vat and by the discount amounts.
        /// </summary>
        [Column("lh_exvat"), Display(Name = "Excluding VAT"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ExcludingVat { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'ExcludingVat' instead.", true)]
        public virtual decimal _lh_exvat { get; set; }


        /// <summary>
        /// VAT value
        /// </summary>
        [Column("lh_vat"), Display(Name = "VAT"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Vat { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'Vat' instead.", true)]
        public virtual decimal _lh_vat { get; set; }


        /// <summary>
        /// Allowed values run from -9 to 99 days, and the bounds are inclusive. A value of 100
        /// fails validation.
        /// </summary>
        [Column("lh_sdays1"), Display(Name = "S1 Discount Days"), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal S1DiscountDays { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'S1DiscountDays' instead.", true)]
        public virtual decimal _lh_sdays1 { get; set; }


        [Column("lh_sdays2"), Display(Name = "S2 Discount Days"), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal S2DiscountDays { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'S2DiscountDays' instead.", true)]
        public virtual decimal _lh_sdays2 { get; set; }


        [Column("lh_samnt1"), Display(Name = "Sett.1 Disc. Amount"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Settlement1DiscountAmount { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'Settlement1DiscountAmount' instead.", true)]
        public virtual decimal _lh_samnt1 { get; set; }


        [Column("lh_samnt2"), Display(Name = "Sett.2 Disc. Amount"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Settlement2DiscountAmount { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'Settlement2DiscountAmount' instead.", true)]
        public virtual decimal _lh_samnt2 { get; set; }


        [Column("lh_overval"), Display(Name = "Overall Disc. Value"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OverallDiscountValue { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'OverallDiscountValue' instead.", true)]
        public virtual decimal _lh_overval { get; set; }


        [Column("lh_postacc"), Display(Name = "Post Account")]
        public virtual string PostAccountCode { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'PostAccountCode' instead.", true)]
        public virtual string _lh_postacc { get; set; }


        [Column("lh_loc"), Display(Name = "Warehouse Code")]
        public virtual string WarehouseReference { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'WarehouseReference' instead.", true)]
        public virtual string _lh_loc { get; set; }


        /// <summary>
        /// Document status
        /// </summary>
        [Column("lh_docstat"), Display(Name = "Status")]
        public virtual string Status { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'Status' instead.", true)]
        public virtual string _lh_docstat { get; set; }


        [Column("lh_memo"), Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _lh_memo { get; set; }


        /// <summary>
        /// Priority must be from 0 to 9, and the bounds are inclusive. No negative values are
        /// allowed, unlike most numeric fields on this record.
        /// </summary>
        [Column("lh_priorty"), Display(Name = "Priority"), Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Priority { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'Priority' instead.", true)]
        public virtual decimal _lh_priorty { get; set; }


        [Column("lh_region"), Display(Name = "Region")]
        public virtual string Region { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'Region' instead.", true)]
        public virtual string _lh_region { get; set; }


        [Column("lh_terrtry"), Display(Name = "Territory")]
        public virtual string Territory { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'Territory' instead.", true)]
        public virtual string _lh_terrtry { get; set; }


        [Column("lh_route"), Display(Name = "Route")]
        public virtual string Route { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'Route' instead.", true)]
        public virtual string _lh_route { get; set; }


        [Column("lh_due"), Display(Name = "Due Date")]
        public virtual DateTime? DueDate { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'DueDate' instead.", true)]
        public virtual DateTime? _lh_due { get; set; }


        [Column("lh_revquo"), Display(Name = "Rev.Quotation")]
        public virtual string RevQuotation { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'RevQuotation' instead.", true)]
        public virtual string _lh_revquo { get; set; }


        [Column("lh_revpro"), Display(Name = "Rev.Proforma")]
        public virtual string RevProforma { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'RevProforma' instead.", true)]
        public virtual string _lh_revpro { get; set; }


        [Column("lh_revord"), Display(Name = "Rev.Order")]
        public virtual string RevOrder { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'RevOrder' instead.", true)]
        public virtual string _lh_revord { get; set; }


        [Column("lh_revdel"), Display(Name = "Rev.Delivery Note")]
        public virtual string RevDeliveryNote { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'RevDeliveryNote' instead.", true)]
        public virtual string _lh_revdel { get; set; }


        [Column("lh_revinv"), Display(Name = "Rev.Invoice")]
        public virtual string RevInvoice { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'RevInvoice' instead.", true)]
        public virtual string _lh_revinv { get; set; }


        [Column("lh_revcrn"), Display(Name = "Rev.Credit Note")]
        public virtual string RevCreditNote { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'RevCreditNote' instead.", true)]
        public virtual string _lh_revcrn { get; set; }


        [Column("lh_prtstat"), Display(Name = "Prn Status")]
        public virtual string PrnStatus { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'PrnStatus' instead.", true)]
        public virtual string _lh_prtstat { get; set; }


        /// <summary>
        /// Allowed values run from -99 to 999, and the bounds are inclusive.
        /// </summary>
        [Column("lh_dcontr"), Display(Name = "CI Days"), Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CiDays { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'CiDays' instead.", true)]
        public virtual decimal _lh_dcontr { get; set; }


        [Column("lh_scontr"), Display(Name = "Start Contract Inv.")]
        public virtual DateTime? StartContractInvoice { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'StartContractInvoice' instead.", true)]
        public virtual DateTime? _lh_scontr { get; set; }


        [Column("lh_econtr"), Display(Name = "End Contract Inv.")]
        public virtual DateTime? EndContractInvoice { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'EndContractInvoice' instead.", true)]
        public virtual DateTime? _lh_econtr { get; set; }


        [Column("lh_fcurr"), Display(Name = "F.Currency")]
        public virtual string CurrencyCode { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _lh_fcurr { get; set; }


        /// <summary>
        /// Allowed values run from 0 to 9, and the bounds are inclusive. The field is stored as a
        /// decimal even though it holds a whole count.
        /// </summary>
        [Column("lh_fcdec"), Display(Name = "F.Decimal Places"), Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignDecimalPlaces { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'ForeignDecimalPlaces' instead.", true)]
        public virtual decimal _lh_fcdec { get; set; }


        [Column("lh_fcval"), Display(Name = "Foreign Value")]
        public virtual string ForeignValue { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'ForeignValue' instead.", true)]
        public virtual string _lh_fcval { get; set; }


        /// <summary>
        /// This is the widest range on the record, from -9999999999 to 99999999999, and the bounds
        /// are inclusive.
        /// </summary>
        [Column("lh_fcrate"), Display(Name = "F.Exchange Rate"), Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignExchangeRate { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'ForeignExchangeRate' instead.", true)]
        public virtual decimal _lh_fcrate { get; set; }


        [Column("lh_fcvat"), Display(Name = "F.VAT")]
        public virtual string ForeignVat { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'ForeignVat' instead.", true)]
        public virtual string _lh_fcvat { get; set; }


        [Column("lh_addpc"), Display(Name = "Post Code")]
        public virtual string PostCode { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'PostCode' instead.", true)]
        public virtual string _lh_addpc { get; set; }


        /// <summary>
        /// Delivery Terms
        /// </summary>
        [Column("lh_delt"), Display(Name = "Delivery Terms")]
        public virtual string DeliveryTerms { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'DeliveryTerms' instead.", true)]
        public virtual string _lh_delt { get; set; }


        [Column("lh_ntrn"), Display(Name = "Nature of Transact.")]
        public virtual string NatureOfTransaction { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'NatureOfTransaction' instead.", true)]
        public virtual string _lh_ntrn { get; set; }


        [Column("lh_mtrn"), Display(Name = "Mode of Transport")]
        public virtual string ModeOfTransport { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'ModeOfTransport' instead.", true)]
        public virtual string _lh_mtrn { get; set; }


        /// <summary>
        /// This is a plain bool that defaults to false. SetDefaultValues does not touch it, and the
        /// copy request copies it like any other field.
        /// </summary>
        [Column("lh_fcmult"), Display(Name = "F.Multiply")]
        public virtual bool ForeignMultiply { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'ForeignMultiply' instead.", true)]
        public virtual bool _lh_fcmult { get; set; }


        [Column("lh_edi"), Display(Name = "EDI Processed Flag")]
        public virtual bool EdiProcessedFlag { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'EdiProcessedFlag' instead.", true)]
        public virtual bool _lh_edi { get; set; }


        /// <summary>
        /// Allowed values run from -999999999 to 9999999999, and the bounds are inclusive. The
        /// field is stored as a decimal, not an integer.
        /// </summary>
        [Column("lh_editx"), Display(Name = "EDI Transaction No."), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EdiTransactionNumber { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'EdiTransactionNumber' instead.", true)]
        public virtual decimal _lh_editx { get; set; }


        /// <summary>
        /// Allowed values run from -9 to 99, and the bounds are inclusive.
        /// </summary>
        [Column("lh_edivn"), Display(Name = "EDI Trans. Version"), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EdiTransVersion { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'EdiTransVersion' instead.", true)]
        public virtual decimal _lh_edivn { get; set; }


        [Column("lh_edistat"), Display(Name = "EDI Status Flag")]
        public virtual string EdiStatusFlag { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'EdiStatusFlag' instead.", true)]
        public virtual string _lh_edistat { get; set; }


        [Column("lh_edidate"), Display(Name = "EDI Translate Date")]
        public virtual DateTime? EdiTranslateDate { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'EdiTranslateDate' instead.", true)]
        public virtual DateTime? _lh_edidate { get; set; }


        /// <summary>
        /// The time is kept as a string, separate from EdiTranslateDate. The two must be combined
        /// by the caller to give a full moment.
        /// </summary>
        [Column("lh_editime"), Display(Name = "EDI Translate Time")]
        public virtual string EdiTranslateTime { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'EdiTranslateTime' instead.", true)]
        public virtual string _lh_editime { get; set; }


        [Column("lh_edifile"), Display(Name = "EDI Translate File")]
        public virtual string EdiTranslateFile { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'EdiTranslateFile' instead.", true)]
        public virtual string _lh_edifile { get; set; }


        [Column("lh_ediref"), Display(Name = "EDI Reference")]
        public virtual string EdiReference { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'EdiReference' instead.", true)]
        public virtual string _lh_ediref { get; set; }


        [Column("lh_unique"), Display(Name = "Unique Reference")]
        public virtual string UniqueReference { get; set; }

        /// <summary>
        /// ADO.NET identifier, to be used only when working with ADO.NET code
        /// </summary>
        [NotMapped, Obsolete("Use property 'UniqueReference' instead.", true)]
        public virtual string _lh_unique { get; set; }


        #region Opera SE Timestamps and Record states

        /// <summary>
        /// This is a non-nullable DateTime, so an unset value is DateTime.MinValue rather than
        /// null. OperaRequired with DateType governs whether that passes.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        [NotMapped]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        [NotMapped]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// This is the stored code behind RecordStatusType. Set it through that helper or with the
        /// same 1, 2 or 3 codes.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [Obsolete("Use property 'RecordStatus' instead.", true)]
        [NotMapped]
        public virtual short _state { get; set; }
        #endregion

        #endregion

        #region Helpers

        /// <summary>
        /// Maps the stored RecordStatus number to RecordStatusTypes. It is marked NotMapped and
        /// Computed so that it is never written as a column; only RecordStatus is persisted.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short ACTIVE_STATUS = 1;
                short DELETED_STATUS = 2;
                short TRANSACTION_STATUS = 3;

                // The codes are 1 Active, 2 Deleted and 3 Transaction. Any other number, including
                // 0 on a record that SetDefaultValues never touched, reads as UnknownType.
                if (RecordStatus == ACTIVE_STATUS)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == DELETED_STATUS)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == TRANSACTION_STATUS)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted change RecordStatus. Assigning Transaction or
                // UnknownType leaves the stored number as it was, so reading the property back can
                // give a different value from the one assigned.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        // These numbers must match the codes the getter tests, or a value would
                        // not read back as the same type.
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }

        #endregion

        /// <summary>
        /// Names the fields that the copy request can select. Each member must match a property and
        /// have its own line in Into. A member added here without such a line is silently ignored
        /// by the copy.
        /// </summary>
        public enum Fields
        {
            AddressLine1,
            AddressLine2,
            AddressLine3,
            AddressLine4,
            CiDays,
            CreationDate,
            Credit,
            CurrencyCode,
            CustomerReference,
            Date,
            Delivery,
            DeliveryAddressL1,
            DeliveryAddressL2,
            DeliveryAddressL3,
            DeliveryAddressL4,
            DeliveryAddressL5,
            DeliveryDate,
            DeliveryPostCode,
            DeliveryTerms,
            DespatchedMethod,
            DocumentNumber,
            DueDate,
            EdiProcessedFlag,
            EdiReference,
            EdiStatusFlag,
            EdiTransactionNumber,
            EdiTranslateDate,
            EdiTranslateFile,
            EdiTranslateTime,
            EdiTransVersion,
            EndContractInvoice,
            ExcludingVat,
            ForeignDecimalPlaces,
            ForeignExchangeRate,
            ForeignMultiply,
            ForeignValue,
            ForeignVat,
            Ignore,
            Invoice,
            InvoiceDate,
            Memo,
            ModeOfTransport,
            Name,
            NarrativeLine1,
            NarrativeLine2,
            NatureOfTransaction,
            OrderDate,
            OverallDiscount,
            OverallDiscountValue,
            PostAccountCode,
            PostCode,
            Priority,
            PrnStatus,
            Proforma,
            ProformaDate,
            Quotation,
            QuotationDate,
            /// <summary>
            /// RecordStatus is selectable here, but the timestamps and RecordId are not. They
            /// always stay with the target record.
            /// </summary>
            RecordStatus,
            Region,
            RevCreditNote,
            RevDeliveryNote,
            RevInvoice,
            RevOrder,
            RevProforma,
            RevQuotation,
            Route,
            S1DiscountDays,
            S2DiscountDays,
            SalesAccountCode,
            SalesOrder,
            Sett1Discount,
            Sett2Discount,
            Settlement1DiscountAmount,
            Settlement2DiscountAmount,
            StartContractInvoice,
            Status,
            Territory,
            UniqueReference,
            Vat,
            WarehouseReference
        }
        
        #region Constructors

        /// <summary>
        /// The parameterless constructor sets nothing: no context, no defaults and no id. This is
        /// the constructor that AsEditionHeader falls back to when no context exists.
        /// </summary>
        public EditionHeader() { }

        /// <summary>
        /// Sets ParentContext first, so that SetDefaultValues and SetNewRecordId run with the
        /// context already available. Each flag is independent. Passing false for both leaves every
        /// string null, and RecordStatus at 0, which reads as UnknownType.
        /// </summary>
        public EditionHeader(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            // Runs after the defaults are set, so the new id is never overwritten by
            // SetDefaultValues.
            if (setRecordNewId) SetNewRecordId();
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Must stay equal to the Table attribute and to GetDatabaseTableName, so that EF and
        /// ADO.NET code address the same table.
        /// </summary>
        public override string GetTableName()
        {
            return "lihead";
        }

        #endregion

        #region Methods

        /// <summary>
        /// Similar to (FoxPro) Scatter and [Blank], sets default values of a transaction
        /// NOTE: Default values chosen may not necessarily be same as those from (FoxPro) Scatter and [Blank]
        /// </summary>
        public void SetDefaultValues()
        {
            // Every string column starts as "" instead of null. Decimal, bool and nullable date
            // columns are left at their CLR defaults, which are 0, false and null.
            DocumentNumber = "";
            SalesAccountCode = "";
            Name = "";
            AddressLine1 = "";
            AddressLine2 = "";
            AddressLine3 = "";
            AddressLine4 = "";
            CustomerReference = "";
            DespatchedMethod = "";
            DeliveryAddressL1 = "";
            DeliveryAddressL2 = "";
            DeliveryAddressL3 = "";
            DeliveryAddressL4 = "";
            DeliveryAddressL5 = "";
            DeliveryPostCode = "";
            Ignore = "";
            NarrativeLine1 = "";
            NarrativeLine2 = "";
            Proforma = "";
            Quotation = "";
            Invoice = "";
            Credit = "";
            Delivery = "";
            SalesOrder = "";
            PostAccountCode = "";
            WarehouseReference = "";
            Status = "";
            Memo = "";
            Region = "";
            Territory = "";
            Route = "";
            RevQuotation = "";
            RevProforma = "";
            RevOrder = "";
            RevDeliveryNote = "";
            RevInvoice = "";
            RevCreditNote = "";
            PrnStatus = "";
            CurrencyCode = "";
            ForeignValue = "";
            ForeignVat = "";
            PostCode = "";
            DeliveryTerms = "";
            NatureOfTransaction = "";
            ModeOfTransport = "";
            EdiStatusFlag = "";
            EdiTranslateTime = "";
            EdiTranslateFile = "";
            EdiReference = "";
            UniqueReference = "";

            // Now() is called once for each timestamp, so the two values can differ slightly. Both
            // are required by OperaRequired, which is why they are filled here.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the Active code that RecordStatusType reads. Calling this method on an existing
            // record resets a Deleted record to Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Generates a new (unique) Id and sets it to this record/entity
        /// </summary>
        public void SetNewRecordId()
        {
            // Replaces any id already on the record. Calling this on a record that was loaded from
            // the database gives it a different identity.
            RecordId = NewId();
        }
        
        #endregion

        #region Methods (Copy)

        /// <summary>
        /// Generates a copy data parameters as a specific subtype of comparator/filter that
        /// can be used to filter a list of records (or a record) from the table
        /// </summary>
        /// <returns></returns>
        public EditionHeaderCopyRecordRequest CopyRecord()
            => new EditionHeaderCopyRecordRequest(this);

        /// <summary>
        /// A fluent request that copies chosen fields from one header to another. Create it with
        /// CopyRecord(), narrow it with WithFields and ExceptFields, then finish with Into or
        /// AsEditionHeader. RecordId, RecordCreationDate and RecordLastModifiedDate have no entry
        /// in Fields, so they are never copied.
        /// </summary>
        public class EditionHeaderCopyRecordRequest
        {
            /// <summary>
            /// This is the source record. Its field values are read at the time Into runs, not when
            /// the request is created, so changes made in between are picked up.
            /// </summary>
            private EditionHeader ParentEntity { get; set; }
            private EditionHeader TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty IncludedFields means "all fields". Because of this, a field can never be
            /// excluded by leaving the inclusion list empty; ExcludedFields must be used.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public EditionHeaderCopyRecordRequest(EditionHeader entity) => ParentEntity = entity;

            /// <summary>
            /// Sets the inclusion list. Each call replaces the previous list instead of adding to
            /// it, so WithFields(A).WithFields(B) copies only B. The first parameter forces at
            /// least one field, so the list is never empty after this call. Duplicates are harmless
            /// because only Contains is used.
            /// </summary>
            public EditionHeaderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The params array is copied with ToList before field is added, so the caller's
                // array is never modified.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Sets the exclusion list, with the same replace-not-append rule as WithFields.
            /// ExceptFields(A).ExceptFields(B) excludes only B.
            /// </summary>
            public EditionHeaderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies the selected fields from ParentEntity onto template. A field is copied only
            /// when it is not excluded, and either no inclusion list was set or the field is in it.
            /// An exclusion always wins over an inclusion. For example, WithFields(Name,
            /// Memo).ExceptFields(Memo) copies Name only. With neither list set, every field named
            /// in Fields is copied.
            /// </summary>
            public void Into(EditionHeader template)
            {
                // Fields that are not copied keep the value template already had. Into therefore
                // overlays onto the target rather than replacing it, and the result depends on
                // what template held before the call.
                if (!ExcludedFields.Contains(Fields.AddressLine1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine1))) template.AddressLine1 = ParentEntity.AddressLine1;
                if (!ExcludedFields.Contains(Fields.AddressLine2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine2))) template.AddressLine2 = ParentEntity.AddressLine2;
                if (!ExcludedFields.Contains(Fields.AddressLine3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine3))) template.AddressLine3 = ParentEntity.AddressLine3;
                if (!ExcludedFields.Contains(Fields.AddressLine4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine4))) template.AddressLine4 = ParentEntity.AddressLine4;
                if (!ExcludedFields.Contains(Fields.CiDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CiDays))) template.CiDays = ParentEntity.CiDays;
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate))) template.CreationDate = ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(Fields.Credit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Credit))) template.Credit = ParentEntity.Credit;
                if (!ExcludedFields.Contains(Fields.CurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode))) template.CurrencyCode = ParentEntity.CurrencyCode;
                if (!ExcludedFields.Contains(Fields.CustomerReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CustomerReference))) template.CustomerReference = ParentEntity.CustomerReference;
                if (!ExcludedFields.Contains(Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Date))) template.Date = ParentEntity.Date;
                if (!ExcludedFields.Contains(Fields.Delivery) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Delivery))) template.Delivery = ParentEntity.Delivery;
                if (!ExcludedFields.Contains(Fields.DeliveryAddressL1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAddressL1))) template.DeliveryAddressL1 = ParentEntity.DeliveryAddressL1;
                if (!ExcludedFields.Contains(Fields.DeliveryAddressL2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAddressL2))) template.DeliveryAddressL2 = ParentEntity.DeliveryAddressL2;
                if (!ExcludedFields.Contains(Fields.DeliveryAddressL3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAddressL3))) template.DeliveryAddressL3 = ParentEntity.DeliveryAddressL3;
                if (!ExcludedFields.Contains(Fields.DeliveryAddressL4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAddressL4))) template.DeliveryAddressL4 = ParentEntity.DeliveryAddressL4;
                if (!ExcludedFields.Contains(Fields.DeliveryAddressL5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAddressL5))) template.DeliveryAddressL5 = ParentEntity.DeliveryAddressL5;
                if (!ExcludedFields.Contains(Fields.DeliveryDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryDate))) template.DeliveryDate = ParentEntity.DeliveryDate;
                if (!ExcludedFields.Contains(Fields.DeliveryPostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryPostCode))) template.DeliveryPostCode = ParentEntity.DeliveryPostCode;
                if (!ExcludedFields.Contains(Fields.DeliveryTerms) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryTerms))) template.DeliveryTerms = ParentEntity.DeliveryTerms;
                if (!ExcludedFields.Contains(Fields.DespatchedMethod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DespatchedMethod))) template.DespatchedMethod = ParentEntity.DespatchedMethod;
                // DocumentNumber is copied by default. A caller that wants a new document should
                // exclude it, or the target will share the source's number.
                if (!ExcludedFields.Contains(Fields.DocumentNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocumentNumber))) template.DocumentNumber = ParentEntity.DocumentNumber;
                if (!ExcludedFields.Contains(Fields.DueDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DueDate))) template.DueDate = ParentEntity.DueDate;
                if (!ExcludedFields.Contains(Fields.EdiProcessedFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiProcessedFlag))) template.EdiProcessedFlag = ParentEntity.EdiProcessedFlag;
                if (!ExcludedFields.Contains(Fields.EdiReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiReference))) template.EdiReference = ParentEntity.EdiReference;
                if (!ExcludedFields.Contains(Fields.EdiStatusFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiStatusFlag))) template.EdiStatusFlag = ParentEntity.EdiStatusFlag;
                if (!ExcludedFields.Contains(Fields.EdiTransactionNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiTransactionNumber))) template.EdiTransactionNumber = ParentEntity.EdiTransactionNumber;
                if (!ExcludedFields.Contains(Fields.EdiTranslateDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiTranslateDate))) template.EdiTranslateDate = ParentEntity.EdiTranslateDate;
                if (!ExcludedFields.Contains(Fields.EdiTranslateFile) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiTranslateFile))) template.EdiTranslateFile = ParentEntity.EdiTranslateFile;
                if (!ExcludedFields.Contains(Fields.EdiTranslateTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiTranslateTime))) template.EdiTranslateTime = ParentEntity.EdiTranslateTime;
                if (!ExcludedFields.Contains(Fields.EdiTransVersion) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiTransVersion))) template.EdiTransVersion = ParentEntity.EdiTransVersion;
                if (!ExcludedFields.Contains(Fields.EndContractInvoice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EndContractInvoice))) template.EndContractInvoice = ParentEntity.EndContractInvoice;
                if (!ExcludedFields.Contains(Fields.ExcludingVat) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExcludingVat))) template.ExcludingVat = ParentEntity.ExcludingVat;
                if (!ExcludedFields.Contains(Fields.ForeignDecimalPlaces) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignDecimalPlaces))) template.ForeignDecimalPlaces = ParentEntity.ForeignDecimalPlaces;
                if (!ExcludedFields.Contains(Fields.ForeignExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignExchangeRate))) template.ForeignExchangeRate = ParentEntity.ForeignExchangeRate;
                if (!ExcludedFields.Contains(Fields.ForeignMultiply) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignMultiply))) template.ForeignMultiply = ParentEntity.ForeignMultiply;
                if (!ExcludedFields.Contains(Fields.ForeignValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignValue))) template.ForeignValue = ParentEntity.ForeignValue;
                if (!ExcludedFields.Contains(Fields.ForeignVat) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignVat))) template.ForeignVat = ParentEntity.ForeignVat;
                if (!ExcludedFields.Contains(Fields.Ignore) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Ignore))) template.Ignore = ParentEntity.Ignore;
                if (!ExcludedFields.Contains(Fields.Invoice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Invoice))) template.Invoice = ParentEntity.Invoice;
                if (!ExcludedFields.Contains(Fields.InvoiceDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InvoiceDate))) template.InvoiceDate = ParentEntity.InvoiceDate;
                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo))) template.Memo = ParentEntity.Memo;
                if (!ExcludedFields.Contains(Fields.ModeOfTransport) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ModeOfTransport))) template.ModeOfTransport = ParentEntity.ModeOfTransport;
                if (!ExcludedFields.Contains(Fields.Name) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Name))) template.Name = ParentEntity.Name;
                if (!ExcludedFields.Contains(Fields.NarrativeLine1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NarrativeLine1))) template.NarrativeLine1 = ParentEntity.NarrativeLine1;
                if (!ExcludedFields.Contains(Fields.NarrativeLine2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NarrativeLine2))) template.NarrativeLine2 = ParentEntity.NarrativeLine2;
                if (!ExcludedFields.Contains(Fields.NatureOfTransaction) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NatureOfTransaction))) template.NatureOfTransaction = ParentEntity.NatureOfTransaction;
                if (!ExcludedFields.Contains(Fields.OrderDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrderDate))) template.OrderDate = ParentEntity.OrderDate;
                if (!ExcludedFields.Contains(Fields.OverallDiscount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverallDiscount))) template.OverallDiscount = ParentEntity.OverallDiscount;
                if (!ExcludedFields.Contains(Fields.OverallDiscountValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverallDiscountValue))) template.OverallDiscountValue = ParentEntity.OverallDiscountValue;
                if (!ExcludedFields.Contains(Fields.PostAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostAccountCode))) template.PostAccountCode = ParentEntity.PostAccountCode;
                if (!ExcludedFields.Contains(Fields.PostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostCode))) template.PostCode = ParentEntity.PostCode;
                if (!ExcludedFields.Contains(Fields.Priority) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Priority))) template.Priority = ParentEntity.Priority;
                if (!ExcludedFields.Contains(Fields.PrnStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrnStatus))) template.PrnStatus = ParentEntity.PrnStatus;
                if (!ExcludedFields.Contains(Fields.Proforma) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Proforma))) template.Proforma = ParentEntity.Proforma;
                if (!ExcludedFields.Contains(Fields.ProformaDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProformaDate))) template.ProformaDate = ParentEntity.ProformaDate;
                if (!ExcludedFields.Contains(Fields.Quotation) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Quotation))) template.Quotation = ParentEntity.Quotation;
                if (!ExcludedFields.Contains(Fields.QuotationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuotationDate))) template.QuotationDate = ParentEntity.QuotationDate;
                // RecordStatus is copied like any other field unless it is excluded. A plain copy
                // therefore carries a Deleted status (2) from the source onto the target.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.Region) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Region))) template.Region = ParentEntity.Region;
                if (!ExcludedFields.Contains(Fields.RevCreditNote) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RevCreditNote))) template.RevCreditNote = ParentEntity.RevCreditNote;
                if (!ExcludedFields.Contains(Fields.RevDeliveryNote) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RevDeliveryNote))) template.RevDeliveryNote = ParentEntity.RevDeliveryNote;
                if (!ExcludedFields.Contains(Fields.RevInvoice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RevInvoice))) template.RevInvoice = ParentEntity.RevInvoice;
                if (!ExcludedFields.Contains(Fields.RevOrder) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RevOrder))) template.RevOrder = ParentEntity.RevOrder;
                if (!ExcludedFields.Contains(Fields.RevProforma) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RevProforma))) template.RevProforma = ParentEntity.RevProforma;
                if (!ExcludedFields.Contains(Fields.RevQuotation) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RevQuotation))) template.RevQuotation = ParentEntity.RevQuotation;
                if (!ExcludedFields.Contains(Fields.Route) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Route))) template.Route = ParentEntity.Route;
                if (!ExcludedFields.Contains(Fields.S1DiscountDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.S1DiscountDays))) template.S1DiscountDays = ParentEntity.S1DiscountDays;
                if (!ExcludedFields.Contains(Fields.S2DiscountDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.S2DiscountDays))) template.S2DiscountDays = ParentEntity.S2DiscountDays;
                if (!ExcludedFields.Contains(Fields.SalesAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesAccountCode))) template.SalesAccountCode = ParentEntity.SalesAccountCode;
                if (!ExcludedFields.Contains(Fields.SalesOrder) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesOrder))) template.SalesOrder = ParentEntity.SalesOrder;
                if (!ExcludedFields.Contains(Fields.Sett1Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Sett1Discount))) template.Sett1Discount = ParentEntity.Sett1Discount;
                if (!ExcludedFields.Contains(Fields.Sett2Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Sett2Discount))) template.Sett2Discount = ParentEntity.Sett2Discount;
                if (!ExcludedFields.Contains(Fields.Settlement1DiscountAmount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Settlement1DiscountAmount))) template.Settlement1DiscountAmount = ParentEntity.Settlement1DiscountAmount;
                if (!ExcludedFields.Contains(Fields.Settlement2DiscountAmount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Settlement2DiscountAmount))) template.Settlement2DiscountAmount = ParentEntity.Settlement2DiscountAmount;
                if (!ExcludedFields.Contains(Fields.StartContractInvoice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StartContractInvoice))) template.StartContractInvoice = ParentEntity.StartContractInvoice;
                if (!ExcludedFields.Contains(Fields.Status) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Status))) template.Status = ParentEntity.Status;
                if (!ExcludedFields.Contains(Fields.Territory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Territory))) template.Territory = ParentEntity.Territory;
                // UniqueReference is copied by default too, so two records can end up with the
                // same value unless it is excluded.
                if (!ExcludedFields.Contains(Fields.UniqueReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UniqueReference))) template.UniqueReference = ParentEntity.UniqueReference;
                if (!ExcludedFields.Contains(Fields.Vat) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Vat))) template.Vat = ParentEntity.Vat;
                if (!ExcludedFields.Contains(Fields.WarehouseReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarehouseReference))) template.WarehouseReference = ParentEntity.WarehouseReference;
            }
            /// <summary>
            /// Builds a new header and overlays the selected fields onto it. When ParentEntity has
            /// a ParentContext, the target comes from GetNewEditionHeader(false, true). Otherwise a
            /// bare EditionHeader is created, with no context, no default values and no new record
            /// id. In that case, string fields left out of the copy stay null rather than "".
            /// </summary>
            public EditionHeader AsEditionHeader()
            {
                var result = ParentEntity.ParentContext != null
                            ? ((CompanyDatabase)ParentEntity.ParentContext)
                                .GetNewEditionHeader(false, true)
                            : new EditionHeader();
                // Into runs after the target is created, so copied values overwrite whatever the
                // target was given at creation. Fields outside the selection keep those creation
                // values.
                Into(result);
                return result;
            }
        }
        
        #endregion

        #region Static Helpers

        /// <summary>
        /// Similar to (FoxPro) DBF Version, returns the name of the table
        /// This returns the same value as the GetTableName() method overriden above
        /// The aim of these two, is to provide support to both ADO.NET and Core EF
        /// depending on which method is uses
        /// </summary>
        /// <returns>Name of table</returns>
        public static string GetDatabaseTableName() => "lihead";

        #endregion

    }
}
