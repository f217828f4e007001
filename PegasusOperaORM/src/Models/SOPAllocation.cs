using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("ialloc")]
    public class SOPAllocation : CoreModelClass
    {
        /// <summary>
        /// Returns the same name as the Table attribute and GetDatabaseTableName, so instance and
        /// type agree on the table; if the table name changes, all three have to change together.
        /// </summary>
        public override string GetTableName()
        {
            return "ialloc";
        }

        /// <summary>
        /// Static counterpart of GetTableName, usable when only the type is known and no instance
        /// exists.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "ialloc";
        }

        /// <summary>
        /// Leaves ParentContext null and every property at its CLR default: strings null, decimals
        /// 0, bools false and dates unset. AsSOPAllocation uses this constructor when the source
        /// has no context.
        /// </summary>
        public SOPAllocation() { }

        /// <summary>
        /// The context is stored whatever the flags say, because AsSOPAllocation later checks it to
        /// decide how copies are created. The two flags are independent, and defaults are applied
        /// before the id is assigned.
        /// </summary>
        public SOPAllocation(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Only the string columns, the two timestamps and the state are set here. Decimals stay 0,
        /// the two bools stay false and the nullable dates stay null. RecordStatus 1 reads back as
        /// RecordStatusTypes.Active through RecordStatusType.
        /// </summary>
        public void SetDefaultValues()
        {
            this.DocumentNumber = "";
            this.StockReference = "";
            this.Description = "";
            this.WorkField = "";
            this.SalesAccountCode = "";
            this.SalesOrderNumber = "";
            this.WarehouseReference = "";
            this.AllocationQuantity = "";
            this.AnalysisCode = "";
            this.Route = "";
            this.BinLocation = "";
            this.UniqueAllocationIdentifier = "";
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            this.RecordStatus = 1;
        }

        /// <summary>
        /// RecordId is declared on the base class. Calling this again replaces any id the record
        /// already had.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Nothing is copied yet. The request keeps a reference to this instance and reads its
        /// values only when Into runs, so changes made to the source between CopyRecord and Into
        /// are included in the copy.
        /// </summary>
        public SOPAllocationCopyRecordRequest CopyRecord()
        {
            return new SOPAllocationCopyRecordRequest(this);
        }

        /// <summary>
        /// Lists the columns that Into can copy. RecordId, RecordCreationDate,
        /// RecordLastModifiedDate and the navigation properties have no member, so no copy ever
        /// carries them. A new column needs a member here and a matching block in Into.
        /// </summary>
        public enum Fields
        {
            AllocationQuantity,
            AnalysisCode,
            BinLocation,
            CostPrice,
            Date,
            DateAllocated,
            DatePicked,
            Description,
            DocumentNumber,
            DueDate,
            LineQuantity,
            OrderDate,
            OriginalQuantity,
            Priority,
            PurchaseOrder,
            QuantityAllocated,
            QuantityEditSaved,
            QuantityMadeReceived,
            QuantityPicked,
            RecordNumber,
            RecordStatus,
            Route,
            SalesAccountCode,
            SalesOrderNumber,
            StockReference,
            UniqueAllocationIdentifier,
            WarehouseReference,
            WorkField,
            WorksOrder
        }

        /// <summary>
        /// Fluent builder. Make at most one call to each filter method, then call Into or
        /// AsSOPAllocation to finish.
        /// </summary>
        public class SOPAllocationCopyRecordRequest
        {
            public SOPAllocationCopyRecordRequest(SOPAllocation entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the include list instead of adding to it. WithFields(Route) followed by
            /// WithFields(BinLocation) leaves only BinLocation. The required first parameter means
            /// the list can never be set to empty, and an empty list would mean "copy every field".
            /// </summary>
            public SOPAllocationCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Replaces the exclude list in the same way. Exclusion is tested first in Into, so a
            /// field named here is skipped even if WithFields also named it.
            /// </summary>
            public SOPAllocationCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Writes the selected values onto the template and leaves all its other members
            /// untouched. If neither filter method was called, all 29 listed fields are copied,
            /// including RecordNumber and RecordStatus.
            /// </summary>
            public void Into(SOPAllocation template)
            {
                    // Each block repeats one test: the field must not be excluded, and it must be
                    // either in the include list or the include list must be empty. Example:
                    // WithFields(Route, BinLocation) with ExceptFields(Route). Route fails the
                    // exclusion test, BinLocation passes both tests, and AnalysisCode fails the
                    // include test, so only BinLocation is written.
                    if ((!ExcludedFields.Contains(Fields.AllocationQuantity)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllocationQuantity)))
                template.AllocationQuantity = ParentEntity.AllocationQuantity;
            
                if ((!ExcludedFields.Contains(Fields.AnalysisCode)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisCode)))
                template.AnalysisCode = ParentEntity.AnalysisCode;
            
                if ((!ExcludedFields.Contains(Fields.BinLocation)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BinLocation)))
                template.BinLocation = ParentEntity.BinLocation;
            
                if ((!ExcludedFields.Contains(Fields.CostPrice)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostPrice)))
                template.CostPrice = ParentEntity.CostPrice;
            
                if ((!ExcludedFields.Contains(Fields.Date)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Date)))
                template.Date = ParentEntity.Date;
            
                if ((!ExcludedFields.Contains(Fields.DateAllocated)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateAllocated)))
                template.DateAllocated = ParentEntity.DateAllocated;
            
                if ((!ExcludedFields.Contains(Fields.DatePicked)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DatePicked)))
                template.DatePicked = ParentEntity.DatePicked;
            
                if ((!ExcludedFields.Contains(Fields.Description)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                template.Description = ParentEntity.Description;
            
                if ((!ExcludedFields.Contains(Fields.DocumentNumber)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocumentNumber)))
                template.DocumentNumber = ParentEntity.DocumentNumber;
            
                if ((!ExcludedFields.Contains(Fields.DueDate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DueDate)))
                template.DueDate = ParentEntity.DueDate;
            
                if ((!ExcludedFields.Contains(Fields.LineQuantity)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineQuantity)))
                template.LineQuantity = ParentEntity.LineQuantity;
            
                if ((!ExcludedFields.Contains(Fields.OrderDate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrderDate)))
                template.OrderDate = ParentEntity.OrderDate;
            
                if ((!ExcludedFields.Contains(Fields.OriginalQuantity)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginalQuantity)))
                template.OriginalQuantity = ParentEntity.OriginalQuantity;
            
                if ((!ExcludedFields.Contains(Fields.Priority)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Priority)))
                template.Priority = ParentEntity.Priority;
            
                if ((!ExcludedFields.Contains(Fields.PurchaseOrder)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseOrder)))
                template.PurchaseOrder = ParentEntity.PurchaseOrder;
            
                if ((!ExcludedFields.Contains(Fields.QuantityAllocated)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityAllocated)))
                template.QuantityAllocated = ParentEntity.QuantityAllocated;
            
                if ((!ExcludedFields.Contains(Fields.QuantityEditSaved)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityEditSaved)))
                template.QuantityEditSaved = ParentEntity.QuantityEditSaved;
            
                if ((!ExcludedFields.Contains(Fields.QuantityMadeReceived)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityMadeReceived)))
                template.QuantityMadeReceived = ParentEntity.QuantityMadeReceived;
            
                if ((!ExcludedFields.Contains(Fields.QuantityPicked)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityPicked)))
                template.QuantityPicked = ParentEntity.QuantityPicked;
            
                // RecordNumber is copied like any ordinary column, so an unfiltered copy ends up
                // with the same record number as its source.
                if ((!ExcludedFields.Contains(Fields.RecordNumber)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordNumber)))
                template.RecordNumber = ParentEntity.RecordNumber;
            
                // The state is copied as well. A source with RecordStatus 2 gives a copy that
                // reads as Deleted unless RecordStatus is excluded or left out of WithFields.
                if ((!ExcludedFields.Contains(Fields.RecordStatus)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                template.RecordStatus = ParentEntity.RecordStatus;
            
                if ((!ExcludedFields.Contains(Fields.Route)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Route)))
                template.Route = ParentEntity.Route;
            
                if ((!ExcludedFields.Contains(Fields.SalesAccountCode)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesAccountCode)))
                template.SalesAccountCode = ParentEntity.SalesAccountCode;
            
                if ((!ExcludedFields.Contains(Fields.SalesOrderNumber)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesOrderNumber)))
                template.SalesOrderNumber = ParentEntity.SalesOrderNumber;
            
                if ((!ExcludedFields.Contains(Fields.StockReference)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference)))
                template.StockReference = ParentEntity.StockReference;
            
                if ((!ExcludedFields.Contains(Fields.UniqueAllocationIdentifier)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UniqueAllocationIdentifier)))
                template.UniqueAllocationIdentifier = ParentEntity.UniqueAllocationIdentifier;
            
                if ((!ExcludedFields.Contains(Fields.WarehouseReference)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarehouseReference)))
                template.WarehouseReference = ParentEntity.WarehouseReference;
            
                if ((!ExcludedFields.Contains(Fields.WorkField)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorkField)))
                template.WorkField = ParentEntity.WorkField;
            
                if ((!ExcludedFields.Contains(Fields.WorksOrder)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorksOrder)))
                template.WorksOrder = ParentEntity.WorksOrder;
            
            }

            /// <summary>
            /// Builds a new entity and then fills it. When the source has a context, the context
            /// must be a CompanyDatabase, or the cast throws InvalidCastException. Without a
            /// context, the bare constructor is used: no defaults, no id, and any string field that
            /// is not copied stays null.
            /// </summary>
            public SOPAllocation AsSOPAllocation()
            {
                SOPAllocation template;
                if (this.ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewSOPAllocation(false, true);
                else
                    template = new SOPAllocation();

                // Runs after creation, so the copied fields overwrite whatever values the new
                // instance started with.
                Into(template);

                return template;
            }

            /// <summary>
            /// Starts empty, which Into treats as "copy all fields". The initializer lets Into call
            /// Count and Contains even when WithFields was never called.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Starts empty, so nothing is excluded unless ExceptFields is called.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// The source whose current values Into reads.
            /// </summary>
            private SOPAllocation ParentEntity { get; set; }

            private SOPAllocation TemplateSalesAccount { get; set; }
        }

        #region Unused Old system fields

        /// <summary>
        /// Each old-style property is NotMapped, so it stays out of the table mapping. Each is also
        /// Obsolete with error set to true, so any reference fails to compile and the message names
        /// the property to use instead. The names follow the database column names with a leading
        /// underscore.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DocumentNumber' instead.", true)]
        public virtual string _it_doc { get; set; }

        [NotMapped]
        [Obsolete("Use property 'StockReference' instead.", true)]
        public virtual string _it_stock { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _it_desc { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LineQuantity' instead.", true)]
        public virtual decimal _it_quan { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Date' instead.", true)]
        public virtual DateTime? _it_date { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordNumber' instead.", true)]
        public virtual decimal _it_recno { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Priority' instead.", true)]
        public virtual decimal _it_priorty { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DueDate' instead.", true)]
        public virtual DateTime? _it_due { get; set; }

        [NotMapped]
        [Obsolete("Use property 'QuantityAllocated' instead.", true)]
        public virtual decimal _it_qtyallc { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DateAllocated' instead.", true)]
        public virtual DateTime? _it_dteallc { get; set; }

        [NotMapped]
        [Obsolete("Use property 'QuantityPicked' instead.", true)]
        public virtual decimal _it_qtypick { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DatePicked' instead.", true)]
        public virtual DateTime? _it_dtepick { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OriginalQuantity' instead.", true)]
        public virtual decimal _it_qtyorig { get; set; }

        [NotMapped]
        [Obsolete("Use property 'QuantityEditSaved' instead.", true)]
        public virtual decimal _it_qtyedit { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WorkField' instead.", true)]
        public virtual string _it_gash { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SalesAccountCode' instead.", true)]
        public virtual string _it_account { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SalesOrderNumber' instead.", true)]
        public virtual string _it_sorder { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OrderDate' instead.", true)]
        public virtual DateTime? _it_orddate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WarehouseReference' instead.", true)]
        public virtual string _it_cwcode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AllocationQuantity' instead.", true)]
        public virtual string _it_allodis { get; set; }

        [NotMapped]
        [Obsolete("Use property 'AnalysisCode' instead.", true)]
        public virtual string _it_anal { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CostPrice' instead.", true)]
        public virtual decimal _it_cost { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Route' instead.", true)]
        public virtual string _it_route { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BinLocation' instead.", true)]
        public virtual string _it_bin { get; set; }

        [NotMapped]
        [Obsolete("Use property 'QuantityMadeReceived' instead.", true)]
        public virtual decimal _it_pqty { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PurchaseOrder' instead.", true)]
        public virtual bool _it_porder { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WorksOrder' instead.", true)]
        public virtual bool _it_worder { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UniqueAllocationIdentifier' instead.", true)]
        public virtual string _it_uqalloc { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        #endregion

        #region Table fields

        /// <summary>
        /// The Column attribute ties each descriptive property name to its short database column.
        /// The Display names are the labels shown for the fields.
        /// </summary>
        [Column("it_doc")]
        [Display(Name = "Document Number")]
        public virtual string DocumentNumber { get; set; }

        [Column("it_stock")]
        [Display(Name = "Stock Reference")]
        public virtual string StockReference { get; set; }

        [Column("it_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }

        /// <summary>
        /// The Range bounds are checked by data-annotation validation, not by the setter, so an
        /// out-of-range value can be assigned and only fails when the entity is validated. Here
        /// -99999999 to 999999999 are accepted, so 1000000000 fails and 12.5 passes.
        /// </summary>
        [Column("it_quan")]
        [Display(Name = "Line Quantity")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LineQuantity { get; set; }

        [Column("it_date")]
        [Display(Name = "Date")]
        public virtual DateTime? Date { get; set; }

        [Column("it_recno")]
        [Display(Name = "Record Number")]
        [Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RecordNumber { get; set; }

        /// <summary>
        /// Only 0 to 9 are valid. The 0 that SetDefaultValues leaves in place is inside the range.
        /// </summary>
        [Column("it_priorty")]
        [Display(Name = "Priority")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Priority { get; set; }

        [Column("it_due")]
        [Display(Name = "Due Date")]
        public virtual DateTime? DueDate { get; set; }

        [Column("it_qtyallc")]
        [Display(Name = "Quantity Allocated")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityAllocated { get; set; }

        [Column("it_dteallc")]
        [Display(Name = "Date Allocated")]
        public virtual DateTime? DateAllocated { get; set; }

        [Column("it_qtypick")]
        [Display(Name = "Quantity Picked")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityPicked { get; set; }

        [Column("it_dtepick")]
        [Display(Name = "Date Picked")]
        public virtual DateTime? DatePicked { get; set; }

        [Column("it_qtyorig")]
        [Display(Name = "Original Quantity")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OriginalQuantity { get; set; }

        [Column("it_qtyedit")]
        [Display(Name = "Quantity Edit Saved")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityEditSaved { get; set; }

        [Column("it_gash")]
        [Display(Name = "Work Field")]
        public virtual string WorkField { get; set; }

        [Column("it_account")]
        [Display(Name = "Account")]
        public virtual string SalesAccountCode { get; set; }

        [Column("it_sorder")]
        [Display(Name = "Sales Order Number")]
        public virtual string SalesOrderNumber { get; set; }

        [Column("it_orddate")]
        [Display(Name = "Order Date")]
        public virtual DateTime? OrderDate { get; set; }

        [Column("it_cwcode")]
        [Display(Name = "Warehouse Code")]
        public virtual string WarehouseReference { get; set; }

        /// <summary>
        /// Despite its name, this is a text column, and SetDefaultValues gives it an empty string
        /// rather than zero.
        /// </summary>
        [Column("it_allodis")]
        [Display(Name = "Allocation Quantity")]
        public virtual string AllocationQuantity { get; set; }

        [Column("it_anal")]
        [Display(Name = "Analysis Code")]
        public virtual string AnalysisCode { get; set; }

        /// <summary>
        /// The range is one digit wider at each end than the quantity columns: -999999999 to
        /// 9999999999.
        /// </summary>
        [Column("it_cost")]
        [Display(Name = "Cost Price")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CostPrice { get; set; }

        [Column("it_route")]
        [Display(Name = "Route")]
        public virtual string Route { get; set; }

        [Column("it_bin")]
        [Display(Name = "Bin Location")]
        public virtual string BinLocation { get; set; }

        [Column("it_pqty")]
        [Display(Name = "Qty Made/Received")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal QuantityMadeReceived { get; set; }

        [Column("it_porder")]
        [Display(Name = "Purchase Order")]
        public virtual bool PurchaseOrder { get; set; }

        [Column("it_worder")]
        [Display(Name = "Works Order")]
        public virtual bool WorksOrder { get; set; }

        [Column("it_uqalloc")]
        [Display(Name = "Unique Allocation Identifier")]
        public virtual string UniqueAllocationIdentifier { get; set; }

        /// <summary>
        /// Together with RecordLastModifiedDate and RecordStatus, this is one of the three columns
        /// marked OperaRequired. SetDefaultValues fills all three.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Holds the numeric state: 1, 2 and 3 map to Active, Deleted and Transaction in
        /// RecordStatusType, and any other value reads as UnknownType.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        #endregion

        #region Relationships

        /// <summary>
        /// Navigation properties with no keys declared in this class. They are not listed in
        /// Fields, so copy requests never carry them.
        /// </summary>
        [Display(Name = "Accounts (SL)")]
        public virtual SalesAccount SalesAccount { get; set; }

        [Display(Name = "Sales Code")]
        public virtual SalesCode SalesCode { get; set; }

        [Display(Name = "Warehouse")]
        public virtual StockWarehouse Warehouse { get; set; }

        [Display(Name = "Header")]
        public virtual SOPHeader SOPHeader { get; set; }

        [Display(Name = "Names (Stk)")]
        public virtual StockItem StockItem { get; set; }

        #endregion

        #region DelegateDecompiler Computed Properties

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The codes are held in short locals, so each comparison is between two shorts,
                // like the column itself.
                short active = 1;
                short deleted = 2;
                short transaction = 3;

                // Example: RecordStatus 3 returns Transaction, while 0 or 4 fall through to
                // UnknownType.
                if (this.RecordStatus == active) { return RecordStatusTypes.Active; }
                else if (this.RecordStatus == deleted) { return RecordStatusTypes.Deleted; }
                else if (this.RecordStatus == transaction) { return RecordStatusTypes.Transaction; }
                else { return RecordStatusTypes.UnknownType; }
            }
            set
            {
                // Only Active and Deleted change the column. Assigning Transaction or UnknownType
                // leaves RecordStatus as it was: a record at 1 stays 1 and still reads back as
                // Active.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;

                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }

        #endregion

    }
}
