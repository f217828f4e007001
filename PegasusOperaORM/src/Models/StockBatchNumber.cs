using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Entity Type: TABLE cbatch
    /// </summary>
    [Table("cbatch")]
    [DebuggerDisplay("StockBatchNumber [StockReference={StockReference}, BatchNumber={BatchNumber}]")]
    public class StockBatchNumber : CoreModelClass
    {
        #region Mandatory Functions

        /// <summary>
        /// Required method for Entity Framework
        /// </summary>
        /// <returns></returns>
        public override string GetTableName()
        {
            return "cbatch";
        }

        /// <summary>
        /// Required property for Entity Framework
        /// </summary>
        /// <returns></returns>
        public static string GetDatabaseTableName()
        {
            return "cbatch";
        }

        #endregion

        #region Fields
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public StockBatchNumber()
        {
            // Resets the same state the field initialisers already set, so a record built this way
            // starts with no cached links and will lazy load.
            __StockTraceableItem = null;
            __FetchedStockTraceableItem = false;
            __StockItem = null;
            __FetchedStockItem = false;
        }
        /// <summary>
        /// Defaults are applied before the id is assigned. Without a context, lazy link loading
        /// throws.
        /// </summary>
        public StockBatchNumber(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }
        #endregion

        #region DB Defaults
        /// <summary>
        /// Set SQL default column values - used when creating new records
        /// </summary>
        public void SetDefaultValues()
        {
            StockReference = "";
            BatchNumber = "";
            SuppliersLotNumber = "";
            GrnReference = "";
            RtvReference = "";
            LandedCost = 0.00M;

            // Now() is called twice, so the creation and modification stamps can differ slightly.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // New records start Active, so RecordStatusType reads Active until it is changed.
            RecordStatus = (short)RecordStatusTypes.Active;
        }
        #endregion

        #region Db Relationship Functions
        /// <summary>
        /// Evaluate the foreign key values before each save
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // The stock item wins over StockReference set directly. Whenever a loaded or assigned
            // item exists, its reference replaces this record's value at save time.
            if (__FetchedStockItem && __StockItem != null)
            {
                //forward link
                StockReference = __StockItem.StockReference;
            }

            // This runs after the stock item step above, so the traceable item receives the
            // StockReference taken from the stock item, if one is set.
            if (__FetchedStockTraceableItem && __StockTraceableItem != null)
            {
                //reverse link
                __StockTraceableItem.StockReference = StockReference;
                __StockTraceableItem.BatchNumber = BatchNumber;
                // Writing an empty serial number keeps the traceable item matching the lookup
                // condition used by the StockTraceableItem getter.
                __StockTraceableItem.SerialNumberValue = "";
            }

            // IsLoaded is checked first so that saving does not trigger a load of the collection.
            // Children that were never loaded are not updated.
            if (context.Entry(this).Collection(p => p.StockTrackingOfItems).IsLoaded && this.StockTrackingOfItems != null)
            {
                //reverse link
                foreach (var relatedChild in this.StockTrackingOfItems)
                {
                    // This runs after the forward link, so children get the StockReference taken
                    // from the stock item, if one is set.
                    relatedChild.StockReference = StockReference;
                    relatedChild.BatchNumber = BatchNumber;
                    relatedChild.SerialNumberValue = "";
                }
            }
        }

        /// <summary>
        /// Set a record Id for a new record
        /// </summary>
        public void SetNewRecordId()
        {
            // Called from the constructor only when setRecordNewId is true. Records made with the
            // parameterless constructor get no id here.
            RecordId = NewId();
        }

        /// <summary>
        /// Returns a builder. Nothing is copied until Into or AsStockBatchNumber is called.
        /// </summary>
        public StockBatchNumberCopyRecordRequest CopyRecord()
        {
            return new StockBatchNumberCopyRecordRequest(this);
        }
        #endregion

        #region Table Columns
        /// <summary>
        /// <para>Column Name: cb_cnref</para>
        /// <para>Column Default: []</para>
        /// <para>Column Nullable: NO [Part of Primary Key]</para>
        /// <para>Column Characters: 16</para>
        /// <para>Column DataType: char</para>
        /// <para>Column ColumnType: char(16)</para>
        /// <para>Column ColumnKey: PRI</para>
        /// </summary>
		[Column("cb_cnref")]
        [Display(Name = "Stock Reference")]
        public virtual string StockReference { get; set; }
        /// <summary>
        /// Marked obsolete as an error, so any use of the raw column name fails to compile. It is
        /// also not mapped to the table. The same pattern is repeated for each column below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'StockReference' instead.", true)]
        public virtual string _cb_cnref { get; set; }

        /// <summary>
        /// <para>Column Name: cb_cubref</para>
        /// <para>Column Default: []</para>
        /// <para>Column Nullable: NO [Part of Primary Key]</para>
        /// <para>Column Characters: 20</para>
        /// <para>Column DataType: char</para>
        /// <para>Column ColumnType: char(20)</para>
        /// <para>Column ColumnKey: PRI</para>
        /// </summary>
		[Column("cb_cubref")]
        [Display(Name = "Batch No.")]
        public virtual string BatchNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'BatchNumber' instead.", true)]
        public virtual string _cb_cubref { get; set; }

        /// <summary>
        /// <para>Column Name: cb_slotno</para>
        /// <para>Column Default: []</para>
        /// <para>Column Nullable: NO</para>
        /// <para>Column Characters: 20</para>
        /// <para>Column DataType: char</para>
        /// <para>Column ColumnType: char(20)</para>
        /// <para>Column ColumnKey: </para>
        /// </summary>
		[Column("cb_slotno")]
        [Display(Name = "Supplier's Lot No.")]
        public virtual string SuppliersLotNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SuppliersLotNumber' instead.", true)]
        public virtual string _cb_slotno { get; set; }

        /// <summary>
        /// <para>Column Name: cb_qty</para>
        /// <para>Column Default: [0.00]</para>
        /// <para>Column Nullable: NO</para>
        /// <para>Column DataType: double</para>
        /// <para>Column ColumnType: double</para>
        /// <para>Column ColumnKey: </para>
        /// </summary>
		[Column("cb_qty")]
        [Display(Name = "Batch Quantity")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BatchQuantity { get; set; }
        [NotMapped]
        [Obsolete("Use property 'BatchQuantity' instead.", true)]
        public virtual decimal _cb_qty { get; set; }

        /// <summary>
        /// <para>Column Name: cb_moved</para>
        /// <para>Column Default: [0.00]</para>
        /// <para>Column Nullable: NO</para>
        /// <para>Column DataType: double</para>
        /// <para>Column ColumnType: double</para>
        /// <para>Column ColumnKey: </para>
        /// </summary>
		[Column("cb_moved")]
        [Display(Name = "Moved Quantity")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MovedQuantity { get; set; }
        [NotMapped]
        [Obsolete("Use property 'MovedQuantity' instead.", true)]
        public virtual decimal _cb_moved { get; set; }

        /// <summary>
        /// <para>Column Name: cb_qtyret</para>
        /// <para>Column Default: [0.00]</para>
        /// <para>Column Nullable: NO</para>
        /// <para>Column DataType: double</para>
        /// <para>Column ColumnType: double</para>
        /// <para>Column ColumnKey: </para>
        /// </summary>
		[Column("cb_qtyret")]
        [Display(Name = "Return Quantity")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ReturnQuantity { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ReturnQuantity' instead.", true)]
        public virtual decimal _cb_qtyret { get; set; }

        /// <summary>
        /// <para>Column Name: cb_useby</para>
        /// <para>Column Default: []</para>
        /// <para>Column Nullable: YES</para>
        /// <para>Column DataType: date</para>
        /// <para>Column ColumnType: date</para>
        /// <para>Column ColumnKey: </para>
        /// </summary>
		[Column("cb_useby")]
        [Display(Name = "Use by Date")]
        public virtual DateTime? UseByDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UseByDate' instead.", true)]
        public virtual DateTime? _cb_useby { get; set; }

        /// <summary>
        /// <para>Column Name: cb_sellby</para>
        /// <para>Column Default: []</para>
        /// <para>Column Nullable: YES</para>
        /// <para>Column DataType: date</para>
        /// <para>Column ColumnType: date</para>
        /// <para>Column ColumnKey: </para>
        /// </summary>
		[Column("cb_sellby")]
        [Display(Name = "Sell by Date")]
        public virtual DateTime? SellByDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SellByDate' instead.", true)]
        public virtual DateTime? _cb_sellby { get; set; }

        /// <summary>
        /// <para>Column Name: cb_status</para>
        /// <para>Column Default: [0.00]</para>
        /// <para>Column Nullable: NO</para>
        /// <para>Column DataType: tinyint</para>
        /// <para>Column ColumnType: tinyint(1)</para>
        /// <para>Column ColumnKey: </para>
        /// </summary>
		[Column("cb_status")]
        [Display(Name = "Used By Applications")]
        public virtual bool UsedByApplications { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UsedByApplications' instead.", true)]
        public virtual bool _cb_status { get; set; }

        /// <summary>
        /// <para>Column Name: cb_return</para>
        /// <para>Column Default: [0.00]</para>
        /// <para>Column Nullable: NO</para>
        /// <para>Column DataType: tinyint</para>
        /// <para>Column ColumnType: tinyint(1)</para>
        /// <para>Column ColumnKey: </para>
        /// </summary>
		[Column("cb_return")]
        [Display(Name = "Has Been R.T.V.'d")]
        public virtual bool HasBeenRToVD { get; set; }
        [NotMapped]
        [Obsolete("Use property 'HasBeenRToVD' instead.", true)]
        public virtual bool _cb_return { get; set; }

        /// <summary>
        /// <para>Column Name: cb_chref</para>
        /// <para>Column Default: []</para>
        /// <para>Column Nullable: NO</para>
        /// <para>Column Characters: 16</para>
        /// <para>Column DataType: char</para>
        /// <para>Column ColumnType: char(16)</para>
        /// <para>Column ColumnKey: </para>
        /// </summary>
		[Column("cb_chref")]
        [Display(Name = "G.R.N. Reference")]
        public virtual string GrnReference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'GrnReference' instead.", true)]
        public virtual string _cb_chref { get; set; }

        /// <summary>
        /// <para>Column Name: cb_cgline</para>
        /// <para>Column Default: [0]</para>
        /// <para>Column Nullable: NO</para>
        /// <para>Column DataType: int</para>
        /// <para>Column ColumnType: int(11)</para>
        /// <para>Column ColumnKey: </para>
        /// </summary>
		[Column("cb_cgline")]
        [Display(Name = "Delivery Line No.")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DeliveryLineNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DeliveryLineNumber' instead.", true)]
        public virtual decimal _cb_cgline { get; set; }

        /// <summary>
        /// <para>Column Name: cb_crref</para>
        /// <para>Column Default: []</para>
        /// <para>Column Nullable: NO</para>
        /// <para>Column Characters: 16</para>
        /// <para>Column DataType: char</para>
        /// <para>Column ColumnType: char(16)</para>
        /// <para>Column ColumnKey: </para>
        /// </summary>
		[Column("cb_crref")]
        [Display(Name = "RTV Reference")]
        public virtual string RtvReference { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RtvReference' instead.", true)]
        public virtual string _cb_crref { get; set; }

        /// <summary>
        /// <para>Column Name: cb_crline</para>
        /// <para>Column Default: [0]</para>
        /// <para>Column Nullable: NO</para>
        /// <para>Column DataType: int</para>
        /// <para>Column ColumnType: int(11)</para>
        /// <para>Column ColumnKey: </para>
        /// </summary>
		[Column("cb_crline")]
        [Display(Name = "RTV Line Number")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RtvLineNumber { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RtvLineNumber' instead.", true)]
        public virtual decimal _cb_crline { get; set; }

        /// <summary>
        /// <para>Column Name: cb_cost</para>
        /// <para>Column Default: [0.00]</para>
        /// <para>Column Nullable: NO</para>
        /// <para>Column DataType: double</para>
        /// <para>Column ColumnType: double</para>
        /// <para>Column ColumnKey: </para>
        /// </summary>
		[Column("cb_cost")]
        [Display(Name = "Cost Price")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CostPrice { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CostPrice' instead.", true)]
        public virtual decimal _cb_cost { get; set; }

        /// <summary>
        /// <para>Column Name: cb_lc</para>
        /// <para>Column Default: [0.00]</para>
        /// <para>Column Nullable: NO</para>
        /// <para>Column DataType: double</para>
        /// <para>Column ColumnType: double</para>
        /// <para>Column ColumnKey: </para>
        /// </summary>
		[Column("cb_lc")]
        [Display(Name = "Landed Cost")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LandedCost { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LandedCost' instead.", true)]
        public virtual decimal _cb_lc { get; set; }

        /// <summary>
        /// <para>Column Name: datecreated</para>
        /// <para>Column Default: []</para>
        /// <para>Column Nullable: NO</para>
        /// <para>Column DataType: datetime</para>
        /// <para>Column ColumnType: datetime</para>
        /// <para></para>
        /// </summary>
		[Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// <para>Column Name: datemodified</para>
        /// <para>Column Default: []</para>
        /// <para>Column Nullable: NO</para>
        /// <para>Column DataType: datetime</para>
        /// <para>Column ColumnType: datetime</para>
        /// <para></para>
        /// </summary>
		[Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// <para>Column Name: state</para>
        /// <para>Column Default: [1]</para>
        /// <para>Column Nullable: NO</para>
        /// <para>Column DataType: tinyint</para>
        /// <para>Column ColumnType: tinyint(3) unsigned</para>
        /// <para></para>
        /// </summary>
		[Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; } 

        /// <summary>
        /// <para>Column Name: _fk_company_cbatch_ctitem_stocktraceableitem_id</para>
        /// <para>Column Default: []</para>
        /// <para>Column Nullable: </para>
        /// <para>Column DataType: int</para>
        /// <para>Column ColumnType: int(11)</para>
        /// <para></para>
        /// </summary>
		[Column("_fk_company_cbatch_ctitem_stocktraceableitem_id")]
        [Display(Name = "Foreign key field for cbatch to ctitem - StockBatchNumber to StockTraceableItems")]
        public virtual int? _VirtualForeignKeyForfkcompanycbatchctitemstocktraceableitemid { get; set; }
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanycbatchctitemstocktraceableitemid' instead.", true)]
        public virtual int? __fk_company_cbatch_ctitem_stocktraceableitem_id { get; set; } 

        #endregion

        #region Virtual Parent Records Links
        private StockTraceableItem __StockTraceableItem = null;
        private bool __FetchedStockTraceableItem = false;
        /// <summary>
        /// <para>Foreign Key To Table Row</para>
        /// </summary>
        [Display(Name = "Stock Traceable Item")]
        public virtual StockTraceableItem StockTraceableItem
        {
            get
            {
                // Loads only when nothing was fetched or assigned and the foreign key column is
                // null. If the column holds a value, the cached field is returned, which may be
                // null, and no query runs.
                if (!__FetchedStockTraceableItem && (__StockTraceableItem == null && _VirtualForeignKeyForfkcompanycbatchctitemstocktraceableitemid == null))
                {
                    var context = (CompanyDatabase)ParentContext;
                    //you can only lazy load from the root context
                    if (context == null)
                    {
                        // Lazy loading needs the owning CompanyDatabase. An entity built with the
                        // parameterless constructor has none, so reading this link throws unless a
                        // value was assigned first.
                        throw new Exception("Unable to obtain parent context");
                    }

                    // The traceable item is found by stock reference and batch number, with an
                    // empty serial number value, not by the foreign key column. This lookup only
                    // runs when that column is null.
                    __StockTraceableItem = context.StockTraceableItems.FirstOrDefault(p => p.StockReference == StockReference && p.BatchNumber == BatchNumber && p.SerialNumberValue == "");
                    // The flag is set even when no row matched, so a null result is cached and the
                    // query is not repeated on later reads.
                    __FetchedStockTraceableItem = true;
                }

                return __StockTraceableItem;
            }
            set
            {
                // Assigning marks the link as fetched, so assigning null turns off lazy loading.
                // PreSave then leaves the traceable item alone, because it checks for null.
                __FetchedStockTraceableItem = true;
                __StockTraceableItem = value;
            }
        }
        #endregion

        #region Virtual Child Records Links
        /// <summary>
        /// <para>One-to-Many Collection</para>
        /// </summary>
        [Display(Name = "Collection of Tracking of Items")]
        public virtual ICollection<StockTrackingOfItem> StockTrackingOfItems { get; set; }
        #endregion

        #region Externally Linked Tables
        /// <summary>
        /// <para>One-to-One Relationship</para>
        /// <para>One-to-One supports Primary Key = Primary Key or [Multiple] Primary Key = Primary Key</para>
        /// <para>One-to-One links are always loaded together</para>
        /// </summary>
		[Display(Name = "G.R.N. Line")]
        public virtual StockGRNLine StockGRNLine { get; set; }
        #endregion

        #region Virtual Parent Records Links
        private StockItem __StockItem = null;
        private bool __FetchedStockItem = false;
        /// <summary>
        /// <para>Foreign Key To Table Row</para>
        /// </summary>
        [Display(Name = "Names (Stk)")]
        public virtual StockItem StockItem
        {
            get
            {
                // Same rule as the traceable item link. A non-null foreign key column or an
                // earlier fetch or assignment skips the query, and a missing row is cached as
                // null.
                if (!__FetchedStockItem && (_VirtualForeignKeyForfkcompanycbatchcnamestockitemcnref == null && __StockItem == null))
                {
                    var context = (CompanyDatabase)ParentContext;
                    //you can only lazy load from the root context
                    if (context == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }

                    // Matches on StockReference alone. If StockReference is changed after this
                    // read, the cached item is not reloaded.
                    __StockItem = context.StockItems.FirstOrDefault(p => p.StockReference == StockReference);
                    __FetchedStockItem = true;
                }

                return __StockItem;
            }
            set
            {
                __FetchedStockItem = true;
                __StockItem = value;
            }
        }
        /// <summary>
        /// <para>Column Name: _fk_company_cbatch_cname_stockitem_cn_ref</para>
        /// <para>Column Default: []</para>
        /// <para>Column Nullable: </para>
        /// <para>Column Characters: 16</para>
        /// <para>Column DataType: char</para>
        /// <para>Column ColumnType: char(16)</para>
        /// <para></para>
        /// </summary>
		[Column("_fk_company_cbatch_cname_stockitem_cn_ref")]
        [Display(Name = "Foreign key field for cname to cbatch - StockItem to StockBatchNumbers")]
        public virtual string _VirtualForeignKeyForfkcompanycbatchcnamestockitemcnref { get; set; }
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanycbatchcnamestockitemcnref' instead.", true)]
        public virtual string __fk_company_cbatch_cname_stockitem_cn_ref { get; set; } 

        #endregion

        #region Entity Status Fields
        /// <summary>
        /// Column name: [state]
        /// Property name: [RecordStatusType]
        /// <para>Returns the computed status <see cref="RecordStatusTypes"/> of this data row</para>
        /// <para>SQL Column <see cref="RecordStatus"/></para>
        /// <para>Mapped Table Columns: <see cref="RecordStatus"/></para>
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
		public RecordStatusTypes RecordStatusType
        {
            // The stored state is mapped back to the enum. Any value other than Active, Deleted or
            // Transaction reads as UnknownType rather than throwing.
            get
            {
                var dataTableRecordStateActiveValue = (short)RecordStatusTypes.Active;
                var dataTableRecordStateDeletedValue = (short)RecordStatusTypes.Deleted;
                var dataTableRecordStateTransactionValue = (short)RecordStatusTypes.Transaction;

                if (RecordStatus == dataTableRecordStateActiveValue)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == dataTableRecordStateDeletedValue)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == dataTableRecordStateTransactionValue)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written. Setting Transaction or UnknownType is
                // silently ignored and leaves RecordStatus unchanged.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = (short)RecordStatusTypes.Active;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = (short)RecordStatusTypes.Deleted;
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region Copy

        /// <summary>
        /// Select which fields are copied between records
        /// </summary>
        public class StockBatchNumberCopyRecordRequest
        {
            /// <summary>
            /// This is the source record. Into copies its values onto another record.
            /// </summary>
            private StockBatchNumber ParentEntity { get; set; }
            private StockBatchNumber TemplateSalesAccount { get; set; }

            /// <summary>
            /// When both lists are empty, Into copies every field in Fields.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public StockBatchNumberCopyRecordRequest(StockBatchNumber entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// With Fields
            /// </summary>
            public StockBatchNumberCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces any earlier include list instead of adding to it. The
                // required first argument means the list is never empty after this call.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Except Fields
            /// </summary>
			public StockBatchNumberCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Each call replaces any earlier exclude list. Exclusion wins over inclusion for
                // the same field.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies only members listed in Fields. The id, creation and modification dates,
            /// foreign key columns and cached links are never copied, and the target keeps its own.
            /// </summary>
            public void Into(StockBatchNumber template)
            {
                // Each field is copied when it is not excluded and either no include list was
                // given or it is on the include list. For example, with WithFields(CostPrice) and
                // ExceptFields(CostPrice), nothing is copied.
                if (!ExcludedFields.Contains(StockBatchNumber.Fields.BatchNumber) && ((IncludedFields.Count() == 0) || IncludedFields.Contains(StockBatchNumber.Fields.BatchNumber)))
                    template.BatchNumber = ParentEntity.BatchNumber;

                if (!ExcludedFields.Contains(StockBatchNumber.Fields.BatchQuantity) && ((IncludedFields.Count() == 0) || IncludedFields.Contains(StockBatchNumber.Fields.BatchQuantity)))
                    template.BatchQuantity = ParentEntity.BatchQuantity;

                if (!ExcludedFields.Contains(StockBatchNumber.Fields.CostPrice) && ((IncludedFields.Count() == 0) || IncludedFields.Contains(StockBatchNumber.Fields.CostPrice)))
                    template.CostPrice = ParentEntity.CostPrice;

                if (!ExcludedFields.Contains(StockBatchNumber.Fields.DeliveryLineNumber) && ((IncludedFields.Count() == 0) || IncludedFields.Contains(StockBatchNumber.Fields.DeliveryLineNumber)))
                    template.DeliveryLineNumber = ParentEntity.DeliveryLineNumber;

                if (!ExcludedFields.Contains(StockBatchNumber.Fields.GrnReference) && ((IncludedFields.Count() == 0) || IncludedFields.Contains(StockBatchNumber.Fields.GrnReference)))
                    template.GrnReference = ParentEntity.GrnReference;

                if (!ExcludedFields.Contains(StockBatchNumber.Fields.HasBeenRToVD) && ((IncludedFields.Count() == 0) || IncludedFields.Contains(StockBatchNumber.Fields.HasBeenRToVD)))
                    template.HasBeenRToVD = ParentEntity.HasBeenRToVD;

                if (!ExcludedFields.Contains(StockBatchNumber.Fields.LandedCost) && ((IncludedFields.Count() == 0) || IncludedFields.Contains(StockBatchNumber.Fields.LandedCost)))
                    template.LandedCost = ParentEntity.LandedCost;

                if (!ExcludedFields.Contains(StockBatchNumber.Fields.MovedQuantity) && ((IncludedFields.Count() == 0) || IncludedFields.Contains(StockBatchNumber.Fields.MovedQuantity)))
                    template.MovedQuantity = ParentEntity.MovedQuantity;

                if (!ExcludedFields.Contains(StockBatchNumber.Fields.RecordStatus) && ((IncludedFields.Count() == 0) || IncludedFields.Contains(StockBatchNumber.Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(StockBatchNumber.Fields.ReturnQuantity) && ((IncludedFields.Count() == 0) || IncludedFields.Contains(StockBatchNumber.Fields.ReturnQuantity)))
                    template.ReturnQuantity = ParentEntity.ReturnQuantity;

                if (!ExcludedFields.Contains(StockBatchNumber.Fields.RtvLineNumber) && ((IncludedFields.Count() == 0) || IncludedFields.Contains(StockBatchNumber.Fields.RtvLineNumber)))
                    template.RtvLineNumber = ParentEntity.RtvLineNumber;

                if (!ExcludedFields.Contains(StockBatchNumber.Fields.RtvReference) && ((IncludedFields.Count() == 0) || IncludedFields.Contains(StockBatchNumber.Fields.RtvReference)))
                    template.RtvReference = ParentEntity.RtvReference;

                if (!ExcludedFields.Contains(StockBatchNumber.Fields.SellByDate) && ((IncludedFields.Count() == 0) || IncludedFields.Contains(StockBatchNumber.Fields.SellByDate)))
                    template.SellByDate = ParentEntity.SellByDate;

                // The key columns StockReference and BatchNumber are copied too. Copying both into
                // a record of the same context produces a duplicate primary key unless one is
                // excluded or changed.
                if (!ExcludedFields.Contains(StockBatchNumber.Fields.StockReference) && ((IncludedFields.Count() == 0) || IncludedFields.Contains(StockBatchNumber.Fields.StockReference)))
                    template.StockReference = ParentEntity.StockReference;

                if (!ExcludedFields.Contains(StockBatchNumber.Fields.SuppliersLotNumber) && ((IncludedFields.Count() == 0) || IncludedFields.Contains(StockBatchNumber.Fields.SuppliersLotNumber)))
                    template.SuppliersLotNumber = ParentEntity.SuppliersLotNumber;

                if (!ExcludedFields.Contains(StockBatchNumber.Fields.UseByDate) && ((IncludedFields.Count() == 0) || IncludedFields.Contains(StockBatchNumber.Fields.UseByDate)))
                    template.UseByDate = ParentEntity.UseByDate;

                if (!ExcludedFields.Contains(StockBatchNumber.Fields.UsedByApplications) && ((IncludedFields.Count() == 0) || IncludedFields.Contains(StockBatchNumber.Fields.UsedByApplications)))
                    template.UsedByApplications = ParentEntity.UsedByApplications;

            }

            public StockBatchNumber AsStockBatchNumber()
            {
                StockBatchNumber copyRecord;
                // With a context, the new record comes from GetNewStockBatchNumber. Without one,
                // it is a bare object with no default values and no id.
                if (ParentEntity.ParentContext != null)
                    copyRecord = ((CompanyDatabase)ParentEntity.ParentContext).GetNewStockBatchNumber(false, true);
                else
                    copyRecord = new StockBatchNumber();

                // Into runs after creation, so copied values overwrite any defaults the new record
                // was given.
                Into(copyRecord);
                return copyRecord;
            }
        }
        #endregion

        #region Object Cloning and Comparison

        /// <summary>
        /// Lists the members Into can copy. A new column must be added here and in Into, or it will
        /// never be copied.
        /// </summary>
        public enum Fields
        {
            BatchNumber,
            BatchQuantity,
            CostPrice,
            DeliveryLineNumber,
            GrnReference,
            HasBeenRToVD,
            LandedCost,
            MovedQuantity,
            RecordStatus,
            ReturnQuantity,
            RtvLineNumber,
            RtvReference,
            SellByDate,
            StockReference,
            SuppliersLotNumber,
            UseByDate,
            UsedByApplications,
        }

        #endregion
    }
}
