/*
 * Maps one row of the cstwh table, which holds one stock item's figures at one warehouse, onto a
 * model derived from CoreModelClass. A new instance can be tied to a CompanyDatabase context,
 * filled with defaults and given a record id at construction. The StockItem and StockWarehouse
 * navigation properties load lazily through that context and record in private flags that they
 * were fetched. PreSave reads those flags, copies the parent keys from the fetched objects, then
 * pushes the keys down to child collections the context reports as loaded. The nested copy request
 * copies a chosen subset of column values to another instance, and RecordStatusType converts the
 * short RecordStatus code to and from an enum.
 */
using DelegateDecompiler;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System.Diagnostics;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.Linq;
using System.Linq.Expressions;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// Model representing the StockPerWarehouse (per warehouse).
    /// </summary>
    [Table("cstwh")]
    [DebuggerDisplay("StockPerWarehouse [StockReference={StockReference}, WarehouseReference={WarehouseReference}]")]
    public class StockPerWarehouse : CoreModelClass
    {
        #region Core Framework Methods and Overrides

        /// <summary>
        /// Instance form of the table-name lookup; it delegates to the static method so both routes
        /// return the same name as the Table attribute on the class.
        /// </summary>
        public override string GetTableName()
        {
            // The type is named in full, so the call binds to this class's static method and not
            // to a same-named member inherited from CoreModelClass.
            return Models.StockPerWarehouse.GetDatabaseTableName();
        }

        /// <summary>
        /// The new modifier hides a static member of the same name on the base class. Static calls
        /// bind at compile time to the type named in the call, so code that calls it through
        /// CoreModelClass does not reach this version.
        /// </summary>
        public static new string GetDatabaseTableName()
        {
            // This literal must stay equal to the string in the Table attribute above. If only one
            // of them changed, the mapped table and the name returned by GetTableName would
            // disagree.
            return "cstwh";
        }

        /// <summary>
        /// Leaves every property at its CLR default: null strings, zero decimals, null nullable
        /// dates and a minimum DateTime. No ParentContext is set, so reading StockItem or
        /// StockWarehouse before assigning them throws. AsStockPerWarehouse uses this constructor
        /// when the source record has no context.
        /// </summary>
        public StockPerWarehouse()
        {
        }

        /// <summary>
        /// ParentContext is assigned before either optional step runs, so the defaults and the new
        /// id are set on an object that already belongs to its context. Passing false for both
        /// flags gives an object that differs from the parameterless one only by having a context.
        /// </summary>
        public StockPerWarehouse(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            // When skipped, strings stay null rather than empty and the two NOT NULL dates keep
            // DateTime.MinValue.
            if (setDefaultValues) SetDefaultValues();
            // Independent of the defaults flag, so an id can be assigned without resetting any
            // field values.
            if (setRecordNewId) SetNewRecordId();
        }

        // Initialize the default values based on database metadata.
        // New record is always added with white space for Char data, 0 for numeric and current Date.
        public void SetDefaultValues()
        {
            // Strings
            WarehouseReference      = "";
            // Both key columns start empty, not with usable values. The caller sets them, or
            // PreSave copies them from an assigned or fetched StockItem or StockWarehouse.
            StockReference          = "";
            ExtendedDescription     = "";
            BinNumber               = "";
            DeliveryChargeCode      = "";
            Supp1AccountCode        = "";
            Supp2AccountCode        = "";
            Supp3AccountCode        = "";
            Supp1StockReference     = "";
            Supp2StockReference     = "";
            Supp3StockReference     = "";
            // LastUpdatedTime is a character column of length 8, so it is blanked like the other
            // strings; LastUpdatedDate and the other nullable dates are not touched and stay null
            // on a new instance.
            LastUpdatedTime         = "";
            StocktakeProfileCode    = "";

            // Decimal/Double
            UnitLandedCost          = 0.00M;
            // Only the two landed-cost decimals are set explicitly. On a fresh instance every
            // other decimal is already 0, but calling this on a loaded record resets only the
            // fields listed here and keeps the rest.
            LastUnitLandedCost      = 0.00M;

            // Date Time
            RecordCreationDate      = Now();
            // Both NOT NULL date columns carry OperaRequired, so they are filled from the base
            // class's Now() instead of being left at DateTime.MinValue.
            RecordLastModifiedDate   = Now();
            // The value 1 is what the RecordStatusType getter reports as Active.
            RecordStatus            = 1;
        }

        // Internal method for Pre processing
        internal override void PreSave(CoreContext context)
        {
            // The fetched flag is tested together with the backing field, never the StockItem
            // property itself. Reading the property here could start a database query, or throw
            // when there is no context. If the navigation was assigned or loaded and is not null,
            // its key wins over whatever StockReference currently holds.
            if (__FetchedStockItem && __StockItem != null)
            {
                // For example, a StockReference of "OLD" with StockItem set to an item whose
                // StockReference is "NEW" is saved as "NEW". These parent-key updates run before
                // the child loops below, so the children get the final keys.
                StockReference = __StockItem.StockReference;
            }

            // Same pattern for the warehouse. A navigation that was assigned null sets the flag
            // but leaves WarehouseReference as it was.
            if (__FetchedStockWarehouse && __StockWarehouse != null)
            {
                // The warehouse code is taken from the StockWarehouse object's own
                // WarehouseReference.
                WarehouseReference = __StockWarehouse.WarehouseReference;
            }

            // The context's change tracker decides whether the collection is loaded. Collections
            // never loaded are skipped, so saving does not pull children from the database. Both
            // the loaded check and the null check are needed before the loop.
            if (context.Entry(this).Collection(p => p.StockHistoricalStocks).IsLoaded && StockHistoricalStocks != null)
            {
                // Each loaded historical-stock row gets both parent keys, so renaming the stock or
                // warehouse reference here carries over to these children on save.
                foreach (var subEntity in StockHistoricalStocks)
                {
                    // Plain overwrite: the child's previous warehouse code is discarded.
                    subEntity.WarehouseReference = WarehouseReference;
                    subEntity.StockReference = StockReference;
                }
            }

            // Same loaded-and-non-null guard for the tracking collection.
            if (context.Entry(this).Collection(p => p.StockTrackingOfItems).IsLoaded && StockTrackingOfItems != null)
            {
                // Stock reference is overwritten outright, as for historical stock.
                foreach (var subEntity in StockTrackingOfItems)
                {
                    subEntity.StockReference = StockReference;
                    // Unlike every other child key set here, the tracking row's warehouse value is
                    // not replaced. It is passed to ___InsertText with the parent warehouse, the
                    // child's current value and the arguments 0 and 4. WarehouseReference is a
                    // 4-character column.
                    subEntity.WarehouseReference = ___InsertText(WarehouseReference, subEntity.WarehouseReference, 0, 4);
                }
            }

            // Work orders are linked through differently named properties, so they need their own
            // loop. The remaining collections (GRN lines, transactions, order lines, costing rows)
            // are not updated in this method.
            if (context.Entry(this).Collection(p => p.BOMWorkOrders).IsLoaded && BOMWorkOrders != null)
            {
                foreach (var subEntity in BOMWorkOrders)
                {
                    // The parent warehouse code goes into IntendedWarehouseReference on the work
                    // order.
                    subEntity.IntendedWarehouseReference = WarehouseReference;
                    // The parent stock reference becomes the work order's AssemblyReference.
                    subEntity.AssemblyReference = StockReference;
                }
            }
        }

        // Create a new record ID
        public void SetNewRecordId()
        {
            // Overwrites any existing RecordId with a new value from the base class's NewId(), so
            // calling it on a loaded record changes that record's identity.
            RecordId = NewId();
        }

        /// <summary>
        /// Returns a copier helper class that enables you to copy field values from this model
        /// to another model (a template) in a fluent way.
        /// </summary>
        /// <returns>StockPerWarehouseCopyRecordRequest<returns>
        public StockPerWarehouseCopyRecordRequest CopyRecord()
        {
            // Each call returns a fresh request with this instance as the source and both field
            // lists empty. Without WithFields or ExceptFields, Into therefore copies every field
            // listed in Fields.
            return new StockPerWarehouseCopyRecordRequest(this);
        }

        /// <summary>
        /// Helper class that implements the ability to copy field values from one model to another.
        /// </summary>
        public class StockPerWarehouseCopyRecordRequest
        {
            /// <summary>
            /// The parent model (the source model, the one we are copying field values from).
            /// </summary>
            private StockPerWarehouse ParentEntity { get; set; }

            /// <summary>
            /// The template model (the target model, the one we are copying field values to).
            /// </summary>
            private StockPerWarehouse TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty list means no restriction. Once it holds anything, only the listed fields
            /// are copied.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Exclusion is checked first in every test in Into, so a field present in both lists
            /// is not copied.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Creates an instance of the Copier class providing the (source) parent model.
            /// </summary>
            /// <param name="entity">The source model</param>
            public StockPerWarehouseCopyRecordRequest(StockPerWarehouse entity)
            {
                // Only a reference to the source is kept; values are read from it when Into runs,
                // not now, so later edits to the source are reflected.
                ParentEntity = entity;
            }

            /// <summary>
            /// Sets the fields in the source model to copy to the target template model.
            /// </summary>
            /// <param name="field">The mandatory field.</param>
            /// <param name="fields">Optional variable number of comma separated fields.</param>
            /// <returns>This instance to allow chaining.</returns>
            public StockPerWarehouseCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier inclusion list instead of adding to it, so a second
                // WithFields call discards the first. Example: WithFields(BinNumber, MinimumStock)
                // gives the list [MinimumStock, BinNumber]. Duplicates do no harm because Into
                // only tests Contains.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Sets the fields in the source model to exclude copying from the source model to the target template model.
            /// </summary>
            /// <param name="field">The mandatory field.</param>
            /// <param name="fields">Optional variable number of comma separated fields.</param>
            /// <returns>This instance to allow chaining.</returns>
            public StockPerWarehouseCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Also replaces rather than appends. For example, ExceptFields(StockReference,
                // WarehouseReference) with no WithFields copies every field except the two keys.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies the field values from the source model into the target template model.
            /// </summary>
            /// <param name="template">The target template model.</param>
            public void Into(StockPerWarehouse template)
            {

                // Every block below follows the same rule: copy when the field is not excluded and
                // either no inclusion list exists or the field is in it. Example:
                // WithFields(BinNumber).ExceptFields(BinNumber) copies nothing. RecordId, the
                // creation and modified dates, the foreign-key strings, navigations and
                // collections are absent from Fields and are never copied.
                if (!ExcludedFields.Contains(Fields.ActiveStockId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActiveStockId)))
                    template.ActiveStockId = ParentEntity.ActiveStockId;

                // Strings are immutable, so sharing the reference between source and target is
                // enough.
                if (!ExcludedFields.Contains(Fields.BinNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BinNumber)))
                    template.BinNumber = ParentEntity.BinNumber;

                // Decimal values are copied by value, so later changes on either object do not
                // affect the other.
                if (!ExcludedFields.Contains(Fields.ComponentWip) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ComponentWip)))
                    template.ComponentWip = ParentEntity.ComponentWip;

                if (!ExcludedFields.Contains(Fields.DeliveryChargeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryChargeCode)))
                    template.DeliveryChargeCode = ParentEntity.DeliveryChargeCode;

                if (!ExcludedFields.Contains(Fields.ExtendedDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtendedDescription)))
                    template.ExtendedDescription = ParentEntity.ExtendedDescription;

                if (!ExcludedFields.Contains(Fields.FreeStock) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FreeStock)))
                    template.FreeStock = ParentEntity.FreeStock;

                if (!ExcludedFields.Contains(Fields.LabourCost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LabourCost)))
                    template.LabourCost = ParentEntity.LabourCost;

                if (!ExcludedFields.Contains(Fields.LastCostPrice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastCostPrice)))
                    template.LastCostPrice = ParentEntity.LastCostPrice;

                // Nullable dates are copied as they are, including null, so a null source value
                // clears a date the target already had.
                if (!ExcludedFields.Contains(Fields.LastCountedDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastCountedDate)))
                    template.LastCountedDate = ParentEntity.LastCountedDate;

                if (!ExcludedFields.Contains(Fields.LastCountedQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastCountedQuantity)))
                    template.LastCountedQuantity = ParentEntity.LastCountedQuantity;

                if (!ExcludedFields.Contains(Fields.LastIssueDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastIssueDate)))
                    template.LastIssueDate = ParentEntity.LastIssueDate;

                if (!ExcludedFields.Contains(Fields.LastReceiptDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastReceiptDate)))
                    template.LastReceiptDate = ParentEntity.LastReceiptDate;

                if (!ExcludedFields.Contains(Fields.LastStocktakeAdjustmentQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastStocktakeAdjustmentQuantity)))
                    template.LastStocktakeAdjustmentQuantity = ParentEntity.LastStocktakeAdjustmentQuantity;

                if (!ExcludedFields.Contains(Fields.LastUnitLandedCost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastUnitLandedCost)))
                    template.LastUnitLandedCost = ParentEntity.LastUnitLandedCost;

                if (!ExcludedFields.Contains(Fields.LastUpdatedDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastUpdatedDate)))
                    template.LastUpdatedDate = ParentEntity.LastUpdatedDate;

                // The time string is copied on its own; it is not tied to LastUpdatedDate, so
                // including only one of the two leaves the pair mismatched.
                if (!ExcludedFields.Contains(Fields.LastUpdatedTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastUpdatedTime)))
                    template.LastUpdatedTime = ParentEntity.LastUpdatedTime;

                if (!ExcludedFields.Contains(Fields.MaterialCost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaterialCost)))
                    template.MaterialCost = ParentEntity.MaterialCost;

                if (!ExcludedFields.Contains(Fields.MinimumStock) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MinimumStock)))
                    template.MinimumStock = ParentEntity.MinimumStock;

                // The enum lists periods in alphabetical order, putting 10 to 12 before 1. Each
                // block is independent, so the order does not change what is copied.
                if (!ExcludedFields.Contains(Fields.Period10IssueTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period10IssueTotal)))
                    template.Period10IssueTotal = ParentEntity.Period10IssueTotal;

                if (!ExcludedFields.Contains(Fields.Period11IssueTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period11IssueTotal)))
                    template.Period11IssueTotal = ParentEntity.Period11IssueTotal;

                if (!ExcludedFields.Contains(Fields.Period12IssueTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period12IssueTotal)))
                    template.Period12IssueTotal = ParentEntity.Period12IssueTotal;

                if (!ExcludedFields.Contains(Fields.Period1IssueTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period1IssueTotal)))
                    template.Period1IssueTotal = ParentEntity.Period1IssueTotal;

                if (!ExcludedFields.Contains(Fields.Period2IssueTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period2IssueTotal)))
                    template.Period2IssueTotal = ParentEntity.Period2IssueTotal;

                if (!ExcludedFields.Contains(Fields.Period3IssueTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period3IssueTotal)))
                    template.Period3IssueTotal = ParentEntity.Period3IssueTotal;

                if (!ExcludedFields.Contains(Fields.Period4IssueTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period4IssueTotal)))
                    template.Period4IssueTotal = ParentEntity.Period4IssueTotal;

                if (!ExcludedFields.Contains(Fields.Period5IssueTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period5IssueTotal)))
                    template.Period5IssueTotal = ParentEntity.Period5IssueTotal;

                if (!ExcludedFields.Contains(Fields.Period6IssueTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period6IssueTotal)))
                    template.Period6IssueTotal = ParentEntity.Period6IssueTotal;

                if (!ExcludedFields.Contains(Fields.Period7IssueTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period7IssueTotal)))
                    template.Period7IssueTotal = ParentEntity.Period7IssueTotal;

                if (!ExcludedFields.Contains(Fields.Period8IssueTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period8IssueTotal)))
                    template.Period8IssueTotal = ParentEntity.Period8IssueTotal;

                if (!ExcludedFields.Contains(Fields.Period9IssueTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period9IssueTotal)))
                    template.Period9IssueTotal = ParentEntity.Period9IssueTotal;

                // PeriodCurrentIssueTotal maps to column cs_iss1, so period columns are numbered
                // one higher than the period names.
                if (!ExcludedFields.Contains(Fields.PeriodCurrentIssueTotal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodCurrentIssueTotal)))
                    template.PeriodCurrentIssueTotal = ParentEntity.PeriodCurrentIssueTotal;

                if (!ExcludedFields.Contains(Fields.QuantityAllocated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityAllocated)))
                    template.QuantityAllocated = ParentEntity.QuantityAllocated;

                if (!ExcludedFields.Contains(Fields.QuantityInStock) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityInStock)))
                    template.QuantityInStock = ParentEntity.QuantityInStock;

                if (!ExcludedFields.Contains(Fields.QuantityOnOrder) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityOnOrder)))
                    template.QuantityOnOrder = ParentEntity.QuantityOnOrder;

                // RecordStatus is copyable, so a full copy of a record whose status is Deleted (2)
                // produces a target that is also Deleted.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.ReorderLevel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReorderLevel)))
                    template.ReorderLevel = ParentEntity.ReorderLevel;

                if (!ExcludedFields.Contains(Fields.ReorderQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReorderQuantity)))
                    template.ReorderQuantity = ParentEntity.ReorderQuantity;

                if (!ExcludedFields.Contains(Fields.SaleLeadTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SaleLeadTime)))
                    template.SaleLeadTime = ParentEntity.SaleLeadTime;

                if (!ExcludedFields.Contains(Fields.SalesOrderQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesOrderQuantity)))
                    template.SalesOrderQuantity = ParentEntity.SalesOrderQuantity;

                if (!ExcludedFields.Contains(Fields.ShelfLife) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShelfLife)))
                    template.ShelfLife = ParentEntity.ShelfLife;

                if (!ExcludedFields.Contains(Fields.StockCostPrice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockCostPrice)))
                    template.StockCostPrice = ParentEntity.StockCostPrice;

                if (!ExcludedFields.Contains(Fields.StockHoldingCost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockHoldingCost)))
                    template.StockHoldingCost = ParentEntity.StockHoldingCost;

                // A full copy gives the target the same StockReference as the source; exclude it
                // when the target must keep its own stock reference.
                if (!ExcludedFields.Contains(Fields.StockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference)))
                    template.StockReference = ParentEntity.StockReference;

                if (!ExcludedFields.Contains(Fields.StockSellingPrice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockSellingPrice)))
                    template.StockSellingPrice = ParentEntity.StockSellingPrice;

                if (!ExcludedFields.Contains(Fields.StocktakeProfileCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StocktakeProfileCode)))
                    template.StocktakeProfileCode = ParentEntity.StocktakeProfileCode;

                if (!ExcludedFields.Contains(Fields.Supp1AccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Supp1AccountCode)))
                    template.Supp1AccountCode = ParentEntity.Supp1AccountCode;

                if (!ExcludedFields.Contains(Fields.Supp1Cost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Supp1Cost)))
                    template.Supp1Cost = ParentEntity.Supp1Cost;

                if (!ExcludedFields.Contains(Fields.Supp1LeadTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Supp1LeadTime)))
                    template.Supp1LeadTime = ParentEntity.Supp1LeadTime;

                if (!ExcludedFields.Contains(Fields.Supp1StockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Supp1StockReference)))
                    template.Supp1StockReference = ParentEntity.Supp1StockReference;

                if (!ExcludedFields.Contains(Fields.Supp2AccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Supp2AccountCode)))
                    template.Supp2AccountCode = ParentEntity.Supp2AccountCode;

                if (!ExcludedFields.Contains(Fields.Supp2Cost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Supp2Cost)))
                    template.Supp2Cost = ParentEntity.Supp2Cost;

                if (!ExcludedFields.Contains(Fields.Supp2LeadTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Supp2LeadTime)))
                    template.Supp2LeadTime = ParentEntity.Supp2LeadTime;

                if (!ExcludedFields.Contains(Fields.Supp2StockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Supp2StockReference)))
                    template.Supp2StockReference = ParentEntity.Supp2StockReference;

                if (!ExcludedFields.Contains(Fields.Supp3AccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Supp3AccountCode)))
                    template.Supp3AccountCode = ParentEntity.Supp3AccountCode;

                if (!ExcludedFields.Contains(Fields.Supp3Cost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Supp3Cost)))
                    template.Supp3Cost = ParentEntity.Supp3Cost;

                if (!ExcludedFields.Contains(Fields.Supp3LeadTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Supp3LeadTime)))
                    template.Supp3LeadTime = ParentEntity.Supp3LeadTime;

                if (!ExcludedFields.Contains(Fields.Supp3StockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Supp3StockReference)))
                    template.Supp3StockReference = ParentEntity.Supp3StockReference;

                if (!ExcludedFields.Contains(Fields.UnitLandedCost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UnitLandedCost)))
                    template.UnitLandedCost = ParentEntity.UnitLandedCost;

                // Together with StockReference above, the key pair is copied by default. PreSave
                // on the target later overwrites it only if a StockWarehouse was fetched or
                // assigned on that target.
                if (!ExcludedFields.Contains(Fields.WarehouseReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarehouseReference)))
                    template.WarehouseReference = ParentEntity.WarehouseReference;

                if (!ExcludedFields.Contains(Fields.WarrentyDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarrentyDate)))
                    template.WarrentyDate = ParentEntity.WarrentyDate;

                if (!ExcludedFields.Contains(Fields.WorksOrderAllocated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorksOrderAllocated)))
                    template.WorksOrderAllocated = ParentEntity.WorksOrderAllocated;

                // Last field in the copyable list. Any property added to Fields needs its own
                // block here, or it will silently never be copied.
                if (!ExcludedFields.Contains(Fields.WorksOrderQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorksOrderQuantity)))
                    template.WorksOrderQuantity = ParentEntity.WorksOrderQuantity;

            }

            /// <summary>
            /// Creates a new stock per warehouse record by copying field values from the current model.
            /// </summary>
            /// <returns>New instance of StockPerWarehouse</returns>
            public StockPerWarehouse AsStockPerWarehouse()
            {
                // Target instance of the copy, created one of two ways depending on whether the
                // source has a context.
                StockPerWarehouse stockByWarehouse;

                // With a context, the target comes from GetNewStockPerWarehouse on that
                // CompanyDatabase, called with false and true. Without one, the parameterless
                // constructor is used, leaving the target with no context, no record id and CLR
                // defaults.
                if (ParentEntity.ParentContext != null)
                    stockByWarehouse = ((CompanyDatabase)ParentEntity.ParentContext).GetNewStockPerWarehouse(false, true);
                else
                    stockByWarehouse = new StockPerWarehouse();

                // The same include and exclude rules apply as for a direct Into call. Fields not
                // copied keep whatever the freshly created target started with.
                Into(stockByWarehouse);

                // The target is only constructed and filled here; nothing in this method adds it
                // to a context or saves it.
                return stockByWarehouse;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Use this enum to specify the fields being addressed
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// One member per copyable column property, in alphabetical order, each with a matching
            /// block in Into. Underlying integer values follow declaration order, so inserting a
            /// member renumbers every member after it.
            /// </summary>
            ActiveStockId,
            BinNumber,
            ComponentWip,
            DeliveryChargeCode,
            ExtendedDescription,
            FreeStock,
            LabourCost,
            LastCostPrice,
            LastCountedDate,
            LastCountedQuantity,
            LastIssueDate,
            LastReceiptDate,
            LastStocktakeAdjustmentQuantity,
            LastUnitLandedCost,
            LastUpdatedDate,
            LastUpdatedTime,
            MaterialCost,
            MinimumStock,
            Period10IssueTotal,
            Period11IssueTotal,
            Period12IssueTotal,
            Period1IssueTotal,
            Period2IssueTotal,
            Period3IssueTotal,
            Period4IssueTotal,
            Period5IssueTotal,
            Period6IssueTotal,
            Period7IssueTotal,
            Period8IssueTotal,
            Period9IssueTotal,
            PeriodCurrentIssueTotal,
            QuantityAllocated,
            QuantityInStock,
            QuantityOnOrder,
            RecordStatus,
            ReorderLevel,
            ReorderQuantity,
            SaleLeadTime,
            SalesOrderQuantity,
            ShelfLife,
            StockCostPrice,
            StockHoldingCost,
            StockReference,
            StockSellingPrice,
            StocktakeProfileCode,
            Supp1AccountCode,
            Supp1Cost,
            Supp1LeadTime,
            Supp1StockReference,
            Supp2AccountCode,
            Supp2Cost,
            Supp2LeadTime,
            Supp2StockReference,
            Supp3AccountCode,
            Supp3Cost,
            Supp3LeadTime,
            Supp3StockReference,
            UnitLandedCost,
            WarehouseReference,
            WarrentyDate,
            WorksOrderAllocated,
            WorksOrderQuantity,
        }

        /// <summary>
        /// WarehouseReference - (cs_whar)
        /// Character String (Length 4)
        /// </summary>
        [Column("cs_whar"), DisplayAttribute(Name = "Warehouse Code")]
        [OperaRequired(ErrorMessage = "Warehouse Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string WarehouseReference { get; set; }

        /// <summary>
        /// Passing true to Obsolete makes any use of this column-named alias a compile-time error.
        /// NotMapped keeps it out of the table mapping, so only WarehouseReference reads or writes
        /// cs_whar.
        /// </summary>
        [Obsolete("Use property 'WarehouseReference' instead.", true)]
        [NotMapped]
        public virtual string _cs_whar { get; set; }

        /// <summary>
        /// StockReference - (cs_ref)
        /// Character String (Length 30)
        /// </summary>
        [Column("cs_ref"), DisplayAttribute(Name = "Stock Reference")]
        [OperaRequired(ErrorMessage = "Stock Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string StockReference { get; set; }

        /// <summary>
        /// Same compile-time block for the stock reference alias. Its real property is the key that
        /// PreSave copies to children and that the StockItem getter queries by.
        /// </summary>
        [Obsolete("Use property 'StockReference' instead.", true)]
        [NotMapped]
        public virtual string _cs_ref { get; set; }

        /// <summary>
        /// QuantityInStock - (cs_instock)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_instock"), DisplayAttribute(Name = "Quantity In Stock")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityInStock { get; set; }

        /// <summary>
        /// The Range on QuantityInStock runs only when data-annotation validation is run, not when
        /// the property is set. The bounds differ by one digit: -99,999,999 passes and -100,000,000
        /// fails, while the upper limit is 999,999,999.
        /// </summary>
        [Obsolete("Use property 'QuantityInStock' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_instock { get; set; }

        /// <summary>
        /// FreeStock - (cs_freest)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_freest"), DisplayAttribute(Name = "Free Stock")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FreeStock { get; set; }

        /// <summary>
        /// FreeStock allows a wider span than the other quantities, from -99,999,999,999 to
        /// 999,999,999,999.
        /// </summary>
        [Obsolete("Use property 'FreeStock' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_freest { get; set; }

        /// <summary>
        /// QuantityAllocated - (cs_alloc)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_alloc"), DisplayAttribute(Name = "Quantity Allocated")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityAllocated { get; set; }

        /// <summary>
        /// Alias for the allocated quantity; it shares the nine-digit positive limit used by most
        /// quantity columns.
        /// </summary>
        [Obsolete("Use property 'QuantityAllocated' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_alloc { get; set; }

        /// <summary>
        /// QuantityOnOrder - (cs_order)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_order"), DisplayAttribute(Name = "Quantity On Order")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityOnOrder { get; set; }

        /// <summary>
        /// Alias for the on-order quantity; the property itself is a plain value not linked to any
        /// order collection in this class.
        /// </summary>
        [Obsolete("Use property 'QuantityOnOrder' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_order { get; set; }

        /// <summary>
        /// SalesOrderQuantity - (cs_saleord)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_saleord"), DisplayAttribute(Name = "Sales Order Quantity")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SalesOrderQuantity { get; set; }

        /// <summary>
        /// Alias for the sales order quantity column cs_saleord.
        /// </summary>
        [Obsolete("Use property 'SalesOrderQuantity' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_saleord { get; set; }

        /// <summary>
        /// ExtendedDescription - (cs_exten)
        /// Character String (Length 15)
        /// </summary>
        [Column("cs_exten"), DisplayAttribute(Name = "Extended Description")]
        public virtual string ExtendedDescription { get; set; }

        /// <summary>
        /// ExtendedDescription has no Range or required attribute; the length 15 in its summary is
        /// not enforced by any attribute on the property.
        /// </summary>
        [Obsolete("Use property 'ExtendedDescription' instead.", true)]
        [NotMapped]
        public virtual string _cs_exten { get; set; }

        /// <summary>
        /// BinNumber - (cs_bin)
        /// Character String (Length 8)
        /// </summary>
        [Column("cs_bin"), DisplayAttribute(Name = "Bin Number")]
        public virtual string BinNumber { get; set; }

        /// <summary>
        /// Bin number alias; like the other optional strings, the property is set to an empty
        /// string by SetDefaultValues rather than left null.
        /// </summary>
        [Obsolete("Use property 'BinNumber' instead.", true)]
        [NotMapped]
        public virtual string _cs_bin { get; set; }

        /// <summary>
        /// ReorderLevel - (cs_reordl)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_reordl"), DisplayAttribute(Name = "Reorder Level")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ReorderLevel { get; set; }

        /// <summary>
        /// The reorder columns use a narrower range: -9,999,999 to 99,999,999.
        /// </summary>
        [Obsolete("Use property 'ReorderLevel' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_reordl { get; set; }

        /// <summary>
        /// ReorderQuantity - (cs_reordq)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_reordq"), DisplayAttribute(Name = "Reorder Quantity")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ReorderQuantity { get; set; }

        /// <summary>
        /// Reorder quantity shares the reorder level's eight-digit upper bound.
        /// </summary>
        [Obsolete("Use property 'ReorderQuantity' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_reordq { get; set; }

        /// <summary>
        /// MinimumStock - (cs_minst)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_minst"), DisplayAttribute(Name = "Minimum Stock")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MinimumStock { get; set; }

        /// <summary>
        /// Minimum stock uses the same narrower range as the reorder fields.
        /// </summary>
        [Obsolete("Use property 'MinimumStock' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_minst { get; set; }

        /// <summary>
        /// DeliveryChargeCode - (cs_delch)
        /// Character String (Length 4)
        /// </summary>
        [Column("cs_delch"), DisplayAttribute(Name = "Delivery Charge Code")]
        public virtual string DeliveryChargeCode { get; set; }

        /// <summary>
        /// Delivery charge code is a 4-character string with no validation attribute.
        /// </summary>
        [Obsolete("Use property 'DeliveryChargeCode' instead.", true)]
        [NotMapped]
        public virtual string _cs_delch { get; set; }

        /// <summary>
        /// Supp1AccountCode - (cs_supp1)
        /// Character String (Length 10)
        /// </summary>
        [Column("cs_supp1"), DisplayAttribute(Name = "Supp. 1 Account Code")]
        public virtual string Supp1AccountCode { get; set; }

        /// <summary>
        /// Supplier 1 account code is not synchronised with the PurchaseAccount navigation below;
        /// each has to be set on its own.
        /// </summary>
        [Obsolete("Use property 'Supp1AccountCode' instead.", true)]
        [NotMapped]
        public virtual string _cs_supp1 { get; set; }

        /// <summary>
        /// Supp2AccountCode - (cs_supp2)
        /// Character String (Length 10)
        /// </summary>
        [Column("cs_supp2"), DisplayAttribute(Name = "Supp. 2 Account Code")]
        public virtual string Supp2AccountCode { get; set; }

        /// <summary>
        /// Second supplier account code; no navigation property exists for it in this class.
        /// </summary>
        [Obsolete("Use property 'Supp2AccountCode' instead.", true)]
        [NotMapped]
        public virtual string _cs_supp2 { get; set; }

        /// <summary>
        /// Supp3AccountCode - (cs_supp3)
        /// Character String (Length 10)
        /// </summary>
        [Column("cs_supp3"), DisplayAttribute(Name = "Supp. 3 Account Code")]
        public virtual string Supp3AccountCode { get; set; }

        /// <summary>
        /// Third supplier account code, likewise without a navigation.
        /// </summary>
        [Obsolete("Use property 'Supp3AccountCode' instead.", true)]
        [NotMapped]
        public virtual string _cs_supp3 { get; set; }

        /// <summary>
        /// Supp1StockReference - (cs_supcod1)
        /// Character String (Length 30)
        /// </summary>
        [Column("cs_supcod1"), DisplayAttribute(Name = "Supp. 1 Stock Ref")]
        public virtual string Supp1StockReference { get; set; }

        /// <summary>
        /// Supplier stock references are 30 characters, the same length as the main StockReference.
        /// </summary>
        [Obsolete("Use property 'Supp1StockReference' instead.", true)]
        [NotMapped]
        public virtual string _cs_supcod1 { get; set; }

        /// <summary>
        /// Supp2StockReference - (cs_supcod2)
        /// Character String (Length 30)
        /// </summary>
        [Column("cs_supcod2"), DisplayAttribute(Name = "Supp. 2 Stock Ref")]
        public virtual string Supp2StockReference { get; set; }

        /// <summary>
        /// Alias for the second supplier's stock reference column.
        /// </summary>
        [Obsolete("Use property 'Supp2StockReference' instead.", true)]
        [NotMapped]
        public virtual string _cs_supcod2 { get; set; }

        /// <summary>
        /// Supp3StockReference - (cs_supcod3)
        /// Character String (Length 30)
        /// </summary>
        [Column("cs_supcod3"), DisplayAttribute(Name = "Supp. 3 Stock Ref")]
        public virtual string Supp3StockReference { get; set; }

        /// <summary>
        /// Alias for the third supplier's stock reference column.
        /// </summary>
        [Obsolete("Use property 'Supp3StockReference' instead.", true)]
        [NotMapped]
        public virtual string _cs_supcod3 { get; set; }

        /// <summary>
        /// Supp1Cost - (cs_supcos1)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_supcos1"), DisplayAttribute(Name = "Supp. 1 Cost")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Supp1Cost { get; set; }

        /// <summary>
        /// Supplier costs share the -99,999,999 to 999,999,999 range.
        /// </summary>
        [Obsolete("Use property 'Supp1Cost' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_supcos1 { get; set; }

        /// <summary>
        /// Supp2Cost - (cs_supcos2)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_supcos2"), DisplayAttribute(Name = "Supp. 2 Cost")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Supp2Cost { get; set; }

        /// <summary>
        /// Alias for the second supplier cost column.
        /// </summary>
        [Obsolete("Use property 'Supp2Cost' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_supcos2 { get; set; }

        /// <summary>
        /// Supp3Cost - (cs_supcos3)
        /// Decimal 3 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_supcos3"), DisplayAttribute(Name = "Supp. 3 Cost")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Supp3Cost { get; set; }

        /// <summary>
        /// Alias for the third supplier cost column; its Range attribute matches the other two
        /// supplier costs.
        /// </summary>
        [Obsolete("Use property 'Supp3Cost' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_supcos3 { get; set; }

        /// <summary>
        /// Supp1LeadTime - (cs_supltm1)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_supltm1"), DisplayAttribute(Name = "Supp. 1 Lead Time")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Supp1LeadTime { get; set; }

        /// <summary>
        /// Lead times are limited to -99 through 999.
        /// </summary>
        [Obsolete("Use property 'Supp1LeadTime' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_supltm1 { get; set; }

        /// <summary>
        /// Supp2LeadTime - (cs_supltm2)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_supltm2"), DisplayAttribute(Name = "Supp. 2 Lead Time")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Supp2LeadTime { get; set; }

        /// <summary>
        /// Alias for the second supplier lead time column.
        /// </summary>
        [Obsolete("Use property 'Supp2LeadTime' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_supltm2 { get; set; }

        /// <summary>
        /// Supp3LeadTime - (cs_supltm3)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_supltm3"), DisplayAttribute(Name = "Supp. 3 Lead Time")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Supp3LeadTime { get; set; }

        /// <summary>
        /// Alias for the third supplier lead time column.
        /// </summary>
        [Obsolete("Use property 'Supp3LeadTime' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_supltm3 { get; set; }

        /// <summary>
        /// PeriodCurrentIssueTotal - (cs_iss1)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_iss1"), DisplayAttribute(Name = "Per.Cur.Issue Total")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PeriodCurrentIssueTotal { get; set; }

        /// <summary>
        /// Issue totals allow -9,999,999,999 to 99,999,999,999.
        /// </summary>
        [Obsolete("Use property 'PeriodCurrentIssueTotal' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_iss1 { get; set; }

        /// <summary>
        /// Period1IssueTotal - (cs_iss2)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_iss2"), DisplayAttribute(Name = "Per.  1 Issue Total")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Period1IssueTotal { get; set; }

        /// <summary>
        /// Period 1 reads and writes cs_iss2, one column up from its period number.
        /// </summary>
        [Obsolete("Use property 'Period1IssueTotal' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_iss2 { get; set; }

        /// <summary>
        /// Period2IssueTotal - (cs_iss3)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_iss3"), DisplayAttribute(Name = "Per.  2 Issue Total")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Period2IssueTotal { get; set; }

        /// <summary>
        /// Period 2 uses cs_iss3, following the same offset.
        /// </summary>
        [Obsolete("Use property 'Period2IssueTotal' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_iss3 { get; set; }

        /// <summary>
        /// Period3IssueTotal - (cs_iss4)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_iss4"), DisplayAttribute(Name = "Per.  3 Issue Total")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Period3IssueTotal { get; set; }

        /// <summary>
        /// Period 3 uses cs_iss4.
        /// </summary>
        [Obsolete("Use property 'Period3IssueTotal' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_iss4 { get; set; }

        /// <summary>
        /// Period4IssueTotal - (cs_iss5)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_iss5"), DisplayAttribute(Name = "Per.  4 Issue Total")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Period4IssueTotal { get; set; }

        /// <summary>
        /// Period 4 uses cs_iss5.
        /// </summary>
        [Obsolete("Use property 'Period4IssueTotal' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_iss5 { get; set; }

        /// <summary>
        /// Period5IssueTotal - (cs_iss6)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_iss6"), DisplayAttribute(Name = "Per.  5 Issue Total")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Period5IssueTotal { get; set; }

        /// <summary>
        /// Period 5 uses cs_iss6.
        /// </summary>
        [Obsolete("Use property 'Period5IssueTotal' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_iss6 { get; set; }

        /// <summary>
        /// Period6IssueTotal - (cs_iss7)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_iss7"), DisplayAttribute(Name = "Per.  6 Issue Total")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Period6IssueTotal { get; set; }

        /// <summary>
        /// Period 6 uses cs_iss7.
        /// </summary>
        [Obsolete("Use property 'Period6IssueTotal' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_iss7 { get; set; }

        /// <summary>
        /// Period7IssueTotal - (cs_iss8)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_iss8"), DisplayAttribute(Name = "Per.  7 Issue Total")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Period7IssueTotal { get; set; }

        /// <summary>
        /// Period 7 uses cs_iss8.
        /// </summary>
        [Obsolete("Use property 'Period7IssueTotal' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_iss8 { get; set; }

        /// <summary>
        /// Period8IssueTotal - (cs_iss9)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_iss9"), DisplayAttribute(Name = "Per.  8 Issue Total")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Period8IssueTotal { get; set; }

        /// <summary>
        /// Period 8 uses cs_iss9.
        /// </summary>
        [Obsolete("Use property 'Period8IssueTotal' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_iss9 { get; set; }

        /// <summary>
        /// Period9IssueTotal - (cs_iss10)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_iss10"), DisplayAttribute(Name = "Per.  9 Issue Total")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Period9IssueTotal { get; set; }

        /// <summary>
        /// Period 9 uses cs_iss10.
        /// </summary>
        [Obsolete("Use property 'Period9IssueTotal' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_iss10 { get; set; }

        /// <summary>
        /// Period10IssueTotal - (cs_iss11)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_iss11"), DisplayAttribute(Name = "Per. 10 Issue Total")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Period10IssueTotal { get; set; }

        /// <summary>
        /// Period 10 uses cs_iss11.
        /// </summary>
        [Obsolete("Use property 'Period10IssueTotal' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_iss11 { get; set; }

        /// <summary>
        /// Period11IssueTotal - (cs_iss12)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_iss12"), DisplayAttribute(Name = "Per. 11 Issue Total")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Period11IssueTotal { get; set; }

        /// <summary>
        /// Period 11 uses cs_iss12.
        /// </summary>
        [Obsolete("Use property 'Period11IssueTotal' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_iss12 { get; set; }

        /// <summary>
        /// Period12IssueTotal - (cs_iss13)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_iss13"), DisplayAttribute(Name = "Per. 12 Issue Total")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Period12IssueTotal { get; set; }

        /// <summary>
        /// Period 12 uses cs_iss13, the last of the thirteen issue columns.
        /// </summary>
        [Obsolete("Use property 'Period12IssueTotal' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_iss13 { get; set; }

        /// <summary>
        /// LastIssueDate - (cs_lastiss)
        /// Date Nullable
        /// </summary>
        [Column("cs_lastiss"), DisplayAttribute(Name = "Last Issue Date")]
        public virtual DateTime? LastIssueDate { get; set; }

        /// <summary>
        /// Dates such as LastIssueDate are nullable and never set by SetDefaultValues, so a new
        /// record leaves them null.
        /// </summary>
        [Obsolete("Use property 'LastIssueDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _cs_lastiss { get; set; }

        /// <summary>
        /// LastReceiptDate - (cs_lastrct)
        /// Date Nullable
        /// </summary>
        [Column("cs_lastrct"), DisplayAttribute(Name = "Last Receipt Date")]
        public virtual DateTime? LastReceiptDate { get; set; }

        /// <summary>
        /// Alias for the last receipt date column.
        /// </summary>
        [Obsolete("Use property 'LastReceiptDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _cs_lastrct { get; set; }

        /// <summary>
        /// ShelfLife - (cs_shelf)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_shelf"), DisplayAttribute(Name = "Shelf Life")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ShelfLife { get; set; }

        /// <summary>
        /// Shelf life shares the lead-time range of -99 to 999.
        /// </summary>
        [Obsolete("Use property 'ShelfLife' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_shelf { get; set; }

        /// <summary>
        /// SaleLeadTime - (cs_saletim)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_saletim"), DisplayAttribute(Name = "Sale Lead Time")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SaleLeadTime { get; set; }

        /// <summary>
        /// Sale lead time likewise allows -99 to 999.
        /// </summary>
        [Obsolete("Use property 'SaleLeadTime' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_saletim { get; set; }

        /// <summary>
        /// WarrentyDate - (cs_wardate)
        /// Date Nullable
        /// </summary>
        [Column("cs_wardate"), DisplayAttribute(Name = "Warrenty Date")]
        public virtual DateTime? WarrentyDate { get; set; }

        /// <summary>
        /// Alias keeps the property's spelling, WarrentyDate, in its message, so both names must
        /// change together.
        /// </summary>
        [Obsolete("Use property 'WarrentyDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _cs_wardate { get; set; }

        /// <summary>
        /// StockHoldingCost - (cs_shldcst)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_shldcst"), DisplayAttribute(Name = "Stock Holding Cost")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal StockHoldingCost { get; set; }

        /// <summary>
        /// Holding cost uses the common nine-digit range.
        /// </summary>
        [Obsolete("Use property 'StockHoldingCost' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_shldcst { get; set; }

        /// <summary>
        /// StockCostPrice - (cs_cost)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_cost"), DisplayAttribute(Name = "Stock Cost Price")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal StockCostPrice { get; set; }

        /// <summary>
        /// Alias for the cost price column.
        /// </summary>
        [Obsolete("Use property 'StockCostPrice' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_cost { get; set; }

        /// <summary>
        /// StockSellingPrice - (cs_sell)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_sell"), DisplayAttribute(Name = "Stock Selling Price")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal StockSellingPrice { get; set; }

        /// <summary>
        /// Alias for the selling price column.
        /// </summary>
        [Obsolete("Use property 'StockSellingPrice' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_sell { get; set; }

        /// <summary>
        /// LastCostPrice - (cs_lcost)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_lcost"), DisplayAttribute(Name = "Last Cost Price")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LastCostPrice { get; set; }

        /// <summary>
        /// Alias for the last cost price column.
        /// </summary>
        [Obsolete("Use property 'LastCostPrice' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_lcost { get; set; }

        /// <summary>
        /// WorksOrderAllocated - (cs_woalloc)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_woalloc"), DisplayAttribute(Name = "WO Allocated")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WorksOrderAllocated { get; set; }

        /// <summary>
        /// Works order allocation and quantity are plain values; the BOMWorkOrders collection does
        /// not recompute them.
        /// </summary>
        [Obsolete("Use property 'WorksOrderAllocated' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_woalloc { get; set; }

        /// <summary>
        /// WorksOrderQuantity - (cs_workord)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_workord"), DisplayAttribute(Name = "Works Order Qty")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal WorksOrderQuantity { get; set; }

        /// <summary>
        /// Alias for the works order quantity column.
        /// </summary>
        [Obsolete("Use property 'WorksOrderQuantity' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_workord { get; set; }

        /// <summary>
        /// ComponentWip - (cs_compwip)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_compwip"), DisplayAttribute(Name = "Component WIP")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ComponentWip { get; set; }

        /// <summary>
        /// Alias for the component WIP column.
        /// </summary>
        [Obsolete("Use property 'ComponentWip' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_compwip { get; set; }

        /// <summary>
        /// MaterialCost - (cs_matcost)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_matcost"), DisplayAttribute(Name = "Material Cost")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MaterialCost { get; set; }

        /// <summary>
        /// Alias for the material cost column.
        /// </summary>
        [Obsolete("Use property 'MaterialCost' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_matcost { get; set; }

        /// <summary>
        /// LabourCost - (cs_labcost)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_labcost"), DisplayAttribute(Name = "Labour Cost")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LabourCost { get; set; }

        /// <summary>
        /// Alias for the labour cost column.
        /// </summary>
        [Obsolete("Use property 'LabourCost' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_labcost { get; set; }

        /// <summary>
        /// LastUpdatedDate - (cs_lupdate)
        /// Date Nullable
        /// </summary>
        [Column("cs_lupdate"), DisplayAttribute(Name = "Last Updated Date")]
        public virtual DateTime? LastUpdatedDate { get; set; }

        /// <summary>
        /// Alias for the last updated date, a nullable date kept apart from the string time below.
        /// </summary>
        [Obsolete("Use property 'LastUpdatedDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _cs_lupdate { get; set; }

        /// <summary>
        /// LastUpdatedTime - (cs_luptime)
        /// Character String (Length 8)
        /// </summary>
        [Column("cs_luptime"), DisplayAttribute(Name = "Last Updated Time")]
        public virtual string LastUpdatedTime { get; set; }

        /// <summary>
        /// The time is held as an 8-character string, not a DateTime.
        /// </summary>
        [Obsolete("Use property 'LastUpdatedTime' instead.", true)]
        [NotMapped]
        public virtual string _cs_luptime { get; set; }

        /// <summary>
        /// StocktakeProfileCode - (cs_takepr)
        /// Character String (Length 4)
        /// </summary>
        [Column("cs_takepr"), DisplayAttribute(Name = "Stocktake Profile")]
        public virtual string StocktakeProfileCode { get; set; }

        /// <summary>
        /// Stocktake profile code is not synchronised with the StockTakeProfile navigation.
        /// </summary>
        [Obsolete("Use property 'StocktakeProfileCode' instead.", true)]
        [NotMapped]
        public virtual string _cs_takepr { get; set; }

        /// <summary>
        /// LastCountedDate - (cs_takedte)
        /// Date Nullable
        /// </summary>
        [Column("cs_takedte"), DisplayAttribute(Name = "Last Counted Date")]
        public virtual DateTime? LastCountedDate { get; set; }

        /// <summary>
        /// Alias for the last counted date column.
        /// </summary>
        [Obsolete("Use property 'LastCountedDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _cs_takedte { get; set; }

        /// <summary>
        /// LastCountedQuantity - (cs_takeqty)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_takeqty"), DisplayAttribute(Name = "Last Counted Quantity")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LastCountedQuantity { get; set; }

        /// <summary>
        /// Last counted quantity uses the wider issue-total range.
        /// </summary>
        [Obsolete("Use property 'LastCountedQuantity' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_takeqty { get; set; }

        /// <summary>
        /// ActiveStockId - (cs_takeid)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_takeid"), DisplayAttribute(Name = "Active Stock ID")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ActiveStockId { get; set; }

        /// <summary>
        /// ActiveStockId is limited to -99,999 through 999,999.
        /// </summary>
        [Obsolete("Use property 'ActiveStockId' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_takeid { get; set; }

        /// <summary>
        /// LastStocktakeAdjustmentQuantity - (cs_takeadj)
        /// Decimal 0 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_takeadj"), DisplayAttribute(Name = "Last Stocktake Adjustment Qty")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LastStocktakeAdjustmentQuantity { get; set; }

        /// <summary>
        /// Alias for the last stocktake adjustment column.
        /// </summary>
        [Obsolete("Use property 'LastStocktakeAdjustmentQuantity' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_takeadj { get; set; }

        /// <summary>
        /// UnitLandedCost - (cs_lc)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_lc"), DisplayAttribute(Name = "Unit Landed Cost")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal UnitLandedCost { get; set; }

        /// <summary>
        /// Landed costs allow -999,999,999 to 9,999,999,999; SetDefaultValues zeroes both.
        /// </summary>
        [Obsolete("Use property 'UnitLandedCost' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_lc { get; set; }

        /// <summary>
        /// LastUnitLandedCost - (cs_llc)
        /// Decimal 2 DecimalPlaces Nullable
        /// </summary>
        [Column("cs_llc"), DisplayAttribute(Name = "Last Unit Landed Cost")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LastUnitLandedCost { get; set; }

        /// <summary>
        /// Alias for the last unit landed cost column.
        /// </summary>
        [Obsolete("Use property 'LastUnitLandedCost' instead.", true)]
        [NotMapped]
        public virtual decimal _cs_llc { get; set; }

        /// <summary>
        /// RecordCreationDate - (datecreated)
        /// Date NOT NULL
        /// </summary>
        [Column("datecreated"), DisplayAttribute(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// RecordCreationDate is a non-nullable DateTime, so without SetDefaultValues it holds
        /// DateTime.MinValue.
        /// </summary>
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        [NotMapped]
        public virtual System.DateTime _datecreated { get; set; }

        /// <summary>
        /// RecordLastModifiedDate - (datemodified)
        /// Date NOT NULL
        /// </summary>
        [Column("datemodified"), DisplayAttribute(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Like the creation date, the modified date is only set by SetDefaultValues or the caller;
        /// nothing here refreshes it on save.
        /// </summary>
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        [NotMapped]
        public virtual System.DateTime _datemodified { get; set; }

        /// <summary>
        /// RecordStatus - (state)
        /// SmallIntegerNotNull NOT NULL
        /// </summary>
        [Column("state"), DisplayAttribute(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// RecordStatus is the raw short behind RecordStatusType; the alias blocks direct use of
        /// the column name.
        /// </summary>
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        [NotMapped]
        public virtual short _state { get; set; }

        #region Virtual properties for subentities

        /// <summary>
        /// Collection of StockHistoricalStock. Maps to subtable StockHistoricalStock from primary table cstwh via foreign key field cs_ref on table STOHST
        /// </summary>
        [DisplayAttribute(Name = "Collection of Historical Stocks")]
        public virtual ICollection<StockHistoricalStock> StockHistoricalStocks { get; set; }

        /// <summary>
        /// Collection of StockGRNLine. Maps to subtable StockGRNLine from primary table cstwh via foreign key field cs_ref on table gltxd
        /// </summary>
        [DisplayAttribute(Name = "Collection of G.R.N. Lines")]
        public virtual ICollection<StockGRNLine> StockGRNLines { get; set; }

        /// <summary>
        /// Collection of StockTransaction. Maps to subtable StockTransaction from primary table cstwh via foreign key field cs_ref on table cstran
        /// </summary>
        [DisplayAttribute(Name = "Collection of Transactions")]
        public virtual ICollection<StockTransaction> StockTransactions { get; set; }

        /// <summary>
        /// Collection of StockTrackingOfItem. Maps to subtable StockTrackingOfItem from primary table cstwh via foreign key field cs_ref on table cstrack
        /// </summary>
        [DisplayAttribute(Name = "Collection of Tracking of Items")]
        public virtual ICollection<StockTrackingOfItem> StockTrackingOfItems { get; set; }

        /// <summary>
        /// Collection of POPModelOrderLine. Maps to subtable POPModelOrderLine from primary table cstwh via foreign key field cs_ref on table stomodit
        /// </summary>
        [DisplayAttribute(Name = "Collection of Model Order Lines")]
        public virtual ICollection<POPModelOrderLine> POPModelOrderLines { get; set; }

        /// <summary>
        /// Collection of POPOrderLine. Maps to subtable POPOrderLine from primary table cstwh via foreign key field cs_ref on table strsop
        /// </summary>
        [DisplayAttribute(Name = "Collection of Order Lines")]
        public virtual ICollection<POPOrderLine> POPOrderLines { get; set; }

        /// <summary>
        /// Collection of CostingBatchDetail. Maps to subtable CostingBatchDetail from primary table cstwh via foreign key field cbat_refer on table cstbad
        /// </summary>
        [DisplayAttribute(Name = "Collection of Batch Details")]
        public virtual ICollection<CostingBatchDetail> CostingBatchDetails { get; set; }

        /// <summary>
        /// Collection of CostingWorkInProgress. Maps to subtable CostingWorkInProgress from primary table cstwh via foreign key field cs_ref on table cstpwip
        /// </summary>
        [DisplayAttribute(Name = "Collection of Work in Progress")]
        public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }

        /// <summary>
        /// Collection of BOMWorkOrder. Maps to subtable BOMWorkOrder from primary table cstwh via foreign key field cs_assemb on table worhdr
        /// </summary>
        [DisplayAttribute(Name = "Collection of Work Orders")]
        public virtual ICollection<BOMWorkOrder> BOMWorkOrders { get; set; }

        #endregion

        #region Virtual properties for connecting with foreign table data

        /// <summary>
        /// Virtual property used for performing the interconnection with table 'cstock'
        /// </summary>
        [Column("_fk_company_cstwh_cname_stockitem_cn_ref"), DisplayAttribute(Name = "Foreign key field for cname to cstwh - StockItem to StockPerWarehouses")]
        public virtual string _VirtualForeignKeyForfkcompanycstwhcnamestockitemcnref { get; set; }

        /// <summary>
        /// Alias blocked at compile time; use the underscore-prefixed foreign-key property instead.
        /// </summary>
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanycstwhcnamestockitemcnref' instead.", true)]
        [NotMapped]
        public virtual string __fk_company_cstwh_cname_stockitem_cn_ref { get; set; }

        /// <summary>
        /// StockItem - Maps to table cstock where PrimaryKeyfield cn_ref is equal ForeignKeyfield cs_ref on table cstwh
        /// Virtual foreign key property
        /// </summary>
        [DisplayAttribute(Name = "Names (Stk)")]
        public virtual StockItem StockItem
        {
            // Queries only on first read, and only when nothing has been fetched or assigned, the
            // virtual foreign-key string is null and the backing field is empty. If that string
            // holds any value, no query runs and the getter returns the backing field, which is
            // null unless set.
            get
            {
                // All three conditions must hold; a set fetched flag alone is enough to stop any
                // further query.
                if (!__FetchedStockItem && _VirtualForeignKeyForfkcompanycstwhcnamestockitemcnref == null && __StockItem == null)
                {

                    // An explicit reference cast: a ParentContext of another type throws
                    // InvalidCastException, while a null context passes through as null and is
                    // caught just below.
                    CompanyDatabase _Database = (CompanyDatabase)ParentContext;

                    if (_Database == null)
                    {
                        // Reached when the instance was created without a context, for example by
                        // the parameterless constructor, and StockItem was never assigned.
                        throw new Exception("Unable to obtain parent context");
                    }

                    // Backing field not present, retrieve the details from the database table
                    __StockItem = _Database.StockItems.FirstOrDefault(p => p.StockReference == StockReference);
                    // Set even when FirstOrDefault finds no match, so a missing item is cached as
                    // null and not searched again. Changing StockReference later does not refresh
                    // the cached item.
                    __FetchedStockItem = true;


                }

                // Either the cached or freshly loaded item, or null when none matched or the
                // foreign-key string was set.
                return __StockItem;

            }
            set
            {
                // Assigning marks the navigation as fetched, so the getter never queries
                // afterwards, and PreSave copies the item's StockReference into this record when
                // the value is not null.
                __FetchedStockItem = true;
                __StockItem = value;
            }
        }

        /// <summary>
        /// Backing field for StockItem
        /// </summary>
        private StockItem __StockItem = null;


        /// <summary>
        /// Represents whether the navigation property StockItem was fetched.
        /// </summary>
        private bool __FetchedStockItem = false;


        /// <summary>
        /// PurchaseAccount - Maps to table nacnt where PrimaryKeyfield ac_code is equal ForeignKeyfield cs_supp1 on table cstwh
        /// Virtual foreign key property
        /// </summary>
        [DisplayAttribute(Name = "Accounts (PL)")]
        public virtual PurchaseAccount PurchaseAccount
        {
            // Plain auto-property with no lazy loading; it stays null unless set, and nothing in
            // this class copies its key into Supp1AccountCode.
            get;
            set;
        }

        /// <summary>
        /// StockTakeProfile - Maps to table ctake where PrimaryKeyfield cp_code is equal ForeignKeyfield cs_takepr on table cstwh
        /// Virtual foreign key property
        /// </summary>
        [DisplayAttribute(Name = "Stock Take Profile")]
        public virtual StockTakeProfile StockTakeProfile
        {
            // Also a plain auto-property; StocktakeProfileCode is not updated from it in PreSave.
            get;
            set;
        }

        /// <summary>
        /// Virtual property used for performing the interconnection with table 'cware'
        /// </summary>
        [Column("_fk_company_cstwh_cware_stockwarehouse_cw_code"), DisplayAttribute(Name = "Foreign key field for cware to cstwh - StockWarehouse to StockPerWarehouses")]
        public virtual string _VirtualForeignKeyForfkcompanycstwhcwarestockwarehousecwcode { get; set; }

        /// <summary>
        /// Alias blocked at compile time; use the underscore-prefixed warehouse foreign-key
        /// property instead.
        /// </summary>
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanycstwhcwarestockwarehousecwcode' instead.", true)]
        [NotMapped]
        public virtual string __fk_company_cstwh_cware_stockwarehouse_cw_code { get; set; }

        /// <summary>
        /// StockWarehouse - Maps to table cware where PrimaryKeyfield cw_code is equal ForeignKeyfield cs_whar on table cstwh
        /// Virtual foreign key property
        /// </summary>
        [DisplayAttribute(Name = "Warehouse")]
        public virtual StockWarehouse StockWarehouse
        {
            // Mirrors the StockItem getter. It loads the warehouse whose WarehouseReference equals
            // this record's one time, and only when nothing was fetched, the foreign-key string is
            // null and the backing field is empty.
            get
            {
                if (!__FetchedStockWarehouse && _VirtualForeignKeyForfkcompanycstwhcwarestockwarehousecwcode == null && __StockWarehouse == null)
                {

                    // Same cast rule as for StockItem: the wrong context type throws, and null
                    // falls through to the check below.
                    CompanyDatabase _Database = (CompanyDatabase)ParentContext;

                    if (_Database == null)
                    {
                        // Thrown when there is no context and no warehouse was assigned
                        // beforehand.
                        throw new Exception("Unable to obtain parent context");
                    }

                    // Backing field not present, retrieve the details from the database table
                    __StockWarehouse = _Database.StockWarehouses.FirstOrDefault(p => p.WarehouseReference == WarehouseReference);
                    // A missing warehouse is cached as null; later changes to WarehouseReference
                    // are not reflected until the property is assigned again.
                    __FetchedStockWarehouse = true;


                }

                // Returns the cached warehouse, which may be null.
                return __StockWarehouse;

            }
            set
            {
                // Marks the navigation as fetched, which PreSave relies on before copying the
                // warehouse's code into WarehouseReference.
                __FetchedStockWarehouse = true;
                __StockWarehouse = value;
            }
        }

        /// <summary>
        /// Backing field for StockWarehouse
        /// </summary>
        private StockWarehouse __StockWarehouse = null;


        /// <summary>
        /// Represents whether the navigation property StockWarehouse was fetched.
        /// </summary>
        private bool __FetchedStockWarehouse = false;


        #endregion


        #endregion

        #region Virtual Properties

        /// <summary>
        /// Marked Computed and NotMapped, so it has no column. It is derived entirely from
        /// RecordStatus, and setting it writes back through that property.
        /// </summary>
        [Computed, NotMapped]
        public RecordStatusTypes RecordStatusType {
            get {
                // Local constants for the stored codes: 1 Active, 2 Deleted, 3 Transaction.
                const short active=1;
                const short deleted=2;
                const short transaction=3;

                // Any other stored value, such as 0 or 4, is reported as UnknownType rather than
                // throwing.
                if (RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }

            // Only two enum values change the stored code. Assigning Transaction or UnknownType
            // matches no case and leaves RecordStatus as it was.
            set
            {
                // The switch has no default case, so unmatched values fall out of it without any
                // effect.
                switch (value)
                {
                    // Active stores 1, the same value SetDefaultValues gives a new record.
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;

                    // Deleted stores 2, which the getter maps back to Deleted.
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }

        #endregion
    }
}
