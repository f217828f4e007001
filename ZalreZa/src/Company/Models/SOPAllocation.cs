using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using EntityFrameworkCore.Projectables;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
#pragma warning disable CS1573

namespace ZalreZa.OData.Company.Models
{
    ///<summary>
    /// This class defines the Opera entity SOPAllocation with the native name of ialloc, which is stored on an ODBC database of type 'Progress'.
    /// It can be used to query and save information related to this Opera entity or the relationships it has with other Opera entities using Entity Framework Core.
    /// You must always consider that ialloc is probably wrapped inside another name in Opera.
    ///
    /// The description of ialloc is: Sales Order Processing - Allocation History
    ///<para></para>
    ///<summary>
    [Table("ialloc")]
    [PrimaryKey(nameof(RecordId))]
    public class SOPAllocation : IUserStockItemMinimal
    {
            
        ///<summary>
        /// This property 'RecordId' is mapped to the database column 'id' with an Odbc column type of Integer, and it makes up part of the primary key for this table.
        /// Its description is: Database Record Identifier.
        ///</summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key()]
        public virtual int RecordId { get; set; }
            
        ///<summary>
        /// This property 'RecordCreationDate' is mapped to the database column 'datecreated' with an Odbc column type of Date.
        /// Its description is: DateTime when SOP Allocation Record Created.
        ///</summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
            
        ///<summary>
        /// This property 'RecordLastModifiedDate' is mapped to the database column 'datemodified' with an Odbc column type of Date.
        /// Its description is: DateTime of Last Modification to SOP Allocation Record.
        ///</summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
            
        ///<summary>
        /// This property 'RecordStatus' is mapped to the database column 'state' with an Odbc column type of SmallInt.
        /// Its description is: SOP Allocation Record Status.
        ///</summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
            
        ///<summary>
        /// This property 'DocumentNumber' is mapped to the database column 'it_doc' with an Odbc column type of Character.
        /// Its description is: Document Number.
        ///</summary>
        [Column("it_doc")]
        [Display(Name = "DocumentNumber")]
        public virtual string? DocumentNumber { get; set; }
            
        ///<summary>
        /// This property 'StockReference' is mapped to the database column 'it_stock' with an Odbc column type of Character.
        /// Its description is: Stock Reference.
        ///</summary>
        [Column("it_stock")]
        [Display(Name = "StockReference")]
        public virtual string? StockReference { get; set; }
            
        ///<summary>
        /// This property 'Description' is mapped to the database column 'it_desc' with an Odbc column type of Character.
        /// Its description is: Description.
        ///</summary>
        [Column("it_desc")]
        [Display(Name = "Description")]
        public virtual string? Description { get; set; }
            
        ///<summary>
        /// This property 'LineQuantity' is mapped to the database column 'it_quan' with an Odbc column type of Numeric.
        /// Its description is: Line Quantity.
        ///</summary>
        [Column("it_quan")]
        [Display(Name = "LineQuantity")]
        [Precision(12, 0)]
        public virtual decimal LineQuantity_INNER { get; set; }
            
        /// <summary>
        /// Read-only formatted text of LineQuantity_INNER, built from the linked stock item's
        /// profile. When no stock item or profile is loaded, the defaults are format "D", factor 1
        /// and 2 decimal places, so a missing StockItemMinimal still yields text rather than
        /// failing. Being projectable, the expression is rewritten into the query, and the
        /// null-conditional rewrite lets the ?. chain translate. Writes must go through the _INNER
        /// property.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string? LineQuantity => OperaServiceHelper.PgfnFormatQty(LineQuantity_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
            
        ///<summary>
        /// This property 'Date' is mapped to the database column 'it_date' with an Odbc column type of Date.
        /// Its description is: SOP Allocation Date.
        ///</summary>
        [Column("it_date")]
        [Display(Name = "Date")]
        public virtual DateTime? Date { get; set; }
            
        ///<summary>
        /// This property 'RecordNumber' is mapped to the database column 'it_recno' with an Odbc column type of Numeric.
        /// Its description is: Line Record Number.
        ///</summary>
        [Column("it_recno")]
        [Display(Name = "RecordNumber")]
        public virtual decimal? RecordNumber { get; set; }
            
        ///<summary>
        /// This property 'Priority' is mapped to the database column 'it_priorty' with an Odbc column type of Numeric.
        /// Its description is: Priority.
        ///</summary>
        [Column("it_priorty")]
        [Display(Name = "Priority")]
        public virtual decimal? Priority { get; set; }
            
        ///<summary>
        /// This property 'DueDate' is mapped to the database column 'it_due' with an Odbc column type of Date.
        /// Its description is: Due Date.
        ///</summary>
        [Column("it_due")]
        [Display(Name = "DueDate")]
        public virtual DateTime? DueDate { get; set; }
            
        ///<summary>
        /// This property 'QuantityAllocated' is mapped to the database column 'it_qtyallc' with an Odbc column type of Numeric.
        /// Its description is: Quantity Allocated.
        ///</summary>
        [Column("it_qtyallc")]
        [Display(Name = "QuantityAllocated")]
        [Precision(12, 0)]
        public virtual decimal QuantityAllocated_INNER { get; set; }
            
        /// <summary>
        /// Formatted allocated quantity, using the same profile rule and defaults as LineQuantity.
        /// The raw column has Precision(12, 0), so any fraction is held by the stored value and the
        /// profile's decimal places decide only how it is shown, not what is saved.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string? QuantityAllocated => OperaServiceHelper.PgfnFormatQty(QuantityAllocated_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
            
        ///<summary>
        /// This property 'DateAllocated' is mapped to the database column 'it_dteallc' with an Odbc column type of Date.
        /// Its description is: Date Allocated.
        ///</summary>
        [Column("it_dteallc")]
        [Display(Name = "DateAllocated")]
        public virtual DateTime? DateAllocated { get; set; }
            
        ///<summary>
        /// This property 'QuantityPicked' is mapped to the database column 'it_qtypick' with an Odbc column type of Numeric.
        /// Its description is: Quantity Picked.
        ///</summary>
        [Column("it_qtypick")]
        [Display(Name = "QuantityPicked")]
        [Precision(12, 0)]
        public virtual decimal QuantityPicked_INNER { get; set; }
            
        /// <summary>
        /// Formatted picked quantity, using the same profile rule and the defaults "D", 1 and 2
        /// when the stock item is not loaded. Comparisons and sums should use QuantityPicked_INNER,
        /// because this value is a string.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string? QuantityPicked => OperaServiceHelper.PgfnFormatQty(QuantityPicked_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
            
        ///<summary>
        /// This property 'DatePicked' is mapped to the database column 'it_dtepick' with an Odbc column type of Date.
        /// Its description is: Date Picked.
        ///</summary>
        [Column("it_dtepick")]
        [Display(Name = "DatePicked")]
        public virtual DateTime? DatePicked { get; set; }
            
        ///<summary>
        /// This property 'OriginalQuantity' is mapped to the database column 'it_qtyorig' with an Odbc column type of Numeric.
        /// Its description is: Original Quantity.
        ///</summary>
        [Column("it_qtyorig")]
        [Display(Name = "OriginalQuantity")]
        [Precision(12, 0)]
        public virtual decimal OriginalQuantity_INNER { get; set; }
            
        /// <summary>
        /// Formatted original quantity, using the same profile rule as the other quantities.
        /// Changing the default arguments here alone would make this column disagree with the other
        /// quantity columns on the same row.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string? OriginalQuantity => OperaServiceHelper.PgfnFormatQty(OriginalQuantity_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
            
        ///<summary>
        /// This property 'QuantityEditSaved' is mapped to the database column 'it_qtyedit' with an Odbc column type of Numeric.
        /// Its description is: Quantity Last Saved In Edit.
        ///</summary>
        [Column("it_qtyedit")]
        [Display(Name = "QuantityEditSaved")]
        [Precision(12, 0)]
        public virtual decimal QuantityEditSaved_INNER { get; set; }
            
        /// <summary>
        /// Formatted quantity from the last edit save, using the same profile rule and defaults as
        /// the other quantities on this entity.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string? QuantityEditSaved => OperaServiceHelper.PgfnFormatQty(QuantityEditSaved_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
            
        ///<summary>
        /// This property 'WorkField' is mapped to the database column 'it_gash' with an Odbc column type of Character.
        /// Its description is: INTERNAL USE ONLY.
        ///</summary>
        [Column("it_gash")]
        [Display(Name = "WorkField")]
        public virtual string? WorkField { get; set; }
            
        ///<summary>
        /// This property 'SalesAccountCode' is mapped to the database column 'it_account' with an Odbc column type of Character.
        /// Its description is: Sales Account Code.
        ///</summary>
        [Column("it_account")]
        [Display(Name = "SalesAccountCode")]
        public virtual string? SalesAccountCode { get; set; }
            
        ///<summary>
        /// This property 'SalesOrderNumber' is mapped to the database column 'it_sorder' with an Odbc column type of Character.
        /// Its description is: Sales Order Number.
        ///</summary>
        [Column("it_sorder")]
        [Display(Name = "SalesOrderNumber")]
        public virtual string? SalesOrderNumber { get; set; }
            
        ///<summary>
        /// This property 'OrderDate' is mapped to the database column 'it_orddate' with an Odbc column type of Date.
        /// Its description is: Order Date.
        ///</summary>
        [Column("it_orddate")]
        [Display(Name = "OrderDate")]
        public virtual DateTime? OrderDate { get; set; }
            
        ///<summary>
        /// This property 'WarehouseReference' is mapped to the database column 'it_cwcode' with an Odbc column type of Character.
        /// Its description is: Warehouse Reference Code.
        ///</summary>
        [Column("it_cwcode")]
        [Display(Name = "WarehouseReference")]
        public virtual string? WarehouseReference { get; set; }
            
        ///<summary>
        /// This property 'AllocationQuantity' is mapped to the database column 'it_allodis' with an Odbc column type of LongVarchar.
        /// Its description is: Allocation Qty Distribution.
        ///</summary>
        [Column("it_allodis")]
        [Display(Name = "AllocationQuantity")]
        public virtual string? AllocationQuantity { get; set; }
            
        ///<summary>
        /// This property 'AnalysisCode' is mapped to the database column 'it_anal' with an Odbc column type of Character.
        /// Its description is: Analysis Reference.
        ///</summary>
        [Column("it_anal")]
        [Display(Name = "AnalysisCode")]
        public virtual string? AnalysisCode { get; set; }
            
        ///<summary>
        /// This property 'CostPrice' is mapped to the database column 'it_cost' with an Odbc column type of Numeric.
        /// Its description is: Allocation Cost Price.
        ///</summary>
        [Column("it_cost")]
        [Display(Name = "CostPrice")]
        [Precision(12, 0)]
        public virtual decimal CostPrice_INNER { get; set; }
            
        /// <summary>
        /// Cost price run through PgfnFormatVal with the profile code, the profile's price decimal
        /// places and a fixed 2. Unlike the quantities, the result stays decimal, and without a
        /// loaded profile it falls back to an empty code and 1 decimal place, not 2. Because it is
        /// projectable, filters on it are translated into the query.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal CostPrice => OperaServiceHelper.PgfnFormatVal(CostPrice_INNER, StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "", StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1, 2);
            
        ///<summary>
        /// This property 'Route' is mapped to the database column 'it_route' with an Odbc column type of Character.
        /// Its description is: Route Reference.
        ///</summary>
        [Column("it_route")]
        [Display(Name = "Route")]
        public virtual string? Route { get; set; }
            
        ///<summary>
        /// This property 'BinLocation' is mapped to the database column 'it_bin' with an Odbc column type of Character.
        /// Its description is: Bin Location.
        ///</summary>
        [Column("it_bin")]
        [Display(Name = "BinLocation")]
        public virtual string? BinLocation { get; set; }
            
        ///<summary>
        /// This property 'QuantityMadeReceived' is mapped to the database column 'it_pqty' with an Odbc column type of Numeric.
        /// Its description is: Qty. Made/Received.
        ///</summary>
        [Column("it_pqty")]
        [Display(Name = "QuantityMadeReceived")]
        public virtual decimal? QuantityMadeReceived { get; set; }
            
        ///<summary>
        /// This property 'PurchaseOrder' is mapped to the database column 'it_porder' with an Odbc column type of Bit.
        /// Its description is: Purchase Only Record.
        ///</summary>
        [Column("it_porder")]
        [Display(Name = "PurchaseOrder")]
        public virtual bool? PurchaseOrder { get; set; }
            
        ///<summary>
        /// This property 'WorksOrder' is mapped to the database column 'it_worder' with an Odbc column type of Bit.
        /// Its description is: Works Order Allocation.
        ///</summary>
        [Column("it_worder")]
        [Display(Name = "WorksOrder")]
        public virtual bool? WorksOrder { get; set; }
            
        ///<summary>
        /// This property 'UniqueAllocationIdentifier' is mapped to the database column 'it_uqalloc' with an Odbc column type of Character.
        /// Its description is: Unique Allocation Identifier.
        ///</summary>
        [Column("it_uqalloc")]
        [Display(Name = "UniqueAllocationIdentifier")]
        public virtual string? UniqueAllocationIdentifier { get; set; }
            
        /// <summary>
        /// Navigation to the customer account matched by SalesAccountCode. It is null when not
        /// loaded despite the non-null type.
        /// </summary>
        public virtual SalesAccount SalesAccount { get; set; } = null!;
            
        /// <summary>
        /// Navigation to the sales code record. It is non-null only by annotation, so check that it
        /// is loaded before use.
        /// </summary>
        public virtual SalesCode SalesCode { get; set; } = null!;
            
        /// <summary>
        /// Navigation to the warehouse named by WarehouseReference. It is null until loaded or
        /// attached.
        /// </summary>
        public virtual StockWarehouse Warehouse { get; set; } = null!;
            
        /// <summary>
        /// Navigation to the sales order header for this allocation. It is declared non-null but is
        /// only set when loaded.
        /// </summary>
        public virtual SOPHeader SOPHeader { get; set; } = null!;
            
        /// <summary>
        /// Full stock item navigation. The formatted properties above never read it; they read
        /// StockItemMinimal instead, so loading only this one leaves the default format settings in
        /// effect.
        /// </summary>
        public virtual StockItem StockItem { get; set; } = null!;
           
        /// <summary>
        /// Key that IUserStockItemMinimal uses to find the stock item for this row. It is always
        /// the stock reference and is not stored as a separate column.
        /// </summary>
        [NotMapped()]
        public string? ConversionSource => StockReference;
           
        /// <summary>
        /// Writable alias of StockItemMinimal for the IUserStockItemMinimal interface. Setting
        /// either one sets the other, and the formatted quantities and cost price change with it.
        /// </summary>
        [NotMapped()]
        public StockItemMinimal? ConversionTarget { get => StockItemMinimal; set => StockItemMinimal = value; }
           
        /// <summary>
        /// Reduced stock item that supplies the profile settings for every formatted value on this
        /// entity. When it is null, each formatter uses its fallback values instead of failing.
        /// </summary>
        public virtual StockItemMinimal? StockItemMinimal { get; set; }
        
    }
}
