namespace ZalreZa.OData.Company.Models
{
    using Microsoft.EntityFrameworkCore;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using ZalreZa.Helpers;
    using EntityFrameworkCore.Projectables;
    using ZalreZa.OData.Company.Context;

    /// <summary>
    /// One row per serial number of a stock item. The key is stock reference plus serial value, so
    /// the same serial may repeat across different stock items but not within one.
    /// </summary>
    [Table("cserno")]
    [PrimaryKey(nameof(StockReference), nameof(SerialNumberValue))]
    public class StockSerialNumber : IUserStockItemMinimal
    {
        [Column("id")][Display(Name = "RecordId")]public virtual int RecordId { get; set; }
        [Column("datecreated")][Display(Name = "RecordCreationDate")]public virtual System.DateTime RecordCreationDate { get; set; }
        [Column("datemodified")][Display(Name = "RecordLastModifiedDate")]public virtual System.DateTime RecordLastModifiedDate { get; set; }
        [Column("state")][Display(Name = "RecordStatus")]public virtual short RecordStatus { get; set; }

               /// <summary>
        /// Populated from Stock GRN's Stock Reference, or manually entered on a new record.
        /// </summary>
        [Column("ce_cnref")][Display(Name = "StockReference")][Key]public virtual string StockReference { get; set; }      /// <summary>
        /// The Serial Number.
        /// </summary>
        [Column("ce_cusref")][Display(Name = "SerialNumberValue")][Key]public virtual string SerialNumberValue { get; set; }
        /// <summary>
        /// Warehouse of the serial without a mapped navigation; join it by reference when it is
        /// needed.
        /// </summary>
        [Column("ce_cwref")][Display(Name = "WarehouseReference")]public virtual string WarehouseReference { get; set; }      /// <summary>
        /// This field is not used in Opera, and defaults to blank, although it is possible to enter serial numbers.
        /// </summary>
        [Column("ce_suppsn")][Display(Name = "SuppliersSerialNo")]public virtual string SuppliersSerialNo { get; set; }      /// <summary>
        /// Released to stock flag applicable to serialised items.
        /// </summary>
        [Column("ce_relsed")][Display(Name = "ReleasedToStock")]public virtual bool? ReleasedToStock { get; set; }      /// <summary>
        /// Issued flag, user cannot use feature is a serial number is marked issued.
        /// </summary>
        [Column("ce_issued")][Display(Name = "IssuedIndicator")]public virtual bool? IssuedIndicator { get; set; }      /// <summary>
        /// Users Location/warehouse Bin for Serial.
        /// </summary>
        [Column("ce_loc")][Display(Name = "LocationBinNumber")]public virtual string LocationBinNumber { get; set; }      /// <summary>
        /// Indicates other Opera System hold this serial Eg: Pickup has this serial number assigned to POD item.
        /// </summary>
        [Column("ce_status")][Display(Name = "UsedByApplications")]public virtual bool? UsedByApplications { get; set; }      /// <summary>
        /// Indicates serial number has been removed from stock by return to vendor.
        /// </summary>
        [Column("ce_return")][Display(Name = "HasBeenRToVD")]public virtual bool? HasBeenRToVD { get; set; }
        /// <summary>
        /// The GRN and RTV references plus line numbers link a serial to the receipt line it came
        /// in on and the return line that removed it.
        /// </summary>
        [Column("ce_chref")][Display(Name = "GrnReference")]public virtual string GrnReference { get; set; }
        [Column("ce_cgline")][Display(Name = "DeliveryLineNumber")]public virtual decimal? DeliveryLineNumber { get; set; }
        [Column("ce_crref")][Display(Name = "RtvReference")]public virtual string RtvReference { get; set; }
        [Column("ce_crline")][Display(Name = "RtvLineNumber")]public virtual decimal? RtvLineNumber { get; set; }      /// <summary>
        /// Indicates serial number is being scapped.
        /// </summary>
        [Column("ce_discard")][Display(Name = "Discard")]public virtual bool? Discard { get; set; }      /// <summary>
        /// The cost price for the line, normally populated from the GRN Line referenced.
        /// </summary>
        [Column("ce_cost")][Display(Name = "CostPrice")][Precision(12, 0)]public virtual decimal CostPrice_INNER { get; set; }            [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]public virtual decimal CostPrice
        {
            // Formats the stored cost with the profile's price decimal places. If StockItemMinimal
            // or its profile is not loaded, it uses an empty profile code and 1 decimal place
            // instead. This property is read-only; write CostPrice_INNER.
            get

            => OperaServiceHelper.PgfnFormatVal(
this.CostPrice_INNER,
this.StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "",
this.StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1m,
2);
        }
            /// <summary>
        /// Date item was last adhoc counted.
        /// </summary>
        [Column("ce_takedte")][Display(Name = "LastCountedDate")]public virtual System.DateTime? LastCountedDate { get; set; }      /// <summary>
        /// No longer used.
        /// </summary>
        [Column("ce_lc")][Display(Name = "LandedCost")]public virtual decimal? LandedCost { get; set; }

        /// <summary>
        /// Navigations can be null unless included in the query.
        /// </summary>
        public virtual StockItem StockItem { get; set; }
        public virtual StockGRNLine StockGRNLine { get; set; }
        public virtual StockTraceableItem StockTraceableItem { get; set; }

        /// <summary>
        /// Not mapped to a column, so it is never read from or saved to the table.
        /// </summary>
        [Column("_Calculation_joinfield_cserno_StockTraceableItem_5c842ee4c9374d7ba126a6208efd40db")][Display(Name = "_Calculation_joinfield_cserno_StockTraceableItem_5c842ee4c9374d7ba126a6208efd40db")][NotMapped]public virtual string _Calculation_joinfield_cserno_StockTraceableItem_5c842ee4c9374d7ba126a6208efd40db { get; set; }
        public virtual ICollection<StockTrackingOfItem> StockTrackingOfItems { get; set; }

        /// <summary>
        /// Likewise unmapped; it stays null unless code sets it.
        /// </summary>
        [Column("_Calculation_joinfield_cserno_StockTrackingOfItems_162d01f0f1ad4257ad72fb7d385d0dd5")][Display(Name = "_Calculation_joinfield_cserno_StockTrackingOfItems_162d01f0f1ad4257ad72fb7d385d0dd5")][NotMapped]public virtual string _Calculation_joinfield_cserno_StockTrackingOfItems_162d01f0f1ad4257ad72fb7d385d0dd5 { get; set; }

        /// <summary>
        /// The stock reference drives the StockItemMinimal lookup for IUserStockItemMinimal.
        /// </summary>
        [NotMapped] public string ConversionSource => StockReference;

        /// <summary>
        /// Aliases StockItemMinimal, so assigning it replaces the profile used by CostPrice.
        /// </summary>
        [NotMapped]
        public StockItemMinimal ConversionTarget
        {
            get => StockItemMinimal;
            set => StockItemMinimal = value;
        }

        /// <summary>
        /// Supplies the stock profile settings read by CostPrice.
        /// </summary>
        public virtual StockItemMinimal StockItemMinimal { get; set; }
    }
}
