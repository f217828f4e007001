/*
 * Maps one row of the cserno table to a stock serial number record, with a typed property for each
 * column and two parent records looked up on demand. StockItem and StockTraceableItem share one
 * pattern: a private cache field and a fetched flag, filled either by a query against the
 * CompanyDatabase held in ParentContext on first read or directly by assignment. PreSave reads
 * those same flags, plus the context's loaded state for StockTrackingOfItems, to copy key values
 * into related records already in memory without loading any new ones. The builder returned by
 * CopyRecord copies chosen columns into another instance, filtered through the Fields enum by
 * WithFields and ExceptFields.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("cserno")]
    [DebuggerDisplay("StockSerialNumber [StockReference={StockReference}, SerialNumberValue={SerialNumberValue}]")]
    public class StockSerialNumber : CoreModelClass
    {
        #region Database Structure
        /// <summary>
        /// Gives the same table name as the Table attribute and the static method below, so the
        /// three must be changed together.
        /// </summary>
        public override string GetTableName()
        {
            return "cserno";
        }

        /// <summary>
        /// Static counterpart of GetTableName, usable when no instance exists.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "cserno";
        }

        #region Class Fields

        /// <summary>
        /// Each mapped column is paired with a NotMapped property under its raw column name, marked
        /// Obsolete with error set to true. Any use of the raw name is a compile error that points
        /// to the mapped property, and the pair is never stored.
        /// </summary>
        [Column("ce_cnref")]
        [Display(Name = "Stock Reference")]
        public virtual string StockReference { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'StockReference' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'StockReference' instead.", true)]
        public virtual string _ce_cnref { get; set; }

        [Column("ce_cusref")]
        [Display(Name = "Serial Number")]
        public virtual string SerialNumberValue { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'SerialNumberValue' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SerialNumberValue' instead.", true)]
        public virtual string _ce_cusref { get; set; }

        [Column("ce_cwref")]
        [Display(Name = "Warehouse Ref.")]
        public virtual string WarehouseReference { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'WarehouseReference' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'WarehouseReference' instead.", true)]
        public virtual string _ce_cwref { get; set; }

        [Column("ce_suppsn")]
        [Display(Name = "Supplier's Serial No")]
        public virtual string SuppliersSerialNo { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'SuppliersSerialNo' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SuppliersSerialNo' instead.", true)]
        public virtual string _ce_suppsn { get; set; }

        [Column("ce_relsed")]
        [Display(Name = "Released To Stock")]
        public virtual bool ReleasedToStock { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'ReleasedToStock' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReleasedToStock' instead.", true)]
        public virtual bool _ce_relsed { get; set; }

        [Column("ce_issued")]
        [Display(Name = "Issued Indicator")]
        public virtual bool IssuedIndicator { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'IssuedIndicator' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'IssuedIndicator' instead.", true)]
        public virtual bool _ce_issued { get; set; }

        [Column("ce_loc")]
        [Display(Name = "Location Bin No.")]
        public virtual string LocationBinNumber { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'LocationBinNumber' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LocationBinNumber' instead.", true)]
        public virtual string _ce_loc { get; set; }

        [Column("ce_status")]
        [Display(Name = "Used By Applications")]
        public virtual bool UsedByApplications { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'UsedByApplications' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UsedByApplications' instead.", true)]
        public virtual bool _ce_status { get; set; }

        [Column("ce_return")]
        [Display(Name = "Has Been R.T.V.'d")]
        public virtual bool HasBeenRToVD { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'HasBeenRToVD' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'HasBeenRToVD' instead.", true)]
        public virtual bool _ce_return { get; set; }

        [Column("ce_chref")]
        [Display(Name = "G.R.N. Reference")]
        public virtual string GrnReference { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'GrnReference' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'GrnReference' instead.", true)]
        public virtual string _ce_chref { get; set; }

        /// <summary>
        /// The Range attributes here and on the other decimal columns take effect only when
        /// DataAnnotations validation is run. Assigning an out-of-range value such as 10000000 is
        /// not blocked, and only a validation pass reports it.
        /// </summary>
        [Column("ce_cgline")]
        [Display(Name = "Delivery Line No.")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DeliveryLineNumber { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'DeliveryLineNumber' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DeliveryLineNumber' instead.", true)]
        public virtual decimal _ce_cgline { get; set; }

        [Column("ce_crref")]
        [Display(Name = "RTV Reference")]
        public virtual string RtvReference { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'RtvReference' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RtvReference' instead.", true)]
        public virtual string _ce_crref { get; set; }

        [Column("ce_crline")]
        [Display(Name = "RTV Line Number")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RtvLineNumber { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'RtvLineNumber' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RtvLineNumber' instead.", true)]
        public virtual decimal _ce_crline { get; set; }

        [Column("ce_discard")]
        [Display(Name = "Discard")]
        public virtual bool Discard { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'Discard' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Discard' instead.", true)]
        public virtual bool _ce_discard { get; set; }

        [Column("ce_cost")]
        [Display(Name = "Cost Price")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CostPrice { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'CostPrice' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CostPrice' instead.", true)]
        public virtual decimal _ce_cost { get; set; }

        [Column("ce_takedte")]
        [Display(Name = "Last Counted Date")]
        public virtual DateTime? LastCountedDate { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'LastCountedDate' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastCountedDate' instead.", true)]
        public virtual DateTime? _ce_takedte { get; set; }

        [Column("ce_lc")]
        [Display(Name = "Landed Cost")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LandedCost { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'LandedCost' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LandedCost' instead.", true)]
        public virtual decimal _ce_lc { get; set; }

        /// <summary>
        /// The creation and modification dates are not nullable and are marked required, so
        /// SetDefaultValues fills both. The parameterless constructor leaves them at DateTime's
        /// default.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'RecordCreationDate' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'RecordLastModifiedDate' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// RecordStatus holds the raw small-integer state, and the computed RecordStatusType below
        /// translates it.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }
        /// <summary>
        /// [Obsolete("Use property 'RecordStatus' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

        #endregion

        #region Virtual Field placeholders for Relationships

        /// <summary>
        /// Nullable foreign key column for the traceable item. While it has a value, the
        /// StockTraceableItem getter never runs its own query.
        /// </summary>
        [Column("_fk_company_cserno_ctitem_stocktraceableitem_id")]
        [Display(Name = "Foreign key field for cserno to ctitem - StockSerialNumber to StockTraceableItems")]
        public virtual int? _VirtualForeignKeyForfkcompanycsernoctitemstocktraceableitemid { get; set; }
        /// <summary>
        /// [Obsolete("Use property '_VirtualForeignKeyForfkcompanycsernoctitemstocktraceableitemid' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanycsernoctitemstocktraceableitemid' instead.", true)]
        public virtual int? __fk_company_cserno_ctitem_stocktraceableitem_id { get; set; }
        /// <summary>
        /// Loaded on first read and cached afterwards. The lookup matches on this record's
        /// StockReference and SerialNumberValue with an empty BatchNumber, not on the foreign key
        /// column.
        /// </summary>
        [Display(Name = "Stock Traceable Item")]
        public virtual StockTraceableItem StockTraceableItem
        {
            get
            {
                // All three conditions must hold to query: no earlier fetch or assignment, a null
                // foreign key, and an empty cache. If the foreign key is set, the getter returns
                // the cached field, which stays null unless something assigned it.
                if (__FetchedStockTraceableItem == false && _VirtualForeignKeyForfkcompanycsernoctitemstocktraceableitemid == null && __StockTraceableItem == null)
                {
                    // If ParentContext holds some other type, this cast throws
                    // InvalidCastException. If it is null, the cast yields null and the explicit
                    // exception below is thrown instead.
                    var parentContext = (CompanyDatabase)ParentContext;
                    if (parentContext == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }

                    // FirstOrDefault returns null when no row matches. Because the flag is still
                    // set below, a failed lookup is not repeated on later reads.
                    __StockTraceableItem = (from p in parentContext.StockTraceableItems
                                       where (p.StockReference == this.StockReference && p.SerialNumberValue == this.SerialNumberValue && p.BatchNumber == "")
                                       select p).FirstOrDefault();
                    __FetchedStockTraceableItem = true;
                }

                return __StockTraceableItem;
            }
            // Assigning, even null, marks the link as fetched. That stops any later lazy query,
            // and PreSave will treat the value as the linked record.
            set
            {
                __FetchedStockTraceableItem = true;
                __StockTraceableItem = value;
            }
        }

        /// <summary>
        /// Cache and flag are per instance and not mapped to columns. PreSave reads both to decide
        /// whether to touch the linked record.
        /// </summary>
        private StockTraceableItem __StockTraceableItem = null;
        private bool __FetchedStockTraceableItem = false;
        /// <summary>
        /// No lazy logic here; PreSave updates its items only when the context reports the
        /// collection as loaded.
        /// </summary>
        [Display(Name = "Collection of Tracking of Items")]
        public virtual ICollection<StockTrackingOfItem> StockTrackingOfItems { get; set; }


        /// <summary>
        /// String foreign key column for the stock item. While it has a value, the StockItem getter
        /// skips its query, as with the traceable item above.
        /// </summary>
        [Column("_fk_company_cserno_cname_stockitem_cn_ref")]
        [Display(Name = "Foreign key field for cname to cserno - StockItem to StockSerialNumbers")]
        public virtual string _VirtualForeignKeyForfkcompanycsernocnamestockitemcnref { get; set; }
        /// <summary>
        /// [Obsolete("Use property '_VirtualForeignKeyForfkcompanycsernocnamestockitemcnref' instead.")]
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanycsernocnamestockitemcnref' instead.", true)]
        public virtual string __fk_company_cserno_cname_stockitem_cn_ref { get; set; }
        /// <summary>
        /// Same caching pattern as StockTraceableItem, but matched on StockReference alone. Any
        /// StockItems row with that reference can be returned.
        /// </summary>
        [Display(Name = "Names (Stk)")]
        public virtual StockItem StockItem
        {
            get
            {
                if (__FetchedStockItem == false && _VirtualForeignKeyForfkcompanycsernocnamestockitemcnref == null && __StockItem == null)
                {
                    var parentContext = (CompanyDatabase)ParentContext;
                    if (parentContext == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }

                    // With no matching row this yields null, and that null result is cached by the
                    // flag set next.
                    __StockItem = (from p in parentContext.StockItems
                                       where (p.StockReference == this.StockReference)
                                       select p).FirstOrDefault();
                    __FetchedStockItem = true;
                }

                return __StockItem;
            }
            // Setting a stock item makes PreSave overwrite this record's StockReference with the
            // item's reference at the next save.
            set
            {
                __FetchedStockItem = true;
                __StockItem = value;
            }
        }

        /// <summary>
        /// Same role as the traceable item's cache and flag pair, used both by the getter and by
        /// PreSave.
        /// </summary>
        private StockItem __StockItem = null;
        private bool __FetchedStockItem = false;
        /// <summary>
        /// Plain navigation property with no lazy lookup, and PreSave does not touch it.
        /// </summary>
        [Display(Name = "G.R.N. Line")]
        public virtual StockGRNLine StockGRNLine { get; set; }

        #endregion

        #region Computed properties
        /// <summary>
        /// Not mapped to a column; it only gives an enum view of RecordStatus.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public OperaORM.Core.RecordStatusTypes RecordStatusType
        {
            get
            {
                const Int16 ACTIVE = 1;
                const Int16 DELETED = 2;
                const Int16 TRANSACTION = 3;

                // Example: RecordStatus 3 gives Transaction, while 0 or 7 fall to UnknownType.
                switch (RecordStatus)
                {
                    case ACTIVE: return OperaORM.Core.RecordStatusTypes.Active;
                    case DELETED: return OperaORM.Core.RecordStatusTypes.Deleted;
                    case TRANSACTION: return OperaORM.Core.RecordStatusTypes.Transaction;
                    default: return OperaORM.Core.RecordStatusTypes.UnknownType;
                }
            }
            set
            {
                const Int16 ACTIVE = 1;
                const Int16 DELETED = 2;

                // Only Active and Deleted change RecordStatus. Assigning Transaction or
                // UnknownType leaves the stored value as it was, so reading back Transaction
                // requires setting RecordStatus to 3 directly.
                switch (value)
                {
                    case OperaORM.Core.RecordStatusTypes.Active:
                        RecordStatus = ACTIVE;
                        break;
                    case OperaORM.Core.RecordStatusTypes.Deleted:
                        RecordStatus = DELETED;
                        break;
                }
            }
        }

        #endregion

        #endregion

        #region Constrctors
        /// <summary>
        /// Leaves ParentContext unset, strings null and dates at DateTime's default. With no
        /// context, reading StockItem or StockTraceableItem before assigning them throws.
        /// </summary>
        public StockSerialNumber() { }

        /// <summary>
        /// The context is stored first, then defaults are applied, then an id is assigned if
        /// requested. With the default arguments, the record gets defaults but no new id.
        /// </summary>
        public StockSerialNumber(CompanyDatabase parentContext, bool setDefaultValues = true, bool setRecordNewId = false)
        {
            this.ParentContext = parentContext;

            if (setDefaultValues)
                this.SetDefaultValues();

            if (setRecordNewId)
                this.SetNewRecordId();
        }

        /// <summary>
        /// Only strings, LandedCost, the two dates and RecordStatus are set. Booleans and the other
        /// decimals keep their type defaults, and LastCountedDate stays null. RecordStatus 1 reads
        /// back as Active through RecordStatusType.
        /// </summary>
        public void SetDefaultValues()
        {
            this.StockReference = "";
            this.SerialNumberValue = "";
            this.WarehouseReference = "";
            this.SuppliersSerialNo = "";
            this.LocationBinNumber = "";
            this.GrnReference = "";
            this.RtvReference = "";
            this.LandedCost = 0.00m;
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Runs with the saving context and only pushes values outward into related records; it
        /// never loads any of them.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // Key values are pushed only into linked records that were actually fetched or
            // assigned. This avoids triggering a lazy database lookup during save.
            // The linked stock item's reference overwrites this record's StockReference first,
            // and the traceable and tracking items below then receive that value.
            if (__FetchedStockItem)
            {
                // A fetched link can still hold null after a lookup that found nothing, so it is
                // checked before use.
                if (__StockItem != null)
                {
                    this.StockReference = __StockItem.StockReference;
                }
            }

            if (__FetchedStockTraceableItem)
            {
                if (__StockTraceableItem != null)
                {
                    // This runs after the stock item step above. The traceable item therefore
                    // gets StockReference as copied in from the stock item.
                    __StockTraceableItem.StockReference = this.StockReference;
                    __StockTraceableItem.SerialNumberValue = this.SerialNumberValue;
                    __StockTraceableItem.BatchNumber = "";
                }
            }

            // The context's entry for this record tells whether StockTrackingOfItems was loaded.
            // Checking it first keeps this loop from loading the collection.
            if (context.Entry<StockSerialNumber>(this).Collection<StockTrackingOfItem>(p => p.StockTrackingOfItems).IsLoaded)
            {
                // Even when reported loaded, the property may be null, so it is checked before the
                // loop.
                if (StockTrackingOfItems != null)
                {
                    foreach (var item in StockTrackingOfItems)
                    {
                        // Each tracking item receives the final StockReference, after any
                        // overwrite from the stock item, along with this serial number and an
                        // empty batch.
                        item.StockReference = this.StockReference;
                        item.SerialNumberValue = this.SerialNumberValue;
                        item.BatchNumber = "";
                    }
                }
            }
        }

        /// <summary>
        /// RecordId and NewId come from the base class. The constructor calls this after
        /// SetDefaultValues when setRecordNewId is true.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }
        #endregion

        #region Copy Into Object

        /// <summary>
        /// Copy this entity to a new entity, returns a builder to configure the copy.
        /// </summary>
        /// <returns></returns>
        public StockSerialNumberCopyRecordRequest CopyRecord()
        {
            // The builder keeps a reference to this record, and no values are copied until Into or
            // AsStockSerialNumber is called.
            return new StockSerialNumberCopyRecordRequest(this);
        }

        /// <summary>
        /// Lists the columns the copy builder can copy. The creation and modification dates, the
        /// foreign key columns and the navigation properties are not listed, so they are never
        /// copied.
        /// </summary>
        public enum Fields
        {
            CostPrice,
            DeliveryLineNumber,
            Discard,
            GrnReference,
            HasBeenRToVD,
            IssuedIndicator,
            LandedCost,
            LastCountedDate,
            LocationBinNumber,
            RecordStatus,
            ReleasedToStock,
            RtvLineNumber,
            RtvReference,
            SerialNumberValue,
            StockReference,
            SuppliersSerialNo,
            UsedByApplications,
            WarehouseReference
        }

        public class StockSerialNumberCopyRecordRequest
        {
            /// <summary>
            /// The source record whose values Into copies.
            /// </summary>
            private StockSerialNumber ParentEntity { get; set; }
            private StockSerialNumber TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty IncludedFields list means every listed field is eligible. ExcludedFields
            /// always wins over IncludedFields.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public StockSerialNumberCopyRecordRequest(StockSerialNumber entity)
            {
                this.ParentEntity = entity;
            }

            public StockSerialNumberCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces any earlier list rather than adding to it. The first field is
                // appended after the params fields, and order has no effect because only Contains
                // is used.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);

                return this;
            }

            public StockSerialNumberCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // As with WithFields, a second call replaces the excluded list rather than
                // extending it.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// A field is copied when it is not excluded and either nothing was included or it was
            /// included. Example: WithFields(StockReference,
            /// SerialNumberValue).ExceptFields(SerialNumberValue) copies only StockReference, while
            /// ExceptFields(CostPrice) alone copies every field but CostPrice.
            /// </summary>
            public void Into(StockSerialNumber template)
            {

                // Values are plain property assignments, and the target's other properties and
                // cached links are left untouched.
                if (!ExcludedFields.Contains(Fields.CostPrice) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.CostPrice)))
                    template.CostPrice = this.ParentEntity.CostPrice;
                if (!ExcludedFields.Contains(Fields.DeliveryLineNumber) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.DeliveryLineNumber)))
                    template.DeliveryLineNumber = this.ParentEntity.DeliveryLineNumber;
                if (!ExcludedFields.Contains(Fields.Discard) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.Discard)))
                    template.Discard = this.ParentEntity.Discard;
                if (!ExcludedFields.Contains(Fields.GrnReference) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.GrnReference)))
                    template.GrnReference = this.ParentEntity.GrnReference;
                if (!ExcludedFields.Contains(Fields.HasBeenRToVD) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.HasBeenRToVD)))
                    template.HasBeenRToVD = this.ParentEntity.HasBeenRToVD;
                if (!ExcludedFields.Contains(Fields.IssuedIndicator) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.IssuedIndicator)))
                    template.IssuedIndicator = this.ParentEntity.IssuedIndicator;
                if (!ExcludedFields.Contains(Fields.LandedCost) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.LandedCost)))
                    template.LandedCost = this.ParentEntity.LandedCost;
                if (!ExcludedFields.Contains(Fields.LastCountedDate) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.LastCountedDate)))
                    template.LastCountedDate = this.ParentEntity.LastCountedDate;
                if (!ExcludedFields.Contains(Fields.LocationBinNumber) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.LocationBinNumber)))
                    template.LocationBinNumber = this.ParentEntity.LocationBinNumber;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.ReleasedToStock) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.ReleasedToStock)))
                    template.ReleasedToStock = this.ParentEntity.ReleasedToStock;
                if (!ExcludedFields.Contains(Fields.RtvLineNumber) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.RtvLineNumber)))
                    template.RtvLineNumber = this.ParentEntity.RtvLineNumber;
                if (!ExcludedFields.Contains(Fields.RtvReference) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.RtvReference)))
                    template.RtvReference = this.ParentEntity.RtvReference;
                if (!ExcludedFields.Contains(Fields.SerialNumberValue) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.SerialNumberValue)))
                    template.SerialNumberValue = this.ParentEntity.SerialNumberValue;
                if (!ExcludedFields.Contains(Fields.StockReference) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.StockReference)))
                    template.StockReference = this.ParentEntity.StockReference;
                if (!ExcludedFields.Contains(Fields.SuppliersSerialNo) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.SuppliersSerialNo)))
                    template.SuppliersSerialNo = this.ParentEntity.SuppliersSerialNo;
                if (!ExcludedFields.Contains(Fields.UsedByApplications) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.UsedByApplications)))
                    template.UsedByApplications = this.ParentEntity.UsedByApplications;
                if (!ExcludedFields.Contains(Fields.WarehouseReference) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.WarehouseReference)))
                    template.WarehouseReference = this.ParentEntity.WarehouseReference;
            }

            /// <summary>
            /// Builds a fresh target and fills it through Into, so the same include and exclude
            /// filters apply.
            /// </summary>
            public StockSerialNumber AsStockSerialNumber()
            {
                StockSerialNumber template;

                // When the source has a context, the new record comes from that context's
                // GetNewStockSerialNumber with arguments false and true. Otherwise the
                // parameterless constructor is used, and fields filtered out stay null or at type
                // defaults.
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewStockSerialNumber(false, true);
                else
                    template = new OperaORM.Company.Models.StockSerialNumber();

                Into(template);

                return template;
            }
        }
        #endregion
    }
}
