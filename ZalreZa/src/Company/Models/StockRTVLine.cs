namespace ZalreZa.OData.Company.Models
{
    using ZalreZa.Helpers;
    using ZalreZa.OData.Company.Context;
    using EntityFrameworkCore.Projectables;
    using Microsoft.EntityFrameworkCore;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Maps one line of a return-to-vendor document; the key is the RTV reference plus its line
    /// number, so line numbers must be unique within one RTV.
    /// </summary>
    [Table("crline")]
    [PrimaryKey(nameof(RtvReference), nameof(LineNumber))]
    public class StockRTVLine : IUserStockItemMinimal
    {
        [Column("id")][Display(Name = "RecordId")]public virtual int RecordId { get; set; }
        [Column("datecreated")][Display(Name = "RecordCreationDate")]public virtual System.DateTime RecordCreationDate { get; set; }
        [Column("datemodified")][Display(Name = "RecordLastModifiedDate")]public virtual System.DateTime RecordLastModifiedDate { get; set; }
        [Column("state")][Display(Name = "RecordStatus")]public virtual short RecordStatus { get; set; }

               /// <summary>
        /// The default or RTV Number assigned, Alpha-numeric reference.
        /// </summary>
        [Column("ri_rhref")][Display(Name = "RtvReference")][Key]public virtual string RtvReference { get; set; }      /// <summary>
        /// Handled internally, line number for display ordering and entry besides ri_rhref, alpha numeric reference.
        /// </summary>
        [Column("ri_line")][Display(Name = "LineNumber")][Key]public virtual decimal? LineNumber { get; set; }      /// <summary>
        /// Optional, From Stock Receipt Number.
        /// </summary>
        [Column("ri_cgref")][Display(Name = "GrnReference")]public virtual string GrnReference { get; set; }      /// <summary>
        /// Optional, From Stock Receipt Line Number.
        /// </summary>
        [Column("ri_cgline")][Display(Name = "GrnLineNumber")]public virtual decimal? GrnLineNumber { get; set; }      /// <summary>
        /// Optional, Supplier's Return Note Number.
        /// </summary>
        [Column("ri_rnote")][Display(Name = "ReturnNoteReference")]public virtual string ReturnNoteReference { get; set; }      /// <summary>
        /// Optional, Purchase account this item was taken from, mandatory if not using a GRN.
        /// </summary>
        [Column("ri_account")][Display(Name = "PurchaseAccountCode")]public virtual string PurchaseAccountCode { get; set; }      /// <summary>
        /// Supplier's Stock reference copied from stock GRN's.
        /// </summary>
        [Column("ri_supref")][Display(Name = "SupplierStockReference")]public virtual string SupplierStockReference { get; set; }      /// <summary>
        /// Supplier's description of the stock line received.
        /// </summary>
        [Column("ri_desc")][Display(Name = "SuppsDescription")]public virtual string SuppsDescription { get; set; }      /// <summary>
        /// Mandatory Stock Reference from Stock GRN or entered manually.
        /// </summary>
        [Column("ri_cnref")][Display(Name = "StockReference")]public virtual string StockReference { get; set; }      /// <summary>
        /// Number of Batches or Weight Received or available.
        /// </summary>
        [Column("ri_weight")][Display(Name = "WeightReceived")]public virtual decimal? WeightReceived { get; set; }      /// <summary>
        /// Optional, Quantity Condition Reference.
        /// </summary>
        [Column("ri_condit")][Display(Name = "ReceiptCondition")]public virtual string ReceiptCondition { get; set; }      /// <summary>
        /// The Qty in stock Units or KGs always defaults to the Qty on the GRN.
        /// </summary>
        [Column("ri_qtyret")][Display(Name = "QuantityRtvd")][Precision(12, 0)]public virtual decimal QuantityRtvd_INNER { get; set; }            [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]public virtual string QuantityRtvd
        {
            // Renders the raw quantity as text using the linked stock profile. When the stock item
            // or profile is not loaded, it falls back to "D", a factor of 1 and 2 decimal places.
            // The displayed text can therefore change depending on whether StockItemMinimal was
            // included in the query.
            get

            => OperaServiceHelper.PgfnFormatQty(
this.QuantityRtvd_INNER,
this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D",
this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1m,
this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2m);
        }
            /// <summary>
        /// Warehouse returned from reference.
        /// </summary>
        [Column("ri_retware")][Display(Name = "WarehouseReturnedFromReference")]public virtual string WarehouseReturnedFromReference { get; set; }      /// <summary>
        /// Last date the line was RTV'd.
        /// </summary>
        [Column("ri_retdate")][Display(Name = "LastReturnedDate")]public virtual System.DateTime? LastReturnedDate { get; set; }      /// <summary>
        /// Copied from Stock GRN's line received at this value excluding all foreign currency factoring.
        /// </summary>
        [Column("ri_cost")][Display(Name = "UnitCost")][Precision(12, 0)]public virtual decimal UnitCost_INNER { get; set; }            [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]public virtual decimal UnitCost
        {
            // Formats the raw cost with the profile's price decimal places. Without a loaded
            // profile it passes an empty profile code and 1 place. Write to UnitCost_INNER, since
            // this property has no setter.
            get

            => OperaServiceHelper.PgfnFormatVal(
this.UnitCost_INNER,
this.StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "",
this.StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1m,
2);
        }
            /// <summary>
        /// Normally Quantity Received * Cost Price.
        /// </summary>
        [Column("ri_value")][Display(Name = "ValueOfDelivery")][Precision(12, 0)]public virtual decimal ValueOfDelivery_INNER { get; set; }            [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]public virtual decimal ValueOfDelivery
        {
            // Formatted like UnitCost from the same profile settings. The stored
            // ValueOfDelivery_INNER is kept as its own column and is not recomputed here from
            // quantity and cost.
            get

            => OperaServiceHelper.PgfnFormatVal(
this.ValueOfDelivery_INNER,
this.StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "",
this.StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1m,
2);
        }
            /// <summary>
        /// The status of the RTV transaction.
        /// </summary>
        [Column("ri_status")][Display(Name = "Status")]public virtual string Status { get; set; }
        /// <summary>
        /// Holds batch or serial numbers as one string for the line; the per-item detail is in
        /// StockTrackingOfItems.
        /// </summary>
        [Column("ri_btchser")][Display(Name = "BatchSerialNos")]public virtual string BatchSerialNos { get; set; }
        /// <summary>
        /// The sq_ audit columns keep the date and time in separate fields, so the time is a string
        /// and not part of the DateTime.
        /// </summary>
        [Column("sq_crdate")][Display(Name = "DateCreated")]public virtual System.DateTime? DateCreated { get; set; }
        [Column("sq_crtime")][Display(Name = "TimeCreated")]public virtual string TimeCreated { get; set; }
        [Column("sq_cruser")][Display(Name = "UserCreated")]public virtual string UserCreated { get; set; }
        [Column("sq_amdate")][Display(Name = "DateLastAmendment")]public virtual System.DateTime? DateLastAmendment { get; set; }
        [Column("sq_amtime")][Display(Name = "TimeLastAmendment")]public virtual string TimeLastAmendment { get; set; }
        [Column("sq_amuser")][Display(Name = "UserLastAmended")]public virtual string UserLastAmended { get; set; }
        [Column("sq_memo")][Display(Name = "Comments")]public virtual string Comments { get; set; }

        /// <summary>
        /// Navigations are virtual so Entity Framework can lazy-load or proxy them. Each can be
        /// null when it is not included in a query.
        /// </summary>
        public virtual PurchaseAccount PurchaseAccount { get; set; }
        public virtual StockItem StockItem { get; set; }
        public virtual StockWarehouse WarehouseReturnedFrom { get; set; }
        public virtual StockRTVHeader Rtv { get; set; }
        public virtual StockGRNLine StockGRNLine { get; set; }
        public virtual ICollection<StockTrackingOfItem> StockTrackingOfItems { get; set; }

        /// <summary>
        /// Exposes the stock reference as the key that IUserStockItemMinimal uses to find the
        /// matching StockItemMinimal.
        /// </summary>
        [NotMapped] public string ConversionSource => StockReference;

        /// <summary>
        /// Reads and writes the same StockItemMinimal navigation, so setting it changes the profile
        /// used by the formatted properties above.
        /// </summary>
        [NotMapped]
        public StockItemMinimal ConversionTarget
        {
            get => StockItemMinimal;
            set => StockItemMinimal = value;
        }

        /// <summary>
        /// Source of the stock profile settings behind QuantityRtvd, UnitCost and ValueOfDelivery;
        /// leave it unloaded and their fallback values apply.
        /// </summary>
        public virtual StockItemMinimal StockItemMinimal { get; set; }
    }
}
