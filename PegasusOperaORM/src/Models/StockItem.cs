using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.Data.Entity.Infrastructure;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// StockItem : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass).
    /// </summary>
    [Table("cname")]
    [System.Diagnostics.DebuggerDisplay("StockItem [StockReference={StockReference}, Description={Description}]")]
    public class StockItem : CoreModelClass
    {
        /// <summary>
        /// Returns the name of the model that is mapped to the database table.
        /// </summary>
        public override string GetTableName()
        {
            // Must match the [Table] attribute on the class and GetDatabaseTableName.
            return "cname";
        }

        /// <summary>
        /// Returns the name of the model that is mapped to the database table.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Static form of GetTableName, for use without an instance; both must stay equal to
            // the [Table] name.
            return "cname";
        }

        #region StockItem Constructors

        /// <summary>
        /// Instantiates a new instance of the StockItem class. This constructor is automatically called when an object is created using the 'new' keyword.
        /// </summary>
        public StockItem() : base()
        {
        }

        /// <summary>
        /// Instantiates a new instance of the StockItem class by setting all the default values for specified properties as stated in the database.
        /// </summary>
        /// <param name="parentContext">The database context that this model will be a part of.</param>
        /// <param name="setDefaultValues">Specifies if all the default values should be set upon initialisation.? </param>
        /// <param name="setRecordNewId">Specifies if the record's ID (the identifying column in the database table this model is mapped to) should be assigned a randomly generated ID (GUID)?</param>
        public StockItem(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
            // The context is stored before defaults and ID are set, so both steps can rely on it.
            // AsStockItem also uses it later to create copies through the database.
            ParentContext = parentContext;
	        // Defaults go in before the ID, so SetDefaultValues can never overwrite a newly
	        // assigned RecordId.
	        if (setDefaultValues) SetDefaultValues();
	        if (setRecordNewId) SetNewRecordId();
        }

        #endregion

        /// <summary>
        /// Strings start as "" rather than null, because the gateway-flag helpers call Trim on
        /// GatewayFlag. New items can be used for both sales and purchase orders. RecordStatus 1
        /// reads as Active. Both audit dates are set to the same Now() reading call pattern at
        /// construction time. Decimals, booleans and dates not listed here keep their CLR defaults
        /// (0, false, null).
        /// </summary>
        public void SetDefaultValues()
        {
            StockReference = "";
	        SearchReference1 = "";
	        SearchReference2 = "";
	        Description = "";
	        AnalysisCode = "";
	        CategoryKey = "";
	        StockProfileCode = "";
	        DiscountMatrixCode = "";
	        AltCode1 = "";
	        AltCode2 = "";
	        AltCode3 = "";
	        ExtensionDescription = "";
	        StockModelCode = "";
	        StockProductCode = "";
	        SupersededBy = "";
	        CommodityCode = "";
	        OriginCountryCode = "";
	        Memo = "";
	        PurchaseCode = "";
	        NextBatchNumber = "";
	        NextSerialNumber = "";
	        BarCode = "";
	        Key1Field = "";
	        Key2Field = "";
	        Key3Field = "";
	        Key4Field = "";
	        DefaultWH = "";
	        DrawingReference = "";
	        DrawingRevision = "";
	        GatewayFlag = "";
	        UpdateTime = "";
	        Picture = "";
	        Thumbnail = "";
	        GatewayCategoryCode = "";
	        // These two are the only booleans defaulted to true; every other flag stays false.
	        AllowSalesOrder = true;
	        AllowPurchaseOrder = true;
	        UnitLandedCost = 0.00m;
	        LastUnitLandedCost = 0.00m;
	        UnitGrossWeight = 0.00m;
	        ExtraField1 = "";
	        ExtraField2 = "";
	        // Creation and modification dates are both stamped here, when the object is built, not
	        // when it is saved.
	        RecordCreationDate = Now();
	        RecordLastModifiedDate = Now();
	        // 1 is the value RecordStatusType reads as Active.
	        RecordStatus = 1;
        }

        /// <summary>
        /// Runs before the context saves this item. It pushes StockReference down to the three
        /// child collections handled below and changes nothing on the item itself.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {

	   // Only loaded collections are touched, so saving never triggers a lazy load of the
	   // children. Children that were not loaded keep whatever StockReference they had, so a
	   // changed StockReference reaches only loaded warehouse rows.
	   if (context.Entry(this).Collection(p => p.StockPerWarehouses).IsLoaded && StockPerWarehouses != null)
        		foreach (var entity in StockPerWarehouses)
        		{
				// Each child takes the parent's current StockReference. This keeps the link intact
				// when the reference was edited or first set after the children were added.
				entity.StockReference = StockReference;
				
			}

	   // Same rule as the warehouse rows: unloaded or null serial collections are skipped.
	   if (context.Entry(this).Collection(p => p.StockSerialNumbers).IsLoaded && StockSerialNumbers != null)
        		foreach (var entity in StockSerialNumbers)
        		{
				entity.StockReference = StockReference;
				
			}

	   // Same rule for batch numbers. The other child collections declared on this class are not
	   // updated here.
	   if (context.Entry(this).Collection(p => p.StockBatchNumbers).IsLoaded && StockBatchNumbers != null)
        		foreach (var entity in StockBatchNumbers)
        		{
				entity.StockReference = StockReference;
				
			}

	}

        public void SetNewRecordId()
        {
            // Each call replaces RecordId with a fresh value, so calling it on an existing record
            // gives it a new identity.
            RecordId = NewId();
        }



        #region Copy Record
        /// <summary>
        /// Starts a fluent copy. Chain WithFields or ExceptFields, then finish with Into or
        /// AsStockItem. With neither filter, every field listed in Fields is copied, StockReference
        /// included.
        /// </summary>
        public StockItemCopyRecordRequest CopyRecord()
        {
            return new StockItemCopyRecordRequest(this);
        }

        /// <summary>
        /// Holds the source item and the include and exclude filters for one copy. Only the scalar
        /// columns named in Fields are copied; RecordId, the audit dates and the navigation
        /// collections are never copied.
        /// </summary>
        public class StockItemCopyRecordRequest
        {
            private StockItem ParentEntity { get; set; }

            private StockItem TemplateSalesAccount { get; set; }

            private List<StockItem.Fields> IncludedFields { get; set; } = new List<StockItem.Fields>();
            private List<StockItem.Fields> ExcludedFields { get; set; } = new List<StockItem.Fields>();

            public StockItemCopyRecordRequest(StockItem entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list instead of adding to it. The list ends up as
            /// fields followed by field. Example: WithFields(A, B, C) gives [B, C, A]. A non-empty
            /// list limits the copy to those fields.
            /// </summary>
            public StockItemCopyRecordRequest WithFields(StockItem.Fields field, params StockItem.Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Replaces any earlier exclude list. Exclusion is checked first in Into, so a field
            /// that is both included and excluded is not copied.
            /// </summary>
            public StockItemCopyRecordRequest ExceptFields(StockItem.Fields field, params StockItem.Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Each field is copied when it is not excluded and the include list is empty or names
            /// it. Values are assigned, not merged: nulls and empty strings overwrite the target.
            /// Reference-type values such as strings are shared, not cloned.
            /// </summary>
            public void Into(StockItem template)
            {
                if (!ExcludedFields.Contains(StockItem.Fields.AllowPurchaseOrder) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.AllowPurchaseOrder)))
                    template.AllowPurchaseOrder = ParentEntity.AllowPurchaseOrder;

                if (!ExcludedFields.Contains(StockItem.Fields.AllowSalesOrder) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.AllowSalesOrder)))
                    template.AllowSalesOrder = ParentEntity.AllowSalesOrder;

                if (!ExcludedFields.Contains(StockItem.Fields.AltCode1) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.AltCode1)))
                    template.AltCode1 = ParentEntity.AltCode1;

                if (!ExcludedFields.Contains(StockItem.Fields.AltCode2) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.AltCode2)))
                    template.AltCode2 = ParentEntity.AltCode2;

                if (!ExcludedFields.Contains(StockItem.Fields.AltCode3) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.AltCode3)))
                    template.AltCode3 = ParentEntity.AltCode3;

                if (!ExcludedFields.Contains(StockItem.Fields.AnalCodeOverride) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.AnalCodeOverride)))
                    template.AnalCodeOverride = ParentEntity.AnalCodeOverride;

                if (!ExcludedFields.Contains(StockItem.Fields.AnalysisCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.AnalysisCode)))
                    template.AnalysisCode = ParentEntity.AnalysisCode;

                if (!ExcludedFields.Contains(StockItem.Fields.ApplyLandedCosts) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.ApplyLandedCosts)))
                    template.ApplyLandedCosts = ParentEntity.ApplyLandedCosts;

                if (!ExcludedFields.Contains(StockItem.Fields.AssemblyItem) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.AssemblyItem)))
                    template.AssemblyItem = ParentEntity.AssemblyItem;

                if (!ExcludedFields.Contains(StockItem.Fields.BarCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.BarCode)))
                    template.BarCode = ParentEntity.BarCode;

                if (!ExcludedFields.Contains(StockItem.Fields.BomEditLastUpdate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.BomEditLastUpdate)))
                    template.BomEditLastUpdate = ParentEntity.BomEditLastUpdate;

                if (!ExcludedFields.Contains(StockItem.Fields.CategoryKey) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.CategoryKey)))
                    template.CategoryKey = ParentEntity.CategoryKey;

                if (!ExcludedFields.Contains(StockItem.Fields.CommodityCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.CommodityCode)))
                    template.CommodityCode = ParentEntity.CommodityCode;

                if (!ExcludedFields.Contains(StockItem.Fields.ComponentWip) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.ComponentWip)))
                    template.ComponentWip = ParentEntity.ComponentWip;

                if (!ExcludedFields.Contains(StockItem.Fields.CostPrice) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.CostPrice)))
                    template.CostPrice = ParentEntity.CostPrice;

                if (!ExcludedFields.Contains(StockItem.Fields.DefaultPackSize) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.DefaultPackSize)))
                    template.DefaultPackSize = ParentEntity.DefaultPackSize;

                if (!ExcludedFields.Contains(StockItem.Fields.DefaultWH) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.DefaultWH)))
                    template.DefaultWH = ParentEntity.DefaultWH;

                if (!ExcludedFields.Contains(StockItem.Fields.Description) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.Description)))
                    template.Description = ParentEntity.Description;

                if (!ExcludedFields.Contains(StockItem.Fields.DiscountMatrixCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.DiscountMatrixCode)))
                    template.DiscountMatrixCode = ParentEntity.DiscountMatrixCode;

                if (!ExcludedFields.Contains(StockItem.Fields.Dormant) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.Dormant)))
                    template.Dormant = ParentEntity.Dormant;

                if (!ExcludedFields.Contains(StockItem.Fields.DrawingReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.DrawingReference)))
                    template.DrawingReference = ParentEntity.DrawingReference;

                if (!ExcludedFields.Contains(StockItem.Fields.DrawingRevision) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.DrawingRevision)))
                    template.DrawingRevision = ParentEntity.DrawingRevision;

                if (!ExcludedFields.Contains(StockItem.Fields.ExtensionDescription) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.ExtensionDescription)))
                    template.ExtensionDescription = ParentEntity.ExtensionDescription;

                if (!ExcludedFields.Contains(StockItem.Fields.ExtraField1) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.ExtraField1)))
                    template.ExtraField1 = ParentEntity.ExtraField1;

                if (!ExcludedFields.Contains(StockItem.Fields.ExtraField2) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.ExtraField2)))
                    template.ExtraField2 = ParentEntity.ExtraField2;

                if (!ExcludedFields.Contains(StockItem.Fields.FreeStockQuantity) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.FreeStockQuantity)))
                    template.FreeStockQuantity = ParentEntity.FreeStockQuantity;

                if (!ExcludedFields.Contains(StockItem.Fields.GatewayCategoryCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.GatewayCategoryCode)))
                    template.GatewayCategoryCode = ParentEntity.GatewayCategoryCode;

                if (!ExcludedFields.Contains(StockItem.Fields.GatewayFlag) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.GatewayFlag)))
                    template.GatewayFlag = ParentEntity.GatewayFlag;

                if (!ExcludedFields.Contains(StockItem.Fields.Key1Field) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.Key1Field)))
                    template.Key1Field = ParentEntity.Key1Field;

                if (!ExcludedFields.Contains(StockItem.Fields.Key2Field) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.Key2Field)))
                    template.Key2Field = ParentEntity.Key2Field;

                if (!ExcludedFields.Contains(StockItem.Fields.Key3Field) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.Key3Field)))
                    template.Key3Field = ParentEntity.Key3Field;

                if (!ExcludedFields.Contains(StockItem.Fields.Key4Field) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.Key4Field)))
                    template.Key4Field = ParentEntity.Key4Field;

                if (!ExcludedFields.Contains(StockItem.Fields.Kitting) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.Kitting)))
                    template.Kitting = ParentEntity.Kitting;

                if (!ExcludedFields.Contains(StockItem.Fields.LabourCost) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.LabourCost)))
                    template.LabourCost = ParentEntity.LabourCost;

                if (!ExcludedFields.Contains(StockItem.Fields.LastCostPrice) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.LastCostPrice)))
                    template.LastCostPrice = ParentEntity.LastCostPrice;

                if (!ExcludedFields.Contains(StockItem.Fields.LastIssued) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.LastIssued)))
                    template.LastIssued = ParentEntity.LastIssued;

                if (!ExcludedFields.Contains(StockItem.Fields.LastReceipt) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.LastReceipt)))
                    template.LastReceipt = ParentEntity.LastReceipt;

                if (!ExcludedFields.Contains(StockItem.Fields.LastUnitLandedCost) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.LastUnitLandedCost)))
                    template.LastUnitLandedCost = ParentEntity.LastUnitLandedCost;

                if (!ExcludedFields.Contains(StockItem.Fields.LineDiscount) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.LineDiscount)))
                    template.LineDiscount = ParentEntity.LineDiscount;

                if (!ExcludedFields.Contains(StockItem.Fields.LineDiscountForSp) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.LineDiscountForSp)))
                    template.LineDiscountForSp = ParentEntity.LineDiscountForSp;

                if (!ExcludedFields.Contains(StockItem.Fields.ManufacturingTime) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.ManufacturingTime)))
                    template.ManufacturingTime = ParentEntity.ManufacturingTime;

                if (!ExcludedFields.Contains(StockItem.Fields.MaterialCost) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.MaterialCost)))
                    template.MaterialCost = ParentEntity.MaterialCost;

                if (!ExcludedFields.Contains(StockItem.Fields.Memo) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.Memo)))
                    template.Memo = ParentEntity.Memo;

                if (!ExcludedFields.Contains(StockItem.Fields.Minimum) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.Minimum)))
                    template.Minimum = ParentEntity.Minimum;

                if (!ExcludedFields.Contains(StockItem.Fields.Model) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.Model)))
                    template.Model = ParentEntity.Model;

                if (!ExcludedFields.Contains(StockItem.Fields.NetMassQuantity) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.NetMassQuantity)))
                    template.NetMassQuantity = ParentEntity.NetMassQuantity;

                if (!ExcludedFields.Contains(StockItem.Fields.NextBatchNumber) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.NextBatchNumber)))
                    template.NextBatchNumber = ParentEntity.NextBatchNumber;

                if (!ExcludedFields.Contains(StockItem.Fields.NextPrice) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.NextPrice)))
                    template.NextPrice = ParentEntity.NextPrice;

                if (!ExcludedFields.Contains(StockItem.Fields.NextPriceStart) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.NextPriceStart)))
                    template.NextPriceStart = ParentEntity.NextPriceStart;

                if (!ExcludedFields.Contains(StockItem.Fields.NextSerialNumber) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.NextSerialNumber)))
                    template.NextSerialNumber = ParentEntity.NextSerialNumber;

                if (!ExcludedFields.Contains(StockItem.Fields.OriginCountryCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.OriginCountryCode)))
                    template.OriginCountryCode = ParentEntity.OriginCountryCode;

                if (!ExcludedFields.Contains(StockItem.Fields.OverallDiscount) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.OverallDiscount)))
                    template.OverallDiscount = ParentEntity.OverallDiscount;

                if (!ExcludedFields.Contains(StockItem.Fields.OverDiscountForSp) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.OverDiscountForSp)))
                    template.OverDiscountForSp = ParentEntity.OverDiscountForSp;

                if (!ExcludedFields.Contains(StockItem.Fields.OverrideLastDiscountSp) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.OverrideLastDiscountSp)))
                    template.OverrideLastDiscountSp = ParentEntity.OverrideLastDiscountSp;

                if (!ExcludedFields.Contains(StockItem.Fields.PanalCodeOverride) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.PanalCodeOverride)))
                    template.PanalCodeOverride = ParentEntity.PanalCodeOverride;

                if (!ExcludedFields.Contains(StockItem.Fields.Phantom) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.Phantom)))
                    template.Phantom = ParentEntity.Phantom;

                if (!ExcludedFields.Contains(StockItem.Fields.Picture) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.Picture)))
                    template.Picture = ParentEntity.Picture;

                if (!ExcludedFields.Contains(StockItem.Fields.PurchaseCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.PurchaseCode)))
                    template.PurchaseCode = ParentEntity.PurchaseCode;

                // Stock quantities, allocations and on-order figures are copied as they stand,
                // like every other numeric field.
                if (!ExcludedFields.Contains(StockItem.Fields.QuantityAllocated) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.QuantityAllocated)))
                    template.QuantityAllocated = ParentEntity.QuantityAllocated;

                if (!ExcludedFields.Contains(StockItem.Fields.QuantityInStock) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.QuantityInStock)))
                    template.QuantityInStock = ParentEntity.QuantityInStock;

                if (!ExcludedFields.Contains(StockItem.Fields.QuantityOnOrder) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.QuantityOnOrder)))
                    template.QuantityOnOrder = ParentEntity.QuantityOnOrder;

                // RecordStatus is copied as the raw short, so a Deleted source gives a Deleted
                // copy unless excluded.
                if (!ExcludedFields.Contains(StockItem.Fields.RecordStatus) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(StockItem.Fields.ReverseChargeIndicator) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.ReverseChargeIndicator)))
                    template.ReverseChargeIndicator = ParentEntity.ReverseChargeIndicator;

                if (!ExcludedFields.Contains(StockItem.Fields.SaleEndDate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.SaleEndDate)))
                    template.SaleEndDate = ParentEntity.SaleEndDate;

                if (!ExcludedFields.Contains(StockItem.Fields.SalePrice) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.SalePrice)))
                    template.SalePrice = ParentEntity.SalePrice;

                if (!ExcludedFields.Contains(StockItem.Fields.SalesOrderQuantity) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.SalesOrderQuantity)))
                    template.SalesOrderQuantity = ParentEntity.SalesOrderQuantity;

                if (!ExcludedFields.Contains(StockItem.Fields.SaleStartDate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.SaleStartDate)))
                    template.SaleStartDate = ParentEntity.SaleStartDate;

                if (!ExcludedFields.Contains(StockItem.Fields.SearchReference1) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.SearchReference1)))
                    template.SearchReference1 = ParentEntity.SearchReference1;

                if (!ExcludedFields.Contains(StockItem.Fields.SearchReference2) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.SearchReference2)))
                    template.SearchReference2 = ParentEntity.SearchReference2;

                if (!ExcludedFields.Contains(StockItem.Fields.SellingPrice) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.SellingPrice)))
                    template.SellingPrice = ParentEntity.SellingPrice;

                if (!ExcludedFields.Contains(StockItem.Fields.SettlementDiscount) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.SettlementDiscount)))
                    template.SettlementDiscount = ParentEntity.SettlementDiscount;

                if (!ExcludedFields.Contains(StockItem.Fields.SettlementDiscountForSp) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.SettlementDiscountForSp)))
                    template.SettlementDiscountForSp = ParentEntity.SettlementDiscountForSp;

                if (!ExcludedFields.Contains(StockItem.Fields.StockEquipImportFlag) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.StockEquipImportFlag)))
                    template.StockEquipImportFlag = ParentEntity.StockEquipImportFlag;

                if (!ExcludedFields.Contains(StockItem.Fields.StockModelCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.StockModelCode)))
                    template.StockModelCode = ParentEntity.StockModelCode;

                if (!ExcludedFields.Contains(StockItem.Fields.StockProductCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.StockProductCode)))
                    template.StockProductCode = ParentEntity.StockProductCode;

                if (!ExcludedFields.Contains(StockItem.Fields.StockProfileCode) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.StockProfileCode)))
                    template.StockProfileCode = ParentEntity.StockProfileCode;

                // StockReference is copied like any other field unless excluded. A copy meant as a
                // new item usually needs ExceptFields(StockItem.Fields.StockReference), or the
                // target ends up with the same reference as the source.
                if (!ExcludedFields.Contains(StockItem.Fields.StockReference) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.StockReference)))
                    template.StockReference = ParentEntity.StockReference;

                if (!ExcludedFields.Contains(StockItem.Fields.SupersededBy) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.SupersededBy)))
                    template.SupersededBy = ParentEntity.SupersededBy;

                if (!ExcludedFields.Contains(StockItem.Fields.SupersededDate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.SupersededDate)))
                    template.SupersededDate = ParentEntity.SupersededDate;

                if (!ExcludedFields.Contains(StockItem.Fields.SuppUnits) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.SuppUnits)))
                    template.SuppUnits = ParentEntity.SuppUnits;

                if (!ExcludedFields.Contains(StockItem.Fields.Thumbnail) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.Thumbnail)))
                    template.Thumbnail = ParentEntity.Thumbnail;

                if (!ExcludedFields.Contains(StockItem.Fields.UnitGrossWeight) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.UnitGrossWeight)))
                    template.UnitGrossWeight = ParentEntity.UnitGrossWeight;

                if (!ExcludedFields.Contains(StockItem.Fields.UnitLandedCost) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.UnitLandedCost)))
                    template.UnitLandedCost = ParentEntity.UnitLandedCost;

                if (!ExcludedFields.Contains(StockItem.Fields.UnitVolume) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.UnitVolume)))
                    template.UnitVolume = ParentEntity.UnitVolume;

                if (!ExcludedFields.Contains(StockItem.Fields.UnitWeight) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.UnitWeight)))
                    template.UnitWeight = ParentEntity.UnitWeight;

                if (!ExcludedFields.Contains(StockItem.Fields.UpdateDate) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.UpdateDate)))
                    template.UpdateDate = ParentEntity.UpdateDate;

                if (!ExcludedFields.Contains(StockItem.Fields.UpdateTime) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.UpdateTime)))
                    template.UpdateTime = ParentEntity.UpdateTime;

                if (!ExcludedFields.Contains(StockItem.Fields.WorksOrderAllocated) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.WorksOrderAllocated)))
                    template.WorksOrderAllocated = ParentEntity.WorksOrderAllocated;

                if (!ExcludedFields.Contains(StockItem.Fields.WorksOrderQuantity) &&
                    (IncludedFields.Count == 0 || IncludedFields.Contains(StockItem.Fields.WorksOrderQuantity)))
                    template.WorksOrderQuantity = ParentEntity.WorksOrderQuantity;

            }

            public StockItem AsStockItem()
            {
                // With a context, the new item is created through
                // CompanyDatabase.GetNewStockItem(false, true). Without one, the plain constructor
                // is used, which sets no defaults and no RecordId. Fields left out by the filters
                // then keep whatever that route produced.
                StockItem entity = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewStockItem(false, true): new StockItem() ;

                // The filters apply exactly as in Into, so excluded fields keep the new item's own
                // values.
                Into(entity);

                return entity;
            }
        }
        #endregion

        #region Fields

        /// <summary>
        /// The fields of a StockItem that can be included in or excluded from a record copy.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// The names here must match the property names Into copies. A member added here has no
            /// effect until Into handles it.
            /// </summary>
            AllowPurchaseOrder,
            AllowSalesOrder,
            AltCode1,
            AltCode2,
            AltCode3,
            AnalCodeOverride,
            AnalysisCode,
            ApplyLandedCosts,
            AssemblyItem,
            BarCode,
            BomEditLastUpdate,
            CategoryKey,
            CommodityCode,
            ComponentWip,
            CostPrice,
            DefaultPackSize,
            DefaultWH,
            Description,
            DiscountMatrixCode,
            Dormant,
            DrawingReference,
            DrawingRevision,
            ExtensionDescription,
            ExtraField1,
            ExtraField2,
            FreeStockQuantity,
            GatewayCategoryCode,
            GatewayFlag,
            Key1Field,
            Key2Field,
            Key3Field,
            Key4Field,
            Kitting,
            LabourCost,
            LastCostPrice,
            LastIssued,
            LastReceipt,
            LastUnitLandedCost,
            LineDiscount,
            LineDiscountForSp,
            ManufacturingTime,
            MaterialCost,
            Memo,
            Minimum,
            Model,
            NetMassQuantity,
            NextBatchNumber,
            NextPrice,
            NextPriceStart,
            NextSerialNumber,
            OriginCountryCode,
            OverallDiscount,
            OverDiscountForSp,
            OverrideLastDiscountSp,
            PanalCodeOverride,
            Phantom,
            Picture,
            PurchaseCode,
            QuantityAllocated,
            QuantityInStock,
            QuantityOnOrder,
            RecordStatus,
            ReverseChargeIndicator,
            SaleEndDate,
            SalePrice,
            SalesOrderQuantity,
            SaleStartDate,
            SearchReference1,
            SearchReference2,
            SellingPrice,
            SettlementDiscount,
            SettlementDiscountForSp,
            StockEquipImportFlag,
            StockModelCode,
            StockProductCode,
            StockProfileCode,
            StockReference,
            SupersededBy,
            SupersededDate,
            SuppUnits,
            Thumbnail,
            UnitGrossWeight,
            UnitLandedCost,
            UnitVolume,
            UnitWeight,
            UpdateDate,
            UpdateTime,
            WorksOrderAllocated,
            WorksOrderQuantity
        }
        #endregion

        #region Columns

        /// <summary>
        /// 
        /// Mapped to the column 'cn_ref' :String(21) -Required .
        /// </summary>
        [Column("cn_ref")]
        [Display(Name = "Stock Reference")]
        [OperaRequired(ErrorMessage = "Stock Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string StockReference { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_ref'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'StockReference' instead.", true)]
        public virtual string _cn_ref { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_cat' :String(2) .
        /// </summary>
        [Column("cn_cat")]
        [Display(Name = "Search Ref 1")]
        public virtual string SearchReference1 { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_cat'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SearchReference1' instead.", true)]
        public virtual string _cn_cat { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_cat2' :String(2) .
        /// </summary>
        [Column("cn_cat2")]
        [Display(Name = "Search Ref 2")]
        public virtual string SearchReference2 { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_cat2'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SearchReference2' instead.", true)]
        public virtual string _cn_cat2 { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_desc' :String(40) -Required .
        /// </summary>
        [Column("cn_desc")]
        [Display(Name = "Description")]
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_desc'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _cn_desc { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_anal' :String(3) .
        /// </summary>
        [Column("cn_anal")]
        [Display(Name = "Analysis Code")]
        public virtual string AnalysisCode { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_anal'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AnalysisCode' instead.", true)]
        public virtual string _cn_anal { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_catag' :String(3) .
        /// </summary>
        [Column("cn_catag")]
        [Display(Name = "Category Key")]
        public virtual string CategoryKey { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_catag'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CategoryKey' instead.", true)]
        public virtual string _cn_catag { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_fact' :String(4) .
        /// </summary>
        [Column("cn_fact")]
        [Display(Name = "Factor")]
        public virtual string StockProfileCode { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_fact'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'StockProfileCode' instead.", true)]
        public virtual string _cn_fact { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_sell' :Decimal(9,2) -Required -[[Range(-99999999, 999999999)]].
        /// </summary>
        [Column("cn_sell")]
        [Display(Name = "Selling Price")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SellingPrice { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_sell'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SellingPrice' instead.", true)]
        public virtual decimal _cn_sell { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_cost' :Decimal(9,2) -Required -[[Range(-99999999, 999999999)]].
        /// </summary>
        [Column("cn_cost")]
        [Display(Name = "Cost Price")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CostPrice { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_cost'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CostPrice' instead.", true)]
        public virtual decimal _cn_cost { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_lcost' :Decimal(9,2) -Required -[[Range(-99999999, 999999999)]].
        /// </summary>
        [Column("cn_lcost")]
        [Display(Name = "Last Cost Price")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LastCostPrice { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_lcost'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastCostPrice' instead.", true)]
        public virtual decimal _cn_lcost { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_discmat' :String(2) .
        /// </summary>
        [Column("cn_discmat")]
        [Display(Name = "Discount Matrix Code")]
        public virtual string DiscountMatrixCode { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_discmat'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DiscountMatrixCode' instead.", true)]
        public virtual string _cn_discmat { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_alt1' :String(20) .
        /// </summary>
        [Column("cn_alt1")]
        [Display(Name = "Alt. Code 1")]
        public virtual string AltCode1 { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_alt1'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AltCode1' instead.", true)]
        public virtual string _cn_alt1 { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_alt2' :String(20) .
        /// </summary>
        [Column("cn_alt2")]
        [Display(Name = "Alt. Code 2")]
        public virtual string AltCode2 { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_alt2'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AltCode2' instead.", true)]
        public virtual string _cn_alt2 { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_alt3' :String(20) .
        /// </summary>
        [Column("cn_alt3")]
        [Display(Name = "Alt. Code 3")]
        public virtual string AltCode3 { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_alt3'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AltCode3' instead.", true)]
        public virtual string _cn_alt3 { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_exten' :Memo .
        /// </summary>
        [Column("cn_exten")]
        [Display(Name = "Extension Desc.")]
        public virtual string ExtensionDescription { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_exten'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ExtensionDescription' instead.", true)]
        public virtual string _cn_exten { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_ssell' :Decimal(9,2) -Required -[[Range(-99999999, 999999999)]].
        /// </summary>
        [Column("cn_ssell")]
        [Display(Name = "Sale Price")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SalePrice { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_ssell'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SalePrice' instead.", true)]
        public virtual decimal _cn_ssell { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_sdate1' :Date .
        /// </summary>
        [Column("cn_sdate1")]
        [Display(Name = "Sale Start Date")]
        public virtual Nullable<DateTime> SaleStartDate { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_sdate1'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SaleStartDate' instead.", true)]
        public virtual Nullable<DateTime> _cn_sdate1 { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_sdate2' :Date .
        /// </summary>
        [Column("cn_sdate2")]
        [Display(Name = "Sale End Date")]
        public virtual Nullable<DateTime> SaleEndDate { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_sdate2'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SaleEndDate' instead.", true)]
        public virtual Nullable<DateTime> _cn_sdate2 { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_nsell' :Decimal(9,2) -Required -[[Range(-99999999, 999999999)]].
        /// </summary>
        [Column("cn_nsell")]
        [Display(Name = "Next Price")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NextPrice { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_nsell'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NextPrice' instead.", true)]
        public virtual decimal _cn_nsell { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_ndate' :Date .
        /// </summary>
        [Column("cn_ndate")]
        [Display(Name = "Next Price Start")]
        public virtual Nullable<DateTime> NextPriceStart { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_ndate'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NextPriceStart' instead.", true)]
        public virtual Nullable<DateTime> _cn_ndate { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_sett' :Boolean .
        /// </summary>
        [Column("cn_sett")]
        [Display(Name = "Sett. Disc")]
        public virtual bool SettlementDiscount { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_sett'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SettlementDiscount' instead.", true)]
        public virtual bool _cn_sett { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_line' :Boolean .
        /// </summary>
        [Column("cn_line")]
        [Display(Name = "Line Disc.")]
        public virtual bool LineDiscount { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_line'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LineDiscount' instead.", true)]
        public virtual bool _cn_line { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_over' :Boolean .
        /// </summary>
        [Column("cn_over")]
        [Display(Name = "Overall Disc.")]
        public virtual bool OverallDiscount { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_over'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OverallDiscount' instead.", true)]
        public virtual bool _cn_over { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_eimport' :Boolean .
        /// </summary>
        [Column("cn_eimport")]
        [Display(Name = "Stock Equip Import Flag")]
        public virtual bool StockEquipImportFlag { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_eimport'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'StockEquipImportFlag' instead.", true)]
        public virtual bool _cn_eimport { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_oanal' :Boolean .
        /// </summary>
        [Column("cn_oanal")]
        [Display(Name = "Anal Code Override")]
        public virtual bool AnalCodeOverride { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_oanal'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AnalCodeOverride' instead.", true)]
        public virtual bool _cn_oanal { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_modcode' :String(6) .
        /// </summary>
        [Column("cn_modcode")]
        [Display(Name = "Stock Model Code")]
        public virtual string StockModelCode { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_modcode'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'StockModelCode' instead.", true)]
        public virtual string _cn_modcode { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_unitw' :Decimal(9,2) -Required -[[Range(-99999999, 999999999)]].
        /// </summary>
        [Column("cn_unitw")]
        [Display(Name = "Unit Weight")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal UnitWeight { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_unitw'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UnitWeight' instead.", true)]
        public virtual decimal _cn_unitw { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_prodtpe' :String(6) .
        /// </summary>
        [Column("cn_prodtpe")]
        [Display(Name = "Stock Product Code")]
        public virtual string StockProductCode { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_prodtpe'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'StockProductCode' instead.", true)]
        public virtual string _cn_prodtpe { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_unitv' :Decimal(9,2) -Required -[[Range(-99999999, 999999999)]].
        /// </summary>
        [Column("cn_unitv")]
        [Display(Name = "Unit Volume")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal UnitVolume { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_unitv'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UnitVolume' instead.", true)]
        public virtual decimal _cn_unitv { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_ntmass' :Decimal(8,2) -Required -[[Range(-9999999, 99999999)]].
        /// </summary>
        [Column("cn_ntmass")]
        [Display(Name = "Net Mass Qty")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NetMassQuantity { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_ntmass'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NetMassQuantity' instead.", true)]
        public virtual decimal _cn_ntmass { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_instock' :Decimal(10,2) -Required -[[Range(-99999999, 999999999)]].
        /// </summary>
        [Column("cn_instock")]
        [Display(Name = "Quantity In Stock")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityInStock { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_instock'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityInStock' instead.", true)]
        public virtual decimal _cn_instock { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_freest' :Decimal(14,2) -Required -[[Range(-99999999999, 999999999999)]].
        /// </summary>
        [Column("cn_freest")]
        [Display(Name = "Free Stock Quantity")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FreeStockQuantity { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_freest'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'FreeStockQuantity' instead.", true)]
        public virtual decimal _cn_freest { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_alloc' :Decimal(10,2) -Required -[[Range(-99999999, 999999999)]].
        /// </summary>
        [Column("cn_alloc")]
        [Display(Name = "Quantity Allocated")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityAllocated { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_alloc'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityAllocated' instead.", true)]
        public virtual decimal _cn_alloc { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_onorder' :Decimal(10,2) -Required -[[Range(-99999999, 999999999)]].
        /// </summary>
        [Column("cn_onorder")]
        [Display(Name = "Quantity On Order")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityOnOrder { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_onorder'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'QuantityOnOrder' instead.", true)]
        public virtual decimal _cn_onorder { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_saleord' :Decimal(10,2) -Required -[[Range(-99999999, 999999999)]].
        /// </summary>
        [Column("cn_saleord")]
        [Display(Name = "Sales Order Qty")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SalesOrderQuantity { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_saleord'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SalesOrderQuantity' instead.", true)]
        public virtual decimal _cn_saleord { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_super' :String(21) .
        /// </summary>
        [Column("cn_super")]
        [Display(Name = "Superseded By")]
        public virtual string SupersededBy { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_super'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SupersededBy' instead.", true)]
        public virtual string _cn_super { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_supdate' :Date .
        /// </summary>
        [Column("cn_supdate")]
        [Display(Name = "Superseded Date")]
        public virtual Nullable<DateTime> SupersededDate { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_supdate'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SupersededDate' instead.", true)]
        public virtual Nullable<DateTime> _cn_supdate { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_lastiss' :Date .
        /// </summary>
        [Column("cn_lastiss")]
        [Display(Name = "Last Issued")]
        public virtual Nullable<DateTime> LastIssued { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_lastiss'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastIssued' instead.", true)]
        public virtual Nullable<DateTime> _cn_lastiss { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_lastrct' :Date .
        /// </summary>
        [Column("cn_lastrct")]
        [Display(Name = "Last Receipt")]
        public virtual Nullable<DateTime> LastReceipt { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_lastrct'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastReceipt' instead.", true)]
        public virtual Nullable<DateTime> _cn_lastrct { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_comcode' :String(12) .
        /// </summary>
        [Column("cn_comcode")]
        [Display(Name = "Commodity Code")]
        public virtual string CommodityCode { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_comcode'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CommodityCode' instead.", true)]
        public virtual string _cn_comcode { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_cntorig' :String(3) .
        /// </summary>
        [Column("cn_cntorig")]
        [Display(Name = "Origin Country")]
        public virtual string OriginCountryCode { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_cntorig'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OriginCountryCode' instead.", true)]
        public virtual string _cn_cntorig { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_memo' :Memo .
        /// </summary>
        [Column("cn_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_memo'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _cn_memo { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_settsal' :Boolean .
        /// </summary>
        [Column("cn_settsal")]
        [Display(Name = "Sett. Disc for SP")]
        public virtual bool SettlementDiscountForSp { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_settsal'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SettlementDiscountForSp' instead.", true)]
        public virtual bool _cn_settsal { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_oversal' :Boolean .
        /// </summary>
        [Column("cn_oversal")]
        [Display(Name = "Over. Disc for SP")]
        public virtual bool OverDiscountForSp { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_oversal'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OverDiscountForSp' instead.", true)]
        public virtual bool _cn_oversal { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_linesal' :Boolean .
        /// </summary>
        [Column("cn_linesal")]
        [Display(Name = "Line  Disc for SP")]
        public virtual bool LineDiscountForSp { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_linesal'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LineDiscountForSp' instead.", true)]
        public virtual bool _cn_linesal { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_lineovr' :Boolean .
        /// </summary>
        [Column("cn_lineovr")]
        [Display(Name = "Override L.Disc SP")]
        public virtual bool OverrideLastDiscountSp { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_lineovr'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OverrideLastDiscountSp' instead.", true)]
        public virtual bool _cn_lineovr { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_supunit' :Decimal(8,2) -Required -[[Range(-9999999, 99999999)]].
        /// </summary>
        [Column("cn_supunit")]
        [Display(Name = "Supp. Units")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SuppUnits { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_supunit'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SuppUnits' instead.", true)]
        public virtual decimal _cn_supunit { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_panal' :String(3) .
        /// </summary>
        [Column("cn_panal")]
        [Display(Name = "Purchase Code")]
        public virtual string PurchaseCode { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_panal'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PurchaseCode' instead.", true)]
        public virtual string _cn_panal { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_opanal' :Boolean .
        /// </summary>
        [Column("cn_opanal")]
        [Display(Name = "PAnal Code Override")]
        public virtual bool PanalCodeOverride { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_opanal'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PanalCodeOverride' instead.", true)]
        public virtual bool _cn_opanal { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_nbatch' :String(10) .
        /// </summary>
        [Column("cn_nbatch")]
        [Display(Name = "Next Batch Number")]
        public virtual string NextBatchNumber { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_nbatch'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NextBatchNumber' instead.", true)]
        public virtual string _cn_nbatch { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_nserial' :String(21) .
        /// </summary>
        [Column("cn_nserial")]
        [Display(Name = "Next Serial Number")]
        public virtual string NextSerialNumber { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_nserial'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NextSerialNumber' instead.", true)]
        public virtual string _cn_nserial { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_barcode' :String(20) .
        /// </summary>
        [Column("cn_barcode")]
        [Display(Name = "Bar Code")]
        public virtual string BarCode { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_barcode'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BarCode' instead.", true)]
        public virtual string _cn_barcode { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_pacsize' :Decimal(6,2) -Required -[[Range(-9999, 99999)]].
        /// </summary>
        [Column("cn_pacsize")]
        [Display(Name = "Default Pack Size")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DefaultPackSize { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_pacsize'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultPackSize' instead.", true)]
        public virtual decimal _cn_pacsize { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_key1' :String(4) .
        /// </summary>
        [Column("cn_key1")]
        [Display(Name = "Key 1 Field")]
        public virtual string Key1Field { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_key1'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Key1Field' instead.", true)]
        public virtual string _cn_key1 { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_key2' :String(4) .
        /// </summary>
        [Column("cn_key2")]
        [Display(Name = "Key 2 Field")]
        public virtual string Key2Field { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_key2'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Key2Field' instead.", true)]
        public virtual string _cn_key2 { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_key3' :String(4) .
        /// </summary>
        [Column("cn_key3")]
        [Display(Name = "Key 3 Field")]
        public virtual string Key3Field { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_key3'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Key3Field' instead.", true)]
        public virtual string _cn_key3 { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_key4' :String(4) .
        /// </summary>
        [Column("cn_key4")]
        [Display(Name = "Key 4 Field")]
        public virtual string Key4Field { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_key4'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Key4Field' instead.", true)]
        public virtual string _cn_key4 { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_assmflg' :Boolean .
        /// </summary>
        [Column("cn_assmflg")]
        [Display(Name = "Assembly Item")]
        public virtual bool AssemblyItem { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_assmflg'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AssemblyItem' instead.", true)]
        public virtual bool _cn_assmflg { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_matcost' :Decimal(9,2) -Required -[[Range(-99999999, 999999999)]].
        /// </summary>
        [Column("cn_matcost")]
        [Display(Name = "Material Cost")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaterialCost { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_matcost'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'MaterialCost' instead.", true)]
        public virtual decimal _cn_matcost { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_labcost' :Decimal(9,2) -Required -[[Range(-99999999, 999999999)]].
        /// </summary>
        [Column("cn_labcost")]
        [Display(Name = "Labour Cost")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LabourCost { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_labcost'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LabourCost' instead.", true)]
        public virtual decimal _cn_labcost { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_woalloc' :Decimal(10,2) -Required -[[Range(-99999999, 999999999)]].
        /// </summary>
        [Column("cn_woalloc")]
        [Display(Name = "WO Allocated")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WorksOrderAllocated { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_woalloc'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WorksOrderAllocated' instead.", true)]
        public virtual decimal _cn_woalloc { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_workord' :Decimal(10,2) -Required -[[Range(-99999999, 999999999)]].
        /// </summary>
        [Column("cn_workord")]
        [Display(Name = "Works Order Qty")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WorksOrderQuantity { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_workord'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WorksOrderQuantity' instead.", true)]
        public virtual decimal _cn_workord { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_compwip' :Decimal(14,2) -Required -[[Range(-99999999, 999999999)]].
        /// </summary>
        [Column("cn_compwip")]
        [Display(Name = "Component WIP")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ComponentWip { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_compwip'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ComponentWip' instead.", true)]
        public virtual decimal _cn_compwip { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_kitting' :Boolean .
        /// </summary>
        [Column("cn_kitting")]
        [Display(Name = "Kitting")]
        public virtual bool Kitting { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_kitting'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Kitting' instead.", true)]
        public virtual bool _cn_kitting { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_mantime' :Decimal(6,2) -Required -[[Range(-999, 9999)]].
        /// </summary>
        [Column("cn_mantime")]
        [Display(Name = "Manufacturing Time")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ManufacturingTime { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_mantime'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ManufacturingTime' instead.", true)]
        public virtual decimal _cn_mantime { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_assmmin' :Decimal(9,2) -Required -[[Range(-99999999, 999999999)]].
        /// </summary>
        [Column("cn_assmmin")]
        [Display(Name = "Minimum")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Minimum { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_assmmin'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Minimum' instead.", true)]
        public virtual decimal _cn_assmmin { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_defwh' :String(3) .
        /// </summary>
        [Column("cn_defwh")]
        [Display(Name = "Default W/H")]
        public virtual string DefaultWH { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_defwh'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DefaultWH' instead.", true)]
        public virtual string _cn_defwh { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_phassm' :Boolean .
        /// </summary>
        [Column("cn_phassm")]
        [Display(Name = "Phantom")]
        public virtual bool Phantom { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_phassm'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Phantom' instead.", true)]
        public virtual bool _cn_phassm { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_drawref' :String(20) .
        /// </summary>
        [Column("cn_drawref")]
        [Display(Name = "Drawing Reference")]
        public virtual string DrawingReference { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_drawref'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DrawingReference' instead.", true)]
        public virtual string _cn_drawref { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_revisn' :String(20) .
        /// </summary>
        [Column("cn_revisn")]
        [Display(Name = "Drawing Revision")]
        public virtual string DrawingRevision { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_revisn'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DrawingRevision' instead.", true)]
        public virtual string _cn_revisn { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_model' :Boolean .
        /// </summary>
        [Column("cn_model")]
        [Display(Name = "Model")]
        public virtual bool Model { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_model'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Model' instead.", true)]
        public virtual bool _cn_model { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_estore' :String(1) .
        /// </summary>
        [Column("cn_estore")]
        [Display(Name = "Gateway flag")]
        public virtual string GatewayFlag { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_estore'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'GatewayFlag' instead.", true)]
        public virtual string _cn_estore { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_lupdate' :Date .
        /// </summary>
        [Column("cn_lupdate")]
        [Display(Name = "Update date")]
        public virtual Nullable<DateTime> UpdateDate { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_lupdate'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UpdateDate' instead.", true)]
        public virtual Nullable<DateTime> _cn_lupdate { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_luptime' :String(8) .
        /// </summary>
        [Column("cn_luptime")]
        [Display(Name = "Update time")]
        public virtual string UpdateTime { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_luptime'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UpdateTime' instead.", true)]
        public virtual string _cn_luptime { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_pict' :String(50) .
        /// </summary>
        [Column("cn_pict")]
        [Display(Name = "Picture")]
        public virtual string Picture { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_pict'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Picture' instead.", true)]
        public virtual string _cn_pict { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_thumb' :String(50) .
        /// </summary>
        [Column("cn_thumb")]
        [Display(Name = "Thumbnail")]
        public virtual string Thumbnail { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_thumb'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Thumbnail' instead.", true)]
        public virtual string _cn_thumb { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_wcat' :String(2) .
        /// </summary>
        [Column("cn_wcat")]
        [Display(Name = "Gateway Category")]
        public virtual string GatewayCategoryCode { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_wcat'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'GatewayCategoryCode' instead.", true)]
        public virtual string _cn_wcat { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_allowso' :Boolean .
        /// </summary>
        [Column("cn_allowso")]
        [Display(Name = "Allow S/Order")]
        public virtual bool AllowSalesOrder { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_allowso'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AllowSalesOrder' instead.", true)]
        public virtual bool _cn_allowso { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_allowpo' :Boolean .
        /// </summary>
        [Column("cn_allowpo")]
        [Display(Name = "Allow P/Order")]
        public virtual bool AllowPurchaseOrder { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_allowpo'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AllowPurchaseOrder' instead.", true)]
        public virtual bool _cn_allowpo { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_dormant' :Boolean .
        /// </summary>
        [Column("cn_dormant")]
        [Display(Name = "Dormant")]
        public virtual bool Dormant { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_dormant'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Dormant' instead.", true)]
        public virtual bool _cn_dormant { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_lupdbom' :Date .
        /// </summary>
        [Column("cn_lupdbom")]
        [Display(Name = "BOM Edit Last Update")]
        public virtual Nullable<DateTime> BomEditLastUpdate { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_lupdbom'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BomEditLastUpdate' instead.", true)]
        public virtual Nullable<DateTime> _cn_lupdbom { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_revchrg' :Boolean .
        /// </summary>
        [Column("cn_revchrg")]
        [Display(Name = "Reverse Charge Indicator")]
        public virtual bool ReverseChargeIndicator { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_revchrg'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReverseChargeIndicator' instead.", true)]
        public virtual bool _cn_revchrg { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_applylc' :Boolean .
        /// </summary>
        [Column("cn_applylc")]
        [Display(Name = "Apply Landed Costs")]
        public virtual bool ApplyLandedCosts { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_applylc'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ApplyLandedCosts' instead.", true)]
        public virtual bool _cn_applylc { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_lc' :Decimal(12,2) -Required -[[Range(-999999999, 9999999999)]].
        /// </summary>
        [Column("cn_lc")]
        [Display(Name = "Unit Landed Cost")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal UnitLandedCost { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_lc'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UnitLandedCost' instead.", true)]
        public virtual decimal _cn_lc { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_llc' :Decimal(12,2) -Required -[[Range(-999999999, 9999999999)]].
        /// </summary>
        [Column("cn_llc")]
        [Display(Name = "Last Unit Landed Cost")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LastUnitLandedCost { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_llc'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastUnitLandedCost' instead.", true)]
        public virtual decimal _cn_llc { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_grossw' :Decimal(9,2) -Required -[[Range(-99999999, 999999999)]].
        /// </summary>
        [Column("cn_grossw")]
        [Display(Name = "Unit gross weight")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal UnitGrossWeight { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_grossw'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UnitGrossWeight' instead.", true)]
        public virtual decimal _cn_grossw { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_extra1' :String(21) .
        /// </summary>
        [Column("cn_extra1")]
        [Display(Name = "Extra field 1")]
        public virtual string ExtraField1 { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_extra1'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ExtraField1' instead.", true)]
        public virtual string _cn_extra1 { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'cn_extra2' :String(21) .
        /// </summary>
        [Column("cn_extra2")]
        [Display(Name = "Extra field 2")]
        public virtual string ExtraField2 { get; set; }
        

        /// <summary>
        /// Mapped to the column 'cn_extra2'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ExtraField2' instead.", true)]
        public virtual string _cn_extra2 { get; set; }
        

        /// <summary>
        /// 
        /// Mapped to the column 'datecreated' :DateTime -Required .
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Mapped to the column 'datecreated'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }

        /// <summary>
        /// 
        /// Mapped to the column 'datemodified' :DateTime -Required .
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Mapped to the column 'datemodified'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }
        

        /// <summary>
        /// 
        /// Mapped to the column 'state' :Int16 -Required .
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Mapped to the column 'state'.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        #endregion
        
        #region Relationship Properties
        /// <summary>
        /// Collection of Price Details belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'cbStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Price Details")]
        public virtual ICollection<StockPriceDetail> StockPriceDetails {get; set;}
	    
        /// <summary>
        /// Collection of Work Orders belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'stkitemcode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Work Orders")]
        public virtual ICollection<BOMWorkOrder> BOMWorkOrders {get; set;}
	    
        /// <summary>
        /// Collection of Historical Stocks belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'cyItem' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Historical Stocks")]
        public virtual ICollection<StockHistoricalStock> StockHistoricalStocks {get; set;}
	    
        /// <summary>
        /// Collection of Stock Per Warehouses belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'cwStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Stock Per Warehouses")]
        public virtual ICollection<StockPerWarehouse> StockPerWarehouses {get; set;}
	    
        /// <summary>
        /// Collection of R.T.V. Lines belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'rvStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of R.T.V. Lines")]
        public virtual ICollection<StockRTVLine> StockRTVLines {get; set;}
	    
        /// <summary>
        /// Collection of Stock Serial Numbers belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'ssItem' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Stock Serial Numbers")]
        public virtual ICollection<StockSerialNumber> StockSerialNumbers {get; set;}
	    
        /// <summary>
        /// Collection of Batch Splits belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'btStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Batch Splits")]
        public virtual ICollection<StockBatchSplit> StockBatchSplits {get; set;}
	    
        /// <summary>
        /// Collection of Assembly Components belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'sastkitem' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Assembly Components")]
        public virtual ICollection<BOMAssemblyComponent> BOMAssemblyComponents {get; set;}
	    
        /// <summary>
        /// Collection of Tracking of Items belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'tiOurStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Tracking of Items")]
        public virtual ICollection<StockTrackingOfItem> StockTrackingOfItems {get; set;}
	    
        /// <summary>
        /// Collection of Model Order Lines belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'plStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Model Order Lines")]
        public virtual ICollection<POPModelOrderLine> POPModelOrderLines {get; set;}
	    
        /// <summary>
        /// Collection of Requisition Lines belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'ppStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Requisition Lines")]
        public virtual ICollection<POPRequisitionLine> POPRequisitionLines {get; set;}
	    
        /// <summary>
        /// Collection of Supplier Products belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'spStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Supplier Products")]
        public virtual ICollection<POPSupplierProduct> POPSupplierProducts {get; set;}
	    
        /// <summary>
        /// Collection of Histories belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'hsStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Histories")]
        public virtual ICollection<SalesHistory> SalesHistories {get; set;}
	    
        /// <summary>
        /// Collection of Allocations belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'snStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Allocations")]
        public virtual ICollection<SOPAllocation> SOPAllocations {get; set;}
	    
        /// <summary>
        /// Collection of Transactions belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'tsStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Transactions")]
        public virtual ICollection<SOPTransaction> SOPTransactions {get; set;}
	    
        /// <summary>
        /// Collection of Batch Details belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'CrStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Batch Details")]
        public virtual ICollection<CostingBatchDetail> CostingBatchDetails {get; set;}
	    
        /// <summary>
        /// Collection of Cost Codes belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'CcStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Cost Codes")]
        public virtual ICollection<CostingCostCode> CostingCostCodes {get; set;}
	    
        /// <summary>
        /// Collection of Job Details belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'CjStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Job Details")]
        public virtual ICollection<CostingJobDetail> CostingJobDetails {get; set;}
	    
        /// <summary>
        /// Collection of Estimate Details belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'CeStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Estimate Details")]
        public virtual ICollection<CostingEstimateDetail> CostingEstimateDetails {get; set;}
	    
        /// <summary>
        /// Collection of Work in Progress belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'CwStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Work in Progress")]
        public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems {get; set;}
	    
        /// <summary>
        /// Collection of PIR Lines Details belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'ppStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of PIR Lines Details")]
        public virtual ICollection<PurchasePirLinesDetail> PurchasePirLinesDetails {get; set;}
	    
        /// <summary>
        /// Collection of AnalysisSet belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'enStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of AnalysisSet")]
        public virtual ICollection<SalesAnalysis> SalesAnalysisSet {get; set;}
	    
        /// <summary>
        /// Collection of Batch Numbers belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'btStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Batch Numbers")]
        public virtual ICollection<StockBatchNumber> StockBatchNumbers {get; set;}
	    
        /// <summary>
        /// Collection of G.R.N. Lines belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'glStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of G.R.N. Lines")]
        public virtual ICollection<StockGRNLine> StockGRNLines {get; set;}
	    
        /// <summary>
        /// Collection of Transactions belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'tlStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Transactions")]
        public virtual ICollection<StockTransaction> StockTransactions {get; set;}
	    
        /// <summary>
        /// Collection of Stock Name Extras belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'seStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Stock Name Extras")]
        public virtual ICollection<StockNameExtra> StockNameExtras {get; set;}
	    
        /// <summary>
        /// Collection of Order Lines belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'olStockCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Order Lines")]
        public virtual ICollection<POPOrderLine> POPOrderLines {get; set;}
	    
        /// <summary>
        /// Collection of Assembly Components belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'csAssmCode' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of Assembly Components")]
        public virtual ICollection<BOMAssemblyComponent> BOMAssembly {get; set;}
	    
        /// <summary>
        /// Collection of W/Order Lines belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'woItem' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of W/Order Lines")]
        public virtual ICollection<BOMWOrderLine> BOMWOrderLines {get; set;}
	    
        /// <summary>
        /// Collection of W/Order Lines belonging to this StockItem. If this record is saved as the 'Parent' of this one, then the records below will also be saved with their 'woComp' values set to StockItem's 'StockReference'.
        /// </summary>
        [Display(Name="Collection of W/Order Lines")]
        public virtual ICollection<BOMWOrderLine> BOMWOrderLinesComp {get; set;}
        
        #region Hierarchy Relationship Properties

        /// <summary>
        /// The record in table 'SalesCode' that this 'StockItem' is attached to.
        /// </summary>
        [Display(Name="Sales Code")]
        public virtual SalesCode SalesCode { get; set; }

        /// <summary>
        /// The record in table 'StockCategory' that this 'StockItem' is attached to.
        /// </summary>
        [Display(Name="Category")]
        public virtual StockCategory StockCategory { get; set; }

        /// <summary>
        /// The record in table 'ECVATCountry' that this 'StockItem' is attached to.
        /// </summary>
        [Display(Name="Country")]
        public virtual ECVATCountry OriginCountry { get; set; }

        /// <summary>
        /// The record in table 'ECVATCommodity' that this 'StockItem' is attached to.
        /// </summary>
        [Display(Name="Commodity")]
        public virtual ECVATCommodity Commodity { get; set; }

        /// <summary>
        /// The record in table 'StockProfile' that this 'StockItem' is attached to.
        /// </summary>
        [Display(Name="Profile")]
        public virtual StockProfile StockProfile { get; set; }

        /// <summary>
        /// The record in table 'PurchaseSupplyCode' that this 'StockItem' is attached to.
        /// </summary>
        [Display(Name="Supply Code")]
        public virtual PurchaseSupplyCode PurchaseSupplyCode { get; set; }
        #endregion
        #endregion

        #region Computed Columns

        /// <summary>
        /// Computed, not mapped: it reads and writes the stored short RecordStatus, so queries must
        /// filter on RecordStatus and not on this property.
        /// </summary>
        [Computed]
        [NotMapped]
        public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType 
        { 
            get
            {
                short active = 1;
                short deleted = 2;
                short transaction = 3;

                // Codes 1, 2 and 3 map to Active, Deleted and Transaction; any other stored value,
                // including 0, reads as UnknownType.
                if (RecordStatus == active) return RecordStatusTypes.Active;
                else if (RecordStatus == deleted) return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set 
            { 
                // Only Active (1) and Deleted (2) are written. Setting Transaction or UnknownType
                // leaves RecordStatus unchanged, so a read after such a set can return a different
                // type than the one assigned.
                switch(value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region Computed Columns
        /// <summary>
        /// Mapped to database column 'cn_estore'.
        /// Mapped to database column 'Gateway flag'. Database type: System.String.
        /// String of length 1, nullable.Contraints:[[MaximumLength(1)]]
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Gateway flag")]
        public StockNamesStkGatewayFlagEnums GatewayFlagEnum
        {
            get
            {
                // The stored flag is trimmed first, so " " reads as NeverUsed and "Y " as
                // CurrentlyUsed. Any other content reads as Unknown. GatewayFlag must not be null
                // here, because Trim is called on it directly; SetDefaultValues starts it as "".
                if (GatewayFlag.Trim() == "") { return StockNamesStkGatewayFlagEnums.NeverUsed; }
                else if (GatewayFlag.Trim() == "Y") { return StockNamesStkGatewayFlagEnums.CurrentlyUsed; }
                else if (GatewayFlag.Trim() == "N") { return StockNamesStkGatewayFlagEnums.FormerlyUsed; }
                else { return StockNamesStkGatewayFlagEnums.Unknown; }
            }
            set
            {
                // Unknown has no case, so assigning it leaves GatewayFlag unchanged. The three
                // written values "", "Y" and "N" all fit the one-character column.
                switch (value)
                {
                    case StockNamesStkGatewayFlagEnums.NeverUsed:
                        GatewayFlag = @"";
                        break;
                    case StockNamesStkGatewayFlagEnums.CurrentlyUsed:
                        GatewayFlag = @"Y";
                        break;
                    case StockNamesStkGatewayFlagEnums.FormerlyUsed:
                        GatewayFlag = @"N";
                        break;
                }
            }
        }

        /// <summary>
        /// Mapped to database column 'cn_estore'.
        /// Mapped to database column 'Gateway flag'. Database type: System.String.
        /// String of length 1, nullable.Contraints:[[MaximumLength(1)]]
        /// </summary>
        [Computed]
        [Display(Name = "Gateway flag")]
        public virtual string GatewayFlagDisplayText
        {
            get
            {
                // Uses the same trimmed tests as GatewayFlagEnum, so the text and the enum always
                // agree. An unrecognised flag gives an empty string here, where the enum gives
                // Unknown.
                if (GatewayFlag.Trim() == "") {  return @"Never used"; }
                else if (GatewayFlag.Trim() == "Y") { return @"Currently used"; }
                else if (GatewayFlag.Trim() == "N") { return @"Formerly used"; }
                else { return ""; }
            }
        }
        #endregion
    }
}
