using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using Microsoft.EntityFrameworkCore;
using EntityFrameworkCore.Projectables;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// View. Purchase orders suppliers products master.
    /// </summary>
    [Table("dsprod")]
    [PrimaryKey(nameof(RecordId))]
    public class POPSupplierProduct : IUserStockItemMinimal
    {
        /// <summary>
        /// Unique system generated identifier
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual Int32 RecordId { get; set; }
        /// <summary>
        /// Record creation date
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>
        /// Date record was last modified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// Record status flag
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual Int16 RecordStatus { get; set; }
        /// <summary>
        /// Account code
        /// </summary>
        [Column("ds_account")]
        [Display(Name = "PurchaseAccountCode")]
        public virtual String PurchaseAccountCode { get; set; }
        /// <summary>
        /// Stock item reference
        /// </summary>
        [Column("ds_cnref")]
        [Display(Name = "StockReference")]
        public virtual String StockReference { get; set; }
        /// <summary>
        /// Supplier stock reference
        /// </summary>
        [Column("ds_supref")]
        [Display(Name = "SupplierStockReference")]
        public virtual String SupplierStockReference { get; set; }
        /// <summary>
        /// Description
        /// </summary>
        [Column("ds_supdesc")]
        [Display(Name = "Description")]
        public virtual String Description { get; set; }
        /// <summary>
        /// Decimal places
        /// </summary>
        [Column("ds_fcdec")]
        [Display(Name = "DecimalPlaces")]
        public virtual Decimal? DecimalPlaces { get; set; }
        /// <summary>
        /// Product currency code
        /// </summary>
        [Column("ds_curr")]
        [Display(Name = "CurrencyCode")]
        public virtual String CurrencyCode { get; set; }
        /// <summary>
        /// Supplier's cost price in supplier's currency code
        /// </summary>
        [Column("ds_cost")]
        [Display(Name = "CostPrice")]
        public virtual Decimal? CostPrice { get; set; }
        /// <summary>
        /// Apply line discount
        /// </summary>
        [Column("ds_line")]
        [Display(Name = "LineDiscount")]
        public virtual Boolean? LineDiscount { get; set; }
        /// <summary>
        /// Apply overall discount
        /// </summary>
        [Column("ds_over")]
        [Display(Name = "OverallDiscount")]
        public virtual Boolean? OverallDiscount { get; set; }
        /// <summary>
        /// Global discount rate
        /// </summary>
        [Column("ds_disc")]
        [Display(Name = "DiscountRate")]
        public virtual Decimal? DiscountRate { get; set; }
        /// <summary>
        /// Last supplier quoted quantity delivered
        /// </summary>
        [Column("ds_ldqty")]
        [Display(Name = "LastQuantityDel")]
        [Precision(12, 0)]
        public virtual Decimal LastQuantityDel_INNER { get; set; }
        /// <summary>
        /// Last supplier quoted quantity delivered in the foreign units
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string LastQuantityDel { get { return OperaServiceHelper.PgfnFormatQty(this.LastQuantityDel_INNER, this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2); } }
        /// <summary>
        /// Last unit cost for a delivery transaction 
        /// </summary>
        [Column("ds_ldcost")]
        [Display(Name = "LastUnitCost")]
        [Precision(12, 0)]
        public virtual Decimal LastUnitCost_INNER { get; set; }
        /// <summary>
        /// Last unit cost for a delivery transaction
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual Decimal LastUnitCost { get { return OperaServiceHelper.PgfnFormatVal(this.LastUnitCost_INNER, this.StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "", this.StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1, 2); } }
        /// <summary>
        /// Last delivery quote date
        /// </summary>
        [Column("ds_lddate")]
        [Display(Name = "LastDelDate")]
        public virtual DateTime? LastDelDate { get; set; }
        /// <summary>
        /// Last delivery quality
        /// </summary>
        [Column("ds_ldqual")]
        [Display(Name = "LastQuality")]
        public virtual String LastQuality { get; set; }
        /// <summary>
        /// Last quantity invoice quote quantity delivered
        /// </summary>
        [Column("ds_liqty")]
        [Display(Name = "LastQuantityInvoice")]
        [Precision(12, 0)]
        public virtual Decimal LastQuantityInvoice_INNER { get; set; }
        /// <summary>
        /// Last quantity invoice quote quantity delivered in the foreign units
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string LastQuantityInvoice { get { return OperaServiceHelper.PgfnFormatQty(this.LastQuantityInvoice_INNER, this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2); } }
        /// <summary>
        /// Last quantity invoice unit cost
        /// </summary>
        [Column("ds_licost")]
        [Display(Name = "LastInvoiceUnitCost")]
        [Precision(12, 0)]
        public virtual Decimal LastInvoiceUnitCost_INNER { get; set; }
        /// <summary>
        /// Last quantity invoice unit cost
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual Decimal LastInvoiceUnitCost { get { return OperaServiceHelper.PgfnFormatVal(this.LastInvoiceUnitCost_INNER, this.StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "", this.StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1, 2); } }
        /// <summary>
        /// Last invoice quoted date
        /// </summary>
        [Column("ds_lidate")]
        [Display(Name = "LastInvoiceDate")]
        public virtual DateTime? LastInvoiceDate { get; set; }
        /// <summary>
        /// Last invoice quoted quality
        /// </summary>
        [Column("ds_liqual")]
        [Display(Name = "LastInvoiceQuality")]
        public virtual String LastInvoiceQuality { get; set; }
        /// <summary>
        /// Economic quantity to order
        /// </summary>
        [Column("ds_ecqty")]
        [Display(Name = "EconomicQuantity")]
        [Precision(12, 0)]
        public virtual Decimal EconomicQuantity_INNER { get; set; }
        /// <summary>
        /// Economic quantity to order in the foreign units
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string EconomicQuantity { get => OperaServiceHelper.PgfnFormatQty(this.EconomicQuantity_INNER, this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2); }
        /// <summary>
        /// Average lead time (days)
        /// </summary>
        [Column("ds_lead")]
        [Display(Name = "LeadTimeDays1")]
        public virtual Decimal? LeadTimeDays1 { get; set; }
        /// <summary>
        /// Vendor rating
        /// </summary>
        [Column("ds_rating")]
        [Display(Name = "VendorRating")]
        public virtual String VendorRating { get; set; }
        /// <summary>
        /// Date created
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "DateCreated")]
        public virtual DateTime? DateCreated { get; set; }
        /// <summary>
        /// Time created
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "TimeCreated")]
        public virtual String TimeCreated { get; set; }
        /// <summary>
        /// Created by (userid)
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "UserCreated")]
        public virtual String UserCreated { get; set; }
        /// <summary>
        /// Date amended
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "DateAmended")]
        public virtual DateTime? DateAmended { get; set; }
        /// <summary>
        /// Time amended
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "TimeAmended")]
        public virtual String TimeAmended { get; set; }
        /// <summary>
        /// Amended by (user id)
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "UserAmended")]
        public virtual String UserAmended { get; set; }
        /// <summary>
        /// Memo
        /// </summary>
        [Column("sq_memo")]
        [Display(Name = "Comments")]
        public virtual String Comments { get; set; }
        /// <summary>
        /// Decimal places in foreign quantities
        /// </summary>
        [Column("ds_fundec")]
        [Display(Name = "ForeignUnitDecimal")]
        public virtual Decimal? ForeignUnitDecimal { get; set; }
        /// <summary>
        /// Stock profile code (may or may not be populated dependent on other settings)
        /// </summary>
        [Column("ds_fact")]
        [Display(Name = "StockProfileCode")]
        public virtual String StockProfileCode { get; set; }
        /// <summary>
        /// Instance of the table refered to by the column ds_account
        /// </summary>
        public virtual PurchaseAccount PurchaseAccount { get; set; }
        /// <summary>
        /// Instance of the table refered to by the column ds_cnref
        /// </summary>
        public virtual StockItem StockItem { get; set; }
        /// <summary>
        /// Instance of the table refered to by the column ds_curr
        /// </summary>
        public virtual SystemExchangeRate Currency { get; set; }
        /// <summary>
        /// Instance of the table refered to by the column ds_fact
        /// </summary>
        public virtual StockProfile StockProfile { get; set; }

        /// <summary>
        /// Interface reference to external fields
        /// </summary>
        [NotMapped]
        public string ConversionSource => this.StockReference;
        /// <summary>
        /// Interface reference to external fields
        /// </summary>
        [NotMapped]
        public StockItemMinimal ConversionTarget { get => this.StockItemMinimal; set => this.StockItemMinimal = value; }

        /// <summary>
        /// Stockitem model entity used in the interface project variable
        /// </summary>
        public virtual StockItemMinimal StockItemMinimal { get; set; }
    }
}
